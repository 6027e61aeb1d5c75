namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Sortierungen der Spalten der RechnungsanschriftenListView
	/// </summary>
	public enum RechnungsanschriftenViewListSortColumns
	{
		AnschriftByAnschrift,
		NameByKundennummer,
		VornameByKundennummer,
		OrtByAnschrift
	}
}
