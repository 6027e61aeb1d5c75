/*
 * A check-box list showing constants by Bezeichnung, used to build a subset of a
 * KonstantenViewList. Checked items can be read or set as a list, or as a space-separated string
 * of Nummer values. Setting the source list rebuilds the rows and reapplies the stored checked
 * list, matched by ID.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Control mit Checkboxes, mit dem eine KonstantenViewListe erstellt werden kann.
	/// </summary>
	public class KonstantenSelectControl : ListView
	{
		/// <summary>
		/// Both fields start as KonstantenViewList.Empty, and the setters replace null with Empty,
		/// so the loops here never see null.
		/// </summary>
		private KonstantenViewList _KonstanteViewList		  = KonstantenViewList.Empty; 
		private KonstantenViewList _CheckedItemsKonstanteViewList = KonstantenViewList.Empty;   

		public KonstantenSelectControl()
		{
			View = View.List;
			BackColor = SystemColors.Info;
			CheckBoxes = true;
		}

		public KonstantenViewList KonstantenViewList
		{
			get{return _KonstanteViewList;}
			set 
			{   
				_KonstanteViewList = value;
				Items.Clear();
				if(_KonstanteViewList == null)_KonstanteViewList = KonstantenViewList.Empty;
				foreach(KonstantenItemView KonstantenView in _KonstanteViewList)
				{   
					ListViewItem listViewItem = new ListViewItem(KonstantenView.Bezeichnung);
					listViewItem.Tag = KonstantenView;
					Items.Add(listViewItem);
				}
				CheckedItems = _CheckedItemsKonstanteViewList;
			}
		}
		public KonstantenItemView SelectedKonstante
		{
			get{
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
				if(_CheckedItemsKonstanteViewList == null) _CheckedItemsKonstanteViewList = KonstantenViewList.Empty;
				// Clear checked flags
				foreach(ListViewItem item in Items)
				{
					// Every row is unchecked first, so assigning a list replaces the checked state
					// instead of adding to it.
					item.Checked = false;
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
		/// <summary>
		/// The getter writes each checked Nummer followed by a space, for example "3 7 " for
		/// numbers 3 and 7. The setter reads such a string back. Empty tokens from repeated spaces
		/// and tokens that fail int.Parse are skipped, so "3 x 7" checks 3 and 7. Every constant
		/// with a matching Nummer is checked, including duplicates.
		/// </summary>
		public string CheckedItemsText
		{
			get{
				string s = "";
				foreach(KonstantenItemView item in CheckedItems)s += item.Nummer + " ";
				return s;
			}
			set 
			{
				_CheckedItemsKonstanteViewList = KonstantenViewList.Empty;
				string[] sNumbers = value.Split(" ".ToCharArray());
				foreach (string number in sNumbers)
				{
					if(number=="") continue;
					int iNum = 0;
					try{iNum = int.Parse(number);} catch{continue;}
					foreach(KonstantenItemView item in _KonstanteViewList)
					{   
						if(item.Nummer == iNum) _CheckedItemsKonstanteViewList.Add(item);
					}
				}
				CheckedItems = _CheckedItemsKonstanteViewList;
			}
		}
	}
}
