namespace DAL.Auftrag
{
	/// <summary>
	/// Art einer Kopfzeile; die Zahl ist die Belegart (DAL.Konfiguration.Belegart), aus deren
	/// Belegnummern die Kopfzeile ihre Verwaltungsnummer bekommt
	/// </summary>
	public enum Kopfzeilenart
	{
		Bestellung=1,
		Angebot=2,
		Auftrag=3,
		Materialerfassung=8
	}
}
