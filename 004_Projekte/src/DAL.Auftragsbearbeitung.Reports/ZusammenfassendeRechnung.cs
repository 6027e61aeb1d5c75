/*
 * Prints a summary invoice for one contact covering the period from vonDatum to bisDatum. The
 * constructor does all data preparation. It builds the address block, loads language and UID
 * number from the customer data, copies the positions into a typed array and sums net amounts per
 * VAT rate into TotalUST. Print is then called with increasing page numbers. It returns true while
 * another page is needed and false once the totals footer is drawn. iIndex and FälligerBetrag
 * carry progress across pages and are reset only on page 1. ZMRPosition holds one invoice document
 * together with its VAT lines, parsed from text.
 */
using System;
using System.IO;
using System.Drawing;
using DAL.Auftrag;
using DAL.Common.DBAL;
using DAL.Common.Reports;
using DAL.Auftragsbearbeitung;
using DAL.Kontakte;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Stammdaten;


namespace DAL.Auftragsbearbeitung.Reports
{

	public class ZusammenfassendeRechnung : MLReportInterne
	{

		protected FirmenDaten fd;
		/// <summary>
		/// Set from the invoice configuration in the seven-argument constructor and false if that
		/// lookup throws.
		/// </summary>
		bool PrintFirmenLogo = false;
		/// <summary>
		/// Reference point of the envelope address window; the address block is drawn upward so
		/// that its last line ends at this Y.
		/// </summary>
		private Point FensterkuvertMargin;

		/// <param name="kiv">angesprochene Person</param>
		/// <param name="Rechnungsdatum">Rechnungsdatum</param>
		/// <param name="OP">Liste von Rechnunspositionen</param>
		/// <param name="fd">Die Firmendaten, für die der Druck durchgeführt wird</param>
		public ZusammenfassendeRechnung(KontakteItemView kiv, DateTime Rechnungsdatum, System.Collections.ArrayList OP, FirmenDaten fd, string Währung, DateTime VonDatum, DateTime BisDatum, bool DruckFirmenLogo) : this(kiv, Rechnungsdatum, OP, fd, Währung, VonDatum, BisDatum)
		{
			// Runs after the chained constructor, so the explicit argument replaces the configured
			// logo flag.
			PrintFirmenLogo = DruckFirmenLogo;
		}


		string Anschrift = "",
			UIDNummerAnschrift = "";
		string Druckdatum = "",
			Rechnungsdatum = "";
		double FälligerBetrag = 0;
		string Währung = "";
		/// <summary>
		/// Keyed by VAT rate, so the footer lists rates in ascending order; each value carries the
		/// summed Netto for that rate.
		/// </summary>
		System.Collections.SortedList TotalUST = new System.Collections.SortedList();
		KontakteItemView Kontakt;
		ZMRPosition[] oplist;
		DateTime vonDatum;
		DateTime bisDatum;

		/// <summary>
		/// Language number used for every Formulartext lookup; 0 when the customer data cannot be
		/// read.
		/// </summary>
		int Sprache = 0;

