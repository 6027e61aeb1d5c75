/*
 * Builds the fallback configuration for each Kennung once, as number-0 views, and hands them out
 * by Kennung. Konfigurationen returns these when the database has no matching row.
 */
using System;
using System.Collections.Generic;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Vorgabewerte der Konfigurationen (Bezeichnung und Wert je Kennung, Nummer 0)
	/// </summary>
	public class StandardKonfigurationen
	{
		/// <summary>
		/// One view per Kennung. Because aliases share enum values, looking up an alias returns the
		/// entry registered under its original name.
		/// </summary>
		private Dictionary<KonfigurationKennung,KonfigurationItemView> _Vorgaben=new Dictionary<KonfigurationKennung,KonfigurationItemView>();

		internal StandardKonfigurationen()
		{
			// Belege drucken: alles außer Kopien, Gegenschein, Gesamtgewicht und Liefertermin als Datum; eine Leerzeile
			char[] beleg=new string('J',BelegKonfigurationItem.Schalter).ToCharArray();
			// Indexing by BelegKonfigId places each N at the switch position
			// BelegKonfigurationItem reads. Schalter is 16, so positions 0 to 15 exist.
			beleg[(int)BelegKonfigId.KopieAufZweiterRechnungDrucken]='N';
			beleg[(int)BelegKonfigId.GegenscheinAufZweitemLieferscheinAndrucken]='N';
			beleg[(int)BelegKonfigId.TotalGewichtAndrucken]='N';
			beleg[(int)BelegKonfigId.LieferterminAnzeigeAlsDatum]='N';
			// The two digits after the switches are the blank lines between positions, so the
			// default is 18 characters ending in "01".
			string belegwert=new string(beleg)+"01";

			// Uses the layout of BelegeKonfigurationItem: confirmation, delivery note and invoice
			// are all switched on.
			Vorgabe(KonfigurationKennung.Belege,"Belege (Auftragsbestätigung, Lieferschein, Rechnung)","JJJ");
			Vorgabe(KonfigurationKennung.Sofortdruck,"Sofortdruck","N");
			Vorgabe(KonfigurationKennung.DatumAlsLieferdatum,"Datum als Lieferdatum vorschlagen","N");
			Vorgabe(KonfigurationKennung.GedruckteRechnungÄnderbar,"Gedruckte Rechnung änderbar","N");
			Vorgabe(KonfigurationKennung.Valutadatum,"Valutadatum","N");
			Vorgabe(KonfigurationKennung.LagerabbuchungBeiLSDruck,"Lagerabbuchung bei Lieferscheindruck","N");
			Vorgabe(KonfigurationKennung.Einzelstückverwaltung,"Einzelstückverwaltung","N");
			Vorgabe(KonfigurationKennung.PreisAnfangPos,"Preis am Anfang der Position","N");
			Vorgabe(KonfigurationKennung.VertreterAndrucken,"Vertreter andrucken","N");
			// Five counts of one each, in the order read by BeleganzahlKonfigurationItem.
			Vorgabe(KonfigurationKennung.Standardwerte,"Beleganzahl (AB;AN;RE;LS;BE)","1;1;1;1;1");
			Vorgabe(KonfigurationKennung.LetztenVerweisungen,"Letzte Belegnummer","0");
			Vorgabe(KonfigurationKennung.BelegkonfigAngebot,"Belegdruck Angebot",belegwert);
			Vorgabe(KonfigurationKennung.BelegkonfigAuftragsbestätigung,"Belegdruck Auftragsbestätigung",belegwert);
			Vorgabe(KonfigurationKennung.BelegkonfigRechnung,"Belegdruck Rechnung",belegwert);
			Vorgabe(KonfigurationKennung.BelegkonfigLieferschein,"Belegdruck Lieferschein",belegwert);
			Vorgabe(KonfigurationKennung.BelegkonfigBestellung,"Belegdruck Bestellung",belegwert);
			Vorgabe(KonfigurationKennung.Firmenlogo,"Firmenlogo","");
			Vorgabe(KonfigurationKennung.Firmenlogo2,"Firmenlogo 2","");
			Vorgabe(KonfigurationKennung.ikWerbetext,"Werbetext","");
			Vorgabe(KonfigurationKennung.___FormularText,"Formulartext","");
			Vorgabe(KonfigurationKennung.ResetRückstandsmengen,"Tagesabschluss: Rückstandsmengen zurücksetzen","N");
			Vorgabe(KonfigurationKennung.DeleteIndividualtexte,"Tagesabschluss: Individualtexte löschen","N");
			Vorgabe(KonfigurationKennung.AufträgeArchivieren,"Tagesabschluss: Aufträge archivieren","N");
		}

		private void Vorgabe(KonfigurationKennung Kennung, string Bezeichnung, string Wert)
		{
			// Indexer assignment replaces a Kennung that is registered twice. Every default uses
			// number 0.
			_Vorgaben[Kennung]=new KonfigurationItemView(Kennung,Bezeichnung,0,Wert);
		}

		public KonfigurationItemView this[KonfigurationKennung Kennung]
		{
			// The dictionary throws KeyNotFoundException for a Kennung not registered in the
			// constructor.
			get { return _Vorgaben[Kennung]; }
		}
	}
}
