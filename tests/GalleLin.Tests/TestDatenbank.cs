using System;
using System.Reflection;
using System.Windows.Forms;
using DBAL;
using DAL.Masterdaten;
using Npgsql;

namespace GalleLin.Tests
{
	/// <summary>
	/// Eine eigene, leere Datenbank je Test auf dem Server aus GALLELIN_TEST_SERVER,
	/// auf Wunsch mit dem Schema des Programms (DatabaseUpdate).
	/// </summary>
	public class TestDatenbank : IDisposable
	{
		/// <summary>
		/// Without the environment variables, a local server and these login values are used.
		/// </summary>
		public static readonly string Server=Environment.GetEnvironmentVariable("GALLELIN_TEST_SERVER") ?? "127.0.0.1:5432";
		public static readonly string User=Environment.GetEnvironmentVariable("GALLELIN_TEST_USER") ?? "gallelin";
		public static readonly string Password=Environment.GetEnvironmentVariable("GALLELIN_TEST_PASSWORD") ?? "gallelin";
		public static readonly AssemblyName Programm=typeof(ApplicationBase.ApplicationBase).Assembly.GetName();

		/// <summary>
		/// Twelve lower-case hex characters. Unquoted, the name is used by PostgreSQL as it stands
		/// in CREATE and DROP.
		/// </summary>
		public readonly string Name="gallelin_test_"+Guid.NewGuid().ToString("N").Substring(0,12);
		public readonly ServerConnection Connection=new ServerConnection();
		public readonly MasterDaten MasterDaten;

		public TestDatenbank(bool MitSchema)
		{
			// ApplicationBase (StartTests) trägt den Fehlerdialog ein; die Tests erwarten Serverfehler als Ausnahme
			ServerErrorProcessingBase.ServerError=null;
			// Created through the postgres database, since the new database does not exist yet.
			Admin("CREATE DATABASE "+Name);
			Connection.Info=Info;
			Connection.Open();
			MasterDaten=new MasterDaten(Connection.CurrentDatabase);
			// The false argument is used here, while the update test calls PerformUpdate() and
			// expects a backup file.
			if(MitSchema)
				new DAL.DatabaseUpdate.DatabaseUpdate(Connection.CurrentDatabase,MasterDaten,Programm).PerformUpdate(false);
		}

		public ServerConnectionInfo Info
		{
			get { return new ServerConnectionInfo(Server+"/"+Name,new LoginInfo(User,Password)); }
		}

		/// <summary>
		/// Die Daten der ersten Firma für den Benutzer, wie das Hauptfenster sie anlegt
		/// </summary>
		public DAL.Firmendaten.FirmenDaten Firma(string Benutzername)
		{
			// Needs a database created with schema, so that at least one firm exists.
			FirmaItemView f=MasterDaten.Firmen[0];
			DAL.Common.Tabellennamen tn=new DAL.Common.Tabellennamen(f.TabellenPräfix,f.Adresstabelle,f.Artikeltabelle,f.Konstantentabelle,f.Textbausteintabelle);
			return new DAL.Firmendaten.FirmenDaten(Connection.CurrentDatabase,f,tn,MasterDaten,Benutzername);
		}

		/// <summary>
		/// Zeigt den Bildschirm in einem Fenster (OnCreateControl läuft dabei)
		/// </summary>
		public static Form Zeigen(DAL.Common.Forms.ControlBase Bildschirm)
		{
			Form f=new Form();
			Bildschirm.Dock=DockStyle.Fill;
			f.Controls.Add(Bildschirm);
			f.Show();
			// Lets the pending creation and load events run before the caller reads or sets
			// fields.
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Ein Feld (Steuerelement) des Bildschirms
		/// </summary>
		public static T Feld<T>(object Bildschirm, string Name)
		{
			// Finds only fields of the runtime type, not private ones declared in a base class. An
			// unknown name throws.
			return (T)Bildschirm.GetType().GetField(Name,BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance).GetValue(Bildschirm);
		}

		public object Scalar(string Query)
		{
			return Connection.ExecuteScalar(Query);
		}

		public void Dispose()
		{
			Connection.Close();
			// Pooled connections would otherwise keep the database in use. WITH (FORCE) also ends
			// any remaining sessions.
			NpgsqlConnection.ClearAllPools();
			Admin("DROP DATABASE IF EXISTS "+Name+" WITH (FORCE)");
		}

		private static void Admin(string Query)
		{
			ServerConnection admin=new ServerConnection();
			admin.Info=new ServerConnectionInfo(Server+"/postgres",new LoginInfo(User,Password));
			admin.Open();
			admin.ExecuteSQLQuery(Query);
		}

		/// <summary>
		/// Schließt jede Meldung (MessageBox oder Dialog), die während Aktion aufgeht, und gibt ihre Texte zurück.
		/// </summary>
		public static string Meldungen(Action Aktion)
		{
			string texte="";
			// A Windows Forms timer ticks on the UI thread, so it also fires while a modal
			// dialog's message loop runs inside Aktion.
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
						foreach(Control c in f.Controls)
							texte+=c.Text+"\n";
						texte+=f.Text+"\n";
						f.Close();
						// One dialog per tick; any further dialog is handled by the next tick.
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
			return texte;
		}
	}
}
