/*
 * Lays out a printed order document page by page as a subclass of Standard_ABRELI. InitReport
 * builds the position table columns. Print is called once per page: it draws the report header on
 * page 1 and the page header on every page, then walks Positionszeilen from the shared index
 * iIndex until a page break marker, a full page or a pending group sum ends the page. Running
 * totals (Übertrag, Zwischensumme, per-group sums) live in inherited fields that Print resets on
 * page 1 and carries across later calls, so pages must be requested in order starting at 1. Once
 * every row is printed, group summaries and then the bottom-anchored footer follow; a footer that
 * does not fit sends printing on to another page.
 */
#region Using directives

using System;
using System.Collections;
using System.Data ;
using System.Drawing;
using System.IO ;


using DAL.Auftrag;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Stammdaten;
#endregion

namespace DAL.Auftrag.Reports
{
	public class SELLERO_ABRELI:Standard_ABRELI
	{

        // Die Spaltenanzahl je Positionszeile richtet sich danach, ob Preise ausgewiesen werden
        private const int colAnzahl = 8; 
        private const int colAnzahlOhnePreis = 4; 

		/// <summary>
		/// Logo printing is off unless one of the longer constructors turns it on.
		/// </summary>
		public SELLERO_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker,string Projektschalter):
            base(fd,dsBeleg,_Belegart,Drucker,Projektschalter)
		{
            FirmenLogoDrucken=false;
		}

