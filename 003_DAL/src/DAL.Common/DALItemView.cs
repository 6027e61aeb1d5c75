using System;

namespace DAL.Common
{
	/// <summary>
	/// Nur lesbare Sicht auf einen Datensatz, Element einer DALItemViewList
	/// </summary>
	public abstract class DALItemView
	{
		protected Guid _ID=Guid.Empty;

		public Guid ID
		{
			get { return _ID; }
		}
	}
}
