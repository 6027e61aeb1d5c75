namespace DAL.Konfiguration
{
	/// <summary>
	/// Kennungen der Konfigurationen; der Name steht in der Spalte Kennung.
	/// FremdsprachenFormulartext0 ist der Werbetext (Formulartext 0) einer Sprache.
	/// Zweitnamen stehen nach den Namen, die in der Spalte stehen.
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
		AufträgeArchivieren,
		/// <summary>
		/// Namen, unter denen der Belegdruck die Belegkonfigurationen liest
		/// </summary>
		BelegKonfig_Angebot=BelegkonfigAngebot,
		BelegKonfig_Auftrag=BelegkonfigAuftragsbestätigung,
		BelegKonfig_Rechnung=BelegkonfigRechnung,
		BelegKonfig_Lieferschein=BelegkonfigLieferschein,
		BelegKonfig_Gutschrift=BelegkonfigRechnung,
		AngezeigteFelderAB=BelegkonfigAuftragsbestätigung,
		AngezeigteFelderRech=BelegkonfigRechnung,
		AngezeigteFelderLief=BelegkonfigLieferschein,
		AngezeigteFelderLMRech=BelegkonfigRechnung,
		AngezeigteFelderKons=BelegkonfigRechnung,
		/// <summary>
		/// Mahnung und Zusammenfassende Rechnung drucken das Logo wie die Rechnung
		/// </summary>
		BelegKonfiguration=BelegkonfigRechnung,
		Rechnungsparameter=BelegkonfigRechnung
	}
}
