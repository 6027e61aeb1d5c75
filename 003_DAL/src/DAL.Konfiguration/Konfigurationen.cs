/*
 * Caches every row of the configuration table in a dictionary keyed by Kennung text and Nummer,
 * and answers all lookups from memory until Refresh reads again. Most accessors go through Gültig,
 * which tries the order type's number, then number 0, then the built-in default. Advertising and
 * form texts have their own lookups, where the number also encodes the language as Sprache * 1000
 * plus the text number. FormularTextItemViews collects those text entries into a sorted list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die gültigen Konfigurationen einer Firma, einmal gelesen (neu mit Refresh). Gibt es eine
	/// Konfiguration für die Auftragsart nicht, gilt die für Nummer 0, sonst die Vorgabe.
	/// </summary>
	public class Konfigurationen
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;
		/// <summary>
		/// Keyed by KennungText plus "/" plus Nummer, e.g. "Belege/3". It is only replaced as a
		/// whole by Refresh.
		/// </summary>
		private Dictionary<string,KonfigurationItemView> _Konfigurationen;

		public Konfigurationen(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			// Loading in the constructor means lookups never see an unset dictionary once
			// construction succeeds.
			Refresh();
		}

		/// <summary>
		/// Liest die Konfigurationen neu aus der Datenbank
		/// </summary>
		public void Refresh()
		{
			// The new dictionary is only assigned at the end, so a read that throws leaves the
			// previous cache in place.
			Dictionary<string,KonfigurationItemView> k=new Dictionary<string,KonfigurationItemView>();
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $KONFIGURATION$ ORDER BY Kennung, Nummer");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					KonfigurationItemView v=new KonfigurationItemView(r);
					// Indexer assignment means a later row with the same key overwrites an earlier
					// one instead of throwing.
					k[Schlüssel(v.Kennung,v.Nummer)]=v;
				}
			_Konfigurationen=k;
		}

		private static string Schlüssel(KonfigurationKennung Kennung, int Nummer)
		{
			// KennungText resolves an alias and its original name to the same text, so both
			// produce one key.
			return KonfigurationItem.KennungText(Kennung)+"/"+Nummer;
		}

		private KonfigurationItemView Gültig(KonfigurationKennung Kennung, int Nummer)
		{
			KonfigurationItemView v;
			// Tries the given number first, then the general entry under number 0. For example,
			// Auftragsart 3 with only "Belege/0" stored returns that row.
			if(_Konfigurationen.TryGetValue(Schlüssel(Kennung,Nummer),out v) || _Konfigurationen.TryGetValue(Schlüssel(Kennung,0),out v))
				return v;
			// Falls back to the default registered in StandardKonfigurationen, which has an entry
			// for every Kennung.
			return KonfigurationItemView.StandardKonfigurationen[Kennung];
		}

		public KonfigurationItemView Belege(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.Belege,Auftragsart.Nummer); }
		public KonfigurationItemView Sofortdruck(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.Sofortdruck,Auftragsart.Nummer); }
		public KonfigurationItemView DatumAlsLieferdatumVorschlagen(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.DatumAlsLieferdatum,Auftragsart.Nummer); }
		public KonfigurationItemView GedruckteRechnungÄnderbar(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.GedruckteRechnungÄnderbar,Auftragsart.Nummer); }
		public KonfigurationItemView Valutadatum(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.Valutadatum,Auftragsart.Nummer); }
		public KonfigurationItemView VertreterAndrucken(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.VertreterAndrucken,0); }
		/// <summary>
		/// Properties without an order type read the company-wide entry under number 0.
		/// </summary>
		public KonfigurationItemView LagerabbuchungBeiLSDruck { get { return Gültig(KonfigurationKennung.LagerabbuchungBeiLSDruck,0); } }
		public KonfigurationItemView Einzelstückverwaltung { get { return Gültig(KonfigurationKennung.Einzelstückverwaltung,0); } }
		public KonfigurationItemView PreisAnfangPos { get { return Gültig(KonfigurationKennung.PreisAnfangPos,0); } }

		/// <summary>
		/// These values use the switch layout of BelegKonfigurationItem, looked up per order or
		/// purchase type.
		/// </summary>
		public KonfigurationItemView Angebot(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.BelegkonfigAngebot,Auftragsart.Nummer); }
		public KonfigurationItemView Auftragsbestätigung(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.BelegkonfigAuftragsbestätigung,Auftragsart.Nummer); }
		public KonfigurationItemView Rechnung(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.BelegkonfigRechnung,Auftragsart.Nummer); }
		public KonfigurationItemView Lieferschein(KonstantenItemView Auftragsart) { return Gültig(KonfigurationKennung.BelegkonfigLieferschein,Auftragsart.Nummer); }
		public KonfigurationItemView Bestellung(KonstantenItemView Bestellart) { return Gültig(KonfigurationKennung.BelegkonfigBestellung,Bestellart.Nummer); }
		public KonfigurationItemView FirmenLogo { get { return Gültig(KonfigurationKennung.Firmenlogo,0); } }
		public KonfigurationItemView FirmenLogo2 { get { return Gültig(KonfigurationKennung.Firmenlogo2,0); } }

		/// <summary>
		/// Vorgabe der Beleganzahl je Belegart
		/// </summary>
		public KonfigurationItemView Beleganzahl()
		{
			// The Standardwerte entry holds the print counts in the AB;AN;RE;LS;BE format read by
			// BeleganzahlKonfigurationItem.
			return Gültig(KonfigurationKennung.Standardwerte,0);
		}

		public KonfigurationItemView ResetRückstandsmengen { get { return Gültig(KonfigurationKennung.ResetRückstandsmengen,0); } }
		public KonfigurationItemView DeleteIndividualtexte { get { return Gültig(KonfigurationKennung.DeleteIndividualtexte,0); } }
		public KonfigurationItemView AufträgeArchivieren { get { return Gültig(KonfigurationKennung.AufträgeArchivieren,0); } }

		/// <summary>
		/// Werbetext einer Sprache (Nummer = Sprache * 1000)
		/// </summary>
		public KonfigurationItemView Werbetext(eSprache Sprache)
		{
			KonfigurationItemView v;
			// There is no fallback to another number here: the language number times 1000 must
			// match exactly, otherwise the empty default text is returned. Deutsch (0) looks up
			// number 0.
			return _Konfigurationen.TryGetValue(Schlüssel(KonfigurationKennung.ikWerbetext,(int)Sprache*1000),out v) ? v :
				KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.ikWerbetext];
		}

		/// <summary>
		/// Deutscher Formulartext eines Belegs
		/// </summary>
		public KonfigurationItemView Formulartext(Belegart Belegart)
		{
			KonfigurationItemView v;
			// The number is the Belegart value, e.g. Rechnung is 6. The lso… members share values
			// 1 to 6 with other members, so lsoRechnung (5) reads the same entry as Lieferschein.
			return _Konfigurationen.TryGetValue(Schlüssel(KonfigurationKennung.___FormularText,(int)Belegart),out v) ? v :
				KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.___FormularText];
		}

		/// <summary>
		/// Vorgaben der Formularblöcke (Formulartexte ab 100), die die Belege drucken
		/// </summary>
		private static readonly Dictionary<int,string> Formularblöcke=new Dictionary<int,string>()
		{
			{103,"Kundennummer"},{104,"Lieferschein"},{106,"Bestelldatum"},{112,"Rechnungsdatum"},{113,"Rechnung"},
			{125,"UID-Nr.:"},{126,"Menge"},{127,"ME"},{128,"Artikel"},{129,"Bezeichnung"},{130,"Preis"},{131,"Betrag"},
			{132,"Seite"},{133,"von"},{134,"KOPIE"},{135,"Übertrag"},{136,"Netto"},{137,"USt %"},{138,"USt"},
			{139,"Zusammenfassung"},{140,"Summe Warengruppe"},{141,"Konditionenrabatt"},{142,"Sonderrabatt"},{143,"Biersteuer"},
			{144,"Übertrag"},{145,"vom"},{146,"Lieferscheine"},{150,"Brutto"},{151,"Rabatt"},{153,"Betrag dankend erhalten"},
			{154,"Rabatt"},{155,"USt"},{156,"Summe"},{157,"Getränke"},{158,"Pfand"},{159,"Artikelcode"},{163,"VP-Menge"},
			{164,"VP-ME"},{169,"Liefertermin"},{170,"Rechnungsnummer"},{171,"Zusammenfassende Rechnung"},{172,"Zeitraum"},
			{175,"Gesamtgewicht"},{180,"KW"},{181,"Zeichen"},{182,"Anzahl"},{183,"Inhalt"},{184,"Gewicht"},{185,"Von"},
			{186,"Nach"},{187,"Gesamtgewicht"},{188,"Beilagen"},{189,"Absender"},{190,"Empfänger"}
		};

		/// <summary>
		/// Formulartext Nummer in der Sprache (Nummer der Konstante, Deutsch 0): der Text der Sprache
		/// (Nummer = Sprache * 1000 + Nummer), sonst der deutsche, sonst die Vorgabe
		/// </summary>
		public KonfigurationItemView Formulartext(int Nummer, int Sprache)
		{
			KonfigurationItemView v;
			// Tries the language entry first, then the German one. For example, Nummer 130 in
			// language 2 tries 2130, then 130.
			if(_Konfigurationen.TryGetValue(Schlüssel(KonfigurationKennung.___FormularText,Sprache*1000+Nummer),out v) ||
				_Konfigurationen.TryGetValue(Schlüssel(KonfigurationKennung.___FormularText,Nummer),out v))
				return v;
			string text;
			// Nothing is stored here: a view is built with the block default text, or "" for a
			// number not in Formularblöcke.
			return new KonfigurationItemView(KonfigurationKennung.___FormularText,"Formulartext",Nummer,Formularblöcke.TryGetValue(Nummer,out text) ? text : "");
		}

		/// <summary>
		/// Alle Werbe- und Formulartexte aller Sprachen
		/// </summary>
		public KonfigurationViewList FormularTextItemViews
		{
			get
			{
				List<KonfigurationItemView> texte=new List<KonfigurationItemView>();
				foreach(KonfigurationItemView v in _Konfigurationen.Values)
					if(v.Kennung==KonfigurationKennung.ikWerbetext || v.Kennung==KonfigurationKennung.___FormularText)
						texte.Add(v);
				// Sorted by Nummer, then Kennung, so the advertising text comes before the form
				// text with the same number. The dictionary itself has no defined order.
				texte.Sort(delegate(KonfigurationItemView a, KonfigurationItemView b)
				{
					int c=a.Nummer.CompareTo(b.Nummer);
					return c!=0 ? c : a.Kennung.CompareTo(b.Kennung);
				});
				// Each access builds a fresh list from the current cache.
				KonfigurationViewList list=new KonfigurationViewList();
				foreach(KonfigurationItemView v in texte)
					list.Add(v);
				return list;
			}
		}
	}
}
