/*
 * Reads every permission row into BerechtigungenItemView entries, sorted by user name, as soon as
 * the list is constructed.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Alle Berechtigungen der Firma nach Benutzername
	/// </summary>
	public class BerechtigungenViewList : DALItemViewList
	{
		public BerechtigungenViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			// MIN picks a single label when several BENUTZERROLLE constants share the role value,
			// and gives NULL when none matches; the view then shows the role itself. The LEFT JOIN
			// keeps users who have no address.
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT b.ID, b.Benutzername, b.Benutzerrolle, "+
				"(SELECT MIN(k.Bezeichnung) FROM $KONSTANTEN$ k WHERE k.Kennung = 'BENUTZERROLLE' AND k.Wert = b.Benutzerrolle), a.Zuname, a.Vorname "+
				"FROM $BERECHTIGUNGEN$ b LEFT JOIN $ADRESSEN$ a ON a.ID = b.Kontakt ORDER BY b.Benutzername");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new BerechtigungenItemView(r));
		}

		public new BerechtigungenItemView this[int Index]
		{
			get { return (BerechtigungenItemView)_Views[Index]; }
		}
	}
}
