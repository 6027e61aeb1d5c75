/*
 * Loads, creates and saves one row of $BERECHTIGUNGEN$ with the fields kept by BerechtigungenItem.
 * It uses the connection and table-name mapping given to the constructor. Refresh reads the row
 * together with its address, New assigns a fresh ID, and the insert and update overrides share
 * Parameter for their values.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Kontakte;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Eine Berechtigung zum Bearbeiten (Tabelle $BERECHTIGUNGEN$)
	/// </summary>
	public class Berechtigungen : BerechtigungenItem
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public Berechtigungen(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		public void New()
		{
			Clear();
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Lädt die Berechtigung mit der ID samt Adresse; leer, wenn es sie nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			// Cleared first, so an ID with no matching row leaves an empty item rather than the
			// previous one.
			Clear();
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT b.ID, b.Benutzername, b.Benutzerrolle, "+KontakteItemView.Spalten("a")+" "+
				"FROM $BERECHTIGUNGEN$ b LEFT JOIN $ADRESSEN$ a ON a.ID = b.Kontakt WHERE b.ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					_ID=r.GetGuid(0);
					_Benutzername=r.GetString(1);
					_Benutzerrolle=r.GetString(2);
					// Column 3 is the first column of KontakteItemView.Spalten("a"). It is NULL
					// when the LEFT JOIN finds no address, and Kontakt then stays null.
					_Kontakt=r.IsDBNull(3) ? null : new KontakteItemView(r,3);
					Zustand=DALItemState.Unchanged;
				}
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $BERECHTIGUNGEN$ (ID, Benutzername, Benutzerrolle, Kontakt) VALUES (@ID, @Benutzername, @Benutzerrolle, @Kontakt)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $BERECHTIGUNGEN$ SET Benutzername = @Benutzername, Benutzerrolle = @Benutzerrolle, Kontakt = @Kontakt WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $BERECHTIGUNGEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Benutzername",_Benutzername));
			cmd.Parameters.Add(new SqlParameter("@Benutzerrolle",_Benutzerrolle));
			// Typed as UniqueIdentifier because no value is set when there is no contact, so the
			// type cannot come from the value.
			SqlParameter kontakt=new SqlParameter("@Kontakt",SqlDbType.UniqueIdentifier);
			if(_Kontakt!=null)
				kontakt.Value=_Kontakt.ID;
			cmd.Parameters.Add(kontakt);
		}
	}
}
