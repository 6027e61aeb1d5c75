/*
 * Lays out an order-type business document page by page on top of Standard_ABRELI: item rows with
 * quantity, price and amount, optional sum positions, subtotal rows, and a totals table at the
 * end. Print is called once per page and returns true when another page is needed. Page 1 resets
 * the state kept in fields across calls: the row cursor iIndex, the running total Übertrag,
 * Zwischensumme, the sum-position lists and their counters, and LastLieferscheinnummer. Each page
 * starts with the report header or the page header, then rows are drawn until space runs out, and
 * after the last row the sum-position summary and the footer follow. InitReport fixes the column
 * slots that the drawing methods index by position.
 */
using System;
using System.Data;
using System.Drawing;


namespace DAL.Auftrag.Reports
{
	/// <summary>
	/// Report variant whose constructors chain from the shortest one, so the base setup and the
	/// address cleanup run before the optional flags are assigned.
	/// </summary>
	public class RistABRELI : Standard_ABRELI
	{
		/// <summary>
		/// Eight columns hold text, quantity, sign, unit, price, sign, amount and sign; the
		/// four-column layout keeps only text, quantity, sign and unit.
		/// </summary>
		const int colAnzahl = 8;
		const int colAnzahlOhnePreis = 4;

		/// <summary>
		/// After the base constructor, double line breaks in Anschrift are collapsed in one pass:
		/// "A\n\nB" becomes "A\nB", but "\n\n\n" becomes "\n\n" because Replace does not rescan its
		/// own output.
		/// </summary>
		public RistABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter) :
			base(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
		{
            Anschrift = Anschrift.Replace("\n\n", "\n");
        }

		/// <summary>
		/// Runs the five-argument constructor first, so the address cleanup is done before the logo
		/// flag is set.
		/// </summary>
		public RistABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter, bool FirmenLogo_drucken) :
			this(fd,dsBeleg,_Belegart,Drucker,Projektschalter)
		{
			this.fd = fd;
			FirmenLogoDrucken = FirmenLogo_drucken;
		}

		/// <summary>
		/// Builds on the six-argument constructor and adds the flag that DrawReportHeader checks
		/// before printing the info entry labelled by form text 103.
		/// </summary>
		public RistABRELI(DAL.Firmendaten.FirmenDaten fd, DataSet dsBeleg, DAL.Konfiguration.Belegart _Belegart, DAL.Common.Reports.Drucker Drucker, string Projektschalter, bool FirmenLogo_drucken, bool Kundennummer_drucken) :
			this(fd,dsBeleg,_Belegart,Drucker,Projektschalter,FirmenLogo_drucken)
		{
			Kundennummer_andrucken = Kundennummer_drucken;
		}

