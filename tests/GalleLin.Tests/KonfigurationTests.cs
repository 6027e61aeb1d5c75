/*
 * Tests that the configuration screens and the constants screen store what is entered. Each test
 * shows a screen and edits its private controls through TestDatenbank.Feld. It then saves with the
 * "Speichern" menu entry. Finally it checks the database, the FirmenDaten, or a newly created
 * instance of the same screen that loads the stored value again. The last test prints the
 * constants list into a preview and checks every page for dark pixels below the bottom margin.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration.Forms;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Konstante.Reports;
using Teslab.YesNoControl;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Die Konfigurationsbildschirme K1–K8 und die Konstantenliste: eingeben, speichern, neu laden
	/// </summary>
	public class KonfigurationTests : IDisposable
	{
		/// <summary>
		/// A new database per test instance, so the stored settings of one test do not reach
		/// another.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public KonfigurationTests()
		{
			fd=db.Firma("Benutzer");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Zeigt einen neuen Bildschirm, lässt Eingabe ihn bearbeiten und speichert mit "Speichern"
		/// </summary>
		private void Speichern(ControlBase Bildschirm, Action<ControlBase> Eingabe)
		{
			// Eingabe runs only after the screen is shown, when its controls hold the loaded
			// values; saving happens before the form is disposed.
			using(Form f=TestDatenbank.Zeigen(Bildschirm))
			{
				Eingabe(Bildschirm);
				Bildschirm.PerformMenuItemClick("Speichern");
			}
		}

		private T NeuGeladen<T>(ControlBase Bildschirm, string Feld)
		{
			// The control is read inside the using block, before the form and its screen are
			// disposed; a new screen instance has loaded its values from the database.
			using(Form f=TestDatenbank.Zeigen(Bildschirm))
				return TestDatenbank.Feld<T>(Bildschirm,Feld);
		}

		[Fact]
		public void BerechtigungSetztDieBenutzerrolle()
		{
			Speichern(new DAL.Berechtigungen.Forms.BerechtigungenControl(fd),c =>
			{
				c.PerformMenuItemClick("Neue Berechtigung");
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxBenutzername").SelectedItem="Benutzer";
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxBenutzerrolle").SelectedKonstanteWert="D";
			});
			// The role stored for user "Benutzer" is visible in the same FirmenDaten right after
			// saving.
			Assert.Equal("D",fd.Benutzerrolle);
		}

		[Fact]
		public void KonstanteKommtAusDerDatenbankZurück()
		{
			Speichern(new KonstanteControl(fd),c =>
			{
				c.PerformMenuItemClick("Neue Konstante");
				TestDatenbank.Feld<TextBox>(c,"TextBoxKennung").Text="MENGENEINH";
				TestDatenbank.Feld<TextBox>(c,"TextBoxNummer").Text="5";
				TestDatenbank.Feld<TextBox>(c,"TextBoxBezeichnung").Text="Kiste";
				TestDatenbank.Feld<TextBox>(c,"TextBoxValue").Text="KI";
			});
			// Bezeichnung and Wert are joined with || in the query, so one string checks both
			// columns.
			Assert.Equal("Kiste KI",db.Scalar("SELECT Bezeichnung || ' ' || Wert FROM F1_Konstanten WHERE Kennung = 'MENGENEINH' AND Nummer = 5"));
		}

		[Fact]
		public void AuftragsbearbeitungSpeichertDieZuDruckendenBelege()
		{
			Speichern(new Auftragsbearbeitung(fd),c => TestDatenbank.Feld<YesNoControl>(c,"YesNoRechnung").Value=false);
			Assert.False(NeuGeladen<YesNoControl>(new Auftragsbearbeitung(fd),"YesNoRechnung").Value);
		}

		[Fact]
		public void BelegnummernSpeichernDieLetzteNummer()
		{
			Speichern(new Belegnummern(fd),c => TestDatenbank.Feld<TextBox>(c,"TextBoxBelegnummer_RE").Text="4711");
			Assert.Equal("4711",NeuGeladen<TextBox>(new Belegnummern(fd),"TextBoxBelegnummer_RE").Text);
		}

		[Fact]
		public void BelegdruckSpeichertDieEinstellungDesAngebots()
		{
			// Toggling the value read before saving makes the test work whatever the stored
			// default is.
			bool vorher=NeuGeladen<YesNoControl>(new Belegdruck(fd),"YesNoAuftragsnummer_AB").Value;
			Speichern(new Belegdruck(fd),c => TestDatenbank.Feld<YesNoControl>(c,"YesNoAuftragsnummer_AB").Value=!vorher);
			Assert.Equal(!vorher,NeuGeladen<YesNoControl>(new Belegdruck(fd),"YesNoAuftragsnummer_AB").Value);
		}

		[Fact]
		public void FormulartexteSpeichernDenWerbetext()
		{
			Speichern(new FormulartexteControl(fd),c => TestDatenbank.Feld<TextBox>(c,"TextBoxWerbetext").Text="Frohe Weihnachten");
			Assert.Equal("Frohe Weihnachten",NeuGeladen<TextBox>(new FormulartexteControl(fd),"TextBoxWerbetext").Text);
		}

		[Fact]
		public void FremdsprachenFormulartextWirdJeSpracheGespeichert()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('SPRACHE', 1, 'Englisch', 'EN')");
			Speichern(new FremdSprachenFormularTexteControl(fd),c =>
			{
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxSprache").SelectedKonstanteNummer=1;
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxFormularTextNummer").SelectedIndex=1;
				TestDatenbank.Feld<TextBox>(c,"TextBoxValue").Text="Our offer";
				// No item is checked in the list before saving.
				Assert.Equal(0,TestDatenbank.Feld<FremdSprachenFormularTexteListView>(c,"ListViewFremdSprachenTexte").CheckedItems.Count);
			});
			// The text is stored once in F1_Konfiguration with a Nummer of at least 1000.
			Assert.Equal(1L,db.Scalar("SELECT count(*) FROM F1_Konfiguration WHERE Wert = 'Our offer' AND Nummer >= 1000"));
		}

		[Fact]
		public void TagesabschlussSpeichertDasArchivieren()
		{
			bool vorher=NeuGeladen<YesNoControl>(new TagesabschlussControl(fd),"YesNoArchivieren").Value;
			Speichern(new TagesabschlussControl(fd),c => TestDatenbank.Feld<YesNoControl>(c,"YesNoArchivieren").Value=!vorher);
			Assert.Equal(!vorher,NeuGeladen<YesNoControl>(new TagesabschlussControl(fd),"YesNoArchivieren").Value);
		}

		[Fact]
		public void KonstantenlisteDrucktJedeSeiteMitDerLizenzzeile()
		{
			// 80 constants are enough to make the list run over at least two pages.
			for(int i=1;i<=80;i++)
				db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('WARENGRP', "+i+", 'Warengruppe "+i+"', '')");
			Konstantenliste report=new Konstantenliste(fd.Konstanten.Alle);
			PreviewPrintController vorschau=new PreviewPrintController();
			report.PrintController=vorschau;
			report.Print();

			PreviewPageInfo[] seiten=vorschau.GetPreviewPageInfo();
			Assert.True(seiten.Length>=2);
			// Without a licence the report prints its licence line, which the loop looks for on
			// every page.
			Assert.False(MLReport.Lizenziert);
			foreach(PreviewPageInfo seite in seiten)
			{
				// unter dem Rand steht nur die Lizenzzeile
				Bitmap bild=new Bitmap(seite.Image);
				// Turns the bottom margin into a row of the page image; Dunkel searches from that
				// row down to the bottom.
				int unten=(int)((report.Margins.Bottom+1f)/25.4f*100f*bild.Height/seite.PhysicalSize.Height);
				Assert.True(Dunkel(bild,unten),"Seite ohne Lizenzzeile");
			}
		}

		private static bool Dunkel(Bitmap Bild, int Ab)
		{
			// Returns true at the first pixel darker than half brightness; a blank strip returns
			// false.
			for(int y=Ab;y<Bild.Height;y++)
				for(int x=0;x<Bild.Width;x++)
					if(Bild.GetPixel(x,y).GetBrightness()<0.5f)
						return true;
			return false;
		}
	}
}
