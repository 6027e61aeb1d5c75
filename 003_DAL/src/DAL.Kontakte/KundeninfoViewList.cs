/*
 * Loads every $KUNDENINFO$ line of one customer, matched on the column Kontakt, in the order the
 * query sorts them.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Die Rechnungspositionen eines Kunden, die neueste Rechnung zuerst
	/// </summary>
	public class KundeninfoViewList : DALItemViewList
	{
		public KundeninfoViewList(ServerConnection Connection, Tabellennamen Tabellennamen, KontakteItemView Kunde)
		{
			// Invoices on the same date are ordered by descending number; lines within an invoice
			// are ordered by ascending Positionsnummer.
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT "+KundeninfoItemView.Spalten+" FROM $KUNDENINFO$ WHERE Kontakt = @Kontakt"+
				" ORDER BY Rechnungsdatum DESC, Rechnungsnummer DESC, Positionsnummer");
			// Only Kunde.ID takes part in the query; the other fields of the view are not used.
			cmd.Parameters.Add(new SqlParameter("@Kontakt",Kunde.ID));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new KundeninfoItemView(r));
		}
	}
}
