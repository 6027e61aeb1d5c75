/*
 * Holds KonfigurationItemView entries, filled either from a reader or in code via the internal
 * Add, and returns them typed by index.
 */
using System;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Liste von Konfigurationen
	/// </summary>
	public class KonfigurationViewList : DALItemViewList
	{
		public KonfigurationViewList()
		{
		}

		public KonfigurationViewList(DALItemViewReader Reader) : base(Reader, typeof(KonfigurationItemView))
		{
		}

		/// <summary>
		/// Eine neue, leere Liste
		/// </summary>
		public static KonfigurationViewList Empty
		{
			// Every access creates a new list, so callers that fill it never affect one another.
			get { return new KonfigurationViewList(); }
		}

		public new KonfigurationItemView this[int Index]
		{
			get { return (KonfigurationItemView)_Views[Index]; }
		}

		internal void Add(KonfigurationItemView View)
		{
			_Views.Add(View);
		}

		public void Clear()
		{
			_Views.Clear();
		}
	}
}
