namespace DAL.Artikel
{
	/// <summary>
	/// Spalten, nach denen in einer ArtikelViewList gesucht und sortiert wird; die Bildschirme
	/// nennen dieselbe Spalte teils unter anderem Namen.
	/// </summary>
	public enum ArtikelViewListSortColumns
	{
		Artikelnummer,
		ArtikelnummerDB=Artikelnummer,
		ArtikelnrWert=Artikelnummer,
		erstes_Feld=Artikelnummer,
		MatchCode,
		Matchcode=MatchCode,
		Bezeichnung,
		Artikelbezeichnung=Bezeichnung,
		Warengruppe,
		Verkaufspreis,
		ArtikelCode,
		CodiertartikelNummerCode=ArtikelCode,
		ArtikelCodeNummer,
		Nummer=ArtikelCodeNummer,
		ArtikelCodeSize,
		Size=ArtikelCodeSize,
		ArtikelCodeColorit,
		Colorit=ArtikelCodeColorit
	}
}
