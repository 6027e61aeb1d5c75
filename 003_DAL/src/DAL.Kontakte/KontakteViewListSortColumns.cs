namespace DAL.Kontakte
{
	/// <summary>
	/// Spalten, nach denen in einer KontakteViewList gesucht und sortiert wird (Default = Nummer);
	/// die By…-Werte sind die Sortierungen der Spalten der KontaktListView. Nummer und ByNummer
	/// sind die Nummernspalte, ByMatch der Matchcode, Name der Zuname.
	/// </summary>
	public enum KontakteViewListSortColumns
	{
		Default,
		/// <summary>
		/// 2 wie im Designer der Einkaufskonditionen
		/// </summary>
		MatchCode=2,
		Adressgruppe,
		PLZ,
		Ort,
		Vorname,
		Zuname,
		ByAdressart,
		ByMatchCode,
		ByAdressgruppe,
		ByZuname,
		ByVorname,
		ByAdresse,
		ByTelefon,
		ByEMail,
		Nummer=Default,
		KontaktNummer=Default,
		SuchWort=MatchCode,
		ByNummer=Default,
		ByMatch=MatchCode,
		Name=Zuname,
		// Suchspalten der Auswahlfelder unter anderem Namen
		SuchName=Zuname,
		Kontaktnummer=Default,
		Kundennummer=Default,
		KundennummerByKundennummer=Default,
		MatchCodeByMatchcode=MatchCode,
		OrtByPostleitzahl=PLZ
	}
}
