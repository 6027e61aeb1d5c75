namespace DAL.Konstante
{
	/// <summary>
	/// Nummern der Projektschalter (Konstanten mit Kennung PRJSCHALTER); ihr Wert enthält
	/// Schlüsselwörter, die Funktionen des Programms einschalten.
	/// </summary>
	public enum ProjektschalterID
	{
		Branche=1,
		MenuesFunktionenAktivieren=2,
		FunktionenEinBlenden=3,
		Ladeliste=4,
		AuftragsDispo=5
	}
}
