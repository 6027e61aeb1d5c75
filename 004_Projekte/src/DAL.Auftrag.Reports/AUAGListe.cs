/*
 * Prints an order list page by page with per-currency day subtotals. Print walks Aufträge from the
 * cursor iIndex, draws one line per order and adds each amount to Tagessummen under its currency
 * key. When the date changes, DrawTagessummen prints and empties the previous day's sums. When the
 * page is full, Print returns true and keeps iIndex, LetztesDatum and Tagessummen, so the call for
 * the next page carries on where it stopped. After the last row it prints the last day's sums,
 * then the grand totals from DrawAuftragssummen.
 */
using System;
using System.Collections;

using DAL.Common;
using DAL.Stammdaten;
using DAL.Common.Reports;
using System.Xml.Serialization;

namespace DAL.Auftrag.Reports
{
    public class AUAGListeTagessummen : AUAGListeBase
    {
        /// <summary>
        /// Running totals of the current day, one double per currency key; SortedList keeps the
        /// keys ordered, so DrawTagessummen lists the currencies in key order.
        /// </summary>
        protected System.Collections.SortedList Tagessummen = new System.Collections.SortedList();
        /// <summary>
        /// Date of the last printed row; starting at MinValue makes the first row count as a new
        /// date unless its own date is MinValue.
        /// </summary>
        protected DateTime LetztesDatum = DateTime.MinValue;

