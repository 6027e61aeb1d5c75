/*
 * Drives the miscellaneous screens end to end on a fresh test database: backup and restore, schema
 * check, the SQL tool, master data export and import, a price spreadsheet, barcode scans and the
 * Coca-Cola statistics export. Each test places the screen on a form, fills its fields, triggers a
 * menu item and checks the database or the file written. Dialoge answers the file and message
 * dialogs these actions open, and Excel, Artikel and Auftrag build the input data. Every file
 * written shares the database name as prefix in the temp folder, and Dispose clears them after
 * each test.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DAL.Diverses.Forms;
using DAL.Firmendaten;
using DAL.ImportExport.Forms;
using DAL.Konstante.Forms;
using DAL.Statistik.Reports;
using Xunit;
using DAL.Auftragsbearbeitung;

namespace GalleLin.Tests
{
	/// <summary>
	/// Diverses (D1–D8): Datenbanksicherung, Datenbank prüfen, Datenbank-Werkzeuge, Import und
	/// Export der Stammdaten, Valdarel Excel-Verarbeitung, Barcode CS1504 einlesen, CocaCola-Statistik
	/// </summary>
	public class DiversesTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance per test, so every test gets its own database and company
		/// data.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		/// <summary>
		/// Prefix of every file the tests write; each test appends its own extension (.sql, .xml,
		/// .xlsx, .csv).
		/// </summary>
		private string datei;

		public DiversesTests()
		{
			fd=db.Firma("Benutzer");
			datei=Path.Combine(Path.GetTempPath(),db.Name);
		}

		public void Dispose()
		{
			db.Dispose();
			// Removes every temp file whose name starts with the database name, whatever extension
			// the test used.
			foreach(string f in Directory.GetFiles(Path.GetTempPath(),db.Name+"*"))
				File.Delete(f);
		}

		/// <summary>
		/// Beantwortet die Dialoge, die während Aktion aufgehen: ein Dateidialog bekommt den Pfad
		/// (Speichern/Öffnen), eine Meldung wird mit Ja bzw. OK geschlossen.
		/// </summary>
		private static void Dialoge(string Pfad, Action Aktion)
		{
			// A Windows Forms timer ticks on the UI thread, so it fires only while a message loop
			// runs, such as the one a modal form opened inside Aktion keeps going.
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				// Only one button is clicked per tick, because the return ends the tick; a dialog
				// that follows is answered on a later tick, 200 ms on.
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
						// Every ComboBox whose text contains no asterisk gets the path.
						foreach(Control c in f.Controls)
							if(c.GetType()==typeof(ComboBox) && !c.Text.Contains("*"))
								c.Text=Pfad;
						// Buttons are tried in this order, so Save or Open wins over Yes and OK on
						// the same form.
						foreach(string knopf in new string[] {"Save","Open","Yes","OK"})
							foreach(Control c in f.Controls)
								if(c is Button && c.Text==knopf)
								{
									((Button)c).PerformClick();
									return;
								}
					}
			};
			timer.Start();
			try
			{
				Aktion();
			}
			finally
			{
				// Stopped in finally so that an action that throws does not leave the timer
				// clicking into later dialogs.
				timer.Stop();
			}
		}

		private void Artikel(string Artikelnummer, string Bezeichnung)
		{
			// The values are placed inside single-quoted SQL literals, so they must not contain a
			// quote themselves.
			db.Scalar("INSERT INTO F1_Artikel (Artikelnummer, Bezeichnung) VALUES ('"+Artikelnummer+"', '"+Bezeichnung+"')");
		}

		[Fact]
		public void WiederherstellungBringtEinenGeloeschtenArtikelZurueck()
		{
			Artikel("100","Apfelsaft");
			SicherungControl c=new SicherungControl(db.Connection.CurrentDatabase,db.MasterDaten);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// The backup is written to datei.sql, and the table is then emptied so that only
				// the restore can bring Apfelsaft back.
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank sichern"));
				db.Scalar("DELETE FROM F1_Artikel");
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank wiederherstellen"));
				// The label naming the file shows the restore finished on the screen; the row
				// itself is checked after the form is closed.
				Assert.Equal("Wiederhergestellt aus "+datei+".sql",TestDatenbank.Feld<Label>(c,"LabelLetzteDatei").Text);
			}
			Assert.Equal("Apfelsaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel"));
		}

		[Fact]
		public void WiederherstellungAusEinerFalschenDateiLaesstDieDatenbankWieSieWar()
		{
			Artikel("100","Apfelsaft");
			// A file with broken SQL: restoring from it must leave the existing article row in
			// place.
			File.WriteAllText(datei+".sql","CREATE TABLE kaputt (;");
			SicherungControl c=new SicherungControl(db.Connection.CurrentDatabase,db.MasterDaten);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank wiederherstellen"));
				Assert.DoesNotContain("Wiederhergestellt",TestDatenbank.Feld<Label>(c,"LabelLetzteDatei").Text);
			}
			Assert.Equal("Apfelsaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel"));
		}

		[Fact]
		public void PruefungFindetGenauDieFehlendeTabelleUndSpalte()
		{
			// One table and one column are removed, so the check must report exactly those two,
			// the table first.
			db.Scalar("DROP TABLE F1_Textbausteine; ALTER TABLE F1_Artikel DROP COLUMN Rückstand_Menge");
			CheckDatabaseControl c=new CheckDatabaseControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Datenbank prüfen");
				Assert.Equal(new object[] {"Tabelle F1_Textbausteine fehlt","Spalte F1_Artikel.Rückstand_Menge fehlt"},
					TestDatenbank.Feld<ListBox>(c,"ListBoxErgebnis").Items.Cast<object>().ToArray());
			}
		}

		[Fact]
		public void PruefungEinerVollstaendigenDatenbank()
		{
			CheckDatabaseControl c=new CheckDatabaseControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Datenbank prüfen");
				// With nothing removed, the first result line is the all-clear message.
				Assert.Equal("Die Datenbank entspricht dem Schema des Programms.",TestDatenbank.Feld<ListBox>(c,"ListBoxErgebnis").Items[0]);
			}
		}

		[Fact]
		public void WerkzeugeFuehrenSqlMitDenTabellenDerFirmaAus()
		{
			Artikel("100","Apfelsaft");
			DatabaseTools c=new DatabaseTools(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// $ARTIKEL$ is replaced by the company's article table, which holds the one row
				// added above, hence 1 row affected.
				TestDatenbank.Feld<TextBox>(c,"TextBoxSQL").Text="UPDATE $ARTIKEL$ SET Bezeichnung = 'Birnensaft'";
				c.PerformMenuItemClick("SQL ausführen");
				Assert.Equal("Ausgeführt, 1 Zeilen betroffen",TestDatenbank.Feld<Label>(c,"LabelErgebnis").Text);
				TestDatenbank.Feld<TextBox>(c,"TextBoxSQL").Text="SELECT Artikelnummer, Bezeichnung FROM $ARTIKEL$";
				c.PerformMenuItemClick("SQL ausführen");
				// A SELECT shows its rows through a DataTable bound to the grid.
				DataTable ergebnis=(DataTable)TestDatenbank.Feld<DataGridView>(c,"GridErgebnis").DataSource;
				Assert.Equal("Birnensaft",ergebnis.Rows[0]["Bezeichnung"]);
			}
		}

		[Fact]
		public void ExportSchreibtDieStammdatenInDieDatei()
		{
			Artikel("100","Apfelsaft");
			ExportControl c=new ExportControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Dialoge(datei+".xml",() => c.PerformMenuItemClick("Stammdaten exportieren"));
			DataSet ds=new DataSet();
			ds.ReadXml(datei+".xml");
			Assert.Equal("Apfelsaft",ds.Tables["ARTIKEL"].Rows[0]["Bezeichnung"]);
			// COUNT(*) comes back as a 64-bit integer, so the row count is cast to long for the
			// two values to compare equal. Every constant row must be exported, not just those
			// touched here.
			Assert.Equal(db.Scalar("SELECT COUNT(*) FROM F1_Konstanten"),(long)ds.Tables["KONSTANTEN"].Rows.Count);
		}

		[Fact]
		public void ImportFuegtArtikelEinUndErsetztDieKonstanteMitGleicherKennungUndNummer()
		{
			DataSet ds=new DataSet("Stammdaten");
			DataTable artikel=ds.Tables.Add("ARTIKEL");
			artikel.Columns.Add("ID",typeof(Guid));
			artikel.Columns.Add("Artikelnummer");
			artikel.Columns.Add("Bezeichnung");
			artikel.Rows.Add(Guid.NewGuid(),"200","Orangensaft");
			DataTable konstanten=ds.Tables.Add("KONSTANTEN");
			konstanten.Columns.Add("ID",typeof(Guid));
			konstanten.Columns.Add("Kennung");
			konstanten.Columns.Add("Nummer",typeof(int));
			konstanten.Columns.Add("Bezeichnung");
			konstanten.Rows.Add(Guid.NewGuid(),"MENGENEINH",0,"Flasche");
			// WriteSchema keeps the column types (Guid, int) in the file for the import to read.
			ds.WriteXml(datei+".xml",XmlWriteMode.WriteSchema);

			ImportControl c=new ImportControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Dialoge(datei+".xml",() => c.PerformMenuItemClick("Stammdaten importieren"));
			Assert.Equal("Orangensaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel WHERE Artikelnummer = '200'"));
			// If a row with the same Kennung and Nummer 0 were kept beside the imported one,
			// string_agg would return two names instead of only Flasche.
			Assert.Equal("Flasche",db.Scalar("SELECT string_agg(Bezeichnung, ',') FROM F1_Konstanten WHERE Kennung = 'MENGENEINH'"));
		}

		/// <summary>
		/// Schreibt eine kleine .xlsx-Datei (ein Blatt; Zahlen als Zahl, sonst Text)
		/// </summary>
		private static void Excel(string Pfad, params object[][] Zeilen)
		{
			// Builds the sheet XML row by row: strings become inline string cells, anything else
			// becomes a value cell. Values are written with the invariant culture, so 1.25 stays
			// 1.25 under a German culture.
			string blatt="";
			foreach(object[] zeile in Zeilen)
			{
				blatt+="<row>";
				foreach(object wert in zeile)
					blatt+=wert is string ? "<c t=\"inlineStr\"><is><t>"+wert+"</t></is></c>" : "<c><v>"+Convert.ToString(wert,System.Globalization.CultureInfo.InvariantCulture)+"</v></c>";
				blatt+="</row>";
			}
			// Five parts make up the minimal workbook: content types, the package relationship to
			// the workbook, the workbook listing its one sheet Preise, the workbook's relationship
			// to sheet1.xml, and the sheet data.
			using(ZipArchive zip=ZipFile.Open(Pfad,ZipArchiveMode.Create))
			{
				Eintrag(zip,"[Content_Types].xml","<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
				Eintrag(zip,"_rels/.rels","<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Eintrag(zip,"xl/workbook.xml","<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Preise\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				Eintrag(zip,"xl/_rels/workbook.xml.rels","<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
				Eintrag(zip,"xl/worksheets/sheet1.xml","<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>"+blatt+"</sheetData></worksheet>");
			}
		}

		private static void Eintrag(ZipArchive Zip, string Name, string Inhalt)
		{
			// Disposing the writer flushes the text and closes the entry stream. In Create mode
			// this must happen before the next entry is created.
			using(StreamWriter w=new StreamWriter(Zip.CreateEntry(Name).Open()))
				w.Write(Inhalt);
		}

		[Fact]
		public void ExcelZeilenSetzenDenVerkaufspreisDerGefundenenArtikel()
		{
			// Article numbers are stored in the form ArtikelnummerConverter.ToDBValue gives, which
			// the numbers from the sheet must be matched against.
			Artikel(ArtikelnummerConverter.ToDBValue("100"),"Apfelsaft");
			Artikel(ArtikelnummerConverter.ToDBValue("101"),"Birnensaft");
			// Row 1 is the header. Row 2 gives the article number as a number, row 3 as text, and
			// row 4 names an unknown article.
			Excel(datei+".xlsx",new object[] {"Artikelnummer","Preis"},new object[] {100,1.25},new object[] {"101",2.5},new object[] {"999",3.0});
			ValdarelExcelVerarbeitung c=new ValdarelExcelVerarbeitung(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Dialoge(datei+".xlsx",() => c.PerformMenuItemClick("Excel-Datei verarbeiten"));
				// The third list line belongs to sheet row 4, the unknown 999.
				Assert.Equal("Zeile 4: 999  Artikel nicht gefunden",TestDatenbank.Feld<ListBox>(c,"ListBoxZeilen").Items[2]);
			}
			// Only rows whose Verkaufspreisdatum is today are counted, ordered by number. ltrim
			// drops leading zeros of the stored number so that 100 and 101 read as in the sheet.
			Assert.Equal("100 1.25, 101 2.5",db.Scalar("SELECT string_agg(ltrim(Artikelnummer, '0') || ' ' || Verkaufspreis, ', ' ORDER BY Artikelnummer) FROM F1_Artikel WHERE Verkaufspreisdatum = CURRENT_DATE"));
		}

		[Fact]
		public void ExcelZeileOhnePreisLaesstDenVerkaufspreisStehen()
		{
			Artikel(ArtikelnummerConverter.ToDBValue("100"),"Apfelsaft");
			db.Scalar("UPDATE F1_Artikel SET Verkaufspreis = 1.25");
			// This row has only the article number and no price cell.
			Excel(datei+".xlsx",new object[] {"Artikelnummer","Preis"},new object[] {100});
			ValdarelExcelVerarbeitung c=new ValdarelExcelVerarbeitung(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Dialoge(datei+".xlsx",() => c.PerformMenuItemClick("Excel-Datei verarbeiten"));
				Assert.Equal("Zeile 2: 100  kein Preis",TestDatenbank.Feld<ListBox>(c,"ListBoxZeilen").Items[0]);
			}
			// The price set before the run is unchanged.
			Assert.Equal("1.25",db.Scalar("SELECT Verkaufspreis::text FROM F1_Artikel"));
		}

		[Fact]
		public void ScansWerdenJeArtikelAlsAbgangGebuchtUndImScannerGeloescht()
		{
			// Adds stock movement type 2, Abgang, with Wert '-' unless it already exists, because
			// the booking below picks the type by its number.
			db.Scalar("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) SELECT 'LAGERBEW', 2, 'Abgang', '-' "+
				"WHERE NOT EXISTS (SELECT 1 FROM F1_Konstanten WHERE Kennung = 'LAGERBEW' AND Nummer = 2)");
			Artikel("100","Apfelsaft");
			// Batch number 7 is recorded for article 100 so that scans can be matched to it.
			db.Scalar("INSERT INTO F1_Artikelbatchnummer (ArtikelID, Artikelnummer, Batchnummer) SELECT ID, Artikelnummer, 7 FROM F1_Artikel");
			string scanner=System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"CS1504-COM1.txt");
			// The scanner is read from this file next to the test binaries. It holds two identical
			// scans and one that matches nothing.
			System.IO.File.WriteAllLines(scanner,new string[] {"0001000007","0001000007","0001000008"});
			BarcodeCS1504Einlesen c=new BarcodeCS1504Einlesen(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxSatzart").SelectedKonstanteNummer=2;
				c.PerformMenuItemClick("Scanner auslesen");
				c.PerformMenuItemClick("Buchen");
				// After booking, only the unmatched scan stays in the list, with a count of 1.
				Assert.Equal(new object[] {"0001000008     1  nicht gefunden"},TestDatenbank.Feld<ListBox>(c,"ListBoxScans").Items.Cast<object>().ToArray());
			}
			// The two matching scans become one movement of -2 with the chosen type Abgang.
			Assert.Equal("Apfelsaft -2 Abgang",db.Scalar("SELECT l.Artikelbezeichnung || ' ' || l.Menge || ' ' || s.Bezeichnung || l.ProduktionsID FROM F1_Lagerbewegungen l JOIN F1_Konstanten s ON s.ID = l.Satzart"));
			// The scanner file is left empty.
			Assert.Equal("",System.IO.File.ReadAllText(scanner));
		}

		/// <summary>
		/// Ein Auftrag des Kunden (Adressnummer) mit einer Position des Artikels 100 in der Warengruppe;
		/// Rechnungsnummer 0 = noch nicht verrechnet
		/// </summary>
		private void Auftrag(string Archiv, int Kunde, int Rechnungsnummer, string Datum, string Warengruppe, double Menge, double Konditionenrabatt)
		{
			// The CTE inserts the header for the customer found by Nummer, with the next
			// Verwaltungsnummer, and returns its ID for the position insert. The price is fixed at
			// 1.0; article 100 and the product group are looked up by number and by name. If no
			// customer is found, nothing is written; if the article or the group is missing, the
			// header is written without a position. Menge and Konditionenrabatt are pasted in as
			// text, and only whole numbers are passed, so no culture decimal separator reaches the
			// SQL.
			db.Scalar("WITH k AS (INSERT INTO F1_Kopfzeilen"+Archiv+" (Kopfzeilenart, Verwaltungsnummer, KundenID, Rechnungsnummer, Rechnungsdatum) "+
				"SELECT 3, (SELECT COUNT(*) FROM F1_Kopfzeilen"+Archiv+") + 1, ID, "+Rechnungsnummer+", '"+Datum+"' FROM F1_Adressen WHERE Nummer = "+Kunde+" RETURNING ID) "+
				"INSERT INTO F1_Positionen"+Archiv+" (KopfzeileID, Positionsnummer, ArtikelID, Artikelnummer, Bezeichnung, Liefermenge, Preis, Konditionenrabatt, Warengruppe) "+
				"SELECT k.ID, 1, a.ID, a.Artikelnummer, a.Bezeichnung, "+Menge+", 1.0, "+Konditionenrabatt+", w.ID FROM k, F1_Artikel a, F1_Konstanten w "+
				"WHERE a.Artikelnummer = '100' AND w.Kennung = 'WARENGRP' AND w.Bezeichnung = '"+Warengruppe+"'");
		}

		[Fact]
		public void CocaColaStatistikSummiertDieRechnungenDesZeitraumsJeKundeUndArtikel()
		{
			db.Scalar("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung) VALUES ('WARENGRP', 1, 'Coca-Cola'), ('WARENGRP', 2, 'Bier'); "+
				"INSERT INTO F1_Adressen (Nummer, Zuname, Vorname, PLZ, Ort) VALUES (1, 'Huber', 'Anna', '1010', 'Wien'), (2, 'Maier', 'Max', '8010', 'Graz'); "+
				"INSERT INTO F1_Artikel (Artikelnummer, Bezeichnung, Litermenge) VALUES ('100', 'Coca-Cola 0,5l', 0.5)");
			// Customer 1: invoices 1 and 5, 24 + 6 = 30 bottles, 30 × 0.5 = 15 litres, 30 × 1.0 =
			// 30.00 net. Customer 2: archived invoice 2, 12 bottles, 6 litres, 12 × 1.0 less 10 %
			// = 10.80. The beer order, the order with invoice number 0 and invoice 4 from December
			// are left out.
			Auftrag("",1,1,"2026-11-05","Coca-Cola",24,0);
			Auftrag("",1,5,"2026-11-30","Coca-Cola",6,0);
			Auftrag("Archiv",2,2,"2026-11-20","Coca-Cola",12,10);
			Auftrag("",1,3,"2026-11-06","Bier",10,0);
			Auftrag("",1,0,"2026-11-07","Coca-Cola",5,0);
			Auftrag("",1,4,"2026-12-01","Coca-Cola",7,0);
			CocaColaStatistik c=new CocaColaStatistik(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DateTimePicker>(c,"DateVon").Value=new DateTime(2026,11,1);
				// The end date is inclusive: invoice 5 on 30 November counts.
				TestDatenbank.Feld<DateTimePicker>(c,"DateBis").Value=new DateTime(2026,11,30);
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxWarengruppe").SelectedKonstanteNummer=1;
				Dialoge(datei+".csv",() => c.PerformMenuItemClick("Statistik exportieren"));
			}
			// The expected net values are built with ToString("0.00") in the current culture, so
			// the decimal separator follows the machine's settings. The file is read with the
			// system default encoding.
			Assert.Equal(new string[] {
				"Kundennummer;Name;Strasse;PLZ;Ort;Artikelnummer;Bezeichnung;Menge;Liter;Nettowert",
				"1;Huber Anna;;1010;Wien;100;Coca-Cola 0,5l;30;15;"+30.0.ToString("0.00"),
				"2;Maier Max;;8010;Graz;100;Coca-Cola 0,5l;12;6;"+10.8.ToString("0.00")},File.ReadAllLines(datei+".csv",System.Text.Encoding.Default));
		}
	}
}
