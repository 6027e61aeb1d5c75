/*
 * Loads one configuration row by Kennung and Nummer into the shared fields, or starts a new one
 * from a template. It writes the row back through the insert, update and delete overrides. Kennung
 * is stored as text via KennungText, so an enum alias is written under the name it resolves to.
 * Items built on this one through KonfigurationItem(Item) share its fields, so their changes go
 * out when this object saves.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Eine Konfiguration der Firma (Kennung + Nummer) zum Lesen und Ändern
	/// </summary>
	public class Konfiguration : KonfigurationItem
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public Konfiguration(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		public void Refresh(KonfigurationKennung Kennung)
		{
			Refresh(Kennung,0);
		}

		/// <summary>
		/// Lädt die Konfiguration; leer (Empty), wenn es sie nicht gibt
		/// </summary>
		public void Refresh(KonfigurationKennung Kennung, int Nummer)
		{
			// Clearing first means a missing row leaves the object empty instead of still holding
			// the previously loaded values.
			Clear();
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $KONFIGURATION$ WHERE Kennung = @Kennung AND Nummer = @Nummer");
			cmd.Parameters.Add(new SqlParameter("@Kennung",KennungText(Kennung)));
			cmd.Parameters.Add(new SqlParameter("@Nummer",Nummer));
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					_Felder.ID=r.GetGuid(0);
					// Kennung is taken from the argument, not parsed back from column 1.
					_Felder.Kennung=Kennung;
					_Felder.Nummer=r.GetInt32(2);
					_Felder.Bezeichnung=r.GetString(3);
					_Felder.Wert=r.IsDBNull(4) ? "" : r.GetString(4);
					Zustand=DALItemState.Unchanged;
				}
		}

		/// <summary>
		/// Beginnt eine neue Konfiguration mit Kennung, Bezeichnung und Wert der Vorlage
		/// </summary>
		public void New(KonfigurationItemView Vorlage, int Nummer)
		{
			Clear();
			// A fresh ID is generated, so saving inserts a new row even when the template is a
			// view of an existing one.
			_Felder.ID=Guid.NewGuid();
			_Felder.Kennung=Vorlage.Kennung;
			_Felder.Nummer=Nummer;
			_Felder.Bezeichnung=Vorlage.Bezeichnung;
			_Felder.Wert=Vorlage.Wert;
			Zustand=DALItemState.New;
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $KONFIGURATION$ (ID, Kennung, Nummer, Bezeichnung, Wert) VALUES (@ID, @Kennung, @Nummer, @Bezeichnung, @Wert)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $KONFIGURATION$ SET Kennung = @Kennung, Nummer = @Nummer, Bezeichnung = @Bezeichnung, Wert = @Wert WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $KONFIGURATION$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_Felder.ID));
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Shared by insert and update, which both use these five parameter names.
		/// </summary>
		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_Felder.ID));
			cmd.Parameters.Add(new SqlParameter("@Kennung",KennungText(_Felder.Kennung)));
			cmd.Parameters.Add(new SqlParameter("@Nummer",_Felder.Nummer));
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Felder.Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Wert",_Felder.Wert));
		}
	}
}