		/// <param name="kiv">angesprochene Person</param>
		/// <param name="Rechnungsdatum">Rechnungsdatum</param>
		/// <param name="OP">Liste von Rechnunspositionen</param>
		/// <param name="fd">Die Firmendaten, für die der Druck durchgeführt wird</param>
		public ZusammenfassendeRechnung(KontakteItemView kiv, DateTime Rechnungsdatum, System.Collections.ArrayList OP, FirmenDaten fd, string Währung, DateTime VonDatum, DateTime BisDatum) : base (Drucker.Standarddrucker)
		{
			this.fd = fd;
			Kontakt = kiv;
			Überschrift = "";
			Listenbeschreibung = "";
			vonDatum = VonDatum;
			bisDatum = BisDatum;

			Konfiguration.Konfiguration lKonfiguration = new DAL.Konfiguration.Konfiguration(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen);
			lKonfiguration.Refresh(DAL.Konfiguration.KonfigurationKennung.Rechnungsparameter, 0);

			// Any exception while reading the logo flag simply disables the logo.
			try 
			{
				BelegKonfigurationItem BKI = new BelegKonfigurationItem(lKonfiguration);
				PrintFirmenLogo = BKI[BelegKonfigId.DruckFirmenLogo];
			}
			catch 
			{
				PrintFirmenLogo = false;
			}

			// Only non-empty parts are added, and first name and surname share a line. For example
			// Anrede "Herr", Land "A", PLZ "1010", Ort "Wien" gives "Herr\n…\nA-1010 Wien".
			if (Kontakt.Anrede != "" ) Anschrift = Kontakt.Anrede + "\n";
			if (Kontakt.Titel != "" ) Anschrift = Anschrift + Kontakt.Titel + "\n";
			if (Kontakt.Vorname != "" ) Anschrift = Anschrift + Kontakt.Vorname + " ";
			if (Kontakt.Zuname != "" ) Anschrift = Anschrift + Kontakt.Zuname + "\n";
			if (Kontakt.Name2 != "" ) Anschrift = Anschrift + Kontakt.Name2 + "\n";
			if (Kontakt.Name3 != "" ) Anschrift = Anschrift + Kontakt.Name3 + "\n";
			if (Kontakt.Strasse != "" ) Anschrift = Anschrift + Kontakt.Strasse + "\n";
			if (Kontakt.Land != "" ) Anschrift = Anschrift + Kontakt.Land + "-";
			if (Kontakt.PLZ != "" ) Anschrift = Anschrift + Kontakt.PLZ + " ";
			if (Kontakt.Ort != "" ) Anschrift = Anschrift + Kontakt.Ort;

			Druckdatum = DateTime.Now.ToShortDateString();
			this.Rechnungsdatum = Rechnungsdatum.ToShortDateString();
			this.Währung = Währung;


			Kontakt lKontakt = new Kontakt(this.fd);
			// Reloads the full contact record because the customer extra data holding language and
			// UID number is read from it.
			lKontakt.Refresh(Kontakt.Nummer, FetchDirection.Initial);

			// A missing Kundenzusatzdaten or Sprache raises here; the fallback is language 0 with
			// no UID line.
			try 
			{
				Sprache = lKontakt.Kundenzusatzdaten.Sprache.Nummer;
				UIDNummerAnschrift = lKontakt.Kundenzusatzdaten.UID_NR;
			}
			catch
			{
				Sprache = 0;
				UIDNummerAnschrift = "";
			}

			// Each ArrayList element must be a ZMRPosition, or the cast throws.
			oplist = new ZMRPosition[OP.Count];
			for (int i=0;i<OP.Count;i++) 
			{
				oplist[i] = (ZMRPosition)OP[i];
			}
			foreach (ZMRPosition lPosition in oplist)
			{
				foreach (DAL.Auftrag.USTPosition lU in lPosition.USTPositionen)
				{
					// The first entry for a rate is stored as-is; later ones replace it with a new
					// USTPosition holding the summed Netto. Rate 20 with nets 100 and 50 yields
					// one entry: Netto 150 at 20.
					if (TotalUST.ContainsKey(lU.Umsatzsteuer)) TotalUST[lU.Umsatzsteuer] = new DAL.Auftrag.USTPosition(((DAL.Auftrag.USTPosition)TotalUST[lU.Umsatzsteuer]).Netto + lU.Netto, lU.Umsatzsteuer); else TotalUST.Add(lU.Umsatzsteuer, lU);
				}
			}

			FensterkuvertMargin = StorablePageSettings.GetFensterkuvertMargin(MLReport.Firmenbezeichnung);
		}

		/// <summary>
		/// Returns true when the page is full and more output follows, false after the footer has
		/// been drawn.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{			
			// Ten columns: document number, date, net, sign, rate, tax amount, sign, currency,
			// gross, sign. Amounts are printed as absolute values, and the narrow columns show "-"
			// for negatives.
			Spalten = new Spalte[10] {
										 new Spalte(fd.Konfigurationen.Formulartext(170, Sprache).Wert.Trim(), 25, true, false, sfRight),
										 new Spalte(fd.Konfigurationen.Formulartext(112, Sprache).Wert.Trim(), 25, true, false, sfRight),
										 new Spalte(fd.Konfigurationen.Formulartext(136, Sprache).Wert.Trim(), 35, false, sfRight),
										 new Spalte("", 2, false, sfRight),
										 new Spalte(fd.Konfigurationen.Formulartext(137, Sprache).Wert.Trim(), 20, false, sfRight),
										 new Spalte(fd.Konfigurationen.Formulartext(138, Sprache).Wert.Trim(), 30, false, sfRight),
										 new Spalte("", 2, false, sfRight),
										 new Spalte("", 10, false, sfLeftTrim),
										 new Spalte(fd.Konfigurationen.Formulartext(150, Sprache).Wert.Trim(), 35, false, sfRight),
										 new Spalte("", 2, false, sfRight)};
			Scale();


