namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Sortierungen der Lagerbewegungsliste
	/// </summary>
	public enum LagerbewegungViewListSortColumns
	{
		Artikelnummer,
		Datum
	}
}
