using System;
using System.Collections;

namespace Teslab.TabControl
{
	/// <summary>Ein Reiter des <see cref="TabCtl"/>.</summary>
	public class Tab
	{
		private string _Text;
		private bool _Visible=true;
		internal int _Index=-1;
		internal TabCtl _Owner;

		public Tab(string Text)
		{
			_Text=Text;
		}

		/// <summary>Beschriftung des Reiters.</summary>
		public string Text
		{
			get { return _Text; }
			set { _Text=value; if(_Owner!=null) _Owner.TabsGeändert(); }
		}

		/// <summary>Position des Reiters in TabCtl.Tabs (unsichtbare Reiter mitgezählt).</summary>
		public int Index
		{
			get { return _Index; }
		}

		/// <summary>Ob der Reiter angezeigt wird.</summary>
		public bool Visible
		{
			get { return _Visible; }
			set { _Visible=value; if(_Owner!=null) _Owner.TabsGeändert(); }
		}
	}

	/// <summary>Die Reiter eines <see cref="TabCtl"/> in ihrer Reihenfolge.</summary>
	public class TabCollection : IEnumerable
	{
		private ArrayList _Tabs=new ArrayList();
		private TabCtl _Owner;

		internal TabCollection(TabCtl Owner)
		{
			_Owner=Owner;
		}

		/// <summary>Hängt einen Reiter an.</summary>
		public void Add(Tab Tab)
		{
			Tab._Index=_Tabs.Count;
			Tab._Owner=_Owner;
			_Tabs.Add(Tab);
			_Owner.TabsGeändert();
		}

		public Tab this[int Index]
		{
			get { return (Tab)_Tabs[Index]; }
		}

		public int Count
		{
			get { return _Tabs.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _Tabs.GetEnumerator();
		}
	}

	/// <summary>Ausrichtung der Reiterleiste.</summary>
	public enum TabDirection
	{
		Right=0,
		Left=1
	}

	/// <summary>Wann die Blätterknöpfe angezeigt werden.</summary>
	public enum SB
	{
		/// <summary>nur wenn nicht alle Reiter Platz haben</summary>
		NORMAL=0,
		ALWAYS=1,
		NEVER=2,
		Normal=NORMAL,
		Always=ALWAYS,
		Never=NEVER
	}

	/// <summary>Lage der Blätterknöpfe.</summary>
	public enum SBPos
	{
		LEFT=0,
		RIGHT=1,
		Left=LEFT,
		Right=RIGHT
	}

	/// <summary>Daten zum Ereignis TabCtl.TabChange.</summary>
	public class TabChangeEventArgs : EventArgs
	{
		private Tab _Tab;

		public TabChangeEventArgs(Tab Tab)
		{
			_Tab=Tab;
		}

		/// <summary>Der neu gewählte Reiter.</summary>
		public Tab Tab
		{
			get { return _Tab; }
		}
	}

	public delegate void TabChangeEventHandler(object sender, TabChangeEventArgs e);
}
