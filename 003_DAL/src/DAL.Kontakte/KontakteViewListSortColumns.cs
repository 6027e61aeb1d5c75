namespace DAL.Kontakte
{
	/// <summary>
	/// Spalten, nach denen in einer KontakteViewList gesucht und sortiert wird (Default = Nummer);
	/// die By…-Werte sind die Sortierungen der Spalten der KontaktListView.
	/// </summary>
	public enum KontakteViewListSortColumns
	{
		Default,
		MatchCode,
		Adressgruppe,
		PLZ,
		Ort,
		Vorname,
		Zuname,
		ByAdressart,
		ByNummer,
		ByMatchCode,
		ByAdressgruppe,
		ByZuname,
		ByVorname,
		ByAdresse,
		ByTelefon,
		ByEMail,
		// Suchspalten der Auswahlfelder unter anderem Namen
		SuchName=Zuname,
		KundennummerByKundennummer=Default,
		MatchCodeByMatchcode=MatchCode,
		OrtByPostleitzahl=PLZ
	}
}