			string S = null;
			float Y = Margins.Top;

			if (Pagenumber == 1) 
			{

				if (PrintFirmenLogo)
				{
					if (fd.FirmenLogoDatei != null && File.Exists(fd.FirmenLogoDatei))
					{
						Image lLogo = new Bitmap(fd.FirmenLogoDatei);
						DrawLogo(lLogo);
					}
				}


				// Reset together with iIndex so that printing again from page 1 does not add the
				// totals twice.
				FälligerBetrag = 0;

				var lHeight = TextHeight(Anschrift, MLReport.StandardFontBig);
				var lFensterkuvertMarginY = FensterkuvertMargin.Y;
				var lFensterkuvertMarginX = FensterkuvertMargin.X;

				// The UID line sits above the address block, one small-font line plus 5 units
				// higher.
				if (UIDNummerAnschrift != "") DrawTextLine(fd.Konfigurationen.Formulartext(125, Sprache).Wert.Trim() + UIDNummerAnschrift, MLReport.SmallFont, lFensterkuvertMarginX, lFensterkuvertMarginY - lHeight - TextHeight("U", MLReport.SmallFont) - 5); 
				DrawTextBlock(Anschrift, MLReport.StandardFontBig, lFensterkuvertMarginX, lFensterkuvertMarginY - lHeight, 90, 0, ref S);
				Y = lFensterkuvertMarginY;
				iIndex = 0;
			}
			Y = Y + 15;

			Y = DrawTextLine(fd.Konfigurationen.Formulartext(171, Sprache).Wert.Trim(), MLReport.ÜberschriftFont, Y, MLReport.sfCenter);
			Y = Y + 6;

			if (Pagenumber == 1)
			{
				string s = fd.Konfigurationen.Formulartext(174, Sprache).Wert.Trim();
				if (s != "")
				{
					Y = DrawTextBlock(s, MLReport.SmallFont, Y, ref S);
					Y = Y + 6;
				}
			}

			string T = fd.Konfigurationen.Formulartext(103, Sprache).Wert.Trim() + ":  " + Kontakt.Nummer + "       " +
				fd.Konfigurationen.Formulartext(112, Sprache).Wert.Trim() + ":  " + Rechnungsdatum + "       " +
				fd.Konfigurationen.Formulartext(172, Sprache).Wert.Trim() + "  " + vonDatum.ToShortDateString() + " - " + bisDatum.ToShortDateString();
			var lY2 = Y;
			Y = DrawTextLine(T, MLReport.StandardFont, Y, sfLeft);
			if (Pagenumber > 1) Y = lY2;

			Y = DrawPageHeader(Y, fd.Konfigurationen.Formulartext(132, Sprache).Wert.Trim(), fd.Konfigurationen.Formulartext(133, Sprache).Wert.Trim());
			
			// A position is never split across pages. If all its VAT lines do not fit, a rule is
			// drawn and true is returned, and iIndex stays on that position for the next page.
			while (iIndex <= oplist.GetUpperBound(0))
			{
				ZMRPosition ZMRP = (ZMRPosition)oplist[iIndex];
				if (Y + TextHeight(MLReport.StandardFont) * ZMRP.USTPositionen.Length > Margins.Bottom  ) 
				{
					Y = DrawHorizontalLine(Y);
					return true;
				}
				for (int j=0;j<ZMRP.USTPositionen.Length;j++)
				{
					DAL.Auftrag.USTPosition lUSTP = (DAL.Auftrag.USTPosition)ZMRP.USTPositionen[j];
					
					object[] o = new object[] { "", "", "", "", "", "", "", "", "", "" };
					// The first line of a position carries number, date and net, and the last line
					// carries the gross value. A position with two VAT lines prints net and first
					// rate on row one and second rate plus gross on row two. With one line, both
					// appear together.
					if (j == 0)
					{
						o[0] = ZMRP.Belegnummer;
						o[1] = ZMRP.Belegdatum.ToShortDateString();
						o[2] = MLReport.BetragString(Math.Abs(ZMRP.NettoWert));
						o[3] = ZMRP.NettoWert < 0 ? "-" : "";
					}
					o[4] = MLReport.BetragString(lUSTP.Umsatzsteuer);
					o[5] = MLReport.BetragString(Math.Abs(lUSTP.Umsatzsteuerbetrag));
					o[6] = lUSTP.Umsatzsteuerbetrag < 0 ? "-" : "";
					o[7] = "";
					if (j == ZMRP.USTPositionen.Length - 1)
					{
						o[8] = MLReport.BetragString(Math.Abs(ZMRP.Auftragswert));
						o[9] = ZMRP.Auftragswert < 0 ? "-" : "";
					}
					Y = DrawItemsLine(o, MLReport.StandardFont, Y);
				}
				// Each gross value is rounded to 2 decimals before it is added to the amount due.
				FälligerBetrag += Math.Round(ZMRP.Auftragswert, 2);
				iIndex++;
			}

