using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Die nicht gelöschten Adressen der Firma nach Nummer
	/// </summary>
	public class KontakteViewList : DALItemViewList
	{
		public KontakteViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=Connection;
			cmd.CommandText=Tabellennamen.ReplaceTablenames("SELECT ID, Nummer, MatchCode, Zuname, Vorname FROM $ADRESSEN$ WHERE Gelöscht = 0 ORDER BY Nummer");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new KontakteItemView(r));
		}

		public new KontakteItemView this[int Index]
		{
			get { return (KontakteItemView)_Views[Index]; }
		}
	}
}
