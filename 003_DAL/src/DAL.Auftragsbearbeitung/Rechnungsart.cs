namespace DAL.Auftragsbearbeitung
{
	/// <summary>
	/// Wie eine Rechnung über mehrere Lieferscheine gedruckt wird (Kopfzeile Rechnungsart):
	/// Sammelrechnung mit einem Kopf je Lieferschein, Monatsrechnung mit der Liste der Lieferscheine am Anfang
	/// </summary>
	public enum Rechnungsart
	{
		Sammelrechnung=1,
		Monatsrechnung=2
	}
}
