/*
 * Loads, creates, copies and stores one row of $TEXTBAUSTEINE$, using the fields kept in
 * TextbausteineItem. Refresh reads the row by ID and resolves its four constant columns into
 * KonstantenItemView objects through KonstanteLesen. New and Copy give the item a fresh Guid and
 * the New state. InsertRow, UpdateRow and DeleteRow override DALItem's row hooks; insert and
 * update share one parameter set built by Parameter.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Ein Textbaustein zum Bearbeiten: laden (Refresh), neu, kopieren, speichern, löschen
	/// </summary>
	public class Textbausteine : TextbausteineItem
	{
		/// <summary>
		/// Connection and table names are taken from the company master data once and used by every
		/// command.
		/// </summary>
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public Textbausteine(FirmenStammdaten FirmenStammdaten)
		{
			_Connection=FirmenStammdaten.Database.ServerConnection;
			_Tabellennamen=FirmenStammdaten.Tabellennamen;
		}

		/// <summary>
		/// Lädt den Textbaustein mit der ID; leer, wenn es ihn nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			// Clearing first means an unknown ID leaves an empty item; the early return then skips
			// setting Zustand.
			Clear();
			// The four constant IDs are buffered and resolved only after the reader is disposed,
			// because KonstanteLesen runs its own query on the same connection.
			object[] konstanten=new object[4];
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT ID, Kennung, Nummer, Bezeichnung, Text, Erlöskonto, Warengruppe, Umsatzsteuerschlüssel, Mengeneinheit FROM $TEXTBAUSTEINE$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return;
				_ID=r.GetGuid(0);
				_Kennung=r.GetString(1);
				_Nummer=r.GetInt32(2);
				// Bezeichnung and Text may be NULL in the table and become "".
				_Bezeichnung=r.IsDBNull(3) ? "" : r.GetString(3);
				_Text=r.IsDBNull(4) ? "" : r.GetString(4);
				// Columns 5 to 8 go to konstanten[0..3] in the order Erlöskonto, Warengruppe,
				// Umsatzsteuerschlüssel, Mengeneinheit, matching the assignments below.
				for(int i=0;i<4;i++)
					konstanten[i]=r.GetValue(5+i);
			}
			_Erlöskonto=KonstanteLesen(konstanten[0]);
			_Warengruppe=KonstanteLesen(konstanten[1]);
			_Umsatzsteuerschlüssel=KonstanteLesen(konstanten[2]);
			_Mengeneinheit=KonstanteLesen(konstanten[3]);
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Beginnt einen neuen Textbaustein mit den Standardwerten der Firma
		/// </summary>
		public void New(Standardwerte Standardwerte)
		{
			// Kennung, Nummer, Bezeichnung and Text keep their cleared values; only the ID and the
			// four constants, taken from the company's Standardwerte by KonstantenKennung, are
			// set.
			Clear();
			_ID=Guid.NewGuid();
			_Erlöskonto=Standardwerte[KonstantenKennung.Erlöskonto];
			_Warengruppe=Standardwerte[KonstantenKennung.Warengruppe];
			_Umsatzsteuerschlüssel=Standardwerte[KonstantenKennung.Umsatzsteuerschlüssel];
			_Mengeneinheit=Standardwerte[KonstantenKennung.Mengeneinheit];
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Macht aus dem aktuellen Textbaustein einen neuen mit denselben Werten
		/// </summary>
		public void Copy()
		{
			// An empty item is left untouched; otherwise every field value is kept and only the ID
			// and state change.
			if(Empty)
				return;
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		protected override void InsertRow()
		{
			// Parameter names must match the placeholders in the SQL; Parameter adds all nine.
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $TEXTBAUSTEINE$ (ID, Kennung, Nummer, Bezeichnung, Text, Erlöskonto, Warengruppe, Umsatzsteuerschlüssel, Mengeneinheit) "+
				"VALUES (@ID, @Kennung, @Nummer, @Bezeichnung, @Text, @Erlöskonto, @Warengruppe, @Umsatzsteuerschlüssel, @Mengeneinheit)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $TEXTBAUSTEINE$ SET Kennung = @Kennung, Nummer = @Nummer, Bezeichnung = @Bezeichnung, Text = @Text, "+
				"Erlöskonto = @Erlöskonto, Warengruppe = @Warengruppe, Umsatzsteuerschlüssel = @Umsatzsteuerschlüssel, Mengeneinheit = @Mengeneinheit WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			// Deletion needs only the ID.
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $TEXTBAUSTEINE$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Kennung",_Kennung));
			cmd.Parameters.Add(new SqlParameter("@Nummer",_Nummer));
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Text",_Text));
			KonstantenParameter(cmd,"@Erlöskonto",_Erlöskonto);
			KonstantenParameter(cmd,"@Warengruppe",_Warengruppe);
			KonstantenParameter(cmd,"@Umsatzsteuerschlüssel",_Umsatzsteuerschlüssel);
			KonstantenParameter(cmd,"@Mengeneinheit",_Mengeneinheit);
		}

		/// <summary>
		/// ID der Konstante, NULL ohne Konstante
		/// </summary>
		private static void KonstantenParameter(SqlCommand cmd, string Name, KonstantenItemView Konstante)
		{
			// Typed as UniqueIdentifier; when Konstante is null, Value is left unset.
			SqlParameter p=new SqlParameter(Name,SqlDbType.UniqueIdentifier);
			if(Konstante!=null)
				p.Value=Konstante.ID;
			cmd.Parameters.Add(p);
		}

		/// <summary>
		/// Die Konstante mit der ID aus der Spalte; null bei NULL oder wenn es sie nicht mehr gibt
		/// </summary>
		private KonstantenItemView KonstanteLesen(object ID)
		{
			// Each non-NULL ID costs one query through a new Konstante, so Refresh runs up to four
			// extra queries; a constant that no longer exists leaves k empty and yields null.
			if(ID is DBNull)
				return null;
			DAL.Konstante.Konstante k=new DAL.Konstante.Konstante(_Connection,_Tabellennamen);
			k.Refresh((Guid)ID);
			return k.Empty ? null : new KonstantenItemView(k);
		}
	}
}
