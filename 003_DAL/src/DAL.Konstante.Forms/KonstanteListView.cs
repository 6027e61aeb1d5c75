/*
 * A details-view ListView of constants. Each row keeps its KonstantenItemView in Tag, so selection
 * and check state can be mapped back to data by ID. ShowBezeichnungOnly switches between a single
 * Bezeichnung column and four columns. Every switch rebuilds both the columns and the rows through
 * the KonstantenViewList setter. After a refill, the stored checked list is reapplied.
 */
using System;
using System.Windows.Forms;

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Listenansicht der DAL-Konstanten
	/// </summary>
	public class KonstanteListView : ListView
	{
		private bool _bShowBezeichnungOnly = false;
		private KonstantenViewList _KonstanteViewList = null;
		private KonstantenViewList _CheckedItemsKonstanteViewList = null;
	
		public KonstanteListView()
		{}

		#region Eigenschaften
		public KonstantenViewList KonstantenViewList
		{
			get{return _KonstanteViewList;}
			set 
			{   
				// Rows are rebuilt from scratch. In the full layout the subitems follow the column
				// order Nummer, bezeichnung, wert after the Kennung text.
				_KonstanteViewList = value;
				Items.Clear();
				if(_KonstanteViewList == null) return;
				foreach(KonstantenItemView KonstantenView in _KonstanteViewList)
				{   
					ListViewItem listViewItem = new ListViewItem();
					listViewItem.Text = (_bShowBezeichnungOnly)?
						KonstantenView.Bezeichnung:
						KonstantenView.Kennung;
					if(!_bShowBezeichnungOnly)
					{
						listViewItem.SubItems.Add(KonstantenView.Nummer.ToString());
						listViewItem.SubItems.Add(KonstantenView.bezeichnung);
						listViewItem.SubItems.Add(KonstantenView.wert);
					}
					listViewItem.Tag = KonstantenView;
					Items.Add(listViewItem);
				}
				// Rows are new at this point, so the CheckedItems setter only has to set checks
				// and never clears any.
				CheckedItems = _CheckedItemsKonstanteViewList;
			}
		}

		/// <summary>
		/// The columns are first built here. Reapplying the current flag also refills the rows so
		/// they match the columns.
		/// </summary>
		protected override void OnCreateControl ()
		{
			base.OnCreateControl ();
			ShowBezeichnungOnly =_bShowBezeichnungOnly;
		}

		public bool ShowBezeichnungOnly
		{
			get{return _bShowBezeichnungOnly;}
			set
			{
				_bShowBezeichnungOnly = value;
				Columns.Clear();
				if(_bShowBezeichnungOnly) 
				{
					Columns.Add("Bezeichnung",260,HorizontalAlignment.Left);
				} 
				else 
				{
					Columns.Add("Kennung",120,HorizontalAlignment.Left);
					Columns.Add("Nummer",60,HorizontalAlignment.Left);
					Columns.Add("Bezeichnung",300,HorizontalAlignment.Left);
					Columns.Add("Wert",500,HorizontalAlignment.Left);
				}
				KonstantenViewList = _KonstanteViewList;
			}
		}
		/// <summary>
		/// The setter selects the first row with the same ID, not the same instance, and scrolls it
		/// into view. An unknown ID leaves nothing selected.
		/// </summary>
		public KonstantenItemView SelectedKonstante
		{
			get{
				if(_KonstanteViewList == null) return null;
				if(SelectedItems.Count == 0) return null;
				return (KonstantenItemView)SelectedItems[0].Tag;
			}
			set 
			{
				SelectedItems.Clear();
				if(value == null) return;
				foreach(ListViewItem item in Items)
				{
					if(((KonstantenItemView)item.Tag).ID != value.ID) continue;
					item.Selected = true;
					EnsureVisible(item.Index);
					break;
				}   
			}
		}
		public KonstantenViewList CheckedItems
		{
			get
			{   
				_CheckedItemsKonstanteViewList.Clear();
				foreach(ListViewItem item in Items)
					if(item.Checked) _CheckedItemsKonstanteViewList.Add((KonstantenItemView)item.Tag);
				return _CheckedItemsKonstanteViewList;
			}
			set 
			{    
				_CheckedItemsKonstanteViewList = value;
				if(_CheckedItemsKonstanteViewList == null) return;
				foreach(ListViewItem item in Items)
				{
					Guid id = ((KonstantenItemView)item.Tag).ID;
					foreach(KonstantenItemView cID in _CheckedItemsKonstanteViewList)
						if(cID.ID == id)
						{
							item.Checked = true;
							break;
						}
				}
				Invalidate();
			}
		}
		#endregion Eigenschaften
	}
}
