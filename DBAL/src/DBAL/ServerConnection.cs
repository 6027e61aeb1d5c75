using System;
using System.Data;
using Npgsql;
using DBAL.SQL.Client;

namespace DBAL
{
	/// <summary>
	/// Verbindung zum Datenbankserver (PostgreSQL). Jedes Kommando holt sich eine eigene
	/// Verbindung aus dem Pool, damit mehrere Reader gleichzeitig offen sein können.
	/// </summary>
	public class ServerConnection : IDbConnection
	{
		private ServerConnectionInfo _Info;
		private Database _CurrentDatabase;
		private ConnectionState _State=ConnectionState.Closed;

		public ServerConnection()
		{
		}

		public ServerConnectionInfo Info
		{
			get { return _Info; }
			set { _Info=value; }
		}

		public Database CurrentDatabase
		{
			get { return _CurrentDatabase; }
		}

		/// <summary>
		/// Meldet sich am Server an; Fehler (Server nicht erreichbar, falsches Passwort,
		/// Datenbank fehlt) werden als Exception weitergegeben.
		/// </summary>
		public void Open()
		{
			try
			{
				using(NpgsqlConnection c=new NpgsqlConnection(_Info.ConnectionString))
					c.Open();
			}
			catch(Exception e)
			{
				ServerErrorProcessingBase.Report(e);
				throw;
			}
			_CurrentDatabase=new Database(this);
			_State=ConnectionState.Open;
		}

		public void Close()
		{
			_State=ConnectionState.Closed;
		}

		/// <summary>
		/// Liefert den ersten Wert des Ergebnisses (null für NULL oder keine Zeile)
		/// </summary>
		public object ExecuteScalar(string Query)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=this;
			cmd.CommandText=Query;
			return cmd.ExecuteScalar();
		}

		public void ExecuteSQLQuery(string Query)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=this;
			cmd.CommandText=Query;
			cmd.ExecuteNonQuery();
		}

		internal NpgsqlConnection NewConnection()
		{
			if(_State!=ConnectionState.Open)
				throw new InvalidOperationException("Es besteht keine Verbindung zum Datenbankserver.");
			NpgsqlConnection c=new NpgsqlConnection(_Info.ConnectionString);
			c.Open();
			return c;
		}

		public ConnectionState State
		{
			get { return _State; }
		}

		string IDbConnection.ConnectionString
		{
			get { return _Info.ConnectionString; }
			set { throw new NotSupportedException(); }
		}

		int IDbConnection.ConnectionTimeout
		{
			get { return 15; }
		}

		string IDbConnection.Database
		{
			get { return _Info.DatabaseName; }
		}

		IDbTransaction IDbConnection.BeginTransaction()
		{
			throw new NotSupportedException();
		}

		IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il)
		{
			throw new NotSupportedException();
		}

		void IDbConnection.ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		IDbCommand IDbConnection.CreateCommand()
		{
			throw new NotSupportedException();
		}

		void IDisposable.Dispose()
		{
			Close();
		}
	}
}
