using System;
using System.Windows.Forms;
using Teslab.OwnerDataListView;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Liste der Einträge einer DALItemViewList in den gegebenen Spalten; ein Klick auf den
	/// Spaltenkopf sortiert nach dieser Spalte, ein Doppelklick meldet DALItemDblClick.
	/// </summary>
	public class DALItemListView : OwnerDataListView
	{
		private DALItemListViewColumn[] _Spalten;
		private DALItemViewList _DALItemViewList;
		/// <summary>
		/// Maps a row of the view to an index in _DALItemViewList. It starts empty, so every row
		/// lookup gives null until a list is set.
		/// </summary>
		private int[] _Reihenfolge=new int[0];
		private object _SortColumn;
		private bool _Umsortieren;

		public event EventHandler DALItemDblClick;

		public DALItemListView(DALItemListViewColumn[] Spalten)
		{
			_Spalten=Spalten;
			foreach(DALItemListViewColumn spalte in Spalten)
				AddColumn(spalte.Header,spalte.Width,spalte.Alignment);
			LButtonDblClick+=new EventHandler(ListView_LButtonDblClick);
			ColumnClick+=new ColumnClickEventHandler(ListView_ColumnClick);
		}

		/// <summary>
		/// Zeigt die Einträge der Liste; in einer neuen Liste ist keine Zeile gewählt
		/// </summary>
		public DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				// Cleared before the list changes, so an old row number never points into the new
				// list.
				SelectedItem=-1;
				_DALItemViewList=value;
				Sortieren();
			}
		}

		/// <summary>
		/// Sortierung (SortColumn einer Spalte); null = Reihenfolge der Liste
		/// </summary>
		public object SortColumn
		{
			get { return _SortColumn; }
			set
			{
				int row=SelectedItem;
				// Remembers the list index, not the row, because sorting moves the row.
				int index=(row<0 || row>=_Reihenfolge.Length) ? -1 : _Reihenfolge[row];
				_SortColumn=value;
				Sortieren();
				if(index>=0)
				{
					// die Zeile des geladenen Eintrags wählen, ohne ihn neu laden zu lassen
					_Umsortieren=true;
					SelectedItem=Array.IndexOf(_Reihenfolge,index);
					_Umsortieren=false;
				}
			}
		}

		/// <summary>
		/// Suppressed only while SortColumn selects the row again after sorting.
		/// </summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if(!_Umsortieren)
				base.OnSelectedIndexChanged(e);
		}

		public DALItemView SelectedDALItemView
		{
			get
			{
				int row=SelectedItem;
				return (row<0 || row>=_Reihenfolge.Length) ? null : _DALItemViewList[_Reihenfolge[row]];
			}
		}

		/// <summary>
		/// Eintrag der Zeile iItem; null außerhalb der Liste
		/// </summary>
		public DALItemView DALItemView(uint iItem)
		{
			return iItem>=_Reihenfolge.Length ? null : _DALItemViewList[_Reihenfolge[iItem]];
		}

		public override void GetItemText(uint iItem, out string[] Texts, out int Image)
		{
			Image=-1;
			Texts=new string[_Spalten.Length];
			if(iItem>=_Reihenfolge.Length)
				return;
			DALItemView view=_DALItemViewList[_Reihenfolge[iItem]];
			for(int i=0;i<_Spalten.Length;i++)
				Texts[i]=_Spalten[i].Text(view);
		}

		public virtual void FireDALItemDblClick(EventArgs e)
		{
			if(DALItemDblClick!=null)
				DALItemDblClick(this,e);
		}

		private void Sortieren()
		{
			int anzahl=_DALItemViewList==null ? 0 : _DALItemViewList.Count;
			_Reihenfolge=new int[anzahl];
			for(int i=0;i<anzahl;i++)
				_Reihenfolge[i]=i;
			// Matched with Equals; a null or unknown SortColumn keeps the list order.
			DALItemListViewColumn spalte=Array.Find(_Spalten,delegate(DALItemListViewColumn s) { return _SortColumn!=null && _SortColumn.Equals(s.SortColumn); });
			if(spalte!=null)
			{
				string[] keys=new string[anzahl];
				for(int i=0;i<anzahl;i++)
					keys[i]=spalte.Text(_DALItemViewList[i]);
				// Sorts the index array along with the texts, ignoring case, e.g. keys b, A, c
				// give rows 1, 0, 2. Array.Sort is not stable, so rows with equal text may change
				// order.
				Array.Sort(keys,_Reihenfolge,StringComparer.CurrentCultureIgnoreCase);
			}
			// The virtual list shows exactly as many rows as the list has entries.
			ItemCount=anzahl;
			Invalidate(true);
		}

		private void ListView_LButtonDblClick(object sender, EventArgs e)
		{
			FireDALItemDblClick(e);
		}

		private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			SortColumn=_Spalten[e.Column].SortColumn;
		}
	}
}
