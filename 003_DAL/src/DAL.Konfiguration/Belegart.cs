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
		Auftragsbestätigung=Bestätigung,
		Gutschrift=7,
		/// <summary>
		/// Belege, die nur einzelne Varianten des Belegdrucks kennen
		/// </summary>
		Rücknahme=9,
		Stornorechnung=10,
		Lieferscheinmonatsrechnung=11,
		Konsigantionsrechnung=12,
		Packzettel=13,
		ABI=14,

		lsoBestellung=1,
		lsoAngebot=2,
		lsoAuftrag=3,
		lsoLieferschein=4,
		lsoRechnung=5,
		lsoGutschrift=6
	}
}
