/*
 * Tests the purchase condition, sales condition and agent commission screens. Each test enters a
 * record, saves it and opens a new instance of the same screen to see the record loaded back. The
 * constructor supplies customer 5, supplier 10, agent 20 and article 4711. Eingeben types a number
 * into a contact or article field and sends Enter. Further tests check that the currency label
 * follows the chosen price list, and that Vorwärts and Rückwärts step only over addresses that
 * have conditions.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Common.Forms;
using DAL.Einkaufskonditionen.Forms;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Kontakte.Forms;
using DAL.Statistik.Reports;
using DAL.Verkaufskonditionen.Forms;
using DAL.Vertreterprovisionen.Forms;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Einkaufskonditionen (M4), Verkaufskonditionen (M5), Vertreterprovisionen (M6): über ihren
	/// Bildschirm gespeichert und wiedergefunden; Blättern über die Adressen mit Konditionen
	/// </summary>
	public class KonditionenTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public KonditionenTests()
		{
			fd=db.Firma("Benutzer");
			// Numbers 5, 10 and 20 are the ones the tests type into the contact fields.
			Adresse(5,"Kunde","K");
			Adresse(10,"Lieferant","L");
			Adresse(20,"Vertreter","V");
			Artikel a=new Artikel(fd);
			// The article is stored under ToDBValue's form of the number, while the screens are
			// given the plain 4711.
			a.New(ArtikelnummerConverter.ToDBValue("4711"),fd.Standardwerte);
			a.Bezeichnung="Schraube M6";
			a.Update();
		}

		public void Dispose()
		{
			db.Dispose();
		}

		private void Adresse(int Nummer, string Zuname, string Adressart)
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart) VALUES ("+Nummer+", '"+Zuname+"', '"+Adressart+"')");
		}

		/// <summary>
		/// Text ins Feld und Enter, wie die Tastatur es schickt
		/// </summary>
		private static void Eingeben(Control Bildschirm, string Feld, string Text)
		{
			TextBox t=TestDatenbank.Feld<TextBox>(Bildschirm,Feld);
			t.Text=Text;
			// ProcessDialogKey is protected, so it is called through reflection; passing
			// Keys.Return runs the field's handling of the Enter key.
			t.GetType().GetMethod("ProcessDialogKey",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(t,new object[] {Keys.Return});
		}

		private static double Wert(Control Bildschirm, string Feld)
		{
			return TestDatenbank.Feld<DoubleTextBox>(Bildschirm,Feld).Value;
		}

		[Fact]
		public void EinkaufskonditionDesLieferantenKommtZurück()
		{
			EinkaufskonditionenControl c=new EinkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Eingeben(c,"TextBoxKontaktnummer","10");
				c.PerformMenuItemClick("Neue Einkaufskondition");
				// für alle Artikel gibt es keinen Einkaufspreis, nur Rabatt
				Assert.False(TestDatenbank.Feld<PreisTextBox>(c,"TextBoxEinkaufspreis1").Enabled);
				Eingeben(c,"TextBoxArtikelnummer","4711");
				Assert.True(TestDatenbank.Feld<PreisTextBox>(c,"TextBoxEinkaufspreis1").Enabled);
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxBisMenge1").Value=100;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxRabatt1").Value=3;
				TestDatenbank.Feld<PreisTextBox>(c,"TextBoxEinkaufspreis1").Value=1.25;
				c.PerformMenuItemClick("Speichern");
			}

			// A fresh screen reads everything from the database, so these checks show what was
			// saved.
			c=new EinkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// Exactly the one condition saved above is listed.
				Assert.Equal(1,TestDatenbank.Feld<EinkaufskonditionenListView>(c,"EinkaufskonditionenListView").ItemCount);
				Assert.Equal("Lieferant",TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKontaktnummer").KontaktView.Zuname);
				Assert.Equal("Schraube M6",TestDatenbank.Feld<Label>(c,"LabelArtikelbezeichnung").Text);
				Assert.Equal(100,Wert(c,"TextBoxBisMenge1"));
				Assert.Equal(3,Wert(c,"TextBoxRabatt1"));
				Assert.Equal(1.25,Wert(c,"TextBoxEinkaufspreis1"));
				// With no price list chosen, the currency shown is EUR.
				Assert.Equal("EUR",TestDatenbank.Feld<Label>(c,"LabelWährung1").Text);
			}
		}

		[Fact]
		public void VerkaufskonditionDesKundenKommtZurück()
		{
			DateTime bis=new DateTime(2030,6,30);
			VerkaufskonditionenControl c=new VerkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Eingeben(c,"TextBoxKontaktnummer","5");
				c.PerformMenuItemClick("Neue Verkaufskondition");
				Eingeben(c,"TextBoxArtikelnummer","4711");
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerGültigBis").Value=bis;
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxBisMenge2").Value=50;
				TestDatenbank.Feld<PreisTextBox>(c,"TextBoxVerkaufspreis2").Value=2.4;
				c.PerformMenuItemClick("Speichern");
			}

			c=new VerkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Assert.Equal("Kunde",TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKontaktnummer").KontaktView.Zuname);
				// .Date drops the time the picker keeps, so only the day is compared.
				Assert.Equal(bis,TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerGültigBis").Value.Date);
				Assert.Equal(50,Wert(c,"TextBoxBisMenge2"));
				Assert.Equal(2.4,Wert(c,"TextBoxVerkaufspreis2"));
			}
		}

		/// <summary>
		/// Neben den Preisen steht die Währung der eben gewählten Preisliste, nicht die der vorigen
		/// </summary>
		[Fact]
		public void GewähltePreislisteZeigtIhreWährung()
		{
			// Price list 1, Schweiz, holds CHF as its Wert, and currency 1 is CHF.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('WAEHRUNG', 1, 'CHF', '1,05'), ('PREISLISTE', 1, 'Schweiz', 'CHF')");
			ControlBase[] bildschirme={new EinkaufskonditionenControl(fd),new VerkaufskonditionenControl(fd)};
			string[] neu={"Neue Einkaufskondition","Neue Verkaufskondition"};
			// Both screens run the same check: EUR after New, and CHF once price list 1 is
			// selected.
			for(int i=0;i<2;i++)
				using(Form f=TestDatenbank.Zeigen(bildschirme[i]))
				{
					bildschirme[i].PerformMenuItemClick(neu[i]);
					Assert.Equal("EUR",TestDatenbank.Feld<Label>(bildschirme[i],"LabelWährung1").Text);
					TestDatenbank.Feld<ComboBoxKonstante>(bildschirme[i],"ComboBoxPreisliste").SelectedKonstanteNummer=1;
					Assert.Equal("CHF",TestDatenbank.Feld<Label>(bildschirme[i],"LabelWährung1").Text);
				}
		}

		[Fact]
		public void VertreterprovisionFürEinenKundenKommtZurück()
		{
			VertreterprovisionenControl c=new VertreterprovisionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Eingeben(c,"TextBoxVertreternummer","20");
				c.PerformMenuItemClick("Neue Vertreterprovision");
				Eingeben(c,"TextBoxKundennummer","5");
				TestDatenbank.Feld<DoubleTextBox>(c,"TextBoxProvision1").Value=2.5;
				c.PerformMenuItemClick("Speichern");
			}

			c=new VertreterprovisionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				VertreterprovisionenListView liste=TestDatenbank.Feld<VertreterprovisionenListView>(c,"VertreterprovisionenListView");
				// The selected commission in the list is the one for customer 5.
				Assert.Equal("Kunde",liste.SelectedVertreterprovisionView.Kunde.Zuname);
				Assert.Equal("Vertreter",TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxVertreternummer").KontaktView.Zuname);
				Assert.Equal(2.5,Wert(c,"TextBoxProvision1"));
			}
		}

		/// <summary>
		/// Konditionen ohne Kunden (für alle) stehen unter der Nummer 0 vor denen der Kunden;
		/// Vorwärts und Rückwärts blättern zur nächsten Adresse mit Konditionen
		/// </summary>
		[Fact]
		public void VorwärtsUndRückwärtsBlätternÜberDieKundenMitKonditionen()
		{
			// Address 7 gets no condition and must be skipped when stepping; address 9 gets one.
			Adresse(7,"Ohne Konditionen","K");
			Adresse(9,"Zweiter Kunde","K");
			VerkaufskonditionenControl c=new VerkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// An empty number saves a condition for all addresses, followed by conditions for
				// customers 5 and 9.
				foreach(string kunde in new string[] {"","5","9"})
				{
					Eingeben(c,"TextBoxKontaktnummer",kunde);
					c.PerformMenuItemClick("Neue Verkaufskondition");
					c.PerformMenuItemClick("Speichern");
				}
			}
			c=new VerkaufskonditionenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TextBoxKontakt kunde=TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKontaktnummer");
				// A new screen starts at the entry for all addresses, which sorts before the
				// customers.
				Assert.Equal("Alle Adressen",kunde.KontaktView.Zuname);
				c.PerformMenuItemClick("Vorwärts");
				Assert.Equal(5,kunde.KontaktView.Nummer);
				c.PerformMenuItemClick("Vorwärts");
				// Stepping forward from 5 passes over 7 and lands on 9.
				Assert.Equal(9,kunde.KontaktView.Nummer);
				c.PerformMenuItemClick("Rückwärts");
				Assert.Equal(5,kunde.KontaktView.Nummer);
			}
		}
	}
}
