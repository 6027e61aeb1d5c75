/*
 * A ComboBox for a contact's town (Ort). The town list is filled from a postal code lookup in
 * Postleitzahlen, and KontaktView shows a chosen contact's town with a tooltip. On focus, the
 * parent's context menu gains an "Übersicht" item (F10). It opens KontaktSelectDialog over
 * KontakteViewList sorted by town, assigns the chosen contact and raises KontaktChanged.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Postleitzahlen; 

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Combobox zur Anzeige und Auswahl eines PLZ-Eintrages bzw. für Auswahl
	/// andere Kontaktpartners gleichen Ortes
	/// </summary>
	public class ComboBoxKontaktOrt : ComboBox
	{
		private System.Windows.Forms.ToolTip toolTip1;
		private MenuItem MenuItemSearch = null;
		private KontakteItemView _KontaktView = null;
		public DAL.Postleitzahlen.PLZViewList Postleitzahlen = null;
		private string _AktuellePLZ = null;
		public KontakteViewList KontakteViewList = null;

		public ComboBoxKontaktOrt()
		{
			toolTip1 = new System.Windows.Forms.ToolTip();
			MenuItemSearch = new MenuItem("Übersicht",new EventHandler(SearchContact_Click),Shortcut.F10);
			// Setting null here gives an empty text and an empty tooltip from the start.
			KontaktView = null;
			MaxLength = 35;
			// Because Items are kept sorted, Items[0] in UpdateComboBoxOrtItems is the
			// alphabetically first town for the postal code.
			Sorted = true;
		}

		/// <summary>
		/// Updatet beim Status "Leave" der PLZ-Combobox die Liste der Orte.
		/// </summary>
		public void UpdateComboBoxOrtItems(string PLZ)
		{
			// Calling it again with the same postal code returns early, so repeated Leave events
			// keep the user's current choice. The code sets _AktuellePLZ and clears Items before
			// the null checks. A null or unknown code therefore leaves an empty list.
			if(_AktuellePLZ == PLZ) return;

			_AktuellePLZ = PLZ;
			Items.Clear();
			if(PLZ == null) return;
			if(Postleitzahlen == null) return;
			ArrayList plaetze = Postleitzahlen[PLZ];
			if(plaetze == null) return;

			// Füllung der Combobox
			foreach(string ort in plaetze)
				Items.Add(ort);

			if(Items.Count > 0)  
			{
				Text = (string)Items[0];
				SelectedIndex = 0;
			}
			else
			{
				Text = "";
				SelectedIndex = -1;
			}

			Refresh();
		}

		public event EventHandler KontaktChanged;
		public KontakteItemView KontaktView
		{
			get{return _KontaktView;}
			set 
			{
				_KontaktView = value;
				Text = (_KontaktView == null)? "": _KontaktView.Ort;

				// Einrichten des Tooltips mit den wichtigen Daten
				toolTip1.AutoPopDelay	= 5000;
				toolTip1.InitialDelay	= 500;
				toolTip1.ReshowDelay	= 500;
				toolTip1.ShowAlways		= true;
				toolTip1.SetToolTip(this,  (_KontaktView == null)? "": _KontaktView.ToString());
			}
		}

		private void SearchContact_Click(object sender, EventArgs e)
		{
			if(KontakteViewList == null) return;             
			KontakteViewList.SortColumn = KontakteViewListSortColumns.Ort;
			KontaktSelectDialog  dlg = new KontaktSelectDialog();
			dlg.KontakteViewList = KontakteViewList; 
			// The dialog opens on the row whose Ort matches the current text. This is why the list
			// is sorted by Ort first.
			dlg.SelectedRow = KontakteViewList.IndexOf(KontakteViewListSortColumns.Ort, Text,false);
			if(dlg.ShowDialog() != DialogResult.OK) return;
			KontaktView = dlg.SelectedKontaktView; 
			if(KontaktChanged != null)
				KontaktChanged(this, new KontaktChangedEventArgs(dlg.SelectedKontaktView));
		}

		protected override void OnGotFocus (EventArgs e)
		{
			// The menu is rebuilt on every focus from the parent's current context menu, so it
			// picks up any changes to that menu.
			SortedContextMenu sortedContextMenu = new SortedContextMenu(Parent.ContextMenu);
			sortedContextMenu.AddMenuItem(MenuItemSearch);
			ContextMenu = sortedContextMenu.CreateContextMenu();
			base.OnGotFocus (e);
		}
	}
}
