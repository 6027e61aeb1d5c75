/*
 * Builds and prints an article sales statistic that compares the last month of the chosen period,
 * the period itself and the same months one year earlier, for quantity, net value and, optionally,
 * markup. The constructor does the data work. It clamps the period to at most one year and streams
 * invoice positions from ArtikelStatistikSQLCommand. It condenses consecutive rows into
 * ArtikelStatistikreportData entries per article or product group. It collects one order discount
 * per invoice and inserts those discounts as extra rows after each sort group. Print is then
 * called page by page. It walks the prepared list with the shared index iIndex, keeps running
 * totals for customer, sort group and report in fields, and draws group and report footers. Those
 * totals must be zeroed before each new print run.
 */
using DAL.Auftrag;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Statistik.DBAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DAL.Statistik.Reports 
{
	/// <summary>
	/// Zusammenfassung für ArtikelStatistik.
	/// </summary>
	public class ArtikelStatistik : StatistikReport
	{
		/// <summary>
		/// Suffix appended to the list description; it names the condensing mode.
		/// </summary>
		private string ÜberschriftSortierkriterium="";
		/// <summary>
		/// Report-wide totals, added to for every printed row and shown by DrawReportFooter. They
		/// are reset at the end of Print so that a new run starting at page 1 begins from zero.
		/// </summary>
		private double GesamtMonatMenge=0;
        private double GesamtMonatWert = 0;
        private double GesamtJahrMenge = 0;
        private double GesamtJahrWert = 0;
        private double GesamtJahrrohaufschlag = 0;
		private double GesamtVorjahrVergleichMenge=0;
		private double GesamtVorjahrVergleichWert=0;

		/// <summary>
		/// Totals of the current customer, shown by DrawGroupFooter and reset whenever the customer
		/// number changes between printed rows.
		/// </summary>
		private double GruppeMonatMenge=0;
        private double GruppeMonatWert = 0;
        private double GruppeJahrMenge = 0;
        private double GruppeJahrWert = 0;
        private double GruppeJahrRohaufschlag = 0;
		private double GruppeVorjahrVergleichMenge=0;
		private double GruppeVorjahrVergleichWert=0;

		/// <summary>
		/// Totals of the current group of the sort criterion (representative, branch, customer
		/// group, sales area or postcode), shown by DrawGroup1Footer and reset when that group
		/// changes.
		/// </summary>
		private double Gruppe1MonatMenge=0;
        private double Gruppe1MonatWert = 0;
        private double Gruppe1JahrMenge = 0;
        private double Gruppe1JahrWert = 0;
        private double Gruppe1JahrRohaufschlag = 0;
		private double Gruppe1VorjahrVergleichMenge=0;
		private double Gruppe1VorjahrVergleichWert=0;

		/// <summary>
		/// Customer and group key of the previously printed row; Print compares the current row
		/// against these to detect group breaks, and the footers print their labels from them.
		/// </summary>
		private int prevKunden=0;
		private string prevKundenname="";
		private int prevbreakGroup1=0;
		private string prevbreakGroup1Bez="";

		/// <summary>
		/// Filter and layout options; the constructor may shorten DatumBis before storing them.
		/// </summary>
		private ArtikelReportRestrictions Kriterien;
		/// <summary>
		/// Prepared report rows of type ArtikelStatistikreportData in print order, including
		/// inserted order-discount rows; filled only by the constructor.
		/// </summary>
		private ArrayList data;
		/// <summary>
		/// Number of print columns: 10 with markup columns, 8 without; must be set before
		/// InitSpalten and before any line array is sized.
		/// </summary>
		int Spaltenzahl=10;

		/// <summary>
		/// Prepares all report rows up front, so Print only formats and paginates. If neither
		/// ArtikelnummerVerdichten nor WarengruppeVerdichten is set, no query is run and the list
		/// stays empty.
		/// </summary>
		public ArtikelStatistik(FirmenDaten fd, ArtikelReportRestrictions Kriterien):base(fd)
		{
			this.Kriterien=Kriterien;
			data=new ArrayList();
            // Vorjahresrabatte lt. Zeitraum Monat holen
            int letzterMonat = Kriterien.DatumBis.Month;
            // Month and year of the period end; the discount collection below does not read these
            // locals.
            int letztesJahr = Kriterien.DatumBis.Year;

            int aktuellerMonat = letzterMonat;
            int aktuellesJahr = letztesJahr - 1;

            int datum=0;

            int vonNummer = 0;
            int bisNummer = 0;
            int rAuftragsDatum = 0;
            int vorjahrBisNummer = 0;
            string prevArtikel = "";
            string prevPLZ = "";
            int prevKunde = 0;
            int prevWarengruppe = 0;
            // auftragsRabatte holds one discount record per invoice number; auftragsRabatte2 later
            // sums the kept records per sort key.
            SortedList<int, auftragsRabatt> auftragsRabatte = new SortedList<int, auftragsRabatt>(); ;
            SortedList<int, auftragsRabatt> auftragsRabatte2 = new SortedList<int, auftragsRabatt>(); ;

            // Spaltenzahl initialisieren
            if (this.Kriterien.Rohaufschlag)
            {
              // Two extra columns (markup value and markup percentage) are printed only when
              // markup is requested.
              Spaltenzahl = 10;
            }
            else
            {
              Spaltenzahl = 8;
            }

            // Datensätze Monate enthalten in UNION! bis max 1 Jahr ermitteln
            if (Kriterien.DatumBis.Date > Kriterien.DatumVon.AddYears(1).Date)
            {
                // The period is limited to one year: the end becomes the last day of the month
                // before the month one year after the start, at 23:59:59. A start on the 15th of a
                // month moves one year ahead, then back 15 days, which lands on the last day of
                // the previous month.
                Kriterien.DatumBis = Kriterien.DatumVon.AddYears(1).Date;
                Kriterien.DatumBis = Kriterien.DatumBis.AddDays(-Kriterien.DatumBis.Day).Date;
                Kriterien.DatumBis = new DateTime(Kriterien.DatumBis.Year, Kriterien.DatumBis.Month, Kriterien.DatumBis.Day, 23, 59, 59);

                // The criteria object is written back so that headers and the cover page show the
                // shortened period.
                this.Kriterien = Kriterien;

                letzterMonat = this.Kriterien.DatumBis.Month;
                letztesJahr = this.Kriterien.DatumBis.Year;

                aktuellerMonat = letzterMonat;
                aktuellesJahr = letztesJahr - 1;

            }

            // Periods are compared as yyyyMM integers: a start of month 3 in year Y gives 100·Y +
            // 3 and an end of month 2 in year Y+1 gives 100·(Y+1) + 2.
            vonNummer = Kriterien.DatumVon.Year * 100 + Kriterien.DatumVon.Month;
            bisNummer = Kriterien.DatumBis.Year * 100 + Kriterien.DatumBis.Month;

            // Subtracting 100 shifts a yyyyMM number back one year, so the comparison window runs
            // from 100·(Y−1) + 3 to 100·Y + 2 in the example above.
            rAuftragsDatum = vonNummer - 100;
            // Datensätze Rechnungsjahr  UNION!
            vorjahrBisNummer = bisNummer - 100;

            // Detailliste erstellen oder nach Artikel verdichtete Liste
            if (Kriterien.ArtikelnummerVerdichten || Kriterien.WarengruppeVerdichten)
            {

                // Item-Objekt zeigt auf "Table" (Auftragsposition zeigt auf "Rechnung")
                ArtikelStatistikSQLCommand reader = new ArtikelStatistikSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);
                // The reader must deliver rows so that rows belonging to one report entry are
                // adjacent; entries are split only when a key differs from the previous row.
                IDataReader dr = reader.ExecuteReader();
                ArtikelStatistikreportData item1 = new ArtikelStatistikreportData();

                // Each row is one invoice position; a row can both register its invoice's order
                // discount and add to the current report entry.
                while (dr.Read())
                {
                    // Auftragsrabatt immer sammeln, da es keinen Artikelbezug gibt !!
                    // Sortierung auf die einzelnen Sortierkriterien -> später entsprechend einfügen
                    if (!(auftragsRabatte.ContainsKey(Convert.ToInt32(dr["Rechnungsnummer"]))))
                    {
                        // Only the first row of each invoice creates a discount record, because
                        // the order discount belongs to the whole invoice and would otherwise be
                        // counted once per position.
                        auftragsRabatt rab = new auftragsRabatt();
                        rab.Rechnungsnummer = Convert.ToInt32(dr["Rechnungsnummer"]);
                        // SortNummer decides which report group receives the discount later: 0 for
                        // article sorting (one common bucket), the postcode for postcode sorting
                        // and the customer number for every other criterion.
                        if (Kriterien.Sortierkriterium == "Artikelnummer")
                        {
                            //  ausfiltern, da nicht benötigt
                            rab.SortNummer = 0;
                        }
                        else if (Kriterien.Sortierkriterium == "Postleitzahl")
                        {
                            // The PLZ text must parse as an integer here, or int.Parse throws and
                            // the report cannot be built.
                            rab.SortNummer = int.Parse(Convert.ToString(dr["PLZ"]));
                        }
                        else
                        {
                            rab.SortNummer = Convert.ToInt32(dr["Kundennummer"]);
                        }
                        // A negative stored value is a percentage of the order value; a positive
                        // one is an absolute amount. Both end up as negative money amounts.
                        double auftragsRabattL= Convert.ToDouble(dr["Auftragsrabatt"]);

                        if (auftragsRabattL  < 0)
                        {
                                // Example: a rate of -5 on an order value of 200 gives 200 · -5 /
                                // 100 = -10.
                                auftragsRabattL= Convert.ToDouble( dr["Auftragswert"]) * auftragsRabattL / 100;
                        }
                        else
                        {
                            // An absolute discount of 10 becomes -10, so discounts reduce the
                            // totals.
                            auftragsRabattL = -auftragsRabattL;
                        }

                        // Rabatte sind negativ ^^ hier bei Gutschriften, also Vorzeichen umdrehen
                        if (Convert.ToInt32(dr["Auftragsart"]) > 10)
                        {
                            // Gutschrift umdrehen
                            auftragsRabattL = -auftragsRabattL;
                        }

                        // Discounts are assigned by invoice date as yyyyMM, while positions below
                        // use the Jahr and Monat columns.
                        datum = Convert.ToInt32(Convert.ToDateTime(dr["Rechnungsdatum"]).ToString("yyyyMM"));

                        // Previous-year window first; otherwise the current period, which also
                        // needs the full invoice date to be on or after DatumVon, so days before
                        // the start day of the first month are excluded.
                        if (datum >= rAuftragsDatum && datum <= vorjahrBisNummer)
                        {
                            rab.VorJahr = auftragsRabattL;
                        }
                        else if (Convert.ToDateTime(dr["Rechnungsdatum"]) >= Kriterien.DatumVon && datum <= bisNummer)
                        {
                            // An invoice in the last month of the period counts for both the
                            // period and the month columns.
                            rab.Jahr = auftragsRabattL;
                            if (datum == bisNummer)
                            {
                                rab.Monat = auftragsRabattL;
                            }
                        }
                        // Neuen Rabattsatz angelegt
                        auftragsRabatte.Add(rab.Rechnungsnummer, rab);
                    }

                    // Article condensing: a new entry starts when the article changes, or when the
                    // postcode changes (unless sorting by article), or when the customer changes
                    // (unless sorting by article or postcode).
                    if (Kriterien.ArtikelnummerVerdichten)
                    {
                        // neuen Listeneintrag anlegen
                        if (prevArtikel != Convert.ToString(dr["ArtikelNummer"]) || (Kriterien.Sortierkriterium != "Artikelnummer" && prevPLZ != Convert.ToString(dr["PLZ"]))
                            || (Kriterien.Sortierkriterium != "Artikelnummer" && Kriterien.Sortierkriterium != "Postleitzahl" && prevKunde != Convert.ToInt32(dr["Kundennummer"])))
                        {
                            // Before a new entry starts, the previous one is dropped if all six
                            // quantity and value sums round to zero at two decimals; markup is not
                            // checked. An entry is examined only once, when it is no longer the
                            // last one.
                            if (data.Count > 0)
                            {
                                ArtikelStatistikreportData item3 = (ArtikelStatistikreportData)data[data.Count - 1];
                                if (Math.Round(item3.laufenderMonatMenge, 2) == 0 && Math.Round(item3.laufenderMonatWert, 2) == 0 && Math.Round(item3.laufendesJahrMenge, 2) == 0 && Math.Round(item3.laufendesJahrWert, 2) == 0 && Math.Round(item3.VorjahresvergleichMenge, 2) == 0 && Math.Round(item3.VorjahresvergleichWert, 2) == 0)
                                {
                                    // letzten Eintrag aus Liste löschen
                                    data.RemoveAt(data.Count - 1);
                                }
                            }
                            // alle Werte leeren

                            item1 = new ArtikelStatistikreportData();
                            // Descriptive fields are copied from the first row of the entry; later
                            // rows of the same entry only add amounts.
                            item1.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
                            item1.Name = Convert.ToString(dr["Vorname"]) + " " + Convert.ToString(dr["Zuname"]);

                            item1.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
                            item1.Vertretername = Convert.ToString(dr["Vertreter1Vorname"]) + " " + Convert.ToString(dr["Vertreter1Zuname"]);

                            item1.Warengruppenummer = Convert.ToInt32(dr["Warengruppenummer"]);
                            item1.Warengruppebezeichnung = Convert.ToString(dr["Warengruppebezeichnung"]);

                            item1.Branchenummer = Convert.ToInt32(dr["Branchennummer"]);
                            item1.Branchebezeichnung = Convert.ToString(dr["Branchenbezeichnung"]);

                            item1.Kundengruppenummer = Convert.ToInt32(dr["Kundengruppenummer"]);
                            item1.Kundengruppebezeichnung = Convert.ToString(dr["Kundengruppebezeichnung"]);

                            item1.Verkaufsgebietnummer = Convert.ToInt32(dr["Verkaufsgebietnummer"]);
                            item1.Verkaufsgebietbezeichnung = Convert.ToString(dr["Verkaufsgebietbezeichnung"]);

                            item1.Artikelnummer = Convert.ToString(dr["Artikelnummer"]);
                            item1.Artikelbezeichnung = Convert.ToString(dr["Artikelbezeichnung"]);

                            item1.PLZBezeichnung = Convert.ToString(dr["PLZ"]);

                            data.Add(item1);
                        }
                    }

                    // Product-group condensing works the same way as article condensing, keyed by
                    // product group number instead of article number.
                    if (Kriterien.WarengruppeVerdichten)
                    {
                        // neuen Listeneintrag anlegen
                        if (prevWarengruppe != Convert.ToInt32(dr["Warengruppenummer"]) || (Kriterien.Sortierkriterium != "Artikelnummer" && prevPLZ != Convert.ToString(dr["PLZ"]))
                            || (Kriterien.Sortierkriterium != "Artikelnummer" && Kriterien.Sortierkriterium != "Postleitzahl" && prevKunde != Convert.ToInt32(dr["Kundennummer"])))
                        {
                            // Same pruning of an all-zero previous entry as for article
                            // condensing.
                            if (data.Count > 0)
                            {
                                ArtikelStatistikreportData item3 = (ArtikelStatistikreportData)data[data.Count - 1];
                                if (Math.Round(item3.laufenderMonatMenge, 2) == 0 && Math.Round(item3.laufenderMonatWert, 2) == 0 && Math.Round(item3.laufendesJahrMenge, 2) == 0 && Math.Round(item3.laufendesJahrWert, 2) == 0 && Math.Round(item3.VorjahresvergleichMenge, 2) == 0 && Math.Round(item3.VorjahresvergleichWert, 2) == 0)
                                {
                                    // letzten Eintrag aus Liste löschen
                                    data.RemoveAt(data.Count - 1);
                                }
                            }
                            // alle Werte leeren

                            item1 = new ArtikelStatistikreportData();
                            item1.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
                            item1.Name = Convert.ToString(dr["Vorname"]) + " " + Convert.ToString(dr["Zuname"]);

                            item1.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
                            item1.Vertretername = Convert.ToString(dr["Vertreter1Vorname"]) + " " + Convert.ToString(dr["Vertreter1Zuname"]);

                            item1.Warengruppenummer = Convert.ToInt32(dr["Warengruppenummer"]);
                            item1.Warengruppebezeichnung = Convert.ToString(dr["Warengruppebezeichnung"]);

                            item1.Branchenummer = Convert.ToInt32(dr["Branchennummer"]);
                            item1.Branchebezeichnung = Convert.ToString(dr["Branchenbezeichnung"]);

                            item1.Kundengruppenummer = Convert.ToInt32(dr["Kundengruppenummer"]);
                            item1.Kundengruppebezeichnung = Convert.ToString(dr["Kundengruppebezeichnung"]);

                            item1.Verkaufsgebietnummer = Convert.ToInt32(dr["Verkaufsgebietnummer"]);
                            item1.Verkaufsgebietbezeichnung = Convert.ToString(dr["Verkaufsgebietbezeichnung"]);

                            item1.Artikelnummer = Convert.ToString(dr["Artikelnummer"]);
                            item1.Artikelbezeichnung = Convert.ToString(dr["Artikelbezeichnung"]);

                            item1.PLZBezeichnung = Convert.ToString(dr["PLZ"]);

                            data.Add(item1);
                        }
                    }

                    // The amounts of every row are added to item1, the entry that is current at
                    // this point.
                    double Menge = Convert.ToDouble(dr["Liefermenge"]);

                    double Verrechnungsmenge = Convert.ToDouble(dr["Verrechnungsmenge"]);
                    // A settlement quantity of 0 is treated as 1 so that the per-unit division in
                    // the value calculations stays defined.
                    if (Verrechnungsmenge == 0)
                        Verrechnungsmenge = 1;

                    // Position.Positionswert computes the net position value from price,
                    // quantities and the two discounts plus Biersteuer; its rules are defined
                    // there.
                    double Wert = Position.Positionswert(Convert.ToDouble(dr["Preis"]),
                            Menge,
                            Verrechnungsmenge,
                            Convert.ToDouble(dr["Konditionenrabatt"]),
                            Convert.ToDouble(dr["Sonderrabatt"]),
                            Convert.ToDouble(dr["Biersteuer"]));

                    // Cost value is quantity times purchase price per settlement unit; markup
                    // later is value minus this cost.
                    double Einstandswert = Menge * Convert.ToDouble(dr["Einstandspreis"]) / Verrechnungsmenge;
                    // A NaN cost is treated as 0, so it cannot spread into the markup sums.
                    if (Double.IsNaN(Einstandswert))
                        Einstandswert = 0;

                    // Rechnungsposition eventuell negativ geführt
                    // wichtig für Menge, Wert und Rohaufschlag
                    if (Convert.ToInt32(dr["Auftragsart"]) > 10)
                    {
                        // Gutschrift
                        if (Menge > 0)
                        {
                            // Only positive quantities are negated, so a credit line already
                            // stored with a negative quantity keeps its sign instead of turning
                            // positive.
                            Menge = Menge * -1;
                        }
                        // Value and cost are always negated for credit notes, so credits reduce
                        // value and markup.
                        Wert = Wert * -1;
                        Einstandswert = Einstandswert * -1;
                    }

                    // Positions are bucketed by the Jahr and Monat columns as a yyyyMM number,
                    // using the same windows as the discounts.
                    datum = Convert.ToInt32(dr["Jahr"]) * 100 + Convert.ToInt32(dr["Monat"]);

                    // Previous-year rows add only quantity and value; markup is collected for the
                    // current period only.
                    if (datum >= rAuftragsDatum && datum <= vorjahrBisNummer)
                    {
                        item1.VorjahresvergleichMenge = item1.VorjahresvergleichMenge + Menge;
                        item1.VorjahresvergleichWert = item1.VorjahresvergleichWert + Wert;
                    }
                    else if (Convert.ToDateTime(dr["Rechnungsdatum"]) >= Kriterien.DatumVon && datum <= bisNummer)
                    {
                        // Markup of a position is its value minus its cost, e.g. value 150 and
                        // cost 100 give 50.
                        item1.laufendesJahrMenge = item1.laufendesJahrMenge + Menge;
                        item1.laufendesJahrWert = item1.laufendesJahrWert + Wert;
                        item1.laufendesJahrRohaufschlag = item1.laufendesJahrRohaufschlag + (Wert - Einstandswert);
                        // The last month of the period feeds the month columns in addition to the
                        // period columns.
                        if (datum == bisNummer)
                        {
                            item1.laufenderMonatMenge = item1.laufenderMonatMenge + Menge;
                            item1.laufenderMonatWert = item1.laufenderMonatWert + Wert;
                        }
                    }
                    // The keys of this row are remembered to detect the start of the next entry on
                    // the following row.
                    prevArtikel = Convert.ToString(dr["ArtikelNummer"]);
                    prevWarengruppe = Convert.ToInt32(dr["Warengruppenummer"]);
                    prevPLZ = Convert.ToString(dr["PLZ"]);
                    prevKunde = Convert.ToInt32(dr["Kundennummer"]);
                }
                // The reader is closed after the last row has been processed.
                dr.Close();
            }

            // The last entry never had a successor to trigger pruning, so the all-zero check is
            // repeated once after the loop.
            if (data.Count > 0)
            {
                ArtikelStatistikreportData item3 = (ArtikelStatistikreportData)data[data.Count - 1];
                if (Math.Round(item3.laufenderMonatMenge, 2) == 0 && Math.Round(item3.laufenderMonatWert, 2) == 0 && Math.Round(item3.laufendesJahrMenge, 2) == 0 && Math.Round(item3.laufendesJahrWert, 2) == 0 && Math.Round(item3.VorjahresvergleichMenge, 2) == 0 && Math.Round(item3.VorjahresvergleichWert, 2) == 0)
                {
                    // letzten Eintrag aus Liste löschen
                    data.RemoveAt(data.Count - 1);
                }
            }

            // nur Rabattsätze verdichten, bei denen sich etwas getan hat in den letztenen 2 Jahren

            foreach (auftragsRabatt rabatte in auftragsRabatte.Values)
            {
                // A discount is kept if it has a previous-year or period amount, or a month
                // amount.
                if (!(rabatte.VorJahr == 0 && rabatte.Jahr == 0) || rabatte.Monat != 0)
                {
                    // The first record for a sort key becomes the accumulator; later records with
                    // the same key add their three amounts into it.
                    if (!(auftragsRabatte2.ContainsKey(rabatte.SortNummer)))
                    {
                        auftragsRabatte2.Add(rabatte.SortNummer, rabatte);
                    }
                    else
                    {
                        // Summing per key turns many invoice discounts into one discount row per
                        // customer, postcode or, for article sorting, the single key 0.
                        auftragsRabatte2[rabatte.SortNummer].VorJahr += rabatte.VorJahr;
                        auftragsRabatte2[rabatte.SortNummer].Jahr += rabatte.Jahr;
                        auftragsRabatte2[rabatte.SortNummer].Monat += rabatte.Monat;
                    }
                }
            }

            // Daten sind gesammelt nach Kunden, Warengruppe, Artikelnummer , Postleitzahl

            if (Kriterien.Sortierkriterium == "Artikelnummer")
            {
                // For article sorting every SortNummer is 0, so there is at most one summed
                // record, stored under key 0; it becomes one discount row appended at the very
                // end, with 9999 and 999999 as placeholder numbers.
                if (auftragsRabatte2.Count == 1)
                {
                    ArtikelStatistikreportData item3 = new ArtikelStatistikreportData();
                    item3.Kundennummer = 0;
                    item3.Name = "";
                    item3.Vertreternummer = 9999;
                    item3.Vertretername = "";
                    item3.Warengruppenummer = 9999;
                    item3.Warengruppebezeichnung = "Auftragsrabatt";
                    item3.Branchenummer = 9999;
                    item3.Branchebezeichnung = "";
                    item3.Kundengruppenummer = 9999;
                    item3.Kundengruppebezeichnung = "";
                    item3.Verkaufsgebietnummer = 9999;
                    item3.Verkaufsgebietbezeichnung = "";
                    item3.Artikelnummer = "999999";
                    item3.Artikelbezeichnung = "Auftragsrabatt";
                    item3.PLZBezeichnung = "9999";
                    item3.VorjahresvergleichMenge = 0;
                    // Discounts carry only values; the quantity and markup fields of discount rows
                    // stay 0.
                    item3.VorjahresvergleichWert = auftragsRabatte2[0].VorJahr;
                    item3.laufendesJahrMenge = 0;
                    item3.laufendesJahrWert = auftragsRabatte2[0].Jahr;
                    item3.laufendesJahrRohaufschlag = 0;
                    item3.laufenderMonatMenge = 0;
                    item3.laufenderMonatWert = auftragsRabatte2[0].Monat;
                    data.Add(item3);
                }
                // The summed discounts are discarded once the article-sort row has been added.
                auftragsRabatte2 = new SortedList<int, auftragsRabatt>();

            }
            else if (Kriterien.Sortierkriterium == "Postleitzahl")
            {
                // For postcode sorting the list is walked once, and a discount row is inserted
                // after the last entry of each postcode that has a summed discount.
                int i = 0;
                int curr = 0;
                if (data.Count > 0)
                {
                    // curr holds the postcode of the group being walked; a break is found when the
                    // next entry differs or the end of the list is reached.
                    curr = ((ArtikelStatistikreportData)data[i]).PLZ;
                    do
                    {
                        i++;
                        // Example: postcodes [A, A, B] with a discount for A. At i = 2 the
                        // postcode changes, the discount row is inserted at 2 giving [A, A,
                        // discount, B], and i moves to 3 to point at B.
                        if ((i == data.Count) || (curr != ((ArtikelStatistikreportData)data[i]).PLZ))
                        {
                            if (auftragsRabatte2.ContainsKey(curr))
                            {
                                ArtikelStatistikreportData item3 = new ArtikelStatistikreportData();
                                item3.Kundennummer = 0;
                                item3.Name = "";
                                item3.Vertreternummer = 9999;
                                item3.Vertretername = "";
                                item3.Warengruppenummer = 9999;
                                item3.Warengruppebezeichnung = "Auftragsrabatt";
                                item3.Branchenummer = 9999;
                                item3.Branchebezeichnung = "";
                                item3.Kundengruppenummer = 9999;
                                item3.Kundengruppebezeichnung = "";
                                item3.Verkaufsgebietnummer = 9999;
                                item3.Verkaufsgebietbezeichnung = "";
                                item3.Artikelnummer = "999999";
                                item3.Artikelbezeichnung = "Auftragsrabatt";
                                item3.PLZBezeichnung = curr.ToString();
                                item3.VorjahresvergleichMenge = 0;
                                item3.VorjahresvergleichWert = auftragsRabatte2[curr].VorJahr;
                                item3.laufendesJahrMenge = 0;
                                item3.laufendesJahrWert = auftragsRabatte2[curr].Jahr;
                                item3.laufendesJahrRohaufschlag = 0;
                                item3.laufenderMonatMenge = 0;
                                item3.laufenderMonatWert = auftragsRabatte2[curr].Monat;
                                // Inserting at i puts the discount row directly after the group
                                // and before the next group's first entry.
                                data.Insert(i, item3);
                                // Skipping the inserted row keeps it from being read as the start
                                // of a new group.
                                i++;
                            }
                            // After the final group i equals Count, so curr is not read and the
                            // loop ends.
                            if (i < data.Count)
                            {
                                curr = ((ArtikelStatistikreportData)data[i]).PLZ;
                            }
                        }
                    }
                    while (i <= data.Count - 1);
                }
            }
            else
            {
                // For every other sort criterion the same walk is done per customer number, since
                // discounts were keyed by customer.
                int i = 0;
                int curr = 0;
                if (data.Count > 0)
                {
                    curr = ((ArtikelStatistikreportData)data[i]).Kundennummer;
                    do
                    {
                        i++;
                        if ((i == data.Count) || (curr != ((ArtikelStatistikreportData)data[i]).Kundennummer))
                        {
                            // Only customers with a kept discount get an extra row; the others are
                            // passed over.
                            if (auftragsRabatte2.ContainsKey(curr))
                            {
                                // The discount row copies customer, representative, branch,
                                // customer group, sales area and postcode from the group's last
                                // entry, so it falls into the same print groups.
                                ArtikelStatistikreportData item = (ArtikelStatistikreportData)data[i - 1];

                                ArtikelStatistikreportData item3 = new ArtikelStatistikreportData();
                                item3.Kundennummer = item.Kundennummer;
                                item3.Name = item.Name;
                                item3.Vertreternummer = item.Vertreternummer;
                                item3.Vertretername = item.Vertretername;
                                item3.Warengruppenummer = 9999;
                                item3.Warengruppebezeichnung = "Auftragsrabatt";
                                item3.Branchenummer = item.Branchenummer;
                                item3.Branchebezeichnung = item.Branchebezeichnung;
                                item3.Kundengruppenummer = item.Kundengruppenummer;
                                item3.Kundengruppebezeichnung = item.Kundengruppebezeichnung;
                                item3.Verkaufsgebietnummer = item.Verkaufsgebietnummer;
                                item3.Verkaufsgebietbezeichnung = item.Verkaufsgebietbezeichnung;
                                item3.Artikelnummer = "999999";
                                item3.Artikelbezeichnung = "Auftragsrabatt";
                                item3.PLZBezeichnung = item.PLZBezeichnung;
                                item3.VorjahresvergleichMenge = 0;
                                item3.VorjahresvergleichWert = auftragsRabatte2[curr].VorJahr;
                                item3.laufendesJahrMenge = 0;
                                item3.laufendesJahrWert = auftragsRabatte2[curr].Jahr;
                                item3.laufendesJahrRohaufschlag = 0;
                                item3.laufenderMonatMenge = 0;
                                item3.laufenderMonatWert = auftragsRabatte2[curr].Monat;
                                // Same insert-and-skip step as in the postcode walk, placing the
                                // discount directly after the customer's last entry.
                                data.Insert(i, item3);
                                i++;
                            }
                            if (i < data.Count)
                            {
                                curr = ((ArtikelStatistikreportData)data[i]).Kundennummer;
                            }
                        }
                    }
                    while (i <= data.Count - 1);
                }

            }
			
			// The default suffix is overwritten when product-group condensing is set; with neither
			// flag set it stays the article text.
			ÜberschriftSortierkriterium=", auf Artikelnummer verdichtet";
			
			if (Kriterien.ArtikelnummerVerdichten==true)
				ÜberschriftSortierkriterium=", auf Artikelnummer verdichtet";
			if (Kriterien.WarengruppeVerdichten==true)
				ÜberschriftSortierkriterium=", auf Warengruppen verdichtet ";
			
			// The heading carries the print day, not the period.
			Überschrift="Artikel - Statistik vom "+DateTime.Today.ToShortDateString();

			ListenbeschreibungText = "";
			// The newline splits the description into two lines; DrawKopfblatt later prints each
			// part on its own line.
			Listenbeschreibung="Zeitraum vom: "
				+Kriterien.DatumVon.ToShortDateString()
				+" - " 
				+Kriterien.DatumBis.ToShortDateString()
				+"\nSortiert nach: "
				+Kriterien.Sortierkriterium
				+ÜberschriftSortierkriterium;
			
			// The description also tells whether goods recipient or invoice recipient was
			// selected.
			if (Kriterien.WarenEmpfaenger==true)
			{
				Listenbeschreibung+=", nach Warenempfänger";
			}
			else
			{
				Listenbeschreibung+=", nach Rechnungsempfänger";
			}

			// Columns are built last, after Spaltenzahl and the final period are known, because
			// the headers contain the month numbers.
			Spalten= InitSpalten();
		}

		/// <summary>
		/// Called once per page; returning true requests another page and returning false ends the
		/// report. iIndex and all running totals carry over between calls, so pages must be
		/// requested in order starting at 1.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			// Each page starts drawing at the top margin.
			float CurrY=Margins.Top;

			// Page 1 restarts the walk and seeds the previous-group keys from the first row, so
			// the first row does not trigger a group break.
			if(Pagenumber==1)	// Ersten Datensatz zur Sortierung holen
			{
				// Resetting the index at page 1 lets the same object print again, for example a
				// preview followed by a print.
				iIndex=0;
				
				if(iIndex<data.Count)
				{
					ArtikelStatistikreportData item=(ArtikelStatistikreportData) data[iIndex];
					// With an empty list the previous keys keep their current values.
					prevKunden=item.Kundennummer;
					prevKundenname=item.Name;

					if(Kriterien.Sortierkriterium=="Vertreter")
					{
						prevbreakGroup1=item.Vertreternummer;
						prevbreakGroup1Bez=item.Vertretername;
					}
					else if(Kriterien.Sortierkriterium=="Branche")
					{
						prevbreakGroup1=item.Branchenummer;
						prevbreakGroup1Bez=item.Branchebezeichnung;
					}
					else if(Kriterien.Sortierkriterium=="Kundengruppe")
					{
						prevbreakGroup1=item.Kundengruppenummer;
						prevbreakGroup1Bez=item.Kundengruppebezeichnung;
					}
					else if(Kriterien.Sortierkriterium=="Verkaufsgebiet")
					{
						prevbreakGroup1=item.Verkaufsgebietnummer;
						prevbreakGroup1Bez=item.Verkaufsgebietbezeichnung;
					}
					else if(Kriterien.Sortierkriterium=="Postleitzahl")
					{
						prevbreakGroup1=item.PLZ;
						prevbreakGroup1Bez=item.PLZBezeichnung;
					}

						
				}
				
			
				// The report header is drawn only on page 1.
				CurrY=DrawReportHeader(CurrY);
			}

			// When the cover page is requested it fills the whole first page, so the list itself
			// starts on page 2.
			if(Pagenumber==1)
			{
				if(true==Kriterien.KopfblattDrucken)
				{
					// Returning right after the cover page ends page 1 with iIndex still 0.
					CurrY=DrawKopfblatt(CurrY);
					return true;
				}
			}

			// Every page that shows list rows gets the column header first.
			CurrY=DrawPageHeader(CurrY, true, SmallFontBold);

			// Rows are drawn until the list ends or the page is full.
			while(iIndex<data.Count)
			{
						// überhaupt noch Platz da?
						ArtikelStatistikreportData item=(ArtikelStatistikreportData) data[iIndex];

						// The room check runs before any group footer is drawn, so a row that does
						// not fit is not consumed: iIndex is unchanged and the next page starts
						// with the same row.
						if(CurrY+TextHeight(StandardFont)>Margins.Bottom)
						{
							// The page is closed with a line before returning.
							CurrY=DrawHorizontalLine(CurrY);

							//	Seite liegt voll, nächste Seite wird angebrochen 
							//    (->Seitenwechsel wird von PrintDocument-API gehandled)
							return true;
						}

					
						// Ausdruck der vorherigen Gruppe durchführen
						if(Kriterien.Sortierkriterium=="Artikelnummer")
						{
							// Article sorting has no group breaks; every entry is listed as it
							// comes.
							;// muss nicht sein, da alle Artikel aufgelistet werden, auch wenn der Artikel mehrmals aufgeführt wird
						}
						else 
						{
							// Artikelnummer darf nicht sein, da alle Artikel dargestellt werden sollen !
							if((prevKunden!=item.Kundennummer) && (Kriterien.Sortierkriterium!="Postleitzahl"))
							{
								// The customer footer shows the totals of the previous customer,
								// so it must be drawn before this row's amounts are added.
								CurrY=DrawGroupFooter(CurrY);
							
								// Summenvariable zurück setzen
								CurrY += 2;
								// Customer totals restart for the new customer.
								GruppeMonatMenge=0;
								GruppeMonatWert=0;
								GruppeJahrMenge=0;
								GruppeJahrWert=0;
								GruppeJahrRohaufschlag=0;
								GruppeVorjahrVergleichMenge=0;
								GruppeVorjahrVergleichWert=0;
							}

							// breakGroup is the current row's value of the sort criterion; with
							// customer sorting it stays 0.
							int breakGroup=0;
							if(Kriterien.Sortierkriterium=="Vertreter")
								breakGroup=item.Vertreternummer;
							else if(Kriterien.Sortierkriterium=="Branche")
								breakGroup=item.Branchenummer;
							else if(Kriterien.Sortierkriterium=="Kundengruppe")
								breakGroup=item.Kundengruppenummer;
							else if(Kriterien.Sortierkriterium=="Verkaufsgebiet")
								breakGroup=item.Verkaufsgebietnummer;
							else if(Kriterien.Sortierkriterium=="Postleitzahl")
								breakGroup=item.PLZ;


							// With customer sorting there is no second group level; the customer
							// footer above is the only group footer.
							if(Kriterien.Sortierkriterium!="Kunde")
							{

								// A change of the sort group prints the footer of the finished
								// group, resets its totals and takes the new group's key and name.
								if(prevbreakGroup1!=breakGroup)
								{
									// The customer footer, if any, was already drawn above, so the
									// customer total comes before the group total.
									CurrY=DrawGroup1Footer(CurrY);

									CurrY+=2;
									Gruppe1MonatMenge=0;
									Gruppe1MonatWert=0;
									Gruppe1JahrMenge=0;
									Gruppe1JahrWert=0;
									Gruppe1JahrRohaufschlag=0;
									Gruppe1VorjahrVergleichMenge=0;
									Gruppe1VorjahrVergleichWert=0;

									// The new group's number and label are stored now so that the
									// next break prints the correct title.
									if(Kriterien.Sortierkriterium=="Vertreter")
									{
										prevbreakGroup1=item.Vertreternummer;
										prevbreakGroup1Bez=item.Vertretername;
									}
									else if(Kriterien.Sortierkriterium=="Branche")
									{
										prevbreakGroup1=item.Branchenummer;
										prevbreakGroup1Bez=item.Branchebezeichnung;
									}
									else if(Kriterien.Sortierkriterium=="Kundengruppe")
									{
										prevbreakGroup1=item.Kundengruppenummer;
										prevbreakGroup1Bez=item.Kundengruppebezeichnung;
									}
									else if(Kriterien.Sortierkriterium=="Verkaufsgebiet")
									{
										prevbreakGroup1=item.Verkaufsgebietnummer;
										prevbreakGroup1Bez=item.Verkaufsgebietbezeichnung;
									}
									else if(Kriterien.Sortierkriterium=="Postleitzahl")
									{
										prevbreakGroup1=item.PLZ;
										prevbreakGroup1Bez=item.PLZBezeichnung;
									}

									// The customer keys are updated too, so a repeated pass over
									// this row does not print the customer footer again.
									prevKunden=item.Kundennummer;
									prevKundenname=item.Name;
									// Each representative starts on a new page. iIndex is not
									// advanced, so the next page begins with this row, and because
									// the keys already match it no further break is raised.
									if(Kriterien.Sortierkriterium=="Vertreter") 
										return true;
								}
							}

						}

						// The keys are refreshed from the row about to be printed, for all sort
						// criteria.
						ArtikelStatistikreportData item1=(ArtikelStatistikreportData) data[iIndex];
						prevKunden=item1.Kundennummer;
						prevKundenname=item1.Name;

						if(Kriterien.Sortierkriterium=="Vertreter")
						{
							prevbreakGroup1=item1.Vertreternummer;
							prevbreakGroup1Bez=item1.Vertretername;
						}
						else if(Kriterien.Sortierkriterium=="Branche")
						{
							prevbreakGroup1=item1.Branchenummer;
							prevbreakGroup1Bez=item1.Branchebezeichnung;
						}
						else if(Kriterien.Sortierkriterium=="Kundengruppe")
						{
							prevbreakGroup1=item1.Kundengruppenummer;
							prevbreakGroup1Bez=item1.Kundengruppebezeichnung;
						}
						else if(Kriterien.Sortierkriterium=="Verkaufsgebiet")
						{
							prevbreakGroup1=item1.Verkaufsgebietnummer;
							prevbreakGroup1Bez=item1.Verkaufsgebietbezeichnung;
						}
						else if(Kriterien.Sortierkriterium=="Postleitzahl")
						{
							prevbreakGroup1=item1.PLZ;
							prevbreakGroup1Bez=item1.PLZBezeichnung;
						}
					
					
					

					// The line array always has Spaltenzahl slots so it matches the column layout
					// from InitSpalten.
					object[] lineItems=new object[Spaltenzahl];
					// The article number text must convert to an integer; discount rows use
					// 999999, which does.
					lineItems[0]=Convert.ToInt32(item1.Artikelnummer);
					lineItems[1]=item1.Artikelbezeichnung.Trim();

					// With product-group condensing the first two columns show group number and
					// name instead of article data.
					if(Kriterien.WarengruppeVerdichten==true)
					{
						lineItems[0]=item1.Warengruppenummer;
						lineItems[1]=item1.Warengruppebezeichnung;
					}
					
					// Amounts are formatted with thousands separators and two decimals.
					lineItems[2]=item1.laufenderMonatMenge.ToString("#,##0.00");
					lineItems[3]=item1.laufenderMonatWert.ToString("#,##0.00");
					
					lineItems[4]=item1.laufendesJahrMenge.ToString("#,##0.00");	
					lineItems[5]=item1.laufendesJahrWert.ToString("#,##0.00");	

					// With markup the columns are: month quantity and value, period quantity and
					// value, markup value, markup percent, previous-year quantity and value;
					// without it the previous-year pair moves to slots 6 and 7.
					if (Kriterien.Rohaufschlag)
					{
						lineItems[6]=item1.laufendesJahrRohaufschlag.ToString("#,##0.00");
							
						// Value minus markup is the cost, so the percentage is markup relative to
						// cost: value 150 and markup 50 give cost 100 and 50.00 percent.
						double jahrRohData= item1.laufendesJahrWert - item1.laufendesJahrRohaufschlag;
					
						// A cost that rounds to zero would make the division meaningless, so
						// "0.00" is printed instead.
						if (Math.Round(jahrRohData,2) == 0)
						{
							lineItems[7]= "0.00";
						}
						else
						{
							lineItems[7]=(item1.laufendesJahrRohaufschlag *100 / jahrRohData).ToString("#,##0.00");
						}
						
						lineItems[8]=item1.VorjahresvergleichMenge.ToString("#,##0.00");	
						lineItems[9]=item1.VorjahresvergleichWert.ToString("#,##0.00");	
					}
					else
					{
						lineItems[6]=item1.VorjahresvergleichMenge.ToString("#,##0.00");	
						lineItems[7]=item1.VorjahresvergleichWert.ToString("#,##0.00");	
					}


					// Summenvariable werden neu berechnet

					GruppeMonatMenge+=item1.laufenderMonatMenge;
					// Every printed row adds to all three total levels at once; each level is
					// reset only at its own break.
					GruppeMonatWert+=item1.laufenderMonatWert;
					GruppeJahrMenge+=item1.laufendesJahrMenge;
					GruppeJahrWert+=item1.laufendesJahrWert;
					GruppeJahrRohaufschlag+=item1.laufendesJahrRohaufschlag;
					GruppeVorjahrVergleichMenge+=item1.VorjahresvergleichMenge;
					GruppeVorjahrVergleichWert+=item1.VorjahresvergleichWert;

					// Group-level totals, shown by DrawGroup1Footer.
					Gruppe1MonatMenge+=item1.laufenderMonatMenge;
					Gruppe1MonatWert+=item1.laufenderMonatWert;
					Gruppe1JahrMenge+=item1.laufendesJahrMenge;
					Gruppe1JahrWert+=item1.laufendesJahrWert;
					Gruppe1JahrRohaufschlag+=item1.laufendesJahrRohaufschlag;
					Gruppe1VorjahrVergleichMenge+=item1.VorjahresvergleichMenge;
					Gruppe1VorjahrVergleichWert+=item1.VorjahresvergleichWert;

					// Report-level totals, shown by DrawReportFooter.
					GesamtMonatMenge+=item1.laufenderMonatMenge;
					GesamtMonatWert+=item1.laufenderMonatWert;
					GesamtJahrMenge+=item1.laufendesJahrMenge;
					GesamtJahrWert+=item1.laufendesJahrWert;
					GesamtJahrrohaufschlag+=item1.laufendesJahrRohaufschlag;
					GesamtVorjahrVergleichMenge+=item1.VorjahresvergleichMenge;
					GesamtVorjahrVergleichWert+=item1.VorjahresvergleichWert;

					// Since the list is filled only when one of the two condensing flags is set,
					// this check passes for every row that reaches it.
					if (Kriterien.ArtikelnummerVerdichten == true || Kriterien.WarengruppeVerdichten == true)
						CurrY=DrawItemsLine(lineItems, SmallFont, CurrY);

					// The index advances only after the row has been drawn and counted.
					iIndex++;
			} //ende while

			// After the last row the pending footers are drawn, but only if there were rows at
			// all.
			if(data.Count>0)
			{

                // Postcode sorting prints no customer footers, since its rows are not split by
                // customer.
                if (Kriterien.Sortierkriterium != "Postleitzahl")
                {
                    CurrY = DrawGroupFooter(CurrY);
                }
				
				// Article sorting has no second group level, so it also gets no final group
				// footer.
				if(Kriterien.Sortierkriterium!="Artikelnummer") 
				{
					CurrY=DrawGroup1Footer(CurrY);
					CurrY+=2;
					Gruppe1MonatMenge=0;
					Gruppe1MonatWert=0;
					Gruppe1JahrMenge=0;
					Gruppe1JahrWert=0;
					Gruppe1JahrRohaufschlag=0;
					Gruppe1VorjahrVergleichMenge=0;
					Gruppe1VorjahrVergleichWert=0;
				}
			}


			// The report footer follows after a small gap and a line.
			CurrY+=5;
			CurrY=DrawHorizontalLine(CurrY);
			// The report footer returns false; the result is not used.
			DrawReportFooter(CurrY);

			// The position is moved to the bottom margin after the footer.
			CurrY=Margins.Bottom-TextHeight(StandardFont);
			
			//	Zuweisung ist unbedingt nötig!
			// WICHTIG!! Wenn mehrere Seiten ausgedruckt werden, müssen die Felder immer mit 0 initialisiert
			// werden, ansonsten hat man falsche Summen in den Footerzeilen !!!

			GruppeMonatMenge=0;
			// Both the customer and the report totals are cleared here, so a later run starting at
			// page 1 begins from zero.
			GruppeMonatWert=0;
			GruppeJahrMenge=0;
			GruppeJahrWert=0;
			GruppeJahrRohaufschlag=0;
			GruppeVorjahrVergleichMenge=0;
			GruppeVorjahrVergleichWert=0;
			GesamtMonatMenge=0;
			GesamtMonatWert=0;
			GesamtJahrMenge=0;
			GesamtJahrWert=0;
			GesamtJahrrohaufschlag=0;
			GesamtVorjahrVergleichMenge=0;
			GesamtVorjahrVergleichWert=0;

			// false tells the caller that no further page follows.
			return false;
		}

		/// <summary>
		/// Draws the totals of the previous customer with the label "Summe Kunde", using prevKunden
		/// and prevKundenname.
		/// </summary>
		private float DrawGroupFooter(float CurrY)
		{
			string ktoname=prevKundenname;
			// Names longer than 40 characters are cut to 40 and get "...", so the label stays
			// within the left columns.
			if(prevKundenname.Length>40)
				ktoname=prevKundenname.Substring(0,40) +"...";

			// The first two slots stay empty so the label text drawn at the same height occupies
			// that area.
			object[] lineItems=new object[Spaltenzahl];

            // With neither condensing flag set nothing is drawn and the position is returned
            // unchanged.
            if (Kriterien.ArtikelnummerVerdichten == true || Kriterien.WarengruppeVerdichten == true)
            {

                lineItems[0] = "";
                lineItems[1] = "";

                lineItems[2] = GruppeMonatMenge.ToString("#,##0.00");
                lineItems[3] = GruppeMonatWert.ToString("#,##0.00");
                lineItems[4] = GruppeJahrMenge.ToString("#,##0.00");
                lineItems[5] = GruppeJahrWert.ToString("#,##0.00");

                if (Kriterien.Rohaufschlag)
                {
                    lineItems[6] = GruppeJahrRohaufschlag.ToString("#,##0.00");
                    double gData = GruppeJahrWert - GruppeJahrRohaufschlag;
                    if (Math.Round(gData,2) == 0)
                    {
                        lineItems[7] = "0.00";
                    }
                    else
                    {
                        lineItems[7] = (GruppeJahrRohaufschlag * 100 / gData).ToString("#,##0.00");
                    }
                    lineItems[8] = GruppeVorjahrVergleichMenge.ToString("#,##0.00");
                    lineItems[9] = GruppeVorjahrVergleichWert.ToString("#,##0.00");
                }
                else
                {
                    lineItems[6] = GruppeVorjahrVergleichMenge.ToString("#,##0.00");
                    lineItems[7] = GruppeVorjahrVergleichWert.ToString("#,##0.00");
                }
                // A line separates the customer's rows from the sum line.
                CurrY = DrawHorizontalLine(CurrY);

                // posy holds the height of the sum line so that the label is drawn on the same
                // line as the amounts.
                float posy = CurrY;
                // Article sorting has no customer footers.
                if (Kriterien.Sortierkriterium == "Artikelnummer")
                {
                    ; // gibt es bei artikelnummer nicht
                }
                else
                {
                    // With customer sorting the sum line is also closed by a line, because no
                    // group-level footer follows.
                    if (Kriterien.Sortierkriterium == "Kunde")
                    {
                        CurrY = DrawItemsLine(lineItems, SmallFont, CurrY);
                        CurrY = DrawTextLine("Summe Kunde " + prevKunden.ToString() +
                            " " + ktoname, SmallFont, posy, sfLeft);

                        CurrY = DrawHorizontalLine(CurrY);
                    }
                    else
                    {
                        CurrY = DrawItemsLine(lineItems, SmallFont, CurrY);
                    }

                    // The label is drawn at posy, i.e. over the empty first columns of the sum
                    // line just drawn.
                    CurrY = DrawTextLine("Summe Kunde " + prevKunden.ToString() +
                        " " + ktoname, SmallFont, posy, sfLeft);
                }
            }
            else 
            {
            }


			// Returns the next free vertical position.
			return CurrY;
		}


		/// <summary>
		/// Draws the totals of the finished sort group with the label "Gesamtsumme", the criterion
		/// name and the group number.
		/// </summary>
		private float DrawGroup1Footer(float CurrY)
		{
			object[] lineItems=new object[Spaltenzahl];

		
			lineItems[0] = "";
			lineItems[1] = "";
			
            lineItems[2] = Gruppe1MonatMenge.ToString("#,##0.00");
            lineItems[3] = Gruppe1MonatWert.ToString("#,##0.00");
            lineItems[4] = Gruppe1JahrMenge.ToString("#,##0.00");
            lineItems[5] = Gruppe1JahrWert.ToString("#,##0.00");

			if (Kriterien.Rohaufschlag)
			{
				lineItems[6]=Gruppe1JahrRohaufschlag.ToString("#,##0.00");
					
							
				// Same markup percentage on cost as for single rows: markup divided by value minus
				// markup, times 100.
				double jahrRohData= Gruppe1JahrWert - Gruppe1JahrRohaufschlag;
                    
				if (Math.Round(jahrRohData,2) == 0)
				{
					lineItems[7]= "0.00";
				}
				else
				{
					lineItems[7]=(Gruppe1JahrRohaufschlag *100 / jahrRohData).ToString("#,##0.00");
				}
						
                lineItems[8] = Gruppe1VorjahrVergleichMenge.ToString("#,##0.00");
                lineItems[9] = Gruppe1VorjahrVergleichWert.ToString("#,##0.00");
			}
			else
			{
                lineItems[6] = Gruppe1VorjahrVergleichMenge.ToString("#,##0.00");
                lineItems[7] = Gruppe1VorjahrVergleichWert.ToString("#,##0.00");
			}
			

			// A group key of 0 prints nothing. With customer sorting the key is never set and
			// stays 0, so no group footer appears.
			if(prevbreakGroup1!=0)
			{
				CurrY=DrawHorizontalLine(CurrY);
				float posy=CurrY;

				CurrY=DrawItemsLine(lineItems, SmallFont, CurrY);
				// Postcode groups show only the number, because the postcode label is the same as
				// the number.
				if(Kriterien.Sortierkriterium=="Postleitzahl")
				{
					CurrY=DrawTextLine("Gesamtsumme "
						+ Kriterien.Sortierkriterium+
						" "+prevbreakGroup1.ToString(), SmallFont, posy, sfLeft);
				}
				else
				{
					CurrY=DrawTextLine("Gesamtsumme "
						+ Kriterien.Sortierkriterium+
						" "+prevbreakGroup1.ToString()+" "+prevbreakGroup1Bez, SmallFont, posy, sfLeft);
				}
				CurrY=DrawHorizontalLine(CurrY);
			}


			return CurrY;
		}

		/// <summary>
		/// Draws the report totals; it is called once, at the end of the last page, and its result
		/// is ignored.
		/// </summary>
		protected override bool DrawReportFooter(float CurrY)
		{
			object[] lineItems=new object[Spaltenzahl];

			
			lineItems[0] = "";
			lineItems[1] = "";
			
            lineItems[2] = GesamtMonatMenge.ToString("#,##0.00");
            lineItems[3] = GesamtMonatWert.ToString("#,##0.00");
            lineItems[4] = GesamtJahrMenge.ToString("#,##0.00");
            lineItems[5] = GesamtJahrWert.ToString("#,##0.00");

			if (Kriterien.Rohaufschlag)
			{
                lineItems[6] = GesamtJahrrohaufschlag.ToString("#,##0.00");
					
							
				// Markup percentage on total cost, guarded the same way as the group footers.
				double GardinData= GesamtJahrWert - GesamtJahrrohaufschlag;
                    
				if (Math.Round(GardinData,2) == 0)
				{
					lineItems[7]= "0.00";
				}
				else
				{
					lineItems[7]=(GesamtJahrrohaufschlag *100 / GardinData).ToString("#,##0.00");
				}
						
                lineItems[8] = GesamtVorjahrVergleichMenge.ToString("#,##0.00");
                lineItems[9] = GesamtVorjahrVergleichWert.ToString("#,##0.00");
			}
			else
			{
                lineItems[6] = GesamtVorjahrVergleichMenge.ToString("#,##0.00");
                lineItems[7] = GesamtVorjahrVergleichWert.ToString("#,##0.00");
			}
			

            CurrY = DrawHorizontalLine(CurrY);
            float posy = CurrY;

			CurrY=DrawItemsLine(lineItems, SmallFont, CurrY);
            // The label is drawn at the height of the sum line, over the empty first two columns.
            CurrY = DrawTextLine("Gesamtsumme " , SmallFont, posy, sfLeft);
			CurrY=DrawHorizontalLine(CurrY);
			// The return value carries no page information here; Print continues on its own.
			return false;
		}
    

		/// <summary>
		/// Prints the cover page: page counter, heading, list description, company, and every
		/// filter option as a table row.
		/// </summary>
		private float DrawKopfblatt( float CurrY)
			{
				// PageNumber and PageCount come from the print base; the counter is printed only
				// when there is more than one page.
				string strPageCount=	"Seite "+PageNumber+"/"+PageCount;
				// The measured text height sizes the rectangle used for right-aligning the counter
				// at the top.
				SizeF size=g.MeasureString(strPageCount, SmallFont);
				RectangleF rec=new RectangleF(Margins.Left-DeviceMargins.leftMargin,
											CurrY-DeviceMargins.topMargin,
											Margins.Width,
											CurrY+size.Height);

				// Seitenzahlen am oberen RAnd ausdrucken

				if(Draw && PageCount>1)	g.DrawString(strPageCount,StandardFont,StandardBrush, rec, sfRight);
							

				// The heading is prefixed with ProgID and trimmed, so an empty ProgID leaves no
				// leading space.
				string Überschrift=ProgID + " "+this.Überschrift;
				Überschrift=Überschrift.Trim();

				CurrY=DrawTextLine(Überschrift, ÜberschriftFont, CurrY);


	
		// The label column width is the larger of the description label and "Firma: " plus 0.5, so
		// description and company values start at the same indentation.
		SizeF sListenbeschreibungText=g.MeasureString(ListenbeschreibungText, StandardFont);
		SizeF sFirma=g.MeasureString("Firma: ", StandardFont);
		// The measured widths come from the graphics context g, so the cover page can only be laid
		// out while a drawing surface is available.
		float maxWidth=Math.Max(sListenbeschreibungText.Width,sFirma.Width)+0.5f; // plus 0.5 cm

				// The description is printed only when it is not empty; each newline-separated
				// part goes on its own line at the value indentation.
				if(""!=this.Listenbeschreibung)
				{

					DrawTextLine(this.ListenbeschreibungText, StandardFont, CurrY);
					// Splitting at '\n' matches the single line break the constructor puts before
					// the sort text.
					string[] listbeschrArr = Listenbeschreibung.Split("\n".ToCharArray());
					for(int i=0;i<listbeschrArr.Length;i++)
						CurrY=DrawTextLine(listbeschrArr[i], StandardFont, Margins.Left+maxWidth, CurrY);

				}
				
		// Small gap before the company line.
		CurrY+=4;
				//Firmendaten drucken
				DrawTextLine("Firma: ", StandardFont, CurrY);
				// The company label is drawn without moving down; the bold company name on the
				// same line then advances the position.
				CurrY=DrawTextLine(Firmenbezeichnung,StandardFontBold,Margins.Left+maxWidth , CurrY);

				CurrY+=4;

				// A five-column layout: label, colon, from-value, "bis", to-value.
				Spalte[] spalten=new Spalte[5];
				spalten[0]=new Spalte("", 50, false, sfLeft);
				spalten[1]=new Spalte("", 2, false, sfLeft);
				spalten[2]=new Spalte("", 30, false, sfRight);
				spalten[3]=new Spalte("", 10, false, sfLeft);
				spalten[4]=new Spalte("", 30, false, sfRight);

				// One items array is reused for every row, so each row must overwrite all five
				// slots or values from the previous row would reappear.
				object[] items=new object[5];
				items[0]="Artikelnummer von";
				items[1]=":";
				// The article range values are converted with Convert.ToUInt32, so they must be
				// non-negative integer text or the conversion throws.
				items[2]=Convert.ToUInt32(Kriterien.ArtikelVon);
				items[3]="bis";
				items[4]=Convert.ToUInt32(Kriterien.ArtikelBis);
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				// The explicit article list is shown only when it is not empty, using a wider
				// three-column layout for the long text.
				if (Kriterien.Artikelnummerliste!="")
				{
					// The wide third column leaves room for the comma list of article numbers.
					Spalte[] spaltenArtikel=new Spalte[3];
					spaltenArtikel[0]=new Spalte("", 50, false, sfLeft);
					spaltenArtikel[1]=new Spalte("", 2, false, sfLeft);
					spaltenArtikel[2]=new Spalte("", 70, false, sfLeft);
				
					items[0]="Artikelnummern";
					items[1]=":";
					items[2]=Kriterien.Artikelnummerliste;
					items[3]="";
					items[4]="";
					CurrY=DrawTableLine(spaltenArtikel, items, StandardFont, CurrY);
				}

				
				// The remaining rows return to the five-column layout.
				items[0]="Warengruppe von";
				items[1]=":";
				items[2]=Kriterien.WarengruppeVon;
				items[3]="bis";
				items[4]=Kriterien.WarengruppeBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

			// The recipient choice is a single-label row with the other slots cleared.
			if (Kriterien.WarenEmpfaenger==true)
			{
					items[0]="nach Warenempfänger";
					items[1]="";
					items[2]="";
					items[3]="";
					items[4]="";
					CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);
			}
			else
			{
					items[0]="nach Rechnungsempfänger";
					items[1]="";
					items[2]="";
					items[3]="";
					items[4]="";
					CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);
			}			

				// Each range row prints the raw from/to values of the criteria.
				items[0]="Kundenummer von";
				items[1]=":";
				items[2]=Kriterien.KundeVon;
				items[3]="bis";
				items[4]=Kriterien.KundeBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="Vertreter von";
				items[1]=":";
				items[2]=Kriterien.VertreterVon;
				items[3]="bis";
				items[4]=Kriterien.VertreterBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="Branche von";
				items[1]=":";
				items[2]=Kriterien.BrancheVon;
				items[3]="bis";
				items[4]=Kriterien.BrancheBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="Kundengruppe von";
				items[1]=":";
				items[2]=Kriterien.KundengruppeVon;
				items[3]="bis";
				items[4]=Kriterien.KundengruppeBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="Verkaufsgebiet von";
				items[1]=":";
				items[2]=Kriterien.KundengruppeVon;
				items[3]="bis";
				items[4]=Kriterien.KundengruppeBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="Postleitzahl von";
				items[1]=":";
				items[2]=Kriterien.PLZVon;
				items[3]="bis";
				items[4]=Kriterien.PLZBis;
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				// Yes/no options are printed as "J" or "N" with the hint "(J/N)".
				items[0]="Rohaufschlag drucken";
				items[1]=":";
				if (Kriterien.Rohaufschlag==true)
				{
				items[2]="J";
				}
				else
				{
				items[2]="N";
				}
				items[3]="(J/N)";
				items[4]="";
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				// The dates shown are the possibly shortened period from the constructor.
				items[0]="Zeitraum von";
				items[1]=":";
				items[2]=Kriterien.DatumVon.ToShortDateString();
				items[3]="bis";
				items[4]=Kriterien.DatumBis.ToShortDateString();
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);
 

				items[0]="Sortierung";
				items[1]=":";
				items[2]=Kriterien.Sortierkriterium;
				items[3]="";
				items[4]="";
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);


				items[0]="Kopfblatt drucken";
				items[1]=":";
				if (Kriterien.KopfblattDrucken==true)
				{
				items[2]="J";
				}
				else
				{
				items[2]="N";
				}
				items[3]="(J/N)";
				items[4]="";
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				// Both condensing flags are listed, so the cover page shows which mode produced
				// the list.
				items[0]="auf Artikelnummer verdichten";
				items[1]=":";
				if (Kriterien.ArtikelnummerVerdichten==true)
				{
					items[2]="J";
				}
				else
				{
					items[2]="N";
				}
				items[3]="(J/N)";
				items[4]="";
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);

				items[0]="auf Warengruppe verdichten";
				items[1]=":";
				if (Kriterien.WarengruppeVerdichten==true)
				{
					items[2]="J";
				}
				else
				{
					items[2]="N";
				}
				items[3]="(J/N)";
				items[4]="";
				CurrY=DrawTableLine(spalten, items, StandardFont, CurrY);


				// Returns the position after the last option row; Print ends page 1 right after.
				return CurrY;

			}

		/// <summary>
		/// Builds the column definitions; slot count and order must match the line arrays built in
		/// Print and the footers.
		/// </summary>
		private Spalte[] InitSpalten()
		{

			// The array is sized by Spaltenzahl, so slots 8 and 9 exist only when markup is
			// printed.
			Spalte[] spalten=new Spalte[Spaltenzahl];

			// Default first columns are article number and description; product-group condensing
			// replaces both.
			spalten[0]=new Spalte("ARTNR", 15, false, sfRight);
			spalten[1]=new Spalte("Artikel Bezeichnung", 0, true, false, sfLeftTrim);
		
			// With product-group condensing the first two columns become group number and name.
			if(Kriterien.WarengruppeVerdichten==true)
			{
				spalten[0]=new Spalte("WGRP", 15, false, sfRight);
				spalten[1]=new Spalte("Bezeichnung", 0, true, false, sfLeftTrim);
			}
			

			// Month headers show the end month as MM/yy, the month that feeds the month columns.
			spalten[2]=new Spalte("Monat\n"+Kriterien.DatumBis.ToString("MM")+"/"+Kriterien.DatumBis.ToString("yy")
                +"\n Menge", 15, false, true, sfRight);
			spalten[3]=new Spalte("Monat\n "+Kriterien.DatumBis.ToString("MM")+"/"+Kriterien.DatumBis.ToString("yy")
				+"\n Wert", 15, false, true, sfRight);
			
			// Period headers show start and end as MM/yy–MM/yy.
			spalten[4]=new Spalte("Jahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.ToString("yy")
                + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.ToString("yy") + "\n Menge", 18, false, true, sfRight);
			spalten[5]=new Spalte("Jahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.ToString("yy")
                + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.ToString("yy") +"\n Wert", 18, false, true, sfRight);
			

			// With markup, value and percent columns are inserted before the previous-year pair.
			if (Kriterien.Rohaufschlag)
			{
				spalten[6]=new Spalte("Jahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.ToString("yy")
                    + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.ToString("yy") + "\n R-Wert", 18, false, true, sfRight);
				spalten[7]=new Spalte("Jahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.ToString("yy")
					+"-"+Kriterien.DatumBis.ToString("MM")+"/"+Kriterien.DatumBis.ToString("yy")+"\n R-%", 18, false, true, sfRight);
				// Previous-year headers keep the months and take the years from the dates shifted
				// back one year.
				spalten[8]=new Spalte("Vorjahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.AddYears(-1).ToString("yy")
                    + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.AddYears(-1).ToString("yy") + "\n Menge", 18, false, true, sfRight);
				spalten[9]=new Spalte("Vorjahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.AddYears(-1).ToString("yy")
                    + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.AddYears(-1).ToString("yy") +"\n Wert", 18, false, true, sfRight);
			}
			else
			{
				// Without markup the previous-year pair occupies slots 6 and 7.
				spalten[6]=new Spalte("Vorjahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.AddYears(-1).ToString("yy")
                    + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.AddYears(-1).ToString("yy") + "\n Menge", 18, false, true, sfRight);
				spalten[7]=new Spalte("Vorjahr\n "+Kriterien.DatumVon.ToString("MM")+"/"+Kriterien.DatumVon.AddYears(-1).ToString("yy")
                    + "-" + Kriterien.DatumBis.ToString("MM") + "/" + Kriterien.DatumBis.AddYears(-1).ToString("yy") +"\n Wert", 18, false, true, sfRight);
			}
			return spalten;
		}

        /// <summary>
        /// Order discount of one invoice, split into previous-year, period and last-month amounts;
        /// after merging, one record per sort key holds the sums.
        /// </summary>
        class auftragsRabatt
        {
            public int Rechnungsnummer = 0;
            /// <summary>
            /// Key used to attach the discount to a report group: 0 for article sorting, postcode
            /// or customer number otherwise.
            /// </summary>
            public int SortNummer = 0; 
            public double VorJahr = 0;
            public double Jahr = 0;
            public double Monat = 0;
            public auftragsRabatt()
            {
            }
        }
    }
}
