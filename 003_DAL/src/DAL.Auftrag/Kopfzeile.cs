/*
 * Holds one header row of the document table with its ordered positions and moves them between
 * database and memory. Lesen fills every field from a reader whose column order follows Spalten,
 * then loads the positions. Update gives a new document its number from Belegnummer, writes the
 * header through base.Update, deletes the positions queued by PositionLöschen and saves the rest
 * renumbered from 1. Auftragsbestätigung, Lieferschein and Rechnung each draw their own number,
 * may book stock through Lagerbuchungen and end with Update. Netto yields the discounted sums per
 * tax rate that feed the stored Auftragswert, the totals and the print DataSet from BelegDataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Common.Reports;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Lagerbuchhaltung;
using DAL.Stammdaten;
using DAL.Auftragsbearbeitung;

namespace DAL.Auftrag
{
	/// <summary>
	/// Ein Beleg (Angebot, Auftrag, Materialschein, Bestellung) mit seinen Positionen: laden, neu,
	/// speichern, löschen; Auftragsbestätigung, Lieferschein und Rechnung eines Auftrags mit Nummern
	/// aus den Belegnummern; Summen je Steuersatz und das DataSet, das die ABRELI-Belege drucken.
	/// </summary>
	public class Kopfzeile : KopfzeileItem
	{
		/// <summary>
		/// The column order is binding. The SELECTs put Kopfzeilenart first, so column n of this
		/// list is reader ordinal n (ID 1 up to Gedruckt 41), as Lesen expects. INSERT and UPDATE
		/// turn each name into a parameter of the same name, which Parameter must supply.
		/// </summary>
		private const string Spalten="ID, Verwaltungsnummer, KundenID, Rechnungsempfänger, Anrede, Zuname, Vorname, Name2, Name3, Strasse, Land, PLZ, Ort, UID_NR, "+
			"Auftragsart, Bezeichnung, Bestellzeichen, Angebotsdatum, Auftragsdatum, Lieferdatum, Angebotsnummer, Auftragsbestätigungsnummer, Auftragsbestätigungsdatum, "+
			"Lieferscheinnummer, Lieferscheindatum, Rechnungsnummer, Rechnungsdatum, Preisliste, Währung, Zahlungsbedingung, Lieferbedingung, Versandart, Sprache, "+
			"Rechnungsart, Umsatzsteuerbefreiungstext, Vertreter1, BN_Preis, Auftragsrabatt, Einleitungstext, Zusatztext, Gedruckt";

		private FirmenStammdaten _FirmenStammdaten;
		private List<Position> _Positionen=new List<Position>();
		/// <summary>
		/// Positions removed from the document wait here until Update deletes them from the
		/// database.
		/// </summary>
		private List<Position> _Gelöscht=new List<Position>();

		public Kopfzeile(FirmenStammdaten FirmenStammdaten, Kopfzeilenart Kopfzeilenart)
		{
			_FirmenStammdaten=FirmenStammdaten;
			_Kopfzeilenart=Kopfzeilenart;
		}

		public FirmenStammdaten FirmenStammdaten
		{
			get { return _FirmenStammdaten; }
		}

		/// <summary>
		/// Die Positionen in ihrer Reihenfolge
		/// </summary>
		public List<Position> Positionen
		{
			get { return _Positionen; }
		}

		/// <summary>
		/// Hängt eine neue, leere Position an
		/// </summary>
		public Position NeuePosition()
		{
			Position p=new Position(this);
			_Positionen.Add(p);
			Geändert();
			return p;
		}

		/// <summary>
		/// Nimmt die Position aus dem Beleg; gelöscht wird sie mit Update
		/// </summary>
		public void PositionLöschen(Position Position)
		{
			// Remove returns false for a position that is not in the list, so removing the same
			// position twice queues it only once.
			if(_Positionen.Remove(Position))
			{
				_Gelöscht.Add(Position);
				Geändert();
			}
		}

		/// <summary>
		/// Kunde (Bestellung: Lieferant) des Belegs. Beim Setzen werden seine Anschrift und die
		/// Konstanten aus seinen Zusatzdaten übernommen.
		/// </summary>
		public KontakteItemView Kunde
		{
			get { return _Kunde; }
			set
			{
				// With no customer, or one with an empty ID, only the reference changes and the
				// address fields keep their old values.
				_Kunde=value;
				Geändert();
				if(value==null || value.ID==Guid.Empty)
					return;
				_Anrede=value.Anrede;
				_Zuname=value.Zuname;
				_Vorname=value.Vorname;
				_Name2=value.Name2;
				_Name3=value.Name3;
				_Strasse=value.Strasse;
				_Land=value.Land;
				_PLZ=value.PLZ;
				_Ort=value.Ort;
				Kontakt k=new Kontakt(_FirmenStammdaten);
				// The contact is looked up by its number to reach its additional data; an order to
				// a supplier takes six values from the supplier data and returns early.
				k.Refresh(value.Nummer,FetchDirection.Exact);
				if(_Kopfzeilenart==Kopfzeilenart.Bestellung)
				{
					LieferantenzusatzdatenItem l=k.Lieferantenzusatzdaten;
					_Preisliste=l.Preisliste;
					_Währung=l.Währung;
					_Zahlungsbedingung=l.Zahlungsbedingung;
					_Lieferbedingung=l.Lieferbedingung;
					_Versandart=l.Versandart;
					_Sprache=l.Sprache;
					return;
				}
				// All other document types take the customer data, which also supplies the invoice
				// type, tax exemption text, representative, gross-price flag and VAT ID.
				KundenzusatzdatenItem z=k.Kundenzusatzdaten;
				_Preisliste=z.Preisliste;
				_Währung=z.Währung;
				_Zahlungsbedingung=z.Zahlungsbedingung;
				_Lieferbedingung=z.Lieferbedingung;
				_Versandart=z.Versandart;
				_Sprache=z.Sprache;
				_Rechnungsart=z.Rechnungsart;
				_Umsatzsteuerbefreiungstext=z.Umsatzsteuerbefreiungstext;
				_Vertreter1=z.Vertreter1;
				_BN_Preis=z.BN_Preis;
				_UID_NR=z.UID_NR;
			}
		}

		/// <summary>
		/// Lädt den Beleg mit der ID (gleich welcher Art); leer, wenn es ihn nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			// No filter on the document type; Lesen sets _Kopfzeilenart from column 0, so the
			// object takes on the type of whatever it loads.
			SqlCommand cmd=Command("SELECT Kopfzeilenart, "+Spalten+" FROM $KOPFZEILEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			// Lesen leaves the fields untouched when no row is found, so the explicit Clear is
			// what empties the header.
			if(!Lesen(cmd))
				Clear();
		}

		/// <summary>
		/// Lädt den Beleg der Art mit der Nummer (Exact) bzw. den nächsten danach (Next) oder
		/// davor (Previous); gibt es keinen, ist die Kopfzeile leer.
		/// </summary>
		public void Refresh(int Verwaltungsnummer, FetchDirection Richtung)
		{
			SqlCommand cmd=Command("SELECT Kopfzeilenart, "+Spalten+" FROM $KOPFZEILEN$ WHERE Kopfzeilenart = @Art AND "+
				Leserichtung.Bedingung("Verwaltungsnummer","@Nummer",Richtung));
			cmd.Parameters.Add(new SqlParameter("@Art",(int)_Kopfzeilenart));
			cmd.Parameters.Add(new SqlParameter("@Nummer",Verwaltungsnummer));
			if(!Lesen(cmd))
				Clear();
		}

		/// <summary>
		/// Blättert vom aktuellen Beleg aus; gibt es keinen weiteren, bleibt er stehen
		/// </summary>
		public void Refresh(FetchDirection Richtung)
		{
			int nummer=_Verwaltungsnummer;
			// From an empty header, Previous starts at int.MaxValue and Next at 0, so the first
			// step lands on the last or the first document of the type.
			if(Empty)
				nummer=Richtung==FetchDirection.Previous ? int.MaxValue : 0;
			Guid aktuell=_ID;
			Refresh(nummer,Richtung);
			// Refresh(int, …) clears the header on a miss, so the previous document is reloaded by
			// its ID to stay on it at either end.
			if(Empty && aktuell!=Guid.Empty)
				Refresh(aktuell);
		}

		/// <summary>
		/// Beginnt einen neuen Beleg der Art mit dem heutigen Datum, der ersten Auftragsart
		/// (Bestellung: Bestellart) und der Währung der Firma; die Nummer bekommt er beim Speichern.
		/// </summary>
		public void New()
		{
			Clear();
			_ID=Guid.NewGuid();
			_Angebotsdatum=_Auftragsdatum=DateTime.Today;
			// The first entry whose number is above 0 becomes the default type; if there is none,
			// _Auftragsart keeps whatever Clear left in it.
			KonstantenViewList arten=_Kopfzeilenart==Kopfzeilenart.Bestellung ? _FirmenStammdaten.Konstanten.Bestellart : _FirmenStammdaten.Konstanten.Auftragsart;
			foreach(KonstantenItemView art in arten)
				if(art.Nummer>0)
				{
					_Auftragsart=art;
					break;
				}
			_Währung=_FirmenStammdaten.Standardwerte[KonstantenKennung.Währung];
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Schreibt den Beleg und seine Positionen. Ein neuer Beleg bekommt dabei die nächste Nummer
		/// seiner Art aus den Belegnummern.
		/// </summary>
		public override void Update()
		{
			// An empty header is not written at all.
			if(Empty)
				return;
			if(State==DALItemState.New)
				_Verwaltungsnummer=Belegnummer((Belegart)(int)_Kopfzeilenart);
			base.Update();
			// Queued deletions run before the remaining positions are saved.
			foreach(Position p in _Gelöscht)
				p.Delete();
			_Gelöscht.Clear();
			// Positions are renumbered from 1 on every save: after removing the second of three,
			// the former third is stored as number 2.
			for(int i=0;i<_Positionen.Count;i++)
				_Positionen[i].Speichern(i+1);
		}

		/// <summary>
		/// Vergibt die nächste Nummer der Belegart (Letzte verwendete Nummer + 1, K4 Belegnummern)
		/// </summary>
		public int Belegnummer(Belegart Belegart)
		{
			DAL.Konfiguration.Konfiguration k=new DAL.Konfiguration.Konfiguration(_FirmenStammdaten.Database.ServerConnection,_FirmenStammdaten.Tabellennamen);
			// The last number used is stored per document type; a type without an entry starts
			// from the standard configuration.
			k.Refresh(KonfigurationKennung.LetztenVerweisungen,(int)Belegart);
			if(k.Empty)
				k.New(KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen],(int)Belegart);
			IntegerKonfigurationItem nummer=new IntegerKonfigurationItem(k);
			// If the last number was 1041, this stores and returns 1042. Each call uses up a
			// number, whether or not the document is saved afterwards.
			nummer.Value=nummer.Value+1;
			k.Update();
			return nummer.Value;
		}

		/// <summary>
		/// Gibt dem Auftrag die Auftragsbestätigung (Nummer und Datum beim ersten Mal) und speichert ihn
		/// </summary>
		public void Auftragsbestätigung()
		{
			// The number and date are assigned only the first time; a repeated call keeps them and
			// only saves.
			if(_Auftragsbestätigungsnummer==0)
			{
				_Auftragsbestätigungsnummer=Belegnummer(Belegart.Bestätigung);
				_Auftragsbestätigungsdatum=DateTime.Today;
				Geändert();
			}
			Update();
		}

		/// <summary>
		/// Erstellt einen Lieferschein für die noch nicht gelieferten Positionen (ohne Liefermenge
		/// mit der Bestellmenge) und speichert den Auftrag; false, wenn nichts mehr zu liefern ist
		/// </summary>
		public bool Lieferschein()
		{
			List<Position> offen=new List<Position>();
			foreach(Position p in _Positionen)
				if(p.Lieferscheinnummer==0)
					offen.Add(p);
			// With nothing left to deliver, no number is drawn and nothing is saved.
			if(offen.Count==0)
				return false;
			// The header holds only the latest delivery note number; BelegDataSet uses it to pick
			// that note's positions.
			_Lieferscheinnummer=Belegnummer(Belegart.Lieferschein);
			_Lieferscheindatum=DateTime.Today;
			Geändert();
			foreach(Position p in offen)
				p.Liefern(_Lieferscheinnummer,_Lieferscheindatum);
			// Stock is booked at the delivery note or at the invoice, never at both, because
			// Rechnung checks the same setting the other way round.
			if(LagerabbuchungBeiLieferschein)
				Lagerbuchungen(_Lieferscheinnummer,_Lieferscheindatum);
			Update();
			return true;
		}

		/// <summary>
		/// Gibt dem Auftrag die Rechnung (Nummer und Datum beim ersten Mal); Positionen ohne
		/// Liefermenge werden mit der Bestellmenge verrechnet. Speichert den Auftrag.
		/// </summary>
		public void Rechnung()
		{
			if(_Rechnungsnummer==0)
			{
				_Rechnungsnummer=Belegnummer(Belegart.Rechnung);
				_Rechnungsdatum=DateTime.Today;
				Geändert();
				// An invoice without a prior delivery note thus bills the full ordered quantity.
				foreach(Position p in _Positionen)
					if(p.Liefermenge==0)
						p.Liefermenge=p.Bestellmenge;
				if(!LagerabbuchungBeiLieferschein)
					Lagerbuchungen(_Rechnungsnummer,_Rechnungsdatum);
			}
			Update();
		}

		/// <summary>
		/// Ob der Lieferschein (K3 Lagerabbuchung bei Lieferscheindruck) oder die Rechnung vom Lager abbucht
		/// </summary>
		private bool LagerabbuchungBeiLieferschein
		{
			get { return _FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Wert.StartsWith("J"); }
		}

		/// <summary>
		/// Bucht von jeder Position eines Lagerartikels die gelieferte, noch nicht gebuchte Menge als
		/// Abgang (Satzart 4 Lieferschein/Rechnung) mit der Belegnummer ab
		/// </summary>
		private void Lagerbuchungen(int Belegnummer, DateTime Datum)
		{
			foreach(Position p in _Positionen)
			{
				// Only the part not yet booked counts: delivered 10 with 4 already booked gives 6,
				// stored as a movement of -6.
				double menge=p.Liefermenge-p.Gebucht;
				if(p.ArtikelID==Guid.Empty || menge==0)
					continue;
				Lagerbewegung lb=new Lagerbewegung(_FirmenStammdaten);
				lb.New(p.ArtikelID,4);
				// For articles that are not kept in stock, the prepared movement is dropped
				// without being saved.
				if(!lb.Artikel.Lagerartikel)
					continue;
				lb.Menge=-menge;
				lb.Datum=Datum;
				lb.VK_Preis=p.Preis;
				lb.ES_Preis=p.Einstandspreis;
				lb.Konditionenrabatt=p.Konditionenrabatt;
				lb.Sonderrabatt=p.Sonderrabatt;
				lb.Auftragsnummer=_Verwaltungsnummer;
				lb.Belegnummer=Belegnummer;
				if(_Auftragsart!=null)
					lb.Auftragsart=_Auftragsart;
				lb.VerwaltungsID=_ID;
				lb.Update();
				// Recording the booked quantity on the position means a later call books only what
				// was delivered since.
				p.Buchen(menge);
			}
		}

		/// <summary>
		/// Zählt einen Druck des Belegs
		/// </summary>
		public void GedrucktZählen()
		{
			// Every counted print is saved at once.
			_Gedruckt++;
			Geändert();
			Update();
		}

		#region Summen
		/// <summary>
		/// Netto je Steuersatz (Prozent) nach dem Auftragsrabatt: kleiner 0 mindert jeden Satz um die
		/// Prozent, größer 0 wird als Betrag anteilig abgezogen. Mit BN_Preis sind die Preise brutto.
		/// </summary>
		public SortedDictionary<double,double> NettoJeSteuersatz
		{
			get { return Netto(_Positionen); }
		}

		private SortedDictionary<double,double> Netto(List<Position> Positionen, bool MitAuftragsrabatt=true)
		{
			SortedDictionary<double,double> summen=new SortedDictionary<double,double>();
			double gesamt=0;
			foreach(Position p in Positionen)
			{
				// Text lines are skipped only when they carry no value; a text line with a value
				// counts toward its tax rate.
				if(p.PositionszeilenTyp==PositionszeilenTyp.Text && p.Nettowert==0)
					continue;
				double s;
				summen.TryGetValue(p.Umsatzsteuer,out s);
				summen[p.Umsatzsteuer]=s+p.Nettowert;
				gesamt+=p.Nettowert;
			}
			SortedDictionary<double,double> netto=new SortedDictionary<double,double>();
			foreach(KeyValuePair<double,double> s in summen)
			{
				double wert=s.Value;
				// A negative discount is a percentage: -5 turns a rate sum of 200 into 200 - 10 =
				// 190.
				if(MitAuftragsrabatt && _Auftragsrabatt<0)
					wert-=Betrag.Round(wert*-_Auftragsrabatt/100);
				else if(MitAuftragsrabatt && _Auftragsrabatt>0 && gesamt!=0)
					wert-=Betrag.Round(_Auftragsrabatt*s.Value/gesamt);
				// Gross prices are turned into net per rate: 119 at 19 percent gives 119 * 100 /
				// 119 = 100.
				if(_BN_Preis)
					wert=Betrag.Round(wert*100/(100+s.Key));
				netto[s.Key]=Betrag.Round(wert);
			}
			return netto;
		}

		/// <summary>
		/// Umsatzsteuer eines Satzes auf den Nettobetrag, auf Cent gerundet
		/// </summary>
		public static double Umsatzsteuer(double Steuersatz, double Netto)
		{
			// Example: 190 net at 19 percent gives 36.10.
			return Betrag.Round(Netto*Steuersatz/100);
		}

		/// <summary>
		/// Summe netto nach Auftragsrabatt
		/// </summary>
		public double Nettobetrag
		{
			get
			{
				double summe=0;
				foreach(double netto in NettoJeSteuersatz.Values)
					summe+=netto;
				return Betrag.Round(summe);
			}
		}

		/// <summary>
		/// Tax is rounded per rate before summing, so it can differ by a cent from tax computed on
		/// the whole net amount.
		/// </summary>
		public double Umsatzsteuerbetrag
		{
			get
			{
				double summe=0;
				foreach(KeyValuePair<double,double> s in NettoJeSteuersatz)
					summe+=Umsatzsteuer(s.Key,s.Value);
				return Betrag.Round(summe);
			}
		}

		public double Bruttobetrag
		{
			get { return Betrag.Round(Nettobetrag+Umsatzsteuerbetrag); }
		}
		#endregion

		#region Beleg drucken
		/// <summary>
		/// Anschrift in Zeilen: Anrede, Vorname Zuname, Name2, Name3, Strasse, [Land-]PLZ Ort;
		/// leere Zeilen entfallen, Prefix steht davor
		/// </summary>
		public static string SetupAnschrift(FirmenStammdaten FirmenStammdaten, string Prefix, object Anrede, object Zuname, object Vorname, object Name2, object Name3, object Strasse, object Land, object PLZ, object Ort, int Sprache)
		{
			// With land "D", PLZ "12345" and Ort "Berlin", the last line becomes "D-12345 Berlin";
			// without a land, it is just "12345 Berlin".
			string land=Convert.ToString(Land).Trim();
			string ort=(Convert.ToString(PLZ).Trim()+" "+Convert.ToString(Ort).Trim()).Trim();
			if(land.Length>0)
				ort=land+"-"+ort;
			List<string> zeilen=new List<string>();
			// Null values become empty strings, and a missing first and last name leaves only a
			// space, which is trimmed away, so that line is dropped.
			foreach(string zeile in new string[] {Prefix, Convert.ToString(Anrede), (Convert.ToString(Vorname).Trim()+" "+Convert.ToString(Zuname).Trim()),
				Convert.ToString(Name2), Convert.ToString(Name3), Convert.ToString(Strasse), ort})
				if(zeile!=null && zeile.Trim().Length>0)
					zeilen.Add(zeile.Trim());
			return string.Join("\n",zeilen.ToArray());
		}

		/// <summary>
		/// Das DataSet eines Belegs mit den Tabellen "Kopfzeile" (eine Zeile) und "Positionszeilen",
		/// wie sie die ABRELI-Belege lesen. Ein Lieferschein enthält die Positionen seines letzten
		/// Lieferscheins; Druckeinstellungen aus Belegdruck (K5), Texte aus den Formulartexten (K6).
		/// </summary>
		public DataSet BelegDataSet(Belegart Belegart)
		{
			List<Position> positionen=new List<Position>();
			foreach(Position p in _Positionen)
				if(Belegart!=Belegart.Lieferschein || p.Lieferscheinnummer==_Lieferscheinnummer)
					positionen.Add(p);

			Konfigurationen konf=_FirmenStammdaten.Konfigurationen;
			// Without an order type, a blank constant with number 0 stands in, so the
			// configuration lookups and the Auftragsart column still get a value.
			KonstantenItemView art=_Auftragsart!=null ? _Auftragsart : new KonstantenItemView("","",0);
			KonfigurationItemView druck;
			string überschrift;
			int nummer;
			Belegart formulartext;
			switch(Belegart)
			{
				case Belegart.Angebot: druck=konf.Angebot(art); überschrift="Angebot"; nummer=_Verwaltungsnummer; formulartext=Belegart.lsoAngebot; break;
				case Belegart.Bestätigung: druck=konf.Auftragsbestätigung(art); überschrift="Auftragsbestätigung"; nummer=_Auftragsbestätigungsnummer; formulartext=Belegart.lsoAuftrag; break;
				case Belegart.Lieferschein: druck=konf.Lieferschein(art); überschrift="Lieferschein"; nummer=_Lieferscheinnummer; formulartext=Belegart.lsoLieferschein; break;
				case Belegart.Rechnung: druck=konf.Rechnung(art); überschrift="Rechnung"; nummer=_Rechnungsnummer; formulartext=Belegart.lsoRechnung; break;
				case Belegart.Bestellung: druck=konf.Bestellung(art); überschrift="Bestellung"; nummer=_Verwaltungsnummer; formulartext=Belegart.lsoBestellung; break;
				// Any other type, such as the order itself or a material slip, prints with the
				// order confirmation settings under its management number.
				default: druck=konf.Auftragsbestätigung(art); überschrift=_Kopfzeilenart==Kopfzeilenart.Materialerfassung ? "Materialschein" : "Auftrag"; nummer=_Verwaltungsnummer; formulartext=Belegart.lsoAuftrag; break;
			}
			DAL.Konfiguration.Konfiguration k=new DAL.Konfiguration.Konfiguration(_FirmenStammdaten.Database.ServerConnection,_FirmenStammdaten.Tabellennamen);
			// The print settings are read through a configuration object built in memory from the
			// chosen entry; it is not written back here.
			k.New(druck,druck.Nummer);
			BelegKonfigurationItem einstellungen=new BelegKonfigurationItem(k);
			int sprache=_Sprache!=null ? _Sprache.Nummer : 0;

			// The extra information is a flat list alternating label and value, joined by line
			// breaks; Zusatzinfo keeps every value on one line.
			List<string> info=new List<string>();
			if(_Kunde!=null && einstellungen[BelegKonfigId.KundennummerAndrucken])
				Zusatzinfo(info,konf.Formulartext(103,sprache).Wert.Trim(),_Kunde.Nummer.ToString());
			Zusatzinfo(info,"Datum",Datum(Belegart).ToString("dd.MM.yyyy"));
			// The management number is not printed on quotes and orders to suppliers, whose own
			// number is already the management number.
			if(Belegart!=Belegart.Angebot && Belegart!=Belegart.Bestellung && einstellungen[BelegKonfigId.AuftragsnummerAndrucken])
				Zusatzinfo(info,"Auftragsnummer",_Verwaltungsnummer.ToString());
			if(einstellungen[BelegKonfigId.AuftragsdatumAndrucken] && (Belegart==Belegart.Bestätigung || Belegart==Belegart.Lieferschein || Belegart==Belegart.Rechnung))
				Zusatzinfo(info,"Auftragsdatum",_Auftragsdatum.ToString("dd.MM.yyyy"));
			if(_Bestellzeichen.Length>0)
				Zusatzinfo(info,"Ihr Zeichen",_Bestellzeichen);
			if(einstellungen[BelegKonfigId.LieferdatumAndrucken] && _Lieferdatum!=DateTime.MinValue)
				Zusatzinfo(info,"Lieferdatum",_Lieferdatum.ToString("dd.MM.yyyy"));
			if(einstellungen[BelegKonfigId.Zahlungsbedingung] && _Zahlungsbedingung!=null)
				Zusatzinfo(info,"Zahlungsbedingung",_Zahlungsbedingung.Bezeichnung);
			if(einstellungen[BelegKonfigId.Lieferbedingung] && _Lieferbedingung!=null)
				Zusatzinfo(info,"Lieferbedingung",_Lieferbedingung.Bezeichnung);
			if(einstellungen[BelegKonfigId.Versandart] && _Versandart!=null)
				Zusatzinfo(info,"Versandart",_Versandart.Bezeichnung);
			if(einstellungen[BelegKonfigId.Kundentelefonnummer] && _Kunde!=null && _Kunde.Telefon.Length>0)
				Zusatzinfo(info,"Telefon",_Kunde.Telefon);

			List<string> lieferscheine=new List<string>();
			// Invoices list each delivery note number once in order of appearance, for example
			// "12, 15".
			foreach(Position p in positionen)
				if(Belegart==Belegart.Rechnung && p.Lieferscheinnummer!=0 && !lieferscheine.Contains(p.Lieferscheinnummer.ToString()))
					lieferscheine.Add(p.Lieferscheinnummer.ToString());

			SortedDictionary<double,double> netto=Netto(positionen);
			List<string> ust=new List<string>();
			double ustbetrag=0;
			// The USTPositionen list alternates net amount and rate. The following loop adds the
			// discount back to brutto: 200 net at 19 percent with -5 gives 190 + 36.10 = 226.10,
			// plus 10 = 236.10.
			double brutto=0;
			foreach(KeyValuePair<double,double> s in netto)
			{
				ust.Add(s.Value.ToString(CultureInfo.CurrentCulture));
				ust.Add(s.Key.ToString(CultureInfo.CurrentCulture));
				ustbetrag+=Umsatzsteuer(s.Key,s.Value);
				brutto+=s.Value+Umsatzsteuer(s.Key,s.Value);
			}
			// der Bericht zieht vom Bruttowert den Auftragsrabatt (netto) ab
			foreach(KeyValuePair<double,double> s in Netto(positionen,false))
				brutto+=s.Value-netto[s.Key];
			string währung=_Währung!=null ? _Währung.Bezeichnung : "";
			// The window envelope offset comes from the page settings stored under the firm's
			// name.
			System.Drawing.Point fenster=StorablePageSettings.GetFensterkuvertMargin(MLReport.Firmenbezeichnung);

			DataSet ds=new DataSet("dsBeleg");
			DataTable kopf=ds.Tables.Add("Kopfzeile");
			// Zeile creates each column with the type of its first value, so the first row fixes
			// the column types of the table.
			DataRow r=Zeile(kopf,
				"Auftragsnummer",nummer,
				"Adressbezeichnung","",
				"Betragbezeichnung","Gesamtbetrag",
				"Rabattbezeichnung","Rabatt",
				"MitPreis",einstellungen[BelegKonfigId.Preis],
				"MitSumme",true,
				"Werbetext",Belegart==Belegart.Bestellung ? "" : konf.Werbetext((eSprache)sprache).Wert,
				"FensterkuvertPosX",(double)fenster.X,
				"FensterkuvertPosY",(double)fenster.Y,
				"AbstandVorÜberschrift",0.0,
				"LeerzeilenZwischenPositionen",einstellungen.LeerzeilenZwischenPositionen,
				"Anschrift",SetupAnschrift(_FirmenStammdaten,"",_Anrede,_Zuname,_Vorname,_Name2,_Name3,_Strasse,_Land,_PLZ,_Ort,sprache),
				"Adresse","",
				"Zusatztext",(konf.Formulartext(formulartext).Wert.Trim()+"\n"+_Zusatztext).Trim(),
				"Einleitungstext",_Einleitungstext,
				"Überschrift",überschrift+" Nr. "+nummer,
				"Währung",währung,
				"USTBefreiungstext",_Umsatzsteuerbefreiungstext!=null ? _Umsatzsteuerbefreiungstext.Wert : "",
				"USTBetrag",Betrag.Round(ustbetrag),
				"BN_Preis",_BN_Preis,
				"Zusatzinformation",string.Join("\n",info.ToArray()),
				"UID_NR",_UID_NR,
				"Auftragsart",art.Nummer,
				"Rechnungsart",_Rechnungsart!=null ? _Rechnungsart.Nummer : 0,
				"Sprache",sprache,
				"Lieferscheine",string.Join(", ",lieferscheine.ToArray()),
				"USTPositionen",string.Join("\n",ust.ToArray()),
				"BruttoAuftragswerte",währung+"\n"+Betrag.Round(brutto).ToString(CultureInfo.CurrentCulture),
				"Auftragsrabatt",_Auftragsrabatt);
			kopf.Rows.Add(r);

			DataTable zeilen=ds.Tables.Add("Positionszeilen");
			foreach(Position p in positionen)
			{
				DataRow z=Zeile(zeilen,
					"Artikelnummer",p.Artikelnummer,
					"Text",p.Bezeichnung,
					"Artikelcode",p.Artikelcode,
					"Menge",p.Menge,
					"Nachkommastellen",p.Nachkommastellen,
					"Mengeneinheit",p.Mengeneinheit!=null ? p.Mengeneinheit.Wert : "",
					"Preis",p.Preis,
					"Positionspreis",p.Positionspreis,
					"Verrechnungsmenge",p.Verrechnungsmenge,
					"Zusatztext",p.Zusatztext,
					"Sonderrabatt",p.Sonderrabatt,
					"SonderrabattWert",p.SonderrabattWert,
					"Konditionenrabatt",p.Konditionenrabatt,
					"KonditionenrabattWert",p.KonditionenrabattWert,
					"Stücklängen","",
					"Biersteuer",p.BiersteuerWert,
					"Warengruppe",p.Warengruppe!=null ? p.Warengruppe.Nummer.ToString("00000") : "",
					"Lieferscheinnummer",p.Lieferscheinnummer,
					"Lieferscheindatum",p.Lieferscheindatum==DateTime.MinValue ? new DateTime(2000,1,1) : p.Lieferscheindatum,
					"Verpackungsmenge",DBNull.Value,
					"VerpackungsmengeEinheit",DBNull.Value,
					"Gewichteinheit",DBNull.Value,
					"Gewicht",DBNull.Value);
				zeilen.Rows.Add(z);
			}
			return ds;
		}

		/// <summary>
		/// Datum des Belegs der Belegart
		/// </summary>
		private DateTime Datum(Belegart Belegart)
		{
			// Order types without their own date, such as the order itself or an order to a
			// supplier, use the order date.
			switch(Belegart)
			{
				case Belegart.Angebot: return _Angebotsdatum;
				case Belegart.Bestätigung: return _Auftragsbestätigungsdatum;
				case Belegart.Lieferschein: return _Lieferscheindatum;
				case Belegart.Rechnung: return _Rechnungsdatum;
				default: return _Auftragsdatum;
			}
		}

		private static void Zusatzinfo(List<string> Info, string Bezeichnung, string Wert)
		{
			Info.Add(Bezeichnung);
			// Line breaks in the value become spaces so that every pair stays exactly two lines.
			Info.Add(Wert.Replace("\r"," ").Replace("\n"," "));
		}

		/// <summary>
		/// Neue Zeile der Tabelle aus Paaren Spaltenname, Wert; fehlende Spalten werden angelegt
		/// </summary>
		private static DataRow Zeile(DataTable Tabelle, params object[] Werte)
		{
			// Pairs are read at even index for the name and the following index for the value; a
			// DBNull value gives an object column.
			for(int i=0;i<Werte.Length;i+=2)
				if(!Tabelle.Columns.Contains((string)Werte[i]))
					Tabelle.Columns.Add((string)Werte[i],Werte[i+1] is DBNull ? typeof(object) : Werte[i+1].GetType());
			DataRow r=Tabelle.NewRow();
			for(int i=0;i<Werte.Length;i+=2)
				r[(string)Werte[i]]=Werte[i+1];
			return r;
		}
		#endregion

		#region Datenbank
		internal SqlCommand Command(string Query)
		{
			// The query, with its $…$ table names, goes to Tabellennamen.Command on the firm's
			// server connection.
			return _FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
		}

		private bool Lesen(SqlCommand cmd)
		{
			Dictionary<Guid,KonstantenItemView> k=new Dictionary<Guid,KonstantenItemView>();
			Guid kunde=Guid.Empty;
			Guid vertreter=Guid.Empty;
			using(IDataReader r=cmd.ExecuteReader())
			{
				// Without a row, the method returns before anything is cleared, leaving the caller
				// to decide.
				if(!r.Read())
					return false;
				ClearFields();
				_Positionen.Clear();
				_Gelöscht.Clear();
				// Every constant is indexed by its ID once, so the header and all positions
				// resolve their references from the same table.
				foreach(KonstantenItemView view in _FirmenStammdaten.Konstanten.Alle)
					k[view.ID]=view;
				_Kopfzeilenart=(Kopfzeilenart)r.GetInt32(0);
				_ID=r.GetGuid(1);
				_Verwaltungsnummer=r.GetInt32(2);
				kunde=r.IsDBNull(3) ? Guid.Empty : r.GetGuid(3);
				_Rechnungsempfänger=r.GetGuid(4);
				_Anrede=Text(r,5);
				_Zuname=Text(r,6);
				_Vorname=Text(r,7);
				_Name2=Text(r,8);
				_Name3=Text(r,9);
				_Strasse=Text(r,10);
				_Land=Text(r,11);
				_PLZ=Text(r,12);
				_Ort=Text(r,13);
				_UID_NR=Text(r,14);
				_Auftragsart=Konstante(r,15,k);
				_Bezeichnung=Text(r,16);
				_Bestellzeichen=Text(r,17);
				_Angebotsdatum=Datum(r,18);
				_Auftragsdatum=Datum(r,19);
				_Lieferdatum=Datum(r,20);
				_Angebotsnummer=r.GetInt32(21);
				_Auftragsbestätigungsnummer=r.GetInt32(22);
				_Auftragsbestätigungsdatum=Datum(r,23);
				_Lieferscheinnummer=r.GetInt32(24);
				_Lieferscheindatum=Datum(r,25);
				_Rechnungsnummer=r.GetInt32(26);
				_Rechnungsdatum=Datum(r,27);
				_Preisliste=Konstante(r,28,k);
				_Währung=Konstante(r,29,k);
				_Zahlungsbedingung=Konstante(r,30,k);
				_Lieferbedingung=Konstante(r,31,k);
				_Versandart=Konstante(r,32,k);
				_Sprache=Konstante(r,33,k);
				_Rechnungsart=Konstante(r,34,k);
				_Umsatzsteuerbefreiungstext=Konstante(r,35,k);
				vertreter=r.IsDBNull(36) ? Guid.Empty : r.GetGuid(36);
				_BN_Preis=Convert.ToBoolean(r.GetValue(37));
				_Auftragsrabatt=r.GetDouble(38);
				_Einleitungstext=Text(r,39);
				_Zusatztext=Text(r,40);
				_Gedruckt=r.GetInt32(41);
			}
			// Customer and representative are looked up only after the reader is closed, since
			// Adresse runs its own command.
			_Kunde=Adresse(kunde);
			_Vertreter1=Adresse(vertreter);
			// Positions come back in their stored order, which Update maintains as 1, 2, 3 and so
			// on.
			SqlCommand pos=Command("SELECT "+Position.Spalten+", Positionsnummer FROM $POSITIONEN$ WHERE KopfzeileID = @ID ORDER BY Positionsnummer");
			pos.Parameters.Add(new SqlParameter("@ID",_ID));
			using(IDataReader r=pos.ExecuteReader())
				while(r.Read())
					_Positionen.Add(new Position(this,r,k));
			// Loading marks the header as unchanged, so only later edits count as changes.
			Zustand=DALItemState.Unchanged;
			return true;
		}

		/// <summary>
		/// Die Adresse mit der ID; null ohne
		/// </summary>
		private KontakteItemView Adresse(Guid ID)
		{
			// An empty ID returns null without a query; an ID that is not found returns null as
			// well.
			if(ID==Guid.Empty)
				return null;
			SqlCommand cmd=Command("SELECT "+KontakteItemView.Spalten("")+" FROM $ADRESSEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			using(IDataReader r=cmd.ExecuteReader())
				return r.Read() ? new KontakteItemView(r) : null;
		}

		protected override void InsertRow()
		{
			// Replacing ", " with ", @" and prefixing "@" turns "ID, Verwaltungsnummer, …" into
			// "@ID, @Verwaltungsnummer, …", so the column and value lists line up.
			SqlCommand cmd=Command("INSERT INTO $KOPFZEILEN$ (Kopfzeilenart, Auftragswert, "+Spalten+") VALUES (@Kopfzeilenart, @Auftragswert, @"+Spalten.Replace(", ",", @")+")");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			List<string> set=new List<string>();
			foreach(string spalte in Spalten.Split(new string[] {", "},StringSplitOptions.None))
				set.Add(spalte+" = @"+spalte);
			// Auftragswert is recalculated from the positions on every save, so re-pricing
			// positions and then updating stores the new value.
			SqlCommand cmd=Command("UPDATE $KOPFZEILEN$ SET Auftragswert = @Auftragswert, "+string.Join(", ",set.ToArray())+" WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Löscht den Beleg mit seinen Positionen
		/// </summary>
		protected override void DeleteRow()
		{
			// Positions are deleted before the header they belong to.
			SqlCommand cmd=Command("DELETE FROM $POSITIONEN$ WHERE KopfzeileID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
			cmd=Command("DELETE FROM $KOPFZEILEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		public override void Clear()
		{
			base.Clear();
			// Clearing also drops the queued deletions, so a later Update does not delete them.
			_Positionen.Clear();
			_Gelöscht.Clear();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@Kopfzeilenart",(int)_Kopfzeilenart));
			// Nettobetrag is computed at the time of saving, with the order discount applied.
			cmd.Parameters.Add(new SqlParameter("@Auftragswert",Nettobetrag));
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Verwaltungsnummer",_Verwaltungsnummer));
			GuidParameter(cmd,"@KundenID",_Kunde!=null ? _Kunde.ID : Guid.Empty);
			cmd.Parameters.Add(new SqlParameter("@Rechnungsempfänger",_Rechnungsempfänger));
			cmd.Parameters.Add(new SqlParameter("@Anrede",_Anrede));
			cmd.Parameters.Add(new SqlParameter("@Zuname",_Zuname));
			cmd.Parameters.Add(new SqlParameter("@Vorname",_Vorname));
			cmd.Parameters.Add(new SqlParameter("@Name2",_Name2));
			cmd.Parameters.Add(new SqlParameter("@Name3",_Name3));
			cmd.Parameters.Add(new SqlParameter("@Strasse",_Strasse));
			cmd.Parameters.Add(new SqlParameter("@Land",_Land));
			cmd.Parameters.Add(new SqlParameter("@PLZ",_PLZ));
			cmd.Parameters.Add(new SqlParameter("@Ort",_Ort));
			cmd.Parameters.Add(new SqlParameter("@UID_NR",_UID_NR));
			KonstantenParameter(cmd,"@Auftragsart",_Auftragsart);
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Bestellzeichen",_Bestellzeichen));
			DatumParameter(cmd,"@Angebotsdatum",_Angebotsdatum);
			DatumParameter(cmd,"@Auftragsdatum",_Auftragsdatum);
			DatumParameter(cmd,"@Lieferdatum",_Lieferdatum);
			cmd.Parameters.Add(new SqlParameter("@Angebotsnummer",_Angebotsnummer));
			cmd.Parameters.Add(new SqlParameter("@Auftragsbestätigungsnummer",_Auftragsbestätigungsnummer));
			DatumParameter(cmd,"@Auftragsbestätigungsdatum",_Auftragsbestätigungsdatum);
			cmd.Parameters.Add(new SqlParameter("@Lieferscheinnummer",_Lieferscheinnummer));
			DatumParameter(cmd,"@Lieferscheindatum",_Lieferscheindatum);
			cmd.Parameters.Add(new SqlParameter("@Rechnungsnummer",_Rechnungsnummer));
			DatumParameter(cmd,"@Rechnungsdatum",_Rechnungsdatum);
			KonstantenParameter(cmd,"@Preisliste",_Preisliste);
			KonstantenParameter(cmd,"@Währung",_Währung);
			KonstantenParameter(cmd,"@Zahlungsbedingung",_Zahlungsbedingung);
			KonstantenParameter(cmd,"@Lieferbedingung",_Lieferbedingung);
			KonstantenParameter(cmd,"@Versandart",_Versandart);
			KonstantenParameter(cmd,"@Sprache",_Sprache);
			KonstantenParameter(cmd,"@Rechnungsart",_Rechnungsart);
			KonstantenParameter(cmd,"@Umsatzsteuerbefreiungstext",_Umsatzsteuerbefreiungstext);
			GuidParameter(cmd,"@Vertreter1",_Vertreter1!=null ? _Vertreter1.ID : Guid.Empty);
			cmd.Parameters.Add(new SqlParameter("@BN_Preis",_BN_Preis));
			cmd.Parameters.Add(new SqlParameter("@Auftragsrabatt",_Auftragsrabatt));
			cmd.Parameters.Add(new SqlParameter("@Einleitungstext",_Einleitungstext));
			cmd.Parameters.Add(new SqlParameter("@Zusatztext",_Zusatztext));
			cmd.Parameters.Add(new SqlParameter("@Gedruckt",_Gedruckt));
		}

		/// <summary>
		/// ID als Parameter, NULL für Guid.Empty
		/// </summary>
		internal static void GuidParameter(SqlCommand cmd, string Name, Guid ID)
		{
			SqlParameter p=new SqlParameter(Name,SqlDbType.UniqueIdentifier);
			if(ID!=Guid.Empty)
				p.Value=ID;
			cmd.Parameters.Add(p);
		}

		internal static void KonstantenParameter(SqlCommand cmd, string Name, KonstantenItemView Konstante)
		{
			// A missing constant is passed as an empty ID, which GuidParameter stores as NULL; on
			// reading, Konstante returns null for NULL.
			GuidParameter(cmd,Name,Konstante!=null ? Konstante.ID : Guid.Empty);
		}

		/// <summary>
		/// Datum als Parameter, NULL für DateTime.MinValue
		/// </summary>
		internal static void DatumParameter(SqlCommand cmd, string Name, DateTime Datum)
		{
			SqlParameter p=new SqlParameter(Name,SqlDbType.DateTime);
			// DateTime.MinValue stands for "no date" and round-trips, because Datum(IDataRecord,
			// int) turns NULL back into MinValue.
			if(Datum!=DateTime.MinValue)
				p.Value=Datum;
			cmd.Parameters.Add(p);
		}

		internal static KonstantenItemView Konstante(IDataRecord r, int i, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			KonstantenItemView k;
			// An ID that is not among the firm's constants also yields null.
			return !r.IsDBNull(i) && Konstanten.TryGetValue(r.GetGuid(i),out k) ? k : null;
		}

		private static string Text(IDataRecord r, int i)
		{
			// NULL text columns become empty strings, so callers such as BelegDataSet can use
			// Length without a null check.
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		private static DateTime Datum(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? DateTime.MinValue : r.GetDateTime(i);
		}
		#endregion
	}
}
