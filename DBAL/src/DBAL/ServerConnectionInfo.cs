using System;
using Npgsql;

namespace DBAL
{
	/// <summary>
	/// Beschreibt den Datenbankserver: "Rechner[:Port][/Datenbank]" und die Anmeldedaten.
	/// Ohne Angabe gelten Port 5432 und die Datenbank "gallelin".
	/// </summary>
	public class ServerConnectionInfo
	{
		public const string StandardDatenbank="gallelin";

		public string Server;
		public LoginInfo LoginInfo;

		public ServerConnectionInfo(string Server, LoginInfo LoginInfo)
		{
			this.Server=Server;
			this.LoginInfo=LoginInfo;
		}

		/// <summary>
		/// Name der Datenbank auf dem Server
		/// </summary>
		public string DatabaseName
		{
			get
			{
				int slash=(Server==null) ? -1 : Server.IndexOf('/');
				return (slash<0 || slash==Server.Length-1) ? StandardDatenbank : Server.Substring(slash+1);
			}
		}

		/// <summary>
		/// Rechnername des Servers
		/// </summary>
		public string Host
		{
			get
			{
				string host=Server==null ? "" : Server.Split('/')[0];
				return host.IndexOf(':')<0 ? host : host.Substring(0,host.IndexOf(':'));
			}
		}

		public int Port
		{
			get
			{
				string host=Server==null ? "" : Server.Split('/')[0];
				return host.IndexOf(':')<0 ? 5432 : int.Parse(host.Substring(host.IndexOf(':')+1));
			}
		}

		internal string ConnectionString
		{
			get
			{
				NpgsqlConnectionStringBuilder csb=new NpgsqlConnectionStringBuilder();
				csb.Host=Host;
				csb.Port=Port;
				csb.Database=DatabaseName;
				csb.Username=LoginInfo.LoginName;
				csb.Password=LoginInfo.Password;
				return csb.ConnectionString;
			}
		}
	}
}
