/*
 * Tests startup and login through a subclass of ApplicationBase whose MainFunction only counts
 * logins and can simulate a logout. Some tests run the login steps directly on an object created
 * without calling its constructor. Others point the configuration settings at the test database
 * and run the real StartUpLogin, answering the login dialogs with a UI timer. The last test drives
 * LoginDialog alone with an in-memory user.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Common;
using DAL.Masterdaten;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Der Start bis zur Benutzeranmeldung (ApplicationBase)
	/// </summary>
	public class StartTests
	{
		/// <summary>
		/// Anmeldungen counts MainFunction calls, and Abmeldungen says how many of the following
		/// calls return 1.
		/// </summary>
		private class Programm : ApplicationBase.ApplicationBase
		{
			public int Anmeldungen;
			public int Abmeldungen;

			public int Start()
			{
				return StartUpLogin();
			}

			/// <summary>
			/// Die Anweisungen nach der Benutzeranmeldung in StartUpLogin
			/// </summary>
			public void Login(MasterDaten md)
			{
				ProgrammUpdateDurchfuehrenJN(md,md.Database);
				// ManuellesDatenbankUpdate is non-public in ApplicationBase, so it is looked up on
				// the base type and invoked through reflection.
				typeof(ApplicationBase.ApplicationBase).GetMethod("ManuellesDatenbankUpdate",BindingFlags.NonPublic|BindingFlags.Instance)
					.Invoke(this,new object[] {md,md.Database});
			}

			public override int MainFunction(MasterDaten md, BenutzerItemView Benutzer)
			{
				Anmeldungen++;
				// der Benutzer meldet sich ab: das Hauptfenster gibt Retry, also 1 zurück
				if(Abmeldungen>0)
				{
					Abmeldungen--;
					return 1;
				}
				return 0;
			}
		}

		[Fact]
		public void DieAnweisungenDerAnmeldungLaufenAufNeuerDatenbankZweimal()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				// ohne Konstruktor: kein Startfenster
				Programm p=(Programm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Programm));
				// Running the steps twice must not duplicate anything, so the counts below hold
				// only if the second run adds nothing.
				p.Login(db.MasterDaten);
				p.Login(db.MasterDaten);

				Assert.Equal(10L,db.Scalar("SELECT count(*) FROM F1_Konstanten WHERE Kennung = 'PROGSCHALTER'"));
				Assert.Equal("N",db.Scalar("SELECT Wert FROM F1_Konstanten WHERE Kennung = 'PRJSCHALTER' AND Nummer = 102"));
				Assert.Equal(@"C:\GalleLin Daten",db.Scalar("SELECT Wert FROM F1_Konstanten WHERE Kennung = 'PFADNAMEN' AND Nummer = 99"));
				// Unquoted names are stored in lower case in information_schema, hence
				// 'f1_aktivitaeten' and 'bemerkung'. "NO" means the column ends up NOT NULL.
				Assert.Equal("NO",db.Scalar("SELECT is_nullable FROM information_schema.columns WHERE table_name = 'f1_aktivitaeten' AND column_name = 'bemerkung'"));
			}
		}

		[Fact]
		public void DatenbankUpdateSichertUndLegtSchemaMitVersionBenutzernUndFirmaAn()
		{
			using(TestDatenbank db=new TestDatenbank(false))
			{
				// The update starts from a database at major version 0.
				Assert.Equal(0,db.MasterDaten.Version.Major);
				new DAL.DatabaseUpdate.DatabaseUpdate(db.Connection.CurrentDatabase,db.MasterDaten,TestDatenbank.Programm).PerformUpdate();

				// The update is expected to write a backup named after the database, matching
				// <name>_*.sql, into Datensicherung under the base directory.
				Assert.NotEmpty(System.IO.Directory.GetFiles(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Datensicherung"),db.Name+"_*.sql"));

				Assert.Equal(TestDatenbank.Programm.Version.Minor,db.MasterDaten.Version.Minor);
				Assert.Equal(TestDatenbank.Programm.Version.Build,db.MasterDaten.Version.Build);
				Assert.Equal(new string[] {"Administrator","Benutzer"},Array.ConvertAll(db.MasterDaten.Benutzer,b => b.Benutzername));
				FirmaItemView firma=Assert.Single(db.MasterDaten.Firmen);
				// Tabellennamen built from the single company row replaces $KONSTANTEN$ with that
				// company's constants table.
				Assert.Equal(" ",db.Scalar(new Tabellennamen(firma.TabellenPräfix,firma.Adresstabelle,firma.Artikeltabelle,firma.Konstantentabelle,firma.Textbausteintabelle)
					.ReplaceTablenames("SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PRJSCHALTER' AND Nummer = 0")));
			}
		}

		/// <summary>
		/// GALLELIN.config zeigt auf die Testdatenbank
		/// </summary>
		private static void Konfiguration(TestDatenbank db)
		{
			// These are static settings, so they remain set for any test that runs later in the
			// same process.
			ConfigurationSettings.ConfigFileName="GALLELIN.config";
			ConfigurationSettings.CryptoKey="CONFIG_CRYPTO_KEY_PLACEHOLDER";
			ConfigurationSettings.AppSettings.XmlRoot="configuration/appSettings";
			ConfigurationSettings.AppSettings["Servername"]=db.Info.Server;
			ConfigurationSettings.AppSettings["Benutzername"]=db.Info.LoginInfo.LoginName;
			ConfigurationSettings.AppSettings["Passwort"]=db.Info.LoginInfo.Password;
		}

		[Fact]
		public void VersionspruefungWeistNeuereDatenbankAb()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				// Major version 99 makes the database newer than the program, so startup must
				// refuse it.
				db.Connection.ExecuteSQLQuery("UPDATE Version SET Major = 99");
				Konfiguration(db);

				Programm p=new Programm();
				int rc=-1;
				string meldungen=TestDatenbank.Meldungen(() => rc=p.Start());
				// der Start trägt den Fehlerdialog ein; spätere Tests erwarten die Fehler ohne ihn
				DBAL.ServerErrorProcessingBase.ServerError=null;

				// A return code of 0 and no MainFunction call show that startup stopped at the
				// version check.
				Assert.Equal(0,rc);
				Assert.Contains("Datenbankfehler",meldungen);
				Assert.Equal(0,p.Anmeldungen);
			}
		}

		[Fact]
		public void AbbrechenDerAnmeldungNachDemAbmeldenBeendetDenStart()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				// die Version des Programms ist die des Testläufers
				Version v=Assembly.GetEntryAssembly().GetName().Version;
				// Setting the stored version to the entry assembly's version lets startup pass the
				// version check.
				db.Connection.ExecuteSQLQuery("UPDATE Version SET Major = "+v.Major+", Minor = "+v.Minor+", Build = "+v.Build);
				Konfiguration(db);

				Programm p=new Programm();
				p.Abmeldungen=1;
				int dialoge=0;
				int rc=-1;
				// der erste LoginDialog meldet an, der zweite bricht ab; ein dritter meldet wieder an, damit der Start auch mit dem Fehler endet
				Timer timer=new Timer();
				timer.Interval=200;
				timer.Tick+=delegate
				{
					foreach(Form f in Application.OpenForms)
						if(f is ApplicationBase.LoginDialog && f.Visible)
						{
							if(++dialoge==2)
								f.Close();
							else
								typeof(ApplicationBase.LoginDialog).GetMethod("LinkLabelLogin_LinkClicked",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(f,new object[] {null,null});
							break;
						}
				};
				timer.Start();
				try
				{
					rc=p.Start();
				}
				finally
				{
					timer.Stop();
					DBAL.ServerErrorProcessingBase.ServerError=null;
				}

				Assert.Equal(0,rc);
				Assert.Equal(2,dialoge);
				// There must be exactly one login: MainFunction returned 1 once, and the closed
				// second dialog ended the start with 0.
				Assert.Equal(1,p.Anmeldungen);
			}
		}

		[Fact]
		public void LoginDialogNimmtDasRichtigePasswortUndWeistEinFalschesAb()
		{
			// The user exists only in memory, with name and password, so no database is needed.
			BenutzerItemView benutzer=new BenutzerItemView(Guid.NewGuid(),"Benutzer","geheim");
			Assert.Null(Anmelden(benutzer,"falsch"));
			Assert.Same(benutzer,Anmelden(benutzer,"geheim"));
		}

		private static BenutzerItemView Anmelden(BenutzerItemView Benutzer, string Passwort)
		{
			ApplicationBase.LoginDialog ld=new ApplicationBase.LoginDialog(new BenutzerItemView[] {Benutzer},false);
			ld.Controls.Find("TextBoxPassword",false)[0].Text=Passwort;
			string meldungen=TestDatenbank.Meldungen(() =>
				typeof(ApplicationBase.LoginDialog).GetMethod("LinkLabelLogin_LinkClicked",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(ld,new object[] {null,null}));
			// A failed login must leave BenutzerItemView null and show a message containing
			// "Fehler"; a successful one must do neither.
			Assert.Equal(ld.BenutzerItemView==null,meldungen.Contains("Fehler"));
			return ld.BenutzerItemView;
		}
	}
}