        public AUAGListeTagessummen(int VerwaltungsnummerVon, int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            DateTime DatumVon, DateTime DatumBis, Sortierdatum Sortierdatum)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, Sortierdatum)
        {
            // The column order must match the Items indices in Print and DrawTagessummen: 0 date,
            // 1 number, 7 amount, and 8 is a 3-unit column that only ever holds the minus sign.
            Spalten = new Spalte[9];
            Spalten[0] = new Spalte(Datumsbezeichnung, 25F, false, MLReport.sfLeftTrim);
            Spalten[1] = new Spalte(KopfzeileBezeichnung, 17F, false, MLReport.sfRight);
            Spalten[2] = new Spalte("Status", 25F, false, MLReport.sfLeftTrim);
            Spalten[3] = new Spalte("Adr-Nr", 15F, false, MLReport.sfRight);
            Spalten[4] = new Spalte("Name", 70F, true, MLReport.sfLeftTrim);
            Spalten[5] = new Spalte("Ort", 70F, true, MLReport.sfLeftTrim);
            Spalten[6] = new Spalte("WKZ", 12F, false, MLReport.sfLeftTrim);
            Spalten[7] = new Spalte(KopfzeilewertBezeichnung, 25F, false, MLReport.sfRight);
            Spalten[8] = new Spalte("", 3F, false, MLReport.sfLeftTrim);
        }
        /// <summary>
        /// Draws one page and returns true when it stops because space ran out; otherwise it
        /// returns the result of DrawAuftragssummen.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            // Page 1 resets the cursor, the last date and the day sums, because these fields
            // otherwise carry over from earlier calls.
            if (Pagenumber == 1)
            {
                LetztesDatum = DateTime.MinValue;
                Tagessummen = new System.Collections.SortedList();
                iIndex = 0;
            }
            float OffsetY = Margins.Top;
            // Pages numbered above 0 get the report header before the page header; page 0 gets
            // only the page header.
            if (Pagenumber > 0)
                OffsetY = DrawReportHeader(OffsetY);
            OffsetY = DrawPageHeader(OffsetY, false);
            while (iIndex < Aufträge.Count)
            {
                // Restplatz ermitteln
                if (OffsetY + TextHeight(MLReport.StandardFont) > Margins.Bottom)
                    return true;
                // Besonderheit: Die Tagessummen werden durch einen Seitenumbruch nicht berührt!
                AuftraglistenZeile Auftrag = (AuftraglistenZeile)Aufträge[iIndex];
                DateTime Datum = Auftrag.Datum;
                // A date change after at least one printed row closes the previous day, so its
                // sums appear before this row.
                if (Datum != LetztesDatum)
                {   // Tagessummen ausgeben
                    if (iIndex > 0)
                    {
                        OffsetY = DrawTagessummen(OffsetY, LetztesDatum);
                        // 0F means the sum block did not fit; iIndex, LetztesDatum and Tagessummen
                        // are untouched, so the next page prints those sums first and then this
                        // row.
                        if (OffsetY == 0F)
                            return true;
                    }
                }
                object[] Items = new object[9];
                // The date cell stays empty when Datum.Date equals LetztesDatum, the date of the
                // previous row.
                Items[0] = Datum.Date == LetztesDatum ? "" : Datum.ToShortDateString();
                Items[1] = Auftrag.Auftragsnummer;
                Items[2] = Auftrag.Status;
                Items[3] = Auftrag.Adressnummer;
                Items[4] = Auftrag.Name;
                Items[5] = Auftrag.Ort;
                Items[6] = Auftrag.Währung;
                // The amount is printed unsigned, with the sign in cell 8: -150.5 gives
                // BetragString(150.5) and "-", while 150.5 leaves cell 8 empty.
                double Betrag = Auftrag.Auftragswert < 0 ? -Auftrag.Auftragswert : Auftrag.Auftragswert;
                Items[7] = MLReport.BetragString(Betrag);
                Items[8] = Auftrag.Auftragswert < 0 ? "-" : "";
                OffsetY = DrawItemsLine(Items, MLReport.StandardFont, OffsetY);

                // Tagessummen
                if (Tagessummen.ContainsKey(Auftrag.Währung))
                    Tagessummen[Auftrag.Währung] = (double)Tagessummen[Auftrag.Währung] + Auftrag.Auftragswert;
                else
                    Tagessummen[Auftrag.Währung] = Auftrag.Auftragswert;
                // Cursor and last date move on only after the row is drawn and added, so a return
                // earlier in the iteration repeats nothing.
                LetztesDatum = Datum;
                iIndex++;
            }
            // letzte Tagessummen
            if (iIndex == Aufträge.Count)
            {
                // Reached once the rows are used up; with an empty Aufträge it still runs, with an
                // empty sum list.
                OffsetY = DrawTagessummen(OffsetY, LetztesDatum);
                if (OffsetY == 0F)
                    return true;
                // Count+1 marks the last day's sums as printed, so a later call skips both the
                // loop and this block and goes straight to DrawAuftragssummen.
                iIndex++;
            }
            if (iIndex < Aufträge.Count)
                return true;
            // gesamte Summenwerte
            return DrawAuftragssummen(OffsetY);
        }
        /// <summary>
        /// Draws a bold heading for Datum plus one line per currency, then empties Tagessummen;
        /// returns the new Y, or 0F without drawing anything when the block does not fit.
        /// </summary>
        protected float DrawTagessummen(float Y, DateTime Datum)
        {
            int i, Anz = Tagessummen.Keys.Count;
            // Room is needed for Anz lines plus 3 units above and 3 below; with 2 currencies, line
            // height 4 and Y 270, the block ends at 284, so a Bottom of 280 gives 0F.
            if (Y + TextHeight(MLReport.StandardFont) * Anz + 6 > Margins.Bottom)
                return 0F;
            // Position des Wertes bestimmen
            float x = Margins.Left;
            // The heading starts after the first four columns: 25+17+25+15 = 82 units right of the
            // left margin, where the Name column begins.
            for (i = 0; i < 4; i++)
                x += Spalten[i].Width;
            Y += 3;
            // Its return value is ignored, so Y stays where it is and the first currency line is
            // drawn at the same height as the heading.
            DrawTextLine(KopfzeilewertBezeichnung + " " + Datum.ToShortDateString() + " :", MLReport.StandardFontBold, x, Y);
            // Only cells 6 to 8 are filled; the rest of the array stays null.
            object[] Items = new object[9];
            foreach (string Währung in Tagessummen.Keys)
            {
                Items[6] = Währung;
                double Betrag = (double)Tagessummen[Währung];
                double d = Betrag < 0 ? -Betrag : Betrag;
                Items[7] = MLReport.BetragString(d);
                Items[8] = Betrag < 0 ? "-" : "";
                Y = DrawItemsLine(Items, MLReport.StandardFont, Y);
            }
            Y += 3;
            // The sums are emptied only after a successful print, so a 0F return keeps them for
            // the retry.
            Tagessummen = new System.Collections.SortedList();
            return Y;
        }
    }
}
