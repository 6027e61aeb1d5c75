using System;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Rechnungsanschriften.DBAL
{
	/// <summary>
	/// Liest die UID-Nummer eines Kontakts aus seinen Kundenzusatzdaten
	/// </summary>
	public class GetUIDNummerCommand
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public GetUIDNummerCommand(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		/// <summary>
		/// UID-Nummer des Kontakts; "" ohne Kundenzusatzdaten
		/// </summary>
		public string GetUIDNummer(Guid Kontakt)
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT UID_NR FROM $KUNDENZUSATZDATEN$ WHERE Kontakt = @Kontakt");
			cmd.Parameters.Add(new SqlParameter("@Kontakt",Kontakt));
			object uid=cmd.ExecuteScalar();
			return uid==null || uid==DBNull.Value ? "" : (string)uid;
		}
	}
}
