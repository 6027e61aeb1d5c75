/*
 * Prints an order-type document (offer, order, invoice, delivery note, credit note or return) as a
 * multi-page report on top of MLReport. The constructor reads the header row and the position rows
 * of the DataSet and loads the print settings for the document kind. It also parses packed text
 * columns into info, VAT and gross-total arrays and turns a header discount into amounts per VAT
 * position. InitReport builds the column layout, and the base report then calls Print once per
 * page: page one gets the report header, every page the page header, then position rows until the
 * page is full. Print returns true while more pages are needed, and the footer with totals is
 * drawn only where it fits at the bottom. The row index, carried total and group lists survive
 * between Print calls and are reset whenever page one is printed.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Drawing;
using DAL.Konstante;
using DAL.Common;
using DAL.Konfiguration;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Artikel;
using DAL.Statistik.Reports;

namespace DAL.Auftrag.Reports
{
	using Reports = DAL.Common.Reports;

	/// <summary>
	/// Subclasses can replace the virtual drawing steps (totals block, carried total, group
	/// subtotals, group summary, delivery note headers, shipping data) while Print keeps the paging
	/// and the running totals.
	/// </summary>
	public class Standard_ABRELI: DAL.Common.Reports.MLReport
	{
		/// <summary>
		/// Column count when prices or sums are printed: indices 0 to 9, colMenge through
		/// colBetragVZ.
		/// </summary>
		private   const int colAnzahl = 10;		
		/// <summary>
		/// Column count without prices and sums; InitReport then creates only indices 0 to 5 and
		/// skips the price and amount columns.
		/// </summary>
		private   const int colAnzahlOhnePreis = 6;

		protected   int verwaltungsnummer;
		protected   int Rechnungsart;
		protected   string UIDNummerAnschrift;
		protected   string UIDNummerAdresse;
		protected   int Kundennummer;
		protected   string Lieferscheine;

		/// <summary>
		/// Indices into Spalten and into the per-row value arrays built in Print; InitReport sets
		/// them again to these same values before it builds the columns.
		/// </summary>
		protected   int colMenge = 0;
		protected   int colMengeVZ = 1;
		protected   int colME = 2;
		protected   int colArtikel = 3;
		protected   int colARTPH = 4;
		protected   int colBezeichnung = 5;
		protected   int colPreis = 6;
		protected   int colPreisVZ = 7;
		protected   int colBetrag = 8;
		protected   int colBetragVZ = 9;
		
		protected int colKondRabatt = 0;
		protected int colVPMenge = 0;
		protected int colVPMengeVZ = 0;
		protected int colVPME = 0;
		protected int colVPMengeFaktor = 0;
		protected int colT1 = 0;
		protected int colSize = 0;
		protected int colT2 = 0;
		protected int colColorit = 0;
		
		/// <summary>
		/// True only for document kinds other than credit note, delivery note and return whose
		/// Auftragsart is 4; a configured receipt text is then appended to Werbetext.
		/// </summary>
		protected   bool barverkauf = false;
		protected   bool FirmenLogoDrucken;
		protected   bool Kundennummer_andrucken = true;
		protected   bool Bestelldatum_andrucken = true;
		protected   FirmenDaten fd;
		protected   int LeerzeilenZwischenPositionen;

		/// <summary>
		/// Maps a Warengruppe string to a double total; each entry becomes one line above the
		/// footer and adds one text line to the footer height estimate.
		/// </summary>
		protected   Hashtable WarengruppenSummierungen = new Hashtable();

		protected   string Anschrift;
		protected   string Adresse;

		protected   bool MitPreis;
		protected   string Zusatztext;


		protected   double FensterkuvertMarginX;
		protected   double FensterkuvertMarginY;
		protected   double AbstandVorÜberschrift;

		/// <summary>
		/// Label/value pairs for the info block at the top right of page one, parsed from
		/// alternating lines of the Zusatzinformation column.
		/// </summary>
		protected   Zusatzinfo[] Zusatzinfos;

		protected   string Währung;
		protected   string USTBefreiungstext;
		protected   double USTBetrag;
		/// <summary>
		/// One entry per VAT position, parsed from number pairs of the USTPositionen column; the
		/// same objects are the keys of Auftragsrabatte.
		/// </summary>
		protected   USTPosition[] USTPositionen;
		/// <summary>
		/// Order discount amount per VAT position, keyed by the USTPosition object; an empty table
		/// is one condition for the compact one-row totals layout.
		/// </summary>
		protected   Hashtable Auftragsrabatte;
		/// <summary>
		/// Total of the order discount; DrawAuftrassummen subtracts it from every gross total
		/// before printing.
		/// </summary>
		protected   double Gesamtauftragsrabatt;
		/// <summary>
		/// Currency/amount pairs; each gets its own totals row unless the compact layout applies.
		/// </summary>
		protected   BruttoAuftragswert[] BruttoAuftragswerte;
		/// <summary>
		/// Running total of the drawn position amounts, after discounts and beer tax; printed as
		/// the carried total at the bottom of every page but the last and under the page header of
		/// the next page.
		/// </summary>
		protected   double Übertrag = 0;
		/// <summary>
		/// Parallel lists: the text of each __POS__ group and the summed amount of the rows under
		/// it; index i refers to the same group in both.
		/// </summary>
		protected   ArrayList SummenpositionsTexte = new ArrayList();
		protected   ArrayList SummenpositionsWerte = new ArrayList();
		protected   Positionszeile[] Positionszeilen;
		/// <summary>
		/// Index of the group currently receiving row amounts; -1 until the first __POS__ row.
		/// </summary>
		protected   int AktuelleSummenposition = -1;
		/// <summary>
		/// Index of the group whose subtotal has been drawn; when it lags behind
		/// AktuelleSummenposition, the next __POS__ row or the end of the rows first draws that
		/// subtotal.
		/// </summary>
		protected   int LastSummedSummenposition = -1;
		/// <summary>
		/// Delivery note number of the previously drawn row; starting at 0 means the first row with
		/// any other number starts a new delivery note block.
		/// </summary>
		protected   int LastLieferscheinnummer = 0;
		/// <summary>
		/// Progress of the group summary after the last row: -1 before its title is drawn, then the
		/// next group to list, and equal to the group count when all are listed.
		/// </summary>
		protected   int AktuelleZusammenfassungSummenposition = -1;

		protected   string Adressbezeichnung;
		protected   string Betragbezeichnung;
		protected   string Rabattbezeichnung;

		/// <summary>
		/// Sum of the amounts already shown in __ZWISU__ rows, so each such row shows only what was
		/// added since the previous one.
		/// </summary>
		protected   double Zwischensumme = 0;
		protected   string ProjektschalterKunde = "";
		protected   int Sprache = 0;

		protected   string BetragDankendErhalten = "";
		protected   string Einleitungstext = "";
		protected   bool Kopie_andrucken = true;

		protected   bool LieferdatumalsDatum = true;
        protected   string Liefertermintext = "";

		/// <summary>
		/// Sum of the position weights in kilograms, computed once in the constructor.
		/// </summary>
		protected   double TotalGewicht = 0;

		protected   bool Gewichtandrucken = false;
		protected   int Auftragsart = 0;


		protected   DAL.Konfiguration.Belegart _Belegart;

		protected   bool BN_Preis = false;

		protected   bool MitSumme = true;

		protected   string kwText = "";

		protected   SpeditionKopfDaten SpeditionKopfDaten;
		protected   SpeditionKopfDatenItem SpeditionsKopfDatenItem;
		protected   bool Spedition = false;

		//---------------------------------------------------------------------------
		public Standard_ABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter):base(Drucker)
		{
			this.fd = fd;
			// The shipping variant is on when the general project switch of the company data
			// contains SPEDITION; it changes the address area, the footer text, page one and the
			// delivery note headers of invoices.
			Spedition = ((fd as FirmenStammdaten).Projektschalter(ProjektschalterID.ALLGEMEIN).IndexOf("SPEDITION") != -1);
			this.ProjektschalterKunde = Projektschalter;
			this._Belegart = _Belegart;

			DataTable dt_Kopfzeile = dsBeleg.Tables["Kopfzeile"];
			DataTable dt_Positionszeilen = dsBeleg.Tables["Positionszeilen"];

			// Only the first header row is read; a Kopfzeile table without rows throws here.
			DataRow dr_Kopfzeile = dt_Kopfzeile.Rows[0];

			verwaltungsnummer			= (int)			dr_Kopfzeile["Auftragsnummer"];
			Adressbezeichnung			= (string)		dr_Kopfzeile["Adressbezeichnung"];
			Betragbezeichnung			= (string)		dr_Kopfzeile["Betragbezeichnung"];
			Rabattbezeichnung			= (string)		dr_Kopfzeile["Rabattbezeichnung"];
			MitPreis					= (bool)		dr_Kopfzeile["MitPreis"];
			MitSumme					= (bool)		dr_Kopfzeile["MitSumme"];

			Werbetext					= (string)		dr_Kopfzeile["Werbetext"];

			FensterkuvertMarginX		= (double)		dr_Kopfzeile["FensterkuvertPosX"];
			FensterkuvertMarginY		= (double)		dr_Kopfzeile["FensterkuvertPosY"];
			AbstandVorÜberschrift		= (double)		dr_Kopfzeile["AbstandVorÜberschrift"];

			LeerzeilenZwischenPositionen= (int)			dr_Kopfzeile["LeerzeilenZwischenPositionen"];

			Anschrift					= (string)		dr_Kopfzeile["Anschrift"];
			Adresse						= (string)		dr_Kopfzeile["Adresse"];
			Zusatztext					= (string)		dr_Kopfzeile["Zusatztext"];
			Einleitungstext				= (string)		dr_Kopfzeile["Einleitungstext"];

			Überschrift					= (string)		dr_Kopfzeile["Überschrift"];

			Währung						= (string)		dr_Kopfzeile["Währung"];
			USTBefreiungstext			= (string)		dr_Kopfzeile["USTBefreiungstext"];
			USTBetrag					= (double)		dr_Kopfzeile["USTBetrag"];
			BN_Preis					= (bool)		dr_Kopfzeile["BN_Preis"];

			// The info column holds alternating label and value lines, split at every CR and LF
			// character; the array gets one Zusatzinfo per pair, so an odd last entry is dropped.
			// Example: "Konto\n4711\nAuftrag\n815" gives four entries and two infos.
			string[] zeilen				= ((string)		dr_Kopfzeile["Zusatzinformation"]).Split(new char[]{'\n', '\r'});
			Zusatzinfos					= new Zusatzinfo[zeilen.Length/2];
			UIDNummerAnschrift			= (string)		dr_Kopfzeile["UID_NR"];
			Auftragsart					= (int)			dr_Kopfzeile["Auftragsart"];
			Rechnungsart				= (int)			dr_Kopfzeile["Rechnungsart"];
			Sprache						= (int)			dr_Kopfzeile["Sprache"];
			Lieferscheine				= (string)		dr_Kopfzeile["Lieferscheine"];

			// Shipping header data are loaded for the order number; the item view read from it
			// supplies the shipping address, freight lines and enclosures.
			if(Spedition)
			{
				SpeditionKopfDaten = new SpeditionKopfDaten((FirmenStammdaten) fd);
				SpeditionKopfDaten.Refresh(verwaltungsnummer);
				SpeditionsKopfDatenItem = (SpeditionKopfDatenItem) SpeditionKopfDaten;
			}

			// Credit notes, delivery notes and returns never count as cash sales, whatever their
			// Auftragsart.
			switch(_Belegart)
			{
				case DAL.Konfiguration.Belegart.Gutschrift:
				case DAL.Konfiguration.Belegart.Lieferschein:
				case DAL.Konfiguration.Belegart.Rücknahme:
					barverkauf = false;
					break;
				default:
					barverkauf = (this.Auftragsart == 4);						
					break;
			}
				
			// The receipt text is read here and appended to Werbetext further down, after the
			// print settings are loaded.
			if(barverkauf)
				BetragDankendErhalten	= (fd as FirmenStammdaten).Konfigurationen.Formulartext(153, Sprache).Wert.Trim();
			else
				BetragDankendErhalten	= "";

			// Settings are loaded for the document kind and this Auftragsart; kinds without their
			// own key, such as returns, use the order settings.
			DAL.Konfiguration.Konfiguration fc = new DAL.Konfiguration.Konfiguration((this.fd as FirmenStammdaten).Database.ServerConnection, (this.fd as FirmenStammdaten).Tabellennamen);

			if(this._Belegart == DAL.Konfiguration.Belegart.Angebot)
				fc.Refresh(KonfigurationKennung.BelegKonfig_Angebot, Auftragsart);
			else if(this._Belegart == DAL.Konfiguration.Belegart.Auftrag)
				fc.Refresh(KonfigurationKennung.BelegKonfig_Auftrag, Auftragsart);
			else if(this._Belegart == DAL.Konfiguration.Belegart.Rechnung)
				fc.Refresh(KonfigurationKennung.BelegKonfig_Rechnung, Auftragsart);
			else if(this._Belegart == DAL.Konfiguration.Belegart.Lieferschein)
				fc.Refresh(KonfigurationKennung.BelegKonfig_Lieferschein, Auftragsart);
			else if(this._Belegart == DAL.Konfiguration.Belegart.Gutschrift)
				fc.Refresh(KonfigurationKennung.BelegKonfig_Gutschrift, Auftragsart);
			else
				fc.Refresh(KonfigurationKennung.BelegKonfig_Auftrag, Auftragsart);

			// Empty settings for this Auftragsart fall back to the set stored under Auftragsart 0.
			// Example: an invoice with Auftragsart 3 and no invoice settings for 3 reloads the
			// invoice settings for 0.
			if(fc.Empty)
			{
				if(this._Belegart == DAL.Konfiguration.Belegart.Angebot)
					fc.Refresh(KonfigurationKennung.BelegKonfig_Angebot, 0);
				else if(this._Belegart == DAL.Konfiguration.Belegart.Auftrag)
					fc.Refresh(KonfigurationKennung.BelegKonfig_Auftrag, 0);
				else if(this._Belegart == DAL.Konfiguration.Belegart.Rechnung)
					fc.Refresh(KonfigurationKennung.BelegKonfig_Rechnung, 0);
				else if(this._Belegart == DAL.Konfiguration.Belegart.Lieferschein)
					fc.Refresh(KonfigurationKennung.BelegKonfig_Lieferschein, 0);
				else if(this._Belegart == DAL.Konfiguration.Belegart.Gutschrift)
					fc.Refresh(KonfigurationKennung.BelegKonfig_Gutschrift, 0);
				else
					fc.Refresh(KonfigurationKennung.BelegKonfig_Auftrag, 0);
			}
			
			
			// These defaults hold when reading the settings fails; the catch block sets the same
			// values and also sets Gewichtandrucken to false.
			FirmenLogoDrucken = false;
			Kundennummer_andrucken = true;
			Kopie_andrucken = true;
			LieferdatumalsDatum = true;
			
			try	
			{
				// Any exception while building the item or reading one of the flags drops all five
				// flags back to the defaults, including flags already read.
				BelegKonfigurationItem bkc = new BelegKonfigurationItem(fc);

				FirmenLogoDrucken = bkc[BelegKonfigId.FirmenlogoDrucken];
				Kundennummer_andrucken = bkc[BelegKonfigId.KundennummerDrucken];
				Kopie_andrucken = bkc[BelegKonfigId.KopieText];
				LieferdatumalsDatum = bkc[BelegKonfigId.LieferdatumAlsDatum];
				Gewichtandrucken = bkc[BelegKonfigId.Gewicht];
			}
			catch
			{
				FirmenLogoDrucken = false;
				Kundennummer_andrucken = true;
				Kopie_andrucken = true;
				LieferdatumalsDatum = true;
				Gewichtandrucken = false;
			}

			// The receipt text is set off by a line break and followed by four more, ending the
			// footer text with blank lines.
			if(barverkauf)
			{
				Werbetext += "\n" + BetragDankendErhalten + "\n\n\n\n";
			}

			// Shipping invoices build the footer text as enclosure block, then prefix text, then
			// the existing text; each part appears only when non-empty and ends with a blank line.
			if(Spedition && _Belegart == Belegart.Rechnung)
			{
				string Pref = ((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(191, Sprache).Wert.Trim());
				if(Pref.Length > 0)
					Pref += "\n\n";

				string Suff = "";
				if(SpeditionsKopfDatenItem.Beilagen.Length >0)
				{
					Suff = (this.fd as FirmenStammdaten).Konfigurationen.Formulartext(188, Sprache).Wert.Trim() + "\n" + SpeditionsKopfDatenItem.Beilagen + "\n\n";
				}
				Werbetext = Suff + Pref + Werbetext;
			}

			// Fills the pairs counted above: entry 2i is the label, entry 2i+1 the value.
			for(int i = 0; i<Zusatzinfos.Length; i++)
				Zusatzinfos[i]	= new Zusatzinfo(zeilen[2*i], zeilen[2*i+1]);

			// VAT column: pairs of numbers parsed with Double.Parse under the current culture; an
			// entry that is not a number throws FormatException.
			zeilen				= ((string)		dr_Kopfzeile["USTPositionen"]).Split(new char[]{'\n', '\r'});
			USTPositionen		= new USTPosition[zeilen.Length/2];
			for(int i = 0; i<USTPositionen.Length; i++)
				USTPositionen[i]	= new USTPosition(Double.Parse(zeilen[2*i]), Double.Parse((zeilen[2*i+1])));

			// Gross totals column: pairs of currency text and amount, split and paired like the
			// info column.
			zeilen				= ((string)		dr_Kopfzeile["BruttoAuftragswerte"]).Split(new char[]{'\n', '\r'});

			BruttoAuftragswerte			= new BruttoAuftragswert[zeilen.Length/2];

			// With BN_Preis each amount goes through Betrag.Round with precision 1 before it is
			// stored.
			if(BN_Preis)
			{
				for(int i = 0; i<BruttoAuftragswerte.Length; i++)
				{
					BruttoAuftragswerte[i]	= new BruttoAuftragswert(zeilen[2*i], Betrag.Round(Double.Parse((zeilen[2*i+1])),1));
				}
			}
			else
			{
				for(int i = 0; i<BruttoAuftragswerte.Length; i++)
					BruttoAuftragswerte[i]	= new BruttoAuftragswert(zeilen[2*i], Double.Parse((zeilen[2*i+1])));
			}
			

			// Each row is converted once; form text 159 is handed to every row as the prefix for
			// its article code line.
			Positionszeilen				= new Positionszeile[dt_Positionszeilen.Rows.Count];
			TotalGewicht = 0;
			for(int i = 0; i<dt_Positionszeilen.Rows.Count; i++)
			{
                Positionszeile pos = new Positionszeile(dt_Positionszeilen.Rows[i], ProjektschalterKunde, (this.fd as FirmenStammdaten).Konfigurationen.Formulartext(159, Sprache).Wert.Trim(),this._Belegart, this.fd);
				TotalGewicht += pos.Gewicht;
				Positionszeilen[i] = pos;
			}
			// For Rechnungsart 2 outside delivery notes all rows are reordered by
			// WarengruppeArtikelComparer, marker rows such as __POS__ or __PAGE__BREAK__ included,
			// each by its own group and number.
			if(((int) Rechnungsart == 2) && ! (_Belegart == Belegart.Lieferschein))
			{
				ArrayList ar = new ArrayList();
				foreach(Positionszeile pz in Positionszeilen)
				{
					ar.Add(pz);
				}
				ar.Sort(new WarengruppeArtikelComparer());

				Positionszeilen = new Positionszeile[ar.Count];
				int ix = 0;
				foreach(Positionszeile pz in ar)
				{
					Positionszeilen[ix] = pz;
					ix++;
				}				
			}
			
			

			Auftragsrabatte				= new Hashtable();

			// The sign of the header discount selects its meaning: a positive value is an amount,
			// a negative value a percentage that is turned into an amount per VAT position.
			double auftragsrabatt = (double)dr_Kopfzeile["Auftragsrabatt"];

			// A positive amount is booked entirely on the first VAT position; Debug.Assert checks
			// only in debug builds that there is exactly one. With BN_Preis the total is reduced
			// to net: 12 at 20 % VAT gives 12*100/120 = 10.
			if(auftragsrabatt > 0)
			{
				System.Diagnostics.Debug.Assert(USTPositionen.Length == 1);
				Auftragsrabatte[USTPositionen[0]] = auftragsrabatt;
				if(BN_Preis)
					Gesamtauftragsrabatt = auftragsrabatt*100/(100+USTPositionen[0].Umsatzsteuer);
				else
					Gesamtauftragsrabatt = auftragsrabatt;
			}

			if(auftragsrabatt < 0)
			{
				// The percentage is added to the label without sign: -5 appends " 5%".
				Rabattbezeichnung += " " + (-auftragsrabatt).ToString() + "%";

				foreach(USTPosition ust in this.USTPositionen)
				{
					// Netto is the value after the discount, so the discount is recovered by
					// scaling back up and subtracting: at -5 a net of 95 gives 95*100/95 - 95 = 5,
					// rounded to two decimals.
					double raba = ust.Netto*100/(100+auftragsrabatt) - ust.Netto;
					raba = Betrag.Round(raba,2);

					Auftragsrabatte[ust] = raba;
					Gesamtauftragsrabatt += raba;
				}

				// testbetrag is the sum of the rows as they are printed: position amount minus
				// condition and special discount plus beer tax.
				double testbetrag = 0;
				foreach(Positionszeile pz in this.Positionszeilen)
				{
					testbetrag += pz.Positionspreis;
					testbetrag -= pz.KonditionenrabattWert;
					testbetrag -= pz.SonderrabattWert;
					testbetrag += pz.BiersteuerWert;				
				}
								
				// Sums the VAT bases, gross with BN_Preis and net otherwise, and keeps the largest
				// position, the first one found on ties.
				double gesamtrabattierung = 0;
				USTPosition warustpos = null;
				if(BN_Preis)
				{
					foreach(USTPosition ust in this.USTPositionen)
					{
						gesamtrabattierung += ust.Brutto;
						if(warustpos == null || ust.Brutto > warustpos.Brutto)
							warustpos = ust;
					}
				}
				else
				{
					foreach(USTPosition ust in this.USTPositionen)
					{
						gesamtrabattierung += ust.Netto;
						if(warustpos == null || ust.Netto > warustpos.Netto)
							warustpos = ust;
					}
				}
				gesamtrabattierung = Betrag.Round(gesamtrabattierung);
				// When rounding leaves a gap between the row sum and bases plus discounts, the
				// whole difference goes to the discount of the largest VAT position. Example: rows
				// 100.00, bases 95.00, discounts 4.99 give 0.01 more discount there.
				// Gesamtauftragsrabatt keeps the rounded sum.
				if(gesamtrabattierung + this.Gesamtauftragsrabatt != testbetrag)
				{
					double restbetrag = testbetrag - (gesamtrabattierung + this.Gesamtauftragsrabatt);
					Auftragsrabatte[warustpos] = (double)Auftragsrabatte[warustpos] + restbetrag;
				}
			}
		}

		//---------------------------------------------------------------------------
		public Standard_ABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken)
			:this(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
		{
			// The chained constructor runs first, so this explicit flag replaces the value read
			// from the print settings.
			FirmenLogoDrucken = Firmenlogo_drucken;
		}
		//---------------------------------------------------------------------------
		public Standard_ABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken, bool Kundennummer_drucken)
			:this(fd, dsBeleg, _Belegart	, Drucker, Projektschalter, Firmenlogo_drucken)
		{
			// Same for the customer number line; the logo flag was already set by the chained
			// constructor.
			Kundennummer_andrucken = Kundennummer_drucken;
		}
		//---------------------------------------------------------------------------
		protected class BruttoAuftragswert
		{
			public string Währung;
			public double Betrag;
			public BruttoAuftragswert(string Währung, double Betrag)
			{
				this.Währung = Währung;
				this.Betrag = Betrag;
			}
		}
		//---------------------------------------------------------------------------
		protected class Zusatzinfo
		{
			public string Bezeichnung;
			public string Wert;

			public Zusatzinfo(string Bezeichnung, string Wert)
			{
				this.Bezeichnung = Bezeichnung;
				this.Wert = Wert;
			}
		}
		//---------------------------------------------------------------------------
		protected class Positionszeile
		{
			public string Artikelnummer;
			public string Text;
			public double Menge;
			public int Nachkommastellen;
			public string Mengeneinheit;
			public double Preis;
			/// <summary>
			/// Row amount before condition discount, special discount and beer tax, which are kept
			/// as separate values and printed on their own lines.
			/// </summary>
			public double Positionspreis;
			public double Verrechnungsmenge;
			public string Zusatztext;
			public double Sonderrabatt;
			public double SonderrabattWert;
			public double Konditionenrabatt;
			public double KonditionenrabattWert;
			public double BiersteuerWert;
			public string Stücklängen;
			public string Warengruppe;
			/// <summary>
			/// 0 when the position table has no Lieferscheinnummer column.
			/// </summary>
			public int Lieferscheinnummer;
			public DateTime Lieferscheindatum;
			public double Verpackungsmenge;
			public string VerpackungsmengeEinheit;
			public string Artikelcode;

			/// <summary>
			/// Weight of the row in kilograms, summed into TotalGewicht.
			/// </summary>
			public double Gewicht;
			//---------------------------------------------------------------------------
            public Positionszeile(DataRow dr, string Projektschalter, string _Artikelcode, DAL.Konfiguration.Belegart Belegart, DAL.Firmendaten.FirmenDaten fd)
			{
				Artikelnummer			= (string) dr["Artikelnummer"];
				Text					= (string) dr["Text"];

				// The article code is optional; DBNull leaves it empty and adds no text line.
				Artikelcode = "";
				if(!(dr["Artikelcode"] == System.DBNull.Value))
					Artikelcode				= (string) dr["Artikelcode"];

				// With the ARTIKELCODEDRUCK project switch the code is appended as a new line of
				// the row text, after the passed prefix when that is not empty. Example: text
				// "Bolt  ", prefix "EAN", code "123" give "Bolt\nEAN 123".
				if(Projektschalter.IndexOf("ARTIKELCODEDRUCK") != -1)
				{
					if(Artikelcode != "")
						if(_Artikelcode != "")
							Text = Text.TrimEnd() + "\n" + _Artikelcode + " " + Artikelcode;
						else
							Text = Text.TrimEnd() + "\n" + Artikelcode;
				}
				
				// These columns are cast directly, so each must exist and hold a value of exactly
				// this type; DBNull throws InvalidCastException.
				Menge					= (double) dr["Menge"];
				Nachkommastellen		= (int) dr["Nachkommastellen"];
				Mengeneinheit			= (string) dr["Mengeneinheit"];
				Preis					= (double) dr["Preis"];
				Positionspreis			= (double) dr["Positionspreis"];
				Verrechnungsmenge		= (double) dr["Verrechnungsmenge"];
				Zusatztext				= (string) dr["Zusatztext"];
				Sonderrabatt			= (double) dr["Sonderrabatt"];
				SonderrabattWert		= (double) dr["SonderrabattWert"];
				Konditionenrabatt		= (double) dr["Konditionenrabatt"];
				KonditionenrabattWert	= (double) dr["KonditionenrabattWert"];
				Stücklängen =			(string) dr["Stücklängen"];
				BiersteuerWert			= (double) dr["Biersteuer"];
				Warengruppe				= (string) dr["Warengruppe"];

				// Both delivery note columns are optional; without them the number is 0 and the
				// date falls in the year 2000, which Print treats as no delivery date because it
				// requires a later year.
				if(dr.Table.Columns.IndexOf("Lieferscheinnummer")>-1)
					Lieferscheinnummer		= (int) dr["Lieferscheinnummer"];
				else
					Lieferscheinnummer		= 0;
				if(dr.Table.Columns.IndexOf("Lieferscheindatum")>-1)
					Lieferscheindatum		= (DateTime) dr["Lieferscheindatum"];
				else
					Lieferscheindatum		= new DateTime(2000, 1, 1);

				// DBNull gives a packaging quantity of 1 and an empty packaging unit.
				if(!(dr["Verpackungsmenge"] == System.DBNull.Value))
					Verpackungsmenge		= (double) dr["Verpackungsmenge"];
				else
					Verpackungsmenge		= 1;

				if(!(dr["VerpackungsmengeEinheit"] == System.DBNull.Value))
					VerpackungsmengeEinheit		= (string) dr["VerpackungsmengeEinheit"];
				else
					VerpackungsmengeEinheit = "";

				Gewicht = 0;

				// The unit is normalized by removing dots, trimming and lower-casing, so "Kg." and
				// " KG" both match. Weight units convert the quantity itself: 2.5 "To." gives 2500
				// kg, 500 "gr" gives 0.5 kg.
				switch(Mengeneinheit.Replace(".", "").Trim().ToLower())
				{
					case "kg":
					case "kilo":
						Gewicht = Menge;
						break;
					case "t":
					case "to":
						Gewicht = Menge*1000;
						break;
					case "g":
					case "gr":
					case "gramm":
						Gewicht = Menge/1000;
						break;
					// Other units multiply the article weight per unit by the quantity and convert
					// by the weight unit; example: 10 pieces at 0.5 with unit "kg" give 5 kg.
					// DBNull in unit or weight, or an unknown unit, leaves 0.
					default:
					{
                        if(!(dr["Gewichteinheit"] == System.DBNull.Value))
						{
							if(!(dr["Gewicht"] == System.DBNull.Value))
							{
								switch(Convert.ToString(dr["Gewichteinheit"]).Replace(".", "").Trim().ToLower())
								{
									case "kg":
									case "kilo":
										Gewicht = Menge*Convert.ToDouble(dr["Gewicht"]);
										break;
									case "t":
									case "to":
										Gewicht = Menge*Convert.ToDouble(dr["Gewicht"])*1000;
										break;
									case "g":
									case "gr":
									case "gramm":
										Gewicht = Menge*Convert.ToDouble(dr["Gewicht"])/1000;
										break;
								}
							}	
						}
						break;
					}

				}
				if(Gewicht == Double.NaN) Gewicht = 0;
			}
		}
		//---------------------------------------------------------------------------
		protected class PositionszeilenComparer: IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Orders by Artikelnummer with string.CompareTo; any exception, such as a null number
			/// or an object of another type, makes the two count as equal.
			/// </summary>
			public int Compare(object x, object y)
			{
				try
				{
					Positionszeile xx = (Positionszeile) x;
					Positionszeile yy = (Positionszeile) y;
					return xx.Artikelnummer.CompareTo(yy.Artikelnummer);
				}
				catch
				{
					return 0;
				}
			}

			#endregion
		}
		//---------------------------------------------------------------------------
		protected class PositionszeilenWarengruppenComparer: IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Same pattern keyed on Warengruppe; a failed cast or a null group compares as equal.
			/// </summary>
			public int Compare(object x, object y)
			{
				try
				{
					Positionszeile xx = (Positionszeile) x;
					Positionszeile yy = (Positionszeile) y;
					return xx.Warengruppe.CompareTo(yy.Warengruppe);
				}
				catch
				{
					return 0;
				}
			}

			#endregion
		}
		//---------------------------------------------------------------------------
		public class ObjectComparer : IComparer 
		{
			#region IComparer Members
			/// <summary>
			/// Compares x and y property by property in the order of Fields, read by reflection;
			/// the first non-zero result decides, negated when the matching Descending flag is set.
			/// Example: Fields {"A","B"} with Descending {false,true} sorts by A ascending, then B
			/// descending. The value read from x must implement IComparable.
			/// </summary>
			public int Compare(object x, object y)
			{
				Type myType = x.GetType();
				Type y_Type = y.GetType();

				for(int i=0; i<Fields.Length; i++)
				{
					PropertyInfo myFieldInfo  = myType.GetProperty(Fields[i]); 
					PropertyInfo y_FieldInfo = y_Type.GetProperty(Fields[i]);

					IComparable obj1 = (IComparable)myFieldInfo.GetValue(x, (object[])null); 
					object obj2 = y_FieldInfo.GetValue(y, (object[])null);

					int result = obj1.CompareTo(obj2);
		
					if (result != 0) 
					{ 
						if(Descending[i])
						{
							return -result; 
						}
						else
						{
							return result; 
						}
					}
				}
				// All listed properties equal, or an empty Fields array: the objects count as
				// equal.
				return 0;
			}
			#endregion

			protected string[] Fields;
			protected bool[] Descending;
			/// <summary>
			/// Without flags every field sorts ascending, since a new bool array holds only false.
			/// </summary>
			public ObjectComparer(params string[] fields): 
				this(fields, new bool[fields.Length]) 
			{}
    
			public ObjectComparer(string[] fields, bool[] descending) 
			{ 
				Fields = fields; 
				Descending = descending; 
			}
	

		}
		//---------------------------------------------------------------------------
		protected class WarengruppeArtikelComparer : IComparer 
		{
			#region IComparer Members
			public int Compare(object x, object y)
			{
				// Key is Warengruppe followed by the article number left-padded with '0' to 30
				// characters, so digit-only numbers of different length sort by value: "123"
				// before "1000". Numbers of 30 or more characters stay as they are.
				string artikelx = ((Positionszeile) x).Warengruppe + ((Positionszeile) x).Artikelnummer.PadLeft(30, "0".ToCharArray()[0]);
				string artikely = ((Positionszeile) y).Warengruppe + ((Positionszeile) y).Artikelnummer.PadLeft(30, "0".ToCharArray()[0]);

				return artikelx.CompareTo(artikely);
			}
			#endregion
		}
		//---------------------------------------------------------------------------
		protected override void InitReport()
		{

			// Indices are reset to their fixed positions before Spalten is built, since the column
			// array and every value array in Print use them.
			colMenge = 0;
			colMengeVZ = 1;
			colME = 2;
			colArtikel = 3;
			colARTPH = 4;
			colBezeichnung = 5;
			colPreis = 6;
			colPreisVZ = 7;
			colBetrag = 8;
			colBetragVZ = 9;

			// Texts for delivery dates: the label before the date and the calendar-week prefix,
			// which gets a trailing space only when it is not empty.
			Liefertermintext = (this.fd as FirmenStammdaten).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();

			kwText = (this.fd as FirmenStammdaten).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();
			if(kwText.Length > 0)
				kwText += " ";
			// Ten columns when prices or sums appear, six otherwise; in the second case only
			// indices 0 to 5 are filled below.
			Spalten	= new DAL.Common.Reports.Spalte[(MitPreis||MitSumme)?colAnzahl:colAnzahlOhnePreis];

			// Each column gets a configured heading, a width and a format flag; the VZ columns of
			// width 2 hold only a minus sign, so amounts are printed unsigned and right-aligned.
			Spalten[colMenge]		= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(), 15, false, Reports.MLReport.sfRight);
			Spalten[colMengeVZ]		= new DAL.Common.Reports.Spalte("", 2, false, Reports.MLReport.sfLeftTrim);
			Spalten[colME]			= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(), 15, false, Reports.MLReport.sfRight);
			Spalten[colArtikel]		= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(128, Sprache).Wert.Trim(), 15, false, Reports.MLReport.sfRight);
			Spalten[colARTPH]		= new DAL.Common.Reports.Spalte("", 2, false, Reports.MLReport.sfLeftTrim);
			Spalten[colBezeichnung]	= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(), 0, true, true, Reports.MLReport.sfLeftTrim);

			if(MitPreis || MitSumme)
			{
				// The PreisAnfangPos setting chooses between plain Spalte and PreisSpalte objects
				// for the four price and amount columns; headings, widths and formats are the
				// same.
				if((this.fd as FirmenStammdaten).Konfigurationen.PreisAnfangPos.Value)
				{
					Spalten[colPreis]	= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, Reports.MLReport.sfRight);
					Spalten[colPreisVZ]	= new DAL.Common.Reports.Spalte("", 2, false, Reports.MLReport.sfLeftTrim);
					Spalten[colBetrag]	= new DAL.Common.Reports.Spalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20, false, Reports.MLReport.sfRight);
					Spalten[colBetragVZ]= new DAL.Common.Reports.Spalte("", 2, false, Reports.MLReport.sfLeftTrim);
				}
				else
				{
					Spalten[colPreis]	= new DAL.Common.Reports.PreisSpalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, Reports.MLReport.sfRight, false);
					Spalten[colPreisVZ]	= new DAL.Common.Reports.PreisSpalte("", 2, false, Reports.MLReport.sfLeftTrim, false);
					Spalten[colBetrag]	= new DAL.Common.Reports.PreisSpalte((this.fd as FirmenStammdaten).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20, false, Reports.MLReport.sfRight, false);
					Spalten[colBetragVZ]= new DAL.Common.Reports.PreisSpalte("", 2, false, Reports.MLReport.sfLeftTrim, false);
				}
			}
				
		}

		//---------------------------------------------------------------------------
		protected override float DrawReportHeader(float Y)
		{
			//Drawing firm logo:
			if(FirmenLogoDrucken)
			{
				// The logo is drawn only when the flag is set, a file name is configured and that
				// file exists; otherwise it is skipped without message.
				if((fd as FirmenStammdaten).FirmenLogoDatei != "")
				{
					if(System.IO.File.Exists((fd as FirmenStammdaten).FirmenLogoDatei))
					{
                        DrawLogo(new Bitmap((fd as FirmenStammdaten).FirmenLogoDatei));
					}
				}
			}

			// FontHeight is the full height of the address text, so drawing the address at the
			// envelope Y minus FontHeight makes its last line end at FensterkuvertMarginY; the
			// lines above it are placed relative to that top edge.
			float FontHeight = TextHeight(Anschrift, Reports.MLReport.StandardFontBig);

			//Drawing adress box
			float CurrY = (float) FensterkuvertMarginY;
			float CurrX = (float) FensterkuvertMarginX;

			string ReantwortText = null;
			string SpeditionAdresse = "";

			// Shipping invoices place the shipping address above the regular address, each under a
			// bold label. The shipping label is upper-cased when both addresses are equal, the
			// address label when the regular address is empty.
			if(Spedition && _Belegart == Belegart.Rechnung)
			{
				SpeditionAdresse = Kopfzeile.SetupAnschrift((fd as FirmenStammdaten), "", 
					SpeditionsKopfDatenItem.Anrede, 
					SpeditionsKopfDatenItem.Zuname, 
					SpeditionsKopfDatenItem.Vorname, 
					SpeditionsKopfDatenItem.Name2, 
					SpeditionsKopfDatenItem.Name3, 
					SpeditionsKopfDatenItem.Strasse, 
					SpeditionsKopfDatenItem.Land, 
					SpeditionsKopfDatenItem.PLZ, 
					SpeditionsKopfDatenItem.Ort, Sprache);
				if(SpeditionAdresse.Length > 0)
				{
					// fH plus a 15 unit gap lift the shipping address above the regular one; its
					// label sits one bold line higher still.
					float fH = TextHeight(SpeditionAdresse, Reports.MLReport.StandardFontBig);
					
					if(Adresse == SpeditionAdresse)
					{
						DrawTextLine((fd as FirmenStammdaten).Konfigurationen.Formulartext(189, Sprache).Wert.Trim().ToUpper(), Reports.MLReport.StandardFontBold, CurrX, CurrY - FontHeight - fH - TextHeight("U", Reports.MLReport.StandardFontBold) - 15);
					}
					else
					{
						DrawTextLine((fd as FirmenStammdaten).Konfigurationen.Formulartext(189, Sprache).Wert.Trim(), Reports.MLReport.StandardFontBold, CurrX, CurrY - FontHeight - fH - TextHeight("U", Reports.MLReport.StandardFontBold) - 15);
					}
					
					DrawTextBlock(SpeditionAdresse, Reports.MLReport.StandardFontBig, CurrX, CurrY - FontHeight - fH - 15, 90, 0, ref ReantwortText);

				}
				if(Adresse.Length == 0)
				{
					DrawTextLine((fd as FirmenStammdaten).Konfigurationen.Formulartext(190, Sprache).Wert.Trim().ToUpper(), Reports.MLReport.StandardFontBold, CurrX, CurrY - FontHeight - TextHeight("U", Reports.MLReport.StandardFontBold));
				}
				else
				{
					DrawTextLine((fd as FirmenStammdaten).Konfigurationen.Formulartext(190, Sprache).Wert.Trim(), Reports.MLReport.StandardFontBold, CurrX, CurrY - FontHeight - TextHeight("U", Reports.MLReport.StandardFontBold));		
				}
			}
			else
			{
				// Other documents print the VAT ID with its label in small font just above the
				// address, but only when one is set.
				if(UIDNummerAnschrift != "")
				{
					DrawTextLine((((fd as FirmenStammdaten).Konfigurationen.Formulartext(125, Sprache).Wert.Trim() + " " + UIDNummerAnschrift)).Trim(), Reports.MLReport.SmallFont, CurrX, CurrY - FontHeight - TextHeight("U", Reports.MLReport.SmallFont)-5);
				}
			}

			
			DrawTextBlock(Anschrift, Reports.MLReport.StandardFontBig, CurrX, CurrY - FontHeight, 90, 0, ref ReantwortText);


			//Drawing additional info-lines (e.g. Konto, Auftragsnummer, etc)
			float InfoHeight = TextHeight(Reports.MLReport.StandardFont) * this.Zusatzinfos.Length;
			// The info block is placed so that it ends at the same Y as the address; when it is
			// taller than that Y it starts at 0 instead.
			float CurrY2 = InfoHeight<CurrY?CurrY-InfoHeight:0;
			
			float GesamtbreiteBezeichnung = 0;
			float GesamtbreiteWert = 0;
			foreach(Zusatzinfo zi in Zusatzinfos)
			{
				// Labels go in one left-aligned column and values in a right-aligned one; each
				// width comes from its widest entry, the value column gets 3 more units and ends
				// at Margins.Right.
				GesamtbreiteBezeichnung = Math.Max(GesamtbreiteBezeichnung, TextWidth(zi.Bezeichnung, Reports.MLReport.StandardFont));
				GesamtbreiteWert = Math.Max(GesamtbreiteWert, TextWidth(zi.Wert, Reports.MLReport.StandardFont));
			}
			
			GesamtbreiteWert +=3;

			float posxWert = this.Margins.Right - GesamtbreiteWert;
			float posxBez = posxWert - GesamtbreiteBezeichnung;

			//Kundennummer bzw. Bestelldatum ggf. weglassen
			foreach(Zusatzinfo zi in Zusatzinfos)
			{
				// Lines are matched by label text: the customer number and order date lines are
				// left out when their flag is off, all other lines are drawn. Only the value call
				// advances CurrY2.
				if(zi.Bezeichnung == (fd as FirmenStammdaten).Konfigurationen.Formulartext(103, Sprache).Wert.Trim())
				{
					if(this.Kundennummer_andrucken)
					{
						DrawTextLine(zi.Bezeichnung, Reports.MLReport.StandardFont, posxBez, CurrY2);
						CurrY2 = DrawTextLine(zi.Wert, Reports.MLReport.StandardFont, posxWert, CurrY2, GesamtbreiteWert, Reports.MLReport.sfRight);
					}
				}
				else if(zi.Bezeichnung == (fd as FirmenStammdaten).Konfigurationen.Formulartext(106, Sprache).Wert.Trim())
				{
					if(this.Bestelldatum_andrucken)
					{
						DrawTextLine(zi.Bezeichnung, Reports.MLReport.StandardFont, posxBez, CurrY2);
						CurrY2 = DrawTextLine(zi.Wert, Reports.MLReport.StandardFont, posxWert, CurrY2, GesamtbreiteWert, Reports.MLReport.sfRight);
					}
				}
				else
				{
					DrawTextLine(zi.Bezeichnung, Reports.MLReport.StandardFont, posxBez, CurrY2);
					CurrY2 = DrawTextLine(zi.Wert, Reports.MLReport.StandardFont, posxWert, CurrY2, GesamtbreiteWert, Reports.MLReport.sfRight);
				}
			}

			// Continues below whichever block ends lower, then adds the configured gap before the
			// title.
			Y = Math.Max(CurrY,CurrY2);

			Y += (float) AbstandVorÜberschrift;
			
			//Drawing the title:
			Y = DrawTextLine(Überschrift, Reports.MLReport.ÜberschriftFont, Y, Reports.MLReport.sfCenter);

			// Page label "page 1 of N" built from two form texts; drawn only when the report has
			// more than one page, right-aligned just above the current Y.
			string seite = (fd as FirmenStammdaten).Konfigurationen.Formulartext(132, Sprache).Wert.Trim() + " 1 " + (fd as FirmenStammdaten).Konfigurationen.Formulartext(133, Sprache).Wert.Trim() + " " + this.PageCount;
			float   GesamtHöhe = TextHeight(seite, Reports.MLReport.StandardFont);
			if(PageCount>1)
				DrawTextLine(seite, Reports.MLReport.StandardFont, Y - GesamtHöhe, Reports.MLReport.sfRight);
			// The copy text appears only when the settings allow it and the base report prints a
			// copy; otherwise its height is still skipped, so original and copy share one layout.
			if(Kopie_andrucken && Kopie)
			{
				Y = DrawTextLine((fd as FirmenStammdaten).Konfigurationen.Formulartext(134, Sprache).Wert.Trim(), Reports.MLReport.StandardFontBold, Y, Reports.MLReport.sfRight);	
			}
			else
			{
				Y += TextHeight((fd as FirmenStammdaten).Konfigurationen.Formulartext(134, Sprache).Wert.Trim(), Reports.MLReport.StandardFontBold);
			}
			Y += 5;

			//draw reciepient and confirmation text
			if(!Spedition && Adressbezeichnung != "" && Adresse != "")
			{
				// Shown only outside the shipping variant and when label and address are both set;
				// the address block starts 5 units right of the label.
				float AdressBezeichnungBreite = TextWidth(Adressbezeichnung, Reports.MLReport.StandardFont);

				DrawTextLine(Adressbezeichnung, Reports.MLReport.StandardFont, Y);
				Y = DrawTextBlock(Adresse, Reports.MLReport.StandardFont, Margins.Left + AdressBezeichnungBreite + 5, Y, ref ReantwortText);
				
				Y += 5;
			}

			// The introduction text is trimmed and printed across the full width when it has any
			// content.
			if(Einleitungstext.Trim() != "")
			{
				Y = DrawTextBlock(Einleitungstext.Trim(), Reports.MLReport.StandardFont, Margins.Left, Y, ref ReantwortText);
				Y += 5;
			}
			return Y;
		}
		//---------------------------------------------------------------------------
		protected override float DrawPageHeader(float Y)
		{
			// Pages after the first repeat the logo and a page info line with the title, because
			// DrawReportHeader runs only on page one.
			if(PageNumber != 1)
			{
				//Drawing firm logo:
				if(FirmenLogoDrucken)
				{
					if((fd as FirmenStammdaten).FirmenLogoDatei != "")
					{
						if(System.IO.File.Exists((fd as FirmenStammdaten).FirmenLogoDatei))
						{
							Y = DrawLogo(new Bitmap((fd as FirmenStammdaten).FirmenLogoDatei), Y);
						}
					}
				}

				DrawPageInfo(Y, this.Überschrift);
			}

			// On page one of a shipping invoice the freight table comes first, without the sender
			// and recipient rows.
			if(PageNumber == 1 && _Belegart == Belegart.Rechnung && Spedition)
			{
				Y = DrawSpeditionsDaten(Y, 0);
			}


			// The base header gets the two page label texts; then the carried total from earlier
			// pages follows, which draws nothing while Übertrag is 0.
			Y = base.DrawPageHeader(Y, (fd as FirmenStammdaten).Konfigurationen.Formulartext(132, Sprache).Wert.Trim(), (fd as FirmenStammdaten).Konfigurationen.Formulartext(133, Sprache).Wert.Trim());
			Y = DrawÜbertrag((fd as FirmenStammdaten).Konfigurationen.Formulartext(135, Sprache).Wert.Trim(), Y);
			
			Y += 2; //2 Pixel Luft


			return Y;
		}
		//---------------------------------------------------------------------------
		protected override bool DrawReportFooter(float Y)
		{
			// Height of the footer logo, part of the reserved footer height and of the Zusatztext
			// position.
			float FirmenLogoFooterHöhe = 0;

			//Drawing firm logo:
			if(FirmenLogoDrucken)
			{
				if((fd as FirmenStammdaten).FirmenLogo2Datei != "")
				{
					if(System.IO.File.Exists((fd as FirmenStammdaten).FirmenLogo2Datei))
					{
                        FirmenLogoFooterHöhe = DrawFooterLogo(new Bitmap((fd as FirmenStammdaten).FirmenLogo2Datei));
					}
				}
			}

			Y += 5;




			//berechnet die Höhe des Fußteiles
			float restY = FirmenLogoFooterHöhe;

			string Anzahl = "";
			
			// Weight is rounded to two decimals and printed with the group and decimal separators
			// of the current culture, such as "1,234.50 kg", only when it is non-zero and the
			// settings enable it.
			TotalGewicht = Math.Round(TotalGewicht, 2);
			if(TotalGewicht != 0 && Gewichtandrucken)
			{
				Anzahl = ((fd as FirmenStammdaten).Konfigurationen.Formulartext(175, Sprache).Wert.Trim() + " " + TotalGewicht.ToString("###,###,##0.00") + " kg").Trim();
				restY += TextHeight(Anzahl, Reports.MLReport.StandardFont);
			}

			
			if(MitSumme)
			{
				// Estimated rows of the totals block, matching DrawAuftrassummen: one heading row
				// plus one compact row, or one row per VAT position and per gross total. Example:
				// two VAT rates and one currency give 1 + 2 + 1 = 4 rows; 10 units cover gaps and
				// lines.
				int szAnz = 1;
				if((USTPositionen.Length == 1) && (BruttoAuftragswerte.Length == 1) && (Auftragsrabatte.Count == 0))
					szAnz++;
				else
				{
					szAnz += USTPositionen.Length +
							 BruttoAuftragswerte.Length;
				}
				// The exemption text is printed only when no VAT is charged, the text is set and
				// the document is neither invoice nor credit note; the same test guards its
				// drawing below.
				if(USTBetrag == 0 && USTBefreiungstext != "" && _Belegart != Belegart.Rechnung && ! (_Belegart == Belegart.Gutschrift))
					szAnz++;

				restY += TextHeight(Reports.MLReport.StandardFont) * szAnz + 10;
			}
			
			// Zusatztext and Lizenznehmer are measured wrapped to the printable width;
			// Lizenznehmer counts toward the height only when it equals the fixed notice text
			// compared here.
			float HöheZusatztext = TextHeight(Zusatztext, Margins.Width, Reports.MLReport.SmallFont);
			float HöheLizenztext = TextHeight(Lizenznehmer, Margins.Width, Reports.MLReport.StandardFont);
			if(Lizenznehmer=="Dieses Programm wurde unrechtsmäßig erworben!")
				restY = restY + HöheZusatztext + HöheLizenztext;
			else
				restY += HöheZusatztext;

			if(Werbetext != "")
				restY = restY + TextHeight(Werbetext, Margins.Width, Reports.MLReport.StandardFont) + 5;

			restY += WarengruppenSummierungen.Count * TextHeight(Reports.MLReport.StandardFont);

			if(WarengruppenSummierungen.Count > 0)
				restY += 5;



			string RestText = null;

            //wenn der Fußteil nicht mehr auf die Seite passt
			if(Y + restY > Margins.Bottom)
			{
				return true;
			}
			else
			{
				//Fußteil am unteren Rand ausrichten
				Y = Margins.Bottom - restY;

				DrawWarengruppenZusammenfassung(ref Y);


				if(Anzahl != "")
					Y = DrawTextLine(Anzahl, Reports.MLReport.StandardFont, Y);

				if(Werbetext != "")
				{
					Y = DrawTextBlock(Werbetext, Reports.MLReport.StandardFont, Y, ref RestText);
					Y += 5;
				}

				if(MitSumme)
				{
					if(this.USTBetrag == 0 && this.USTBefreiungstext != "" && _Belegart != Belegart.Rechnung && ! (_Belegart == Belegart.Gutschrift))	
						Y = DrawTextLine(this.USTBefreiungstext, Reports.MLReport.StandardFont, Y);
					// The Y returned by DrawAuftrassummen is not kept, because Zusatztext is
					// positioned from the bottom margin next.
					DrawAuftrassummen(Y);
				}

				// Zusatztext ends at the bottom margin above the footer logo; when Lizenznehmer
				// equals the notice text, Zusatztext starts a further restY higher and the notice
				// follows it right-aligned.
				Y = Margins.Bottom - HöheZusatztext - FirmenLogoFooterHöhe;
				if(Lizenznehmer=="Dieses Programm wurde unrechtsmäßig erworben!")
					Y = Margins.Bottom - HöheZusatztext - restY - FirmenLogoFooterHöhe;
				
				Y = DrawTextBlock(Zusatztext, Reports.MLReport.SmallFont, Y, ref RestText);	
			
				if(Lizenznehmer=="Dieses Programm wurde unrechtsmäßig erworben!")
				{
					Y = DrawTextBlock(Lizenznehmer, Reports.MLReport.StandardFont, Y, Reports.MLReport.sfRight, ref RestText);
				}


				return false;
			}
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawAuftrassummen(float Y)
		{
			// Eleven columns for the totals block; the rows below fill discount with sign in 1-2,
			// net with sign in 3-4, rate in 5, tax with sign in 6-7, currency in 8 and total with
			// sign in 9-10. Index 10 is written as colAnzahl, which equals 10.
			DAL.Common.Reports.Spalte[] Spalt = new DAL.Common.Reports.Spalte[11];
			Spalt[0]	= new DAL.Common.Reports.Spalte("",																				0, true, sfRight);
			Spalt[1]	= new DAL.Common.Reports.Spalte(this.Auftragsrabatte.Count!=0?Rabattbezeichnung:"",								32, false, sfRight);
			Spalt[2]	= new DAL.Common.Reports.Spalte("",																				 2, false, sfRight);
			Spalt[3]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(136, Sprache).Wert.Trim(),	20, false, sfRight);
			Spalt[4]	= new DAL.Common.Reports.Spalte("",																				 2, false, sfRight);
			Spalt[5]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(137, Sprache).Wert.Trim(),	20, false, sfRight);
            Spalt[6]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(138, Sprache).Wert.Trim(), 30, false, sfRight);
            Spalt[7]	= new DAL.Common.Reports.Spalte("",																				 2, false, sfRight);
			Spalt[8]	= new DAL.Common.Reports.Spalte("",																				10, false, sfLeftTrim);
			Spalt[9]	= new DAL.Common.Reports.Spalte(Betragbezeichnung,																30, false, sfRight);
			Spalt[colAnzahl]	= new DAL.Common.Reports.Spalte("",																				 2, false, sfRight);

			// Delivery notes and documents without sums print nothing here; the column objects are
			// built anyway.
			if(!MitSumme || _Belegart == Belegart.Lieferschein)
				return Y;

			this.Scale(Spalt);

			// The heading row passes the column array itself as the row values.
			Y = DrawItemsLine(Spalt, Spalt, Reports.MLReport.StandardFont, Y);

			Y+=0.3f;

			// Compact layout for one VAT position, one currency and no discount: a single row
			// whose tax is total minus net. Example: gross 120 and net 100 give tax 20 and total
			// 120; restnetto equals the gross amount because Gesamtauftragsrabatt stays 0 without
			// discounts.
			if((USTPositionen.Length == 1) && (BruttoAuftragswerte.Length == 1) && (Auftragsrabatte.Count == 0))
			{
				double restnetto = ((double) this.BruttoAuftragswerte[0].Betrag - this.Gesamtauftragsrabatt);
				Y = DrawItemsLine(Spalt, new object[] {"", 
														  "",
														  "",
														  BetragString(Math.Abs(USTPositionen[0].Netto)),
														  (USTPositionen[0].Netto >= 0)?"":"-",
														  BetragString(USTPositionen[0].Umsatzsteuer),
														  BetragString(Math.Abs(restnetto - USTPositionen[0].Netto)),
														  (restnetto - USTPositionen[0].Netto >= 0)?"":"-",
														  BruttoAuftragswerte[0].Währung,
														  BetragString(Math.Abs(restnetto)),
														  (restnetto >= 0)?"":"-",
														  }, Reports.MLReport.StandardFont, Y);
			}
			else
			{
				// Otherwise one row per VAT position with its discount if any, net amount, rate
				// and stored tax amount, followed by one row per gross total.
				for(int i = 0; i < USTPositionen.Length; i++)
				{
					object[] nix = new object[]{"", 
												   "",
												   "",
												   "",
												   "",
												   "",
												   "",
												   "",
												   "",
												   "",
												   ""};
					if(Auftragsrabatte.ContainsKey(this.USTPositionen[i]))
					{
						double ARabatt = (double) this.Auftragsrabatte[this.USTPositionen[i]];
						nix[1] = BetragString(Math.Abs(ARabatt));
						nix[2] = (ARabatt >= 0)?"":"-";
					}
					nix[3] = BetragString(Math.Abs(USTPositionen[i].Netto));
					nix[4] = (USTPositionen[i].Netto >= 0)?"":"-";
					nix[5] = BetragString(USTPositionen[i].Umsatzsteuer);
					nix[6] = BetragString(Math.Abs(USTPositionen[i].Umsatzsteuerbetrag));
					nix[7] = (USTPositionen[i].Umsatzsteuerbetrag >= 0)?"":"-";
					Y = DrawItemsLine(Spalt, nix, Reports.MLReport.StandardFont, Y);
				}

				foreach(BruttoAuftragswert baw in this.BruttoAuftragswerte)
				{
					object[] nix2 = new object[]{"", 
													"",
													"",
													"",
													"",
													"",
													"",
													"",
													"",
													"",
													""};
					nix2[8] = baw.Währung;
					// Every gross total is reduced by the whole discount before printing; example:
					// 119 with discount 10 prints 109.
					double restnetto = ((double) baw.Betrag - this.Gesamtauftragsrabatt);
					nix2[9] = BetragString(Math.Abs(restnetto));
					nix2[10] = (restnetto >= 0)?"":"-";
					Y = DrawItemsLine(Spalt, nix2, Reports.MLReport.StandardFont, Y);
				}
			
			}

			// The double line starts after the first eight column widths and spans currency, total
			// and its sign column.
			float x = Margins.Left;
			for(int i = 0; i<8; i++)
				x += Spalt[i].Width;
			float Breite = Spalt[8].Width + Spalt[9].Width + Spalt[colAnzahl].Width;
			this.DrawHorizontalLine(x, Y, Breite);
			Y += 0.5f;
			this.DrawHorizontalLine(x, Y, Breite);
			Y += 0.5f;

			return Y;
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawÜbertrag(string Text, float Y)
		{
			// Nothing is printed while the running total is zero or sums are hidden; the amount
			// goes unsigned into the Betrag column and the minus into its sign column.
			if(Übertrag == 0 || !MitSumme)
				return Y;

			object[] os = new object[this.Spalten.Length];
			for(int i = 0; i<Spalten.Length; i++)
				os[i] = "";

			os[colBezeichnung]	= Text;
			os[colBetrag]		= BetragString(Übertrag < 0?-Übertrag:Übertrag);
			os[colBetragVZ]		= Übertrag < 0?"-":"";

			return DrawItemsLine(os, Reports.MLReport.StandardFont, Y);
		}
		//---------------------------------------------------------------------------
		protected virtual bool DrawSummenpositionSummierung(ref float CurrY)
		{
			// Draws nothing and returns false when no group exists or the subtotal would not fit
			// above the bottom margin less one more line. Print ends the page either way, and
			// because LastSummedSummenposition then stays behind, the next page tries again.
			if(SummenpositionsTexte.Count == 0)
				return false;

			float ZusatzPosSummeHeight = TextHeight(Reports.MLReport.StandardFont) + 5;
			float ConstantZusatzPosSummeHeight = TextHeight(Reports.MLReport.StandardFont) + 2;

			if(CurrY + ZusatzPosSummeHeight > Margins.Bottom - ConstantZusatzPosSummeHeight)
				return false;

			// The lines start after the first six column widths and are as wide as Betrag plus its
			// sign column.
			float x = Margins.Left;
			for(int i = 0; i<6; i++)
				x += Spalten[i].Width;
			float Breite = Spalten[colBetrag].Width + Spalten[colBetragVZ].Width;
			DrawHorizontalLine(x, CurrY, Breite);
			CurrY += 0.5f;

			object[] os = new object[this.Spalten.Length];
			for(int i = 0; i<Spalten.Length; i++)
				os[i] = "";				
			// The subtotal of the current group is printed without label between a single line
			// above and a double line below.
			double d = (double) SummenpositionsWerte[AktuelleSummenposition];
			os[colBetrag]		= BetragString(Math.Abs(d));
			os[colBetragVZ]		= d < 0?"-":"";

			CurrY = DrawItemsLine(os, Reports.MLReport.StandardFont, CurrY, ConstantZusatzPosSummeHeight);

			DrawHorizontalLine(x, CurrY, Breite);
			CurrY += 0.5f;
			DrawHorizontalLine(x, CurrY, Breite);
			
			// Marking the group as summed lets the pending __POS__ row open the next group on the
			// following page.
			LastSummedSummenposition = AktuelleSummenposition;

			return true;
		}
		//---------------------------------------------------------------------------
		protected virtual bool DrawSummenpositionZusammenfassung(ref float CurrY)
		{
			// Runs after all rows and lists each group with its total. Returns true when the page
			// fills before all groups are listed, so Print is called again and continues at
			// AktuelleZusammenfassungSummenposition; false when finished or when no groups exist.
			if(SummenpositionsTexte.Count == 0 || AktuelleZusammenfassungSummenposition == SummenpositionsTexte.Count)
				return false;

			object[] os = new object[this.Spalten.Length];
			for(int i = 0; i<Spalten.Length; i++)
				os[i] = "";	

			// The title is drawn once, in the large font, before the first group.
			if(this.AktuelleZusammenfassungSummenposition == -1)
			{
				os[colBezeichnung]	= (fd as FirmenStammdaten).Konfigurationen.Formulartext(139, Sprache).Wert.Trim();
				CurrY = DrawItemsLine(Spalten, os, Reports.MLReport.StandardFontBig, CurrY);
				AktuelleZusammenfassungSummenposition = 0;
			}
			
			CurrY += 5;

			// Rows are added while one more line fits above the bottom margin less 1 unit.
			while(CurrY + TextHeight(Reports.MLReport.StandardFont) < Margins.Bottom - 1)
			{
				double d = (double) SummenpositionsWerte[AktuelleZusammenfassungSummenposition];
				os[colBezeichnung]	= (string) SummenpositionsTexte[AktuelleZusammenfassungSummenposition];
				os[colBetrag]		= BetragString(Math.Abs(d));
				os[colBetragVZ]		= d < 0?"-":"";

				CurrY = DrawItemsLine(Spalten, os, Reports.MLReport.StandardFont, CurrY);

				AktuelleZusammenfassungSummenposition ++;

				if(AktuelleZusammenfassungSummenposition == SummenpositionsTexte.Count)
					return false;
			}

			return true;
		}
		//---------------------------------------------------------------------------
		protected virtual void DrawWarengruppenZusammenfassung(ref float CurrY)
		{
			object[] os = new object[this.Spalten.Length];
			for(int i = 0; i<Spalten.Length; i++)
				os[i] = "";	

			// One line per entry: form text, group name, " = " and the signed amount. Hashtable
			// enumeration order is not defined, so the order of these lines is not fixed.
			foreach(DictionaryEntry entry in this.WarengruppenSummierungen)
			{
				string warengruppe = (string) entry.Key;
				double art = (double) entry.Value;

				os[colBezeichnung]	= (fd as FirmenStammdaten).Konfigurationen.Formulartext(140, Sprache).Wert.Trim() + " " + warengruppe + " = " +
					(art<0?"-":"") + 
					BetragString(Math.Abs(art));
				CurrY = DrawItemsLine(Spalten, os, Reports.MLReport.StandardFont, CurrY);
			}

			CurrY += 5;
			
		}
		//---------------------------------------------------------------------------
		protected void PositionszeileZurücksetzen(Positionszeile pz)
		{
			// Undoes the changes Print made for a row before finding that it does not fit: a
			// __POS__ row had opened a new group, a __ZWISU__ row had added its amount to
			// Zwischensumme. iIndex is not advanced, so the row runs again on the next page;
			// without this the group would open twice and the subtotal count twice.
			if(pz.Artikelnummer == "__POS__")
			{
				SummenpositionsTexte.RemoveAt(SummenpositionsTexte.Count - 1);
				SummenpositionsWerte.RemoveAt(SummenpositionsWerte.Count - 1);
				AktuelleSummenposition --;
			}
			if(pz.Artikelnummer == "__ZWISU__")
				Zwischensumme -= pz.Positionspreis;
		}
		//---------------------------------------------------------------------------
		protected override bool Print(int Pagenumber)
		{
			// Cleared by the first delivery note header drawn on this page, so later headers on
			// the page get extra space above them.
			bool FirstonPage = true;

			// A run starting at page one resets the row index and every running total and group
			// list, which otherwise carry over from page to page.
			if(Pagenumber == 1)
			{
				iIndex = 0;
				Übertrag = 0;
				Zwischensumme = 0;
				SummenpositionsTexte = new ArrayList();
				SummenpositionsWerte = new ArrayList();
				AktuelleSummenposition = -1;
				LastSummedSummenposition = -1;
				AktuelleZusammenfassungSummenposition = -1;
				LastLieferscheinnummer = 0;
			}

			float CurrY = Margins.Top;
			if(Pagenumber == 1)
			{
				CurrY = DrawReportHeader(CurrY);
			}

			CurrY = DrawPageHeader(CurrY);
			// Text of a row cut at the end of the previous page is drawn first; when any was
			// drawn, the normal row gap follows it.
			float CutY = DrawCutItems(Reports.MLReport.StandardFont, CurrY);
			if(CutY > CurrY)
				CurrY = CutY + LeerzeilenZwischenPositionen * 5;


			//In den letzten beiden Textzeilen am Blattende z. B. 
			//den Text "Forsetzung nächste Seite" unterbringen.
			float fl_Textzeilen_Fortsetzung_Platzreservierung = TextHeight(Reports.MLReport.StandardFont) * 2 +2;


			// Two lines plus 2 units stay free at the bottom of each page for the carried total
			// drawn in the finally block.
			try
			{
				// On page one of a Rechnungsart 2 document the list of delivery note numbers is
				// printed above the rows.
				if(this.PageNumber == 1)
				{
					if(Rechnungsart == 2)
					{
						if(Lieferscheine != "")
						{
							CurrY = DrawMonatsrechnung(Lieferscheine, CurrY);
						}
					}
				}
				while(iIndex < this.Positionszeilen.Length)
				{
					Positionszeile CurrentPositionszeile = Positionszeilen[iIndex];
					// A page-break marker is consumed before returning true, so the next page
					// starts with the following row.
					if(CurrentPositionszeile.Artikelnummer == "__PAGE__BREAK__")
					{
						iIndex++;
						return true;
					}
					// Group marker: when the previous group still lacks its subtotal, that
					// subtotal ends this page and the marker is read again on the next one; only
					// then is the new group opened with total 0, so each group after the first
					// starts a page. The first marker sees both indices at -1 and opens group 0 at
					// once.
					if(CurrentPositionszeile.Artikelnummer == "__POS__")
					{
						if(LastSummedSummenposition != AktuelleSummenposition)
						{
							DrawSummenpositionSummierung(ref CurrY);
							return true;
						}
						else
						{
							SummenpositionsTexte.Add(CurrentPositionszeile.Text);
							SummenpositionsWerte.Add((double)0);
							AktuelleSummenposition ++;
						}
					}

					// Subtotal marker: shows the amount added to Übertrag since the previous
					// subtotal marker, without price or quantity. Example: Übertrag 300, earlier
					// subtotals 100 gives 200, and Zwischensumme becomes 300.
					if(CurrentPositionszeile.Artikelnummer == "__ZWISU__")
					{
						CurrentPositionszeile.Preis = 0;
						CurrentPositionszeile.Mengeneinheit = "Leer";

						CurrentPositionszeile.Positionspreis = Übertrag - Zwischensumme;
						CurrentPositionszeile.Zusatztext = "";

						Zwischensumme += CurrentPositionszeile.Positionspreis;
					}

					// Height estimate: wrapped text, one line each for a printed condition
					// discount, special discount or beer tax, plus the wrapped piece lengths in
					// small font; the Zusatztext line is not counted.
					float Zeilenhöhe = TextHeight(CurrentPositionszeile.Text, Spalten[colBezeichnung].Width, Reports.MLReport.StandardFont);
					if(CurrentPositionszeile.KonditionenrabattWert != 0 && this.MitSumme)
						Zeilenhöhe += TextHeight(Reports.MLReport.StandardFont);
					if(CurrentPositionszeile.SonderrabattWert  != 0 && this.MitSumme)
						Zeilenhöhe += TextHeight(Reports.MLReport.StandardFont);
					if(CurrentPositionszeile.BiersteuerWert  != 0 && this.MitSumme)
						Zeilenhöhe += TextHeight(Reports.MLReport.StandardFont);
					if(CurrentPositionszeile.Stücklängen != "")
						Zeilenhöhe += TextHeight(CurrentPositionszeile.Stücklängen, Spalten[colBezeichnung].Width, Reports.MLReport.SmallFont);

					//Zeilenhöhe begrenzen
					if(Zeilenhöhe > 40)
						Zeilenhöhe = 40;

					// The estimate is capped at 40 units, so a taller row starts whenever 40 units
					// fit. A row that does not fit above the reserved area has its changes undone,
					// and the page ends with iIndex still on it.
					if(CurrY + Zeilenhöhe > Margins.Bottom - fl_Textzeilen_Fortsetzung_Platzreservierung)
					{
						PositionszeileZurücksetzen(CurrentPositionszeile);
						return true;
					}

					object[] os = new object[]{"", 
												  "",
												  "",
												  "",
												  "",
												  "",
												  "",
												  "",
												  "",
												  ""};
					
					// A new delivery note number starts a new block; only Rechnungsart 1 prints a
					// header, and in the shipping variant it first checks that six lines plus 10.5
					// units are free for header and freight data.
					if(CurrentPositionszeile.Lieferscheinnummer != LastLieferscheinnummer)
					{
						if(this.Rechnungsart == 1)
						{
							if(Spedition)
							{
								float xHzmp = 6*TextHeight(Reports.MLReport.StandardFont) + 10.5f;
								if(CurrY + xHzmp > Margins.Bottom - fl_Textzeilen_Fortsetzung_Platzreservierung)
								{
									PositionszeileZurücksetzen(CurrentPositionszeile);
									return true;
								}
							}

							CurrY = DrawSammelrechnungHeader(CurrentPositionszeile.Lieferscheinnummer, CurrentPositionszeile.Lieferscheindatum, CurrY, ref FirstonPage, fl_Textzeilen_Fortsetzung_Platzreservierung);
						}
						// The number is stored before the second fit check, so a row pushed to the
						// next page there does not get the header again.
						LastLieferscheinnummer = CurrentPositionszeile.Lieferscheinnummer;
						if(CurrY + Zeilenhöhe > Margins.Bottom - fl_Textzeilen_Fortsetzung_Platzreservierung)
						{
							PositionszeileZurücksetzen(CurrentPositionszeile);
							return true;
						}
						
					}
					
					// Quantity, sign and unit stay empty for zero quantities and for unit "Leer",
					// which every subtotal marker has been given above.
					if(CurrentPositionszeile.Menge != 0)
						if(CurrentPositionszeile.Mengeneinheit != "Leer")
						{
							os[colMenge]		= MengenString(Math.Abs(CurrentPositionszeile.Menge), CurrentPositionszeile.Nachkommastellen);
							os[colMengeVZ]		= CurrentPositionszeile.Menge<0?"-":"";
							os[colME]			= CurrentPositionszeile.Mengeneinheit;
						}
					
					string Text = CurrentPositionszeile.Text;
					// Group and subtotal markers and rows without article number show no article
					// number and no delivery date.
					if(CurrentPositionszeile.Artikelnummer == "__POS__" || CurrentPositionszeile.Artikelnummer == "")
					{

					}
					else if(CurrentPositionszeile.Artikelnummer == "__ZWISU__")
					{
					}
					else
					{
						os[colArtikel]		= ArtikelnummerConverter.ToView(CurrentPositionszeile.Artikelnummer);

						// Order confirmations add the delivery date below the text, as a date or a
						// calendar week depending on the settings; rows whose date lies in the
						// year 2000 or earlier, such as the default, get nothing.
						if(_Belegart == Belegart.Auftrag)
						{
							if(CurrentPositionszeile.Lieferscheindatum.Year > 2000)
							{
								if(this.LieferdatumalsDatum)
								{
									if(Liefertermintext != "")
									{
										Text = Text + "\n" + Liefertermintext + " " + CurrentPositionszeile.Lieferscheindatum.ToShortDateString();
									}
									else
									{
										Text = Text + "\n" + CurrentPositionszeile.Lieferscheindatum.ToShortDateString();
									}
								}
								else
								{
									DateTimeKW dd = new DateTimeKW(CurrentPositionszeile.Lieferscheindatum);
									if(Liefertermintext != "")
									{
										Text = Text + "\n" + Liefertermintext + " " + this.kwText + dd.ToString();									
									}
									else
									{
										Text = Text + "\n" + this.kwText + dd.ToString();
									}
								}
							}
						}
					}					
					os[colBezeichnung]	= Text;

					// Unit price and amount are printed unsigned with separate minus columns, and
					// stay empty when zero.
					if(MitPreis && CurrentPositionszeile.Preis != 0)
					{
						os[colPreis]		= PreisString(Math.Abs(CurrentPositionszeile.Preis), CurrentPositionszeile.Verrechnungsmenge);
						os[colPreisVZ]		= CurrentPositionszeile.Preis<0?"-":"";
					}

					if(MitSumme && CurrentPositionszeile.Positionspreis != 0)
					{
						os[colBetrag]		= BetragString(Math.Abs(CurrentPositionszeile.Positionspreis));
						os[colBetragVZ]		= CurrentPositionszeile.Positionspreis<0?"-":"";
					}

					// Subtotal rows get a line above the amount, starting after all columns before
					// colBetrag and 1 unit above the row.
					if(CurrentPositionszeile.Artikelnummer=="__ZWISU__" && (MitPreis || MitSumme))
					{
						float xPos = this.Margins.Left;
						for(int i = 0; i<colBetrag; i++)
							xPos += Spalten[i].Width;
						this.DrawHorizontalLine(xPos, CurrY, Spalten[colBetrag].Width + Spalten[colBetragVZ].Width);
						CurrY += 1;
					}
					
					// The reserved bottom area is passed to DrawItemsLine together with the row.
					CurrY = DrawItemsLine(os, Reports.MLReport.StandardFont, CurrY, fl_Textzeilen_Fortsetzung_Platzreservierung);				
					
					// The stored subtotal row amount is set to 0 after drawing, so it adds nothing
					// to Übertrag or the group total, which already contain the rows it sums.
					if(CurrentPositionszeile.Artikelnummer == "__ZWISU__")					
						CurrentPositionszeile.Positionspreis = 0;

					Übertrag += CurrentPositionszeile.Positionspreis;

					if(CurrentPositionszeile.Stücklängen != "")
					{
						object[] os2 = new object[]{"", 
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   ""};						
						os2[colBezeichnung]	= CurrentPositionszeile.Stücklängen;
						CurrY = DrawItemsLine(os2, Reports.MLReport.SmallFont, CurrY);						
					}

					// Condition discount line: percentage and label in the description, a positive
					// value printed with a minus sign; the value is taken off Übertrag.
					if(CurrentPositionszeile.KonditionenrabattWert != 0 && this.MitSumme)
					{
						object[] os2 = new object[]{"", 
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   ""};
						os2[colBezeichnung]	= CurrentPositionszeile.Konditionenrabatt.ToString() + "% " + (fd as FirmenStammdaten).Konfigurationen.Formulartext(141, Sprache).Wert.Trim();
						os2[colBetrag]		= BetragString(CurrentPositionszeile.KonditionenrabattWert);
						os2[colBetragVZ]	= CurrentPositionszeile.KonditionenrabattWert<0?"":"-";
						Übertrag -= CurrentPositionszeile.KonditionenrabattWert;
						CurrY = DrawItemsLine(os2, Reports.MLReport.StandardFont, CurrY);						
					}

					// Special discount line, built like the condition discount line and also taken
					// off Übertrag.
					if(CurrentPositionszeile.SonderrabattWert  != 0 && this.MitSumme)
					{
						object[] os2 = new object[]{"", 
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   ""};
						os2[colBezeichnung]	= CurrentPositionszeile.Sonderrabatt.ToString() + "% " + (fd as FirmenStammdaten).Konfigurationen.Formulartext(142, Sprache).Wert.Trim();
						os2[colBetrag]		= BetragString(CurrentPositionszeile.SonderrabattWert);
						os2[colBetragVZ]	= CurrentPositionszeile.SonderrabattWert<0?"":"-";
						Übertrag -= CurrentPositionszeile.SonderrabattWert;
						CurrY = DrawItemsLine(os2, Reports.MLReport.StandardFont, CurrY);						
					}

					// Beer tax line with a leading "+" in the text and the value's own sign; it is
					// added to Übertrag.
					if(CurrentPositionszeile.BiersteuerWert != 0 && this.MitSumme)
					{
						object[] os2 = new object[]{"", 
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   "",
													   ""};
						os2[colBezeichnung]	= "+ " + (fd as FirmenStammdaten).Konfigurationen.Formulartext(143, Sprache).Wert.Trim();
						os2[colBetrag]		= BetragString(CurrentPositionszeile.BiersteuerWert);
						os2[colBetragVZ]	= CurrentPositionszeile.BiersteuerWert<0?"-":"";
						Übertrag += CurrentPositionszeile.BiersteuerWert;
						CurrY = DrawItemsLine(os2, Reports.MLReport.StandardFont, CurrY);
					}

					// While a group is open, the row's net effect is added to the last list entry,
					// which is the current group because both lists and the index grow together.
					// Example: amount 100, condition 5, special 2, beer tax 1 add 94.
					if(AktuelleSummenposition >= 0)
					{
						double d = (double) SummenpositionsWerte[AktuelleSummenposition];
						d += CurrentPositionszeile.Positionspreis;
						d -= CurrentPositionszeile.KonditionenrabattWert;
						d -= CurrentPositionszeile.SonderrabattWert;
						d += CurrentPositionszeile.BiersteuerWert;
						SummenpositionsWerte[SummenpositionsWerte.Count - 1] = d;
					}

					// The value array is cleared and reused for the Zusatztext line, which is
					// drawn even when that text is empty.
					for(int i = 0; i<os.Length; i++)
					{
						os[i] = "";
					}
					os[colBezeichnung]	= CurrentPositionszeile.Zusatztext;
					
					CurrY = DrawItemsLine(os, Reports.MLReport.StandardFont, CurrY, fl_Textzeilen_Fortsetzung_Platzreservierung);

					// The row counts as done only here, after all its lines were drawn; the
					// configured gap of 5 units per blank line follows.
					iIndex ++;
					CurrY += LeerzeilenZwischenPositionen * 5;
				}

				// After the last row a group still lacking its subtotal draws it and asks for
				// another page; that page finds both indices equal and moves on.
				if(LastSummedSummenposition != AktuelleSummenposition)
				{
					DrawSummenpositionSummierung(ref CurrY);
					return true;
				}
			}
			finally
			{
				// The finally block runs on every return from the try block, early page ends
				// included; each page before the last gets the carried total in the reserved area
				// at the bottom.
				if(this.PageNumber < this.PageCount)
					DrawÜbertrag((fd as FirmenStammdaten).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(), Margins.Bottom - fl_Textzeilen_Fortsetzung_Platzreservierung);
			}

			// Group summary first, then footer; each returns true while it needs another page.
			if(DrawSummenpositionZusammenfassung(ref CurrY))
				return true;

			return DrawReportFooter(CurrY);
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawSammelrechnungHeader(string Headertext, float CurrY, ref bool FirstonPage)
		{
			// Headers after the first on a page get 5 units above them; FirstonPage is local to
			// one Print call, so the first header of each page starts directly.
			if(!FirstonPage)
			{
				CurrY += 5;
			}
			FirstonPage = false;

			CurrY = DrawTextLine(Headertext, Reports.MLReport.StandardFont, CurrY);
			CurrY += 2;

			return CurrY;
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawSammelrechnungHeader(int Lieferscheinnummer, DateTime Lieferscheindatum, float CurrY, ref bool FirstonPage, float untererrand)
		{
			// Header line: label, delivery note number, second label and the short date in the
			// current culture.
			string	Headertext =	(fd as FirmenStammdaten).Konfigurationen.Formulartext(104, Sprache).Wert.Trim() + " " + 
									Convert.ToString(Lieferscheinnummer) + " " +
									(fd as FirmenStammdaten).Konfigurationen.Formulartext(145, Sprache).Wert.Trim() + " " + 
									Lieferscheindatum.ToShortDateString();


			float tmpY = DrawSammelrechnungHeader(Headertext, CurrY, ref FirstonPage);

			// In the shipping variant the shipping data are reloaded for this delivery note,
			// replacing the item view used by later shipping output, and drawn with sender and
			// recipient rows.
			if(Spedition)
			{
				this.SpeditionKopfDaten.RefreshLieferschein(Lieferscheinnummer);
				SpeditionsKopfDatenItem = (SpeditionKopfDatenItem) SpeditionKopfDaten;

				tmpY = DrawSpeditionsDaten(tmpY, true, untererrand);
			}

			return tmpY;
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawMonatsrechnung(string Lieferscheine, float CurrY)
		{
            // One line with a label and the delivery note list as passed, followed by a 5 unit
            // gap.
            string Headertext = (fd as FirmenStammdaten).Konfigurationen.Formulartext(146, Sprache).Wert.Trim() + " " + Lieferscheine;
			CurrY = DrawTextLine(Headertext, Reports.MLReport.StandardFont, CurrY);	
			CurrY += 5;
			return CurrY;
		}
		//---------------------------------------------------------------------------
		protected virtual float DrawSpeditionsDaten(float Y, float untererrand) { return DrawSpeditionsDaten(Y, false, untererrand); }
		//---------------------------------------------------------------------------
		protected virtual float DrawSpeditionsDaten(float Y, bool mitAbsEmpf, float untererrand)
		{
			//	Zeichen Anz Inhalt	Gewicht
			//  x
			//  x
			//von bis			gesamtgewicht
			
			DAL.Common.Reports.Spalte[] spalten = new DAL.Common.Reports.Spalte[4];
			// Four columns reused for up to three tables: sender and recipient (only with
			// mitAbsEmpf), the freight lines, and the from/to row with total weight (only
			// without).
			object[] os = new object[4];

			if(mitAbsEmpf)
			{
				// Labels go in a 25 unit column and the texts beside it; both addresses are
				// flattened to one line by replacing line breaks with ", ".
				spalten[0]	= new DAL.Common.Reports.Spalte("",		25, false, true, Reports.MLReport.sfLeft);
				spalten[1]	= new DAL.Common.Reports.Spalte("",		  0, true,  true, Reports.MLReport.sfLeft);
				spalten[2]	= new DAL.Common.Reports.Spalte("",	    	1, false, true, Reports.MLReport.sfRight);
				spalten[3]	= new DAL.Common.Reports.Spalte("",	  	1, false, true, Reports.MLReport.sfRight);

				this.Scale(spalten);

				string empf = 	Kopfzeile.SetupAnschrift((fd as FirmenStammdaten), "", 
					SpeditionsKopfDatenItem.Anrede, 
					SpeditionsKopfDatenItem.Zuname, 
					SpeditionsKopfDatenItem.Vorname, 
					SpeditionsKopfDatenItem.Name2, 
					SpeditionsKopfDatenItem.Name3, 
					SpeditionsKopfDatenItem.Strasse, 
					SpeditionsKopfDatenItem.Land, 
					SpeditionsKopfDatenItem.PLZ, 
					SpeditionsKopfDatenItem.Ort, Sprache).Replace("\n", ", ");

				os[0] = (fd as FirmenStammdaten).Konfigurationen.Formulartext(185, Sprache).Wert.Trim() + "\n" +
					(fd as FirmenStammdaten).Konfigurationen.Formulartext(186, Sprache).Wert.Trim() + "\n" +
					(fd as FirmenStammdaten).Konfigurationen.Formulartext(189, Sprache).Wert.Trim() + "\n" +
					(fd as FirmenStammdaten).Konfigurationen.Formulartext(190, Sprache).Wert.Trim();
					
				os[1] = SpeditionsKopfDatenItem.Von + "\n" +
					SpeditionsKopfDatenItem.Nach + "\n" +
					empf + "\n" +
					SpeditionsKopfDatenItem.Empfaenger.Replace("\n", ", ");
				os[2] = "";
				os[3] = "";

				Y = this.DrawItemsLine(spalten, os, Reports.MLReport.StandardFont, Y, untererrand);

				Y += 3;

			}

			int anz = 6;
			string zeichen = "";
			string anzahl = "";
			string inhalt = "";
			string gewicht = "";


			if(SpeditionsKopfDatenItem.Gewicht6 == 0 &&
				SpeditionsKopfDatenItem.Zeichen6 == "" &&
				SpeditionsKopfDatenItem.Anzahl6 == "" &&
				SpeditionsKopfDatenItem.Inhalt6 == "")
			{
				anz-=1;

				if(SpeditionsKopfDatenItem.Gewicht5 == 0 &&
					SpeditionsKopfDatenItem.Zeichen5 == "" &&
					SpeditionsKopfDatenItem.Anzahl5== "" &&
					SpeditionsKopfDatenItem.Inhalt5 == "")
				{
					anz-=1;
					if(SpeditionsKopfDatenItem.Gewicht4 == 0 &&
						SpeditionsKopfDatenItem.Zeichen4 == "" &&
						SpeditionsKopfDatenItem.Anzahl4 == "" &&
						SpeditionsKopfDatenItem.Inhalt4 == "")
					{
						anz-=1;
						if(SpeditionsKopfDatenItem.Gewicht3 == 0 &&
							SpeditionsKopfDatenItem.Zeichen3 == "" &&
							SpeditionsKopfDatenItem.Anzahl3 == "" &&
							SpeditionsKopfDatenItem.Inhalt3 == "")
						{
							anz-=1;
							if(SpeditionsKopfDatenItem.Gewicht2 == 0 &&
								SpeditionsKopfDatenItem.Zeichen2 == "" &&
								SpeditionsKopfDatenItem.Anzahl2 == "" &&
								SpeditionsKopfDatenItem.Inhalt2 == "")
							{
								anz-=1;
								if(SpeditionsKopfDatenItem.Gewicht1 == 0 &&
									SpeditionsKopfDatenItem.Zeichen1 == "" &&
									SpeditionsKopfDatenItem.Anzahl1 == "" &&
									SpeditionsKopfDatenItem.Inhalt1 == "")
								{
									anz-=1;
								}
								else
								{
									zeichen= SpeditionsKopfDatenItem.Zeichen1;
									anzahl = SpeditionsKopfDatenItem.Anzahl1;
									inhalt = SpeditionsKopfDatenItem.Inhalt1;

									// Weights use "######0.00"; a zero weight leaves its slot
									// empty.
									if(SpeditionsKopfDatenItem.Gewicht1 != 0)
										gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
									else
										gewicht = "";
								}
							}
							else
							{
								zeichen= SpeditionsKopfDatenItem.Zeichen1 + "\n" + 
									SpeditionsKopfDatenItem.Zeichen2;
								anzahl = SpeditionsKopfDatenItem.Anzahl1 + "\n" + 
									SpeditionsKopfDatenItem.Anzahl2 ;
								inhalt = SpeditionsKopfDatenItem.Inhalt1 + "\n" +
									SpeditionsKopfDatenItem.Inhalt2;

								if(SpeditionsKopfDatenItem.Gewicht1 != 0)
									gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
								else
									gewicht = "";

								// Empty weights still add a line break, so each weight stays on
								// the row of its mark, count and content.
								if(SpeditionsKopfDatenItem.Gewicht2 != 0)
									gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht2.ToString("######0.00");
								else
									gewicht += "\n";
							}

						}
						else
						{
							zeichen= SpeditionsKopfDatenItem.Zeichen1 + "\n" + 
								SpeditionsKopfDatenItem.Zeichen2  + "\n" +
								SpeditionsKopfDatenItem.Zeichen3;
							anzahl = SpeditionsKopfDatenItem.Anzahl1 + "\n" + 
								SpeditionsKopfDatenItem.Anzahl2 + "\n" +
								SpeditionsKopfDatenItem.Anzahl3;
							inhalt = SpeditionsKopfDatenItem.Inhalt1 + "\n" +
								SpeditionsKopfDatenItem.Inhalt2 + "\n" +
								SpeditionsKopfDatenItem.Inhalt3;;

							if(SpeditionsKopfDatenItem.Gewicht1 != 0)
								gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
							else
								gewicht = "";

							if(SpeditionsKopfDatenItem.Gewicht2 != 0)
								gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht2.ToString("######0.00");
							else
								gewicht += "\n";

							if(SpeditionsKopfDatenItem.Gewicht3 != 0)
								gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht3.ToString("######0.00");
							else
								gewicht += "\n";
						}
					}
					else
					{
						zeichen= SpeditionsKopfDatenItem.Zeichen1  + "\n" +
							SpeditionsKopfDatenItem.Zeichen2  + "\n" +
							SpeditionsKopfDatenItem.Zeichen3  + "\n" +
							SpeditionsKopfDatenItem.Zeichen4;
						anzahl = SpeditionsKopfDatenItem.Anzahl1  + "\n" +
							SpeditionsKopfDatenItem.Anzahl2  + "\n" +
							SpeditionsKopfDatenItem.Anzahl3  + "\n" +
							SpeditionsKopfDatenItem.Anzahl4;
						inhalt = SpeditionsKopfDatenItem.Inhalt1  + "\n" +
							SpeditionsKopfDatenItem.Inhalt2  + "\n" +
							SpeditionsKopfDatenItem.Inhalt3  + "\n" +
							SpeditionsKopfDatenItem.Inhalt4 ;

						if(SpeditionsKopfDatenItem.Gewicht1 != 0)
							gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
						else
							gewicht = "";

						if(SpeditionsKopfDatenItem.Gewicht2 != 0)
							gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht2.ToString("######0.00");
						else
							gewicht += "\n";

						if(SpeditionsKopfDatenItem.Gewicht3 != 0)
							gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht3.ToString("######0.00");
						else
							gewicht += "\n";

						if(SpeditionsKopfDatenItem.Gewicht4 != 0)
							gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht4.ToString("######0.00");
						else
							gewicht += "\n";

					}
				}
				else
				{
					zeichen= SpeditionsKopfDatenItem.Zeichen1  + "\n" +
						SpeditionsKopfDatenItem.Zeichen2  + "\n" +
						SpeditionsKopfDatenItem.Zeichen3  + "\n" +
						SpeditionsKopfDatenItem.Zeichen4  + "\n" +
						SpeditionsKopfDatenItem.Zeichen5;
					anzahl = SpeditionsKopfDatenItem.Anzahl1  + "\n" +
						SpeditionsKopfDatenItem.Anzahl2  + "\n" +
						SpeditionsKopfDatenItem.Anzahl3  + "\n" +
						SpeditionsKopfDatenItem.Anzahl4  + "\n" +
						SpeditionsKopfDatenItem.Anzahl5;
					inhalt = SpeditionsKopfDatenItem.Inhalt1  + "\n" +
						SpeditionsKopfDatenItem.Inhalt2  + "\n" +
						SpeditionsKopfDatenItem.Inhalt3  + "\n" +
						SpeditionsKopfDatenItem.Inhalt4  + "\n" +
						SpeditionsKopfDatenItem.Inhalt5;

					if(SpeditionsKopfDatenItem.Gewicht1 != 0)
						gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
					else
						gewicht = "";

					if(SpeditionsKopfDatenItem.Gewicht2 != 0)
						gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht2.ToString("######0.00");
					else
						gewicht += "\n";

					if(SpeditionsKopfDatenItem.Gewicht3 != 0)
						gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht3.ToString("######0.00");
					else
						gewicht += "\n";

					if(SpeditionsKopfDatenItem.Gewicht4 != 0)
						gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht4.ToString("######0.00");
					else
						gewicht += "\n";

					if(SpeditionsKopfDatenItem.Gewicht5 != 0)
						gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht5.ToString("######0.00");
					else
						gewicht += "\n";

				}
			}
			else
			{
				zeichen= SpeditionsKopfDatenItem.Zeichen1  + "\n" +
						SpeditionsKopfDatenItem.Zeichen2  + "\n" +
						SpeditionsKopfDatenItem.Zeichen3  + "\n" +
						SpeditionsKopfDatenItem.Zeichen4  + "\n" +
						SpeditionsKopfDatenItem.Zeichen5  + "\n" +
						SpeditionsKopfDatenItem.Zeichen6;
						
				anzahl = SpeditionsKopfDatenItem.Anzahl1  + "\n" +
						SpeditionsKopfDatenItem.Anzahl2  + "\n" +
						SpeditionsKopfDatenItem.Anzahl3  + "\n" +
						SpeditionsKopfDatenItem.Anzahl4  + "\n" +
						SpeditionsKopfDatenItem.Anzahl5  + "\n" +
						SpeditionsKopfDatenItem.Anzahl6;
				inhalt = SpeditionsKopfDatenItem.Inhalt1  + "\n" +
						SpeditionsKopfDatenItem.Inhalt2  + "\n" +
						SpeditionsKopfDatenItem.Inhalt3  + "\n" +
						SpeditionsKopfDatenItem.Inhalt4  + "\n" +
						SpeditionsKopfDatenItem.Inhalt5  + "\n" +
						SpeditionsKopfDatenItem.Inhalt6;;

				if(SpeditionsKopfDatenItem.Gewicht1 != 0)
					gewicht = SpeditionsKopfDatenItem.Gewicht1.ToString("######0.00");
				else
					gewicht = "";

				if(SpeditionsKopfDatenItem.Gewicht2 != 0)
					gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht2.ToString("######0.00");
				else
					gewicht += "\n";

				if(SpeditionsKopfDatenItem.Gewicht3 != 0)
					gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht3.ToString("######0.00");
				else
					gewicht += "\n";

				if(SpeditionsKopfDatenItem.Gewicht4 != 0)
					gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht4.ToString("######0.00");
				else
					gewicht += "\n";

				if(SpeditionsKopfDatenItem.Gewicht5 != 0)
					gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht5.ToString("######0.00");
				else
					gewicht += "\n";

				if(SpeditionsKopfDatenItem.Gewicht6 != 0)
					gewicht += "\n" + SpeditionsKopfDatenItem.Gewicht6.ToString("######0.00");
				else
					gewicht += "\n";

			}


			// The freight table is skipped when no freight line has content; the 3 unit gap
			// follows either way.
			if(anz > 0)
			{
				spalten[0]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(181, Sprache).Wert.Trim(),	45, false, true, Reports.MLReport.sfLeft);
				spalten[1]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(182, Sprache).Wert.Trim(),	40, false, true, Reports.MLReport.sfLeft);
				spalten[2]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(183, Sprache).Wert.Trim(),	 2, true,  true, Reports.MLReport.sfLeft);
				spalten[3]	= new DAL.Common.Reports.Spalte((fd as FirmenStammdaten).Konfigurationen.Formulartext(184, Sprache).Wert.Trim(),	30, false, true, Reports.MLReport.sfRight);

				this.Scale(spalten);

				// Under a delivery note header the heading row uses the normal font; on page one
				// it is bold and framed by horizontal lines, with one more line under the data.
				if(mitAbsEmpf)
					Y = this.DrawItemsLine(spalten, spalten, Reports.MLReport.StandardFont, Y, untererrand);
				else
				{
					Y = this.DrawHorizontalLine(Y);
					Y = this.DrawItemsLine(spalten, spalten, Reports.MLReport.StandardFontBold, Y, untererrand);
					Y = this.DrawHorizontalLine(Y);
				}
					
				os[0] = zeichen;
				os[1] = anzahl;
				os[2] = inhalt;
				os[3] = gewicht;

				Y = this.DrawItemsLine(spalten, os, Reports.MLReport.StandardFont, Y, untererrand);
				if(!mitAbsEmpf)
				{
					Y = this.DrawHorizontalLine(Y);
				}
			}
			Y += 3;


			// Only the page-one variant adds the from/to row, with the total weight and its label
			// when that weight is non-zero.
			if(!mitAbsEmpf)
			{
				spalten[0]	= new DAL.Common.Reports.Spalte("",		15, false, true, Reports.MLReport.sfLeft);
				spalten[1]	= new DAL.Common.Reports.Spalte("",		 0, true,  true, Reports.MLReport.sfLeft);
				spalten[2]	= new DAL.Common.Reports.Spalte("",	    40, false, true, Reports.MLReport.sfRight);
				spalten[3]	= new DAL.Common.Reports.Spalte("",	  	30, false, true, Reports.MLReport.sfRight);

				this.Scale(spalten);

				os[0] = (fd as FirmenStammdaten).Konfigurationen.Formulartext(185, Sprache).Wert.Trim() + "\n" +
					(fd as FirmenStammdaten).Konfigurationen.Formulartext(186, Sprache).Wert.Trim();
					
				os[1] = SpeditionsKopfDatenItem.Von + "\n" +
					SpeditionsKopfDatenItem.Nach;
				if(SpeditionsKopfDatenItem.TotalGewicht != 0)
				{
					os[2] = (fd as FirmenStammdaten).Konfigurationen.Formulartext(187, Sprache).Wert.Trim();
					os[3] = SpeditionsKopfDatenItem.TotalGewicht.ToString("######0.00");
				}
				else
				{
					os[2] = "";
					os[3] = "";
				}

				Y = this.DrawItemsLine(spalten, os, Reports.MLReport.StandardFont, Y, untererrand);


				Y += 3;
			}


			return Y;
		}
		//---------------------------------------------------------------------------
	}
}
