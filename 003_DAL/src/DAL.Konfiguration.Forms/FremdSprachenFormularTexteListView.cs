/*
 * A ListView that lists configuration entries for foreign-language form texts in three columns:
 * text block, language and text in use. Setting KonfigurationViewList rebuilds every row, stores
 * each entry in its row's Tag, and then reapplies the remembered checked entries. OnCreateControl
 * sets up the columns and rebuilds the rows again. Selection and check marks are matched to
 * entries by ID.
 */
using System;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.Konfiguration.Forms
{
	public class FremdSprachenFormularTexteListView : ListView
	{
		KonfigurationViewList _KonfigurationViewList                = null;
		KonfigurationViewList _CheckedItemsKonfigurationViewList    = KonfigurationViewList.Empty;
		FirmenDaten           _Firmendaten                          = null;

		public FirmenDaten Firmendaten
		{
			set
			{
				_Firmendaten = value;
			}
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

				if(_KonfigurationViewList == null)
					return;

				foreach(KonfigurationItemView konfigurationItemView in _KonfigurationViewList)
				{
					ListViewItem item = new ListViewItem();

					// Nummer holds the language in the thousands and the text id below them. For
					// example, 2015 gives language 2 and base 15.
					int idVielfach   = konfigurationItemView.Nummer / 1000;
					int idBasis      = konfigurationItemView.Nummer % 1000;

					if(konfigurationItemView.Kennung == KonfigurationKennung.FremdsprachenFormulartext0)
						item.Text = konfigurationItemView.StandardFormularText(0);
					else
						if(idBasis< 100)
							item.Text = "Formulartext bei " + konfigurationItemView.StandardFormularText(idBasis);
						else
							item.Text = "Formularblock: "   + konfigurationItemView.StandardFormularText(idBasis);

					// Without Firmendaten, the language column shows the raw language number.
					if(_Firmendaten == null)
						item.SubItems.Add(idVielfach.ToString());
					else
						item.SubItems.Add(_Firmendaten.SprachenText(idVielfach));

					item.SubItems.Add(konfigurationItemView.Wert);

					item.Tag = konfigurationItemView;

					Items.Add(item);
				}

				// Items.Clear dropped the check marks, so this reapplies the checked entries kept
				// from the last CheckedItems assignment.
				CheckedItems = _CheckedItemsKonfigurationViewList;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			Columns.Clear();

			Columns.Add("Textblock",         200, HorizontalAlignment.Left);
			Columns.Add("Sprache",           100, HorizontalAlignment.Left);
			Columns.Add("verwendeter Text",  350, HorizontalAlignment.Left);

			// Rebuilds the rows so that they fill the columns just created.
			KonfigurationViewList = _KonfigurationViewList;
		}

		public KonfigurationItemView SelectedFormularText
		{
			get
			{
				if(_KonfigurationViewList == null)                 return null;
				if(SelectedItems.Count    == 0)                    return null;

				return (KonfigurationItemView)SelectedItems[0].Tag;
			}
			set
			{
				SelectedItems.Clear();
				if(value == null) return;

				foreach(ListViewItem item in Items)
				{
					KonfigurationItemView konfigurationItemView = (KonfigurationItemView)item.Tag;

					// IDs are compared rather than references, so an equal entry from another list
					// still selects the row.
					if(konfigurationItemView.ID != value.ID)
						continue;

					item.Selected = true;
					EnsureVisible(item.Index);

					break;;
				}
			}
		}

		public KonfigurationViewList CheckedItems
		{
			get
			{
				// The getter overwrites the stored list, so a list passed to the setter is emptied
				// and refilled with the current checks.
				_CheckedItemsKonfigurationViewList.Clear();

				foreach(ListViewItem item in base.CheckedItems)
					_CheckedItemsKonfigurationViewList.Add((KonfigurationItemView)item.Tag);

				return _CheckedItemsKonfigurationViewList;
			}
			set
			{
				_CheckedItemsKonfigurationViewList = value;

				if(_CheckedItemsKonfigurationViewList == null)
					return;

				foreach(ListViewItem item in Items)
				{
					Guid guid = ((KonfigurationItemView)item.Tag).ID;
					foreach(KonfigurationItemView konfigurationItemView in _CheckedItemsKonfigurationViewList)
						if(konfigurationItemView.ID == guid)
						{
							item.Checked = true;
							break;
						}
				}

				Invalidate();
			}
		}
	}
}
