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
			ServerConnectionInfo info=_ServerConnection.Info;
			ProcessStartInfo psi=new ProcessStartInfo("pg_dump",
				"-h \""+info.Host+"\" -p "+info.Port+" -U \""+info.LoginInfo.LoginName+"\" -f \""+Datei+"\" \""+Name+"\"");
			psi.UseShellExecute=false;
			psi.RedirectStandardError=true;
			psi.EnvironmentVariables["PGPASSWORD"]=info.LoginInfo.Password;
			using(Process p=Process.Start(psi))
			{
				string fehler=p.StandardError.ReadToEnd();
				p.WaitForExit();
				if(p.ExitCode!=0)
					throw new Exception("Die Datensicherung ist fehlgeschlagen: "+fehler);
			}
		}
	}
}
