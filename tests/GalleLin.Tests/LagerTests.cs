/*
 * Tests stock movements, piece lengths and the two stock reports against a test database that
 * starts with one order-type constant. NeuerArtikel creates articles and books their opening
 * movements directly through the data classes; the tests then drive the screens. Bericht fetches
 * each screen's report object through its non-public Report method, so rows and totals can be read
 * without any UI. Some checks print into a PreviewPrintController and examine pixels of the page
 * image. NeuerArtikel, Bericht, Ja and Konstante are internal, so other test classes in the
 * assembly can call them.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Lagerbuchhaltung;
using DAL.Lagerbuchhaltung.Forms;
using DAL.Lagerbuchhaltung.Reports;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Lagerbuchhaltung (L1-L4): Lagerbewegungen erfassen, Stücklängen, Lagerbestands- und Lagerbewegungsliste
	/// </summary>
	public class LagerTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public LagerTests()
		{
			fd=db.Firma("Benutzer");
			// Every test in this class starts with order type 0 present in the constants table.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('AUFTRAGART', 0, 'Auftragsart 00', ' ')");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Ein Artikel, auf den die Mengen mit der Satzart 1 (Zugang) gebucht sind
		/// </summary>
		internal static Artikel NeuerArtikel(FirmenDaten fd, string Nummer, KonstantenItemView Warengruppe, params double[] Mengen)
		{
			Artikel a=new Artikel(fd);
			// The article number string is converted with ArtikelnummerConverter.ToDBValue before
			// New receives it.
			a.New(ArtikelnummerConverter.ToDBValue(Nummer),fd.Standardwerte);
			a.Bezeichnung="Artikel "+Nummer;
			a.Warengruppe=Warengruppe;
			((ArtikelItem)a).Einkaufspreis=2;
			a.Update();
			foreach(double menge in Mengen)
			{
				Lagerbewegung lb=new Lagerbewegung(fd);
				// Each quantity becomes its own movement with Satzart 1; a negative amount such as
				// -120 is still booked under that Satzart.
				lb.New(a.ID,1);
				lb.Menge=menge;
				lb.Update();
			}
			return a;
		}

		/// <summary>
		/// Der Bericht, den der Bildschirm druckt
		/// </summary>
		internal static T Bericht<T>(ControlBase Bildschirm)
		{
			// Invokes the screen's non-public instance method Report with no arguments and casts
			// the result to T. A wrong T throws InvalidCastException; a missing method leaves
			// GetMethod returning null, so Invoke throws NullReferenceException.
			return (T)Bildschirm.GetType().GetMethod("Report",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(Bildschirm,null);
		}

		/// <summary>
		/// Führt Aktion aus und beantwortet ihre Meldungen mit Ja bzw. OK
		/// </summary>
		internal static void Ja(Action Aktion)
		{
			// Every 200 ms, on the UI thread, the timer clicks the first button whose text, with
			// '&' removed, is Yes, Ja or OK in a visible modal form. It then returns, so at most
			// one button is pressed per tick.
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
						foreach(Control b in f.Controls)
							if(b is Button && Array.IndexOf(new string[] {"Yes", "Ja", "OK"},b.Text.Replace("&",""))>=0)
							{
								((Button)b).PerformClick();
								return;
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

		private double Bestand(Artikel a)
		{
			// Reloads the article by its ID, so Bestand includes movements booked after the object
			// was created.
			a.Refresh(a.ID);
			return a.Bestand;
		}

		[Fact]
		public void ErfassteLagerbewegungÄndertDenBestandUndStehtInDerLagerbewegungsliste()
		{
			Artikel a=NeuerArtikel(fd,"12",null);
			LagerbewegungsControl c=new LagerbewegungsControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxArtikelnummer").Text="12";
				// Satzart 2 is the type the list later reports as "Abgang". A resulting stock of
				// -3 shows that the amount of 3 was deducted.
				TestDatenbank.Feld<DAL.Konstante.Forms.ComboBoxKonstante>(c,"ComboBoxSatzart").SelectedKonstanteNummer=2;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxMenge").Value=3;
				c.PerformMenuItemClick("Buchen");
			}
			Assert.Equal(-3,Bestand(a));
			DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste liste=new DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste(fd);
			using(Form f=TestDatenbank.Zeigen(liste))
			{
				DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste report=Bericht<DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste>(liste);
				// lagerbewegungen is a private field of the report holding the rows it will print;
				// the test reads it to count them.
				LagerbewegungRestrictedViewList bewegungen=TestDatenbank.Feld<LagerbewegungRestrictedViewList>(report,"lagerbewegungen");
				Assert.Equal(1,bewegungen.Count);
				Lagerbewegung lb=new Lagerbewegung(fd);
				lb.Refresh((LagerbewegungItemView)bewegungen[0]);
				Assert.Equal("Abgang",lb.Satzart.Bezeichnung);
				Assert.Equal("12",lb.Artikel.ArtikelnummerView);
				// The report's first column is expected to be the quantity column, Menge.
				Assert.Equal("Menge",report.Spalten[0].ToString());
			}
		}

		[Fact]
		public void LagerbewegungslisteDrucktEinenAbgangMitVorzeichen()
		{
			NeuerArtikel(fd,"1001",null,500,-120);
			DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste liste=new DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste(fd);
			using(Form f=TestDatenbank.Zeigen(liste))
			{
				DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste report=Bericht<DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste>(liste);
				PreviewPageInfo seite=BelegdruckTests.Seitenansicht(report)[0];
				System.Drawing.Bitmap bild=new System.Drawing.Bitmap(seite.Image);
				// Pixels per millimetre: 100/25.4 turns millimetres into hundredths of an inch,
				// and image width over physical width turns those into pixels. For an 850-pixel
				// image of an 850-hundredths-wide page this is about 3.94.
				float proMm=100f/25.4f*bild.Width/seite.PhysicalSize.Width;
				// je Textzeile in der Spalte Menge, wie weit links sie beginnt; die letzten zwei sind 500.00 und -120.00
				System.Collections.Generic.List<int> anfänge=new System.Collections.Generic.List<int>();
				bool inZeile=false;
				// Scans every row above the bottom margin. In each row it finds the first dark
				// pixel to the left of the end of the Menge column, which lies at the left margin
				// plus the column width.
				for(int y=0;y<report.Margins.Bottom*proMm;y++)
				{
					int links=int.MaxValue;
					for(int x=0;x<(report.Margins.Left+report.Spalten[0].Width)*proMm;x++)
						if(bild.GetPixel(x,y).GetBrightness()<0.5f)
						{
							links=x;
							break;
						}
					// Consecutive rows with dark pixels count as one text line. The line's start
					// is the smallest x seen in that run, so a minus sign on any of its rows moves
					// the start to the left.
					if(links!=int.MaxValue && !inZeile)
						anfänge.Add(links);
					else if(links!=int.MaxValue)
						anfänge[anfänge.Count-1]=Math.Min(anfänge[anfänge.Count-1],links);
					inZeile=links!=int.MaxValue;
				}
				// das Minuszeichen steht links vor der sonst gleich breiten 500.00
				Assert.True(anfänge[anfänge.Count-1]<anfänge[anfänge.Count-2],"Vorzeichen abgeschnitten");
			}
		}

		[Fact]
		public void LagerbewegungslisteZeigtNurDenZeitraumUndDieSatzarten()
		{
			NeuerArtikel(fd,"1",null,5);
			DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste liste=new DAL.Lagerbuchhaltung.Forms.Lagerbewegungsliste(fd);
			using(Form f=TestDatenbank.Zeigen(liste))
			{
				// Index 1 in the from-Satzart box is expected to exclude the only movement, which
				// was booked with Satzart 1.
				TestDatenbank.Feld<DAL.Konstante.Forms.ComboBoxKonstante>(liste,"ComboBoxSatzartVon").SelectedIndex=1;
				Assert.Equal(0,TestDatenbank.Feld<LagerbewegungRestrictedViewList>(Bericht<DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste>(liste),"lagerbewegungen").Count);
				TestDatenbank.Feld<DAL.Konstante.Forms.ComboBoxKonstante>(liste,"ComboBoxSatzartVon").SelectedIndex=0;
				// With the Satzart filter reset, a period of tomorrow only excludes today's
				// movement through the dates alone.
				TestDatenbank.Feld<DateTimePicker>(liste,"DatumVon").Value=DateTime.Today.AddDays(1);
				TestDatenbank.Feld<DateTimePicker>(liste,"DatumBis").Value=DateTime.Today.AddDays(1);
				Assert.Equal(0,TestDatenbank.Feld<LagerbewegungRestrictedViewList>(Bericht<DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste>(liste),"lagerbewegungen").Count);
			}
		}

		[Fact]
		public void StücklängeEinesEinzelstücksWirdGespeichert()
		{
			Artikel a=NeuerArtikel(fd,"3",null);
			Lagerbewegung lb=new Lagerbewegung(fd);
			lb.New(a.ID,1);
			lb.ProduktionsID="P-17";
			lb.Menge=1;
			lb.Update();
			StücklängenControl c=new StücklängenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TextBox nummer=TestDatenbank.Feld<TextBox>(c,"TextBoxArtikelnummer");
				nummer.Text="3";
				// Focusing the number box and then the production-ID box moves focus out of the
				// number box. After that, the list of pieces is expected to hold the single piece
				// P-17.
				nummer.Focus();
				TestDatenbank.Feld<TextBox>(c,"TextBoxProduktionsID").Focus();
				ListView stücke=TestDatenbank.Feld<ListView>(c,"ListViewStücke");
				Assert.Equal(1,stücke.Items.Count);
				// The selected piece is the one the length entered next applies to.
				stücke.Items[0].Selected=true;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxLänge").Value=2.5;
				c.PerformMenuItemClick("Speichern");
			}
			// Stücklängen is indexed by production ID; a fresh instance reads the saved length
			// back.
			Assert.Equal(2.5,new Stücklängen(fd,a.ID)["P-17"]);
		}

		[Fact]
		public void LagerbestandslisteSummiertJeWarengruppe()
		{
			KonstantenItemView wg1=Konstante(fd,"WARENGRP",1,"Fliesen");
			KonstantenItemView wg2=Konstante(fd,"WARENGRP",2,"Kleber");
			// Articles are created out of group order. The expected rows 7, 1, 4 are article 10
			// (10 − 3), article 11 and article 20, with group 1 first.
			NeuerArtikel(fd,"20",wg2,4);
			NeuerArtikel(fd,"10",wg1,10,-3);
			NeuerArtikel(fd,"11",wg1,1);
			LagerbestandslisteControl c=new LagerbestandslisteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxMitPreis").Checked=true;
				Lagerbestandsliste report=Bericht<Lagerbestandsliste>(c);
				IList zeilen=TestDatenbank.Feld<IList>(report,"data");
				Assert.Equal(new double[] {7, 1, 4},new double[] {((LagerbestandslisteData)zeilen[0]).Menge, ((LagerbestandslisteData)zeilen[1]).Menge, ((LagerbestandslisteData)zeilen[2]).Menge});
				Assert.Equal(2,((LagerbestandslisteData)zeilen[2]).Warengruppe);
				report.PrintController=new PreviewPrintController();
				report.Print();
				// The totals are read after Print: 7 + 1 + 4 = 12 units, and at purchase price 2
				// that gives 24.
				Assert.Equal(12,TestDatenbank.Feld<double>(report,"GesamtMenge"));
				Assert.Equal(24,TestDatenbank.Feld<double>(report,"GesamtBetrag"));
			}
		}

		internal static KonstantenItemView Konstante(FirmenDaten fd, string Kennung, int Nummer, string Bezeichnung)
		{
			// Writes the constant through the Konstante data class, using the company's connection
			// and table names, then wraps it in a view so it can be assigned to an article.
			DAL.Konstante.Konstante k=new DAL.Konstante.Konstante(fd.Database.ServerConnection,fd.Tabellennamen);
			k.New();
			k.Kennung=Kennung;
			k.Nummer=Nummer;
			k.Bezeichnung=Bezeichnung;
			k.Wert="";
			k.Update();
			return new KonstantenItemView(k);
		}
	}
}
