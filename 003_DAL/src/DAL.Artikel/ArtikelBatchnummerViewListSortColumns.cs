namespace DAL.Artikel
{
	/// <summary>
	/// Spalten, nach denen in einer ArtikelBatchnummerViewList gesucht wird
	/// </summary>
	public enum ArtikelBatchnummerViewListSortColumns
	{
		Batchnummer,
		BatchnummerView=Batchnummer,
		Artikelnummer,
		MatchCode,
		Bezeichnung,
		ErstelltAm
	}
}
