namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Spalten, nach denen die Liste der Verkaufskonditionen sortiert werden kann
	/// </summary>
	public enum VerkaufskonditionenViewListSortColumns
	{
		Preisliste,
		Warengruppe,
		Nummer,
		Bezeichnung,
		Artikelcode
	}
}
