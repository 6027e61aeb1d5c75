using System;
using DAL.Common;

namespace DAL.Konstante
{
	/// <summary>
	/// Liste von Konstanten (eine Kennung oder alle), auch als Auswahl zusammenstellbar
	/// </summary>
	public class KonstantenViewList : DALItemViewList
	{
		public KonstantenViewList()
		{
		}

		public KonstantenViewList(DALItemViewReader Reader) : base(Reader, typeof(KonstantenItemView))
		{
		}

		/// <summary>
		/// Eine neue, leere Liste
		/// </summary>
		public static KonstantenViewList Empty
		{
			get { return new KonstantenViewList(); }
		}

		public new KonstantenItemView this[int Index]
		{
			get { return (KonstantenItemView)_Views[Index]; }
		}

		public void Add(KonstantenItemView View)
		{
			_Views.Add(View);
		}

		public void Clear()
		{
			_Views.Clear();
		}
	}
}