		/// <summary>
		/// Each value column is followed by a two-wide column that holds "-" for negative values,
		/// so amounts are printed as magnitudes with a separate sign. Widths are 100, 17, 2, 7, 20,
		/// 2, 30 and 2.
		/// </summary>
		protected override void InitReport()
		{
			colBezeichnung = 0;
			colMenge = 1;
			colMengeVZ = 2;
			colME = 3;
			colPreis = 4;
			colPreisVZ = 5;
			colBetrag = 6;
			colBetragVZ = 7;

			Liefertermintext = ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();
			kwText = ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();
			// The trailing space lets kwText be placed straight before the week-date string; an
			// empty text stays empty, so no stray space is added.
			if(kwText.Length > 0) kwText += " ";
			// The array length decides whether price columns exist; later code such as the
			// subtotal-rule check in Print tests Spalten.Length for this.
			Spalten = new DAL.Common.Reports.Spalte[((MitPreis || MitSumme) ? colAnzahl : colAnzahlOhnePreis)];
			Spalten[0] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(),
				100, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
			Spalten[1] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(), 17, false, DAL.Common.Reports.MLReport.sfRight);
			Spalten[2] = new DAL.Common.Reports.Spalte("", 2, false, DAL.Common.Reports.MLReport.sfLeftTrim);
			Spalten[3] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(), 7, false, DAL.Common.Reports.MLReport.sfLeftTrim);
			// Without prices or sums, slots 4 to 7 do not exist, so the method must stop here.
			if(!MitPreis && !MitSumme) return;
			// The two branches differ only in column type: plain Spalte when PreisAnfangPos is
			// set, otherwise PreisSpalte with an extra false argument.
			if(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.PreisAnfangPos.Value)
			{
				Spalten[4] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, DAL.Common.Reports.MLReport.sfRight);
				Spalten[5] = new DAL.Common.Reports.Spalte("", 2, false, DAL.Common.Reports.MLReport.sfLeftTrim);
				Spalten[6] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 30, false, DAL.Common.Reports.MLReport.sfRight);
				Spalten[7] = new DAL.Common.Reports.Spalte("", 2, false, DAL.Common.Reports.MLReport.sfLeftTrim);
			}
			else
			{
				Spalten[4] = new DAL.Common.Reports.PreisSpalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, DAL.Common.Reports.MLReport.sfRight, false);
				Spalten[5] = new DAL.Common.Reports.PreisSpalte("", 2, false, DAL.Common.Reports.MLReport.sfLeftTrim, false);
				Spalten[6] = new DAL.Common.Reports.PreisSpalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 30, false, DAL.Common.Reports.MLReport.sfRight, false);
				Spalten[7] = new DAL.Common.Reports.PreisSpalte("", 2, false, DAL.Common.Reports.MLReport.sfLeftTrim, false);
			}
		}

		/// <summary>
		/// Builds the first-page header from the bottom of the address window upward and then
		/// downward. Items above the address are placed by subtracting their heights from K, and
		/// the info block, heading, page count, copy marker and intro text follow. Returns the Y
		/// where the items begin.
		/// </summary>
		protected override float DrawReportHeader(float Y)
		{
			if(FirmenLogoDrucken)
			{
				if(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei != "" && System.IO.File.Exists(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei))
				{
                    DrawLogo(new Bitmap(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei));
				}
			}
			// The address block ends at the window position K: it is drawn from K - H_Anschrift,
			// so a taller address grows upward and not into the info block.
			float H_Anschrift = TextHeight(Anschrift, DAL.Common.Reports.MLReport.StandardFontBig);
			float K = (float) FensterkuvertMarginY;
			float L = (float) FensterkuvertMarginX;

			string letzteZeile = null;
			string s,s1 = null;

			// The forwarding address block is only stacked above the normal address for a
			// Lieferschein with Spedition set.
			if(Spedition && _Belegart == DAL.Konfiguration.Belegart.Lieferschein)
			{
				s = Kopfzeile.SetupAnschrift((DAL.Stammdaten.FirmenStammdaten)fd,"",SpeditionsKopfDatenItem.Anrede,SpeditionsKopfDatenItem.Zuname,SpeditionsKopfDatenItem.Vorname,SpeditionsKopfDatenItem.Name2,SpeditionsKopfDatenItem.Name3,SpeditionsKopfDatenItem.Strasse,SpeditionsKopfDatenItem.Land,SpeditionsKopfDatenItem.PLZ,SpeditionsKopfDatenItem.Ort,this.Sprache);
				if(s.Length > 0)
				{
					float H_Spedition = TextHeight(s, DAL.Common.Reports.MLReport.StandardFontBig);
					// The label from form text 189 is upper-cased when the forwarding address
					// equals Adresse, otherwise it is drawn as stored.
					if(Adresse == s)
					{
						DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(189, Sprache).Wert.Trim().ToUpper(), DAL.Common.Reports.MLReport.StandardFontBold,
							L,K - H_Anschrift - H_Spedition - TextHeight("U", DAL.Common.Reports.MLReport.StandardFontBold) - 15);
					}
					else
					{
						DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(189, Sprache).Wert.Trim(), DAL.Common.Reports.MLReport.StandardFontBold,
							L,K - H_Anschrift - H_Spedition - TextHeight("U", DAL.Common.Reports.MLReport.StandardFontBold) - 15);
					}
					// The forwarding block sits directly above the Anschrift block with a gap of
					// 15, and its label sits one bold line height higher.
					DrawTextBlock(s, DAL.Common.Reports.MLReport.StandardFontBig, L, K - H_Anschrift - H_Spedition - 15, 90, 0, ref letzteZeile);
				}

				// The label from form text 190 is upper-cased when Adresse is empty.
				if(Adresse.Length == 0)
				{
					DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(190, Sprache).Wert.Trim().ToUpper(), DAL.Common.Reports.MLReport.StandardFontBold,
						L,K - H_Anschrift - TextHeight("U", DAL.Common.Reports.MLReport.StandardFontBold));
				}
				else
				{
					DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(190, Sprache).Wert.Trim(), DAL.Common.Reports.MLReport.StandardFontBold,
						L,K - H_Anschrift - TextHeight("U", DAL.Common.Reports.MLReport.StandardFontBold));
				}
			}
			else
			{
				// Without forwarding data, the UID line sits one small line plus 5 above the
				// address, and only when a UID number is set.
				if(UIDNummerAnschrift != "") DrawTextLine((((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(125, Sprache).Wert.Trim() + " " + UIDNummerAnschrift).Trim(),
					DAL.Common.Reports.MLReport.SmallFont, L,K - H_Anschrift - TextHeight("U", DAL.Common.Reports.MLReport.SmallFont) - 5);
			}
			DrawTextBlock(Anschrift, DAL.Common.Reports.MLReport.StandardFontBig,L,K - H_Anschrift,90,0,ref letzteZeile);

			// The info block is placed so that its last line ends near K. Example: line height 4,
			// five entries, K 50 gives H 20, so TopII is 30 + 4 = 34. When H reaches K, it starts
			// at 0 plus one line.
			float H = TextHeight(DAL.Common.Reports.MLReport.StandardFont)*Zusatzinfos.Length;
			float TopII = (H < K)?K-H:0;
			TopII += TextHeight(DAL.Common.Reports.MLReport.StandardFont);
			float MaxBez = 0, MaxWert = 0, RB,BW,Breite1,Breite2;
			foreach(Zusatzinfo i in Zusatzinfos)
			{
				MaxBez = System.Math.Max(MaxBez,TextWidth(i.Bezeichnung, DAL.Common.Reports.MLReport.StandardFont));
				MaxWert = System.Math.Max(MaxWert,TextWidth(i.Wert, DAL.Common.Reports.MLReport.StandardFont));
			}
			// Both columns are first fitted to the right margin: values end at Margins.Right, with
			// 3 extra for the widest value. Labels are then pinned to x 133, and the value column
			// is shifted by the same amount. Example: Right 200, MaxWert 33, MaxBez 40 gives RB
			// 167 and BW 127, then RB 173 and BW 133. The value column therefore always starts
			// MaxBez after the labels.
			MaxWert += 3;
			RB = Margins.Right - MaxWert;
			BW = RB - MaxBez;
			RB = RB+133-BW;
			BW = 133;
			foreach(Zusatzinfo i in Zusatzinfos)
			{
				// Every entry is drawn except the one whose label equals form text 103, which
				// appears only when Kundennummer_andrucken is set.
				if(i.Bezeichnung != ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(103, Sprache).Wert.Trim() || (i.Bezeichnung == ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(103, Sprache).Wert.Trim() && Kundennummer_andrucken))
				{
					DrawTextLine(i.Bezeichnung,DAL.Common.Reports.MLReport.StandardFont,BW,TopII);
					TopII = DrawTextLine(i.Wert,DAL.Common.Reports.MLReport.StandardFont,RB,TopII,MaxWert,DAL.Common.Reports.MLReport.sfRight);
				}
			}
			// Continues below whichever ends lower, the address window or the info block.
			Y = Math.Max(K,TopII);

			Y += (float) AbstandVorÜberschrift;
			// The heading line is placed at the fixed vertical position 105 at the left margin,
			// and the returned Y continues from there.
			Y = DrawTextLine(Überschrift,DAL.Common.Reports.MLReport.StandardFont,Margins.Left,105);
			// The first-page text has the form "<132> 1 <133> PageCount". It is right-aligned one
			// line above Y and appears only when the document has more than one page.
			string pageString = ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(132, Sprache).Wert.Trim()
				+ " 1 " + ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(133, Sprache).Wert.Trim() + 
				" " + PageCount;
			float PageStringHeight = TextHeight(pageString, DAL.Common.Reports.MLReport.StandardFont);
			if(PageCount > 1) DrawTextLine(pageString,DAL.Common.Reports.MLReport.StandardFont,Y-PageStringHeight,DAL.Common.Reports.MLReport.sfRight);

			// When no copy marker is printed, the same bold line height is still reserved, so
			// originals and copies share the same layout below.
			if(Kopie_andrucken && Kopie) Y = DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(134, Sprache).Wert.Trim(),
				DAL.Common.Reports.MLReport.StandardFontBold,Y,DAL.Common.Reports.MLReport.sfRight);
			else Y += TextHeight(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(134, Sprache).Wert.Trim(), DAL.Common.Reports.MLReport.StandardFontBold);
			Y += 5;
			// The intro text is trimmed, drawn only when non-blank, and followed by 5 units of
			// space.
			if(Einleitungstext.Trim() != "")
			{
				Y = DrawTextBlock(Einleitungstext.Trim(),DAL.Common.Reports.MLReport.StandardFont,Margins.Left,Y, ref s1);
				Y += 5;
			}
			return Y;
		}

		/// <summary>
		/// Header for pages after the first: logo if enabled and the file exists, then page info
		/// with the heading. The forwarding data is drawn only when PageNumber is 1 for a
		/// Lieferschein with Spedition. The page number, a 12-unit gap and the running-total row
		/// follow.
		/// </summary>
		protected override float DrawPageHeader(float Y)
		{
			if(PageNumber != 1)
			{
                if (FirmenLogoDrucken)
                {
                    if (((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei != "" && System.IO.File.Exists(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei))
                    {
                        Y = DrawLogo(new Bitmap(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogoDatei), Y);
                    }
                }
                DrawPageInfo(Y, Überschrift);
			}
			if(PageNumber == 1 && _Belegart == DAL.Konfiguration.Belegart.Lieferschein && Spedition)
			{
				Y = DrawSpeditionsDaten(Y, 0f);
			}
			Y = DrawPageNumber(Y,((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(132, Sprache).Wert.Trim(),((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(133, Sprache).Wert.Trim());
			Y += 12;
			// Shows the total carried over from earlier pages; DrawÜbertrag leaves Y unchanged
			// when the total is zero or sums are off.
			Y = DrawÜbertrag(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(135, Sprache).Wert.Trim(),Y);
			Y += 2;
			return Y;
		}

		/// <summary>
		/// First sums the height of everything anchored to the bottom margin: logo, weight line,
		/// totals rows, Zusatztext, Lizenznehmer and Werbetext. Returns true without drawing if
		/// that block would not fit below Y, so Print asks for another page. Otherwise it draws the
		/// block ending at Margins.Bottom and returns false.
		/// </summary>
		protected override bool DrawReportFooter(float Y)
		{
			float LogoBottom = 0;
			if(FirmenLogoDrucken)
			{
				if(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogo2Datei != "" && System.IO.File.Exists(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogo2Datei))
				{
					LogoBottom = DrawFooterLogo(new Bitmap(((DAL.Stammdaten.FirmenStammdaten)fd).FirmenLogo2Datei));
				}
			}

			Y += 5;
  
			float BottomOfItems = LogoBottom;
            string s = "";
			// Rounding to two decimals before the zero test means a weight such as 0.004 counts as
			// zero, and no weight line is printed.
			TotalGewicht = Math.Round(TotalGewicht,2);
			if(TotalGewicht != 0 && Gewichtandrucken)
			{
				// The format gives two decimals with group separators from the current culture,
				// e.g. 1234.5 becomes "1,234.50" in an English culture.
				s = (((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(175, Sprache).Wert.Trim() + " " + 
					TotalGewicht.ToString("###,###,##0.00") + " kg").Trim();
				BottomOfItems += TextHeight(s, DAL.Common.Reports.MLReport.StandardFont);
			}
			if(MitSumme)
			{
				// Counts the rows DrawAuftrassummen will draw: one header row, plus one combined
				// row when there is a single VAT position, a single gross value and no discounts.
				// Otherwise one row is added per VAT position and per gross value; e.g. two VAT
				// positions and one gross value give 1 + 2 + 1 = 4.
				int Zeilenanzahl = 1;
				if(USTPositionen.Length == 1 && BruttoAuftragswerte.Length == 1 && Auftragsrabatte.Count == 0)
					++Zeilenanzahl;
				else
				{
					Zeilenanzahl += USTPositionen.Length;
					Zeilenanzahl += BruttoAuftragswerte.Length;
				}
				// This condition must stay the same as the one at the drawing step below, or the
				// reserved height and the drawn lines differ by one line.
				if(USTBetrag == 0 && USTBefreiungstext != "" && _Belegart != DAL.Konfiguration.Belegart.Lieferschein && _Belegart != DAL.Konfiguration.Belegart.Stornorechnung)
					Zeilenanzahl++;
				// The extra 10 covers the spacing and the double rule under the totals table.
				BottomOfItems += (TextHeight(DAL.Common.Reports.MLReport.StandardFont) * Zeilenanzahl + 10);
			}
            // Both heights are measured wrapped to the full page width, matching how the blocks
            // are drawn below.
            float H_Zusatztext = TextHeight(Zusatztext, Margins.Width, DAL.Common.Reports.MLReport.SmallFont);
			float H_Lizenznehmer = TextHeight(Lizenznehmer, Margins.Width, DAL.Common.Reports.MLReport.StandardFont);
			BottomOfItems += (H_Zusatztext+H_Lizenznehmer);

			if(Werbetext != "") BottomOfItems += TextHeight(Werbetext, Margins.Width, DAL.Common.Reports.MLReport.StandardFont)+5;

			string s2 = null;

			if(Y + BottomOfItems > Margins.Bottom) return true;
			else
			{
				// Starts the bottom block so that its reserved height ends exactly at the bottom
				// margin.
				Y = Margins.Bottom - BottomOfItems;
				if(s != "") Y=DrawTextLine(s,DAL.Common.Reports.MLReport.StandardFont,Y);

				if(Werbetext != "")
				{
					Y = DrawTextBlock(Werbetext,DAL.Common.Reports.MLReport.StandardFont,Y,ref s2);
					Y += 5;
				}
				if(this.barverkauf)
				{
					Y = DrawTextLine(BetragDankendErhalten, DAL.Common.Reports.MLReport.StandardFont, Y);
				}
				if(MitSumme)
				{
					if(USTBetrag == 0 && USTBefreiungstext != "" && _Belegart != DAL.Konfiguration.Belegart.Lieferschein && _Belegart != DAL.Konfiguration.Belegart.Stornorechnung) Y=DrawTextLine(USTBefreiungstext,DAL.Common.Reports.MLReport.StandardFont,Y);
					// The totals table goes after the exemption line, at the Y reached so far.
					DrawAuftrassummen(Y);
				}
				// Zusatztext is positioned separately, directly above Lizenznehmer and the logo
				// height, and Lizenznehmer is drawn right-aligned as the last block at the bottom
				// margin.
				Y = Margins.Bottom - H_Zusatztext-H_Lizenznehmer-LogoBottom;
				Y = DrawTextBlock(Zusatztext,DAL.Common.Reports.MLReport.SmallFont,Y,ref s2);
				Y = Margins.Bottom - H_Lizenznehmer;
				Y = DrawTextBlock(Lizenznehmer,DAL.Common.Reports.MLReport.StandardFont,Y,DAL.Common.Reports.MLReport.sfRight,ref s2);
				return false;
			}
		}

		/// <summary>
		/// Uses its own 11-column layout, scaled by Scale, instead of the item columns. It draws a
		/// header row, then either one combined row or separate VAT and gross rows, and closes with
		/// a double rule. A Lieferschein or a report without sums returns Y unchanged.
		/// </summary>
		protected override float DrawAuftrassummen(float Y)
		{
			if(!MitSumme || _Belegart == DAL.Konfiguration.Belegart.Lieferschein) return Y;
			DAL.Common.Reports.Spalte[] Spalten = new DAL.Common.Reports.Spalte[11];
			// The columns for the net amount before discount and for the discount are titled only
			// when any order discount exists; otherwise their header cells stay empty.
			Spalten[0] = new DAL.Common.Reports.Spalte((Auftragsrabatte.Count != 0)?"Netto vor Rabatt":"",44,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[1] = new DAL.Common.Reports.Spalte((Auftragsrabatte.Count != 0)?Rabattbezeichnung:"",32,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[2] = new DAL.Common.Reports.Spalte("",2,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[3] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(136, Sprache).Wert.Trim(),20,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[4] = new DAL.Common.Reports.Spalte("",2,false,DAL.Common.Reports.MLReport.sfLeftTrim);
			Spalten[5] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(137, Sprache).Wert.Trim(),20,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[6] = new DAL.Common.Reports.Spalte(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(138, Sprache).Wert.Trim(),30,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[7] = new DAL.Common.Reports.Spalte("",2,false,DAL.Common.Reports.MLReport.sfLeftTrim);
			Spalten[8] = new DAL.Common.Reports.Spalte("",10,false,DAL.Common.Reports.MLReport.sfLeftTrim);
			Spalten[9] = new DAL.Common.Reports.Spalte(Betragbezeichnung,30,false,DAL.Common.Reports.MLReport.sfRight);
			Spalten[10] = new DAL.Common.Reports.Spalte("",5,false,DAL.Common.Reports.MLReport.sfLeftTrim);
			Scale(Spalten);
			Y = DrawItemsLine(Spalten, DAL.Common.Reports.MLReport.StandardFont, Y);
			Y += (float) 0.3;
			// Combined row case: VAT amount is Brutto - Netto. Example: Betrag 119,
			// Gesamtauftragsrabatt 0, Netto 100 gives net 100, VAT 19 and gross 119, each as a
			// magnitude with its sign in the next column.
			if(USTPositionen.Length == 1 && BruttoAuftragswerte.Length == 1 && Auftragsrabatte.Count == 0)
			{
				double Brutto = BruttoAuftragswerte[0].Betrag - this.Gesamtauftragsrabatt;
				object[] objData = new object[]{
					"","","","","","","","","","",""};
				objData[3] = DAL.Common.Reports.MLReport.BetragString(Math.Abs(USTPositionen[0].Netto));
				objData[4] = (USTPositionen[0].Netto < 0?"-":"");
				objData[5] = DAL.Common.Reports.MLReport.BetragString(USTPositionen[0].Umsatzsteuer);
				objData[6] = DAL.Common.Reports.MLReport.BetragString(Math.Abs(Brutto - USTPositionen[0].Netto));
				objData[7] = ((Brutto - USTPositionen[0].Netto < 0)?"-":"");
				objData[8] = BruttoAuftragswerte[0].Währung;
				objData[9] = DAL.Common.Reports.MLReport.BetragString(Math.Abs(Brutto));
				objData[10] = (Brutto < 0?"-":"");
				Y = DrawItemsLine(Spalten,objData,DAL.Common.Reports.MLReport.StandardFont,Y);
			}
			else
			{
				// One row per VAT position. When a discount is recorded for it, the pre-discount
				// net is Netto + Rabatt, e.g. 90 + 10 = 100. Its sign is appended inside the same
				// cell as "-" or a space rather than in a sign column.
				foreach(MwStSumme i in USTPositionen)
				{
					object[] objData = new object[]{
										"","","","","","","","","","",""};
					if(Auftragsrabatte.ContainsKey(i))
					{
						double Rabatt = (double) Auftragsrabatte[i];
						double prae = i.Netto + Rabatt;
						objData[0] = ((prae < 0)?Standard_ABRELI.BetragString(Math.Abs(prae))+"-":Standard_ABRELI.BetragString(Math.Abs(prae))+" ");
						objData[1] = Standard_ABRELI.BetragString(Math.Abs(Rabatt));
						objData[2] = (Rabatt < 0)?"-":"";
					}
					objData[3] = Standard_ABRELI.BetragString(Math.Abs(i.Netto));
					objData[4] = (i.Netto < 0?"-":"");
					objData[5] = Standard_ABRELI.BetragString(i.Umsatzsteuer);
					objData[6] = Standard_ABRELI.BetragString(Math.Abs(i.Umsatzsteuerbetrag));
					objData[7] = ((i.Umsatzsteuerbetrag < 0)?"-":"");
					Y = DrawItemsLine(Spalten,objData,DAL.Common.Reports.MLReport.StandardFont,Y);
				}
				// Gross values come after all VAT rows, one row per currency, each reduced by
				// Gesamtauftragsrabatt.
				foreach(BruttoAuftragswert i in BruttoAuftragswerte)
				{
					object[] objData = new object[]{
										"","","","","","","","","","",""};
					objData[8] = i.Währung;
					double Brutto = i.Betrag - this.Gesamtauftragsrabatt;
					objData[9] = Standard_ABRELI.BetragString(Math.Abs(Brutto));
					objData[10] = (Brutto < 0?"-":"");
					Y = DrawItemsLine(Spalten,objData,DAL.Common.Reports.MLReport.StandardFont,Y);
				}
			}
			// The double rule spans only the currency, gross and sign columns; its left edge is
			// the left margin plus the widths of columns 0 to 7.
			float LeftTableBoundary = Margins.Left;
			for(int i=0;i<8;i++)
				LeftTableBoundary += Spalten[i].Width;
			float TableWidth = Spalten[8].Width + Spalten[9].Width + Spalten[10].Width;
			DrawHorizontalLine(LeftTableBoundary,Y,TableWidth);
			Y += (float) 0.5;
			DrawHorizontalLine(LeftTableBoundary,Y,TableWidth);
			Y += (float) 0.5;
			return Y;
		}

		/// <summary>
		/// Draws a row in the report's item columns with Text in the first cell and the magnitude
		/// of the running total in the amount column, with its sign in the column after it.
		/// </summary>
		protected override float DrawÜbertrag(string Text, float Y)
		{
			if(Übertrag == 0 || !MitSumme) return Y;
			object[] Data = new object[]{
							Text,"","","","","","",""};
			Data[6] = DAL.Common.Reports.MLReport.BetragString((Übertrag<0?-Übertrag:Übertrag));
			Data[7] = (Übertrag<0?"-":"");
			return DrawItemsLine(Data, DAL.Common.Reports.MLReport.StandardFont, Y);
		}

		/// <summary>
		/// Draws the subtotal of the current sum position between a single and a double rule.
		/// Returns false when there are no sum positions or when the block plus one further line
		/// would not fit. In that case LastSummedSummenposition stays unchanged, so Print tries
		/// again on the next page.
		/// </summary>
		protected override bool DrawSummenpositionSummierung(ref float CurrY)
		{
			if(SummenpositionsTexte.Count == 0) return false;
			float H = TextHeight(DAL.Common.Reports.MLReport.StandardFont) + 5;
			float H2 = TextHeight(DAL.Common.Reports.MLReport.StandardFont) + 2;
			if(CurrY + H > Margins.Bottom - H2) return false;
			float LeftTableBoundary = Margins.Left;
			// The rules start after columns 0 to 3 and span the widths of columns 5 and 6.
			for(int i=0;i<4;i++)
				LeftTableBoundary += Spalten[i].Width;
			float TableWidth = Spalten[5].Width + Spalten[6].Width;
			DrawHorizontalLine(LeftTableBoundary,CurrY,TableWidth);
			CurrY += (float) 0.5;
			object[] Data = new object[]{
										 "","","","","","","",""};
			double summe = (double) SummenpositionsWerte[AktuelleSummenposition];
			Data[5] = Standard_ABRELI.BetragString(Math.Abs(summe));
			Data[6] = (summe<0?"-":"");
			CurrY = DrawItemsLine(Data,DAL.Common.Reports.MLReport.StandardFont,CurrY,H2);
			DrawHorizontalLine(LeftTableBoundary,CurrY,TableWidth);
			CurrY += (float) 0.5;
			DrawHorizontalLine(LeftTableBoundary,CurrY,TableWidth);
			// Recording the drawn position lets Print move past the "__POS__" row that triggered
			// the subtotal.
			this.LastSummedSummenposition = AktuelleSummenposition;
			return true;
		}

		/// <summary>
		/// Lists every sum position with its value after the items, resumable across pages.
		/// AktuelleZusammenfassungSummenposition is -1 before the list starts, so the heading from
		/// form text 139 is drawn once. Returns true when the page filled up mid-list, and false
		/// when the list is finished or empty.
		/// </summary>
		protected override bool DrawSummenpositionZusammenfassung(ref float CurrY)
		{
			if(SummenpositionsWerte.Count == 0 || AktuelleZusammenfassungSummenposition == SummenpositionsWerte.Count) return false;
			Object[] Data = new Object[]{
											"","","","","","","",""};
			if(AktuelleZusammenfassungSummenposition == -1)
			{
				Data[0] = ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(139, Sprache).Wert.Trim();
				CurrY = DrawItemsLine(Spalten,Data,DAL.Common.Reports.MLReport.StandardFontBig,CurrY);
				this.AktuelleZusammenfassungSummenposition = 0;
			}
			CurrY += 5;
			double wert;
			// Lines are added while another standard line fits above the bottom margin minus 1;
			// the index is kept, so the next page continues where this one stopped.
			while(CurrY + TextHeight(DAL.Common.Reports.MLReport.StandardFont) < Margins.Bottom - 1)
			{
				wert = (double) SummenpositionsWerte[AktuelleZusammenfassungSummenposition];
				Data[0] = (string) SummenpositionsTexte[AktuelleZusammenfassungSummenposition];
				Data[5] = Standard_ABRELI.BetragString(Math.Abs(wert));
				Data[6] = (wert<0?"-":"");
				CurrY = DrawItemsLine(Spalten,Data,DAL.Common.Reports.MLReport.StandardFont,CurrY);
				this.AktuelleZusammenfassungSummenposition ++;
				if(AktuelleZusammenfassungSummenposition == SummenpositionsTexte.Count) return false;
			}
			return true;
		}

		/// <summary>
		/// Returns true to request another page. The row cursor and totals live in fields, so each
		/// call continues from where the previous page stopped.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			bool lastsummedLSR = true;
			if(Pagenumber == 1)
			{
				// Resetting on page 1 makes a second run of the same report start at the first row
				// with empty totals and sum positions.
				this.iIndex = 0;
				Übertrag = 0;
				Zwischensumme = 0;
				this.SummenpositionsTexte = new System.Collections.ArrayList();
				this.SummenpositionsWerte = new System.Collections.ArrayList();
				AktuelleSummenposition = -1;
				this.LastSummedSummenposition = -1;
				this.AktuelleZusammenfassungSummenposition = -1;
				LastLieferscheinnummer = 0;
			}
			float currenty = Margins.Top;
			if(Pagenumber == 1) currenty = DrawReportHeader(currenty);
			else currenty = DrawPageHeader(currenty);
			// For Rechnungsart 2, the Lieferscheine text is printed once on the first page before
			// the items.
			if(PageNumber == 1 && Rechnungsart == 2)
			{
				if(Lieferscheine != "")
				{
					currenty = DrawTextLine(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(146, Sprache).Wert.Trim() + " " + Lieferscheine,DAL.Common.Reports.MLReport.StandardFont,currenty);
					currenty += 5;
				}
			}
			// Spacing between positions is added only when DrawCutItems actually moved Y down.
			float currenty2 = DrawCutItems(DAL.Common.Reports.MLReport.StandardFont,currenty);
			if(currenty2 > currenty) currenty = currenty2+LeerzeilenZwischenPositionen*5;
			currenty += 2 * TextHeight(DAL.Common.Reports.MLReport.StandardFont);
			// Reserves two lines plus 2 at the bottom for the running-total row drawn in the
			// finally block.
			float BottomOfItems = TextHeight(DAL.Common.Reports.MLReport.StandardFont)*2 + 2;
			try
			{
				while(this.iIndex < Positionszeilen.Length)
				{
					Positionszeile zeile = Positionszeilen[iIndex];
					// The index is advanced before returning, so the next page does not hit the
					// same page-break marker again.
					if(zeile.Artikelnummer == "__PAGE__BREAK__")
					{
						++iIndex;
						return true;
					}
					// A "__POS__" row opens a new sum position. If the previous one has no
					// subtotal yet, the subtotal is drawn and the page ends without advancing
					// iIndex. The next page meets the same marker with the counters equal and then
					// opens the new position.
					if(zeile.Artikelnummer == "__POS__")
					{
						if(LastSummedSummenposition != AktuelleSummenposition)
						{
							DrawSummenpositionSummierung(ref currenty);
							return true;
						}
						// Texts and values grow together, so AktuelleSummenposition always indexes
						// the last entry.
						SummenpositionsTexte.Add(zeile.Text);
						SummenpositionsWerte.Add((double) 0);
						AktuelleSummenposition ++;
					}
					// A "__ZWISU__" row shows the amount added since the previous such row.
					// Example: Übertrag 500 and Zwischensumme 200 show 300, and Zwischensumme
					// becomes 500. "Leer" suppresses the quantity cells below.
					if(zeile.Artikelnummer == "__ZWISU__")
					{
						zeile.Preis = 0;
						zeile.Mengeneinheit = "Leer";
						zeile.Positionspreis = Übertrag - Zwischensumme; 
						zeile.Zusatztext = "";
						Zwischensumme += zeile.Positionspreis;
					}
					// Estimates the row height from wrapped text in column 0, one line for each
					// discount row, and the piece lengths in small font.
					float textheight =  TextHeight(zeile.Text, Spalten[0].Width, DAL.Common.Reports.MLReport.StandardFont);
					if(zeile.KonditionenrabattWert != 0 && MitSumme)
						textheight += TextHeight(DAL.Common.Reports.MLReport.StandardFont);
					if(zeile.SonderrabattWert != 0 && MitSumme)
						textheight += TextHeight(DAL.Common.Reports.MLReport.StandardFont);
					if(zeile.Stücklängen!="")
						textheight += TextHeight(zeile.Stücklängen, Spalten[0].Width, DAL.Common.Reports.MLReport.SmallFont);

					// With the cap at 40, a row taller than 40 is started as soon as 40 units
					// remain.
					if(textheight > 40) textheight = 40;

					// When the row does not fit, it is handed to PositionszeileZurücksetzen and
					// the page ends with iIndex unchanged, so the same row is retried on the next
					// page.
					if(currenty + textheight > Margins.Bottom - BottomOfItems) { PositionszeileZurücksetzen(zeile); return true; }
					Object[] ItemData = new Object[]{
														"","","","","","","",""
													};
					// A change of Lieferscheinnummer starts a new group. For Rechnungsart 1 a
					// group header is drawn first, and with Spedition that requires room for six
					// lines plus 10.5.
					if(zeile.Lieferscheinnummer != this.LastLieferscheinnummer)
					{
						if(Rechnungsart == 1)
						{
							if(Spedition)
							{
								float hight = 6*TextHeight(DAL.Common.Reports.MLReport.StandardFont)+10.5f;
								if(currenty + hight > Margins.Bottom - BottomOfItems)
								{
									PositionszeileZurücksetzen(zeile);
									return true;
								}
							}
							currenty = DrawSammelrechnungHeader(zeile.Lieferscheinnummer,zeile.Lieferscheindatum,currenty, ref lastsummedLSR, BottomOfItems);
						}
						// Updated for every Rechnungsart; the fit test is repeated because the
						// group header moved Y.
						LastLieferscheinnummer = zeile.Lieferscheinnummer;
						if(currenty + textheight > Margins.Bottom - BottomOfItems) { PositionszeileZurücksetzen(zeile); return true; }
					}
					string text = zeile.Text;
					// For an Auftragsbestätigung whose date year is after 2000, a second text line
					// is added. It holds Liefertermintext when set, then either the short date or
					// kwText followed by the DateTimeKW string.
					if(this._Belegart == DAL.Konfiguration.Belegart.Auftragsbestätigung)
					{
						if(zeile.Lieferscheindatum.Year > 2000)
						{
							if(LieferdatumalsDatum)
							{
                                if (Liefertermintext != "")
                                {
                                    text += "\n" + Liefertermintext + " " + zeile.Lieferscheindatum.ToShortDateString();
                                }
                                else
                                {
                                    text += "\n" + zeile.Lieferscheindatum.ToShortDateString();
                                }
							}
							else
							{
								DateTimeKW Datum = new DateTimeKW(zeile.Lieferscheindatum);
                                if (Liefertermintext != "")
                                {
                                    text += "\n" + Liefertermintext + " " + this.kwText + Datum.ToString();
                                }
                                else
                                {
                                    text += "\n" + this.kwText + Datum.ToString();
                                }
							}
						}
					}
					ItemData[0] = text;
					// MengenString may end with "-", which is cut off. The sign goes into its own
					// column instead, e.g. -3 becomes "3" and "-".
					if(zeile.Menge != 0 && zeile.Mengeneinheit != "Leer")
					{
						string menge = Standard_ABRELI.MengenString(zeile.Menge,zeile.Nachkommastellen);
						if(menge.EndsWith("-")) menge = menge.Substring(0,menge.Length-1);
						ItemData[1] = menge;
						ItemData[2] = (zeile.Menge < 0?"-":"");
						ItemData[3] = zeile.Mengeneinheit;
					}
					// The price is shown as a magnitude formatted with Verrechnungsmenge, with the
					// sign in the next column.
					if(zeile.Preis != 0)
					{
						ItemData[4] = Standard_ABRELI.PreisString(Math.Abs(zeile.Preis),zeile.Verrechnungsmenge);
						ItemData[5] = (zeile.Preis < 0?"-":"");
					}
					if(zeile.Positionspreis != 0)
					{
						string posp = Standard_ABRELI.BetragString(Math.Abs(zeile.Positionspreis));
						if(posp.EndsWith("-"))
						{
							posp = posp.Substring(0,posp.Length-1);
						}
						ItemData[6] = posp;
						ItemData[7] = (zeile.Positionspreis < 0)?"-":"";
					}
					// The rule above a subtotal row spans the price-sign and amount columns and
					// needs the price columns to exist.
					if(zeile.Artikelnummer == "__ZWISU__" && Spalten.Length > 6)
					{
						float left = Margins.Left;
						for(int i=0;i<5;i++) left += Spalten[i].Width;
						this.DrawHorizontalLine(left,currenty,Spalten[5].Width+Spalten[6].Width);
						currenty ++;
					}
					currenty = DrawItemsLine(ItemData,DAL.Common.Reports.MLReport.StandardFont,currenty,BottomOfItems);
					// Zeroing the amount after drawing keeps the subtotal out of Übertrag, which
					// already contains every row it summarises.
					if(zeile.Artikelnummer == "__ZWISU__") zeile.Positionspreis = 0;
					Übertrag += zeile.Positionspreis;
					if(zeile.Stücklängen != "")
					{
						Object[] Data2 = new Object[]{
														zeile.Stücklängen,"","","","","","",""
													};
						currenty = DrawItemsLine(Data2,DAL.Common.Reports.MLReport.SmallFont,currenty);
					}
					// Discount rows show the percent with the label from form text 141, and the
					// value is subtracted from Übertrag.
					if(zeile.KonditionenrabattWert != 0 && MitSumme)
					{
						Object[] Data2 = new Object[]{
														zeile.Konditionenrabatt.ToString()+"% "+((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(141, Sprache).Wert.Trim(),"","","","","","",""
													};
						Data2[6] = Standard_ABRELI.BetragString(zeile.KonditionenrabattWert);
						// The sign is inverted because the discount is subtracted: a positive
						// value is shown with "-".
						Data2[7] = (zeile.KonditionenrabattWert < 0?"":"-");
						Übertrag -= zeile.KonditionenrabattWert;
						currenty = DrawItemsLine(Data2,DAL.Common.Reports.MLReport.StandardFont,currenty);
					}
					if(zeile.SonderrabattWert != 0 && MitSumme)
					{
						Object[] Data2 = new Object[]{
														zeile.Sonderrabatt.ToString()+"% "+((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(142, Sprache).Wert.Trim(),"","","","","","",""
													};
						Data2[6] = Standard_ABRELI.BetragString(zeile.SonderrabattWert);
						Data2[7] = (zeile.SonderrabattWert < 0?"":"-");
						Übertrag -= zeile.SonderrabattWert;
						currenty = DrawItemsLine(Data2,DAL.Common.Reports.MLReport.StandardFont,currenty);
					}
					// Adds the row's net of both discounts to the current sum position; the last
					// list entry is the same one AktuelleSummenposition points to.
					if(AktuelleSummenposition >= 0)
					{
						double summe = (double) SummenpositionsWerte[AktuelleSummenposition];
						summe += zeile.Positionspreis;
						summe -= zeile.KonditionenrabattWert;
						summe -= zeile.SonderrabattWert;
						SummenpositionsWerte[SummenpositionsWerte.Count-1] = summe;
					}
					// The item cells are cleared so the Zusatztext row carries only text in the
					// first column.
					if(zeile.Zusatztext != "")
					{
						for(int i2=0;i2<ItemData.Length;i2++)
						{
							ItemData[i2] = "";
						}
						ItemData[0] = zeile.Zusatztext;
						currenty = DrawItemsLine(ItemData,DAL.Common.Reports.MLReport.StandardFont,currenty,BottomOfItems);
					}
					// The cursor moves only after the whole row and its extra lines were drawn.
					++iIndex;
					currenty += LeerzeilenZwischenPositionen*5;
				}
				// After the last row, a sum position without a subtotal ends the page first. The
				// next call skips the finished loop and goes on to the summary.
				if(LastSummedSummenposition != AktuelleSummenposition)
				{
					DrawSummenpositionSummierung(ref currenty);
					return true;
				}
			}
			finally
			{
				// The finally block runs on every early return, so each page but the last gets the
				// running total in the reserved bottom area.
				if(PageNumber < PageCount)
					DrawÜbertrag(((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(),Margins.Bottom - BottomOfItems);
			}

			// The summary may itself need pages; the footer's return value then decides whether
			// one more page is requested.
			if(DrawSummenpositionZusammenfassung(ref currenty)) return true;
			return DrawReportFooter(currenty);
		}
	}
}
