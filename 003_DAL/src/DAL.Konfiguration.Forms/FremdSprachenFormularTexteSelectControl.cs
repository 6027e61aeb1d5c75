/*
 * Shows form texts by their Bezeichnung as a checkbox list on an info-coloured background, with
 * each row tagged with its KonfigurationItemView. SelectedFormularText returns the first selected
 * row's item, or selects the row whose item has the given ID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;


namespace DAL.Konfiguration.Forms
{
	public class FremdSprachenFormularTexteSelectControl : ListView
	{
		KonfigurationViewList _KonfigurationViewList                 = KonfigurationViewList.Empty;
		KonfigurationViewList _CheckedItemsKonfigurationViewList     = KonfigurationViewList.Empty;

		public FremdSprachenFormularTexteSelectControl()
		{
			View      = View.List;
			BackColor = System.Drawing.SystemColors.Info;
			CheckBoxes= true;
		}

		public KonfigurationViewList KonfigurationViewList
		{
			get
			{
				return _KonfigurationViewList;
			}
			set
			{
				_KonfigurationViewList = value;
				
				Items.Clear();

				// A null list is stored as KonfigurationViewList.Empty, so the getter never
				// returns null.
				if(_KonfigurationViewList == null)
					_KonfigurationViewList = KonfigurationViewList.Empty;

				foreach(KonfigurationItemView konfigurationItemView in _KonfigurationViewList)
				{
					ListViewItem item = new ListViewItem(konfigurationItemView.Bezeichnung);

					item.Tag = konfigurationItemView;

					Items.Add(item);
				}
			}
		}

		public KonfigurationItemView SelectedFormularText
		{
			get
			{
				if(SelectedItems.Count == 0)
					return null;
				return (KonfigurationItemView)SelectedItems[0].Tag;
			}
			set
			{
				SelectedItems.Clear();
				if(value == null) return;

				foreach(ListViewItem item in Items)
				{
					KonfigurationItemView konfigurationItemView = (KonfigurationItemView)item.Tag;

					// Rows are matched by ID, and the first match is selected and scrolled into
					// view. A null value leaves nothing selected.
					if(konfigurationItemView.ID != value.ID)
						continue;

					item.Selected = true;
					EnsureVisible(item.Index);

					break;;
				}
			}
		}
	}
}
