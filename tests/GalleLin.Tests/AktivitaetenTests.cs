/*
 * xUnit tests that drive the activity screens through their controls against a TestDatenbank and
 * check the results with SQL. Adresse inserts contacts and Aktivität reads back from
 * F1_Aktivitaeten. Controls are shown in a form by TestDatenbank.Zeigen, and their private fields
 * are reached with TestDatenbank.Feld. Commands run through PerformMenuItemClick with the menu
 * caption. The tests cover creating, rescheduling and deleting an activity, and saving twice
 * without losing or duplicating rows. They also cover opening the contact from the administration
 * list, and the per-user filter.
 */
using System;
using System.Windows.Forms;
using DAL.Aktivitäten;
using DAL.Aktivitäten.Forms;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using Teslab.DateTimeKWPicker;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Aktivitätenverwaltung (M13): Aktivitäten eines Kontakts anlegen, auf einen späteren Termin legen, löschen
	/// </summary>
	public class AktivitaetenTests : IDisposable
	{
		/// <summary>
		/// xUnit creates the class once per test, so every test gets its own database, which
		/// Dispose releases.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);

		public void Dispose()
		{
			db.Dispose();
		}

		private Guid Adresse(int Nummer, string Zuname)
		{
			Guid id=Guid.NewGuid();
			// Values are concatenated into the SQL, so Zuname must not contain a single quote. The
			// first name is always 'Max'.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (ID, Nummer, Zuname, Vorname, Adressart) VALUES ('"+id+"', "+Nummer+", '"+Zuname+"', 'Max', 'M')");
			return id;
		}

		private object Aktivität(string Spalte)
		{
			// Spalte may be any SQL expression, such as count(*) or a concatenation; Scalar
			// returns one value.
			return db.Scalar("SELECT "+Spalte+" FROM F1_Aktivitaeten");
		}

		[Fact]
		public void AktivitätWirdAngelegtVerschobenUndGelöscht()
		{
			// The only address, so the saved activity is expected to reference it.
			Guid kontakt=Adresse(1,"Muster");
			FirmenDaten fd=db.Firma("Benutzer");
			DateTime termin=DateTime.Today.AddDays(7);

			KontakteControl kontakte=new KontakteControl(fd);
			using(Form f=TestDatenbank.Zeigen(kontakte))
			{
				kontakte.SwitchTo(KontakteControlMaske.Aktivitäten);
				KontaktAktivitätenControl c=kontakte.AktivitätenControl;
				c.PerformMenuItemClick("Neue Aktivität");
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxBeschreibung").Text="Anruf";
				TestDatenbank.Feld<TextBox>(c,"TextBoxBemerkung").Text="Angebot nachfassen";
				TestDatenbank.Feld<DateTimeKWPicker>(c,"DateTimePickerTermin").Value=termin;
				TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxStatus").SelectedKonstanteNummer=1;
				c.PerformMenuItemClick("Speichern");
				Assert.Equal(kontakt,Aktivität("Kontakt"));
				// || concatenates in SQL, giving "Anruf Angebot nachfassen".
				Assert.Equal("Anruf Angebot nachfassen",Aktivität("Beschreibung || ' ' || Bemerkung"));

				// Wiedervorlage eine Woche später: die Aktivität in der Liste wählen, Termin ändern, speichern
				c.ListViewActivities.SelectedItem=0;
				// The first list entry is selected beforehand, so this date change is expected to
				// land on the same row, as the next assertion checks.
				TestDatenbank.Feld<DateTimeKWPicker>(c,"DateTimePickerTermin").Value=termin.AddDays(7);
				c.PerformMenuItemClick("Speichern");
				Assert.Equal(termin.AddDays(7),Aktivität("Termin"));
			}

			// Die Aktivitätenverwaltung zeigt sie mit dem Status und löscht sie
			AktivitätenControl verwaltung=new AktivitätenControl(fd);
			using(Form f=TestDatenbank.Zeigen(verwaltung))
			{
				AktivitätenListView liste=TestDatenbank.Feld<AktivitätenListView>(verwaltung,"AktivitätenListView");
				Assert.Equal(1,liste.ItemCount);
				// Status number 1 is shown as "001 offen".
				Assert.Equal("001 offen",liste.AktivitätenViewList[0].Status);
				liste.SelectedItem=0;
				verwaltung.PerformMenuItemClick("Aktivität Löschen");
				Assert.Equal(0,liste.ItemCount);
			}
			// Compared as long, since count(*) comes back as a 64-bit value.
			Assert.Equal(0L,Aktivität("count(*)"));
		}

		[Fact]
		public void NeueAktivitätÜberschreibtDieVorigeNicht()
		{
			Adresse(1,"Muster");
			KontakteControl kontakte=new KontakteControl(db.Firma("Benutzer"));
			using(Form f=TestDatenbank.Zeigen(kontakte))
			{
				kontakte.SwitchTo(KontakteControlMaske.Aktivitäten);
				KontaktAktivitätenControl c=kontakte.AktivitätenControl;
				foreach(string text in new string[] {"Telefonat","Besuch"})
				{
					c.PerformMenuItemClick("Neue Aktivität");
					TextBox bemerkung=TestDatenbank.Feld<TextBox>(c,"TextBoxBemerkung");
					// The box gets focus before the text is set, and focus moves away before
					// saving, so the edit goes through a focus change.
					bemerkung.Focus();
					bemerkung.Text=text;
					// wie mit Tab ins nächste Feld
					TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxErfasserZuname").Focus();
					c.PerformMenuItemClick("Speichern");
				}
			}
			// Sorted aggregation gives a fixed order; two names mean the second new activity got
			// its own row.
			Assert.Equal("Besuch,Telefonat",db.Scalar("SELECT string_agg(Bemerkung, ',' ORDER BY Bemerkung) FROM F1_Aktivitaeten"));
		}

		[Fact]
		public void ÄnderungNachDemSpeichernWirdGespeichert()
		{
			Adresse(1,"Muster");
			KontakteControl kontakte=new KontakteControl(db.Firma("Benutzer"));
			using(Form f=TestDatenbank.Zeigen(kontakte))
			{
				kontakte.SwitchTo(KontakteControlMaske.Aktivitäten);
				KontaktAktivitätenControl c=kontakte.AktivitätenControl;
				c.PerformMenuItemClick("Neue Aktivität");
				TextBox bemerkung=TestDatenbank.Feld<TextBox>(c,"TextBoxBemerkung");
				// The same activity is saved twice, with "A" and then "B".
				foreach(string text in new string[] {"A","B"})
				{
					bemerkung.Focus();
					bemerkung.Text=text;
					TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxErfasserZuname").Focus();
					c.PerformMenuItemClick("Speichern");
				}
			}
			// A single "B" means the second save updated the row instead of inserting another.
			Assert.Equal("B",db.Scalar("SELECT string_agg(Bemerkung, ',') FROM F1_Aktivitaeten"));
		}

		[Fact]
		public void GewählteAktivitätZeigtIhreAdresse()
		{
			Adresse(1,"Muster");
			Guid kontakt=Adresse(3,"Huber");
			// Only the second address (number 3) has an activity, so showing the first address
			// would fail the test.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Aktivitaeten (Kontakt, Beschreibung, Termin) VALUES ('"+kontakt+"', 'Besuch', current_date)");
			object angezeigt=null;
			int nummer=0;
			AktivitätenItem gewählt=null;
			// The delegate stores its findings in locals, and the assertions run after the main
			// window is done.
			MainWindowTests.Hauptfenster(db,delegate(global::GalleLin.MainWindow mw)
			{
				ApplicationBase.ApplicationControls ac=TestDatenbank.Feld<ApplicationBase.ApplicationControls>(mw,"_AktuelleControls");
				TestDatenbank.Feld<Teslab.VSNetToolBar.VSNetToolBar>(mw,"MainMenuToolBar").FindItem("Aktivitätenverwaltung").PerformClick();
				AktivitätenControl verwaltung=(AktivitätenControl)ac.CurrentActiveControl;
				TestDatenbank.Feld<AktivitätenListView>(verwaltung,"AktivitätenListView").SelectedItem=0;
				// Doppelklick in der Liste
				verwaltung.GetType().GetMethod("FireActivitätSelected",System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).Invoke(verwaltung,new object[] {null,null});
				angezeigt=ac.CurrentActiveControl;
				KontakteControl kontakte=angezeigt as KontakteControl;
				// Leaves early so the assertion on the type below reports the failure.
				if(kontakte==null)
					return;
				nummer=((KontakteItem)kontakte._AktuellerKontakt).Kontaktnummer;
				gewählt=kontakte.AktivitätenControl.ListViewActivities.SelectedAktivität;
			});
			Assert.IsType<KontakteControl>(angezeigt);
			Assert.Equal(3,nummer);
			Assert.Equal("Besuch",gewählt.Beschreibung);
		}

		[Fact]
		public void VerwaltungZeigtNurDieAktivitätenDesBenutzers()
		{
			Guid benutzer=Adresse(1,"Benutzer");
			Guid kollege=Adresse(2,"Kollege");
			// Links the user name passed to db.Firma with this address.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Berechtigungen (Benutzername, Kontakt) VALUES ('Benutzer', '"+benutzer+"')");
			foreach(Guid verantwortlich in new Guid[] {benutzer,kollege})
				db.Connection.ExecuteSQLQuery("INSERT INTO F1_Aktivitaeten (Kontakt, Verantwortlicher, Termin) VALUES ('"+kollege+"', '"+verantwortlich+"', current_date)");
			FirmenDaten fd=db.Firma("Benutzer");

			AktivitätenControl verwaltung=new AktivitätenControl(fd);
			using(Form f=TestDatenbank.Zeigen(verwaltung))
			{
				AktivitätenListView liste=TestDatenbank.Feld<AktivitätenListView>(verwaltung,"AktivitätenListView");
				Assert.Equal(1,liste.ItemCount);
				// The responsible person is shown as surname then first name.
				Assert.Equal("Benutzer Max",liste.AktivitätenViewList[0].Verantwortlicher);

				// Ansicht "Aktivitäten aller Adressen"
				fd.Benutzerfilter=KontakteItemView.AlleAdressen;
				// Changing the filter refills the list without any further call.
				Assert.Equal(2,liste.ItemCount);
			}
		}
	}
}
