/*
 * Keys for the screens a firm's main window can hold: ApplicationControls stores each screen under
 * one of these values and records which one is shown. The members have no explicit numbers, so
 * each takes the next integer in declaration order, and the inline comments group them by menu
 * section.
 */
using System;

namespace ApplicationBase
{
	/// <summary>
	/// Schlüssel der Bildschirme einer Firma im Hauptfenster (ApplicationControls)
	/// </summary>
	public enum FirmaControl
	{
		// Konfiguration
		Berechtigungen,
		/// <summary>
		/// Konstanten is 1 because Berechtigungen takes 0. Inserting or removing a member shifts
		/// the value of every member after it, so any key kept as a number instead of a name would
		/// then point at a different screen.
		/// </summary>
		Konstanten,
		AuftragsbearbeitungEinstellungen,
		BelegnummernEinstellungen,
		BelegdruckEinstellungen,
		FormulartexteEinstellungen,
		FremdsprachenFormulartexteEinstellungen,
		TagesabschlussEinstellungen,
		// Stammdaten
		Kontakte,
		Artikel,
		Textbausteine,
		Einkaufskonditionen,
		Verkaufskonditionen,
		Vertreterprovisionen,
		Rechnungsanschriften,
		ArtikelPreisAenderung,
		ArtikelEtiketten,
		Artikelliste,
		ArtikelVerkaufspreisliste,
		Konstantenliste,
		// Aktivitäten
		Aktivitäten,
		// Angebotsbearbeitung
		Angebotsbearbeitung,
		AngebotSchnellerfassung,
		Angebotkopieren,
		AngebotArchivieren,
		Auftragserstellung,
		Angebotslisten,
		AngeboteStapeldruck,
		AngeboteWiederholungsdruck,
		// Auftragsbearbeitung
		Auftragsbearbeitung,
		RESchnellerfassung,
		Auftragkopieren,
		AuftragArchivieren,
		OffenePosten,
		Mahnungsdruck,
		Fakturierungsfreigabe,
		Tagesabschluss,
		Fibu,
		Auftragslisten,
		AuftragsStapeldruck,
		AuftragWiederholungsdruck,
		Rechnungsjournal,
		ZusammenfassendeRechnungDrucken,
		// Materialerfassungsbearbeitung
		MaterialerfassungBearbeiten,
		MaterialerfassungPreiseAktualisieren,
		MaterialerfassungAuftragserstellung,
		MaterialscheineDrucken,
		// Bestellwesen
		Bestellinformationen,
		Bestellvorschlag,
		Bestellbearbeitung,
		Bestelllisten,
		BestellungWiederholungsdruck,
		// Lagerbuchhaltung
		Lagerbewegungen,
		Stücklängen,
		Lagerbestandsliste,
		Lagerbewegungsliste,
		// Inventur
		InventurArtikelbestand,
		InventurErfassung,
		InventurNegativBestandNull,
		InventurAbwertung,
		InventurLöschen,
		InventurArtikelbestandliste,
		InventurInventurliste,
		// Statistik
		Artikelstatistik,
		Kundenstatistik,
		Provisionsabrechnung,
		Statistik_Export,
		// Diverses
		Diverses_DatenbankSicherung,
		Diverses_CheckDatabase,
		Diverses_DatabaseTools,
		Diverses_ImportStammdaten,
		Diverses_ValdarelExcelVerarbeitung,
		Diverses_BarcodeCS1504Einlesen,
		Diverses_CocaColaStatistik,
		Diverses_ExportStammdaten,
		Diverses_ExportSerienbriefdatei,
		Diverses_ExportAdressendatei,
		Diverses_ExportScannerArtikeldatei,
		// Übersicht
		ÜbersichtRechnungsjournal,
		ÜbersichtKundenkonten,
		ÜbersichtOffenePosten,
		ÜbersichtProvisionen,
		ÜbersichtLagerbewegungen,
		/// <summary>
		/// ÜbersichtInventur is the last member, and a key appended after it takes the next value
		/// without changing any existing one.
		/// </summary>
		ÜbersichtInventur
	}
}
