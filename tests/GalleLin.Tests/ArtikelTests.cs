/*
 * Tests for articles, each on its own TestDatenbank firm. One test drives the article screen like
 * a user and then reads the saved article back through the Artikel class. Others check stock in
 * the info screen, the zero-padded article number, searching and paging the article list, and
 * currency conversion. The constructor opens the firm that every test and the Konstante helper
 * use. Dispose releases the database after each test, and xUnit builds a new instance for each
 * test.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Artikel (M2): über die Artikelmaske gespeichert und wieder gelesen; Suche in der
	/// Artikelliste, Artikelnummern, Staffelpreise und Währungen
	/// </summary>
	public class ArtikelTests : IDisposable
	{
		/// <summary>
		/// Created for each test instance and disposed in Dispose, so every test starts from its
		/// own database.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public ArtikelTests()
		{
			fd=db.Firma("Benutzer");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Writes a constant row with the given Kennung and Nummer through the Konstante class. It
		/// wraps the row in the view type that combo boxes and Preisliste lookups take.
		/// </summary>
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

		/// <summary>
		/// Enter im Feld, wie die Tastatur es schickt
		/// </summary>
		private static void Enter(Control Feld)
		{
			// ProcessDialogKey is protected on Control, so it is reached by reflection; passing
			// Keys.Return makes the field react as it would after a typed Enter.
			Feld.GetType().GetMethod("ProcessDialogKey",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(Feld,new object[] {Keys.Return});
		}

		[Fact]
		public void ArtikelMitZusatzdatenStaffelpreisenUndPreislisteKommtZurück()
		{
			KonstantenItemView händler=Konstante("PREISLISTE",1,"Händler","");
			ArtikelControl c=new ArtikelControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// The number comes first and is confirmed with Enter, then the description is
				// filled in, as a user would enter them.
				c.PerformMenuItemClick("Neuer Artikel");
				TextBoxArtikel nummer=TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummer");
				nummer.Text="4711";
				Enter(nummer);
				TestDatenbank.Feld<TextBox>(c,"TxtBezeichnung").Text="Schraube M6";
				c.SwitchTo(ArtikelControlControlMaske.Zusatzdaten);
				ControlBase zusatzdaten=TestDatenbank.Feld<ControlBase>(c,"ArtikelzusatzdatenControl");
				TestDatenbank.Feld<DoubleTextBox>(zusatzdaten,"TextBoxMinBestand").Value=5;
				c.SwitchTo(ArtikelControlControlMaske.Staffelpreise);
				ControlBase staffel=TestDatenbank.Feld<ControlBase>(c,"ArtikelstaffelpreiseControl");
				TestDatenbank.Feld<DoubleTextBox>(staffel,"TextBoxAbMenge1").Value=10;
				TestDatenbank.Feld<PreisTextBox>(staffel,"TextBoxPreis1").Value=1.5;
				// The article is saved before the Preislisten tab is opened; that tab has its own
				// Speichern, which stores the price-list entry.
				c.PerformMenuItemClick("Speichern");
				c.SwitchTo(ArtikelControlControlMaske.Preislisten);
				ControlBase preisliste=TestDatenbank.Feld<ControlBase>(c,"ArtikelPreislisteControl");
				TestDatenbank.Feld<ComboBoxKonstante>(preisliste,"ComboBoxPreisliste").SelectedKonstante=händler;
				TestDatenbank.Feld<PreisTextBox>(preisliste,"TextBoxPreislisteVerkaufspreis").Value=2.5;
				preisliste.PerformMenuItemClick("Speichern");
				// The number field's article list must already hold the new article, found by
				// exact match.
				Assert.NotEqual(-1,nummer.ArtikelViewList.IndexOf(ArtikelViewListSortColumns.Artikelnummer,"4711",true));
			}
			Artikel a=new Artikel(fd);
			a.Refresh(ArtikelnummerConverter.ToDBValue("4711"),FetchDirection.Exact);
			Assert.Equal("Schraube M6",a.Bezeichnung);
			// No unit was set in the screen, yet the test expects Stück on the saved article.
			Assert.Equal("Stück",a.VerrechnungsmengeEinheit.Bezeichnung);
			Assert.Equal(5,a.Artikelzusatzdaten.Mindestbestand);
			Assert.Equal(10,a.Artikelstaffelpreise.Ab_Menge1);
			Assert.Equal(1.5,a.Artikelstaffelpreise.Preis1);
			Assert.Equal(2.5,a.Preisliste(händler).Verkaufspreis);
			Assert.False(a.Preisliste(händler).Detached);
		}

		[Fact]
		public void NeuerArtikelOhneNummerGespeichertSchreibtKeinenZweitenSatz()
		{
			ArtikelControl c=new ArtikelControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TextBoxArtikel nummer=TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummer");
				TextBox bezeichnung=TestDatenbank.Feld<TextBox>(c,"TxtBezeichnung");
				// Two rounds; each first saves an empty new article, which must leave no record
				// behind, and then saves it with a number.
				foreach(string nr in new string[] {"100","200"})
				{
					// ohne Nummer gespeichert: "Artikelnummer wirklich ändern?" -> Nein
					c.PerformMenuItemClick("Neuer Artikel");
					TestDatenbank.Meldungen(() => c.PerformMenuItemClick("Speichern"));
					nummer.Text=nr;
					Enter(nummer);
					bezeichnung.Focus();
					bezeichnung.Text="Artikel "+nr;
					c.PerformMenuItemClick("Speichern");
				}
			}
			// ltrim strips the padding zeros. Exactly two rows, each with a unit, show that the
			// empty saves wrote nothing extra.
			Assert.Equal("100 Artikel 100 Stück,200 Artikel 200 Stück",db.Scalar("SELECT string_agg(ltrim(a.Artikelnummer, '0')||' '||a.Bezeichnung||' '||coalesce(k.Bezeichnung, '-'), ',' ORDER BY a.Artikelnummer) "+
				"FROM F1_Artikel a LEFT JOIN F1_Konstanten k ON k.ID = a.VerrechnungsmengeEinheit"));
		}

		[Fact]
		public void BestellinformationenZeigenDenBestandAusDenLagerbewegungen()
		{
			Artikel a=new Artikel(fd);
			a.New(ArtikelnummerConverter.ToDBValue("7"),fd.Standardwerte);
			a.Bezeichnung="Dübel";
			a.Update();
			// Stock comes only from these movements: 12 in and 5 out give the 7 expected below.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Lagerbewegungen (ArtikelID, Menge) VALUES ('"+a.ID+"', 12), ('"+a.ID+"', -5)");
			ArtikelinfoControl c=new ArtikelinfoControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TextBoxArtikel nummer=TestDatenbank.Feld<TextBoxArtikel>(c,"TextBoxArtikelnummer");
				nummer.Text="7";
				Enter(nummer);
				Assert.Equal("Dübel",TestDatenbank.Feld<TextBox>(c,"TxtBezeichnung").Text);
				Assert.Equal("7",TestDatenbank.Feld<Label>(c,"LabelLagerbestand").Text);
				Assert.Equal("Stück",TestDatenbank.Feld<Label>(c,"LabelME1").Text);
			}
		}

		[Fact]
		public void ArtikelnummerStehtMitNullenInDerDatenbank()
		{
			// Numbers are stored left-padded with zeros to 20 characters, so string order equals
			// numeric order; ToView strips the padding again.
			Assert.Equal("00000000000000000042",ArtikelnummerConverter.ToDBValue("42"));
			Assert.Equal("42",ArtikelnummerConverter.ToView("00000000000000000042"));
		}

		[Fact]
		public void ArtikelListeFindetNachNummerUndBlättert()
		{
			// Stored padded, the order is 9, 10, 100 rather than the text order 10, 100, 9.
			foreach(string nr in new string[] {"9","10","100"})
			{
				Artikel a=new Artikel(fd);
				a.New(ArtikelnummerConverter.ToDBValue(nr),fd.Standardwerte);
				a.Bezeichnung="Artikel "+nr;
				a.Update();
			}
			ArtikelViewList liste=fd.ArtikelViewList();
			Assert.Equal("10",liste[liste.IndexOf(ArtikelViewListSortColumns.Artikelnummer,"10",true)].ArtikelnummerView);
			// Without exact match, IndexOf lands on the next stored number after 11, which is 100.
			Assert.Equal("100",liste[liste.IndexOf(ArtikelViewListSortColumns.Artikelnummer,"11")].ArtikelnummerView);
			Artikel b=new Artikel(fd);
			// Paging from an empty key: the first Next reaches 9 and the second reaches 10.
			b.Refresh("",FetchDirection.Next);
			b.Refresh(FetchDirection.Next);
			Assert.Equal("Artikel 10",b.Bezeichnung);
		}

		[Fact]
		public void FremdeWährungWirdMitIhremKursUmgerechnet()
		{
			// Wert 0,9 is the rate for USD. Converting 100 to EUR gives 100 × 0,9 = 90, checked to
			// 6 decimals, and the same currency returns the amount unchanged.
			WährungsView dollar=new WährungsView(Konstante("WAEHRUNG",1,"USD","0,9"));
			Assert.Equal(90,dollar.Umrechnen(100,"EUR"),6);
			Assert.Equal(100,dollar.Umrechnen(100,"USD"));
		}
	}
}