			Y = Y + 5;
			float fHeight = 0;
			// Footer line count is one caption line plus either one combined line for a single
			// rate, or one line per rate plus a total line. Three rates give 1+3+1 = 5; a single
			// rate gives 2.
			int lines = 1;
			if (TotalUST.Count == 1) lines++;
			else 
			{
				lines += TotalUST.Count;
				lines++;
			}
			
			fHeight = TextHeight(MLReport.StandardFont) * lines + 20;

			string Bemerkung = "";
			float sH = TextHeight(Bemerkung, Margins.Width, MLReport.SmallFont);
			float lH = TextHeight(Lizenznehmer, Margins.Width, MLReport.StandardFont);

			fHeight = fHeight + sH + lH;

			// If the footer does not fit, another page is requested. On that page the loop ends at
			// once because iIndex is past the end, and only the footer is drawn.
			if (Y + fHeight > Margins.Bottom) return true;

			// The footer is anchored to the bottom margin rather than following the last position.
			Y = Margins.Bottom - fHeight;


			// Same widths as the body columns so that footer values line up, but without captions
			// for number and date.
			Spalte[] p = new Spalte[10] {
											new Spalte("", 25, true, sfRight),
											new Spalte("", 25, true, sfRight),
											new Spalte(fd.Konfigurationen.Formulartext(136, Sprache).Wert.Trim(), 35, false, sfRight),
											new Spalte("", 2, false, sfRight),
											new Spalte(fd.Konfigurationen.Formulartext(137, Sprache).Wert.Trim(), 20, false, sfRight),
											new Spalte(fd.Konfigurationen.Formulartext(138, Sprache).Wert.Trim(), 30, false, sfRight),
											new Spalte("", 2, false, sfRight),
											new Spalte("", 10, false, sfLeftTrim),
											new Spalte(fd.Konfigurationen.Formulartext(150, Sprache).Wert.Trim(), 35, false, sfRight),
											new Spalte("", 2, false, sfRight)};
			Scale(p);

			// Passing p as both layout and values prints the column captions.
			Y = DrawItemsLine(p, p, MLReport.StandardFont, Y);

			Y = Y + 0.3f;

			object[] o1;
			// A single rate puts net, tax, currency and amount due on one row; several rates get
			// one row each plus a separate due row.
			if (TotalUST.Count == 1) 
			{
				o1  = new object[] { "", "", "", "", "", "", "", "", "", "" };
				DAL.Auftrag.USTPosition lUST = (DAL.Auftrag.USTPosition)TotalUST.GetByIndex(0);
				o1[2] = MLReport.BetragString(Math.Abs(lUST.Netto));		
				o1[3] = lUST.Netto < 0 ? "-" : "";	
				o1[4] = MLReport.BetragString(lUST.Umsatzsteuer);			
				o1[5] = MLReport.BetragString(Math.Abs(lUST.Umsatzsteuerbetrag));		
				o1[6] = lUST.Umsatzsteuerbetrag < 0 ? "-" : "";	
				o1[7] = Währung;
				o1[8] = MLReport.BetragString(Math.Abs(FälligerBetrag));
				o1[9] = FälligerBetrag < 0 ? "-" : "";

				// lY2 records the height of the due row so that text 173 is printed on the same
				// line.
				lY2 = Y;
				Y = DrawItemsLine(p, o1, MLReport.StandardFont, Y);
			}
			else 
			{
				for (int i = 0; i < TotalUST.Count; i++) 
				{
					DAL.Auftrag.USTPosition lUST = (DAL.Auftrag.USTPosition)TotalUST.GetByIndex(i);
					o1 = new object[] { "", "", "", "", "", "", "", "", "", "" };
					o1[2] = MLReport.BetragString(Math.Abs(lUST.Netto));		
					o1[3] = lUST.Netto < 0 ? "-" : "";	
					o1[4] = MLReport.BetragString(lUST.Umsatzsteuer);			
					o1[5] = MLReport.BetragString(Math.Abs(lUST.Umsatzsteuerbetrag));		
					o1[6] = lUST.Umsatzsteuerbetrag < 0 ? "-" : "";	

					Y = DrawItemsLine(p, o1, MLReport.StandardFont, Y);
				}
				o1 = new object[] { "", "", "", "", "", "", "", "", "", "" };
				o1[7] = Währung;
				o1[8] = MLReport.BetragString(Math.Abs(FälligerBetrag));		
				o1[9] = FälligerBetrag < 0 ? "-" : "";
				
				lY2 = Y;
				Y = DrawItemsLine(p, o1, MLReport.StandardFont, Y);
			}

