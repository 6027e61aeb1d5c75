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

		/// <summary>
		/// Die Konstante mit der ID; null, wenn sie nicht in der Liste ist
		/// </summary>
		public KonstantenItemView this[Guid ID]
		{
			get
			{
				foreach(KonstantenItemView k in _Views)
					if(k.ID==ID)
						return k;
				return null;
			}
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
