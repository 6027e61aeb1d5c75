/*
 * Deletes one row of $AKTIVITAETEN$ by its ID. It uses a command built by Tabellennamen.Command on
 * the connection given to the constructor and kept for every call.
 */
using System;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Aktivitäten.DBAL
{
	/// <summary>
	/// Löscht eine Aktivität aus $AKTIVITAETEN$
	/// </summary>
	public class DeleteAktivitätenCommand
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public DeleteAktivitätenCommand(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		public void Delete(Guid ID)
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $AKTIVITAETEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			// The number of affected rows is not checked, so an ID without a row ends without any
			// signal.
			cmd.ExecuteNonQuery();
		}
	}
}