			Y = DrawTextBlock(fd.Konfigurationen.Formulartext(173, Sprache).Wert.Trim(), MLReport.StandardFont, lY2, ref S);
			
			float X1 = Margins.Left;
			// X1 is the left margin plus the first seven column widths and X2 is the width of the
			// last three. The double rule therefore spans currency, amount due and sign.
			for (int i = 0; i < 7; i++) X1 = X1 + p[i].Width;
			float X2 = p[7].Width + p[8].Width + p[9].Width;
			DrawHorizontalLine(X1, Y, X2);
			
			Y = Y + 0.5f;
			DrawHorizontalLine(X1, Y, X2);

			// Remark and licensee text are placed flush with the bottom margin using the heights
			// reserved earlier.
			Y = Margins.Bottom - sH - lH;

			Y = DrawTextBlock(Bemerkung, MLReport.SmallFont, Y, ref S);

			Y = DrawTextBlock(Lizenznehmer, MLReport.StandardFont, Y, sfRight, ref S);


			return false;
		}
	}

	/// <summary>
	/// One invoice document in the summary: gross value, net total and its VAT lines.
	/// </summary>
	public class ZMRPosition 
	{
		public int Belegnummer;
		public DateTime Belegdatum;
		public double Auftragswert;
		public DAL.Auftrag.USTPosition[] USTPositionen;
		public string Waehrung;
		public double NettoWert;


		/// <summary>
		/// Constructor
		/// </summary>

		public ZMRPosition() 
		{
			Belegnummer = 0;
			Belegdatum = DateTime.Today;
			Auftragswert = 0d;
			// Starts with an empty array so that code iterating USTPositionen works before
			// SetUSTPositionen is called.
			USTPositionen = new DAL.Auftrag.USTPosition[0];
			Waehrung = "";
			NettoWert = 0;

		}

		/// <summary>
		/// Setzt die USTPositionen in korrektem Format.
		/// </summary>

		public void SetUSTPositionen(double _Auftragswert, string USTPos)
		{
			Auftragswert = _Auftragswert;
			NettoWert = 0;
			// Empty entries are dropped, so CR LF counts as a single break.
			// "100\r\n20\r\n50\r\n10" gives four values and thus two lines, 100 at 20 and 50 at
			// 10, with NettoWert 150. An odd trailing value is ignored.
			string[] S = USTPos.Split(new char[2]{(char)10, (char)13}, StringSplitOptions.RemoveEmptyEntries);
			USTPositionen = new DAL.Auftrag.USTPosition[ S.Length /2];
			for (int i=0; i < USTPositionen.Length;i++) 
			{
				// The sign of each net amount is forced to match the sign of Auftragswert.
				// double.Parse follows the current culture and throws on malformed text.
				if (Auftragswert < 0) 
				{
					USTPositionen[i] = new DAL.Auftrag.USTPosition(-Math.Abs(double.Parse(S[2*i])), double.Parse(S[2*i+1]));
				} 
				else 
				{
					USTPositionen[i] = new DAL.Auftrag.USTPosition(Math.Abs(double.Parse(S[2*i])), double.Parse(S[2*i+1]));
				}
				NettoWert += USTPositionen[i].Netto;
			}
			// Without any VAT lines, the whole gross value becomes one line at rate 0, while
			// NettoWert stays 0.
			if (USTPositionen.Length == 0) 
			{
				USTPositionen = new DAL.Auftrag.USTPosition[1];
				USTPositionen[0] = new DAL.Auftrag.USTPosition(Auftragswert, 0);
			}
		}
	}
}
