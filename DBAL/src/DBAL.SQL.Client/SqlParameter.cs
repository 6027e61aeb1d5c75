/*
 * Holds a command parameter in SQL Server style (a name with @ and a SqlDbType) and converts it to
 * an Npgsql parameter for PostgreSQL. The @ is stripped and strings are sent untyped. A NULL value
 * takes its PostgreSQL type from SqlDbType so the server can still bind it.
 */
using System;
using System.Data;
using NpgsqlTypes;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// Parameter eines SqlCommand (Name mit "@")
	/// </summary>
	public class SqlParameter
	{
		public string ParameterName;
		/// <summary>
		/// Defaults to DBNull, so the type-only constructor yields a NULL parameter whose type
		/// comes from SqlDbType.
		/// </summary>
		public object Value=DBNull.Value;
		public SqlDbType SqlDbType=SqlDbType.Variant;
		public ParameterDirection Direction=ParameterDirection.Input;

		public SqlParameter(string ParameterName, object Value)
		{
			this.ParameterName=ParameterName;
			// null is stored as DBNull so that the NULL branch in ToNpgsqlParameter catches it.
			this.Value=Value==null ? DBNull.Value : Value;
		}

		public SqlParameter(string ParameterName, SqlDbType SqlDbType)
		{
			this.ParameterName=ParameterName;
			this.SqlDbType=SqlDbType;
		}

		/// <summary>
		/// Every typed overload boxes into the object constructor, so SqlDbType stays Variant;
		/// Npgsql then infers the type from the non-null value.
		/// </summary>
		public SqlParameter(string ParameterName, string Value) : this(ParameterName, (object)Value) {}
		public SqlParameter(string ParameterName, int Value) : this(ParameterName, (object)Value) {}
		public SqlParameter(string ParameterName, double Value) : this(ParameterName, (object)Value) {}
		public SqlParameter(string ParameterName, bool Value) : this(ParameterName, (object)Value) {}
		public SqlParameter(string ParameterName, DateTime Value) : this(ParameterName, (object)Value) {}
		public SqlParameter(string ParameterName, Guid Value) : this(ParameterName, (object)Value) {}

		/// <summary>
		/// Zeichenketten gehen ohne Typ an den Server, damit er sie wie SQL Server in den Typ
		/// der Spalte (uniqueidentifier, int, datetime …) umwandelt.
		/// </summary>
		internal Npgsql.NpgsqlParameter ToNpgsqlParameter()
		{
			// Every leading @ is removed; for example, @ID becomes ID.
			Npgsql.NpgsqlParameter p=new Npgsql.NpgsqlParameter(ParameterName.TrimStart('@'),Value);
			if(Value is string || Value is char)
				p.NpgsqlDbType=NpgsqlDbType.Unknown;
			else if(Value==DBNull.Value)
			{
				// For example, new SqlParameter("@Datum", SqlDbType.DateTime) becomes a Timestamp
				// NULL, while Variant and unlisted types fall back to Unknown.
				switch(SqlDbType)
				{
					case SqlDbType.Int: p.NpgsqlDbType=NpgsqlDbType.Integer; break;
					case SqlDbType.BigInt: p.NpgsqlDbType=NpgsqlDbType.Bigint; break;
					case SqlDbType.Float: p.NpgsqlDbType=NpgsqlDbType.Double; break;
					case SqlDbType.Bit: p.NpgsqlDbType=NpgsqlDbType.Boolean; break;
					case SqlDbType.DateTime: p.NpgsqlDbType=NpgsqlDbType.Timestamp; break;
					case SqlDbType.UniqueIdentifier: p.NpgsqlDbType=NpgsqlDbType.Uuid; break;
					default: p.NpgsqlDbType=NpgsqlDbType.Unknown; break;
				}
			}
			return p;
		}
	}
}
