using System;
using System.Data;
using DAL.Konditionen;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Zeile der Liste der Verkaufskonditionen
	/// </summary>
	public class VerkaufskonditionenItemView : KonditionenItemView
	{
		public VerkaufskonditionenItemView(IDataRecord r) : base(r)
		{
		}
	}
}
