using System;
using System.Collections;
using System.Data;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Datenquelle einer DALItemViewList: liest die Tabelle, bis die abgeleitete Klasse
	/// da.SelectCommand setzt (SortColumns: Sortierungen der abgeleiteten Klasse).
	/// </summary>
	public class DALItemViewDataAdapter
	{
		private DataAdapterBase _da;

		public DALItemViewDataAdapter(IDbConnection DbConnection, string Tabellenname, SortedList SortColumns)
		{
			_da=new DataAdapterBase(DbConnection);
			_da.SelectCommand.CommandText="SELECT * FROM "+Tabellenname;
		}

		public DataAdapterBase da
		{
			get { return _da; }
		}

	}
}
