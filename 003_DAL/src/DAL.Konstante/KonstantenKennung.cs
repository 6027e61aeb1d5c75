using System;

namespace DAL.Konstante
{
	/// <summary>
	/// Arten von Konstanten, für die es einen Standardwert gibt (Standardwerte[...])
	/// </summary>
	public enum KonstantenKennung
	{
		Erlöskonto,
		Mengeneinheit,
		Umsatzsteuerschlüssel,
		Warengruppe
	}
}
