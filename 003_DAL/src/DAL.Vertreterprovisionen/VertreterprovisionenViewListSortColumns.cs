namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Spalten, nach denen die Liste der Vertreterprovisionen sortiert werden kann
	/// </summary>
	public enum VertreterprovisionenViewListSortColumns
	{
		Kunde,
		Preisliste,
		Warengruppe,
		Artikelnummer,
		Artikelbezeichnung,
		Artikelcode
	}
}
