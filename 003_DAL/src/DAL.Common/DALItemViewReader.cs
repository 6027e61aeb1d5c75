using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common.DBAL;

namespace DAL.Common
{
	/// <summary>
	/// Liest die Zeilen, die das SelectCommand eines DALItemViewDataAdapter liefert
	/// </summary>
	public class DALItemViewReader
	{
		private DALItemViewDataAdapter _DataAdapter;

		public DALItemViewReader(DALItemViewDataAdapter DataAdapter)
		{
			_DataAdapter=DataAdapter;
		}

		public IEnumerable<IDataRecord> Zeilen()
		{
			using(IDataReader reader=_DataAdapter.da.SelectCommand.ExecuteReader())
				while(reader.Read())
					yield return reader;
		}
	}
}
