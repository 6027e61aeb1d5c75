using System;
using System.Data;
using DAL.Konditionen;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Zeile der Liste der Einkaufskonditionen
	/// </summary>
	public class EinkaufskonditionenItemView : KonditionenItemView
	{
		public EinkaufskonditionenItemView(IDataRecord r) : base(r)
		{
		}
	}
}
