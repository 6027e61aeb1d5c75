/*
 * Writes the rows of the DataSet table "Preislisten" back to $PREISLISTEN$, one SQL statement for
 * each changed row. Update builds INSERT, UPDATE or DELETE text from the table's current columns,
 * and Command binds @ID plus one parameter per column from the row. After the loop all changes of
 * the table are accepted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Liest Zeilen von $PREISLISTEN$ (SelectCommand setzt der Aufrufer) in die Tabelle
	/// "Preislisten" eines DataSet und schreibt neue, geänderte und gelöschte Zeilen zurück.
	/// </summary>
	public class PreislisteDataAdapter : DataAdapterBase
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public PreislisteDataAdapter(ServerConnection Connection, Tabellennamen Tabellennamen) : base(Connection)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			// The "Table" mapping routes a fill of the base adapter into "Preislisten", the table
			// that Update reads back.
			_DbDataAdapter.TableMappings.Add("Table","Preislisten");
		}

		public void Update(DataSet DataSet)
		{
			DataTable tabelle=DataSet.Tables["Preislisten"];
			foreach(DataRow zeile in tabelle.Rows)
			{
				// Every column except ID, in any case, becomes a parameter of the same name. For
				// example, columns ID, Name and Preis give "INSERT INTO $PREISLISTEN$ (ID, Name,
				// Preis) VALUES (@ID, @Name, @Preis)".
				List<string> spalten=new List<string>();
				foreach(DataColumn spalte in tabelle.Columns)
					if(spalte.ColumnName.ToUpper()!="ID")
						spalten.Add(spalte.ColumnName);
				SqlCommand cmd;
				switch(zeile.RowState)
				{
					case DataRowState.Added:
						cmd=Command("INSERT INTO $PREISLISTEN$ (ID, "+string.Join(", ",spalten.ToArray())+") VALUES (@ID, @"+string.Join(", @",spalten.ToArray())+")",zeile,spalten);
						break;
					case DataRowState.Modified:
						cmd=Command("UPDATE $PREISLISTEN$ SET "+string.Join(", ",spalten.ConvertAll(delegate(string s) { return s+" = @"+s; }).ToArray())+" WHERE ID = @ID",zeile,spalten);
						break;
					case DataRowState.Deleted:
						cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $PREISLISTEN$ WHERE ID = @ID");
						// A deleted row only exposes its Original version, so reading the current
						// ID here would throw.
						cmd.Parameters.Add(new SqlParameter("@ID",zeile["ID",DataRowVersion.Original]));
						break;
					default:
						// Unchanged rows produce no statement.
						continue;
				}
				cmd.ExecuteNonQuery();
			}
			// This is reached only if every command succeeded. If one throws, the row states stay
			// as they were, and no row is marked as saved.
			tabelle.AcceptChanges();
		}

		private SqlCommand Command(string Query, DataRow Zeile, List<string> Spalten)
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,Query);
			cmd.Parameters.Add(new SqlParameter("@ID",Zeile["ID"]));
			foreach(string spalte in Spalten)
				cmd.Parameters.Add(new SqlParameter("@"+spalte,Zeile[spalte]));
			return cmd;
		}
	}
}
