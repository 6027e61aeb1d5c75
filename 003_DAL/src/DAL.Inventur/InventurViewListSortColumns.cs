namespace DAL.Inventur
{
	/// <summary>
	/// Sortierungen der Inventurlisten: nach Lagerplatz oder nach Warengruppe, darin nach Artikelnummer
	/// oder Matchcode
	/// </summary>
	public enum InventurViewListSortColumns
	{
		ArtikelnummerProLagerplatzNachWarengruppe,
		MatchcodeProLagerplatzNachWarengruppe,
		ArtikelnummerProWarengruppeNachLagerplatz,
		MatchcodeProWarengruppeNachLagerplatz
	}
}
