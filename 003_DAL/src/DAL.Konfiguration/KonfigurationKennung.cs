namespace DAL.Konfiguration
{
	/// <summary>
	/// Kennungen der Konfigurationen; der Name steht in der Spalte Kennung.
	/// FremdsprachenFormulartext0 ist der Werbetext (Formulartext 0) einer Sprache.
	/// </summary>
	public enum KonfigurationKennung
	{
		Belege,
		Sofortdruck,
		DatumAlsLieferdatum,
		GedruckteRechnungÄnderbar,
		Valutadatum,
		LagerabbuchungBeiLSDruck,
		Einzelstückverwaltung,
		PreisAnfangPos,
		VertreterAndrucken,
		Standardwerte,
		LetztenVerweisungen,
		BelegkonfigAngebot,
		BelegkonfigAuftragsbestätigung,
		BelegkonfigRechnung,
		BelegkonfigLieferschein,
		BelegkonfigBestellung,
		Firmenlogo,
		Firmenlogo2,
		ikWerbetext,
		FremdsprachenFormulartext0=ikWerbetext,
		___FormularText,
		ResetRückstandsmengen,
		DeleteIndividualtexte,
		AufträgeArchivieren
	}
}
