/*
 * Prints the position lines of a document in eleven columns, or six when neither prices nor sums
 * are shown. InitReport fixes the column indexes and fills the headers from configured form texts.
 * Print is called once per page and walks Positionszeilen from iIndex. It handles marker rows for
 * page breaks, group headings and subtotals, checks that each row fits above the page footer, and
 * returns true to ask for another page. The carry-over Übertrag, the subtotal base Zwischensumme
 * and the group lists are reset on page 1 and kept across calls. DateTimeKW formats a date as
 * calendar week and year.
 */
using System;
using System.Drawing.Printing;

using DAL.Common.Reports;
using DAL.Konfiguration;
using DAL.Stammdaten;
using DAL.Firmendaten;

namespace DAL.Auftrag.Reports
{
    public class Valdarel_ABRELI : Standard_ABRELI
    {
        /// <summary>
        /// With prices every index 0 to 10 exists; without them the array holds only indexes 0 to
        /// 5.
        /// </summary>
        private const int colAnzahl = 11;
        private const int colAnzahlOhnePreis = 6;

        public Valdarel_ABRELI(FirmenDaten fd, System.Data.DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter)
            : base(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
        {
        }
        public Valdarel_ABRELI(FirmenDaten fd, System.Data.DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken)
            : base(fd, dsBeleg, _Belegart, Drucker, Projektschalter, Firmenlogo_drucken)
        {
        }
        public Valdarel_ABRELI(FirmenDaten fd, System.Data.DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken, bool Kundennummer_drucken)
            : base(fd, dsBeleg, _Belegart, Drucker, Projektschalter, Firmenlogo_drucken, Kundennummer_drucken)
        {
        }
        /// <summary>
        /// The column indexes must be assigned before Spalten is built, because the array is filled
        /// through them.
        /// </summary>
        protected override void InitReport()
        {
            colMenge = 0;
            colMengeVZ = 1;
            colME = 2;
            colArtikel = 3;
            colARTPH = 4;
            colBezeichnung = 5;
            colPreis = 6;
            colPreisVZ = 7;
            colKondRabatt = 8;
            colBetrag = 9;
            colBetragVZ = 10;

            Liefertermintext = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();
            kwText = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();
            // The trailing space keeps the week number apart from this text when both are printed.
            if (kwText.Length > 0) kwText += " ";

            Spalten = new Spalte[((MitPreis || MitSumme) ? colAnzahl : colAnzahlOhnePreis)];
            Spalten[colMenge] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(), 15.0f, false, MLReport.sfRight);
            Spalten[colMengeVZ] = new Spalte("", 2.0f, false, MLReport.sfLeftTrim);
            Spalten[colME] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(), 15.0f, false, MLReport.sfRight);
            Spalten[colArtikel] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(128, Sprache).Wert.Trim(), 15.0f, false, MLReport.sfRight);
            Spalten[colARTPH] = new Spalte("", 2.0f, false, MLReport.sfLeftTrim);
            Spalten[colBezeichnung] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(), 0.0f, true, true, MLReport.sfLeftTrim);
            // Returns before indexes 6 to 10 are used, because the six-column array has no slots
            // for them.
            if (!(MitPreis || MitSumme)) return;

            // The setting chooses plain Spalte or PreisSpalte (with its last flag false) for the
            // price, amount and both sign columns; the discount column is always a plain Spalte.
            if (((FirmenStammdaten)fd).Konfigurationen.PreisAnfangPos.Value)
            {

                Spalten[colPreis] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20.0f, false, MLReport.sfRight);
                Spalten[colPreisVZ] = new Spalte("", 2.0f, false, MLReport.sfLeftTrim);
                Spalten[colKondRabatt] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(154, Sprache).Wert.Trim(), 15.0f, false, MLReport.sfRight);
                Spalten[colBetrag] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20.0f, false, MLReport.sfRight);
                Spalten[colBetragVZ] = new Spalte("", 2.0f, false, MLReport.sfLeftTrim);
            }
            else
            {
                Spalten[colPreis] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20.0f, false, MLReport.sfRight, false);
                Spalten[colPreisVZ] = new PreisSpalte("", 2.0f, false, MLReport.sfLeftTrim, false);
                Spalten[colKondRabatt] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(154, Sprache).Wert.Trim(), 15.0f, false, MLReport.sfRight);
                Spalten[colBetrag] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20.0f, false, MLReport.sfRight, false);
                Spalten[colBetragVZ] = new PreisSpalte("", 2.0f, false, MLReport.sfLeftTrim, false);
            }
        }
        /// <summary>
        /// Draws as many positions as fit and returns true whenever another page is needed: page
        /// break marker, unsummed group, row or delivery-note header that does not fit, or a
        /// pending group summary.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            bool IgnoreFooterText = true;
            // Page 1 resets all running totals and group state, so a reprint starts from zero.
            if (Pagenumber == 1)
            {
                iIndex = 0;

                Übertrag = 0.0;
                Zwischensumme = 0.0;
                SummenpositionsTexte = new System.Collections.ArrayList();
                SummenpositionsWerte = new System.Collections.ArrayList();
                AktuelleSummenposition = -1;
                LastSummedSummenposition = -1;
                AktuelleZusammenfassungSummenposition = -1;
                LastLieferscheinnummer = 0;
            }
            float Y = base.Margins.Top;

            if (Pagenumber == 1)
            {
                Y = DrawReportHeader(Y);
            }

            Y = DrawPageHeader(Y);

            float newY = base.DrawCutItems(MLReport.StandardFont, Y);
            // Five units per configured blank line are added only when DrawCutItems actually drew
            // something.
            if (newY > Y) Y = newY + LeerzeilenZwischenPositionen * 5;

            // Two standard lines plus 2 units are kept free for the carry-over text drawn in the
            // finally block.
            float PageFooterHeight = base.TextHeight(MLReport.StandardFont) * 2 + 2;

            try
            {
                // auf erster Seite ggf. Monatsrechnung drucken
                if (base.PageNumber == 1)
                {
                    // On page 1 only, with Rechnungsart 2 and a non-empty Lieferscheine string,
                    // that text is drawn before the positions.
                    if (Rechnungsart == 2)
                    {
                        if (Lieferscheine != "")
                        {
                            Y = DrawMonatsrechnung(Lieferscheine, Y);
                        }
                    }
                }

                while (iIndex < Positionszeilen.Length)
                {
                    Positionszeile Positionszeile = Positionszeilen[iIndex];

                    // The page break marker is consumed and ends the page without drawing
                    // anything.
                    if (Positionszeile.Artikelnummer == "__PAGE__BREAK__")
                    {
                        iIndex++;
                        return true;
                    }
                    if (Positionszeile.Artikelnummer == "__POS__")
                    {
                        // A heading marker first closes the previous group: its summation is drawn
                        // and the page ends without advancing iIndex, so the next call sees the
                        // same marker. Only then does it open a new group with value 0.
                        if (LastSummedSummenposition != AktuelleSummenposition)
                        {
                            DrawSummenpositionSummierung(ref Y);
                            return true;
                        }
                        else
                        {
                            SummenpositionsTexte.Add(Positionszeile.Text);
                            SummenpositionsWerte.Add(0.0);
                            AktuelleSummenposition++;
                        }
                    }
                    // The subtotal shows the amount since the previous subtotal. With Übertrag 500
                    // and Zwischensumme 0 it shows 500 and Zwischensumme becomes 500; later, with
                    // Übertrag 800, it shows 300.
                    if (Positionszeile.Artikelnummer == "__ZWISU__")
                    {
                        Positionszeile.Preis = 0.0;
                        Positionszeile.Mengeneinheit = "Leer";
                        Positionszeile.Positionspreis = Übertrag - Zwischensumme;
                        Positionszeile.Zusatztext = "";
                        Zwischensumme += Positionszeile.Positionspreis;
                    }

                    // nun prüfen, ob Position noch auf die Seite passt, erst jetzt geht das, da vorher noch ggf. Sonderpositionsterminierungen fehlten
                    float PositionHeight = base.TextHeight(Positionszeile.Text, Spalten[colBezeichnung].Width, MLReport.StandardFont);
                    if (Positionszeile.SonderrabattWert != 0.0 && MitSumme)
                        PositionHeight += base.TextHeight(MLReport.StandardFont);
                    if (Positionszeile.BiersteuerWert != 0.0 && MitSumme)
                        PositionHeight += base.TextHeight(MLReport.StandardFont);
                    if (Positionszeile.Stücklängen != "")
                        PositionHeight += base.TextHeight(Positionszeile.Stücklängen, Spalten[colBezeichnung].Width, MLReport.SmallFont);
                    // The estimate is capped at 40 units, so a very long text is drawn even if it
                    // runs past the footer reserve.
                    if (PositionHeight > 40) PositionHeight = 40.0f;
                    // This check comes only after the marker handling, because the subtotal amount
                    // is not known before then.
                    if (Y + PositionHeight > base.Margins.Bottom - PageFooterHeight) { PositionszeileZurücksetzen(Positionszeile); return true; }


                    // Eleven cells match colAnzahl.
                    Object[] Items = new Object[] { "", "", "", "", "", "", "", "", "", "", "" };

                    // zunächst prüfen, ob wir einen Positionsstring Lieferscheinnummer drucken müssen - und falls ja, ob der noch auf die Seite passt
                    if (Positionszeile.Lieferscheinnummer != LastLieferscheinnummer)
                    {
                        if (Rechnungsart == 1)	// Sammelrechnung und nicht Einzelrechnung
                        {
                            if (Spedition)
                            {
                                // Auf dem Lieferscheinheader muss auch noch Platz sein für:
                                // 2 Zeilen Lieferdaten sowie 
                                // 2 Zeilen Speditionsdaten und
                                // 1 Leerzeile 

                                float LieferscheinheaderHeight = 6 * base.TextHeight(MLReport.StandardFont) + 10.5f;
                                if (Y + LieferscheinheaderHeight > base.Margins.Bottom - PageFooterHeight)
                                {
                                    PositionszeileZurücksetzen(Positionszeile);
                                    return true;
                                }
                            }
                            Y = DrawSammelrechnungHeader(Positionszeile.Lieferscheinnummer, Positionszeile.Lieferscheindatum, Y, ref IgnoreFooterText, PageFooterHeight);
                        }

                        LastLieferscheinnummer = Positionszeile.Lieferscheinnummer;
                        // Checked again because the header just drawn moved Y down.
                        if (Y + PositionHeight > base.Margins.Bottom - PageFooterHeight)
                        {
                            PositionszeileZurücksetzen(Positionszeile);
                            return true;
                        }
                    }

                    // The quantity is printed unsigned, with its sign in a separate column; zero
                    // quantities and "Leer" rows leave the three cells empty.
                    if (Positionszeile.Menge != 0.0 && Positionszeile.Mengeneinheit != "Leer")
                    {
                        Items[colMenge] = MengenString(Math.Abs(Positionszeile.Menge), Positionszeile.Nachkommastellen);
                        Items[colMengeVZ] = Positionszeile.Menge < 0.0 ? "-" : "";
                        Items[colME] = Positionszeile.Mengeneinheit;
                    }

                    string PositionsText = Positionszeile.Text;
                    // Marker rows and rows without an article number show no article number and
                    // get no delivery-date line.
                    if (Positionszeile.Artikelnummer != "" && Positionszeile.Artikelnummer != "__POS__" && Positionszeile.Artikelnummer != "__ZWISU__")
                    {
                        Items[colArtikel] = DAL.Statistik.Reports.ArtikelnummerConverter.ToView(Positionszeile.Artikelnummer);
                        if (_Belegart == Belegart.ABI)
                        {
                            // Only for ABI documents with a delivery date after the year 2000;
                            // other dates add no line.
                            if (Positionszeile.Lieferscheindatum.Year > 2000)
                            {
                                // Either the plain date or the calendar week from DateTimeKW is
                                // appended, with Liefertermintext in front when it is configured.
                                if (LieferdatumalsDatum)
                                {
                                    if (Liefertermintext != "")
                                    {
                                        PositionsText += "\n" + Liefertermintext + " " + Positionszeile.Lieferscheindatum.ToShortDateString();
                                    }
                                    else
                                    {
                                        PositionsText += "\n" + Positionszeile.Lieferscheindatum.ToShortDateString();
                                    }

                                }
                                else
                                {
                                    DateTimeKW kw = new DateTimeKW(Positionszeile.Lieferscheindatum);
                                    if (Liefertermintext != "")
                                    {
                                        PositionsText += "\n" + Liefertermintext + " " + kwText + kw.ToString();
                                    }
                                    else
                                    {
                                        PositionsText += "\n" + kwText + kw.ToString();
                                    }
                                }
                            }
                        }
                    }
                    Items[colBezeichnung] = PositionsText;

                    if (MitPreis && Positionszeile.Preis != 0.0)
                    {
                        Items[colPreis] = PreisString(Math.Abs(Positionszeile.Preis), Positionszeile.Verrechnungsmenge);
                        Items[colPreisVZ] = Positionszeile.Preis < 0.0 ? "-" : "";
                    }

                    if (MitSumme && Positionszeile.Positionspreis != 0.0)
                    {
                        // The amount is shown net of the condition discount: Positionspreis 100
                        // with KonditionenrabattWert 10 prints 90 with an empty sign cell.
                        Items[colBetrag] = BetragString(Math.Abs(Positionszeile.Positionspreis - Positionszeile.KonditionenrabattWert));
                        Items[colBetragVZ] = Positionszeile.Positionspreis - Positionszeile.KonditionenrabattWert < 0.0 ? "-" : "";
                    }
                    if (Positionszeile.KonditionenrabattWert != 0.0 && (MitPreis || MitSumme))
                    {
                        // The percentage is printed with two decimals, followed by "%".
                        Items[colKondRabatt] = MengenString(Math.Abs(Positionszeile.Konditionenrabatt), 2) + "%";
                    }

                    // x is the sum of the widths of all columns left of colBetrag, so the line
                    // spans exactly the amount column and its sign column.
                    if (Positionszeile.Artikelnummer == "__ZWISU__" && (MitPreis || MitSumme))
                    {
                        float x = base.Margins.Left;
                        for (int i = 0; i < colBetrag; i++)
                            x += Spalten[i].Width;
                        base.DrawHorizontalLine(x, Y, Spalten[colBetrag].Width + Spalten[colBetragVZ].Width);
                        Y = Y + 1.0f;
                    }
                    Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y, PageFooterHeight);
                    // After printing, the subtotal row's amount is zeroed so that adding it to
                    // Übertrag does not count the amounts since the last subtotal a second time.
                    if (Positionszeile.Artikelnummer == "__ZWISU__")
                        Positionszeile.Positionspreis = 0.0;
                    Übertrag += Positionszeile.Positionspreis;

                    if (Positionszeile.Stücklängen != "")
                    {
                        Items = new Object[] { "", "", "", "", "", "", "", "", "", "", "" };
                        Items[colBezeichnung] = Positionszeile.Stücklängen;
                        Y = base.DrawItemsLine(Items, MLReport.SmallFont, Y);
                    }

                    // Discounts and beer tax change Übertrag only when sums are shown;
                    // Positionspreis itself is always added.
                    if (Positionszeile.KonditionenrabattWert != 0.0 && MitSumme)
                    {
                        Übertrag -= Positionszeile.KonditionenrabattWert;
                    }
                    if (Positionszeile.SonderrabattWert != 0.0 && MitSumme)
                    {
                        Items = new Object[] { "", "", "", "", "", "", "", "", "", "", "" };
                        Items[colBezeichnung] = Positionszeile.Sonderrabatt.ToString() + "% " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(142, Sprache).Wert.Trim();
                        Items[colBetrag] = BetragString(Positionszeile.SonderrabattWert);
                        // The discount is subtracted from the total, so a positive value prints
                        // with "-".
                        Items[colBetragVZ] = (Positionszeile.SonderrabattWert < 0.0) ? "" : "-";
                        Übertrag -= Positionszeile.SonderrabattWert;
                        Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y);
                    }

                    if (Positionszeile.BiersteuerWert != 0.0 && MitSumme)
                    {
                        Items = new Object[] { "", "", "", "", "", "", "", "", "", "", "" };
                        Items[colBezeichnung] = "+ " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(143, Sprache).Wert.Trim();
                        Items[colBetrag] = BetragString(Positionszeile.BiersteuerWert);
                        Items[colBetragVZ] = (Positionszeile.BiersteuerWert < 0.0) ? "-" : "";
                        Übertrag += Positionszeile.BiersteuerWert;
                        Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y);
                    }

                    // The group total gains the row's net value: Positionspreis 100, condition
                    // discount 10, special discount 5 and beer tax 2 add 87. Unlike Übertrag, this
                    // happens whether or not sums are shown.
                    if (AktuelleSummenposition >= 0)
                    {
                        double newsp = (double)SummenpositionsWerte[AktuelleSummenposition];
                        newsp += Positionszeile.Positionspreis;
                        newsp -= Positionszeile.KonditionenrabattWert;
                        newsp -= Positionszeile.SonderrabattWert;
                        newsp += Positionszeile.BiersteuerWert;
                        SummenpositionsWerte[SummenpositionsWerte.Count - 1] = newsp;
                    }

                    // The Zusatztext line is drawn for every position, even when the text is
                    // empty.
                    for (int i = 0; i < Items.Length; i++)
                        Items[i] = "";

                    Items[colBezeichnung] = Positionszeile.Zusatztext;
                    Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y, PageFooterHeight);

                    iIndex++;
                    Y = Y + LeerzeilenZwischenPositionen * 5;
                }

                // After the last row, a group that has not been summed is closed on this page and
                // the next call continues.
                if (LastSummedSummenposition != AktuelleSummenposition)
                {
                    DrawSummenpositionSummierung(ref Y);
                    return true;
                }
            }
            finally
            {
                // Runs on every exit from the try block, so every page except the last gets the
                // carry-over at the footer position, including pages ended early by return true.
                if (base.PageNumber < base.PageCount)
                    DrawÜbertrag(((FirmenStammdaten)fd).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(), base.Margins.Bottom - PageFooterHeight);
            }

            // The group summary can itself need another page; only after it does the report footer
            // follow.
            if (DrawSummenpositionZusammenfassung(ref Y))
                return true;

            return DrawReportFooter(Y);
        }
    }

    /// <summary>
    /// Formats a date as "week/year", using the year that the week belongs to.
    /// </summary>
    public class DateTimeKW
    {
        DateTime _Datum;
        public DateTimeKW(DateTime Datum)
        {
            _Datum = Datum;
        }
        public override string ToString()
        {
            System.Globalization.GregorianCalendar gc = new System.Globalization.GregorianCalendar();
            // Weeks start on Monday, and week 1 is the first week with at least four days in the
            // new year.
            int week = gc.GetWeekOfYear(_Datum, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            // The calendar can report 53 for late-December days that already belong to week 1.
            // Example: on a Monday 31 December it reports 53, while the date seven days later
            // reports 2, so the week becomes 1.
            if (week > 52)
            {
                DateTime naechsteWoche = _Datum.AddDays(7);
                int week2 = gc.GetWeekOfYear(naechsteWoche, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                if (week2 == 2)
                {
                    week = 1;
                }

            }
            // A December date in week 1 belongs to the next year, so it prints as "1/" followed by
            // the next year.
            if (week == 1 && _Datum.Month == 12)
            {
                int year = _Datum.Year + 1;
                return week.ToString() + "/" + year.ToString();
            }
            else if (week >= 52 && _Datum.Month == 1)
            {
                // A January date in week 52 or 53 belongs to the previous year's last week, so the
                // previous year is printed.
                return week.ToString() + "/" + (_Datum.Year - 1).ToString();
            }
            else
            {
                return week.ToString() + "/" + _Datum.Year.ToString();
            }
        }
    }


}
