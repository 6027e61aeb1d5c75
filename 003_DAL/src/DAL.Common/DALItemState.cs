namespace DAL.Common
{
	/// <summary>
	/// Zustand eines DALItem gegenüber der Datenbank
	/// </summary>
	public enum DALItemState
	{
		Empty,
		New,
		Unchanged,
		Edited
	}
}
