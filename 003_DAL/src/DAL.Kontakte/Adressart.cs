namespace DAL.Kontakte
{
	/// <summary>
	/// Auswahl einer KontakteViewList nach der Adressart (Wert der Konstante ADRESSART)
	/// </summary>
	public enum Adressart
	{
		Alle,
		Kunde,
		Mitarbeiter,
		Lieferant,
		Vertreter
	}
}
