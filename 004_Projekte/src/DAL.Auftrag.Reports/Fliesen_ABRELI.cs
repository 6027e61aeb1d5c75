/*
 * Prints the position table of a business document page by page on top of Standard_ABRELI, with
 * either price and amount columns or packaging columns. InitReport runs first and fixes the column
 * indices and the Spalten array that Print fills. Print is called once per page and resets its
 * running state only on page 1. It then walks Positionszeilen from iIndex and returns true
 * whenever a row does not fit or a group total or page break ends the page. The carry-over
 * Übertrag, the subtotal base and the group totals live in base fields that persist between these
 * calls.
 */
namespace DAL.Auftrag.Reports
{
    using System;
    using System.Collections;
    using System.Data;
    using DAL.Common.Reports;
    using DAL.Stammdaten;
    using DAL.Firmendaten;
    using DAL.Konfiguration;

    /// <summary>
    /// Reuses the layout and drawing helpers of Standard_ABRELI and overrides only the column setup
    /// and the per-page position loop.
    /// </summary>
    public class Fliesen_ABRELI : Standard_ABRELI
    {
        /// <summary>
        /// Both widths are 10, so the array always has ten slots and the price and packaging
        /// layouts share indices 6 to 9.
        /// </summary>
        private const int colAnzahl = 10;
        private const int colAnzahlOhnePreis = 10;

        public Fliesen_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter) :
            base(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
        {

        }

        /// <summary>
        /// Runs the five-argument constructor first, so the logo flag is set after the base has
        /// been built.
        /// </summary>
        public Fliesen_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken) :
            this(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
        {
            FirmenLogoDrucken = Firmenlogo_drucken;
        }

        /// <summary>
        /// Chains through the logo constructor, so both flags are applied in order after base
        /// construction.
        /// </summary>
        public Fliesen_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken, bool Kundennummer_drucken) :
            this(fd, dsBeleg, _Belegart, Drucker, Projektschalter, Firmenlogo_drucken)
        {
            Kundennummer_andrucken = Kundennummer_drucken;
        }



