namespace DAL.Berechtigungen
{
	/// <summary>
	/// Spalten, nach denen die Berechtigungen sortiert werden
	/// </summary>
	public enum BerechtigungenViewListSortColumns
	{
		Benutzername,
		Benutzerrolle,
		Adresse
	}
}
