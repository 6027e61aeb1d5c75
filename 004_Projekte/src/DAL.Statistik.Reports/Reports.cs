/*
 * Builds two printable reports and the classes that hold their rows. Provisionsabrechnung runs a
 * commission query once in its constructor, turns each row into a Prosvisionszeile and keeps
 * running totals per currency; its Print override then lays the rows out page by page and ends
 * with a totals block. Artikelliste also loads all article rows up front, into ArtikellisteData
 * objects, and prints them with a column layout picked by the sort criterion. InitSpalten and
 * Print pick that layout with the same string comparisons. Both Print overrides keep their read
 * position in iIndex across calls, reset it on page 1, and return true while another page is
 * needed.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;


using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte;
using DAL.Statistik.DBAL;

namespace DAL.Statistik.Reports
{
    /// <summary>
    /// Plain property bag for one statistic row; each property reads and writes one private field
    /// with no checks.
    /// </summary>
    public class StatistikreportData
    {
        #region Fields
            private Int32 kundennummer; 
            private string name;
            private Int32 vertreternummer; 
            private string vertretername;
            private Int32 warengruppenummer;
            private string warengruppebezeichnung; 
            /// <summary>
            /// These double fields back laufenderMonat, laufendesJahr, laufendesJahrRohaufschlag,
            /// Vorjahresvergleich and Vorjahresumsatz respectively.
            /// </summary>
            private Double lfdMonat; 
            private Double lfdJahr; 
            private Double lfdJahrRohaufschlag;
            private Double vjVergleich; 
            private Double vjUmsatz; 

            private Int32 auftragsart;
            private Int32 branchenummer;
            private string branchebezeichnung;
            private Int32 kundengruppenummer;
            private string kundengruppebezeichnung;
            private Int32 verkaufsgebietnummer;
            private string verkaufsgebietbezeichnung;
        #endregion

        #region Constructor
        /// <summary>
        /// Numbers start at 0 and texts at an empty string, so no text property returns null before
        /// its setter has run.
        /// </summary>
        public StatistikreportData()
        {
            this.kundennummer = 0;
            this.name = "";
            this.vertreternummer = 0;
            this.vertretername = "";
            this.warengruppenummer = 0;
            this.warengruppebezeichnung = "";
            this.lfdMonat = 0;
            this.lfdJahr = 0;
            this.lfdJahrRohaufschlag = 0;
            this.vjVergleich = 0;
            this.vjUmsatz = 0;

            this.auftragsart = 0;
            this.branchenummer = 0;
            this.branchebezeichnung = "";
            this.kundengruppenummer = 0;
            this.kundengruppebezeichnung = "";
            this.verkaufsgebietnummer = 0;
            this.verkaufsgebietbezeichnung = "";
        }
        #endregion

        #region Properties
        public Int32 Kundennummer
        {
            get
            {
                return kundennummer;
            }
            set
            {
                kundennummer = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Int32 Vertreternummer
        {
            get
            {
                return vertreternummer;
            }
            set
            {
                vertreternummer = value;
            }
        }

        public string Vertretername
        {
            get
            {
                return vertretername;
            }
            set
            {
                vertretername = value;
            }
        }

        public Int32 Warengruppenummer
        {
            get
            {
                return warengruppenummer;
            }
            set
            {
                warengruppenummer = value;
            }
        }

        public string Warengruppebezeichnung
        {
            get
            {
                return warengruppebezeichnung;
            }
            set
            {
                warengruppebezeichnung = value;
            }
        }

        public Double laufenderMonat
        {
            get
            {
                return lfdMonat;
            }
            set
            {
                lfdMonat = value;
            }
        }

        public Double laufendesJahr
        {
            get
            {
                return lfdJahr;
            }
            set
            {
                lfdJahr = value;
            }
        }

        public Double laufendesJahrRohaufschlag
        {
            get
            {
                return lfdJahrRohaufschlag;
            }
            set
            {
                lfdJahrRohaufschlag = value;
            }
        }

        public Double Vorjahresvergleich
        {
            get
            {
                return vjVergleich;
            }
            set
            {
                vjVergleich = value;
            }
        }

        public Double Vorjahresumsatz
        {
            get
            {
                return vjUmsatz;
            }
            set
            {
                vjUmsatz = value;
            }
        }

        public Int32 Auftragsart
        {
            get
            {
                return auftragsart;
            }
            set
            {
                auftragsart = value;
            }
        }

        public Int32 Branchenummer
        {
            get
            {
                return branchenummer;
            }
            set
            {
                branchenummer = value;
            }
        }

        public string Branchebezeichnung
        {
            get
            {
                return branchebezeichnung;
            }
            set
            {
                branchebezeichnung = value;
            }
        }

        public Int32 Kundengruppenummer
        {
            get
            {
                return kundengruppenummer;
            }
            set
            {
                kundengruppenummer = value;
            }
        }

        public string Kundengruppebezeichnung
        {
            get
            {
                return kundengruppebezeichnung;
            }
            set
            {
                kundengruppebezeichnung = value;
            }
        }

        public Int32 Verkaufsgebietnummer
        {
            get
            {
                return verkaufsgebietnummer;
            }
            set
            {
                verkaufsgebietnummer = value;
            }
        }

        public string Verkaufsgebietbezeichnung
        {
            get
            {
                return verkaufsgebietbezeichnung;
            }
            set
            {
                verkaufsgebietbezeichnung = value;
            }
        }
        #endregion

    }


    /// <summary>
    /// One printed commission line, filled once from the current reader row and read-only
    /// afterwards.
    /// </summary>
    public class Prosvisionszeile
    {
        public readonly int Rechnungsnummer;
        public readonly DateTime Rechnungsdatum;
        public readonly int Kundennummer;
        public readonly string Name;
        public readonly double Provisionsbasis;
        public readonly double Provisionsbetrag;
        public readonly double Provision;
        public readonly string Währung;
        /// <summary>
        /// Reads columns by position, so the query behind the reader must return them in this
        /// order: invoice number, invoice date, customer number, two name parts, commission basis,
        /// commission percent and currency. The caller must already have advanced the reader with
        /// Read().
        /// </summary>
        public Prosvisionszeile(IDataReader rd)
        {
            Rechnungsnummer = rd.GetInt32(0);
            Rechnungsdatum = rd.GetDateTime(1);
            Kundennummer = rd.GetInt32(2);
            // Columns 3 and 4 are joined with one space, so parts "A" and "B" give "A B".
            Name = rd.GetString(3) + " " + rd.GetString(4);
            Provisionsbasis = rd.GetDouble(5);
            Provision = rd.GetDouble(6);
            // The amount is computed here, not read: Provision is a percentage of Provisionsbasis.
            // For example, basis 250.0 and Provision 4.0 give 4.0 * 250.0 / 100 = 10.0. This line
            // must stay after Provision is assigned, because it reads that field.
            Provisionsbetrag = Provision * Provisionsbasis / 100;
            Währung = rd.GetString(7);
        }
    }



    /// <summary>
    /// Commission statement for one representative over a date range; all data is loaded in the
    /// constructor, and Print only walks the stored list.
    /// </summary>
    public class Provisionsabrechnung : MLReport
    {
        /// <summary>
        /// Rows in reader order; Print relies on this order to group consecutive lines of the same
        /// invoice.
        /// </summary>
        protected ArrayList Prosvisionszeilen = new ArrayList();
        /// <summary>
        /// Maps each currency to a running double total; SortedList keeps its keys ordered, so the
        /// totals block lists currencies in key order.
        /// </summary>
        protected SortedList Prosvisionssummen = new SortedList();
        /// <summary>
        /// Invoice number of the last printed row; -1 makes the first row show its invoice columns,
        /// as long as no real invoice number is -1.
        /// </summary>
        private int LetzteRechnungsnummer = -1;

        /// <summary>
        /// Builds the heading texts from the dates and the representative, runs the query with the
        /// representative's ID and the range, and then defines the ten output columns that Print
        /// and DrawProvisionssummen fill by index.
        /// </summary>
        public Provisionsabrechnung(FirmenDaten fd, KontakteItemView Vertreter, DateTime Auswertungsdatum, DateTime DatumVon, DateTime DatumBis)
            : base(Drucker.CurrentPrinter)
        {
            Überschrift = "Provisionsabrechnung vom " + Auswertungsdatum.ToLongDateString();
            ListenbeschreibungText = "";
            Listenbeschreibung = "Zeitraum vom " +DatumVon.ToShortDateString() +" bis " +DatumBis.ToShortDateString()+"\nVertreter: " + Vertreter.Nummer + " " + Vertreter.Name;

            ProvisionsabrechnungSQLCommand sqlcmd = new ProvisionsabrechnungSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen, Vertreter.ID, DatumVon, DatumBis);
            IDataReader rd = sqlcmd.ExecuteReader();
            // The finally closes the reader even when reading or converting a row throws, so a
            // failed load leaves no open reader behind.
            try
            {
                while (rd.Read())
                {
                    Prosvisionszeile pz = new Prosvisionszeile(rd);
                    Prosvisionszeilen.Add(pz);

                    // Totals per currency: the first row of a currency stores its amount and later
                    // rows add to it, so EUR rows of 10.0 and 5.5 give a EUR total of 15.5.
                    if (Prosvisionssummen.ContainsKey(pz.Währung))
                        Prosvisionssummen[pz.Währung] = (Double)Prosvisionssummen[pz.Währung] + pz.Provisionsbetrag;
                    else
                        Prosvisionssummen[pz.Währung] = pz.Provisionsbetrag;
                }
            }
            finally
            {
                rd.Close();
            }

            // Index 4 holds the currency, 5 the basis, 7 the percent and 8 the amount. The unnamed
            // narrow columns 6 and 9 carry only a "-" when the basis or the amount is negative.
            Spalten = new Spalte[10];
            Spalten[0] = new Spalte("Rech-Nr", 17, false, MLReport.sfLeftTrim);
            Spalten[1] = new Spalte("RE-Datum", 20, false, MLReport.sfRight);
            Spalten[2] = new Spalte("Adr-Nr", 15, false, MLReport.sfRight);
            Spalten[3] = new Spalte("Name", 70, true, MLReport.sfLeftTrim);
            Spalten[4] = new Spalte("", 10, false, MLReport.sfLeftTrim);
            Spalten[5] = new Spalte("Prov-Basis", 20, false, MLReport.sfRight);
            Spalten[6] = new Spalte("", 3, false, MLReport.sfLeftTrim);
            Spalten[7] = new Spalte("Prov %", 15, false, MLReport.sfRight);
            Spalten[8] = new Spalte("Prov-Betrag", 22, false, MLReport.sfRight);
            Spalten[9] = new Spalte("", 3, false, MLReport.sfLeftTrim);
        }

        #region Anzeige Gesamtsumme

        /// <summary>
        /// Draws the totals block if it fits on the current page and returns the footer's result.
        /// Otherwise it draws nothing and returns true so another page is printed; on that page
        /// Print finds no rows left and calls this again near the top.
        /// </summary>
        protected bool DrawProvisionssummen(float Y)
        {
            int AnzahlZeilen = Prosvisionssummen.Keys.Count;
            // The space check counts one line per currency plus two more, so two currencies need 4
            // StandardFont line heights below Y. The horizontal lines and the bold heading are not
            // measured separately.
            if (Y + TextHeight(StandardFont) * (AnzahlZeilen + 2) > Margins.Bottom)
            {
                return true;
            }
            else
            {
                Y = DrawHorizontalLine(Y);

                Y = DrawTextLine("Gesamtsumme:", StandardFontBold, Margins.Left, Y);
                // With no totals at all, one blank bold line follows the heading.
                if (Prosvisionssummen.Keys.Count == 0)
                    Y += TextHeight(StandardFontBold);

                // One array is reused for every currency; only slots 4, 8 and 9 change, and each
                // of them is rewritten on every pass.
                object[] items = new object[] { "", "", "", "", "", "", "", "", "", "" };

                foreach (string Währung in Prosvisionssummen.Keys)
                {
                    items[4] = Währung;
                    double d = (double)Prosvisionssummen[Währung];
                    items[8] = BetragString(d);
                    // Slot 9 takes the minus sign for a negative total, matching the per-row
                    // layout in Print.
                    items[9] = d < 0 ? "-" : "";
                    Y = DrawItemsLine(items, StandardFont, Y);
                }
                // Two lines in a row close the totals block.
                Y = DrawHorizontalLine(Y);
                Y = DrawHorizontalLine(Y);

                // The footer is drawn directly below the block, and its return value decides
                // whether another page follows.
                return DrawReportFooter(Y);
            }
        }
        #endregion

        /// <summary>
        /// Called once per page with a 1-based page number. Draws rows from iIndex until the page
        /// is full and returns true while rows or the totals block still need a page.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            // Page 1 resets the read position and the grouping state, so a second print run starts
            // again from the first row.
            if (Pagenumber == 1)
                iIndex = 0;

            float Y = Margins.Top;
            if (Pagenumber == 1)
            {
                LetzteRechnungsnummer = -1;
                Y = DrawReportHeader(Y);
            }
            
            Y = DrawPageHeader(Y);

            // Stops when one more StandardFont line would reach to within 1 unit of the bottom
            // margin, or when every row has been printed.
            while (Y + TextHeight(StandardFont) < Margins.Bottom - 1
            && iIndex < Prosvisionszeilen.Count)
            {
                Prosvisionszeile pz = (Prosvisionszeile)Prosvisionszeilen[iIndex];
                object[] items = new object[] { "", "", "", "", "", "", "", "", "", "" };

                // Invoice number, date, customer number and name appear only on the first of
                // consecutive rows with the same invoice number; later rows show just the currency
                // and the amounts. This state is not reset per page, so a page that starts in the
                // middle of an invoice begins without those columns.
                if (pz.Rechnungsnummer != LetzteRechnungsnummer)
                {
                    LetzteRechnungsnummer = pz.Rechnungsnummer;
                    items[0] = pz.Rechnungsnummer;
                    items[1] = pz.Rechnungsdatum.ToShortDateString();
                    items[2] = pz.Kundennummer;
                    items[3] = pz.Name;
                }

                items[4] = pz.Währung;
                items[5] = BetragString(pz.Provisionsbasis);
                items[6] = pz.Provisionsbasis < 0 ? "-" : "";
                // Slot 7 keeps the raw double percentage; its formatting is left to the column.
                items[7] = pz.Provision;
                items[8] = BetragString(pz.Provisionsbetrag);
                items[9] = pz.Provisionsbetrag < 0 ? "-" : "";
                Y = DrawItemsLine(items, StandardFont, Y);

                // iIndex advances only after the row is drawn, so it always points to the next
                // unprinted row, which is where the next page resumes.
                iIndex++;
            }

            // Rows remain, so another page is requested before any totals are drawn.
            if (iIndex < Prosvisionszeilen.Count)
                return true;

            // Every row is done; the totals block decides whether one more page is needed.
            return DrawProvisionssummen(Y);
        }
    }
}

namespace DAL.Statistik.Reports
{
    /// <summary>
    /// Article list report. Rows load in the constructor; the row layout in Print and the columns
    /// in InitSpalten are both chosen by the same Sortierkriterium strings, so a new criterion has
    /// to be added to both.
    /// </summary>
    public class Artikelliste : StatistikReport
    {
        private FirmenDaten firmenDaten = null;
        private ArtikellisteReportRestrictions Kriterien;
        private DateTime Datum = DateTime.Today;
        private List<ArtikellisteData> data;

        /// <summary>
        /// Builds the headings and loads every row through ArtikellisteSQLCommand with the given
        /// criteria. The columns are set last because InitSpalten reads Kriterien.
        /// </summary>
        public Artikelliste(FirmenDaten fd, ArtikellisteReportRestrictions Kriterien)
            : base(fd)
        {
            this.firmenDaten = fd;

            this.Kriterien = Kriterien;

            this.data = new List<ArtikellisteData>();

            Überschrift = "Artikelliste vom " + DateTime.Today.ToShortDateString();
            ListenbeschreibungText = "";
            Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

            ArtikellisteSQLCommand sqlcmd;
            sqlcmd = new ArtikellisteSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen, Kriterien);
            IDataReader rd = sqlcmd.ExecuteReader();
            ArtikellisteData artlistdata;
            // Columns are read by name and converted with Convert.ToString, which turns DBNull
            // into an empty string. Together with the empty defaults of ArtikellisteData, this
            // makes every field a non-null string, which Print's Trim calls and empty checks
            // depend on.
            while (rd.Read())
            {
                artlistdata = new ArtikellisteData();
                artlistdata.Warengruppenummer = Convert.ToString(rd["Warengruppenummer"]);
                artlistdata.Warengruppebezeichnung = Convert.ToString(rd["Warengruppebezeichnung"]);
                artlistdata.Artikelnummer = Convert.ToString(rd["Artikelnummer"]);
                artlistdata.Artikelbezeichnung = Convert.ToString(rd["Artikelbezeichnung"]);
                artlistdata.MatchCode = Convert.ToString(rd["Matchcode"]);
                artlistdata.ArtikelID = Convert.ToString(rd["ArtikelID"]);

                artlistdata.Artikelcode = Convert.ToString(rd["Artikelcode"]);
                data.Add(artlistdata);
            }
            rd.Close();

            // Leaves iIndex equal to data.Count; Print sets it back to 0 on page 1 before any row
            // is drawn.
            iIndex = 0;
            while (iIndex < data.Count)
            {
                iIndex++;
            }

            Spalten = InitSpalten();
        }

        /// <summary>
        /// Draws rows from iIndex until the page is full. Returns true for another page, or false
        /// after the row-count line once every row is drawn.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            if (Pagenumber == 1)
                iIndex = 0;
            float Y = Margins.Top;

            if (Pagenumber == 1)
            {
                Y = DrawReportHeader(Y);
            }
            Y = DrawPageHeader(Y);

            for (; iIndex < data.Count; iIndex++)
            {
                // The room check uses StandardFont's height, although rows are drawn in SmallFont.
                // On a full page it draws a line and returns true without advancing iIndex, so
                // this row opens the next page.
                if (Y + TextHeight(StandardFont) > Margins.Bottom)
                {
                    Y = DrawHorizontalLine(Y);
                    return true;
                }
                ArtikellisteData artlistdata = data[iIndex];
                object[] items;
                // Each branch puts the sort field first and must keep its item order in step with
                // the matching branch of InitSpalten; the " " items fill the one-wide spacer
                // columns.
                if (Kriterien.Sortierkriterium == "Artikelcode")
                {
                    // A non-empty Artikelnummer is converted to an int, so it must hold a whole
                    // number or Convert.ToInt32 throws FormatException; an empty one stays an
                    // empty string.
                    items = new object[]{artlistdata.Artikelcode
                                        , " "
                                        , artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()
                                        , " "
                                        , artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()};
                }
                else if (Kriterien.Sortierkriterium == "Matchcode")
                {
                    items = new object[]{artlistdata.MatchCode.Trim()
                                        , " "
                                        , artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()
                                        , " "
                                        , artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()};
                } 
                else if (Kriterien.Sortierkriterium == "Warengruppe/Artikelcode")
                {
                    items = new object[]{artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()
                                        , " "
                                        , artlistdata.Artikelcode.Trim()
                                        , " "
                                        , artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()};
                }
                else if (Kriterien.Sortierkriterium == "Warengruppe/Artikelnummer")
                {
                    items = new object[]{artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()
                                        , " "
                                        , artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()
                                        , " "
                                        , artlistdata.MatchCode.Trim()};
                }
                else if (Kriterien.Sortierkriterium == "Warengruppe/Bezeichnung")
                {
                    items = new object[]{artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()
                                        , " "
                                        , artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.MatchCode.Trim()};
                }
                else
                {
                    // Any other criterion, including one not listed above, falls back to article
                    // number first.
                    items = new object[]{artlistdata.Artikelnummer != "" ? Convert.ToInt32(artlistdata.Artikelnummer) : (object)""
                                        , " "
                                        , artlistdata.Artikelbezeichnung.Trim()
                                        , " "
                                        , artlistdata.MatchCode.Trim()
                                        , " "
                                        , artlistdata.Warengruppenummer
                                        , " "
                                        , artlistdata.Warengruppebezeichnung.Trim()
                                        , " "
                                        , artlistdata.Artikelcode.Trim()};
                }

                Y = DrawItemsLine(items, SmallFont, Y);

            }
            // After the last row come a gap of 5 units, a line and the count of all loaded rows,
            // so 120 rows print "120 Sätze gelistet".
            Y += 5;
            Y = DrawHorizontalLine(Y);
            Y = DrawTextLine(data.Count.ToString() + " Sätze gelistet", StandardFont, Y);

            return false;
        }
        /// <summary>
        /// Returns the column set for Kriterien.Sortierkriterium. The if-chain compares the same
        /// strings in the same order as Print, and data columns are separated by one-wide spacer
        /// columns.
        /// </summary>
        private Spalte[] InitSpalten()
        {
            Spalte[] lSpalten;
            if (Kriterien.Sortierkriterium == "Artikelcode")
            {
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("Artikelcode", 30, false, MLReport.sfLeft);
                lSpalten[1] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[3] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("Artikelbezeichnung", 80, false, true, MLReport.sfLeftTrim);
                lSpalten[5] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[7] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[8] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Matchcode")
            {
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("MatchCode", 30, false, true, MLReport.sfLeftTrim);
                lSpalten[1] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[3] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("Artikelbezeichnung", 80, false, true, MLReport.sfLeftTrim);
                lSpalten[5] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[7] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[8] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Warengruppe/Artikelcode")
            {
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[1] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
                lSpalten[3] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("Artikelcode", 30, false, true, MLReport.sfLeftTrim);
                lSpalten[5] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[7] = new Spalte("", 1, false, false, MLReport.sfLeft);
                // Artikelbezeichnung gets width 0 with true, true here, in the next two layouts
                // and in the default, while the Artikelcode and Matchcode layouts give it width
                // 80.
                lSpalten[8] = new Spalte("Artikelbezeichnung", 0, true, true, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Warengruppe/Artikelnummer")
            {
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[1] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
                lSpalten[3] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[5] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("Artikelbezeichnung", 0, true, true, MLReport.sfLeftTrim);
                lSpalten[7] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[8] = new Spalte("Matchcode", 30, false, true, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Warengruppe/Bezeichnung")
            {
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[1] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
                lSpalten[3] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("Artikelbezeichnung", 0, true, true, MLReport.sfLeftTrim);
                lSpalten[5] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[7] = new Spalte("", 1, false, false, MLReport.sfLeft);
                lSpalten[8] = new Spalte("Matchcode", 30, false, true, MLReport.sfLeftTrim);
            }
            else
            {
                // Default layout; its spacer headers are a single space rather than empty.
                lSpalten = new Spalte[9];
                lSpalten[0] = new Spalte("Artikel", 15, false, MLReport.sfRight);
                lSpalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                lSpalten[2] = new Spalte("Artikelbezeichnung", 0, true, true, MLReport.sfLeftTrim);
                lSpalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                lSpalten[4] = new Spalte("MatchCode", 30, false, true, MLReport.sfLeftTrim);
                lSpalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                lSpalten[6] = new Spalte("WGRP", 15, false, false, MLReport.sfRight);
                lSpalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                lSpalten[8] = new Spalte("Warengruppe", 50, false, false, MLReport.sfLeftTrim);
            }

            return lSpalten;
        }
    }
    /// <summary>
    /// Holder for one loaded article row. All values are strings, including the numbers, and they
    /// start empty so Print can call Trim on any of them and compare them with "".
    /// </summary>
    public class ArtikellisteData
    {
        #region Fields
        private string artikelnummer;
        private string artikelbezeichnung;
        private string matchcode;
        private string warengruppenummer;
        private string warengruppebezeichnung;
        private string artikelid;
        private string artikelcode;
        #endregion

        #region Constructor
        public ArtikellisteData()
        {
            warengruppenummer = "";
            warengruppebezeichnung = "";
            artikelnummer = "";
            artikelbezeichnung = "";
            matchcode = "";
            artikelid = "";
            artikelcode = "";
        }
        #endregion

        #region Properties
        public string Warengruppenummer
        {
            get
            {
                return warengruppenummer;
            }
            set
            {
                warengruppenummer = value;
            }
        }

        public string Warengruppebezeichnung
        {
            get
            {
                return warengruppebezeichnung;
            }
            set
            {
                warengruppebezeichnung = value;
            }
        }

        public string Artikelnummer
        {
            get
            {
                return artikelnummer;
            }
            set
            {
                artikelnummer = value;
            }
        }
        public string Artikelbezeichnung
        {
            get
            {
                return artikelbezeichnung;
            }
            set
            {
                artikelbezeichnung = value;
            }
        }
        public string MatchCode
        {
            get
            {
                return matchcode;
            }
            set
            {
                matchcode = value;
            }
        }
        public string ArtikelID
        {
            get
            {
                return artikelid;
            }
            set
            {
                artikelid = value;
            }
        }
        public string Artikelcode
        {
            get
            {
                return artikelcode;
            }
            set
            {
                artikelcode = value;
            }
        }
        #endregion
    }
}
