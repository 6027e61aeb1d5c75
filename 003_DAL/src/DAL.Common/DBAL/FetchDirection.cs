namespace DAL.Common.DBAL
{
	/// <summary>
	/// Leserichtung ab einem Schlüssel beim blättern
	/// </summary>
	public enum FetchDirection
	{
		Forward,
		Backward,
		Exact,
		ExactPlusForward,
		Next,
		Previous
	}
}
