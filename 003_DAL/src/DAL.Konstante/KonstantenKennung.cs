namespace DAL.Konstante
{
	/// <summary>
	/// Arten von Konstanten, nach denen Konstanten und Standardwerte gefragt werden;
	/// Konstanten.Kennung nennt die Kennung in der Tabelle.
	/// </summary>
	public enum KonstantenKennung
	{
		Warengruppe,
		Mengeneinheit,
		Währung,
		Preisliste,
		Einkaufspreisliste,
		Erlöskonto,
		Wareneinkaufskonto,
		Umsatzsteuerschlüssel,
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
