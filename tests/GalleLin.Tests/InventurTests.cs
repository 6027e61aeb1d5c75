/*
 * Runs the inventory screens against a test database holding one article, number 5, with a stock
 * of 10. Abspeichern first saves today's stock snapshot, and the counting, devaluation and
 * deletion screens then work on that snapshot. Results are read back from the report objects of
 * the inventory list or from the article's reloaded stock.
 */
using System;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Firmendaten;
using DAL.Inventur;
using DAL.Inventur.Forms;
using DAL.Inventur.Reports;
using DAL.Konstante;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Inventur (I1-I7): Artikelbestand abspeichern, zählen, Minusbestände, Abwertung, Löschen und die Listen
	/// </summary>
	public class InventurTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private Artikel a;

		public InventurTests()
		{
			fd=db.Firma("Benutzer");
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('AUFTRAGART', 0, 'Auftragsart 00', ' ')");
			// Article 5 has no product group and a stock of 10, the figure the tests below start
			// from.
			a=LagerTests.NeuerArtikel(fd,"5",null,10);
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Artikelbestand abspeichern (I1) zum heutigen Stichtag
		/// </summary>
		private void Abspeichern()
		{
			ArtikelbestandControl c=new ArtikelbestandControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Abspeichern"); });
		}

		/// <summary>
		/// Die Einträge der Inventurliste (I7) zum heutigen Stichtag
		/// </summary>
		private InventurItemView[] Inventurliste(double Differenzwert)
		{
			InventurlisteControl c=new InventurlisteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// Entries whose difference value is smaller in amount than this threshold are left
				// out, so 0 keeps them all.
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxDifferenzwert").Value=Differenzwert;
				// The entries are read from the report's Inventureinträge field.
				return TestDatenbank.Feld<InventurItemView[]>(LagerTests.Bericht<Inventurliste>(c),"Inventureinträge");
			}
		}

		private double Bestand()
		{
			// Reloads the article so that its stock reflects bookings made by the screens.
			a.Refresh(a.ID);
			return a.Bestand;
		}

		[Fact]
		public void GezählteMengeZeigtInDerInventurlisteDieDifferenzUndWirdGebucht()
		{
			Abspeichern();
			InventurControl c=new InventurControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// Selects the only article and enters a counted quantity of 8.
				TestDatenbank.Feld<ListView>(c,"ListViewInventur").Items[0].Selected=true;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxInventurmenge").Value=8;
				c.PerformMenuItemClick("Speichern");
			}
			InventurItemView zeile=Inventurliste(0)[0];
			Assert.Equal(10,zeile.Bestand);
			Assert.Equal(8,zeile.Inventurbestand);
			// A count of 8 against a stock of 10 is 2 pieces short, valued at -4, that is 2 per
			// piece.
			Assert.Equal(-4,zeile.Differenzwert);
			// The count is booked: the stock goes from 10 to 8.
			Assert.Equal(8,Bestand());
			// The threshold 5 exceeds the 4 in amount, so the list is empty.
			Assert.Empty(Inventurliste(5));
		}

		[Fact]
		public void ArtikelbestandWirdZumStichtagNurEinmalAbgespeichert()
		{
			Abspeichern();
			Abspeichern();
			// There is one article, so one row; the second save on the same day adds nothing.
			Assert.Equal(1L,db.Scalar("SELECT COUNT(*) FROM F1_Inventur"));
		}

		[Fact]
		public void ArtikelbestandslisteSortiertNachWarengruppe()
		{
			KonstantenItemView fliesen=LagerTests.Konstante(fd,"WARENGRP",1,"Fliesen");
			LagerTests.NeuerArtikel(fd,"3",LagerTests.Konstante(fd,"WARENGRP",2,"Kleber"),1);
			LagerTests.NeuerArtikel(fd,"4",fliesen,1);
			Abspeichern();
			ArtikelbestandlisteControl c=new ArtikelbestandlisteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").SelectedIndex=(int)InventurViewListSortColumns.ArtikelnummerProWarengruppeNachLagerplatz;
				InventurItemView[] zeilen=TestDatenbank.Feld<InventurItemView[]>(LagerTests.Bericht<Artikelbestand>(c),"Inventureinträge");
				// Fliesen (1) vor Kleber (2); Artikel der Warengruppe "keine" (0) stehen davor
				string[] nummern=Array.ConvertAll(zeilen,z => z.Artikelnummer);
				Assert.True(Array.IndexOf(nummern,"4")<Array.IndexOf(nummern,"3"));
				// Three articles in all, in the order 5, 4, 3.
				Assert.Equal(nummern.Length-2,Array.IndexOf(nummern,"4"));
			}
		}

		[Fact]
		public void MinusbestandWirdAufNullGebucht()
		{
			// A second article, 6, starts at -4.
			LagerTests.NeuerArtikel(fd,"6",null,-4);
			NegativBestandNullControl c=new NegativBestandNullControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Ausführen"); });
			// The movements of Artikel 6 now add up to 0, so its minus stock has been booked away,
			// while article 5 keeps its 10.
			Assert.Equal(0.0,Convert.ToDouble(db.Scalar("SELECT SUM(Menge) FROM F1_Lagerbewegungen WHERE Artikelbezeichnung = 'Artikel 6'")));
			Assert.Equal(10,Bestand());
		}

		[Fact]
		public void AbwertungMindertDenInventurwert()
		{
			Abspeichern();
			InventurAbwertungControl c=new InventurAbwertungControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxAbwertung").Value=25;
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Abwerten"); });
			}
			// 25 % of the saved value: 10 pieces at 2 each is 20, devalued by 5.
			Assert.Equal(5,Inventurliste(0)[0].Abwertungwert);
		}

		[Fact]
		public void LöschenLässtKeineInventurZeilen()
		{
			Abspeichern();
			InventurLöschenControl c=new InventurLöschenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				LagerTests.Ja(delegate { c.PerformMenuItemClick("Löschen"); });
			// All inventory rows are gone, and deleting does not change the stock.
			Assert.Equal(0L,db.Scalar("SELECT COUNT(*) FROM F1_Inventur"));
			Assert.Equal(10,Bestand());
		}
	}
}
