namespace DAL.Auftragsbearbeitung
{
	/// <summary>
	/// Art eines Belegs; die Zahl ist die der DAL.Konfiguration.Belegart
	/// </summary>
	public enum Beleg_Type
	{
		Auftrag=3
	}
}
