namespace DAL.Common.DBAL
{
	/// <summary>
	/// Bedingung und Reihenfolge, mit denen beim Blättern der eine Datensatz ab einem Schlüssel gelesen wird
	/// </summary>
	public static class Leserichtung
	{
		/// <summary>
		/// "Spalte = Parameter" (Exact), der nächste größere (Forward), kleinere (Backward) oder dieser
		/// bzw. der nächste (ExactPlusForward), nach Spalte geordnet, höchstens eine Zeile; steht am Ende der WHERE-Klausel
		/// </summary>
		public static string Bedingung(string Spalte, string Parameter, FetchDirection Richtung)
		{
			switch(Richtung)
			{
				case FetchDirection.Forward:
					return Spalte+" > "+Parameter+" ORDER BY "+Spalte+" LIMIT 1";
				case FetchDirection.Backward:
					return Spalte+" < "+Parameter+" ORDER BY "+Spalte+" DESC LIMIT 1";
				case FetchDirection.ExactPlusForward:
					return Spalte+" >= "+Parameter+" ORDER BY "+Spalte+" LIMIT 1";
				default:
					return Spalte+" = "+Parameter+" LIMIT 1";
			}
		}
	}
}
