/*
 * Runs T-SQL text against PostgreSQL, each call on its own connection opened through the
 * ServerConnection set in Connection. Every Execute method goes through Prepare and then Create.
 * Prepare first runs each SET @name = expr as a separate SELECT and stores the result in that
 * parameter, then translates the remaining statements. Create binds the input parameters and the
 * timeout. Failures are reported to ServerErrorProcessingBase and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// SQL-Kommando des Programms. Der Text ist T-SQL; er wird beim Ausführen mit TSql in
	/// PostgreSQL umgeschrieben. "SET @Name = (…)" füllt den gleichnamigen Ausgabeparameter.
	/// </summary>
	public class SqlCommand
	{
		/// <summary>
		/// Cheap pre-check so batches without assignments skip statement splitting.
		/// </summary>
		private static readonly Regex AnyAssignment=new Regex(@"(^|\s)SET\s+@\w+\s*=",RegexOptions.IgnoreCase);

		private IDbConnection _Connection;
		private string _CommandText="";
		private int _CommandTimeout=30;
		private SqlParameterCollection _Parameters=new SqlParameterCollection();

		public IDbConnection Connection
		{
			get { return _Connection; }
			set { _Connection=value; }
		}

		public string CommandText
		{
			get { return _CommandText; }
			set { _CommandText=value; }
		}

		public int CommandTimeout
		{
			get { return _CommandTimeout; }
			set { _CommandTimeout=value; }
		}

		public SqlParameterCollection Parameters
		{
			get { return _Parameters; }
		}

		public int ExecuteNonQuery()
		{
			try
			{
				using(NpgsqlConnection c=Server.NewConnection())
				using(NpgsqlCommand cmd=Create(c,Prepare(c)))
					return cmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				ServerErrorProcessingBase.Report(e);
				throw;
			}
		}

		/// <summary>
		/// Der Reader schließt beim Close auch seine Verbindung.
		/// </summary>
		public IDataReader ExecuteReader()
		{
			// Declared outside the try so the catch can dispose it; on success the reader owns it
			// through CloseConnection.
			NpgsqlConnection c=null;
			try
			{
				c=Server.NewConnection();
				return Create(c,Prepare(c)).ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch(Exception e)
			{
				if(c!=null)
					c.Dispose();
				ServerErrorProcessingBase.Report(e);
				throw;
			}
		}

		/// <summary>
		/// Erster Wert des Ergebnisses, null für NULL oder keine Zeile
		/// </summary>
		public object ExecuteScalar()
		{
			try
			{
				using(NpgsqlConnection c=Server.NewConnection())
				using(NpgsqlCommand cmd=Create(c,Prepare(c)))
				{
					object result=cmd.ExecuteScalar();
					// Maps DBNull to null, so NULL and an empty result look the same to callers.
					return result==DBNull.Value ? null : result;
				}
			}
			catch(Exception e)
			{
				ServerErrorProcessingBase.Report(e);
				throw;
			}
		}

		private ServerConnection Server
		{
			get
			{
				// Any other IDbConnection, or none, cannot supply pooled Npgsql connections.
				ServerConnection server=_Connection as ServerConnection;
				if(server==null)
					throw new InvalidOperationException("SqlCommand braucht eine DBAL.ServerConnection.");
				return server;
			}
		}

		/// <summary>
		/// Führt die Zuweisungen an Ausgabeparameter aus und gibt den Rest des Stapels in PostgreSQL zurück.
		/// </summary>
		private string Prepare(NpgsqlConnection c)
		{
			if(!AnyAssignment.IsMatch(_CommandText))
				return global::DBAL.TSql.ToPostgreSql(_CommandText);

			List<string> rest=new List<string>();
			foreach(string statement in global::DBAL.TSql.Statements(_CommandText))
			{
				Match m=global::DBAL.TSql.Assignment.Match(statement);
				if(!m.Success)
				{
					rest.Add(global::DBAL.TSql.ToPostgreSql(statement));
					continue;
				}
				// Example: "SET @n = (SELECT COUNT(*) FROM t)" runs as "SELECT (SELECT COUNT(*)
				// FROM t)", and the scalar goes to parameter "n" before the remaining statements
				// execute.
				using(NpgsqlCommand cmd=Create(c,"SELECT "+global::DBAL.TSql.ToPostgreSql(m.Groups["expr"].Value)))
					_Parameters[m.Groups["name"].Value].Value=cmd.ExecuteScalar();
			}
			// A batch made only of assignments still needs valid SQL to execute; this query
			// returns no rows.
			if(rest.Count==0)
				return "SELECT NULL WHERE FALSE";
			return string.Join(";\n",rest.ToArray());
		}

		private NpgsqlCommand Create(NpgsqlConnection c, string sql)
		{
			NpgsqlCommand cmd=new NpgsqlCommand(sql,c);
			cmd.CommandTimeout=_CommandTimeout;
			// Output-only parameters are not sent, because assignments fill them.
			foreach(SqlParameter p in _Parameters)
				if(p.Direction==ParameterDirection.Input || p.Direction==ParameterDirection.InputOutput)
					cmd.Parameters.Add(p.ToNpgsqlParameter());
			return cmd;
		}
	}
}
