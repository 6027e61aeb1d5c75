namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Spalten, nach denen in einer LagermengenViewList gesucht wird
	/// </summary>
	public enum LagermengenViewListSortColumns
	{
		Lagernummer,
		ProduktionsID,
		Bestand,
		ArtikelBez
	}
}
