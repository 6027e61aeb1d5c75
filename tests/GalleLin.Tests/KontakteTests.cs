/*
 * Drives the address screen and two address export screens through their menu items, simulating
 * keystrokes with reflection and dialog answers with UI timers. Addresses are entered either
 * through KontakteControl or directly through the Kontakt class by Adresse. They are then checked
 * by finding them in the view list, by counting them with SQL, or by exporting them to a CSV file
 * in the temp directory named after the test database. SpeichernUnter answers the file dialog the
 * export opens, and its timer must be running before the menu click because that click blocks
 * until the dialog closes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.ImportExport.Forms;
using DAL.Konstante.Forms;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Adressen (M1) mit Zusatzdaten und die Exporte Serienbriefdatei (M16) und Adressendatei (M17)
	/// </summary>
	public class KontakteTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public KontakteTests()
		{
			fd=db.Firma("Benutzer");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Eine Adresse, wie die Adressmaske sie speichert
		/// </summary>
		private void Adresse(int Nummer, string Zuname, string Adressart)
		{
			Kontakt k=new Kontakt(fd);
			k.New(Nummer);
			k.Zuname=Zuname;
			k.Vorname="Anna";
			k.PLZ="1010";
			k.Ort="Wien";
			k.Adressart=Adressart;
			k.Update();
		}

		/// <summary>
		/// Drückt die Taste im Feld, wie der Anwender
		/// </summary>
		private static void Taste(Control Feld, Keys Taste)
		{
			// ProcessDialogKey is protected, so it is called through reflection. Looking it up on
			// the runtime type finds an override there, or else the inherited method, so Enter is
			// handled as a real keypress would be.
			Feld.GetType().GetMethod("ProcessDialogKey",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(Feld,new object[] {Taste});
		}

		/// <summary>
		/// Speichert im Dateidialog, der während Aktion aufgeht, unter Pfad
		/// </summary>
		private static void SpeichernUnter(string Pfad, Action Aktion)
		{
			// A WinForms timer ticks on the UI thread, so its handler runs while the modal dialog
			// pumps messages; every 200 ms it looks for a visible modal form.
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
						// Writes the path into every control that is exactly a ComboBox and whose
						// text holds no '*'. The exact type check skips derived combo boxes.
						foreach(Control c in f.Controls)
							if(c.GetType()==typeof(ComboBox) && !c.Text.Contains("*"))
								c.Text=Pfad;
						// The button labelled "Save" is clicked only after the path is in place,
						// and return ends this tick after one click.
						foreach(Control c in f.Controls)
							if(c is Button && c.Text=="Save")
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
				// Stopping in finally keeps the timer from clicking into later dialogs, even when
				// the action throws.
				timer.Stop();
			}
		}

		[Fact]
		public void KundeMitZusatzdatenWirdGespeichertUndUeberDieSucheGefunden()
		{
			KontakteControl c=new KontakteControl(fd);
			KontakteViewList liste;
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Neue Adresse");
				TextBoxKontakt nummer=TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKontaktnummer");
				nummer.Text="100";
				// Confirms the number with Enter, as a user would, before the remaining fields are
				// filled.
				Taste(nummer,Keys.Enter);
				TestDatenbank.Feld<TextBoxKontakt>(c.KontaktdatenControl,"TextBoxZuname").Text="Huber";
				TestDatenbank.Feld<ComboBoxKonstante>(c.KontaktdatenControl,"ComboBoxAdressart").SelectedKonstanteWert="K";
				c.SwitchTo(KontakteControlMaske.Zusatzdaten);
				TestDatenbank.Feld<TextBox>(c.KundenzusatzdatenControl,"TextBoxUID").Text="ATU12345678";
				TestDatenbank.Feld<DoubleTextBox>(c.KundenzusatzdatenControl,"TextBoxKreditlimit").Value=5000;
				c.PerformMenuItemClick("Speichern");
				// The view list is taken from the number box while the form is still open; it is
				// searched after the form is closed.
				liste=nummer.KontakteViewList;
			}

			// Searches the Zuname sort column with lower-case text, which is expected to match the
			// saved surname; the resulting index selects the item view.
			KontakteItemView huber=liste[liste.IndexOf(KontakteViewListSortColumns.Zuname,"huber",true)];
			c=new KontakteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.SwitchToContact(huber);
				c.SwitchTo(KontakteControlMaske.Zusatzdaten);
				Assert.Equal(100,huber.Nummer);
				Assert.Equal("ATU12345678",TestDatenbank.Feld<TextBox>(c.KundenzusatzdatenControl,"TextBoxUID").Text);
				Assert.Equal(5000,TestDatenbank.Feld<DoubleTextBox>(c.KundenzusatzdatenControl,"TextBoxKreditlimit").Value);
			}
		}

		[Fact]
		public void AdresseOhneNummerWirdNichtGespeichert()
		{
			KontakteControl c=new KontakteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Neue Adresse");
				// Saving a new address without a number must raise a message containing "Fehler".
				// Meldungen collects the message text shown during the action.
				string meldung=TestDatenbank.Meldungen(() => c.PerformMenuItemClick("Speichern"));
				Assert.Contains("Fehler",meldung);
				// nach Adresse 100 steht deren Nummer noch im Feld: "Adressnummer wirklich ändern?" -> Nein
				TextBoxKontakt nummer=TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKontaktnummer");
				nummer.Text="100";
				Taste(nummer,Keys.Enter);
				c.PerformMenuItemClick("Speichern");
				c.PerformMenuItemClick("Neue Adresse");
				TestDatenbank.Meldungen(() => c.PerformMenuItemClick("Speichern"));
				nummer.Text="101";
				Taste(nummer,Keys.Enter);
				c.PerformMenuItemClick("Speichern");
			}
			// string_agg with ORDER BY lists every stored number in ascending order. Only 100 and
			// 101 may be present, so neither of the refused saves may have left a row.
			Assert.Equal("100,101",db.Scalar("SELECT string_agg(Nummer::text, ',' ORDER BY Nummer) FROM F1_Adressen"));
		}

		[Fact]
		public void VorKnopfBeiZuSchmalemReiterHaengtNicht()
		{
			KontakteControl c=new KontakteControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// ohne Adresse ist nur der Reiter "Adressdaten" sichtbar, und er ist breiter als die Leiste
				c.Dock=DockStyle.None;
				c.Width=60;
				Teslab.TabControl.TabCtl reiter=TestDatenbank.Feld<Teslab.TabControl.TabCtl>(c,"TabCtlKontaktdaten");
				MethodInfo mausklick=reiter.GetType().GetMethod("OnMouseDown",BindingFlags.NonPublic|BindingFlags.Instance);
				// A single left click at the client width minus 8 and half the client height; with
				// a 200×20 client area that is (192, 10).
				MouseEventArgs vor=new MouseEventArgs(MouseButtons.Left,1,reiter.ClientSize.Width-8,reiter.ClientSize.Height/2,0);
				// Klick auf den Vor-Knopf; ein eigener Thread, damit ein Hängen den Test nicht aufhält
				Assert.True(System.Threading.Tasks.Task.Run(() => mausklick.Invoke(reiter,new object[] {vor})).Wait(2000));
				// After the click the first shown tab must still be index 0, because there is no
				// further tab to scroll to.
				Assert.Equal(0,TestDatenbank.Feld<int>(reiter,"_ErsterTab"));
			}
		}

		[Fact]
		public void SerienbriefdateiEnthaeltBeideAdressen()
		{
			Adresse(1,"Huber","K");
			Adresse(2,"Maier","L");
			// The file is named after the test database, so each test database writes its own
			// file.
			string datei=Path.Combine(Path.GetTempPath(),db.Name+".csv");
			ExportSerienbriefControl c=new ExportSerienbriefControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Auswahl zur Liste hinzufügen");
				SpeichernUnter(datei,() => c.PerformMenuItemClick("Liste exportieren"));
			}
			// The file is read with Encoding.Default, which must match how the export wrote the
			// 'ö' in the header. Empty fields stay as empty slots between the ';' separators.
			Assert.Equal(new string[] {
				"Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Fax;EMail",
				"1;;;;Huber;Anna;;;;1010;Wien;;;;",
				"2;;;;Maier;Anna;;;;1010;Wien;;;;"},File.ReadAllLines(datei,System.Text.Encoding.Default));
			File.Delete(datei);
		}

		[Fact]
		public void AdressendateiNurMitDerGewaehltenAdressart()
		{
			Adresse(1,"Huber","K");
			Adresse(2,"Maier","L");
			Adresse(3,"Gruber","K");
			string datei=Path.Combine(Path.GetTempPath(),db.Name+".csv");
			ExportAdressendateiControl c=new ExportAdressendateiControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				// Only the upper bound of the address-type range is set to K. The expected rows 1
				// and 3 mean addresses of type K stay in and the type L address stays out.
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxAdressartBis").SelectedKonstanteWert="K";
				c.PerformMenuItemClick("Auswahl zur Liste hinzufügen");
				SpeichernUnter(datei,() => c.PerformMenuItemClick("Liste exportieren"));
			}
			Assert.Equal(new string[] {
				"Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Telefon2;Mobiltelefon;Fax;EMail;Homepage",
				"1;;;;Huber;Anna;;;;1010;Wien;;;;;;;",
				"3;;;;Gruber;Anna;;;;1010;Wien;;;;;;;"},File.ReadAllLines(datei,System.Text.Encoding.Default));
			File.Delete(datei);
		}
	}
}
