using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Konstante
{
	/// <summary>
	/// Eine Konstante zum Bearbeiten: laden (Refresh), neu, kopieren, speichern, löschen
	/// </summary>
	public class Konstante : KonstantenItem
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public Konstante(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		/// <summary>
		/// Lädt die Konstante mit der ID; leer, wenn es sie nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			Clear();
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante FROM $KONSTANTEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					_ID=r.GetGuid(0);
					_Kennung=r.GetString(1);
					_Nummer=r.GetInt32(2);
					_Bezeichnung=r.GetString(3);
					_Wert=r.IsDBNull(4) ? "" : r.GetString(4);
					_Steuerkonstante=r.GetBoolean(5);
					Zustand=DALItemState.Unchanged;
				}
		}

		/// <summary>
		/// Beginnt eine neue, leere Konstante
		/// </summary>
		public void New()
		{
			Clear();
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Macht aus der aktuellen Konstante eine neue mit denselben Werten
		/// </summary>
		public void Copy()
		{
			if(Empty)
				return;
			_ID=Guid.NewGuid();
			_Steuerkonstante=false;
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Löscht die Konstante; Steuerkonstanten bleiben stehen
		/// </summary>
		public override void Delete()
		{
			Delete(false);
		}

		/// <summary>
		/// Löscht die Konstante, mit Auch_Steuerkonstante auch eine Steuerkonstante
		/// </summary>
		public void Delete(bool Auch_Steuerkonstante)
		{
			if(_Steuerkonstante && !Auch_Steuerkonstante)
				return;
			base.Delete();
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $KONSTANTEN$ (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES (@ID, @Kennung, @Nummer, @Bezeichnung, @Wert, @Steuerkonstante)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $KONSTANTEN$ SET Kennung = @Kennung, Nummer = @Nummer, Bezeichnung = @Bezeichnung, Wert = @Wert, Steuerkonstante = @Steuerkonstante WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $KONSTANTEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Kennung",_Kennung));
			cmd.Parameters.Add(new SqlParameter("@Nummer",_Nummer));
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Wert",_Wert));
			cmd.Parameters.Add(new SqlParameter("@Steuerkonstante",_Steuerkonstante));
		}
	}
}
