/*
 * Text box that shows one article in one of several columns and lets the user pick it by typed
 * number, by an F10 search dialog or by Escape. The search column decides the alignment, casing
 * and length limit, which field is displayed and which dialog opens. The current article falls
 * back to a default value when none is set. In number mode, Return resolves the typed text against
 * the article list, and focus loss cancels pending data-binding edits. Changes made by user action
 * raise ArtikelChanged; assigning ArtikelItemView in code does not.
 */
using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	public class TextBoxArtikel : TextBox
	{
        private MenuItem MenuItemSearch = null;
        private ToolTip AktikelToolTip = new ToolTip();
        /// <summary>
        /// When true, Return on an unknown number raises ArtikelChanged with the text, and leaving
        /// the box keeps that pending binding edit.
        /// </summary>
        public bool AllowNewArtikelnummer = false;
        public ArtikelItemView _DefaultValue = null;
        private ArtikelItemView _ArtikelItemView = null;
        private ArtikelViewListSortColumns _SearchColumn = ArtikelViewListSortColumns.Artikelnummer;
        /// <summary>
        /// Must be set before searching or pressing Escape/Return; these use it directly.
        /// </summary>
        public ArtikelViewList ArtikelViewList = null;
        /// <summary>
        /// When set, the search dialog shows this list instead of ArtikelViewList, but the Return
        /// lookup still uses ArtikelViewList.
        /// </summary>
        public ArtikelViewList FilteredArtikelViewList = null;

        /// <summary>
        /// True only while a search dialog is open.
        /// </summary>
        public bool SearchDialogVisible = false;

        public TextBoxArtikel()
		{
            AktikelToolTip.AutoPopDelay = 5000;
            AktikelToolTip.InitialDelay = 500;
            AktikelToolTip.ReshowDelay = 500;
            AktikelToolTip.ShowAlways = true;
            MenuItemSearch = new MenuItem("Übersicht", new EventHandler(SearchArtikel_Click), Shortcut.F10);
            // Clears the text and tooltip at start.
            ArtikelItemView = null;
            // The field already holds this value, but the setter must run to apply the right
            // alignment and the nine-character limit.
            SearchColumn = ArtikelViewListSortColumns.Artikelnummer;
        }

        /// <summary>
        /// Sets the display rules per column, for example MatchCode gives left alignment, upper
        /// case and 45 characters. A value not listed keeps the previous formatting.
        /// </summary>
        public ArtikelViewListSortColumns SearchColumn
        {
            set 
            {
                _SearchColumn = value;
                switch (_SearchColumn)
                {
                    case ArtikelViewListSortColumns.Artikelnummer:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 9;
                        break;
                    case ArtikelViewListSortColumns.MatchCode:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Upper;
                        this.MaxLength = 45;
                        break;
                    case ArtikelViewListSortColumns.Bezeichnung:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = int.MaxValue;
                        break;
                    case ArtikelViewListSortColumns.CodiertartikelNummerCode:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 20;
                        break;
                    case ArtikelViewListSortColumns.ArtikelCodeNummer:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 10;
                        break;
                    case ArtikelViewListSortColumns.ArtikelCodeSize:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 5;
                        break;
                    case ArtikelViewListSortColumns.ArtikelCodeColorit:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 5;
                        break;
                }
            }
            get {return _SearchColumn;}
        }

		public event EventHandler ArtikelChanged;

		protected override void OnGotFocus(EventArgs e)
		{
			// Rebuilt on every focus so the menu reflects the current parent, with the search item
			// (F10) added.
			SortedContextMenu menu = new SortedContextMenu(this.Parent);
			menu.AddMenuItem(MenuItemSearch);
			this.ContextMenu = menu.CreateContextMenu();
			base.OnGotFocus (e);
		}

		/// <summary>
		/// Only in number mode. The pending binding edit is cancelled, reverting the bound value,
		/// unless new numbers are allowed and the text is not in the list.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
		    if (_SearchColumn != ArtikelViewListSortColumns.Artikelnummer)
		        return;
		    if (AllowNewArtikelnummer)
		    {
		        int i = ArtikelViewList.IndexOf(ArtikelViewListSortColumns.Artikelnummer, Text, true);
                if (i == -1)
                    return;
            }
            if (_SearchColumn == ArtikelViewListSortColumns.Artikelnummer)
            {
                foreach (Binding b in DataBindings)
                    b.BindingManagerBase.CancelCurrentEdit();
            }
		}

        /// <summary>
        /// In number mode, letters, punctuation and separators such as space are swallowed; digits
        /// and control keys such as Backspace pass. Typing "12a-3" leaves "123".
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_SearchColumn != ArtikelViewListSortColumns.Artikelnummer)
                return;
            if (char.IsLetter(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar))
                e.Handled = true;
            else
            {
                e.Handled = false;
            }
        }
		
        /// <summary>
        /// Picks the displayed field from the search column; returns "" for no article or an
        /// unlisted column.
        /// </summary>
        private string GetTextValue()
        {
            if (_ArtikelItemView == null)
                return "";

            switch (_SearchColumn)
            {
                case ArtikelViewListSortColumns.Artikelnummer:
                    return _ArtikelItemView.ArtikelnummerView.ToString();
                case ArtikelViewListSortColumns.MatchCode:
                    return _ArtikelItemView.MatchCode;
                case ArtikelViewListSortColumns.Bezeichnung:
                    return _ArtikelItemView.Bezeichnung;
                case ArtikelViewListSortColumns.CodiertartikelNummerCode:
                    return _ArtikelItemView.ArtikelCode;
                case ArtikelViewListSortColumns.ArtikelCodeNummer:
                    return _ArtikelItemView.ArtikelCodeNummer.ToString();
                case ArtikelViewListSortColumns.ArtikelCodeSize:
                    return _ArtikelItemView.ArtikelCodeSize.ToString();
                case ArtikelViewListSortColumns.ArtikelCodeColorit:
                    return _ArtikelItemView.ArtikelCodeColorit.ToString();
            }
            return "";
        }

        /// <summary>
        /// The getter falls back to DefaultValue, but the setter shows only the value itself. After
        /// assigning null, the text is blank while the getter still reports the default.
        /// </summary>
        public ArtikelItemView ArtikelItemView
        {
            get
            {
                if (_ArtikelItemView != null)
                    return _ArtikelItemView;
                return DefaultValue;
            }
            set 
            {
                _ArtikelItemView = value;
                this.Text = GetTextValue();
                AktikelToolTip.SetToolTip(this, _ArtikelItemView == null ? "" : _ArtikelItemView.ToString());

            }
        }

		/// <summary>
		/// Pushed into the display only while no article is set. Once pushed, the default is stored
		/// as the current article, so a later default change no longer replaces it.
		/// </summary>
		public ArtikelItemView DefaultValue
		{
			get {return _DefaultValue;}
			set 
			{
				_DefaultValue = value;				
				if (_ArtikelItemView == null)
					ArtikelItemView = _DefaultValue;				
			}
		}
		
		/// <summary>
		/// Sorts both lists by the current column before opening the dialog, so the preselected row
		/// is looked up in that order. Cancelling leaves the article unchanged.
		/// </summary>
		public virtual void SearchArtikel_Click(object sender, System.EventArgs e)
        {
            if (ArtikelViewList == null)
                return;
			ArtikelViewList.SortColumn = _SearchColumn;
            if (FilteredArtikelViewList != null)
                FilteredArtikelViewList.SortColumn = _SearchColumn; 
            DialogResult res;
            string txt = Text;
            switch (_SearchColumn)
            {
                case ArtikelViewListSortColumns.Artikelnummer:
                case ArtikelViewListSortColumns.MatchCode:
                case ArtikelViewListSortColumns.Bezeichnung:
                case ArtikelViewListSortColumns.CodiertartikelNummerCode:
                    // Number, match code, description and code columns share the general dialog;
                    // the three code-part columns below use the split dialog.
                    DisEnabledArtikelSelectDialog dlg1 = new DisEnabledArtikelSelectDialog();
                    if (FilteredArtikelViewList != null)
                        dlg1.ArtikelViewList = FilteredArtikelViewList;
                    else
                        dlg1.ArtikelViewList = ArtikelViewList;
                    // Preselects the row whose current column matches the box text.
                    dlg1.SelectedRow = dlg1.ArtikelViewList.IndexOf(_SearchColumn, txt);
                    SearchDialogVisible = true;
                    res = dlg1.ShowDialog();
                    SearchDialogVisible = false;
                    if (res != DialogResult.OK)
                        return;
                    // Set before raising the event so handlers read the new value from the box.
                    ArtikelItemView = dlg1.SelectedArtikelView;
                    FireArtikelChanged(new ArtikelChangedEventArgs(dlg1.SelectedArtikelView));
                    break;
                case ArtikelViewListSortColumns.ArtikelCodeNummer:
                case ArtikelViewListSortColumns.ArtikelCodeSize:
                case ArtikelViewListSortColumns.ArtikelCodeColorit:
                    DisEnabledArtikelCodeSplitSelectDialog dlg2 = new DisEnabledArtikelCodeSplitSelectDialog();
                    if (FilteredArtikelViewList != null)
                        dlg2.ArtikelViewList = FilteredArtikelViewList;
                    else
                        dlg2.ArtikelViewList = ArtikelViewList;
                    dlg2.SelectedRow = dlg2.ArtikelViewList.IndexOf(_SearchColumn, txt);
                    SearchDialogVisible = true;
                    res = dlg2.ShowDialog();
                    SearchDialogVisible = false;
                    if (res != DialogResult.OK)
                        return;
                    ArtikelItemView = dlg2.SelectedArtikelView;
                    FireArtikelChanged(new ArtikelChangedEventArgs(dlg2.SelectedArtikelView));
                    break;
            }
		}

		private void FireArtikelChanged(ArtikelChangedEventArgs e)
		{
			if (ArtikelChanged != null)
                ArtikelChanged(this, e);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Process the Escape key
            if (keyData == Keys.Escape)
            {
                // Escape restores the default or, with no default, the first list entry, raises
                // the change, and then falls through to the base handling, since Escape is not
                // Return.
                ArtikelItemView = DefaultValue != null ? DefaultValue : ArtikelViewList[0];
                FireArtikelChanged(new ArtikelChangedEventArgs(ArtikelItemView));
            }
		    if (keyData != Keys.Return)
		        return base.ProcessDialogKey(keyData);
		    if (_SearchColumn != ArtikelViewListSortColumns.Artikelnummer)
		        return base.ProcessDialogKey(keyData);
		    // Return on text that already matches the current article needs no lookup.
		    if (ArtikelItemView != null && Text == ArtikelItemView.ArtikelnummerView)
		        return base.ProcessDialogKey(keyData);
		    // Empty text with no default: pending binding edits are cancelled and true is
		    // returned, so the key is consumed without the base handling.
		    if (Text == "" && DefaultValue == null)
		    {
		        foreach (Binding b in DataBindings)
		            b.BindingManagerBase.CancelCurrentEdit();

		        return true;
		    }
		    if (Text == "")
		    {
		        ArtikelItemView = DefaultValue;
		        FireArtikelChanged(new ArtikelChangedEventArgs(ArtikelItemView));

		        return base.ProcessDialogKey(keyData);
		    }
		    // Exact lookup in the number column; on a hit the article is set and the change is
		    // raised.
		    int index = ArtikelViewList.IndexOf(ArtikelViewListSortColumns.Artikelnummer, Text, true);
		    if (index != -1)
		    {
		        ArtikelItemView = (ArtikelItemView)ArtikelViewList[index];
		        FireArtikelChanged(new ArtikelChangedEventArgs(ArtikelItemView));
		        return base.ProcessDialogKey(keyData);
		    }
		    // Unknown number: either report the raw text or open the search dialog so the user can
		    // pick one.
		    if (AllowNewArtikelnummer)
		        FireArtikelChanged(new ArtikelChangedEventArgs(Text));
		    else
		        SearchArtikel_Click(this, null);


		    return base.ProcessDialogKey(keyData);
		}
    }
}
