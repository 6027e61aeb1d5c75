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
		BestelldatumAndrucken,
		/// <summary>
		/// Namen, unter denen der Belegdruck die Schalter liest
		/// </summary>
		FirmenlogoDrucken=FirmenlogoAndrucken,
		KundennummerDrucken=KundennummerAndrucken,
		Kundennummer=KundennummerAndrucken,
		KopieText=KopieAufZweiterRechnungDrucken,
		LieferdatumAlsDatum=LieferterminAnzeigeAlsDatum,
		Gewicht=TotalGewichtAndrucken,
		DruckFirmenLogo=FirmenlogoAndrucken
	}
}
