/*
 * A text box for a production ID with an F10 "Übersicht" context-menu entry, which opens a stock
 * selection dialog over LagermengenView and writes the chosen row's ProduktionsID back into the
 * text. The dialog starts at the row matching the current text in SearchColumn.
 */
using System.Windows.Forms;
using System;
using DAL.Lagerbuchhaltung;
using DAL.Common; 
using DAL.Common.Forms; 

namespace DAL.Artikel.Forms
{
	public class TextBoxProduktionsID : TextBox
	{
		/// <summary>
		/// Starts as null, and while it is null the search click returns without opening anything.
		/// </summary>
		public LagermengenViewList LagermengenView;

		private MenuItem MenuItemSearch = null;

		private ToolTip ProduktionsIDToolTip = new ToolTip();
		private LagermengenViewListSortColumns _SearchColumn = LagermengenViewListSortColumns.ArtikelBez;

		/// <summary>
		/// Set to true only for as long as the modal dialog is being shown.
		/// </summary>
		public bool SearchDialogVisible = false;
		public TextBoxProduktionsID()
		{
			ProduktionsIDToolTip.AutoPopDelay = 5000;
			ProduktionsIDToolTip.InitialDelay = 500;
			ProduktionsIDToolTip.ReshowDelay = 500;
			ProduktionsIDToolTip.ShowAlways = true;

			MenuItemSearch = new MenuItem("Übersicht", new System.EventHandler(SearchProduktionsID_Click), Shortcut.F10);


			this.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.CharacterCasing = CharacterCasing.Normal;
			this.MaxLength = 15;
			this.LagermengenView = null;
			this.SearchColumn = LagermengenViewListSortColumns.ArtikelBez;
		}

		public LagermengenViewListSortColumns SearchColumn
		{
			get
			{
				return _SearchColumn;
			}
			set
			{
				_SearchColumn = value;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// The context menu is rebuilt on every focus gain, using the parent control.
			SortedContextMenu ContextMenu = new SortedContextMenu(this.Parent);

			ContextMenu.AddMenuItem(MenuItemSearch);
			this.ContextMenu = ContextMenu.CreateContextMenu();
			base.OnGotFocus (e);
		}

		#region Search Artikelbezeichnung
		public virtual void SearchProduktionsID_Click(object sender, EventArgs e)
		{
			if (LagermengenView == null) return;
			DialogResult DialogResult;

			string Search = this.Text;

			BestandDetailSelectDialog SearchPanel = new BestandDetailSelectDialog();
			SearchPanel.LagermengenViewList = LagermengenView;

			// Preselects the row found by looking up the current text in the chosen search column.
			SearchPanel.SelectedRow = SearchPanel.LagermengenViewList.IndexOf(_SearchColumn,Search,false);;

			// Any exception from the dialog is swallowed, so Text keeps its old value.
			try
			{
				SearchDialogVisible = true;
				DialogResult = SearchPanel.ShowDialog();
				SearchDialogVisible = false;

                                // Cancelling the dialog leaves Text unchanged.
                                if (DialogResult != DialogResult.OK) return;

				this.Text=SearchPanel.SelectedLagermengenView.ProduktionsID;
			}
			catch
			{
			}
		}
		#endregion

	}
}
