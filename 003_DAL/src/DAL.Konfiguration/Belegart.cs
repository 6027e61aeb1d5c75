namespace DAL.Konfiguration
{
	/// <summary>
	/// Belegarten; die Zahl ist die Nummer ihrer letzten Belegnummer (LetztenVerweisungen).
	/// lso…: Nummern der Formulartexte je Beleg.
	/// </summary>
	public enum Belegart
	{
		Bestellung=1,
		Angebot=2,
		Auftrag=3,
		Bestätigung=4,
		Lieferschein=5,
		Rechnung=6,
		Material=8,

		lsoBestellung=1,
		lsoAngebot=2,
		lsoAuftrag=3,
		lsoLieferschein=4,
		lsoRechnung=5,
		lsoGutschrift=6
	}
}
