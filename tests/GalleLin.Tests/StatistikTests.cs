/*
 * Tests for the article and customer statistics, the statistics CSV export and the overview lists,
 * all run against a fresh test database per test. The constructor sets up customers 5 (Huber) and
 * 6 (Maier) and article 4711 in Warengruppe 3 with an Einstandspreis of 6. Each test builds
 * invoices through Rechnung, at 10.00 per unit plus 20 percent tax, and then opens a control
 * through TestDatenbank.Zeigen. It reads the resulting report data or list view by reflection and
 * compares it with totals worked out by hand from those invoices.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Firmendaten.Forms;
using DAL.Inventur.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Statistik.Forms;
using DAL.Statistik.Reports;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Artikel- und Kundenstatistik (T1, T2) über die Rechnungen zweier Kunden, Statistikdaten exportieren (T3),
	/// die Übersichten (U1-U6)
	/// </summary>
	public class StatistikTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for every test, so each test gets its own database, which
		/// Dispose releases afterwards.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private Artikel artikel;

		public StatistikTests()
		{
			fd=db.Firma("Benutzer");
			// PLZ is set because the CSV export writes it out. Customers 5 and 6 are the only
			// customers the tests refer to.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart, PLZ) VALUES (5, 'Huber', 'K', '8010'), (6, 'Maier', 'K', '1010')");
			// Warengruppe 3 is what shows up as the group number in every statistic. The
			// Einstandspreis of 6 gives Rohaufschlag and Einstandswert, for example 2 × 6 = 12 for
			// a quantity of 2.
			artikel=LagerTests.NeuerArtikel(fd,"4711",LagerTests.Konstante(fd,"WARENGRP",3,"Schrauben"));
			artikel.Bezeichnung="Schraube M6";
			artikel.Einstandspreis=6;
			artikel.Update();
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Eine Rechnung an den Kunden über Menge × 10,00 vom Datum
		/// </summary>
		private Kopfzeile Rechnung(int Kunde, double Menge, DateTime Datum)
		{
			KontakteViewList kunden=fd.KundenViewList;
			Kopfzeile k=new Kopfzeile(fd,Kopfzeilenart.Auftrag);
			k.New();
			// Looks the customer up in the customer list by its number, not by list position.
			k.Kunde=kunden[kunden.IndexOf(KontakteViewListSortColumns.Nummer,Kunde,true)];
			k.Auftragsdatum=Datum;
			Position p=k.NeuePosition();
			p.ArtikelÜbernehmen(artikel);
			p.Bestellmenge=Menge;
			p.Preis=10;
			p.Umsatzsteuer=20;
			// Rechnung turns the order into an invoice and gives it the Rechnungsnummer used in
			// the update below.
			k.Rechnung();
			// Overwrites the invoice date in the table with the requested date, so invoices can be
			// placed in earlier years or months.
			db.Connection.ExecuteSQLQuery("UPDATE F1_Kopfzeilen SET Rechnungsdatum = '"+Datum.ToString("yyyy-MM-dd")+"' WHERE Rechnungsnummer = "+k.Rechnungsnummer);
			return k;
		}

		[Fact]
		public void ArtikelstatistikJeKundeMitVorjahr()
		{
			DateTime heute=DateTime.Today;
			Rechnung(5,2,heute);
			Rechnung(6,3,heute);
			Rechnung(5,1,heute.AddYears(-1));
			Artikelstatistik c=new Artikelstatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").Text="Kunde";
				ArtikelStatistik s=LagerTests.Bericht<ArtikelStatistik>(c);
				IList zeilen=TestDatenbank.Feld<IList>(s,"data");
				Assert.Equal(2,zeilen.Count);
				ArtikelStatistikreportData huber=(ArtikelStatistikreportData)zeilen[0], maier=(ArtikelStatistikreportData)zeilen[1];
				// Huber this year: 2 × 10 = 20, and Rohaufschlag 20 − 2 × 6 = 8. Last year's
				// invoice of quantity 1 becomes the Vorjahresvergleich of 1 and 10.
				Assert.Equal(new object[] {5, "00000000000000004711", 2.0, 20.0, 20.0, 8.0, 1.0, 10.0},
					new object[] {huber.Kundennummer, huber.Artikelnummer, huber.laufenderMonatMenge, huber.laufenderMonatWert, huber.laufendesJahrWert, huber.laufendesJahrRohaufschlag, huber.VorjahresvergleichMenge, huber.VorjahresvergleichWert});
				Assert.Equal(new object[] {6, 3.0, 30.0, 0.0},new object[] {maier.Kundennummer, maier.laufendesJahrMenge, maier.laufendesJahrWert, maier.VorjahresvergleichWert});
				Assert.NotEmpty(BelegdruckTests.Seitenansicht(s));
				// Grouping by Warengruppe merges both customers into one row for group 3, this
				// year 20 + 30 = 50. Last year's 10 stays out of that sum.
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxVerdichtung").Text="Warengruppe";
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").Text="Artikelnummer";
				zeilen=TestDatenbank.Feld<IList>(LagerTests.Bericht<ArtikelStatistik>(c),"data");
				Assert.Single(zeilen);
				Assert.Equal(new object[] {3, 50.0},new object[] {((ArtikelStatistikreportData)zeilen[0]).Warengruppenummer, ((ArtikelStatistikreportData)zeilen[0]).laufendesJahrWert});
				// No shown invoice carries these article numbers, so the filtered report is empty.
				TestDatenbank.Feld<TextBox>(c,"TextBoxArtikelnummern").Text="4712, 4713";
				Assert.Empty(TestDatenbank.Feld<IList>(LagerTests.Bericht<ArtikelStatistik>(c),"data"));
			}
		}

		/// <summary>
		/// Die Zeilen der Kundenstatistik in ihrer Reihenfolge: Kundennummer, laufendes Jahr, Vorjahr
		/// </summary>
		private static string Zeilen(Kundenstatistik c)
		{
			string text="";
			// With grouping by Rechnung, the Warengruppenummer column holds the invoice number, as
			// the expected strings below show.
			foreach(StatistikreportData d in TestDatenbank.Feld<SortedList>(LagerTests.Bericht<KundenStatistik>(c),"data").Values)
				text+=d.Kundennummer+":"+d.Warengruppenummer+":"+d.laufendesJahr+":"+d.Vorjahresumsatz+" ";
			return text.Trim();
		}

		[Fact]
		public void KundenstatistikNachUmsatzUndJeRechnung()
		{
			DateTime heute=DateTime.Today;
			Rechnung(5,1,heute);
			Kopfzeile maier=Rechnung(6,3,heute);
			Rechnung(5,1,heute);
			Rechnung(5,4,heute.AddYears(-1));
			Kundenstatistik c=new Kundenstatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").Text="Wert/Umsatz";
				// Sorting by value puts Maier's 30 ahead of Huber's 20. Huber's 40 from last year
				// appears only as Vorjahresumsatz.
				Assert.Equal("6:3:30:0 5:3:20:40",Zeilen(c));
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxVerdichtung").Text="Rechnung";
				// Invoices are numbered in creation order: Huber 1, Maier, Huber 3 and last year's
				// Huber 4. So each of Huber's invoices becomes a separate row.
				Assert.Equal("6:"+maier.Rechnungsnummer+":30:0 5:1:10:0 5:3:10:0 5:4:0:40",Zeilen(c));
				Assert.NotEmpty(BelegdruckTests.Seitenansicht(LagerTests.Bericht<KundenStatistik>(c)));
			}
		}

		[Fact]
		public void KundenstatistikZiehtDenAuftragsrabattAllerVorjahresrechnungenImVergleichAb()
		{
			DateTime vorjahr=DateTime.Today.AddYears(-1);
			Rechnung(5,1,vorjahr);
			Rechnung(5,1,vorjahr);
			// Sets an Auftragsrabatt of 1 on every invoice header, so each 10.00 invoice counts as
			// 9 and the two together as 18.
			db.Connection.ExecuteSQLQuery("UPDATE F1_Kopfzeilen SET Auftragsrabatt = 1");
			Kundenstatistik c=new Kundenstatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				StatistikreportData huber=(StatistikreportData)TestDatenbank.Feld<SortedList>(LagerTests.Bericht<KundenStatistik>(c),"data").GetByIndex(0);
				Assert.Equal(new object[] {18.0, 18.0},new object[] {huber.Vorjahresumsatz, huber.Vorjahresvergleich});
			}
		}

		[Fact]
		public void KundenstatistikÜberDenJahreswechsel()
		{
			// Before the discount of 1 these are 40, 10 and 20. After it they are 39, 9 and 19.
			Rechnung(5,4,new DateTime(2024,12,10));
			Rechnung(5,1,new DateTime(2025,12,10));
			Rechnung(5,2,new DateTime(2026,1,10));
			db.Connection.ExecuteSQLQuery("UPDATE F1_Kopfzeilen SET Auftragsrabatt = 1");
			Kundenstatistik c=new Kundenstatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// A range over the year change, from December 2025 to January 2026.
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumVon").Value=new DateTime(2025,12,1);
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumBis").Value=new DateTime(2026,1,31);
				StatistikreportData huber=(StatistikreportData)TestDatenbank.Feld<SortedList>(LagerTests.Bericht<KundenStatistik>(c),"data").GetByIndex(0);
				// laufendesJahr covers the whole range, 9 + 19 = 28, and laufenderMonat only
				// January, 19. Both previous-year values take December 2024, 39. December 2024
				// lies outside the current range, so the previous year is the range moved back one
				// year.
				Assert.Equal(new object[] {28.0, 39.0, 19.0, 39.0},new object[] {huber.laufendesJahr, huber.Vorjahresvergleich, huber.laufenderMonat, huber.Vorjahresumsatz});
			}
		}

		[Fact]
		public void OhneAktuelleAufträgeNurDasArchivNachRechnungsOderWarenempfänger()
		{
			DateTime heute=DateTime.Today;
			Kopfzeile huber=Rechnung(5,2,heute);
			Rechnung(6,3,heute);
			Guid anschrift=Guid.NewGuid();
			// Links customer 5 to address 6 as a separate invoice address.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Rechnungsanschriften (ID, KundenID, AnschriftID) VALUES ('"+anschrift+"', "+
				"(SELECT ID FROM F1_Adressen WHERE Nummer = 5), (SELECT ID FROM F1_Adressen WHERE Nummer = 6))");
			// Huber's invoice now names customer 6 as Rechnungsempfänger, while customer 5 remains
			// the goods recipient.
			db.Connection.ExecuteSQLQuery("UPDATE F1_Kopfzeilen SET Rechnungsempfänger = '"+anschrift+"' WHERE ID = '"+huber.ID+"'");
			// Moves Huber's invoice, positions and header alike, into the archive tables.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_PositionenArchiv SELECT * FROM F1_Positionen WHERE KopfzeileID = '"+huber.ID+"'; "+
				"DELETE FROM F1_Positionen WHERE KopfzeileID = '"+huber.ID+"'; "+
				"INSERT INTO F1_KopfzeilenArchiv SELECT * FROM F1_Kopfzeilen WHERE ID = '"+huber.ID+"'; DELETE FROM F1_Kopfzeilen WHERE ID = '"+huber.ID+"'");
			Kundenstatistik c=new Kundenstatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// By default both current and archived invoices count, each under its
				// Rechnungsempfänger, so customer 6 gets 20 + 30 = 50.
				Assert.Equal("6:3:50:0",Zeilen(c));
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxAktuelleAufträge").Checked=false;
				// Archive only: just the moved invoice of 20, billed to customer 6.
				Assert.Equal("6:3:20:0",Zeilen(c));
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxWarenempfänger").Checked=true;
				// Grouping by goods recipient assigns the same archived invoice to customer 5.
				Assert.Equal("5:3:20:0",Zeilen(c));
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxAktuelleAufträge").Checked=true;
				// Current and archive together again: the archived 20 stays with customer 5, and
				// Maier's current 30 goes to customer 6.
				Assert.Equal("5:3:20:0 6:3:30:0",Zeilen(c));
			}
		}

		[Fact]
		public void StatistikdatenExportierenSchreibtJePositionEineZeile()
		{
			DateTime heute=DateTime.Today;
			Kopfzeile huber=Rechnung(5,2,heute);
			Kopfzeile maier=Rechnung(6,3,heute);
			Rechnung(5,1,heute.AddYears(-1));
			// The file name comes from the test database's name, and the file is deleted once it
			// has been read.
			string datei=Path.Combine(Path.GetTempPath(),db.Name+".csv");
			CSVExportControl c=new CSVExportControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxDatei").Text=datei;
				// Meldungen wraps the click so that message boxes raised by the export do not
				// block the test.
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Exportieren"); });
			}
			string[] zeilen=File.ReadAllLines(datei);
			File.Delete(datei);
			// Only this year's two invoices appear, one line per position. Einstandswert is
			// quantity × 6, and amounts use the current culture's decimal separator.
			Assert.Equal(new string[] {
				"Rechnungsnummer;Rechnungsdatum;Kundennummer;Name;PLZ;Ort;Vertreter;Artikelnummer;Bezeichnung;Warengruppe;Menge;Wert;Einstandswert",
				huber.Rechnungsnummer+";"+heute.ToShortDateString()+";5;Huber;8010;;0;4711;Schraube M6;3;2;"+20.0.ToString("0.00")+";"+12.0.ToString("0.00"),
				maier.Rechnungsnummer+";"+heute.ToShortDateString()+";6;Maier;1010;;0;4711;Schraube M6;3;3;"+30.0.ToString("0.00")+";"+18.0.ToString("0.00")},zeilen);
		}

		/// <summary>
		/// Die Zeilen der gezeigten Übersicht, je Zeile die Spalten mit ; getrennt
		/// </summary>
		private static string[] Übersicht(ÜbersichtControl c)
		{
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// ListViewZahlen is a private field of ÜbersichtControl, so it is read by
				// reflection.
				ListView liste=(ListView)typeof(ÜbersichtControl).GetField("ListViewZahlen",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c);
				string[] zeilen=new string[liste.Items.Count];
				for(int i=0;i<zeilen.Length;i++)
				{
					string[] spalten=new string[liste.Items[i].SubItems.Count];
					for(int j=0;j<spalten.Length;j++)
						spalten[j]=liste.Items[i].SubItems[j].Text;
					zeilen[i]=string.Join(";",spalten);
				}
				return zeilen;
			}
		}

		[Fact]
		public void ÜbersichtenDerRechnungenMitSummen()
		{
			DateTime heute=DateTime.Today;
			Rechnung(5,2,heute);
			Rechnung(6,3,heute);
			Rechnung(5,1,heute);
			// Adds sales representative 20 with 10 percent commission on all of Huber's invoices,
			// valid over a date range that covers any test date.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart) VALUES (20, 'Vertreter', 'V'); "+
				"UPDATE F1_Kopfzeilen SET Vertreter1 = (SELECT ID FROM F1_Adressen WHERE Nummer = 20) WHERE KundenID = (SELECT ID FROM F1_Adressen WHERE Nummer = 5); "+
				"INSERT INTO F1_Vertreterprovisionen (Vertreter, GültigVon, GültigBis, Provision_1) VALUES ((SELECT ID FROM F1_Adressen WHERE Nummer = 20), '2000-01-01', '2999-12-31', 10)");
			// The day-end closing is run before the open items are changed, so the update after it
			// has rows in F1_OffenePosten to act on.
			TagesabschlussControl abschluss=new TagesabschlussControl(fd);
			using(Form f=TestDatenbank.Zeigen(abschluss))
				abschluss.PerformMenuItemClick("Tagesabschluss");
			// Marks invoice 1, Huber's 20 net or 24 gross, as fully paid.
			db.Connection.ExecuteSQLQuery("UPDATE F1_OffenePosten SET Zahlung = Auftragswert WHERE Beleg_Nummer = 1");
			// Net 20 + 30 + 10 = 60, tax 12 and gross 72, all in one month row.
			string monat=heute.ToString("MM/yyyy"), summe=";"+60.0.ToString("#,##0.00")+";"+12.0.ToString("#,##0.00")+";"+72.0.ToString("#,##0.00");
			Assert.Equal(new string[] {monat+";3"+summe, "Summe;"+summe},Übersicht(new RechnungsjournalÜbersichtControl(fd)));
			// Huber has gross 24 + 12 = 36, of which 24 is paid and 12 is open. Maier has 36 with
			// nothing paid.
			Assert.Equal(new string[] {"5;Huber;2;"+B(36)+";"+B(24)+";"+B(12), "6;Maier;1;"+B(36)+";"+B(0)+";"+B(36), "Summe;;;"+B(72)+";"+B(24)+";"+B(48)},
				Übersicht(new KundenkontenÜbersichtControl(fd)));
			// Only the unpaid invoices 2 and 3 remain open items, Maier's 36 and Huber's 12.
			Assert.Equal(new string[] {"2;"+heute.ToShortDateString()+";"+heute.ToShortDateString()+";6;"+B(36)+";"+B(0)+";"+B(36),
				"3;"+heute.ToShortDateString()+";"+heute.ToShortDateString()+";5;"+B(12)+";"+B(0)+";"+B(12), "Summe;;;;"+B(48)+";"+B(0)+";"+B(48)},
				Übersicht(new OffenePostenÜbersichtControl(fd)));
			// The commission is 10 percent of Huber's net 20 + 10 = 30, which gives 3.
			Assert.Equal(new string[] {"20;Vertreter;2;"+B(30)+";"+B(3), "Summe;;;"+B(30)+";"+B(3)},Übersicht(new ProvisionenÜbersichtControl(fd)));
		}

		[Fact]
		public void ÜbersichtenDerLagerbewegungenUndInventur()
		{
			// The expected row shows two stock movements for article 7, +5 and −2, leaving 3.
			LagerTests.NeuerArtikel(fd,"7",null,5,-2);
			Assert.Equal(new string[] {"7;Artikel 7;2;"+B(5)+";"+B(-2)+";"+B(3), "Summe;;;"+B(5)+";"+B(-2)+";"+B(3)},
				Übersicht(new LagerbewegungenÜbersichtControl(fd)));
			ArtikelbestandControl bestand=new ArtikelbestandControl(fd);
			using(Form f=TestDatenbank.Zeigen(bestand))
				TestDatenbank.Meldungen(delegate { bestand.PerformMenuItemClick("Abspeichern"); });
			// Sets every inventory row written by Abspeichern to a counted stock of 4 and an
			// Abwertung of 25.
			db.Connection.ExecuteSQLQuery("UPDATE F1_Inventur SET Inventurbestand = 4, Abwertung = 25");
			Assert.Equal(new string[] {DateTime.Today.ToShortDateString()+";1;1;"+B(6)+";"+B(8)+";"+B(2), "Summe;;;"+B(6)+";"+B(8)+";"+B(2)},
				Übersicht(new InventurÜbersichtControl(fd)));
		}

		private static string B(double Betrag)
		{
			// Same group separator and two decimals as the overview lists, in the current culture.
			return Betrag.ToString("#,##0.00");
		}
	}
}
