/*
 * Builds and prints an order list limited by a PLZ range. Each date starts with a bold line, and
 * per-currency day totals are optional. The constructor hands an
 * AuftragslisteOhneArchivSQLCommand's reader to ReadKopfzeilen and defines nine columns. Print
 * walks Aufträge from iIndex, drawing one line per order and adding its amount to Tagessummen by
 * currency; DrawTagessummen prints and empties those sums at each date change. When a page is
 * full, Print returns true and keeps iIndex, LetztesDatum and Tagessummen for the next call; after
 * the last row it returns DrawAuftragssummen's result.
 */
using System;
using System.Collections;

using DAL.Common;
using DAL.Stammdaten;
using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Reports;
using DAL.Firmendaten;
using System.Data.SqlClient;

namespace DAL.Auftrag.Reports
{
    /// <summary>
    /// AuftragslisteOhneArchivGesamtPLZ
    /// </summary>
    public class AuftragslisteOhneArchivGesamtPLZ : AUAGListeBase
    {
        /// <summary>
        /// The previous row's date; MinValue at the start makes the first row open a new date
        /// unless its own date is MinValue.
        /// </summary>
        protected DateTime LetztesDatum = DateTime.MinValue;
        /// <summary>
        /// Per-currency sums of the current day, kept in key order by SortedList and read by
        /// DrawTagessummen.
        /// </summary>
        protected System.Collections.SortedList Tagessummen = new System.Collections.SortedList();
        /// <summary>
        /// When false, DrawTagessummen is a no-op returning Y unchanged.
        /// </summary>
        protected bool bTagessummen = false;

