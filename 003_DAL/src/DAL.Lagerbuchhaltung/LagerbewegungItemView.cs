using System;
using System.Data;
using DAL.Common;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Eine Lagerbewegung in einer Liste; Lagerbewegung.Refresh lädt sie ganz
	/// </summary>
	public class LagerbewegungItemView : DALItemView
	{
		/// <summary>
		/// Zeile, deren erste Spalte die ID der Lagerbewegung ist
		/// </summary>
		public LagerbewegungItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
		}
	}
}
