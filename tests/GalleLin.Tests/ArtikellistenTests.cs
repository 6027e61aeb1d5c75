using System;
using System.Collections;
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
		private string ordner=Path.Combine(Path.GetTempPath(),"gallelin_"+Guid.NewGuid().ToString("N"));

		public ArtikellistenTests()
		{
			fd=db.Firma("Benutzer");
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
			return db.Scalar(fd.Tabellennamen.ReplaceTablenames(Sql));
		}

		/// <summary>
		/// Führt Aktion aus und beantwortet ihre Meldungen mit Ja/OK; in einen Dateidialog kommt Dateiname
		/// </summary>
		private static void Bestätigen(Action Aktion, string Dateiname)
		{
			Timer timer=new Timer();
			timer.Interval=300;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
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
				timer.Stop();
			}
		}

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
			string datei=ordner+"\\etiketten.csv";
			KonstantenItemView formular=Konstante("ETIKETTFORM",1,"CSV",datei);
			Etikettendrucken c=new Etikettendrucken(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxEtikettenFormular").SelectedKonstante=formular;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxAnzahlEtiketten").Value=1;
				c.EtikettenSave();
				string[] zeilen=File.ReadAllLines(datei);
				Assert.Equal(3,zeilen.Length);
				Assert.StartsWith("LFDNR;ARTNR;BEZ1;BEZ2;BEZ3;BEZ4;VKPR;WAEHRUNG;",zeilen[0]);
				Assert.StartsWith("1;1;Schraube M6;;;;1,5;EUR;1;Stk;",zeilen[1]);
				Assert.EndsWith(";S;0;10;1,2;;;;;;;;;;;;;;;;;;;C1",zeilen[1]);
				Assert.StartsWith("2;2;Mutter M6;;;;0,5;EUR;",zeilen[2]);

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
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerVon").Text="2";
				TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummerBis").Text="3";
				DAL.Statistik.Reports.Artikelliste report=new DAL.Statistik.Reports.Artikelliste(fd,c.PrepareRestrictions());
				IList zeilen=TestDatenbank.Feld<IList>(report,"data");
				Assert.Equal(2,zeilen.Count);
				Assert.Equal("Mutter",((ArtikellisteData)zeilen[0]).Artikelbezeichnung);
				Assert.Equal("Scheibe",((ArtikellisteData)zeilen[1]).Artikelbezeichnung);
				Assert.Equal("1",((ArtikellisteData)zeilen[1]).Warengruppenummer);
			}
		}

		[Fact]
		public void ScannerArtikeldateiHatEineZeileJeBatchnummer()
		{
			Artikel a=NeuerArtikel("4711","Schraube mit einer sehr langen Bezeichnung",1,0);
			Wert("INSERT INTO $ARTIKELBATCHNUMMER$ (ArtikelID, Artikelnummer, Batchnummer) VALUES ('"+a.ID+"', '"+a.ArtikelnummerDB+"', 12)");
			string datei=Path.Combine(ordner,"artstamm.dat");
			ExportScannerArtikelstammControl c=new ExportScannerArtikelstammControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Bestätigen(delegate { c.PerformMenuItemClick("Artikelstamm für Scanner exportieren"); },datei);
			Assert.Equal("0047110012Schraube mit einer sehr l\r\n\u001a",File.ReadAllText(datei).Replace(Environment.NewLine,"\r\n"));
		}
	}
}
