namespace DAL.Aktivitäten
{
	/// <summary>
	/// Sortierungen der Aktivitätenverwaltung, je eine Spalte der AktivitätenListView
	/// </summary>
	public enum AktivitätenViewListSortColumns
	{
		SuchStatus,
		SuchDatum,
		SuchAktivität,
		SuchVerantwortlicher,
		SuchAdresse,
		SuchBemerkung
	}
}
