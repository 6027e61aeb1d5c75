using System;
using System.Diagnostics;

namespace DBAL
{
	/// <summary>
	/// Die Datenbank, an der das Programm über eine ServerConnection arbeitet
	/// </summary>
	public class Database
	{
		private ServerConnection _ServerConnection;

		public Database(ServerConnection ServerConnection)
		{
			_ServerConnection=ServerConnection;
		}

		public ServerConnection ServerConnection
		{
			get { return _ServerConnection; }
		}

		public string Name
		{
			get { return _ServerConnection.Info.DatabaseName; }
		}

		/// <summary>
		/// Schreibt die ganze Datenbank als SQL-Skript in die Datei (mit pg_dump des Servers)
		/// </summary>
		public void Sichern(string Datei)
		{
			Ausführen("pg_dump","-f \""+Datei+"\"","Die Datensicherung ist fehlgeschlagen: ");
		}

		/// <summary>
		/// Ersetzt den Inhalt der Datenbank durch die Sicherung aus der Datei (mit psql des Servers),
		/// in einer Transaktion: schlägt das Einspielen fehl, bleibt die Datenbank, wie sie war.
		/// </summary>
		public void Wiederherstellen(string Datei)
		{
			Ausführen("psql","-1 -q -v ON_ERROR_STOP=1 -c \"DROP SCHEMA public CASCADE\" -c \"CREATE SCHEMA public\" -f \""+Datei+"\"",
				"Die Wiederherstellung ist fehlgeschlagen: ");
			// die Verbindungen im Pool kennen noch die Typen der alten Tabellen
			Npgsql.NpgsqlConnection.ClearAllPools();
		}

		/// <summary>
		/// Startet ein Programm des Servers für diese Datenbank mit den Anmeldedaten der Verbindung
		/// </summary>
		private void Ausführen(string Programm, string Argumente, string Fehlertext)
		{
			ServerConnectionInfo info=_ServerConnection.Info;
			ProcessStartInfo psi=new ProcessStartInfo(Programm,
				"-h \""+info.Host+"\" -p "+info.Port+" -U \""+info.LoginInfo.LoginName+"\" "+Argumente+" \""+Name+"\"");
			psi.UseShellExecute=false;
			psi.RedirectStandardOutput=true;
			psi.RedirectStandardError=true;
			psi.EnvironmentVariables["PGPASSWORD"]=info.LoginInfo.Password;
			using(Process p=Process.Start(psi))
			{
				p.OutputDataReceived+=delegate {};
				p.BeginOutputReadLine();
				string fehler=p.StandardError.ReadToEnd();
				p.WaitForExit();
				if(p.ExitCode!=0)
					throw new Exception(Fehlertext+fehler);
			}
		}
	}
}
