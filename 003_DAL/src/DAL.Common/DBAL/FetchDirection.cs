namespace DAL.Common.DBAL
{
	/// <summary>
	/// Leserichtung ab einem Schlüssel beim blättern (forward, backward, equals: Schreibweise der Adressen)
	/// </summary>
	public enum FetchDirection
	{
		Forward,
		Backward,
		Exact,
		ExactPlusForward,
		Next=Forward,
		Previous=Backward,
		forward=Forward,
		backward=Backward,
		equals=Exact,
		fdNext=Forward,
		fdPrior=Backward,
		fdFindKey=Exact,
		/// <summary>
		/// Schreibweise der Konditionen-Bildschirme
		/// </summary>
		FetchNext=Forward,
		FetchPrevious=Backward,
		FetchCurrent=Exact,
		First=ExactPlusForward,
		Initial=Exact
	}
}