        /// <summary>
        /// The sort flag is mapped to Sortierdatum.Lieferdatum or Sortierdatum.Auftragsdatum for
        /// the base and passed on to the SQL command.
        /// </summary>
        public AuftragslisteOhneArchivGesamtPLZ(FirmenDaten fd, int VerwaltungsnummerVon, int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            int PLZVon, int PLZBis,
                                            DateTime DatumVon, DateTime DatumBis, bool bSortiertNachLieferdatum, bool Tagessummen)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, (Sortierdatum)(bSortiertNachLieferdatum ? (int)Sortierdatum.Lieferdatum : (int)Sortierdatum.Auftragsdatum))
        {
            // The heading shows today's date, not the selected date range.
            Überschrift = "Auftragsliste gesamt nach PLZ sortiert vom " + DateTime.Today.ToShortDateString();
            // PLZVon 20000 and PLZBis 29999 add the line "PLZ von 20000 bis 29999".
            Listenbeschreibung += "\nPLZ von " + PLZVon.ToString() + " bis " + PLZBis.ToString();
            if (bSortiertNachLieferdatum)
                Listenbeschreibung += "\nsortiert nach Lieferdatum";
            else
                Listenbeschreibung += "\nsortiert nach Auftragsdatum";
            // The same limits as the base, plus the PLZ range and the sort flag, go to the
            // command.
            AuftragslisteOhneArchivSQLCommand cmd = new AuftragslisteOhneArchivSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen,
                                            VerwaltungsnummerVon, VerwaltungsnummerBis,
                                            KontaktnummerVon, KontaktnummerBis, PLZVon, PLZBis,
                                            DatumVon, DatumBis, bSortiertNachLieferdatum, true);
            ReadKopfzeilen(cmd.ExecuteReader());
            // Prepended last, so "PLZ/" comes before the base text and the PLZ and sort lines
            // appended above.
            Listenbeschreibung = "PLZ/" + Listenbeschreibung;
            // Here Tagessummen is the bool parameter, which hides the SortedList field inside this
            // constructor.
            bTagessummen = Tagessummen;
            // Dates get their own lines in Print, so column 0 is the order number, 4 the PLZ, 7
            // the amount, and 8 only the minus sign; these indices must match Items.
            Spalten = new Spalte[9];
            Spalten[0] = new Spalte("Auftrag", 17F, false, MLReport.sfLeftTrim);
            Spalten[1] = new Spalte("Status", 25F, false, MLReport.sfLeftTrim);
            Spalten[2] = new Spalte("Adr-Nr", 15F, false, MLReport.sfRight);
            Spalten[3] = new Spalte("Name", 70F, true, MLReport.sfLeftTrim);
            Spalten[4] = new Spalte("PLZ", 15F, false, MLReport.sfLeftTrim);
            Spalten[5] = new Spalte("Ort", 70F, true, MLReport.sfLeftTrim);
            Spalten[6] = new Spalte("WKZ", 12F, false, MLReport.sfLeftTrim);
            Spalten[7] = new Spalte("Auftragswert", 25F, false, MLReport.sfRight);
            Spalten[8] = new Spalte("", 3F, false, MLReport.sfLeftTrim);
        }
        /// <summary>
        /// Prints the day's per-currency totals under a bold heading for Datum and then empties
        /// Tagessummen; returns the new Y, or 0F with nothing drawn when the block does not fit.
        /// </summary>
        protected virtual float DrawTagessummen(float Y, DateTime Datum)
        {
            if (!bTagessummen)
                return Y;
            int i, Anz = Tagessummen.Keys.Count;
            // Space is needed for Anz lines and 6 units of padding: 3 currencies, line height 4
            // and Y 250 reach 268, so a Bottom of 265 gives 0F.
            if (Y + TextHeight(MLReport.StandardFont) * Anz + 6 > Margins.Bottom)
                return 0F;
            // Position des Wertes bestimmen
            float x = Margins.Left;
            // 17+25+15+70 = 127 units from the left margin puts the heading at the PLZ column.
            for (i = 0; i < 4; i++)
                x += Spalten[i].Width;
            Y += 3;
            // Y is not reassigned, so the first currency line below shares this heading's height.
            DrawTextLine("Auftragswert " + Datum.ToShortDateString() + " :", MLReport.StandardFontBold, x, Y);
            // Cells 6 to 8 get currency, unsigned amount and sign; the rest stay null.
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
            // A 0F return skips this line, so the sums survive for the next page's attempt.
            Tagessummen = new System.Collections.SortedList();
            return Y;
        }
        /// <summary>
        /// Draws one page and returns true if it had to stop for lack of space; at the end it
        /// returns DrawAuftragssummen's result.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            // Page 1 starts over with a cleared cursor, last date and sums, since the fields
            // otherwise keep their values between calls.
            if (Pagenumber == 1)
            {
                LetztesDatum = DateTime.MinValue;
                Tagessummen = new System.Collections.SortedList();
                iIndex = 0;
            }
            float OffsetY = Margins.Top;
            // Page 0 skips the report header; higher page numbers draw it first.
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
                // With a row already printed, a new date first prints the previous day's sums.
                if (Auftrag.Datum != LetztesDatum)
                {   // Tagessummen ausgeben
                    if (iIndex > 0)
                    {
                        OffsetY = DrawTagessummen(OffsetY, LetztesDatum);
                        // On 0F nothing has moved, so the next page retries the sums for
                        // LetztesDatum and then this row.
                        if (OffsetY == 0F)
                            return true;
                    }
                }
                // Same condition again: after the old day is closed, the new date is printed as a
                // bold line of its own.
                if (LetztesDatum != Auftrag.Datum)
                {
                    // Needs two lines of room, so a date line never ends a page without a row
                    // under it.
                    if (OffsetY + TextHeight(MLReport.StandardFont) * 2 > Margins.Bottom)
                        return true;
                    OffsetY = DrawTextLine(Auftrag.Datum.ToShortDateString(), MLReport.StandardFontBold, OffsetY);
                }
                object[] Items = new object[9];
                Items[0] = Auftrag.Auftragsnummer;
                Items[1] = Auftrag.Status;
                Items[2] = Auftrag.Adressnummer;
                Items[3] = Auftrag.Name;
                Items[4] = Auftrag.PLZ;
                Items[5] = Auftrag.Ort;
                Items[6] = Auftrag.Währung;
                // The printed amount is unsigned and cell 8 holds the sign: -20 gives
                // BetragString(20) and "-", while 20 leaves cell 8 empty.
                double Betrag = Auftrag.Auftragswert < 0 ? -Auftrag.Auftragswert : Auftrag.Auftragswert;
                Items[7] = MLReport.BetragString(Betrag);
                Items[8] = Auftrag.Auftragswert < 0 ? "-" : "";
                OffsetY = DrawItemsLine(Items, MLReport.StandardFont, OffsetY);
                // The cursor moves before the amount is added; nothing in the rest of the
                // iteration returns, so each amount is added exactly once.
                LetztesDatum = Auftrag.Datum;
                iIndex++;

                // Tagessummen
                if (Tagessummen.ContainsKey(Auftrag.Währung))
                    Tagessummen[Auftrag.Währung] = (double)Tagessummen[Auftrag.Währung] + Auftrag.Auftragswert;
                else
                    Tagessummen[Auftrag.Währung] = Auftrag.Auftragswert;
            }
            // letzte Tagessummen
            if (iIndex == Aufträge.Count)
            {
                // Also runs for an empty list; with bTagessummen false it returns OffsetY
                // unchanged.
                OffsetY = DrawTagessummen(OffsetY, LetztesDatum);
                if (OffsetY == 0F)
                    return true;
                // Setting iIndex to Count+1 marks the last sums as printed, so a later call passes
                // straight to DrawAuftragssummen.
                iIndex++;
            }
            if (iIndex < Aufträge.Count)
                return true;
            // gesamte Summenwerte
            return DrawAuftragssummen(OffsetY);
        }
    }
}
