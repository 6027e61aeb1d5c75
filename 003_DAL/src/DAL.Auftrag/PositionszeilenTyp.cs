namespace DAL.Auftrag
{
	/// <summary>
	/// Art einer Positionszeile: mit Artikel oder nur Text
	/// </summary>
	public enum PositionszeilenTyp
	{
		Artikel,
		Text
	}
}
