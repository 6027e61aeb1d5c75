using System;
using System.IO;
using System.Reflection;
using System.Text;
using DBAL;
using DAL.Common;
using DAL.Masterdaten;

namespace DAL.DatabaseUpdate
{
	/// <summary>
	/// Legt das Schema an und bringt es auf die Version des Programms: die Skripte unter Sql/
	/// (Master.sql einmal, Firma.sql für jede Firma) laufen wiederholbar und ergänzen, was fehlt.
	/// </summary>
	public class DatabaseUpdate
	{
		private Database _Database;
		private MasterDaten _MasterDaten;
		private Version _Programmversion;

		public DatabaseUpdate(Database Database, MasterDaten MasterDaten, AssemblyName AssemblyName)
		{
			_Database=Database;
			_MasterDaten=MasterDaten;
			_Programmversion=AssemblyName.Version;
		}

		/// <summary>
		/// Sichert die Datenbank und führt dann das Update durch
		/// </summary>
		public void PerformUpdate()
		{
			PerformUpdate(true);
		}

		public void PerformUpdate(bool Datensicherung)
		{
			if(Datensicherung)
			{
				string verzeichnis=Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Datensicherung");
				Directory.CreateDirectory(verzeichnis);
				_Database.Sichern(Path.Combine(verzeichnis,_Database.Name+"_"+DateTime.Now.ToString("yyyyMMdd_HHmmss")+".sql"));
			}

			_Database.ServerConnection.ExecuteSQLQuery(Skript("Master.sql"));
			_MasterDaten.Clear();
			foreach(FirmaItemView f in _MasterDaten.Firmen)
			{
				Tabellennamen tn=new Tabellennamen(f.TabellenPräfix,f.Adresstabelle,f.Artikeltabelle,f.Konstantentabelle,f.Textbausteintabelle);
				_Database.ServerConnection.ExecuteSQLQuery(tn.ReplaceTablenames(Skript("Firma.sql")));
			}
			PerformVersionUpdate(null);
		}

		/// <summary>
		/// Trägt die Version des Programms als Version der Datenbank ein
		/// </summary>
		public void PerformVersionUpdate(object sender)
		{
			_Database.ServerConnection.ExecuteSQLQuery("DELETE FROM Version; INSERT INTO Version (Major, Minor, Build, Datum) VALUES ("+
				_Programmversion.Major+", "+_Programmversion.Minor+", "+_Programmversion.Build+", CURRENT_DATE)");
			_MasterDaten.Clear();
		}

		private static string Skript(string Name)
		{
			using(StreamReader reader=new StreamReader(typeof(DatabaseUpdate).Assembly.GetManifestResourceStream("DAL.DatabaseUpdate.Sql."+Name),Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
