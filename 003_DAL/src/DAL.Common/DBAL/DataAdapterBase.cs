using System;
using System.Data;
using System.Data.Common;
using DBAL.SQL.Client;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Füllt DataSets mit dem Ergebnis des SelectCommand. _DbDataAdapter hält die
	/// TableMappings (Quelltabelle "Table" → Name der DataTable).
	/// </summary>
	public class DataAdapterBase
	{
		private class Mappings : DbDataAdapter
		{
		}

		protected DbDataAdapter _DbDataAdapter=new Mappings();
		private SqlCommand _SelectCommand=new SqlCommand();

		public DataAdapterBase(IDbConnection DbConnection)
		{
			_SelectCommand.Connection=DbConnection;
		}

		public SqlCommand SelectCommand
		{
			get { return _SelectCommand; }
		}

		/// <summary>
		/// Liest das Ergebnis des SelectCommand in eine Tabelle des DataSet
		/// </summary>
		public void Fill(DataSet DataSet)
		{
			string name="Table";
			if(_DbDataAdapter.TableMappings.Contains("Table"))
				name=_DbDataAdapter.TableMappings["Table"].DataSetTable;
			DataTable table=DataSet.Tables.Contains(name) ? DataSet.Tables[name] : DataSet.Tables.Add(name);
			using(IDataReader reader=_SelectCommand.ExecuteReader())
				table.Load(reader,LoadOption.PreserveChanges);
		}
	}
}