        protected override void InitReport()
        {
            // Quantity, sign, unit, article, filler and description take 0 to 5. Price, price
            // sign, amount and amount sign take 6 to 9.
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
            // The packaging columns reuse indices 6 to 9. This works only because InitReport
            // creates either the price columns or the packaging columns, never both.
            colVPMenge = 6;
            colVPMengeVZ = 7;
            colVPME = 8;
            colVPMengeFaktor = 9;


            Liefertermintext = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();

            // A non-empty week prefix gets a trailing space so that it joins the week value in
            // Print without extra handling.
            kwText = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();
            if (kwText.Length > 0)
                kwText += " ";

            // Packing slips never show prices or sums. This must run before the array size and the
            // column branch below read these flags.
            if (this._Belegart == Belegart.Packzettel)
            {
                base.MitPreis = false;
                base.MitSumme = false;
            }

            // Because both constants are equal, the array always has ten slots, whether prices are
            // shown or not.
            base.Spalten = new Spalte[(base.MitPreis || base.MitSumme) ? Fliesen_ABRELI.colAnzahl : Fliesen_ABRELI.colAnzahlOhnePreis];
            Spalten[colArtikel] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(128, Sprache).Wert.Trim(), 15f, false, MLReport.sfRight);
            // Narrow unlabelled column of width 2 placed after the article number. The other
            // two-wide columns hold the sign of the value to their left.
            Spalten[colARTPH] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
            // Width 0 with the extra true flag is the only column set up this way, so the
            // description presumably takes the width left over, and text heights in Print are
            // measured against it.
            Spalten[colBezeichnung] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(), 0f, true, true, MLReport.sfLeftTrim);
            Spalten[colMenge] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(), 15f, false, MLReport.sfRight);
            Spalten[colMengeVZ] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
            Spalten[colME] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(), 15f, false, MLReport.sfRight);
            // Without prices or sums, slots 6 to 9 hold packaging quantity, its sign, packaging
            // unit and the packaging factor.
            if (!base.MitPreis && !base.MitSumme)
            {
                Spalten[colVPMenge] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(163, Sprache).Wert.Trim(), 20f, false, MLReport.sfRight);
                Spalten[colVPMengeVZ] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
                Spalten[colVPME] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(164, Sprache).Wert.Trim(), 20f, false, MLReport.sfLeftTrim);
                Spalten[colVPMengeFaktor] = new Spalte("", 20f, false, MLReport.sfRight);
            }
            else
            {
                // The configuration flag picks plain Spalte objects or PreisSpalte objects with an
                // extra false argument for the four price and amount columns.
                if (((FirmenStammdaten)fd).Konfigurationen.PreisAnfangPos.Value == true)
                {
                    Spalten[colPreis] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20f, false, MLReport.sfRight);
                    Spalten[colPreisVZ] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
                    Spalten[colBetrag] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20f, false, MLReport.sfRight);
                    Spalten[colBetragVZ] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
                }
                else
                {
                    Spalten[colPreis] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20f, false, MLReport.sfRight, false);
                    Spalten[colPreisVZ] = new PreisSpalte("", 2f, false, MLReport.sfLeftTrim, false);
                    Spalten[colBetrag] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20f, false, MLReport.sfRight, false);
                    Spalten[colBetragVZ] = new PreisSpalte("", 2f, false, MLReport.sfLeftTrim, false);
                }
            }


        }

        /// <summary>
        /// Returning true ends the current page. iIndex keeps the row where printing resumes, and
        /// the running totals stay as they are for the next call.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            Double d;
            bool EndeSeite = true;
            // Running totals and group lists are reset only when page 1 is printed, so they carry
            // across all later pages of one run.
            if (Pagenumber == 1)
            {
                iIndex = 0;
                Übertrag = 0;
                Zwischensumme = 0;
                SummenpositionsTexte = new System.Collections.ArrayList();
                SummenpositionsWerte = new System.Collections.ArrayList();
                // Both group indices start at -1, meaning no group is open. The first __POS__ row
                // therefore finds them equal and opens group 0.
                AktuelleSummenposition = -1;
                LastSummedSummenposition = -1;
                AktuelleZusammenfassungSummenposition = -1;
                LastLieferscheinnummer = 0;
            }


            float Y = Margins.Top;//Aktuelle Zeilenposition
            if (Pagenumber == 1)
            {
                Y = DrawReportHeader(Y);
            }

            Y = DrawPageHeader(Y);
            // If cut items were drawn, the position moved, and the usual gap between positions is
            // added after them.
            float Yn = base.DrawCutItems(MLReport.StandardFont, Y);
            if (Yn > Y)
                Y = Yn + this.LeerzeilenZwischenPositionen * 5;

            // Two lines plus 2 units are reserved at the bottom. Every fit check keeps this space
            // free, and the finally block draws the carry-over line there.
            float EndHeight = TextHeight(MLReport.StandardFont) * 2 + 2;
            try
            {
                if (base.PageNumber == 1)
                {
                    // The list of delivery notes for a monthly invoice appears only on the first
                    // page, and only when that list is not empty.
                    if (Rechnungsart == (int)DAL.Auftragsbearbeitung.Rechnungsart.Monatsrechnung)
                    {
                        if (this.Lieferscheine != "")
                        {
                            Y = DrawMonatsrechnung(Lieferscheine, Y);
                        }
                    }
                }

                while (iIndex < Positionszeilen.Length)
                {
                    Positionszeile pz = Positionszeilen[iIndex];

                    // A page-break marker is consumed before returning, so printing resumes with
                    // the following row.
                    if (pz.Artikelnummer == "__PAGE__BREAK__")
                    {
                        iIndex++;
                        return true;
                    }
                    if (pz.Artikelnummer == "__POS__")
                    {
                        // A new group heading first closes the previous group by drawing its total
                        // and ending the page. iIndex is not advanced, so this heading row is read
                        // again on the next call.
                        if (LastSummedSummenposition != AktuelleSummenposition)
                        {
                            DrawSummenpositionSummierung(ref Y);
                            return true;
                        }
                        else
                        {
                            // Opens a new group with a zero total. The list position and
                            // AktuelleSummenposition grow together, which keeps Count - 1 equal to
                            // the current index.
                            SummenpositionsTexte.Add(pz.Text);
                            SummenpositionsWerte.Add((double)0);
                            AktuelleSummenposition++;
                        }
                    }

                    if (pz.Artikelnummer == "__ZWISU__")
                    {
                        pz.Preis = 0;
                        pz.Mengeneinheit = "Leer";
                        // A subtotal shows everything added since the last subtotal. Example:
                        // Übertrag 500 and Zwischensumme 200 give 300, after which Zwischensumme
                        // becomes 500. The unit Leer suppresses the quantity columns.
                        pz.Positionspreis = Übertrag - Zwischensumme;
                        pz.Zusatztext = "";
                        pz.VerpackungsmengeEinheit = "";
                        pz.Verpackungsmenge = 0;
                        this.Zwischensumme += (double)pz.Positionspreis;
                    }

                    // Estimates the row height: description text, one extra line for each discount
                    // or surcharge row printed with sums, plus piece lengths in the small font.
                    float TH = TextHeight(pz.Text, Spalten[colBezeichnung].Width, MLReport.StandardFont);

                    if (pz.KonditionenrabattWert != 0 && MitSumme) TH += TextHeight(MLReport.StandardFont);
                    if (pz.SonderrabattWert != 0 && MitSumme) TH += TextHeight(MLReport.StandardFont);
                    if (pz.BiersteuerWert != 0 && MitSumme) TH += TextHeight(MLReport.StandardFont);
                    if (pz.Stücklängen != "") TH += TextHeight(pz.Stücklängen, Spalten[colBezeichnung].Width, MLReport.SmallFont);
                    // The estimate is capped at 40, so a very long text never fails the fit check
                    // on an empty page.
                    if (TH > 40) TH = 40;
                    if ((Y + TH) > (Margins.Bottom - EndHeight))
                    {
                        // A row that does not fit is handed to PositionszeileZurücksetzen and left
                        // at iIndex for the next page.
                        PositionszeileZurücksetzen(pz);
                        return true;
                    }


                    Object[] strText;
                    // One empty entry per column; DrawItemsLine receives it in column order.
                    strText = new Object[] { "", "", "", "", "", "", "", "", "", "" };
                    // A change of delivery note number starts a new block. Only collective
                    // invoices draw a header for it.
                    if (pz.Lieferscheinnummer != LastLieferscheinnummer)
                    {
                        if (Rechnungsart == (int)DAL.Auftragsbearbeitung.Rechnungsart.Sammelrechnung)
                        {

                            if (this.Spedition)
                            {
                                // With forwarding data, six lines plus 10.5 units must fit before
                                // the header is drawn. Otherwise the row moves to the next page
                                // and the header is drawn there.
                                float fNeeds = (float)(TextHeight(MLReport.StandardFont) * 6) + 10.5f; //6 Zeilen
                                if ((Y + fNeeds) > (Margins.Bottom - EndHeight))
                                {
                                    PositionszeileZurücksetzen(pz);
                                    return true;
                                }
                            }
                            Y = DrawSammelrechnungHeader(pz.Lieferscheinnummer, pz.Lieferscheindatum, Y, ref EndeSeite, EndHeight);
                        }
                        // The number is stored before the following fit check. A row moved to the
                        // next page by that check does not draw the header again there.
                        LastLieferscheinnummer = pz.Lieferscheinnummer;
                        if ((Y + TH) > (Margins.Bottom - EndHeight))
                        {
                            PositionszeileZurücksetzen(pz);
                            return true;
                        }
                    }
                    // Quantity is printed as an absolute value, with its minus sign in the
                    // separate sign column.
                    if ((pz.Menge != 0) && (pz.Mengeneinheit != "Leer"))
                    {
                        strText[colMenge] = MLReport.MengenString(System.Math.Abs(pz.Menge), pz.Nachkommastellen);
                        strText[colMengeVZ] = pz.Menge < 0 ? "-" : "";
                        strText[colME] = pz.Mengeneinheit;
                    }

                    string strBzg = pz.Text;

                    // Only real article rows, not empty or marker rows, show an article number and
                    // may receive a delivery date.
                    if ((pz.Artikelnummer != "") && (pz.Artikelnummer != "__POS__") && (pz.Artikelnummer != "__ZWISU__"))
                    {
                        // Wenn man die Artikelnummer im Reporting benötigt,
                        // sollte diese vorher über den ArtikelnummerConverter
                        // formatiert werden (ohne Komma etc.)
                        strText[colArtikel] = DAL.Statistik.Reports.ArtikelnummerConverter.ToView(pz.Artikelnummer);

                        if (this._Belegart == ((DAL.Konfiguration.Belegart)((int)DAL.Auftragsbearbeitung.Beleg_Type.Auftrag)))
                        {
                            // Dates in or before the year 2000 count as unknown, and then nothing
                            // is appended.
                            if (pz.Lieferscheindatum.Year > 2000) //Liefertermin noch nicht bekannt
                            {
                                // The date is shown either as a short date or as a calendar week
                                // built by DateTimeKW. Each form is prefixed by the configured
                                // delivery text when that text is not empty.
                                if (this.LieferdatumalsDatum == true)
                                {
                                    if (Liefertermintext != "")
                                    {
                                        strBzg += "\n" + Liefertermintext + " " + pz.Lieferscheindatum.ToShortDateString();
                                    }
                                    else
                                    {
                                        strBzg += "\n" + pz.Lieferscheindatum.ToShortDateString();
                                    }
                                }
                                else
                                {
                                    DateTimeKW dtKW = new DateTimeKW(pz.Lieferscheindatum);
                                    if (Liefertermintext != "")
                                    {
                                        strBzg += "\n" + Liefertermintext + " " + kwText + dtKW.ToString();
                                    }
                                    else
                                    {
                                        strBzg += "\n" + kwText + dtKW.ToString();
                                    }
                                }

                            }
                        }
                    }

                    strText[colBezeichnung] = strBzg;

                    if (MitPreis || MitSumme)
                    {
                        // Unit price and amount are printed only when non-zero, as absolute values
                        // with their sign placed in the column to the right.
                        if (MitPreis)
                        {
                            if (pz.Preis != 0)
                            {
                                //Einheitspreis
                                strText[colPreis] = MLReport.PreisString(System.Math.Abs(pz.Preis), pz.Verrechnungsmenge);
                                strText[colPreisVZ] = pz.Preis < 0 ? "-" : "";
                            }
                        }
                        if (MitSumme)
                        {
                            if (pz.Positionspreis != 0)
                            {
                                //Bruttobetrag
                                strText[colBetrag] = MLReport.BetragString(System.Math.Abs(pz.Positionspreis));
                                strText[colBetragVZ] = pz.Positionspreis < 0 ? "-" : "";
                            }
                        }
                    }
                    else
                    {
                        // Packaging columns are filled only when the sales unit differs from the
                        // packaging unit. Example: Menge 12 and Verpackungsmenge 1.5 give 8
                        // packages, printed without decimals. A zero Verpackungsmenge divides by 1
                        // instead.
                        if (pz.Mengeneinheit != pz.VerpackungsmengeEinheit && pz.Menge != 0 && pz.Mengeneinheit != "Leer")
                        {
                            if (pz.Verpackungsmenge != 0)
                                strText[colVPMenge] = MLReport.MengenString(System.Math.Abs(pz.Menge / pz.Verpackungsmenge), 0);
                            else
                                strText[colVPMenge] = MLReport.MengenString(System.Math.Abs(pz.Menge / 1), 0);
                            strText[colVPMengeVZ] = pz.Menge < 0 ? "-" : "";

                            if (pz.VerpackungsmengeEinheit != "Leer")
                                strText[colVPME] = pz.VerpackungsmengeEinheit;
                            else
                                strText[colVPME] = "";
                            // The packaging factor itself is printed with three decimals.
                            strText[colVPMengeFaktor] = MLReport.MengenString(System.Math.Abs(pz.Verpackungsmenge), 3);
                        }
                    }
                    if (pz.Artikelnummer == "__ZWISU__")
                    {
                        //Untere Linie für Zwischensumme ziehen
                        float x = Margins.Left;
                        // Sums the widths of all columns left of the amount, so the line starts
                        // exactly above the amount and its sign column.
                        for (int i = 0; i < colBetrag; i++)
                            x += Spalten[i].Width;

                        DrawHorizontalLine(x, Y, Spalten[colBetrag].Width + Spalten[colBetragVZ].Width);
                        Y += 1; // 1 Pixel
                    }

                    Y = DrawItemsLine(strText, MLReport.StandardFont, Y, EndHeight);

                    // The subtotal's value is zeroed after drawing, so it is not added to Übertrag
                    // or to the group total a second time.
                    if (pz.Artikelnummer == "__ZWISU__")
                        pz.Positionspreis = 0;
                    // Übertrag is the running total across all pages and is the base for the next
                    // subtotal.
                    Übertrag += (double)(pz.Positionspreis);

                    if (pz.Stücklängen != "")
                    {
                        Object[] s2 = new Object[] { "", "", "", "", "", "", "", "", "", "" };
                        s2[colBezeichnung] = pz.Stücklängen;
                        Y = DrawItemsLine(s2, MLReport.SmallFont, Y);
                    }
                    if (pz.KonditionenrabattWert != 0 && MitSumme)
                    {
                        Object[] s2 = new Object[] { "", "", "", "", "", "", "", "", "", "" };
                        // Discount rows show the percentage and the amount. A positive discount
                        // gets a minus sign and lowers Übertrag.
                        s2[colBezeichnung] = pz.Konditionenrabatt.ToString() + "% " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(141, Sprache).Wert.Trim();
                        s2[colBetrag] = MLReport.BetragString((double)(pz.KonditionenrabattWert));
                        s2[colBetragVZ] = (pz.KonditionenrabattWert) < 0 ? "" : "-";
                        Übertrag -= (double)(pz.KonditionenrabattWert);
                        Y = DrawItemsLine(s2, MLReport.StandardFont, Y);
                    }
                    if (pz.SonderrabattWert != 0 && MitSumme)
                    {
                        Object[] s2 = new Object[] { "", "", "", "", "", "", "", "", "", "" };
                        s2[colBezeichnung] = pz.Sonderrabatt.ToString() + "% " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(142, Sprache).Wert.Trim();
                        s2[colBetrag] = MLReport.BetragString((double)(pz.SonderrabattWert));
                        s2[colBetragVZ] = (pz.SonderrabattWert) < 0 ? "" : "-";
                        Übertrag -= (double)(pz.SonderrabattWert);
                        Y = DrawItemsLine(s2, MLReport.StandardFont, Y);
                    }
                    if (pz.BiersteuerWert != 0 && MitSumme)
                    {
                        // The surcharge keeps its own sign and raises Übertrag, the opposite of
                        // the two discount rows.
                        Object[] s2 = new Object[] { "", "", "", "", "", "", "", "", "", "" };
                        s2[colBezeichnung] = "+ " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(143, Sprache).Wert.Trim();
                        s2[colBetrag] = MLReport.BetragString((double)(pz.BiersteuerWert));
                        s2[colBetragVZ] = (pz.BiersteuerWert) < 0 ? "-" : "";
                        Übertrag += (double)(pz.BiersteuerWert);
                        Y = DrawItemsLine(s2, MLReport.StandardFont, Y);
                    }
                    // While a group is open, the row's net value is added to it: price, minus both
                    // discounts, plus the surcharge. It uses the same values that moved Übertrag.
                    if (AktuelleSummenposition >= 0)
                    {
                        d = (double)SummenpositionsWerte[AktuelleSummenposition];
                        d += (double)(pz.Positionspreis);
                        d -= (double)(pz.KonditionenrabattWert);
                        d -= (double)(pz.SonderrabattWert);
                        d += (double)(pz.BiersteuerWert);
                        SummenpositionsWerte[SummenpositionsWerte.Count - 1] = d;
                    }
                    //Langtext
                    for (int i = 0; i < strText.Length; i++)
                    {
                        // The array is reused for the long text, so every column is cleared before
                        // only the description is filled.
                        strText[i] = "";
                    }

                    strText[colBezeichnung] = pz.Zusatztext;


                    Y = DrawItemsLine(strText, MLReport.StandardFont, Y, EndHeight);
                    //End Langtext

                    iIndex++;
                    // The row is complete; advancing iIndex here ensures that an early return
                    // never skips a row.
                    Y += LeerzeilenZwischenPositionen * 5;
                }
                // After the last row, an open group still needs its total, and that total ends the
                // page.
                if (LastSummedSummenposition != AktuelleSummenposition)
                {
                    DrawSummenpositionSummierung(ref Y);
                    return true;
                }
            }
            finally
            {
                // Runs on every exit, including the early returns. Every page except the last gets
                // the carry-over line in the reserved bottom space.
                if (this.PageNumber < this.PageCount)
                    DrawÜbertrag(((FirmenStammdaten)fd).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(), (float)(Margins.Bottom - EndHeight));
            }
            // The group summary may need further pages; the report footer is drawn only once it
            // reports completion.
            bool isSummenpositionZus = DrawSummenpositionZusammenfassung(ref Y);
            if (isSummenpositionZus == true)
                return isSummenpositionZus;
            else
                return DrawReportFooter(Y);
        }
    }
}
