/*
 * Builds a customer sales statistic from a database reader and prints it as a paged report with
 * subtotals. The constructor reads one row per invoice position and sums the position values into
 * StatistikreportData entries. Entries are kept per customer and, depending on the compaction
 * flags, per product group, article or invoice. Each sum is split into the current month, the
 * selected period, the same months a year earlier and the whole previous year. Per-invoice order
 * discounts are collected alongside, then merged into those entries or inserted as extra rows, and
 * NeuSortieren copies everything into the sorted list data under string keys. Print then walks
 * data page by page, keeping its position and running totals in fields between calls, and emits
 * customer, second-level and grand totals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Auftrag;
using System.Data;
using DAL.Statistik.DBAL;
using DAL.Statistik.Reports;
using System.Drawing;

namespace DAL.Statistik.Reports
{
	/// <summary>
	/// All loading, discount merging and sorting happen in the constructor, so an instance is ready
	/// to print as soon as it is constructed.
	/// </summary>
	public class KundenStatistik : StatistikReport
	{
        //Gesamtsummen
        double GesamtMonat = 0;
        /// <summary>
        /// Grand totals over every printed entry; Print adds to them for each entry,
        /// DrawReportFooter shows them, and they are cleared only after the last page.
        /// </summary>
        double GesamtJahr = 0;
        double GesamtJahrRohaufschlag = 0;
        double GesamtVorjahrmonat = 0;
        double GesamtVorjahr= 0;
        //Kundenzwischensummen
        double GruppeMonat = 0;
        /// <summary>
        /// Per-customer subtotals, cleared whenever the customer number changes between consecutive
        /// entries and shown by DrawGroupFooter.
        /// </summary>
        double GruppeJahr = 0;
        double GruppeJahrRohaufschlag = 0;
        double GruppeVorjahrmonat = 0;
        double GruppeVorjahr= 0;
        //Verdichtungszwischensummen
        double Gruppe1Monat = 0;
        /// <summary>
        /// Subtotals for the second break level (representative, branch, customer group or sales
        /// area), cleared at each change of that number and shown by DrawGroup1Footer; with sort
        /// Kunde or Wert/Umsatz they are still accumulated but never printed.
        /// </summary>
        double Gruppe1Jahr = 0;
        double Gruppe1JahrRohaufschlag = 0;
        double Gruppe1Vorjahrmonat = 0;
        double Gruppe1Vorjahr= 0;
         
		/// <summary>
		/// Selection and layout options; the constructor may shorten DatumBis before storing them
		/// here, and every later method reads this field.
		/// </summary>
		KundenReportRestrictions Kriterien;
        /// <summary>
        /// Suffix appended to the sort description in Listenbeschreibung, naming the compaction in
        /// effect.
        /// </summary>
        string ÜberschriftSortierkriterium = "";
		/// <summary>
		/// Order discount of one invoice, split into the same four time buckets as the sales
		/// figures. SortNummer is the key under which discounts are merged: the invoice number when
		/// compacting on invoices, otherwise the customer number.
		/// </summary>
		private class auftragsRabatt
		{ 
			public int Rechnungsnummer = 0;
			public int SortNummer = 0;
			public double VorJahr = 0; 
			public double VorJahrMonat = 0; 
			public double Jahr = 0;
			public double Monat = 0;
			public auftragsRabatt()
			{ 
				
			}
		} 

        /// <summary>
        /// Loads, groups and sorts all report data, then sets up the header texts and columns. The
        /// order of steps matters. Rows are grouped while reading, discounts are merged into
        /// tmpData afterwards, and NeuSortieren builds data from tmpData. Spaltenzahl must be set
        /// before InitSpalten, because InitSpalten sizes the column array from it.
        /// </summary>
        public KundenStatistik(FirmenDaten fd, KundenReportRestrictions Kriterien):base(fd)
		{
			this.Kriterien=Kriterien;
            data = new SortedList();
            kndUmsatz = new Hashtable();
            tmpData = new ArrayList();
            
			// Month and year of the period end define the current month; VorJahr is the calendar
			// year before the period start, and its full twelve months form the previous-year
			// column.
			int LaufMonat = Kriterien.DatumBis.Month;
			int Jahr = Kriterien.DatumBis.Year;
			int Monat = LaufMonat;
			int VorJahr = Kriterien.DatumVon.Year - 1;
            
            //Statistikdaten
			int iKNR = 0;
			int iWGR = 0;
			int iBelNr = 0;
			DateTime dBelDatum = DateTime.Today;
			SortedList<int,auftragsRabatt> auftrabList = new SortedList<int,auftragsRabatt>();
			SortedList<int,auftragsRabatt> auftrabListIndex = new SortedList<int,auftragsRabatt>();

            // A period longer than a year is cut back so that it ends on the last day of the month
            // before the start month, one year later. Example: 15.03.2022 to 30.06.2023 becomes
            // 15.03.2022 to 28.02.2023 23:59:59, because 15.03.2023 minus 15 days is 28.02.2023.
            // Only dates are compared, so a range ending exactly one year after its start is left
            // unchanged.
            if (this.Kriterien.DatumBis.Date > this.Kriterien.DatumVon.AddYears(1).Date)
            {
                //Wenn Datum von - bis mehr als ein Jahr, erstelle Zeitraum auf Gleichen Monat im letzten Jahr
                Kriterien.DatumBis = this.Kriterien.DatumVon.AddYears(1);
                Kriterien.DatumBis = Kriterien.DatumBis.AddDays(-Kriterien.DatumBis.Day);
                Kriterien.DatumBis = new DateTime(Kriterien.DatumBis.Year,Kriterien.DatumBis.Month,Kriterien.DatumBis.Day,23,59,59);
                this.Kriterien = Kriterien;

                // The derived month values are recomputed from the shortened end date, so they
                // match the range handed to the query below.
                LaufMonat = Kriterien.DatumBis.Month;
                Jahr = Kriterien.DatumBis.Year;
                Monat = LaufMonat;
                VorJahr = Kriterien.DatumVon.Year - 1;
            }
            // Zeitraum und Vorjahresvergleich als Jahr*100+Monat, auch über den Jahreswechsel
            int vonNummer = Kriterien.DatumVon.Year * 100 + Kriterien.DatumVon.Month;
            // Example: 01.11.2022 to 28.02.2023 gives vonNummer 202211 and bisNummer 202302.
            // Subtracting 100 later yields 202111 to 202202, the same months one year earlier, and
            // numeric order still holds across the year change.
            int bisNummer = Jahr * 100 + Monat;

			// fd must really be a FirmenStammdaten or the cast throws; the command receives
			// Kriterien after any shortening above, so the query and the bucket limits use the
			// same range.
			KundenStatistikSQLCommand sDB = new KundenStatistikSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection,((FirmenStammdaten)fd).Tabellennamen,Kriterien);
			IDataReader dr = sDB.ExecuteReader();

			// dta is the entry currently being accumulated and goes to DataAdd whenever the
			// grouping key changes. Because iKNR and iBelNr start at 0, the first row already
			// triggers a change, and the initial empty entry is kept out only because DataAdd
			// skips entries whose Kundennummer is 0.
			StatistikreportData dta = new StatistikreportData();

			while (dr.Read())
			{
				// Year and month of this row in the same Jahr*100+Monat form; for example, 2023
				// and 5 give 202305.
				int datum = Convert.ToInt32(dr["Jahr"]) * 100 + Convert.ToInt32(dr["Monat"]);

				// The order discount is taken only from the first row seen for each invoice
				// number, so later positions of the same invoice do not add it again; its time
				// bucket follows that first row's Jahr and Monat.
				if (!auftrabList.ContainsKey(Convert.ToInt32(dr["Rechnungsnummer"])))
				{
					auftragsRabatt auftrab = new auftragsRabatt();
					auftrab.Rechnungsnummer = Convert.ToInt32(dr["Rechnungsnummer"]);
					if (Kriterien.RechnungVerdichten==true)
					{
						auftrab.SortNummer = auftrab.Rechnungsnummer;
					}
					else
					{
						auftrab.SortNummer = Convert.ToInt32(dr["Kundennummer"]);
					}
					double Rabatt = Convert.ToDouble(dr["Auftragsrabatt"]);
					// A negative Auftragsrabatt is a percentage of Auftragswert and a non-negative
					// one is an amount; both end up negative. Example: -5 on an order value of 200
					// gives 200*-5/100 = -10, and 10 gives -10.
					if (Rabatt < 0)
					{
						Rabatt = Convert.ToDouble(dr["Auftragswert"])*Rabatt/100;
					}
					else
					{
						Rabatt=-Rabatt;
					}
					// Auftragsart above 10 flips the sign, matching the flip applied to the
					// position amounts further down.
					if (Convert.ToInt32(dr["Auftragsart"]) > 10) 
					{
						Rabatt=-Rabatt;
					}
					// A discount can fall into several buckets at once, exactly like the position
					// amounts.
					if (Convert.ToInt32(dr["Jahr"]) == VorJahr)
					{					
						auftrab.VorJahr = Rabatt;
					}
					if ((datum >= vonNummer - 100) & (datum <= bisNummer - 100))
					{
						auftrab.VorJahrMonat = Rabatt;
					}
					if ((datum >= vonNummer) & (datum <= bisNummer))
					{
						auftrab.Jahr = Rabatt;   
					}
					if (datum == bisNummer)
					{
						auftrab.Monat = Rabatt;
					}
					auftrabList.Add (auftrab.Rechnungsnummer, auftrab);
				}    			
				// Grouping compares only with the previous row, so a new entry starts at every key
				// change; rows of one key that are not consecutive in the reader produce separate
				// entries.
				if (Kriterien.WarengruppeVerdichten == true)
				{
					// In this mode a new entry starts when either the customer or the product
					// group changes.
					if ((iKNR!= Convert.ToInt32( dr["Kundennummer"])) |
						(iWGR != Convert.ToInt32(dr["Warengruppenummer"])))
						
					{
						DataAdd (dta);
                        dta = new StatistikreportData();
						dta.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
						dta.Name = dr["Vorname"].ToString() + " " +  dr["Zuname"].ToString();
						dta.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
						dta.Vertretername = dr["Vertreter1Vorname"].ToString() + " " +  dr["Vertreter1Zuname"].ToString();
						dta.Warengruppenummer = Convert.ToInt32(dr["Warengruppenummer"]);
						dta.Warengruppebezeichnung = dr["Warengruppebezeichnung"].ToString();
						dta.Branchenummer =  Convert.ToInt32(dr["Branchennummer"]);
						dta.Branchebezeichnung = dr["Branchenbezeichnung"].ToString();
						dta.Kundengruppenummer =  Convert.ToInt32(dr["Kundengruppenummer"]);
						dta.Kundengruppebezeichnung = dr["Kundengruppebezeichnung"].ToString();
						dta.Verkaufsgebietnummer = Convert.ToInt32(dr["Verkaufsgebietnummer"]);
						dta.Verkaufsgebietbezeichnung = (dr["Verkaufsgebietbezeichnung"]).ToString();
					}
				}
				else  if (Kriterien.ArtikelnummerVerdichten == true)
				{
					// Same as above but keyed on Artikelnummer, which is stored in
					// Warengruppenummer and Warengruppebezeichnung so that sorting and printing
					// treat the article like a group.
					if ((iKNR!= Convert.ToInt32( dr["Kundennummer"])) |
						(iWGR != Convert.ToInt32(dr["Artikelnummer"])))
					{
						DataAdd (dta);
                        dta = new StatistikreportData();
						dta.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
						dta.Name = dr["Vorname"].ToString() + " " +  dr["Zuname"].ToString();
						dta.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
						dta.Vertretername = dr["Vertreter1Vorname"].ToString() + " " +  dr["Vertreter1Zuname"].ToString();
						dta.Warengruppenummer = Convert.ToInt32(dr["Artikelnummer"]);
						dta.Warengruppebezeichnung = dr["Artikelbezeichnung"].ToString();
						dta.Branchenummer = Convert.ToInt32(dr["Branchennummer"]);
						dta.Branchebezeichnung = dr["Branchenbezeichnung"].ToString();
						dta.Kundengruppenummer = Convert.ToInt32(dr["Kundengruppenummer"]);
						dta.Kundengruppebezeichnung = dr["Kundengruppebezeichnung"].ToString();
						dta.Verkaufsgebietnummer =  Convert.ToInt32(dr["Verkaufsgebietnummer"]);
						dta.Verkaufsgebietbezeichnung = (dr["Verkaufsgebietbezeichnung"]).ToString();
					}
				}
				else if (Kriterien.RechnungVerdichten == true)
				{
					// One entry per invoice: Warengruppenummer holds the invoice number and
					// Warengruppebezeichnung holds the invoice date as text, which feed the BelNr
					// and BelDatum columns.
					if (iBelNr != Convert.ToInt32(dr["Rechnungsnummer"]))
					{
						DataAdd (dta);
                        dta = new StatistikreportData();
						dta.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
						dta.Name = dr["Vorname"].ToString() + " " +  dr["Zuname"].ToString();
						dta.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
						dta.Vertretername = dr["Vertreter1Vorname"].ToString() + " " +  dr["Vertreter1Zuname"].ToString();
						dta.Warengruppenummer = Convert.ToInt32(dr["Rechnungsnummer"]);
						DateTime belDatum = Convert.ToDateTime(dr["Rechnungsdatum"]);
						dta.Warengruppebezeichnung = belDatum.ToShortDateString();
						dta.Branchenummer = Convert.ToInt32(dr["Branchennummer"]);
						dta.Branchebezeichnung = dr["Branchenbezeichnung"].ToString();
						dta.Kundengruppenummer =  Convert.ToInt32(dr["Kundengruppenummer"]);
						dta.Kundengruppebezeichnung = dr["Kundengruppebezeichnung"].ToString();
						dta.Verkaufsgebietnummer = Convert.ToInt32(dr["Verkaufsgebietnummer"]);
						dta.Verkaufsgebietbezeichnung = (dr["Verkaufsgebietbezeichnung"]).ToString();
					}
				}
				else
				{
					// With no compaction flag, or with only KundennummerVerdichten, one entry is
					// built per customer run; it keeps the product group of its first row while
					// summing all rows of that run.
					if (iKNR!= Convert.ToInt32( dr["Kundennummer"]))
					{
						DataAdd (dta);
                        dta = new StatistikreportData();
						dta.Kundennummer = Convert.ToInt32(dr["Kundennummer"]);
						dta.Name = dr["Vorname"].ToString() + " " +  dr["Zuname"].ToString();
						dta.Vertreternummer = Convert.ToInt32(dr["Vertreter1"]);
						dta.Vertretername = dr["Vertreter1Vorname"].ToString() + " " +  dr["Vertreter1Zuname"].ToString();
						dta.Warengruppenummer = Convert.ToInt32(dr["Warengruppenummer"]);
						dta.Warengruppebezeichnung = dr["Warengruppebezeichnung"].ToString();
						dta.Branchenummer = Convert.ToInt32(dr["Branchennummer"]);
						dta.Branchebezeichnung = dr["Branchenbezeichnung"].ToString();
						dta.Kundengruppenummer = Convert.ToInt32(dr["Kundengruppenummer"]);
						dta.Kundengruppebezeichnung = dr["Kundengruppebezeichnung"].ToString();
						dta.Verkaufsgebietnummer = Convert.ToInt32(dr["Verkaufsgebietnummer"]);
						dta.Verkaufsgebietbezeichnung = (dr["Verkaufsgebietbezeichnung"]).ToString();
					}
				}
				
				// Umsatzberechnung - pro Rechnungsposition
                double liefermenge = Convert.ToDouble(dr["Liefermenge"]);
                double verrechnungsmenge = Convert.ToDouble(dr["Verrechnungsmenge"]);
                // A zero Verrechnungsmenge is replaced by 1 so that the divisions below never
                // divide by zero.
                if (verrechnungsmenge == 0)
                    verrechnungsmenge = 1;
				double umsatz = Position.Positionswert(Convert.ToDouble(dr["Preis"]),
														liefermenge,  
														verrechnungsmenge,
														Convert.ToDouble(dr["Konditionenrabatt"]) ,
														Convert.ToDouble(dr["Sonderrabatt"]),
														Convert.ToDouble(dr["Biersteuer"]));
			
                // Cost of the position is the delivered quantity times Einstandspreis per
                // Verrechnungsmenge; for example, 10 units at 3.00 per 5 give 6.00. A NaN result
                // is set to 0 so it cannot spread into the sums.
                double roheinstand = liefermenge * Convert.ToDouble(dr["Einstandspreis"]) / verrechnungsmenge;
                if (Double.IsNaN(roheinstand)) roheinstand = 0;

				// Auftragsart above 10 counts as negative for both sales and cost, so such
				// documents reduce every total.
				if (Convert.ToInt32(dr["Auftragsart"]) > 10)
				{
					umsatz = -1 * umsatz;
					roheinstand = -1 * roheinstand;
				}
		
				// The four buckets are independent checks, so one row can count in several of
				// them: the previous calendar year, the same months one year back, the selected
				// period, and its last month. With 202301 to 202305, a row from 202205 counts in
				// Vorjahresumsatz and Vorjahresvergleich, and a row from 202305 counts in
				// laufendesJahr and laufenderMonat.
				if (Convert.ToInt32(dr["Jahr"]) == VorJahr)
				{	
					
					dta.Vorjahresumsatz += umsatz;
				}
				if ((datum >= vonNummer - 100) & (datum <= bisNummer - 100))
				{
					dta.Vorjahresvergleich += umsatz;
				}
				if ((datum >= vonNummer) & (datum <= bisNummer))
				{
					dta.laufendesJahr += umsatz;
                    // The markup is sales minus cost and is summed only for the selected period.
                    dta.laufendesJahrRohaufschlag += (umsatz - roheinstand);
				}
				if (datum == bisNummer)
				{
					dta.laufenderMonat += umsatz;
				}
				
				//interne Vergleichsdaten setzen
				iKNR = Convert.ToInt32(dr["Kundennummer"]);
				iWGR = dta.Warengruppenummer;
				iBelNr = Convert.ToInt32(dr["Rechnungsnummer"]);
				dBelDatum = Convert.ToDateTime(dr["Rechnungsdatum"]);
			}
			dr.Close();		
			// letzter Datensatz wird nie addiert
            DataAdd(dta); 

			// Discounts of all invoices are merged under SortNummer. Invoices whose four buckets
			// are all zero are skipped, so customers or invoices without a discount get no
			// discount row or addition. The first invoice object for a key is stored itself, and
			// later ones are summed into it.
			foreach (auftragsRabatt rabt in auftrabList.Values)
			{
				if (rabt.VorJahr != 0 | rabt.VorJahrMonat != 0 | rabt.Jahr != 0 | rabt.Monat != 0)
				{
					if (!auftrabListIndex.ContainsKey(rabt.SortNummer))
					{
						auftrabListIndex.Add(rabt.SortNummer, rabt);
					}
					else
					{
						auftrabListIndex[rabt.SortNummer].VorJahr = auftrabListIndex[rabt.SortNummer].VorJahr + rabt.VorJahr;
						auftrabListIndex[rabt.SortNummer].Jahr = auftrabListIndex[rabt.SortNummer].Jahr + rabt.Jahr;
						auftrabListIndex[rabt.SortNummer].Monat = auftrabListIndex[rabt.SortNummer].Monat + rabt.Monat;
						auftrabListIndex[rabt.SortNummer].VorJahrMonat = auftrabListIndex[rabt.SortNummer].VorJahrMonat + rabt.VorJahrMonat;
					}
				}
			}

            // In product group and article mode the discount becomes a row of its own. tmpData is
            // walked in runs of equal Kundennummer, and after each run whose customer has a
            // discount, a row is inserted with Warengruppenummer 999999 and text Auftragsrabatt,
            // copying the master data of the run's last entry.
            if (Kriterien.ArtikelnummerVerdichten == true  | Kriterien.WarengruppeVerdichten == true )
			{
				// Auftragsrabatte
				int k = 0;
				int iKNR1 = 0;
				if (tmpData.Count > 0)
				{
					iKNR1 = ((StatistikreportData)tmpData[k]).Kundennummer;
					// The loop bound reads tmpData.Count on every pass, so inserted rows extend
					// the walk. Trace with entries A, A, B and a discount for A: at k=2 the run of
					// A ends and the row is inserted at index 2. k then becomes 3 and points at B;
					// at k=4 the run of B ends and the loop stops.
					while (k <= tmpData.Count-1)
					{       
						k++;
						// The short-circuit || keeps tmpData[k] from being read once k equals
						// Count.
						if (k == tmpData.Count  || iKNR1 != ((StatistikreportData)tmpData[k]).Kundennummer) 
						{
							if (auftrabListIndex.ContainsKey(iKNR1))
							{
								StatistikreportData dta1 =  (StatistikreportData)tmpData[k-1];
								dta =  new StatistikreportData();
								dta.Kundennummer = dta1.Kundennummer;
								dta.Name = dta1.Name;
								dta.Vertreternummer = dta1.Vertreternummer;
								dta.Vertretername = dta1.Vertretername;
								// 999999 sorts after the customer's lower group or article numbers
								// whenever NeuSortieren includes Warengruppenummer in the key.
								dta.Warengruppenummer = 999999;
								dta.Warengruppebezeichnung = "Auftragsrabatt";
								dta.Branchenummer = dta1.Branchenummer;
								dta.Branchebezeichnung = dta1.Branchebezeichnung;
								dta.Kundengruppenummer = dta1.Kundengruppenummer;
								dta.Kundengruppebezeichnung = dta1.Kundengruppebezeichnung;
								dta.Verkaufsgebietnummer = dta1.Verkaufsgebietnummer;
								dta.Verkaufsgebietbezeichnung = dta1.Verkaufsgebietbezeichnung;
								dta.Vorjahresumsatz = auftrabListIndex[iKNR1].VorJahr;
								dta.Vorjahresvergleich = auftrabListIndex[iKNR1].VorJahrMonat;
								dta.laufendesJahr = auftrabListIndex[iKNR1].Jahr;
								// No markup is attached to the discount row, so it changes the
								// period sales but not the R-Wert column.
								dta.laufendesJahrRohaufschlag = 0;
								dta.laufenderMonat = auftrabListIndex[iKNR1].Monat;  
								// Besides inserting, DataInsert adds the discount's Jahr amount to
								// the customer's total when sorting by Wert/Umsatz; k is then
								// stepped past the inserted row.
								DataInsert(k,dta);
								k = k + 1;
							}
							// The next run's key is read only while entries remain.
							if (k < tmpData.Count)
							{
								iKNR1 = ((StatistikreportData)tmpData[k]).Kundennummer;
							}
						}
					}
				}
			}
			else if (Kriterien.RechnungVerdichten == true)
			{
				// Auftragsrabatte
				int k = 0;
				int iKNR1 = 0;
				if (tmpData.Count > 0)
				{
					// In invoice mode runs are keyed by Warengruppenummer, which holds the invoice
					// number and so matches SortNummer; the discount is added onto the run's last
					// entry instead of becoming a new row.
					iKNR1 = ((StatistikreportData)tmpData[k]).Warengruppenummer;
					while (k <= tmpData.Count-1)
					{       
						k++;
						if (k == tmpData.Count  || iKNR1 != ((StatistikreportData)tmpData[k]).Warengruppenummer) 
						{
							if (auftrabListIndex.ContainsKey(iKNR1))
							{
								StatistikreportData dta1 =  (StatistikreportData)tmpData[k-1];
								dta1.Vorjahresumsatz = dta1.Vorjahresumsatz + auftrabListIndex[iKNR1].VorJahr;
								dta1.Vorjahresvergleich = dta1.Vorjahresvergleich + auftrabListIndex[iKNR1].VorJahrMonat;
								dta1.laufendesJahr = dta1.laufendesJahr + auftrabListIndex[iKNR1].Jahr;
								dta1.laufenderMonat = dta1.laufenderMonat + auftrabListIndex[iKNR1].Monat; 
								// DataAdd already recorded this entry's laufendesJahr in kndUmsatz
								// before the discount was added, so the discount's Jahr amount has
								// to be added there separately.
								if (Kriterien.Sortierkriterium == "Wert/Umsatz")
								{
									if (kndUmsatz.ContainsKey(dta1.Kundennummer))
									{
										kndUmsatz[dta1.Kundennummer] = (double)kndUmsatz[dta1.Kundennummer] + auftrabListIndex[iKNR1].Jahr;
									}
									else
									{
										kndUmsatz.Add(dta1.Kundennummer, auftrabListIndex[iKNR1].Jahr);	
									}
								}
							}
							if (k < tmpData.Count)
							{

								iKNR1 = ((StatistikreportData)tmpData[k]).Warengruppenummer;
							}
						}
					}
				}
			}
			else
			{
				// Auftragsrabatte
				int k = 0;
				int iKNR1 = 0;
				if (tmpData.Count > 0)
				{
					// Otherwise each customer's discount is added onto the last entry of that
					// customer's run.
					iKNR1 = ((StatistikreportData)tmpData[k]).Kundennummer;
					while (k <= tmpData.Count-1)
					{       
						k++;
						if (k == tmpData.Count  || iKNR1 != ((StatistikreportData)tmpData[k]).Kundennummer) 
						{
							if (auftrabListIndex.ContainsKey(iKNR1))
							{
								StatistikreportData dta1 =  (StatistikreportData)tmpData[k-1];
								dta1.Vorjahresumsatz = dta1.Vorjahresumsatz + auftrabListIndex[iKNR1].VorJahr;
								dta1.Vorjahresvergleich = dta1.Vorjahresvergleich + auftrabListIndex[iKNR1].VorJahrMonat;
								dta1.laufendesJahr = dta1.laufendesJahr + auftrabListIndex[iKNR1].Jahr;
								dta1.laufenderMonat = dta1.laufenderMonat + auftrabListIndex[iKNR1].Monat; 
								if (Kriterien.Sortierkriterium == "Wert/Umsatz")
								{
									if (kndUmsatz.ContainsKey(dta1.Kundennummer))
									{
										kndUmsatz[dta1.Kundennummer] = (double)kndUmsatz[dta1.Kundennummer] + auftrabListIndex[iKNR1].Jahr;
									}
									else
									{
										kndUmsatz.Add(dta1.Kundennummer, auftrabListIndex[iKNR1].Jahr);	
									}
								}
							}
							if (k < tmpData.Count)
							{

								iKNR1 = ((StatistikreportData)tmpData[k]).Kundennummer;
							}
						}
					}
				}
			}


			//Jetzt erst richtig sortieren
			NeuSortieren();
            // The default suffix is overwritten by each set flag in turn, so Artikelnummer wins
            // over Warengruppe, which in turn wins over Kundennummer.
            ÜberschriftSortierkriterium = ", auf Rechnungen verdichtet";
            if (Kriterien.KundennummerVerdichten == true) ÜberschriftSortierkriterium = ", auf Kundennummer verdichtet";
            if (Kriterien.WarengruppeVerdichten == true) ÜberschriftSortierkriterium = ", auf Warengruppen verdichtet ";
            if (Kriterien.ArtikelnummerVerdichten == true) ÜberschriftSortierkriterium = ", auf Artikelnummer verdichtet ";

            Überschrift ="Kunden - Statistik vom " + System.DateTime.Today.ToShortDateString();
			ListenbeschreibungText = ""; 
			// Two lines separated by a newline; DrawKopfblatt splits on it and prints each part as
			// its own line.
			Listenbeschreibung = "Zeitraum vom: "+ Kriterien.DatumVon.ToShortDateString() + " - " + Kriterien.DatumBis.ToShortDateString() +
				"\nSortiert nach: " + this.Kriterien.Sortierkriterium + ÜberschriftSortierkriterium;
			if (Kriterien.WarenEmpfaenger)
			{
				Listenbeschreibung = Listenbeschreibung + ", nach Warenempfänger";
			}
			else
			{
                Listenbeschreibung = Listenbeschreibung + ", nach Rechnungsempfänger";
			}
			

			// Rohaufschlag adds the R-Wert and R-% columns; every items array in Print and the
			// footers is sized from Spaltenzahl, so it has to match the columns built by
			// InitSpalten.
			if (this.Kriterien.Rohaufschlag)
			{
				Spaltenzahl = 10;
			}
			else
			{
				Spaltenzahl = 8;
			}
			Spalten = this.InitSpalten();
		} 
     
        /// <summary>
        /// Appends a finished entry to tmpData and, when sorting by Wert/Umsatz, adds its
        /// laufendesJahr to that customer's total in kndUmsatz. Entries with Kundennummer 0 are
        /// dropped entirely.
        /// </summary>
        private void DataAdd(StatistikreportData dta)
	 { 
			if (dta.Kundennummer !=0)
			{
				
				if (Kriterien.Sortierkriterium == "Wert/Umsatz")
				{
						if (kndUmsatz.ContainsKey(dta.Kundennummer)){
							kndUmsatz[dta.Kundennummer] = (double)kndUmsatz[dta.Kundennummer] + dta.laufendesJahr;
                    }
					else
					{
						kndUmsatz.Add(dta.Kundennummer,dta.laufendesJahr);	
					}
				}

            tmpData.Add(dta);


            }
        }
       
		/// <summary>
		/// Same bookkeeping as DataAdd, but inserts at index; it is used to place discount rows
		/// directly after a customer's run.
		/// </summary>
		private void DataInsert(int index, StatistikreportData dta)
		{ 
			if (dta.Kundennummer !=0)
			{
				
				if (Kriterien.Sortierkriterium == "Wert/Umsatz")
				{
					if (kndUmsatz.ContainsKey(dta.Kundennummer)){
						kndUmsatz[dta.Kundennummer] = (double)kndUmsatz[dta.Kundennummer] + dta.laufendesJahr;
                    }
					else
					{
						kndUmsatz.Add(dta.Kundennummer,dta.laufendesJahr);	
					}
				}

                tmpData.Insert(index, dta);
            }
        }
        /// <summary>
        /// Fills data from tmpData under fixed-width string keys, so that string order gives the
        /// print order. SortedList.Add throws on a duplicate key, so each entry needs a unique key.
        /// With KundennummerVerdichten the key carries no group number, and two entries of one
        /// customer with the same prefix would collide.
        /// </summary>
        public void NeuSortieren()
        {
			

            if (Kriterien.Sortierkriterium == "Wert/Umsatz")
            {
				foreach (StatistikreportData dta in tmpData)
				{ 
					string s = "";
					// Subtracting the rounded customer total from 9999999999999.99 turns higher
					// totals into smaller keys, which gives descending order. Example: a total of
					// 1500.50 gives 9999999998499.49, padded to 18 integer digits. All entries of
					// one customer share this prefix, so they stay together.
					s = (9999999999999.99 - Math.Round((double)kndUmsatz[dta.Kundennummer],2)).ToString("000000000000000000.00");
				if (Kriterien.KundennummerVerdichten)
				{
					s = s + dta.Kundennummer.ToString("00000000000000000000");
				}
				else
				{
					s = s +  dta.Kundennummer.ToString("00000000000000000000") + dta.Warengruppenummer.ToString("00000000000000000000");
				}
				data.Add(s ,dta);
				}
			}
			else
			{
                foreach (StatistikreportData dta in tmpData)
                {
					string s = "";
					// The chosen break number comes first so that entries group by it; sort Kunde
					// leaves the prefix empty and orders by customer number alone. Padding to 20
					// digits makes string order follow numeric order for non-negative numbers.
					if (Kriterien.Sortierkriterium =="Vertreter")
					{
						s = dta.Vertreternummer.ToString("00000000000000000000");
					}
					else if (Kriterien.Sortierkriterium =="Branche")
					{
						s = dta.Branchenummer.ToString("00000000000000000000");
					}
					else if (Kriterien.Sortierkriterium =="Kundengruppe")
					{
						s = dta.Kundengruppenummer.ToString("00000000000000000000");
					}
					else if (Kriterien.Sortierkriterium =="Verkaufsgebiet")
					{
						s = dta.Verkaufsgebietnummer.ToString("00000000000000000000");
					}
					if (Kriterien.KundennummerVerdichten)
					{
						s = s + dta.Kundennummer.ToString("00000000000000000000");
					}
					else
					{
						s = s + dta.Kundennummer.ToString("00000000000000000000") + dta.Warengruppenummer.ToString("00000000000000000000");
					}
					data.Add(s ,dta);
					
				}
			}
			
		}

		/// <summary>
		/// Break state kept between Print calls: the last printed customer and the current
		/// second-level number and name, used to detect changes and to label the footers.
		/// </summary>
		int prevKunden = 0; 
        string prevKundenname = "";
		int prevbreakGroup1 = 0;
		string prevbreakGroup1Bez = "";
        /// <summary>
        /// Column count: 10 with Rohaufschlag and 8 without, set in the constructor.
        /// </summary>
        int Spaltenzahl = 10;

		/// <summary>
		/// Draws one page and returns true while more pages follow. iIndex and the total fields
		/// carry over between calls, so a page can continue in the middle of a group. Footers are
		/// drawn only when the next entry's customer or break number differs, and once more after
		/// the last entry.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			float CurrY = Margins.Top;
      
			// Page 1 restarts at the first entry and seeds the break state from it, so no footer
			// appears before the first group.
			if (Pagenumber == 1)
			{
				iIndex = 0;
				if (iIndex < data.Count)
				{
					prevKunden = ((StatistikreportData) data.GetByIndex(iIndex)).Kundennummer; ;
					prevKundenname = ((StatistikreportData)data.GetByIndex(iIndex)).Name; ;
					if (Kriterien.Sortierkriterium == "Vertreter")
					{
						prevbreakGroup1 = ((StatistikreportData)data.GetByIndex(iIndex)).Vertreternummer;
						prevbreakGroup1Bez = ((StatistikreportData)data.GetByIndex(iIndex)).Vertretername;
					}
					else if (Kriterien.Sortierkriterium =="Branche")
					{
						prevbreakGroup1 = ((StatistikreportData)data.GetByIndex(iIndex)).Branchenummer;
						prevbreakGroup1Bez = ((StatistikreportData)data.GetByIndex(iIndex)).Branchebezeichnung;
					}
					else if (Kriterien.Sortierkriterium =="Kundengruppe")
					{
						prevbreakGroup1 = ((StatistikreportData)data.GetByIndex(iIndex)).Kundengruppenummer;
						prevbreakGroup1Bez = ((StatistikreportData)data.GetByIndex(iIndex)).Kundengruppebezeichnung;
					}
                
					else if (Kriterien.Sortierkriterium =="Verkaufsgebiet")
					{
						prevbreakGroup1 =   ((StatistikreportData)data.GetByIndex(iIndex)).Verkaufsgebietnummer;
						prevbreakGroup1Bez = ((StatistikreportData)data.GetByIndex(iIndex)).Verkaufsgebietbezeichnung;
					}
				
				}
				CurrY = DrawReportHeader(CurrY);
			}
            // With a cover sheet, page 1 holds only the criteria, and the list itself starts on
            // page 2.
            if (Pagenumber == 1)
            {
                if (Kriterien.KopfblattDrucken)
                {
                    CurrY = DrawKopfblatt(CurrY);
                    return true;
                }
            }

            CurrY = DrawPageHeader(CurrY,true,MLReport.SmallFontBold);
            while (iIndex < data.Count)
            {
                // If another line does not fit, the page is closed with a line and the same entry
                // is handled on the next page.
                if ((CurrY + TextHeight(MLReport.StandardFont)) > Margins.Bottom)
                {
                    CurrY = DrawHorizontalLine(CurrY);
                    return true;
                }


				// A customer change closes the previous customer's subtotal before the new entry
				// is counted.
				if (prevKunden != ((StatistikreportData) data.GetByIndex(iIndex)).Kundennummer)
				{
					CurrY =DrawGroupFooter (CurrY);
					CurrY = CurrY + 2; 
					GruppeMonat = 0;
					GruppeJahr = 0;
					GruppeJahrRohaufschlag = 0;
					GruppeVorjahrmonat = 0;
					GruppeVorjahr= 0;
				}
				
				// Rollenwechsel 
				int collvalue = 0;
				// collvalue is the current entry's second-level number; for Kunde and Wert/Umsatz
				// it stays 0, and the check below is skipped.
				if (Kriterien.Sortierkriterium =="Vertreter")
					collvalue = ((StatistikreportData)data.GetByIndex(iIndex)).Vertreternummer;
				else if (Kriterien.Sortierkriterium =="Branche")
					collvalue = ((StatistikreportData)data.GetByIndex(iIndex)).Branchenummer;
				else if (Kriterien.Sortierkriterium =="Kundengruppe")
					collvalue = ((StatistikreportData)data.GetByIndex(iIndex)).Kundengruppenummer;
				else if (Kriterien.Sortierkriterium =="Verkaufsgebiet")
					collvalue = ((StatistikreportData)data.GetByIndex(iIndex)).Verkaufsgebietnummer;
				if ((Kriterien.Sortierkriterium != "Kunde") & (Kriterien.Sortierkriterium != "Wert/Umsatz"))
				{
					if (prevbreakGroup1 != collvalue) 
					{		
						CurrY =DrawGroup1Footer (CurrY);
						CurrY = CurrY + 2; 
                    
						Gruppe1Monat = 0;
						Gruppe1Jahr = 0;
						Gruppe1JahrRohaufschlag = 0;
						Gruppe1Vorjahrmonat = 0;
						Gruppe1Vorjahr= 0;
					
						                       
						if (Kriterien.Sortierkriterium =="Vertreter")
						{
							prevbreakGroup1 = ((StatistikreportData) data.GetByIndex(iIndex)).Vertreternummer;
							prevbreakGroup1Bez =((StatistikreportData) data.GetByIndex(iIndex)).Vertretername;
						}
						else if (Kriterien.Sortierkriterium =="Branche")
						{
							prevbreakGroup1 = ((StatistikreportData) data.GetByIndex(iIndex)).Branchenummer;
							prevbreakGroup1Bez = ((StatistikreportData) data.GetByIndex(iIndex)).Branchebezeichnung;
						}
						else if (Kriterien.Sortierkriterium =="Kundengruppe")
						{
							prevbreakGroup1 = ((StatistikreportData) data.GetByIndex(iIndex)).Kundengruppenummer;
							prevbreakGroup1Bez = ((StatistikreportData) data.GetByIndex(iIndex)).Kundengruppebezeichnung;
						}
						else if (Kriterien.Sortierkriterium =="Verkaufsgebiet")
						{
							prevbreakGroup1 = ((StatistikreportData) data.GetByIndex(iIndex)).Verkaufsgebietnummer;
							prevbreakGroup1Bez = ((StatistikreportData)data.GetByIndex(iIndex)).Verkaufsgebietbezeichnung;
						}
						prevKunden = ((StatistikreportData) data.GetByIndex(iIndex)).Kundennummer;
						prevKundenname = ((StatistikreportData) data.GetByIndex(iIndex)).Name;
						// For Vertreter each representative starts a new page. iIndex is not
						// advanced, so the next call handles this entry again, and because the
						// break state already matches it, no footer is repeated.
						if (Kriterien.Sortierkriterium =="Vertreter")
							return true;					
					}
				}

                StatistikreportData dta = (StatistikreportData)data.GetByIndex(iIndex);
				prevKunden = dta.Kundennummer;
				prevKundenname = dta.Name; 
				if (Kriterien.Sortierkriterium =="Vertreter")
				{
					prevbreakGroup1 = dta.Vertreternummer;  
					prevbreakGroup1Bez = dta.Vertretername; 
				}
				else if (Kriterien.Sortierkriterium =="Branche")
				{
					prevbreakGroup1 = dta.Branchenummer; 
					prevbreakGroup1Bez = dta.Branchebezeichnung; 
				}
				else if (Kriterien.Sortierkriterium =="Kundengruppe")
				{
					prevbreakGroup1 = dta.Kundengruppenummer; 
					prevbreakGroup1Bez = dta.Kundengruppebezeichnung; 
				}
				else if (Kriterien.Sortierkriterium =="Verkaufsgebiet")
				{
					prevbreakGroup1 = dta.Verkaufsgebietnummer; 
					prevbreakGroup1Bez = dta.Verkaufsgebietbezeichnung; 
				}
										
				// Row layout: customer, name, group/article/invoice number and text, month,
				// period, then the optional R-Wert and R-%, then the previous-year comparison and
				// the full previous year.
				object[] items = new object[this.Spaltenzahl];
				items[0]  = dta.Kundennummer;
				items[1] = dta.Name.Trim();
				items[2]  = dta.Warengruppenummer;
				items[3] = dta.Warengruppebezeichnung; 
				items[4]= dta.laufenderMonat.ToString("#,##0.00"); 
				items[5] = dta.laufendesJahr.ToString("#,##0.00");
				if (Kriterien.Rohaufschlag)
				{
                    items[6] = dta.laufendesJahrRohaufschlag.ToString("#,##0.00");
                    // R-% relates the markup to cost, where cost is sales minus markup. Example:
                    // period sales 1200.00 and markup 300.00 give a cost of 900.00 and 33.33; a
                    // cost rounding to 0 prints 0.00 instead of dividing.
                    double Roheinstand = dta.laufendesJahr - dta.laufendesJahrRohaufschlag;
					if (Math.Round(Roheinstand,2) == 0)
					{
						items[7] = "0.00";
					}
					else
					{
                        items[7] = ((dta.laufendesJahrRohaufschlag * 100) / Roheinstand).ToString("#,##0.00");
					}
                    items[8] = dta.Vorjahresvergleich.ToString("#,##0.00");
                    items[9] = dta.Vorjahresumsatz.ToString("#,##0.00");
					
				}
				else
				{
					items[6] = dta.Vorjahresvergleich.ToString("#,##0.00");
					items[7] = dta.Vorjahresumsatz.ToString("#,##0.00");
				}
				// Each entry is added to all three total levels at once, and each level is cleared
				// at its own break.
				GruppeMonat = GruppeMonat + dta.laufenderMonat;
				GruppeJahr = GruppeJahr + dta.laufendesJahr;
                GruppeJahrRohaufschlag = GruppeJahrRohaufschlag + dta.laufendesJahrRohaufschlag;
				GruppeVorjahrmonat = GruppeVorjahrmonat + dta.Vorjahresvergleich;
				GruppeVorjahr = GruppeVorjahr + dta.Vorjahresumsatz;

				Gruppe1Monat = Gruppe1Monat + dta.laufenderMonat;
				Gruppe1Jahr = Gruppe1Jahr + dta.laufendesJahr;
                Gruppe1JahrRohaufschlag = Gruppe1JahrRohaufschlag + dta.laufendesJahrRohaufschlag;
				Gruppe1Vorjahrmonat = Gruppe1Vorjahrmonat + dta.Vorjahresvergleich;
				Gruppe1Vorjahr = Gruppe1Vorjahr + dta.Vorjahresumsatz;

				GesamtMonat = GesamtMonat + dta.laufenderMonat;
				GesamtJahr = GesamtJahr + dta.laufendesJahr;
                GesamtJahrRohaufschlag = GesamtJahrRohaufschlag + dta.laufendesJahrRohaufschlag;
				GesamtVorjahrmonat = GesamtVorjahrmonat + dta.Vorjahresvergleich;
				GesamtVorjahr = GesamtVorjahr + dta.Vorjahresumsatz;

				
                // With KundennummerVerdichten, detail rows are counted but not drawn, so only the
                // customer footers appear.
                if (Kriterien.KundennummerVerdichten==false)
                {
                    CurrY = DrawItemsLine(items, MLReport.SmallFont ,CurrY);
                }
			
				iIndex++;
            }
            // The last customer and the last second-level group never see a change, so their
            // footers are drawn here.
            if (data.Count > 0) 
            {
				CurrY = DrawGroupFooter (CurrY);
				if ((Kriterien.Sortierkriterium != "Kunde") & (Kriterien.Sortierkriterium != "Wert/Umsatz"))
				{
					CurrY = DrawGroup1Footer(CurrY);
					CurrY = CurrY + 2; 
                
					Gruppe1Monat = 0;
					Gruppe1Jahr = 0;
					Gruppe1JahrRohaufschlag = 0;
					Gruppe1Vorjahrmonat = 0;
					Gruppe1Vorjahr= 0;
				}
                
			} 
            CurrY = CurrY + 5;
            CurrY = DrawHorizontalLine(CurrY); 
            DrawReportFooter(CurrY);
				

			CurrY = Margins.Bottom - TextHeight(MLReport.StandardFont);
            // Customer and grand totals are cleared so that printing again from page 1 starts from
            // zero; the second-level totals are cleared only in the branch above.
            GruppeMonat = 0;
			GruppeJahr = 0;
			GruppeJahrRohaufschlag = 0;
			GruppeVorjahrmonat = 0;
			GruppeVorjahr= 0;

			GesamtMonat = 0;
			GesamtJahr = 0;
			GesamtJahrRohaufschlag = 0;
			GesamtVorjahrmonat = 0;
			GesamtVorjahr= 0;
			
			return false;
         
		}
	 
		/// <summary>
		/// Draws the customer subtotal from the Gruppe fields, labelled with prevKunden and the
		/// name cut to 40 characters plus an ellipsis. The label is drawn at the row's own Y
		/// (CurrY1), into the empty first four columns, so both share one line. Separator lines
		/// appear only when detail rows are shown, with a closing line only for sort Kunde;
		/// compacted customers print as plain consecutive lines.
		/// </summary>
		private float DrawGroupFooter (float CurrY)
		{
			string kdname = prevKundenname;
			if (prevKundenname.Length > 40)
				kdname = prevKundenname.Substring(0,40) + "...";

			object[] item1 = new object[this.Spaltenzahl];
			if (Kriterien.KundennummerVerdichten == false)
			{
				item1[0]  = "";
				item1[1] = "";
				item1[2] = "";
				item1[3] = "";
				item1[4] = GruppeMonat.ToString("#,##0.00");
				item1[5] = GruppeJahr.ToString("#,##0.00");
				if (Kriterien.Rohaufschlag)
				{
                    item1[6] = GruppeJahrRohaufschlag.ToString("#,##0.00");
                    double Roheinstand = GruppeJahr - GruppeJahrRohaufschlag;
					if (Math.Round(Roheinstand,2)==0)
					{
						item1[7] = "0.00";
					}
					else
					{
                        item1[7] = ((GruppeJahrRohaufschlag * 100) / Roheinstand).ToString("#,##0.00");
					}
                    item1[8] = GruppeVorjahrmonat.ToString("#,##0.00");
                    item1[9] = GruppeVorjahr.ToString("#,##0.00");
					
				}
				else
				{
					item1[6] = GruppeVorjahrmonat.ToString("#,##0.00");
					item1[7] = GruppeVorjahr.ToString("#,##0.00");
				}
				CurrY = DrawHorizontalLine(CurrY);
				float CurrY1 = CurrY; 
				if (Kriterien.Sortierkriterium == "Kunde") 
				{
                    CurrY = DrawItemsLine(item1, MLReport.SmallFont, CurrY);
					CurrY = DrawTextLine("Summe Kunde " + prevKunden.ToString() + " " +kdname, MLReport.SmallFont, CurrY1, MLReport.sfLeft);
					CurrY = DrawHorizontalLine(CurrY);          
				}
				else
				{
                    CurrY = DrawItemsLine(item1, MLReport.SmallFont, CurrY);
                    CurrY = DrawTextLine("Summe Kunde " + prevKunden.ToString() + " " + kdname, MLReport.SmallFont, CurrY1, MLReport.sfLeft);
				}
			}
			else
			{
				item1[0]  = "";
				item1[1] = "";
				item1[2] = "";
				item1[3] = "";
				item1[4] = GruppeMonat.ToString("#,##0.00");
				item1[5] = GruppeJahr.ToString("#,##0.00");
				if (Kriterien.Rohaufschlag)
				{
                    item1[6] = GruppeJahrRohaufschlag.ToString("#,##0.00");
                    double Roheinstand = GruppeJahr - GruppeJahrRohaufschlag;
					if (Math.Round(Roheinstand,2)==0)
					{
						item1[7] = "0.00";
					}
					else
					{
                        item1[7] = ((GruppeJahrRohaufschlag * 100) / Roheinstand).ToString("#,##0.00");
					}
                    item1[8] = GruppeVorjahrmonat.ToString("#,##0.00");
                    item1[9] = GruppeVorjahr.ToString("#,##0.00");
					
				}
				else
				{
					item1[6] = GruppeVorjahrmonat.ToString("#,##0.00");
					item1[7] = GruppeVorjahr.ToString("#,##0.00");
				}
				float CurrY1 = CurrY; 
                CurrY = DrawItemsLine(item1, MLReport.SmallFont, CurrY);
                CurrY = DrawTextLine("Summe Kunde " + prevKunden.ToString() + " " + kdname, MLReport.SmallFont, CurrY1, MLReport.sfLeft); 
			}
			return CurrY;

		}

		/// <summary>
		/// Draws the second-level total from the Gruppe1 fields, labelled Gesamtsumme with the sort
		/// criterion, break number and name, and framed by lines above and below.
		/// </summary>
		private float DrawGroup1Footer (float CurrY)
		{
			object[] item1 = new object[this.Spaltenzahl];
			item1[0]  = "";
			item1[1] = "";
			item1[2] = "";
			item1[3] = "";
			item1[4] = Gruppe1Monat.ToString("#,##0.00");
			item1[5] = Gruppe1Jahr.ToString("#,##0.00");
			if (Kriterien.Rohaufschlag)
			{
                item1[6] = Gruppe1JahrRohaufschlag.ToString("#,##0.00");
                double Roheinstand = Gruppe1Jahr - Gruppe1JahrRohaufschlag;

				if (Math.Round(Roheinstand,2)==0)
				{
					item1[7] = "0.00";
				}
				else
				{
                    item1[7] = ((Gruppe1JahrRohaufschlag * 100) / Roheinstand).ToString("#,##0.00");
				}
                item1[8] = Gruppe1Vorjahrmonat.ToString("#,##0.00");
                item1[9] = Gruppe1Vorjahr.ToString("#,##0.00");
				
			}
			else
			{
				item1[6] = Gruppe1Vorjahrmonat.ToString("#,##0.00");
				item1[7] = Gruppe1Vorjahr.ToString("#,##0.00");
			}
			CurrY = DrawHorizontalLine(CurrY);
			float CurrY1 = CurrY; 
            CurrY = DrawItemsLine(item1, MLReport.SmallFont, CurrY);
            CurrY = DrawTextLine("Gesamtsumme " + Kriterien.Sortierkriterium + " " + prevbreakGroup1.ToString() + " " +prevbreakGroup1Bez, MLReport.SmallFont, CurrY1, MLReport.sfLeft); 
			CurrY = DrawHorizontalLine(CurrY);
			return CurrY;

		}

		/// <summary>
		/// Draws the grand total row from the Gesamt fields, framed by lines, and returns false.
		/// </summary>
		protected override bool DrawReportFooter(float CurrY)
		{
			object[] item = new object[this.Spaltenzahl];
			item[0]  = "";
			item[1] = "";
			item[2] = "";
			item[3] = "";
			item[4] = GesamtMonat.ToString("#,##0.00");
			item[5] = GesamtJahr.ToString("#,##0.00");
			if (Kriterien.Rohaufschlag)
			{
                item[6] = GesamtJahrRohaufschlag.ToString("#,##0.00");
                double Roheinstand = GesamtJahr - GesamtJahrRohaufschlag;
				if (Math.Round(Roheinstand,2)==0)
				{
					item[7] = "0.00";
				}
				else
				{
                    item[7] = ((GesamtJahrRohaufschlag * 100) / Roheinstand).ToString("#,##0.00");
				}
                item[8] = GesamtVorjahrmonat.ToString("#,##0.00");
                item[9] = GesamtVorjahr.ToString("#,##0.00");
				
			}
			else
			{
				item[6] = GesamtVorjahrmonat.ToString("#,##0.00");
				item[7] = GesamtVorjahr.ToString("#,##0.00");
			}
            CurrY = DrawHorizontalLine(CurrY);
			float CurrY1 = CurrY; 
            CurrY = DrawItemsLine(item, MLReport.SmallFont, CurrY);
            CurrY = DrawTextLine("Gesamtsumme ", MLReport.SmallFont, CurrY1, MLReport.sfLeft);
            CurrY = DrawHorizontalLine(CurrY);
          
			return false;
		}

        /// <summary>
        /// Draws the cover page: the page number (only when Draw is set and there is more than one
        /// page), the title, the description lines, the company, and a table of the selection
        /// ranges and flags.
        /// </summary>
        private float DrawKopfblatt(float CurrY)
        {
            string s = "Seite " + this.PageNumber.ToString() + "/" + (this.PageCount).ToString();
            SizeF size = g.MeasureString(s, StandardFont);
            RectangleF rectsr = new RectangleF(Margins.Left - DeviceMargins.leftMargin, CurrY - DeviceMargins.topMargin, Margins.Width, CurrY + size.Height);
            if (Draw)
            {
                        if (PageCount > 1)
                                g.DrawString(s, StandardFont, StandardBrush, rectsr, sfRight);
            }
            s = ProgID + " " + Überschrift;
            s = s.Trim();
            CurrY = DrawTextLine(s, ÜberschriftFont, CurrY);

            SizeF measure = g.MeasureString(ListenbeschreibungText, StandardFont);
            SizeF measure1 = g.MeasureString("Firma: ", StandardFont);
            // width is the wider of the two label widths plus 0.5; values start at this offset
            // from the left margin, so they line up beside either label.
            float width = Math.Max(measure.Width, measure1.Width) + 0.5f;


            if (Listenbeschreibung != "")
            {
                  DrawTextLine(ListenbeschreibungText, StandardFont, CurrY);
                // Each newline-separated part of Listenbeschreibung becomes its own line in the
                // value column, with the label printed only beside the first part.
                string[] s1 = Listenbeschreibung.Split("\n".ToCharArray());
                for (int i = 0; i < s1.Length; i++)
                    CurrY = DrawTextLine(s1[i], StandardFont, this.Margins.Left + width, CurrY);
            }

            CurrY = CurrY + 4;
            DrawTextLine("Firma: ", StandardFont, CurrY);
            CurrY = DrawTextLine(Firmenbezeichnung, StandardFontBold, this.Margins.Left + width, CurrY);

            CurrY = CurrY + 4;
            
			Spalte[] spalten;
            // Five-column layout: label, colon, from-value, bis, to-value.
            spalten = new Spalte[5];
            spalten[0] = new Spalte("", 50, false, sfLeft);
            spalten[1] = new Spalte("", 2, false, sfLeft);
            spalten[2] = new Spalte("", 30, false, sfRight);
            spalten[3] = new Spalte("", 10, false, sfLeft);
            spalten[4] = new Spalte("", 30, false, sfRight);
			
            object[] items; 
            items = new object[5];

			if (Kriterien.WarenEmpfaenger)
			{
				items[0] = "nach Warenempfänger";
				items[1] = "";
				items[2] = "";
				items[3] = "";
				items[4] = "";

				CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);
			}
			else
			{
                items[0] = "nach Rechnungsempfänger";
                items[1] = "";
				items[2] = "";
				items[3] = "";
				items[4] = "";
			
				CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);
			}

            items[0] = "Kundennummer von";
            items[1] = ":";
            items[2] = Kriterien.KundeVon;
            items[3] = "bis";
            items[4] = Kriterien.KundeBis;
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Vertreter von";
            items[1] = ":";
            items[2] = Kriterien.VertreterVon;
            items[3] = "bis";
            items[4] = Kriterien.VertreterBis;
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Branche von";
            items[1] = ":";
            items[2] = Kriterien.BrancheVon;
            items[3] = "bis";
            items[4] = Kriterien.BrancheBis;
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Kundengruppe von";
            items[1] = ":";
            items[2] = Kriterien.KundengruppeVon;
            items[3] = "bis";
            items[4] = Kriterien.KundengruppeBis;
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Verkaufsgebiet von";
            items[1] = ":";
            items[2] = Kriterien.KundengruppeVon;
            items[3] = "bis";
            items[4] = Kriterien.KundengruppeBis;
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            // Flags are shown as J or N, followed by the hint (J/N).
            items[0] = "Rohaufschlag drucken";
            items[1] = ":";
            if (Kriterien.Rohaufschlag)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Zeitraum von";
            items[1] = ":";
            items[2] = Kriterien.DatumVon.ToShortDateString();
            items[3] = "bis";
            items[4] = Kriterien.DatumBis.ToShortDateString();
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Sortierung";
            items[1] = ":";
            items[2] = Kriterien.Sortierkriterium;
            items[3] = "";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "Kopfblatt drucken";
            items[1] = ":";
            if (Kriterien.KopfblattDrucken)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "auf Kundennummer verdichten";
            items[1] = ":";
            if (Kriterien.KundennummerVerdichten)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "auf Warengruppe verdichten";
            items[1] = ":";
            if (Kriterien.WarengruppeVerdichten)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "auf Artikelnummer verdichten";
            items[1] = ":";
            if (Kriterien.ArtikelnummerVerdichten)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);

            items[0] = "auf Rechnungen verdichten";
            items[1] = ":";
            if (Kriterien.RechnungVerdichten)
            {
                items[2] = "J";
            }
            else
            {
                items[2] = "N";
            }
            items[3] = "(J/N)";
            items[4] = "";
            CurrY = DrawTableLine(spalten, items, StandardFont, CurrY);



            return CurrY;
        }
  
		/// <summary>
		/// Builds the column headers in an array sized from Spaltenzahl, which must already be set.
		/// Example for 01.01.2023 to 31.05.2023: lfd-Monat 05/23, lfd-Jahr 01/23-05/23,
		/// VJ-Vergleich 01/22-05/22 and VJ-Umsatz 01/22-12/22.
		/// </summary>
		private Spalte[] InitSpalten()
		{
			Spalte[] sp; 
			sp = new Spalte[this.Spaltenzahl];
			sp[0] = new Spalte("KDNr.",18,false,sfRight);
			sp[1] = new Spalte("Name",0,true,false,sfLeftTrim);
			// Columns 2 and 3 are labelled by mode: WGRP or ArtNr with a text column, and
			// otherwise BelNr and BelDatum, which covers invoice compaction and the case where
			// none of these flags is set.
			if ((this.Kriterien.KundennummerVerdichten) |
				(this.Kriterien.WarengruppeVerdichten))
			{
				sp[2] = new Spalte("WGRP",15,false,sfRight);
				sp[3] = new Spalte("Bezeichnung",0,true,false,sfLeftTrim);
			}
			else if (this.Kriterien.ArtikelnummerVerdichten)
			{
				sp[2] = new Spalte("ArtNr",15,false,sfRight);
				sp[3] = new Spalte("Bezeichnung",0,true,false,sfLeftTrim);			
			}
			else
			{
				sp[2] = new Spalte("BelNr",15,false,sfRight);
				sp[3] = new Spalte("BelDatum",18,false,sfRight);
			}
			sp[4] = new Spalte("lfd-Monat\n" + 
				this.Kriterien.DatumBis.ToString("MM") + "/"+
				this.Kriterien.DatumBis.ToString("yy"), 20,false,true,sfRight);
			sp[5] = new Spalte("lfd-Jahr\n" +
				this.Kriterien.DatumVon.ToString("MM") + "/"+
				this.Kriterien.DatumVon.ToString("yy")+ "-" +
				this.Kriterien.DatumBis.ToString("MM") + "/"+
				this.Kriterien.DatumBis.ToString("yy"), 20,false,true,sfRight);
			if (this.Kriterien.Rohaufschlag)
			{
				sp[6] = new Spalte("lfd-Jahr\n " +
					this.Kriterien.DatumVon.ToString("MM") + "/"+
					this.Kriterien.DatumVon.ToString("yy")+ "-" +
					this.Kriterien.DatumBis.ToString("MM") + "/"+
					this.Kriterien.DatumBis.ToString("yy") + "\n R-Wert", 18,false,true,sfRight);
				sp[7] = new Spalte("lfd-Jahr\n " +
					this.Kriterien.DatumVon.ToString("MM") + "/"+
					this.Kriterien.DatumVon.ToString("yy")+ "-" +
					this.Kriterien.DatumBis.ToString("MM") + "/"+
					this.Kriterien.DatumBis.ToString("yy") + "\n R-%", 18,false,true,sfRight);
				sp[8] = new Spalte("VJ-Vergleich\n" +
					this.Kriterien.DatumVon.ToString("MM") + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy")+ "-" +
					this.Kriterien.DatumBis.ToString("MM") + "/"+
					this.Kriterien.DatumBis.AddYears(-1).ToString("yy"), 20,false,true,sfRight);
				// The previous-year header always spans January to December of the year before
				// DatumVon, matching the VorJahr bucket filled in the constructor.
				sp[9] = new Spalte("VJ-Umsatz\n" + 
					"01" + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy")+ "-" +
					"12" + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy") , 20,false,true,sfRight);

            }
			else
			{
				sp[6] = new Spalte("VJ-Vergleich\n" +
					this.Kriterien.DatumVon.ToString("MM") + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy")+ "-" +
					this.Kriterien.DatumBis.ToString("MM") + "/"+
					this.Kriterien.DatumBis.AddYears(-1).ToString("yy"), 20,false,true,sfRight);
				sp[7] = new Spalte("VJ-Umsatz\n" + 
					"01" + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy")+ "-" +
					"12" + "/"+
					this.Kriterien.DatumVon.AddYears(-1).ToString("yy") , 20,false,true,sfRight);
			}
			
			return sp;
		}
		
       
        /// <summary>
        /// Final print order: the entries from tmpData keyed by the strings built in NeuSortieren,
        /// read by Print through GetByIndex.
        /// </summary>
        private SortedList data;
        /// <summary>
        /// Maps customer number to summed laufendesJahr including discounts; it is filled only when
        /// sorting by Wert/Umsatz, which is also the only case in which NeuSortieren reads it.
        /// </summary>
        private Hashtable kndUmsatz;
        /// <summary>
        /// Entries in reader order, including inserted discount rows, before sorting.
        /// </summary>
        private ArrayList tmpData;
    
    }
}