        /// <summary>
        /// Chains to the base-setup constructor, then applies the caller's logo choice.
        /// </summary>
        public SELLERO_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker,
            string Projektschalter,bool FirmenLogo_drucken)
            :this(fd,dsBeleg,_Belegart,Drucker,Projektschalter)
        {
            this.fd = fd;
            FirmenLogoDrucken=FirmenLogo_drucken;
        }


        /// <summary>
        /// Also decides whether the header Zusatzinfo row labelled with Formulartext 103 is
        /// printed; see DrawReportHeader.
        /// </summary>
        public SELLERO_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker,
            string Projektschalter, bool FirmenLogo_drucken,bool Kundenummer_drucken)
            :this(fd,dsBeleg,_Belegart,Drucker,Projektschalter,FirmenLogo_drucken)
        {
            Kundennummer_andrucken =Kundenummer_drucken;
        }

        /// <summary>
        /// Indices 4 to 7 only exist in the eight-element Spalten array. The method therefore
        /// returns before creating those columns when neither MitPreis nor MitSumme is set, since
        /// writing colPreis into a four-element array would throw.
        /// </summary>
        protected override void InitReport()
        {
            // Indizes für Positionen darf erst gesetzt werden, wenn FirmenDaten zur Verfügung stehen.
            colBezeichnung = 0;
            colMenge = 1;
            colMengeVZ = 2;
            colME = 3;
            colPreis = 4;
            colPreisVZ = 5;
            colBetrag = 6;
            colBetragVZ = 7;

            
            Liefertermintext =fd.Konfigurationen.Formulartext(169,Sprache).Wert.Trim();

            // kwText prefixes the calendar week in offer rows. A trailing space is added only when
            // it is non-empty, so an empty prefix leaves no stray blank.
            kwText=fd.Konfigurationen.Formulartext(180,Sprache).Wert.Trim();
            
			// Spaltenbeschreibung
            if (kwText.Length>0) kwText+=" ";


            Spalten = new Spalte[MitPreis || MitSumme ? colAnzahl : colAnzahlOhnePreis];

			Spalten[colBezeichnung] = new Spalte(
				fd.Konfigurationen.Formulartext(129,Sprache).Wert.Trim(),	// Bezeichnung
				0,		// Breite
                true,	// GrowWidth
				true,	// rauflaufend
                MLReport.sfLeftTrim);

            // PreisAnfangPos selects plain Spalte columns. Otherwise PreisSpalte is used, even for
            // the quantity columns, with the same titles, widths and alignment.
            if (fd.Konfigurationen.PreisAnfangPos.Value)
            {
                Spalten[colMenge] = new Spalte(
                    fd.Konfigurationen.Formulartext(126,Sprache).Wert.Trim(), // Bezeichnung
                    15f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);

                Spalten[colMengeVZ] = new Spalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim);

                Spalten[colME] = new Spalte(
                    fd.Konfigurationen.Formulartext(127,Sprache).Wert.Trim(), // Bezeichnung
                    15f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);
            }
            else
            {
                Spalten[colMenge] = new PreisSpalte(
                    fd.Konfigurationen.Formulartext(126,Sprache).Wert.Trim(), // Bezeichnung
                    15f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);

                Spalten[colMengeVZ] = new PreisSpalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim);


                Spalten[colME] = new PreisSpalte(
                    fd.Konfigurationen.Formulartext(127,Sprache).Wert.Trim(), // Bezeichnung
                    15f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);

            }
            if (!MitPreis && !MitSumme) return;

            // Price and amount are 20 units wide, and each sign column is 2 units wide. A signed
            // price like -12.50 therefore prints as 12.50 with a '-' in the narrow column to its
            // right.
            if (fd.Konfigurationen.PreisAnfangPos.Value)
            {
                Spalten[colPreis] = new Spalte(
                    fd.Konfigurationen.Formulartext(130,Sprache).Wert.Trim(), // Bezeichnung
                    20f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);

                Spalten[colPreisVZ] = new Spalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim);


                Spalten[colBetrag] = new Spalte(
                    fd.Konfigurationen.Formulartext(131,Sprache).Wert.Trim(), // Bezeichnung
                    20f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight);

                Spalten[colBetragVZ] = new Spalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim);
            }else
            {
                Spalten[colPreis] = new PreisSpalte(
                    fd.Konfigurationen.Formulartext(130,Sprache).Wert.Trim(), // Bezeichnung
                    20f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight,
                    false); // Kostenrechnungsdezimalstellen für Preis

                Spalten[colPreisVZ] = new PreisSpalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim,false);

                Spalten[colBetrag] = new PreisSpalte(
                    fd.Konfigurationen.Formulartext(131,Sprache).Wert.Trim(), // Bezeichnung
                    20f,  // Breite
                    false, // GrowWidth
                    MLReport.sfRight,false); // Kostenrechnungsdezimalstellen für Preis

                Spalten[colBetragVZ] = new PreisSpalte(
                    "", // Bezeichnung
                    2f,  // Breite
                    false, // GrowWidth
                    MLReport.sfLeftTrim,false);
            }
        }

        /// <summary>
        /// Returns the Y at which page 1 continues. The recipient address is anchored so its last
        /// line ends at FensterkuvertMarginY, and the forwarder block, UID line and Zusatzinfos are
        /// placed relative to that margin.
        /// </summary>
        protected override float DrawReportHeader(float Y)
        {
           
            if(FirmenLogoDrucken)
            {
                // An empty or missing logo file is skipped, so the header still prints.
                if (fd.FirmenLogoDatei!="" && File.Exists(fd.FirmenLogoDatei))
                {
                    DrawLogo((Image)new Bitmap(fd.FirmenLogoDatei));
                }
            }

            // This height is subtracted from the margin so the address ends at
            // FensterkuvertMarginY. For example, with a margin of 200 and a 48-high address, the
            // address starts at 152.
            float currentYPosition = TextHeight(Anschrift, StandardFontBig);

            // size textheight
            float _fensterkuvertMarginY = (float)this.FensterkuvertMarginY;
            float _fensterkuvertMarginX = (float)this.FensterkuvertMarginX;

            string Textblock = "";
            string speditionsAnschrift = "";

            // For a delivery note with Spedition, the forwarder's address is stacked above the
            // recipient address with a 15-unit gap and a bold label line above it. Otherwise, only
            // an optional UID line sits directly above the address.
            if (Spedition && _Belegart == Belegart.Lieferschein)
            {
                speditionsAnschrift = Kopfzeile.SetupAnschrift(fd, "",
                    SpeditionsKopfDatenItem.Anrede,
                    SpeditionsKopfDatenItem.Zuname,
                    SpeditionsKopfDatenItem.Vorname,
                    SpeditionsKopfDatenItem.Name2,
                    SpeditionsKopfDatenItem.Name3,
                    SpeditionsKopfDatenItem.Strasse,
                    SpeditionsKopfDatenItem.Land,
                    SpeditionsKopfDatenItem.PLZ,
                    SpeditionsKopfDatenItem.Ort,
                    Sprache);

                if (speditionsAnschrift.Length > 0)
                {
                    float speditionsAnschriftHöhe = TextHeight(speditionsAnschrift, StandardFontBig);

                    // The forwarder label is upper-cased when the invoice address equals the
                    // forwarder address. The recipient label below is upper-cased when Adresse is
                    // empty.
                    if (Adresse == speditionsAnschrift)
                    {
                        DrawTextLine(fd.Konfigurationen.Formulartext(189,Sprache).Wert.Trim().ToUpper(), StandardFontBold, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - speditionsAnschriftHöhe - TextHeight("U", StandardFontBold)-15);
                    }
                    else
                    {
                        DrawTextLine(fd.Konfigurationen.Formulartext(189,Sprache).Wert.Trim(), StandardFontBold, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - speditionsAnschriftHöhe - TextHeight("U", StandardFontBold)-15);
                    }

                    DrawTextBlock(speditionsAnschrift, StandardFontBig, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - speditionsAnschriftHöhe - 15,90,0,ref Textblock);
                }

                if (Adresse.Length == 0)
                {
                    DrawTextLine(fd.Konfigurationen.Formulartext(190,Sprache).Wert.Trim().ToUpper(), StandardFontBold, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - TextHeight("U", StandardFontBold));
                }
                else
                {
                    DrawTextLine(fd.Konfigurationen.Formulartext(190,Sprache).Wert.Trim(), StandardFontBold, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - TextHeight("U", StandardFontBold));
                }
            }
            else
            {
                // Drawn 5 units above the address in SmallFont. Trim drops the separator space
                // when the label text is empty.
                if (UIDNummerAnschrift != "")
                    DrawTextLine((fd.Konfigurationen.Formulartext(125,Sprache).Wert.Trim() + " " + UIDNummerAnschrift).Trim(), SmallFont, _fensterkuvertMarginX, _fensterkuvertMarginY - currentYPosition - TextHeight("U", SmallFont) - 5);
            }

            DrawTextBlock(Anschrift, StandardFontBig, _fensterkuvertMarginX, _fensterkuvertMarginY-currentYPosition,90,0,ref Textblock);
            


            // Zusatzinfos are stacked so the last row ends at the envelope margin. For example, 5
            // rows of height 12 under a margin of 200 start at 140; rows as tall as the margin or
            // taller start at 0 instead.
            float Ypos = TextHeight(StandardFont) * Zusatzinfos.Length;
			
            Ypos=((Ypos<_fensterkuvertMarginY)?_fensterkuvertMarginY-Ypos:0);
			
            float maxZus=0;
            float maxWert=0;
            foreach (Zusatzinfo z in Zusatzinfos)
            {
                maxZus=System.Math.Max(maxZus,TextWidth(z.Bezeichnung,StandardFont));
                maxWert=System.Math.Max(maxWert,TextWidth(z.Wert,StandardFont));
            }
            // Values are right-aligned in a column 3 units wider than the widest value, ending at
            // Margins.Right. Labels start maxZus further left, so the widest label meets the value
            // column.
            maxWert +=3;
			
            float posX=Margins.Right-maxWert;			
            float ZusPosX =posX-maxZus;			
			
            foreach (Zusatzinfo Z in Zusatzinfos)
            {
                // A row is skipped only when its label equals Formulartext 103 and
                // Kundennummer_andrucken is false. Only the value call advances Ypos, so label and
                // value share one line.
                if ((Z.Bezeichnung != fd.Konfigurationen.Formulartext(103,Sprache).Wert.Trim()) || 
                    (Z.Bezeichnung == fd.Konfigurationen.Formulartext(103,Sprache).Wert.Trim() && Kundennummer_andrucken))
                {
                    DrawTextLine(Z.Bezeichnung,StandardFont,ZusPosX,Ypos);
                    Ypos=DrawTextLine(Z.Wert,StandardFont,posX,Ypos,maxWert,MLReport.sfRight);
                }
            }
            string pageString = "";
            float pageStringHeight;

			// Content resumes below whichever is lower: the envelope margin or the last Zusatzinfo
			// row.
			Y= System.Math.Max(_fensterkuvertMarginY,Ypos);
			// Überschrift drucken
            
            Y+=(float)AbstandVorÜberschrift;

			Y=this.DrawTextLine(Überschrift, ÜberschriftFont, Y, MLReport.sfCenter);

			// The page number is always 1 here because this header is only drawn on page 1. It is
			// right-aligned ending at the heading's bottom, and only when there are several pages.
			pageString = fd.Konfigurationen.Formulartext(132,Sprache).Wert.Trim()+ " 1 " + fd.Konfigurationen.Formulartext(133,Sprache).Wert.Trim()+" "+PageCount.ToString();
			pageStringHeight = TextHeight(pageString ,StandardFont);
			
			if (PageCount>1) DrawTextLine(
				pageString,
				StandardFont,Y-pageStringHeight, MLReport.sfRight);		


			// When no copy mark is printed, the same height is still skipped, so the rest of the
			// header sits in the same place on original and copy.
			if (Kopie_andrucken && Kopie ) Y=this.DrawTextLine(fd.Konfigurationen.Formulartext(134,Sprache).Wert.Trim(), StandardFontBold, Y, MLReport.sfRight); else Y+=TextHeight(fd.Konfigurationen.Formulartext(134,Sprache).Wert.Trim(),StandardFontBold);

			Y+=5;

            // The address text is indented past its label plus 5 units, so label and address start
            // on the same line.
            if (!Spedition && Adressbezeichnung != "" && Adresse != "")
            {
                float w = TextWidth(Adressbezeichnung, StandardFont);
                // Adresse + Adressbezeichnung
                DrawTextLine(Adressbezeichnung, StandardFont, Y);
                Y = DrawTextBlock(Adresse, StandardFont, Margins.Left + w + 5, Y, ref Textblock);
                Y += 5;
            }



            if (Einleitungstext.Trim()!="")
            {
                Y=DrawTextBlock(Einleitungstext.Trim(),StandardFont,Margins.Left,Y,ref Textblock);
                Y+=5;
            }
			
			return Y;	// Ausgabeposition wird retourniert

        }


        /// <summary>
        /// Returns true without drawing anything when the footer does not fit below Y; Print passes
        /// that on, so the footer moves to the next page. Otherwise the whole height is summed
        /// first and drawing starts at Margins.Bottom minus that sum, keeping the footer flush with
        /// the bottom margin.
        /// </summary>
        protected override bool DrawReportFooter(float Y)
        {

            float Footerhöhe = 0;

            if(FirmenLogoDrucken)
            {
                if (fd.FirmenLogo2Datei!="" && File.Exists(fd.FirmenLogo2Datei))
                {
                    Footerhöhe = this.DrawFooterLogo((Image)new Bitmap(fd.FirmenLogo2Datei));
                }
            }

            Y=Y+ 5;

            float totalDetailheight=Footerhöhe;

            string Gewicht="";
            // Rounding happens before the zero test, so a total of 0.004 prints no weight line. A
            // total of 1234.567 prints as 1,234.57 kg under an English culture.
            TotalGewicht=System.Math.Round(TotalGewicht,2);
            if (TotalGewicht!=0.0 && Gewichtandrucken)
            {
                Gewicht = (fd.Konfigurationen.Formulartext(175,Sprache).Wert.Trim()
                    +" "+ TotalGewicht.ToString("###,###,##0.00")+" kg").Trim();
                totalDetailheight+=TextHeight(Gewicht,StandardFont);
            }

            if (MitSumme) 
            {
                // Counts lines reserved for the totals block. There is one subtotal line, plus one
                // more when there is a single VAT rate, no order discounts and a single gross
                // value; otherwise one per VAT position and one per gross value. For example, two
                // VAT rates and one gross value give 1+2+1 = 4 lines.
                int iAnz=1; // Zwischensumme
				
                if ((USTPositionen.Length==1)&&(Auftragsrabatte.Count==0)&&(BruttoAuftragswerte.Length==1)) iAnz++;
                else
                {
                    iAnz+=USTPositionen.Length; 
                    iAnz+=BruttoAuftragswerte.Length; 
                }
                // This test matches the one used when drawing below, so the reserved height and
                // the drawn lines agree.
                if ((USTBetrag==0.0) && (USTBefreiungstext!="") && ( _Belegart!=Belegart.Lieferschein) 
                    && ( _Belegart!=Belegart.Rechnung)  )
                    iAnz++;  // USTBefreiungstext

                totalDetailheight+=TextHeight(StandardFont)*iAnz+10;
            }

            // Both texts are measured wrapped to the full printable width, and room for
            // Firmenheight stays reserved below the Zusatztext.
            float Zusatztextheight = TextHeight(Zusatztext, Margins.Width, SmallFont);
            float Firmenheight = TextHeight(Lizenznehmer, Margins.Width, StandardFont);

            totalDetailheight+=Zusatztextheight+Firmenheight;

            if (Werbetext!="") totalDetailheight+=TextHeight(Werbetext, Margins.Width, StandardFont)+5;

            // Reserves one line per product group total, plus a 5-unit gap when there is at least
            // one.
            totalDetailheight+=(WarengruppenSummierungen.Count*TextHeight(StandardFont));

            if (WarengruppenSummierungen.Count>0) totalDetailheight+=5;

            string remainingText = null;



            if (Y+totalDetailheight>Margins.Bottom)
                return true;


            // For example, with a bottom margin of 800 and a footer 120 high, drawing starts at
            // 680.
            Y=Margins.Bottom-totalDetailheight; 

            DrawWarengruppenZusammenfassung(ref Y);

            if (Gewicht!="") Y = DrawTextLine(Gewicht, StandardFont, Y);

            if (Werbetext!="")
            {
                Y = DrawTextBlock(Werbetext, StandardFont, Y,ref remainingText);
                Y=Y+5;
            }

            if (barverkauf)
            {
                Y=DrawTextLine(BetragDankendErhalten,DAL.Common.Reports.MLReport.StandardFont,Y);

            }

            if (MitSumme)
            {
                if ((USTBetrag==0.0) && (USTBefreiungstext!="") 
                    && ( _Belegart!=Belegart.Lieferschein) && ( _Belegart!=Belegart.Rechnung)  )
                    Y=DrawTextLine(USTBefreiungstext,StandardFont,Y);

                // Y is not updated from this call; the Zusatztext position is recomputed from the
                // bottom margin next.
                DrawAuftrassummen(Y);
                
            }

			// Der Fußzeilentext soll über der Lizenznehmerzeile stehen
            Y= Margins.Bottom-Zusatztextheight-Firmenheight-Footerhöhe;
            // Placed above both the logo height and the Firmenheight band, measured up from the
            // bottom margin.
            Y=DrawTextBlock(Zusatztext,SmallFont,Y,ref remainingText);
            Y= Margins.Bottom-Firmenheight;
			
            return false;

        }
        /// <summary>
        /// Draws one page. Returning true ends this page with more to follow; false ends the
        /// document. A row that does not fit is not consumed, because iIndex only advances after
        /// the row has been fully drawn.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            bool printheader = true;
            float Y;


            // neue Seite oben beginnen
            if (Pagenumber==1) 
            {
                // Page 1 resets all cross-page state, and later pages continue from the values
                // left by the previous call. A value of -1 means no group has been opened or
                // summed yet.
                iIndex=0; 
                Übertrag=0.0;
                SummenpositionsTexte=new ArrayList();
                SummenpositionsWerte=new ArrayList();
                AktuelleSummenposition=-1;
                LastSummedSummenposition=-1;
                AktuelleZusammenfassungSummenposition=-1;
                Zwischensumme=0.0;
                LastLieferscheinnummer=0;
            }

            Y = Margins.Top;
            if (Pagenumber==1) 
            {
                Y = DrawReportHeader(Y);
            }

            // Seitenkopf
            Y = DrawPageHeader(Y);

            if (base.PageNumber==1)
            {
                // Rechnungsart 2 lists all delivery note numbers in one line on page 1.
                // Rechnungsart 1 instead prints a header for each delivery note within the rows.
                if (Rechnungsart==2)
                {
                    if (Lieferscheine!="")
                    {
                        Y=DrawTextLine(fd.Konfigurationen.Formulartext(146,Sprache).Wert.Trim()+Lieferscheine,StandardFont,Y);
                        Y+=5;
                    }
                }
            }
            // Schneidpositionen: --------------------- Schnitt   ---------------------

            float newY = DrawCutItems(StandardFont, Y);
            // Extra spacing is added only when cut items actually moved Y.
            if (newY > Y)
                Y = newY + (LeerzeilenZwischenPositionen * 5);


			
            // Two lines plus 2 units are kept free at the bottom of every page. The fit checks
            // stop above this band, and the carry-over line in the finally block is drawn into it.
            float BezeichnungZeilenhöhe = TextHeight(StandardFont)*2+2;

            try
            {
                while (iIndex < this.Positionszeilen.Length)
                {

                    Positionszeile PZ = Positionszeilen[iIndex];

                    // A page break marker is consumed and ends the page without being drawn.
                    if (PZ.Artikelnummer == "__PAGE__BREAK__")
                    {
                        iIndex++;
                        return true;
                    }
                    
                    if (PZ.Artikelnummer=="__POS__") // Summenposition
                    {
                        // When a group's sum is still pending, it is printed and the page ends.
                        // iIndex is not advanced, so this marker is read again on the next call.
                        // Both counters start at -1, so the first marker opens a group directly.
                        if (LastSummedSummenposition != AktuelleSummenposition)
                        {
                            DrawSummenpositionSummierung(ref Y);
                            return true;
                        }

                        SummenpositionsTexte.Add(PZ.Text);
                        SummenpositionsWerte.Add((double)0);
                        AktuelleSummenposition++;
                    }

                    if (PZ.Artikelnummer=="__ZWISU__") // Zwischensumme
                    {
                        // A subtotal row shows the amount since the last subtotal. With Übertrag
                        // 150 and Zwischensumme 100 it prints 50, and Zwischensumme becomes 150.
                        // Mengeneinheit 'Leer' keeps the quantity cells empty.
                        PZ.Preis=0;
                        PZ.Mengeneinheit="Leer";
                        PZ.Positionspreis=Übertrag-Zwischensumme;
                        PZ.Zusatztext="";
                        Zwischensumme+=PZ.Positionspreis;
                    }

                    // Estimated row height is the wrapped text, plus one line for each discount or
                    // tax row that follows, plus the wrapped Stücklängen; it is capped at 40
                    // below.
                    float Y1 = (TextHeight(PZ.Text,Spalten[colBezeichnung].Width, StandardFont)
                        +((PZ.KonditionenrabattWert!=0 && MitSumme)?TextHeight(StandardFont):0)
                        +((PZ.SonderrabattWert!=0 && MitSumme)?TextHeight(StandardFont):0)
                        +((PZ.BiersteuerWert!=0 && MitSumme)?TextHeight(StandardFont):0)
                        +((PZ.Stücklängen!="")?TextHeight(PZ.Stücklängen,Spalten[colBezeichnung].Width, SmallFont):0));

                    if (Y1>40) Y1=40;
			
                    // A row that does not fit is reset and left for the next page.
                    if (Y+Y1>Margins.Bottom-BezeichnungZeilenhöhe) { PositionszeileZurücksetzen(PZ); return true; }

                    object[] Daten = {"", "", "", "", "", "", "", ""};

                    // Runs on each change of delivery note number; LastLieferscheinnummer starts
                    // at 0 on page 1.
                    if (PZ.Lieferscheinnummer!=LastLieferscheinnummer)
                    {
                        if (Rechnungsart==1)	// jeder Lieferschein will einzeln verrechnent werden
                        {
                            if (Spedition)
                            {
                                // With Spedition, the delivery note header needs six lines plus 3
                                // × 3.5 units. If that plus the bottom band does not fit, the row
                                // moves to the next page.
                                float requiredHeight=6*TextHeight(StandardFont) + 3*(0.5f+3);

                                if (Y+requiredHeight>Margins.Bottom-BezeichnungZeilenhöhe) { PositionszeileZurücksetzen(PZ); return true; }
                            }

                            Y=DrawSammelrechnungHeader(PZ.Lieferscheinnummer, PZ.Lieferscheindatum,Y,ref printheader,BezeichnungZeilenhöhe);		
                        }
				
                        LastLieferscheinnummer=PZ.Lieferscheinnummer;
                        // Checked again because the delivery note header has moved Y down.
                        if (Y+Y1>Margins.Bottom-BezeichnungZeilenhöhe) { PositionszeileZurücksetzen(PZ); return true; }
                    }

                    string PZText = PZ.Text ;

                    if (_Belegart == Belegart.Angebot)
                    {
                        // Only dates after the year 2000 are appended, so an unset DateTime adds
                        // nothing. The date goes on a new line, either as a short date or, when
                        // LieferdatumalsDatum is false, as a calendar week after kwText.
                        if (PZ.Lieferscheindatum.Year>2000)
                        {
                            if (LieferdatumalsDatum)
                            {
                                if (Liefertermintext != "") 
                                {
                                    PZText+="\n"+Liefertermintext+" "+PZ.Lieferscheindatum.ToShortDateString(); 
                                }else 
                                {
                                    PZText+="\n"+PZ.Lieferscheindatum.ToShortDateString();
                                }
                            }
                            else
                            {
                                DateTimeKW kw = new DateTimeKW(PZ.Lieferscheindatum);
                                if (Liefertermintext != "") 
                                {
                                    PZText+="\n"+Liefertermintext+" "+kwText+kw.ToString();
                                }else 
                                {
                                    PZText+="\n"+kwText+kw.ToString();
                                }
                            }
                        }
                    }


                    Daten[colBezeichnung]= PZText;

                    // Values are written without sign, and the sign goes in its own narrow column:
                    // a quantity of -3 shows as 3 followed by '-'. Zero values leave their cells
                    // empty.
                    if (PZ.Menge!=0.0 && PZ.Mengeneinheit!="Leer")
                    {
                        Daten[colMenge] = MengenString((Math.Abs(PZ.Menge)),PZ.Nachkommastellen);
                        Daten[colMengeVZ] = PZ.Menge<0?"-":"";
                        Daten[colME] = PZ.Mengeneinheit;
                    }
                    if (MitPreis && PZ.Preis!=0)
                    {
                        Daten[colPreis]=PreisString((Math.Abs(PZ.Preis)),PZ.Verrechnungsmenge);
                        Daten[colPreisVZ] = PZ.Preis<0?"-":"";
                    }

                    if (MitSumme && PZ.Positionspreis!=0)
                    {
                        Daten[colBetrag]=BetragString(Math.Abs(PZ.Positionspreis));
                        Daten[colBetragVZ] = PZ.Positionspreis<0?"-":"";
                    }
                    // A rule over the amount and its sign column marks the subtotal. x is the
                    // summed width of all columns left of colBetrag.
                    if (PZ.Artikelnummer=="__ZWISU__" && (MitPreis || MitSumme))
                    {
                        float x=Margins.Left;
                        for(int ix=0;ix<colBetrag;ix++)  x+=Spalten[ix].Width;
                        DrawHorizontalLine(x,Y,Spalten[colBetrag].Width+Spalten[colBetragVZ].Width);
                        Y++;
                    }
				
                    Y = DrawItemsLine(Daten,StandardFont,Y,BezeichnungZeilenhöhe);

                    // Cleared after drawing so the subtotal is neither added to Übertrag again nor
                    // counted in the group sum below.
                    if (PZ.Artikelnummer=="__ZWISU__") PZ.Positionspreis=0;

                    Übertrag+=PZ.Positionspreis;

                    if (PZ.Stücklängen!="")
                    {
                        object[] Daten1 = {"", "", "", "", "", "", "", ""};
                        Daten1[colBezeichnung]=PZ.Stücklängen;
                        Y = DrawItemsLine(Daten1,SmallFont,Y);
                    }

                    if ((PZ.KonditionenrabattWert!=0) && MitSumme)
                    {
                        object[] Daten1 = {"", "", "", "", "", "", "", ""};
                        Daten1[colBezeichnung]=PZ.Konditionenrabatt.ToString()+"% "+fd.Konfigurationen.Formulartext(141,Sprache).Wert.Trim();
                        Daten1[colBetrag]=BetragString(PZ.KonditionenrabattWert);
                        // The sign is inverted here: a positive discount prints with '-' because
                        // it is taken off Übertrag.
                        Daten1[colBetragVZ] = PZ.KonditionenrabattWert<0?"":"-";
                        Übertrag-=PZ.KonditionenrabattWert;
                        Y = DrawItemsLine(Daten1,StandardFont,Y);
                    }

                    if ((PZ.SonderrabattWert!=0) && MitSumme)
                    {
                        object[] Daten1 = {"", "", "", "", "", "", "", ""};
                        Daten1[colBezeichnung]=PZ.Sonderrabatt.ToString()+"% "+fd.Konfigurationen.Formulartext(142,Sprache).Wert.Trim();
                        Daten1[colBetrag]=BetragString(PZ.SonderrabattWert);
                        Daten1[colBetragVZ] = PZ.SonderrabattWert<0?"":"-";
                        Übertrag-=PZ.SonderrabattWert;
                        Y = DrawItemsLine(Daten1,StandardFont,Y);
                    }

                    if ((PZ.BiersteuerWert!=0) && MitSumme)
                    {
                        object[] Daten1 = {"", "", "", "", "", "", "", ""};
                        Daten1[colBezeichnung]="+ "+fd.Konfigurationen.Formulartext(143,Sprache).Wert.Trim();
                        Daten1[colBetrag]=BetragString(PZ.BiersteuerWert);
                        // Beer tax is added to Übertrag, so its sign prints unchanged.
                        Daten1[colBetragVZ] = PZ.BiersteuerWert<0?"-":"";
                        Übertrag+=PZ.BiersteuerWert;
                        Y = DrawItemsLine(Daten1,StandardFont,Y);
                    }

                    // Adds the row's net effect to the open group. The last list element is the
                    // current group, because each marker appends one entry and increments the
                    // counter together.
                    if (AktuelleSummenposition >=0)
                    {
                        double summenpositionswert=(double)SummenpositionsWerte[AktuelleSummenposition];
                        summenpositionswert+=PZ.Positionspreis;
                        summenpositionswert-=PZ.KonditionenrabattWert;
                        summenpositionswert-=PZ.SonderrabattWert;
                        summenpositionswert+=PZ.BiersteuerWert;
                        SummenpositionsWerte[SummenpositionsWerte.Count-1]=summenpositionswert;
                    }

                    // Löschen Daten
                    for(int i=0;i<Daten.Length;i++)
                    {
                        Daten[i]="";
                    }

				
                    // The Zusatztext is drawn as an extra row with every other cell cleared.
                    Daten[colBezeichnung]=PZ.Zusatztext;
                    Y = DrawItemsLine(Daten,StandardFont,Y,BezeichnungZeilenhöhe);

                    iIndex++;

                    Y = Y + (LeerzeilenZwischenPositionen * 5);

                }

                // After the last row, a pending group sum is printed and another page is
                // requested, so the summaries below start on a later call.
                if (LastSummedSummenposition != AktuelleSummenposition)
                {
                    DrawSummenpositionSummierung(ref Y);
                    return true;
                }
            }
            finally
            {
                // Runs on every exit from the loop, including mid-page breaks. Each page before
                // the last gets a carry-over line inside the reserved bottom band.
                if (base.PageNumber<PageCount) DrawÜbertrag(fd.Konfigurationen.Formulartext(144,Sprache).Wert.Trim(), Margins.Bottom-BezeichnungZeilenhöhe);
            }
            
            // The group summary and the footer may each need a further page; both signal this by
            // returning true.
            if (DrawSummenpositionZusammenfassung(ref Y)) return true;


            return DrawReportFooter(Y);


        }

		


	}
}
