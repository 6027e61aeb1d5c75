namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Spalten, nach denen die Liste der Einkaufskonditionen sortiert werden kann
	/// </summary>
	public enum EinkaufskonditionenViewListSortColumns
	{
		Preislist,
		Warengruppe,
		Artikelnummer,
		Artikelbezeichnung,
		Artikelcode
	}
}
