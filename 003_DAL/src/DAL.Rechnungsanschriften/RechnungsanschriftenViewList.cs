/*
 * Runs the query in the constructor and adds one view per billing address of the customer, sorted
 * by source address number and then surname. The typed indexer casts the base list's entries back
 * to RechnungsanschriftenItemView.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Kontakte;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Die Rechnungsanschriften eines Kunden nach Nummer der Anschrift (ohne Kunden keine)
	/// </summary>
	public class RechnungsanschriftenViewList : DALItemViewList
	{
		public RechnungsanschriftenViewList(ServerConnection Connection, Tabellennamen Tabellennamen, KontakteItemView Kunde)
		{
			// The LEFT JOIN keeps billing addresses without a source address; their an.Nummer is
			// NULL and the view reads it as 0.
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT r.ID, an.Nummer, r.Zuname, r.Vorname, r.Strasse, r.PLZ, r.Ort "+
				"FROM $RECHNUNGSANSCHRIFTEN$ r LEFT JOIN $ADRESSEN$ an ON an.ID = r.AnschriftID WHERE r.KundenID = @Kunde ORDER BY an.Nummer, r.Zuname");
			// A null customer is queried with Guid.Empty instead of reading Kunde.ID.
			cmd.Parameters.Add(new SqlParameter("@Kunde",Kunde==null ? Guid.Empty : Kunde.ID));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new RechnungsanschriftenItemView(r));
		}

		public new RechnungsanschriftenItemView this[int Index]
		{
			get { return (RechnungsanschriftenItemView)_Views[Index]; }
		}
	}
}
