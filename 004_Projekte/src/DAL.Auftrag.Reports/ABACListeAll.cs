/*
 * Builds a printable list of order header rows. The base class picks labels and the selection text
 * from the chosen sort date. ReadKopfzeilen turns reader rows into AuftraglistenZeile objects and
 * sums their values per currency. AUAGListeGesamt defines nine columns and draws the rows page by
 * page in Print, carrying the position in iIndex between calls. Once every row is drawn, Print
 * draws the per-currency totals block. Aufträge and Auftragssummen must be filled by
 * ReadKopfzeilen before printing starts.
 */
using System;
using System.Collections;
using System.Data.SqlClient;

using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Auftrag.Reports
{
    /// <summary>
    /// Subclasses must end Spalten with the currency, amount and sign columns, because
    /// DrawAuftragssummen writes into the last three slots of a row sized to Spalten.
    /// </summary>
    public class AUAGListeBase : MLReport
    {
        /// <summary>
        /// Decides which of the three dates each row shows as Datum, and which labels the
        /// constructor picks.
        /// </summary>
        protected Sortierdatum Sortierdatum;

        /// <summary>
        /// One AuftraglistenZeile per order number kept by ReadKopfzeilen, in the order the reader
        /// delivered them.
        /// </summary>
        protected System.Collections.ArrayList Aufträge = new System.Collections.ArrayList();
        /// <summary>
        /// Currency code mapped to a boxed double total; the sorted list keeps the codes in key
        /// order, so the totals print in that order.
        /// </summary>
        protected System.Collections.SortedList Auftragssummen = new System.Collections.SortedList();
        protected string Datumsbezeichnung = "";
        protected string KopfzeileBezeichnung = "";
        protected string KopfzeilewertBezeichnung= "";

        /// <summary>
        /// Only the Angebotsdatum case sets Überschrift; for the other two sort dates the subclass
        /// must set it. Any other enum value leaves all three labels as empty strings.
        /// </summary>
        protected AUAGListeBase(int VerwaltungsnummerVon, int VerwaltungsnummerBis, int KontaktnummerVon, int KontaktnummerBis, DateTime DatumVon, DateTime DatumBis, Sortierdatum sd)
        :base(Drucker.Laserdrucker)
        {
            this.Sortierdatum = sd;
            switch (sd)
            {
                case Sortierdatum.Angebotsdatum:
                    Überschrift = "Angebotsliste vom " + System.DateTime.Today.ToShortDateString();

                    Datumsbezeichnung = "Datum";
                    KopfzeileBezeichnung = "Angebot";
                    KopfzeilewertBezeichnung= "Angebotswert";
                    break;
                case Sortierdatum.Lieferdatum:
                    Datumsbezeichnung = "Lieferdatum";
                    KopfzeileBezeichnung = "Auftrag";
                    KopfzeilewertBezeichnung= "Auftragswert";
                    break;
                case Sortierdatum.Auftragsdatum:
                    Datumsbezeichnung = "Auftragsdatum";
                    KopfzeileBezeichnung = "Auftrag";
                    KopfzeilewertBezeichnung= "Auftragswert";
                    break;
            }

            ListenbeschreibungText = "Auswahlkriterien: ";
            Listenbeschreibung = Datumsbezeichnung + " vom " + DatumVon.ToShortDateString() + " bis " + DatumBis.ToShortDateString();
            // The label is combined with "snummer", so "Auftrag" gives "Auftragsnummer von 1 bis
            // 500".
            Listenbeschreibung += "\n" + KopfzeileBezeichnung + "snummer von " + VerwaltungsnummerVon.ToString() + " bis " + VerwaltungsnummerBis.ToString();
            Listenbeschreibung += "\nKundenummer von " + KontaktnummerVon.ToString() + " bis " + KontaktnummerBis.ToString();
        }

        /// <summary>
        /// Reads every row, keeps one per order number, and adds each kept row's signed value to
        /// the total of its currency.
        /// </summary>
        protected virtual void ReadKopfzeilen(System.Data.IDataReader rd)
        {
            try
            {
                int lastAuftragsnummer = -1;
                while (rd.Read())
                {
                    AuftraglistenZeile abl = new AuftraglistenZeile(rd, Sortierdatum);
                    // Only the previous row is compared, so repeated rows of one order are dropped
                    // only when the reader returns them next to each other. Starting at -1 keeps
                    // the first row unless its number is -1.
                    if (lastAuftragsnummer == abl.Auftragsnummer)
                    {
                        // überspringen
                    }
                    else
                    {
                        lastAuftragsnummer = abl.Auftragsnummer;
                        // Example: EUR rows of 100 and -30 leave Auftragssummen["EUR"] at 70; a
                        // first USD row simply creates its entry.
                        if (Auftragssummen.ContainsKey(abl.Währung))
                            Auftragssummen[abl.Währung] = (double)Auftragssummen[abl.Währung] + abl.Auftragswert;
                        else
                            Auftragssummen[abl.Währung] = abl.Auftragswert;
                        Aufträge.Add(abl);
                    }
                }
            }
            finally
            {
                // The reader is closed even when reading or converting a row throws.
                rd.Close();
            }
        }
        /// <summary>
        /// Returns true without drawing anything when the block does not fit, so Print asks for
        /// another page and the whole block is tried again there. Otherwise it returns the result
        /// of DrawReportFooter.
        /// </summary>
        protected virtual bool DrawAuftragssummen(float Y)
        {
            int n = Auftragssummen.Keys.Count;
            // Space is reserved for one line per currency plus two lines, measured with the
            // standard font.
            if (Y + base.TextHeight(MLReport.StandardFont) * (n + 2) > base.Margins.Bottom)
                return true;
            Y = base.DrawHorizontalLine(Y);
            base.DrawTextLine(KopfzeilewertBezeichnung + " gesamt:", MLReport.StandardFontBold, base.Margins.Left, Y);
            // wenn es KEIN Ergebnis gibt, wird die vorherige Name-Spalte breiter - nun fehlt aber ein Titel!
            if (Auftragssummen.Keys.Count == 0)
                Y += base.TextHeight(MLReport.StandardFontBold);

            // Only the last three cells are set; the others stay null and print empty.
            Object[] Items = new Object[Spalten.Length];
            foreach (string s in Auftragssummen.Keys)
            {
                double d = (double)Auftragssummen[s];
                // The sign goes in its own column: a total of -70 is drawn as amount 70 with "-"
                // in the last cell.
                double dAbs = (d < 0) ? -d : d;
                Items[Spalten.Length - 3] = s;
                Items[Spalten.Length - 2] = BetragString(dAbs);
                Items[Spalten.Length - 1] = ((d < 0) ? "-" : "");
                Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y);
            }
            Y = base.DrawHorizontalLine(Y);
            Y = base.DrawHorizontalLine(Y);
            return DrawReportFooter(Y);
        }
    }

    /// <summary>
    /// One order header row read by column position from a data reader, with the value
    /// sign-adjusted and the display date chosen by the sort setting.
    /// </summary>
    public class AuftraglistenZeile
    {
        public DateTime Datum, Angebotsdatum, Auftragsdatum, Lieferdatum;
        public int Auftragsnummer;
        public string Status;
        public int Adressnummer;
        public string Name;
        public string PLZ;
        public string Ort;
        public string Währung;
        public int Auftragsart;
        public double Auftragswert;
        /// <summary>
        /// Columns 0 to 12 must arrive in exactly this order: number, three dates, status, address
        /// number, two name parts, postcode, town, type, value and currency.
        /// </summary>
        public AuftraglistenZeile(System.Data.IDataReader rd, Sortierdatum sd)
        {
            int i = 0;
            Auftragsnummer = rd.GetInt32(i++);
            Angebotsdatum = rd.GetDateTime(i++);
            Lieferdatum = rd.GetDateTime(i++);
            Auftragsdatum = rd.GetDateTime(i++);
            Status = rd.GetString(i++);
            Adressnummer = rd.GetInt32(i++);
            String s1 = rd.GetString(i++);
            String s2 = rd.GetString(i++);
            // With s1 "X" and s2 "Y" the name is "Y X"; an empty s1 gives just "Y".
            Name = s1 == "" ? s2 : s2 + " " + s1;
            PLZ = rd.GetString(i++);
            Ort = rd.GetString(i++);
            Auftragsart = rd.GetInt32(i++);
            Auftragswert = rd.GetDouble(i++);
            // A type above 10 stores its value negated, so it reduces the currency total and
            // prints with a "-" sign.
            if (Auftragsart > 10) Auftragswert *= -1;
            Währung = rd.GetString(i++);

            // For any other enum value, Datum keeps the default DateTime.
            switch (sd)
            {
                case Sortierdatum.Angebotsdatum:
                    Datum = Angebotsdatum;
                    break;
                case Sortierdatum.Auftragsdatum:
                    Datum = Auftragsdatum;
                    break;
                case Sortierdatum.Lieferdatum:
                    Datum = Lieferdatum;
                    break;
            }
        }
    }
    /// <summary>
    /// A header row that also carries one position, read from columns 13 to 27 of the same reader
    /// row.
    /// </summary>
    public class AuftraglisteEinzelpositionZeile : AuftraglistenZeile
    {
        public readonly bool Empty;
        public readonly double Bestellmenge;
        public readonly int Nachkommastellen;
        public readonly string Mengeneinheit;
        public readonly string Bezeichnung;
        public readonly double Preis;
        public readonly double Verrechnungsmenge;
        public readonly double Konditionenrabatt;
        public readonly double Sonderrabatt;
        public readonly string Zusatztext;
        public readonly string Artikelnummer;
        public readonly double Biersteuer;
        public readonly double Einstandspreis;
        public readonly int Positionsnummer;
        public readonly PositionszeilenTyp Typ;
        public readonly Guid ArtikelID;
        public AuftraglisteEinzelpositionZeile(System.Data.IDataReader rd, Sortierdatum sd)
            : base(rd, sd)
        {
            int i = 13;	// die ersten 13 Spalten hat die Basisklasse gelesen - erst ab der 14. beginnt die Position

            // GetValue is used so a DBNull can be detected. A null quantity marks an order without
            // a position: Empty is set and every position field keeps its default.
            Object o = rd.GetValue(i++);
            if (o == System.DBNull.Value)
            {
                Empty = true;
            }
            else
            {
                Empty = false;
                // The unboxing cast only works if the column arrives as a double; any other
                // numeric type throws InvalidCastException.
                Bestellmenge = (double)o;
                Nachkommastellen = rd.GetInt32(i++);
                Mengeneinheit = rd.GetString(i++);
                Bezeichnung = rd.GetString(i++);
                Preis = rd.GetDouble(i++);
                Verrechnungsmenge = rd.GetDouble(i++);
                Konditionenrabatt = rd.GetDouble(i++);
                Sonderrabatt = rd.GetDouble(i++);
                Zusatztext = rd.GetString(i++);
                Artikelnummer = rd.GetString(i++);
                System.Guid GuidArtikelID = rd.GetGuid(i++);	// hat der Artikel eine Guid, dann ist das kein Textartikel - WICHTIG
                // wg. der folgenden Abfragen
                Typ = DAL.Auftrag.Position.Typ(Artikelnummer, GuidArtikelID);

                // The guid at column 23 only feeds the type check; columns 24 to 27 follow, and
                // ArtikelID is read separately from column 26.
                Positionsnummer = rd.GetInt32(i++);
                Biersteuer = rd.GetDouble(i++);
                ArtikelID = rd.GetGuid(i++);
                Einstandspreis = rd.GetDouble(i++);
            }
        }
        /// <summary>
        /// Computed from the stored price, quantities, both discounts and Biersteuer by the shared
        /// Position routine; for an Empty row all inputs are zero.
        /// </summary>
        public double Bestellwert
        {
            get
            {
                return DAL.Auftrag.Position.Positionswert(Preis, Bestellmenge, Verrechnungsmenge, Konditionenrabatt, Sonderrabatt, Biersteuer);
            }
        }
        /// <summary>
        /// Appends the extra text on a second line, only when it is not empty.
        /// </summary>
        public string Text
        {
            get
            {
                if (Zusatztext != "")
                    return Bezeichnung + "\n" + Zusatztext;
                else
                    return Bezeichnung;
            }
        }
    }

    /// <summary>
    /// Lists one line per order: number, date, status, address number, name, town, currency, and
    /// the value with a separate sign column.
    /// </summary>
    public class AUAGListeGesamt : AUAGListeBase
    {
        public AUAGListeGesamt(
                int VerwaltungsnummerVon, 
                int VerwaltungsnummerBis, 
                int KontaktnummerVon, 
                int KontaktnummerBis,
                DateTime DatumVon, 
                DateTime DatumBis, 
                Sortierdatum Sortierdatum)
        : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, Sortierdatum)
        {
            // The headers use labels that the base constructor has already set, since it runs
            // first.
            Spalten = new DAL.Common.Reports.Spalte[9];
            Spalten[0] = new Spalte(KopfzeileBezeichnung, 17.0f, false, MLReport.sfLeftTrim);
            Spalten[1] = new Spalte(Datumsbezeichnung, 25.0f, false, MLReport.sfRight);
            Spalten[2] = new Spalte("Status", 25.0f, false, MLReport.sfLeftTrim);
            Spalten[3] = new Spalte("Adr-Nr", 15.0f, false, MLReport.sfRight);
            Spalten[4] = new Spalte("Name", 70.0f, true, MLReport.sfLeftTrim);
            Spalten[5] = new Spalte("Ort", 70.0f, true, MLReport.sfLeftTrim);
            Spalten[6] = new Spalte("WKZ", 12.0f, false, MLReport.sfLeftTrim);
            Spalten[7] = new Spalte(KopfzeilewertBezeichnung, 25.0f, false, MLReport.sfRight);
            // This 3-unit column holds only the "-" sign, so the value column always shows the
            // absolute amount.
            Spalten[8] = new Spalte("", 3.0f, false, MLReport.sfLeftTrim);
        }

        /// <summary>
        /// Draws the rows that fit on this page and returns true while rows remain or the totals
        /// block still needs a page.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            // Page 1 resets the index, so printing the report again starts from the first row.
            if (Pagenumber == 1) iIndex = 0;
            float Y = base.Margins.Top;
            // The report header is drawn for every page number above 0, and the page header on
            // every page.
            if (Pagenumber > 0)
            {
                Y = DrawReportHeader(Y);
            }

            Y = DrawPageHeader(Y, false);
            // Each row needs one standard-font line; the loop stops when that line would reach
            // within 1 unit of the bottom margin or the list is exhausted.
            while (Y + base.TextHeight(MLReport.StandardFont) < base.Margins.Bottom - 1 && iIndex < Aufträge.Count)
            {
                AuftraglistenZeile abl = (AuftraglistenZeile)Aufträge[iIndex];
                Object[] Items = new Object[9];
                Items[0] = abl.Auftragsnummer;
                Items[1] = abl.Datum.ToShortDateString();
                Items[2] = abl.Status;
                Items[3] = abl.Adressnummer;
                Items[4] = abl.Name;
                Items[5] = abl.Ort;
                Items[6] = abl.Währung;
                // As in the totals block, the absolute value goes in column 7 and its sign in
                // column 8.
                double wert = abl.Auftragswert < 0 ? -abl.Auftragswert : abl.Auftragswert;
                Items[7] = BetragString(wert);
                Items[8] = abl.Auftragswert < 0 ? "-" : "";

                Y = base.DrawItemsLine(Items, MLReport.StandardFont, Y);

                iIndex++;
            }
            // The totals are attempted only after the last row; if they do not fit,
            // DrawAuftragssummen returns true and they move to the next page.
            if (iIndex < Aufträge.Count)
                return true;
            else
                return DrawAuftragssummen(Y);
        }
    }

}
