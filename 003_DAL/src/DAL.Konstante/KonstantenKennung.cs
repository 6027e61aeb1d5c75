using System;

namespace DAL.Konstante
{
	/// <summary>
	/// Arten von Konstanten, für die es einen Standardwert gibt (Standardwerte[...]);
	/// Konstanten[...] liest die Konstanten einer Art
	/// </summary>
	public enum KonstantenKennung
	{
		Erlöskonto,
		Mengeneinheit,
		Umsatzsteuerschlüssel,
		Warengruppe,
		Währung,
		Preisliste,
		Einkaufspreisliste,
		Wareneinkaufskonto,
		Preiscode,
		Statistik,
		Etikettenformular,
		Lagernummer,
		Oberflaeche,
		Materialart,
		Abriebgruppe,
		ExportScannerArtikelStamm
	}
}
