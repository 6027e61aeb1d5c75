/*
 * Loads and saves the single add-on row of an address in a table named by the subclass. Spalten
 * and Arten are parallel arrays that drive both the SELECT in Refresh and the INSERT and UPDATE
 * statements. Values are kept per column name in _Werte: Konstante columns as KonstantenItemView,
 * Kontakt columns as KontakteItemView, and all others as raw reader values. Refresh (or Kopieren)
 * must run before saving, because it supplies _KontaktID and the row ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Kontakte
{
	/// <summary>
	/// Zusatzdaten einer Adresse (eine Zeile je Adresse, Spalte Kontakt = ID der Adresse).
	/// Die abgeleitete Klasse nennt Tabelle und Spalten; die Werte stehen je Spalte in _Werte:
	/// Konstanten als KonstantenItemView, Adressen als KontakteItemView.
	/// </summary>
	public abstract class ZusatzdatenItem : DALItem
	{
		/// <summary>
		/// Decides how a column is converted when it is loaded and when it is saved.
		/// </summary>
		protected enum Art { Text, Zahl, JaNein, Konstante, Kontakt }

		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;
		private string _Tabelle;
		private string[] _Spalten;
		private Art[] _Arten;
		private Guid _ID=Guid.Empty;
		private Guid _KontaktID=Guid.Empty;
		/// <summary>
		/// A missing key means no value, and the getters then return null, "", 0 or false.
		/// </summary>
		private Dictionary<string,object> _Werte=new Dictionary<string,object>();

		/// <summary>
		/// Nach jeder Änderung eines Feldes
		/// </summary>
		public event EventHandler Changed;

		protected ZusatzdatenItem(ServerConnection Connection, Tabellennamen Tabellennamen, string Tabelle, string[] Spalten, Art[] Arten)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			_Tabelle=Tabelle;
			_Spalten=Spalten;
			_Arten=Arten;
		}

		/// <summary>
		/// Lädt die Zusatzdaten der Adresse; gibt es keine, beginnt eine neue, leere Zeile für sie
		/// </summary>
		internal void Refresh(Guid KontaktID, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			// Resets the state first, so no values are left over from the previous address.
			Clear();
			_KontaktID=KontaktID;
			Dictionary<string,Guid> kontakte=new Dictionary<string,Guid>();
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"SELECT ID, "+string.Join(", ",_Spalten)+" FROM "+_Tabelle+" WHERE Kontakt = @Kontakt");
			cmd.Parameters.Add(new SqlParameter("@Kontakt",KontaktID));
			using(IDataReader r=cmd.ExecuteReader())
			{
				// If no row exists, a new ID is made and the item is marked New, so saving inserts
				// the row.
				if(!r.Read())
				{
					_ID=Guid.NewGuid();
					Zustand=DALItemState.New;
					return;
				}
				_ID=r.GetGuid(0);
				for(int i=0;i<_Spalten.Length;i++)
				{
					// A NULL leaves no key in _Werte.
					if(r.IsDBNull(i+1))
						continue;
					object wert=r.GetValue(i+1);
					switch(_Arten[i])
					{
						case Art.Konstante:
							KonstantenItemView k;
							// A constant ID that is not in the dictionary is dropped. Its property
							// then reads null, and saving writes NULL.
							if(Konstanten.TryGetValue((Guid)wert,out k))
								_Werte[_Spalten[i]]=k;
							break;
						case Art.Kontakt:
							kontakte[_Spalten[i]]=(Guid)wert;
							break;
						default:
							_Werte[_Spalten[i]]=wert;
							break;
					}
				}
			}
			// Addresses are loaded only after the first reader has been disposed, so two readers
			// are never open on the connection at the same time.
			foreach(KeyValuePair<string,Guid> kontakt in kontakte)
			{
				SqlCommand a=_Tabellennamen.Command(_Connection,"SELECT "+KontakteItemView.Spalten("")+" FROM $ADRESSEN$ WHERE ID = @ID");
				a.Parameters.Add(new SqlParameter("@ID",kontakt.Value));
				using(IDataReader r=a.ExecuteReader())
					if(r.Read())
						_Werte[kontakt.Key]=new KontakteItemView(r);
			}
			// Marks the item Unchanged once loading is done, so the loaded values do not count as
			// edits.
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Macht die Zusatzdaten zu neuen der (kopierten) Adresse KontaktID
		/// </summary>
		internal void Kopieren(Guid KontaktID)
		{
			// The values stay, but the new ID and the state New make the next save insert a copy
			// for the other address.
			_ID=Guid.NewGuid();
			_KontaktID=KontaktID;
			Zustand=DALItemState.New;
		}

		protected object Wert(string Spalte)
		{
			object wert;
			return _Werte.TryGetValue(Spalte,out wert) ? wert : null;
		}

		protected string Text(string Spalte)
		{
			object wert=Wert(Spalte);
			// The cast requires a string value; a column of another type would fail here.
			return wert==null ? "" : (string)wert;
		}

		protected double Zahl(string Spalte)
		{
			object wert=Wert(Spalte);
			return wert==null ? 0 : Convert.ToDouble(wert);
		}

		protected bool JaNein(string Spalte)
		{
			object wert=Wert(Spalte);
			return wert!=null && Convert.ToBoolean(wert);
		}

		/// <summary>
		/// Stores the value, marks the item changed, and then notifies the listeners of Changed.
		/// </summary>
		protected void Setzen(string Spalte, object Wert)
		{
			_Werte[Spalte]=Wert;
			Geändert();
			if(Changed!=null)
				Changed(this,EventArgs.Empty);
		}

		/// <summary>
		/// Keeps _KontaktID, and Refresh sets it again right after.
		/// </summary>
		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			_Werte.Clear();
		}

		protected override void InsertRow()
		{
			string[] parameter=new string[_Spalten.Length];
			for(int i=0;i<_Spalten.Length;i++)
				parameter[i]="@"+_Spalten[i];
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO "+_Tabelle+" (ID, Kontakt, "+string.Join(", ",_Spalten)+") VALUES (@ID, @Kontakt, "+string.Join(", ",parameter)+")");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			string[] zuweisungen=new string[_Spalten.Length];
			for(int i=0;i<_Spalten.Length;i++)
				zuweisungen[i]=_Spalten[i]+" = @"+_Spalten[i];
			// Every column is rewritten, not only the changed ones.
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE "+_Tabelle+" SET Kontakt = @Kontakt, "+string.Join(", ",zuweisungen)+" WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM "+_Tabelle+" WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Konstanten und Adressen als ihre ID, "keine" als NULL; Ja/Nein ohne Wert als Nein
		/// </summary>
		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Kontakt",_KontaktID));
			for(int i=0;i<_Spalten.Length;i++)
			{
				object wert=Wert(_Spalten[i]);
				// Gives false instead of NULL when a JaNein column has no value.
				if(_Arten[i]==Art.JaNein)
					wert=JaNein(_Spalten[i]);
				if(wert is DALItemView)
					wert=((DALItemView)wert).ID==Guid.Empty ? null : (object)((DALItemView)wert).ID;
				// A null value becomes DBNull, so the parameter is sent as SQL NULL.
				cmd.Parameters.Add(new SqlParameter("@"+_Spalten[i],wert ?? DBNull.Value));
			}
		}
	}
}
