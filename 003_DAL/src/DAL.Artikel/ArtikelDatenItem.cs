using System;
using System.Collections.Generic;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Artikel
{
	/// <summary>
	/// Daten eines Artikels in einer eigenen Tabelle (Zeilen mit ID und ArtikelID): Zusatzdaten,
	/// Staffelpreise, Preislisten, Fremdsprachen, Einkaufspreise. Sie werden mit dem Artikel
	/// gelesen und mit Artikel.Update geschrieben; Detached, bis sie in der Liste des Artikels stehen.
	/// </summary>
	public abstract class ArtikelDatenItem : DALItem
	{
		protected Artikel _Artikel;
		protected Guid _ID=Guid.Empty;
		private bool _Detached=true;

		protected ArtikelDatenItem(Artikel Artikel)
		{
			_Artikel=Artikel;
		}

		public Guid ID
		{
			get { return _ID; }
		}

		public DALItemState ItemState
		{
			get { return State; }
		}

		public bool Detached
		{
			get { return _Detached; }
			internal set { _Detached=value; }
		}

		/// <summary>
		/// Platzhalter der Tabelle, z.B. $PREISLISTEN$
		/// </summary>
		protected abstract string Tabelle { get; }

		/// <summary>
		/// Die Spalten außer ID und ArtikelID
		/// </summary>
		protected abstract string[] Spalten { get; }

		/// <summary>
		/// Die Werte der Spalten (Konstanten und Adressen als Sicht)
		/// </summary>
		protected abstract object[] Werte();

		/// <summary>
		/// Liest die Spalten ab Spalte 1 (0 ist die ID)
		/// </summary>
		protected abstract void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten);

		/// <summary>
		/// Abfrage der Zeilen des Artikels (@ArtikelID)
		/// </summary>
		internal virtual string Abfrage
		{
			get { return "SELECT ID, "+string.Join(", ",Spalten)+" FROM "+Tabelle+" WHERE ArtikelID = @ArtikelID"; }
		}

		internal void Laden(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_ID=r.GetGuid(0);
			Lesen(r,Konstanten);
			_Detached=false;
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Wird als neue Zeile geschrieben (neu angelegt oder mit dem Artikel kopiert)
		/// </summary>
		internal void Neu()
		{
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
		}

		protected override void InsertRow()
		{
			string[] parameter=Array.ConvertAll(Spalten,delegate(string s) { return "@"+s; });
			Ausführen("INSERT INTO "+Tabelle+" (ID, ArtikelID, "+string.Join(", ",Spalten)+") VALUES (@ID, @ArtikelID, "+string.Join(", ",parameter)+")");
		}

		protected override void UpdateRow()
		{
			string[] setzen=Array.ConvertAll(Spalten,delegate(string s) { return s+" = @"+s; });
			Ausführen("UPDATE "+Tabelle+" SET "+string.Join(", ",setzen)+" WHERE ID = @ID");
		}

		protected override void DeleteRow()
		{
			Ausführen("DELETE FROM "+Tabelle+" WHERE ID = @ID");
		}

		private void Ausführen(string Query)
		{
			SqlCommand cmd=_Artikel.Command(Query);
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@ArtikelID",_Artikel.ID));
			object[] werte=Werte();
			for(int i=0;i<werte.Length;i++)
				cmd.Parameters.Add(new SqlParameter("@"+Spalten[i],Parameterwert(werte[i])));
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Konstanten und Adressen als ihre ID, ohne Datensatz NULL
		/// </summary>
		private static object Parameterwert(object Wert)
		{
			if(Wert is KonstantenItemView)
				Wert=((KonstantenItemView)Wert).ID;
			else if(Wert is KontakteItemView)
				Wert=((KontakteItemView)Wert).ID;
			if(Wert==null || (Wert is Guid && (Guid)Wert==Guid.Empty))
				return DBNull.Value;
			return Wert;
		}
	}
}
