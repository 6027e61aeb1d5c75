/*
 * Tests for the article price change, label export, article list, sales price list, price
 * conditions and scanner export. Each runs on a fresh database with one product group created in
 * the constructor. Most tests fill in a screen shown through TestDatenbank.Zeigen, then either run
 * its action or build its report from PrepareRestrictions and read the report's private data list.
 * NeuerArtikel, Konstante, Kondition and Preisliste write records through the data classes or
 * plain SQL, and Wert swaps the $...$ table placeholders for the firm's table names. Bestätigen
 * answers the modal dialogs an action opens, and a temp folder made for each test takes the
 * written files and is deleted in Dispose.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.ImportExport.Forms;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;
using Teslab.YesNoControl;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Artikel-Preisänderung (M8), Etiketten (M9), Artikelliste (M10), Artikel-Verkaufspreisliste (M11)
	/// und Export der Scanner-Artikeldatei (M18) über ihre Bildschirme und Berichte
	/// </summary>
	public class ArtikellistenTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private KonstantenItemView warengruppe;
		/// <summary>
		/// A unique folder for each test instance, so separate or repeated runs never share files.
		/// </summary>
		private string ordner=Path.Combine(Path.GetTempPath(),"gallelin_"+Guid.NewGuid().ToString("N"));

		public ArtikellistenTests()
		{
			fd=db.Firma("Benutzer");
			// Every article from NeuerArtikel gets this group, number 1, which the article list
			// test reads back.
			warengruppe=Konstante("WARENGRP",1,"Schrauben","");
			Directory.CreateDirectory(ordner);
		}

		public void Dispose()
		{
			db.Dispose();
			Directory.Delete(ordner,true);
		}

		private KonstantenItemView Konstante(string Kennung, int Nummer, string Bezeichnung, string Wert)
		{
			Konstante k=new Konstante(fd.Database.ServerConnection,fd.Tabellennamen);
			k.New();
			k.Kennung=Kennung;
			k.Nummer=Nummer;
			k.Bezeichnung=Bezeichnung;
			k.Wert=Wert;
			k.Update();
			return new KonstantenItemView(k);
		}

		private Artikel NeuerArtikel(string Nummer, string Bezeichnung, double Verkaufspreis, double Staffelpreis)
		{
			// The number is set through ArtikelnummerView after New. Each article also gets the
			// code C plus its number and one quantity break starting at 10.
			Artikel a=new Artikel((FirmenStammdaten)fd);
			a.New(((FirmenStammdaten)fd).Standardwerte);
			a.ArtikelnummerView=Nummer;
			a.ArtikelCode="C"+Nummer;
			a.Bezeichnung=Bezeichnung;
			a.MatchCode=Bezeichnung.ToUpper();
			a.Warengruppe=warengruppe;
			a.Verkaufspreis=Verkaufspreis;
			a.Artikelstaffelpreise.Ab_Menge1=10;
			a.Artikelstaffelpreise.Preis1=Staffelpreis;
			a.Update();
			return a;
		}

		private object Wert(string Sql)
		{
			// ReplaceTablenames turns placeholders such as $ARTIKEL$ into the firm's tables. The
			// helper also runs INSERTs, where its result is ignored.
			return db.Scalar(fd.Tabellennamen.ReplaceTablenames(Sql));
		}

		/// <summary>
		/// Führt Aktion aus und beantwortet ihre Meldungen mit Ja/OK; in einen Dateidialog kommt Dateiname
		/// </summary>
		private static void Bestätigen(Action Aktion, string Dateiname)
		{
			// A Windows Forms timer ticks on the UI thread from the message loop. That loop keeps
			// running inside a modal dialog, so the dialogs Aktion opens can be answered while
			// Aktion blocks.
			Timer timer=new Timer();
			timer.Interval=300;
			timer.Tick+=delegate
			{
				// Only the first visible modal form is handled on each tick; further dialogs are
				// caught on later ticks 300 ms apart.
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
						// An editable combo box in DropDown style marks a file dialog. The file
						// name goes into it and Save or Speichern is pressed; any other dialog
						// gets Yes, Ja or OK, with the mnemonic ampersand removed.
						Control name=Suchen(f,delegate(Control c) { return c.GetType()==typeof(ComboBox) && ((ComboBox)c).DropDownStyle==ComboBoxStyle.DropDown; });
						if(name!=null)
						{
							name.Text=Dateiname;
							((Button)Suchen(f,delegate(Control c) { return c is Button && (c.Text.Contains("Save") || c.Text.Contains("Speichern")); })).PerformClick();
						}
						else
							((Button)Suchen(f,delegate(Control c) { return c is Button && Array.IndexOf(new string[] {"Yes", "Ja", "OK"},c.Text.Replace("&",""))>=0; })).PerformClick();
						break;
					}
			};
			timer.Start();
			try
			{
				Aktion();
			}
			finally
			{
				// Stopped even if Aktion throws, so the timer does not keep clicking during later
				// tests.
				timer.Stop();
			}
		}

		/// <summary>
		/// Depth-first search: each control is tested before its own children, and the first match
		/// wins; returns null when nothing matches.
		/// </summary>
		private static Control Suchen(Control Eltern, Predicate<Control> Passt)
		{
			foreach(Control c in Eltern.Controls)
			{
				if(Passt(c))
					return c;
				Control gefunden=Suchen(c,Passt);
				if(gefunden!=null)
					return gefunden;
			}
			return null;
		}

		[Fact]
		public void PreisänderungErhöhtVerkaufsUndStaffelpreiseUmZehnProzent()
		{
			Artikel a=NeuerArtikel("1","Schraube",10,2);
			ArtikelPreisAenderung c=new ArtikelPreisAenderung(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// Old rate 110 and new rate 100: the test expects prices scaled by 110 / 100, so
				// 10 becomes 11 and the break price 2 becomes 2.2.
				TestDatenbank.Feld<PreisTextBox>(c,"TextBoxKursAlt").Value=110;
				TestDatenbank.Feld<PreisTextBox>(c,"TextBoxKursNeu").Value=100;
				TestDatenbank.Feld<YesNoControl>(c,"YesNoControlVKPreis0Umrechnen").Value=false;
				c.ArtikelPreisAenderungslauf();
			}
			Assert.Equal(11.0,Convert.ToDouble(Wert("SELECT Verkaufspreis FROM $ARTIKEL$ WHERE ID = '"+a.ID+"'")),6);
			Assert.Equal(2.2,Convert.ToDouble(Wert("SELECT Preis1 FROM $ARTIKELSTAFFELPREIS$ WHERE ArtikelID = '"+a.ID+"'")),6);
		}

		[Fact]
		public void EtikettenCsvMitZweiArtikelnUndAnhängenZähltWeiter()
		{
			NeuerArtikel("1","Schraube M6",1.5,1.2);
			NeuerArtikel("2","Mutter M6",0.5,0.4);
			// The Etiketten subfolder is not created here, so the file must appear there through
			// the save itself.
			string datei=Path.Combine(ordner,"Etiketten\\etiketten.csv");
			// The form constant's Wert holds the target path of the CSV.
			KonstantenItemView formular=Konstante("ETIKETTFORM",1,"CSV",datei);
			Etikettendrucken c=new Etikettendrucken(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxEtikettenFormular").SelectedKonstante=formular;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxAnzahlEtiketten").Value=1;
				c.EtikettenSave();
				string[] zeilen=File.ReadAllLines(datei);
				// One header line plus one line per article, with one label each.
				Assert.Equal(3,zeilen.Length);
				Assert.StartsWith("LFDNR;ARTNR;BEZ1;BEZ2;BEZ3;BEZ4;VKPR;WAEHRUNG;",zeilen[0]);
				Assert.StartsWith("1;1;Schraube M6;;;;1,5;EUR;1;Stk;",zeilen[1]);
				Assert.EndsWith(";S;0;10;1,2;;;;;;;;;;;;;;;;;;;C1",zeilen[1]);
				Assert.StartsWith("2;2;Mutter M6;;;;0,5;EUR;",zeilen[2]);

				// With file deletion off, the second run appends without a second header. The
				// running number goes on with 3 and 4, so the last of the 5 lines is number 4 for
				// the Mutter.
				TestDatenbank.Feld<YesNoControl>(c,"YesNoControlDateiloeschen").Value=false;
				c.EtikettenSave();
			}
			string[] alle=File.ReadAllLines(datei);
			Assert.Equal(5,alle.Length);
			Assert.StartsWith("4;2;Mutter M6;",alle[4]);
		}

		[Fact]
		public void ArtikellisteZeigtDieArtikelImNummernbereich()
		{
			NeuerArtikel("1","Schraube",1,0);
			NeuerArtikel("2","Mutter",1,0);
			NeuerArtikel("3","Scheibe",1,0);
			DAL.Artikel.Forms.Artikelliste c=new DAL.Artikel.Forms.Artikelliste(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// The range 2 to 3 leaves out article 1.
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerVon").Text="2";
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerBis").Text="3";
				// The report is built from the screen's restrictions, and its rows are read from
				// the private data list without printing.
				DAL.Statistik.Reports.Artikelliste report=new DAL.Statistik.Reports.Artikelliste(fd,c.PrepareRestrictions());
				IList zeilen=TestDatenbank.Feld<IList>(report,"data");
				Assert.Equal(2,zeilen.Count);
				Assert.Equal("Mutter",((ArtikellisteData)zeilen[0]).Artikelbezeichnung);
				Assert.Equal("Scheibe",((ArtikellisteData)zeilen[1]).Artikelbezeichnung);
				Assert.Equal("1",((ArtikellisteData)zeilen[1]).Warengruppenummer);
			}
		}

		/// <summary>
		/// Eine Verkaufskondition mit der ersten Staffel bis 100 zum Preis; null steht für alle
		/// </summary>
		private void Kondition(object Kunde, object Preisliste, object Warengruppe, object Artikel, DateTime Von, DateTime Bis, double Preis)
		{
			// null becomes SQL NULL, meaning the condition applies to all; other values are quoted
			// as text.
			Func<object,string> id=delegate(object o) { return o==null ? "NULL" : "'"+o+"'"; };
			// Dates as yyyy-MM-dd and the price in invariant culture keep the SQL independent of
			// the current culture; the first break always ends at quantity 100.
			Wert("INSERT INTO $VERKAUFSKONDITIONEN$ (Kunde, Preisliste, Warengruppe, Artikel, GültigVon, GültigBis, Bis_Menge_1, Verkaufspreis_1) VALUES ("+
				id(Kunde)+", "+id(Preisliste)+", "+id(Warengruppe)+", "+id(Artikel)+", '"+Von.ToString("yyyy-MM-dd")+"', '"+Bis.ToString("yyyy-MM-dd")+"', 100, "+
				Preis.ToString(System.Globalization.CultureInfo.InvariantCulture)+")");
		}

		private void Preisliste(Artikel Artikel, KonstantenItemView Liste, DateTime Ab, double Preis)
		{
			// Takes the article's entry for the list, sets its start date and price, adds it to
			// Preislisten and saves the article.
			PreislisteItem p=Artikel.Preisliste(Liste);
			p.GültikkeitAb=Ab;
			p.Verkaufspreis=Preis;
			Artikel.Preislisten.Add(p);
			Artikel.Update();
		}

		[Fact]
		public void VerkaufspreislisteZeigtPreislistenpreisUndKonditionImNummernbereich()
		{
			KonstantenItemView handel=Konstante("PREISLISTE",1,"Handel","");
			NeuerArtikel("1","Schraube",1,0);
			// Article 2 gets a Handel price of 0.8, valid since yesterday. Article 3 gets a
			// condition for all customers at 0.5, valid from yesterday for 30 days.
			Preisliste(NeuerArtikel("2","Mutter",1,0),handel,DateTime.Today.AddDays(-1),0.8);
			Kondition(null,null,null,NeuerArtikel("3","Scheibe",1,0).ID,DateTime.Today.AddDays(-1),DateTime.Today.AddDays(30),0.5);
			DAL.Artikel.Forms.Verkaufspreisliste c=new DAL.Artikel.Forms.Verkaufspreisliste(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerVon").Text="2";
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerBis").Text="3";
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxPreisliste").SelectedKonstante=handel;
				DAL.Statistik.Reports.Verkaufspreisliste report=new DAL.Statistik.Reports.Verkaufspreisliste(fd,c.PrepareRestrictions(),false);
				IList zeilen=TestDatenbank.Feld<IList>(report,"data");
				// Three rows for two articles: after Scheibe comes an extra line with its agreed
				// break price.
				Assert.Equal(3,zeilen.Count);
				Assert.Equal("Mutter",((VerkaufspreislisteData)zeilen[0]).Artikelbezeichnung);
				Assert.Equal(0.8,((VerkaufspreislisteData)zeilen[0]).Verkaufspreis);
				Assert.Equal("Scheibe",((VerkaufspreislisteData)zeilen[1]).Artikelbezeichnung);
				Assert.Equal("Staffelpreis lt. Vereinbarung ",((VerkaufspreislisteData)zeilen[2]).Artikelbezeichnung);
				Assert.Equal(0.5,((VerkaufspreislisteData)zeilen[2]).Verkaufspreis);
			}
		}

		/// <summary>
		/// Ohne Preis in der gewählten Preisliste sucht der Bericht ihn am Server nach; das Datum geht dabei
		/// unabhängig vom kurzen Datumsformat des Benutzers an den Server
		/// </summary>
		[Fact]
		public void VerkaufspreislisteMitDeutschemDatumsformat()
		{
			KonstantenItemView handel=Konstante("PREISLISTE",1,"Handel","");
			NeuerArtikel("2","Mutter",1.5,0);
			// GetCultureInfo returns a read-only culture, so it is cloned before its short date
			// pattern is changed to one with the weekday name.
			CultureInfo vorher=CultureInfo.CurrentCulture, deutsch=(CultureInfo)CultureInfo.GetCultureInfo("de-DE").Clone();
			deutsch.DateTimeFormat.ShortDatePattern="dddd, dd.MM.yyyy";
			CultureInfo.CurrentCulture=deutsch;
			try
			{
				DAL.Artikel.Forms.Verkaufspreisliste c=new DAL.Artikel.Forms.Verkaufspreisliste(fd);
				using(Form f=TestDatenbank.Zeigen(c))
				{
					TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxPreisliste").SelectedKonstante=handel;
					// Article 2 has no Handel price, so the report must find the plain sales price
					// of 1.5 on the server despite the changed date format.
					IList zeilen=TestDatenbank.Feld<IList>(new DAL.Statistik.Reports.Verkaufspreisliste(fd,c.PrepareRestrictions(),false),"data");
					Assert.Equal("Mutter",((VerkaufspreislisteData)zeilen[0]).Artikelbezeichnung);
					Assert.Equal(1.5,((VerkaufspreislisteData)zeilen[0]).Verkaufspreis);
				}
			}
			finally
			{
				// Restored in finally, so later tests run with the previous culture.
				CultureInfo.CurrentCulture=vorher;
			}
		}

		/// <summary>
		/// Am Datum gültig; der Kunde vor allen Kunden, der Artikel vor der Warengruppe vor allen, die Preisliste
		/// vor keiner; statt des Kunden zählt die Adresse des Rechnungsempfängers. Die Preisliste gilt ab GültikkeitAb.
		/// </summary>
		[Fact]
		public void VerkaufskonditionUndPreislisteDieAmDatumGelten()
		{
			Artikel a=NeuerArtikel("1","Schraube",1,0);
			Guid kunde=Guid.NewGuid(), andere=Guid.NewGuid(), rechnungsempfänger=Guid.NewGuid();
			KonstantenItemView handel=Konstante("PREISLISTE",1,"Handel",""), export=Konstante("PREISLISTE",2,"Export","");
			// ID of the PREISLISTE constant with number 0, the list called keine.
			object keine=Wert("SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'PREISLISTE' AND Nummer = 0");
			DateTime tag=new DateTime(2026,6,15), von=tag.AddDays(-9), bis=tag.AddDays(9);
			// Runs the sales lookup for the article on tag and returns the first break price of
			// the chosen condition, or 0 when none applies.
			Func<Guid,Guid,KonstantenItemView,double> preis=delegate(Guid Kunde, Guid Rechnungsempfänger, KonstantenItemView Liste)
			{
				a.RefreshVerkauf(a.ID,Kunde,Rechnungsempfänger,Liste.ID,tag);
				return a.AktuelleVerkaufskondition==null ? 0 : a.AktuelleVerkaufskondition.Verkaufspreis_1;
			};
			// No conditions yet, so the price is 0.
			Assert.Equal(0,preis(kunde,Guid.Empty,handel));
			// Each new condition is more specific and must win. The order is all (1), product
			// group (2), then the article with list keine (3), which also applies when Handel is
			// chosen.
			Kondition(null,null,null,null,tag,tag,1);
			Assert.Equal(1,preis(kunde,Guid.Empty,handel));
			Kondition(null,null,warengruppe.ID,null,von,bis,2);
			Assert.Equal(2,preis(kunde,Guid.Empty,handel));
			Kondition(null,keine,null,a.ID,von,bis,3);
			Assert.Equal(3,preis(kunde,Guid.Empty,handel));
			// For the customer, group condition 4 applies, article condition 5 ended the day
			// before, and 6 holds only for Export. So the customer gets 4 with Handel, another
			// customer still gets 3, and the customer gets 6 with Export.
			Kondition(kunde,null,warengruppe.ID,null,von,bis,4);
			Kondition(kunde,null,null,a.ID,von,tag.AddDays(-1),5);
			Kondition(kunde,export.ID,null,a.ID,von,bis,6);
			Assert.Equal(4,preis(kunde,Guid.Empty,handel));
			Assert.Equal(3,preis(andere,Guid.Empty,handel));
			Assert.Equal(6,preis(kunde,Guid.Empty,export));
			// The invoice recipient row links the other customer to the first customer's address,
			// so a lookup with that recipient yields the first customer's 4.
			Wert("INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, AnschriftID) VALUES ('"+rechnungsempfänger+"', '"+andere+"', '"+kunde+"')");
			Assert.Equal(4,preis(andere,rechnungsempfänger,handel));

			// Two Handel prices: 8 valid from five days before, and 9 from the day after. On the
			// day itself only 8 applies.
			Preisliste(a,handel,tag.AddDays(-5),8);
			Wert("INSERT INTO $PREISLISTEN$ (ArtikelID, Preisliste, Verkaufspreis, GültikkeitAb) VALUES ('"+a.ID+"', '"+handel.ID+"', 9, '"+tag.AddDays(1).ToString("yyyy-MM-dd")+"')");
			a.RefreshVerkauf(a.ID,kunde,Guid.Empty,handel.ID,tag);
			Assert.Equal(8,a.AktuellePreisliste.Verkaufspreis);
		}

		/// <summary>
		/// Eine neue Firma ohne eigene Warengruppen und Etikettenformulare: die Listen öffnen mit "keine" vorgewählt
		/// </summary>
		[Fact]
		public void ListenÖffnenInEinerNeuenFirma()
		{
			// Its own fresh database, without the product group the constructor added to db.
			using(TestDatenbank neu=new TestDatenbank(true))
			{
				FirmenDaten firma=neu.Firma("Benutzer");
				// Each screen is shown, and its first selection box must preselect keine: the
				// label form box for Etikettendrucken, and the product-group-from box for the
				// others.
				foreach(DAL.Common.Forms.ControlBase c in new DAL.Common.Forms.ControlBase[] {new DAL.Artikel.Forms.Artikelliste(firma),
					new ArtikelPreisAenderung(firma), new Etikettendrucken(firma), new DAL.Artikel.Forms.Verkaufspreisliste(firma)})
					using(Form f=TestDatenbank.Zeigen(c))
						Assert.Equal("keine",TestDatenbank.Feld<ComboBoxKonstante>(c,c is Etikettendrucken ? "ComboBoxEtikettenFormular" : "ComboBoxWarengruppeVon").SelectedKonstante.Bezeichnung);
			}
		}

		[Fact]
		public void ScannerArtikeldateiHatEineZeileJeBatchnummer()
		{
			Artikel a=NeuerArtikel("4711","Schraube mit einer sehr langen Bezeichnung",1,0);
			// One batch number row for the article.
			Wert("INSERT INTO $ARTIKELBATCHNUMMER$ (ArtikelID, Artikelnummer, Batchnummer) VALUES ('"+a.ID+"', '"+a.ArtikelnummerDB+"', 12)");
			string datei=Path.Combine(ordner,"artstamm.dat");
			ExportScannerArtikelstammControl c=new ExportScannerArtikelstammControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Bestätigen(delegate { c.PerformMenuItemClick("Artikelstamm für Scanner exportieren"); },datei);
			// Line ends are normalized to CRLF so the comparison holds on any platform; the long
			// description appears cut short in the line.
			Assert.Equal("0047110012Schraube mit einer sehr l\r\n\u001a",File.ReadAllText(datei).Replace(Environment.NewLine,"\r\n"));
		}
	}
}
