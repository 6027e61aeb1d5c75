namespace DAL.Konfiguration
{
	/// <summary>
	/// Sprache eines Formulartexts: Nummer der Sprache-Konstante (Deutsch 0)
	/// </summary>
	public enum eSprache
	{
		Deutsch=0
	}
}
