namespace DAL.Konfiguration
{
	/// <summary>
	/// Stelle eines Schalters (J/N) im Wert einer Belegkonfiguration
	/// </summary>
	public enum BelegKonfigId
	{
		AuftragsnummerAndrucken,
		KundennummerAndrucken,
		Zahlungsbedingung,
		Lieferbedingung,
		Versandart,
		Bankverbindungstext,
		Kundentelefonnummer,
		Preis,
		FirmenlogoAndrucken,
		KopieAufZweiterRechnungDrucken,
		AuftragsdatumAndrucken,
		LieferdatumAndrucken,
		LieferterminAnzeigeAlsDatum,
		GegenscheinAufZweitemLieferscheinAndrucken,
		TotalGewichtAndrucken,
		BestelldatumAndrucken
	}
}
