/*
 * Text box that shows one article batch item and lets the user pick it by typed number, by an F10
 * search dialog or by Escape. The search column sets the alignment, casing and length limit and
 * chooses which field of the item is displayed. The current item falls back to a default when none
 * is set. In batch-number mode, Return resolves the typed text against the batch list and raises
 * ArtikelbatchnummerChanged with either the found item or the raw text.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
    public class TextBoxArtikelbatchnummer : TextBox
    {
        private MenuItem MenuItemSearch = null;
        private ToolTip AktikelToolTip = new ToolTip();
        /// <summary>
        /// When true, Return on an unknown number raises the change event with only the text
        /// instead of opening the search dialog.
        /// </summary>
        public bool AllowNewArtikelnummer = false;

        public ArtikelBatchnummerItemView _DefaultValue = null;
        private ArtikelBatchnummerItemView _ArtikelBatchnummerItemView = null;
        private ArtikelBatchnummerViewListSortColumns _SearchColumn = ArtikelBatchnummerViewListSortColumns.Batchnummer;
        /// <summary>
        /// Needed for Escape, Return and the search menu; the search returns early when it is null.
        /// </summary>
        public ArtikelBatchnummerViewList ArtikelBatchnummerViewList = null;
        public ArtikelBatchnummerViewList FilteredArtikelBatchnummerViewList = null;

        /// <summary>
        /// True only while the search dialog is open.
        /// </summary>
        public bool SearchDialogVisible = false;

        public TextBoxArtikelbatchnummer()
        {
            AktikelToolTip.AutoPopDelay = 5000;
            AktikelToolTip.InitialDelay = 500;
            AktikelToolTip.ReshowDelay = 500;
            AktikelToolTip.ShowAlways = true;
            MenuItemSearch = new MenuItem("Übersicht", new EventHandler(SearchArtikelbatchnummer_Click), Shortcut.F10);
            ArtikelBatchnummerItemView = null;
            // The field already holds Batchnummer; the setter call is needed to apply right
            // alignment and the nine-character limit.
            SearchColumn = ArtikelBatchnummerViewListSortColumns.Batchnummer;
        }

        /// <summary>
        /// For example, MatchCode gives left alignment, upper case and 45 characters; a value not
        /// listed keeps the previous formatting.
        /// </summary>
        public ArtikelBatchnummerViewListSortColumns SearchColumn
        {
            set
            {
                _SearchColumn = value;
                switch (_SearchColumn)
                {
                    case ArtikelBatchnummerViewListSortColumns.Batchnummer:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 9;
                        break;
                    case ArtikelBatchnummerViewListSortColumns.MatchCode:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Upper;
                        this.MaxLength = 45;
                        break;
                    case ArtikelBatchnummerViewListSortColumns.Bezeichnung:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = int.MaxValue;
                        break;
                }
            }
            get { return _SearchColumn; }
        }

        public event EventHandler ArtikelbatchnummerChanged;

        /// <summary>
        /// Rebuilt on every focus from the current parent, with the search item (F10) added.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            SortedContextMenu menu = new SortedContextMenu(this.Parent);
            menu.AddMenuItem(MenuItemSearch);
            this.ContextMenu = menu.CreateContextMenu();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// In batch-number mode, letters, punctuation and separators are swallowed while digits and
        /// control keys pass. Typing "4 7x" leaves "47".
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_SearchColumn != ArtikelBatchnummerViewListSortColumns.Batchnummer)
                return;
            if (char.IsLetter(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar))
                e.Handled = true;
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Returns "" for no item or an unlisted column; in batch-number mode the item's
        /// ArtikelnummerView is shown.
        /// </summary>
        private string GetTextValue()
        {
            if (_ArtikelBatchnummerItemView == null)
                return "";

            switch (_SearchColumn)
            {
                case ArtikelBatchnummerViewListSortColumns.Batchnummer:
                    return _ArtikelBatchnummerItemView.ArtikelnummerView.ToString();
                case ArtikelBatchnummerViewListSortColumns.MatchCode:
                    return _ArtikelBatchnummerItemView.MatchCode;
                case ArtikelBatchnummerViewListSortColumns.Bezeichnung:
                    return _ArtikelBatchnummerItemView.Bezeichnung;
            }
            return "";
        }

        /// <summary>
        /// The getter falls back to DefaultValue, but the text shows only the stored item, so after
        /// assigning null the box is blank while the getter reports the default. Assigning here
        /// raises no change event.
        /// </summary>
        public ArtikelBatchnummerItemView ArtikelBatchnummerItemView
        {
            get
            {
                if (_ArtikelBatchnummerItemView != null)
                    return _ArtikelBatchnummerItemView;
                return DefaultValue;
            }
            set
            {
                _ArtikelBatchnummerItemView = value;
                this.Text = GetTextValue();
                AktikelToolTip.SetToolTip(this, _ArtikelBatchnummerItemView == null ? "" : _ArtikelBatchnummerItemView.ToString());

            }
        }

        /// <summary>
        /// Applied to the display only while no item is stored. Once applied, the default becomes
        /// the stored item, so a later default change leaves the display as it is.
        /// </summary>
        public ArtikelBatchnummerItemView DefaultValue
        {
            get { return _DefaultValue; }
            set
            {
                _DefaultValue = value;
                if (_ArtikelBatchnummerItemView == null)
                    ArtikelBatchnummerItemView = _DefaultValue;
            }
        }

        /// <summary>
        /// Opens the select dialog over ArtikelBatchnummerViewList and keeps SearchDialogVisible
        /// true for as long as the dialog is modal.
        /// </summary>
        public virtual void SearchArtikelbatchnummer_Click(object sender, System.EventArgs e)
        {
            if (ArtikelBatchnummerViewList == null)
                return;

            DisEnabledArtikelBatchnummerSelectDialog dlg = new DisEnabledArtikelBatchnummerSelectDialog();
            dlg.ArtikelBatchnummerViewList = ArtikelBatchnummerViewList;

            SearchDialogVisible = true;
            DialogResult res = dlg.ShowDialog();
            SearchDialogVisible = false;
        }

        private void FireArtikelbatchnummerChanged(ArtikelBatchnummerChangedEventArgs e)
        {
            if (ArtikelbatchnummerChanged != null)
                ArtikelbatchnummerChanged(this, e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Process the Escape key
            if (keyData == Keys.Escape)
            {
                // Escape resets to the default or, with no default, the list's first entry, raises
                // the change, and then reaches the base handling below.
                this.ArtikelBatchnummerItemView = DefaultValue != null ? DefaultValue : ArtikelBatchnummerViewList[0];
                FireArtikelbatchnummerChanged(new ArtikelBatchnummerChangedEventArgs(this.ArtikelBatchnummerItemView));
            }
            if (keyData != Keys.Return)
                return base.ProcessDialogKey(keyData);
            if (_SearchColumn != ArtikelBatchnummerViewListSortColumns.Batchnummer)
                return base.ProcessDialogKey(keyData);
            // Text already matching the current item needs no lookup.
            if (ArtikelBatchnummerItemView != null && Text == ArtikelBatchnummerItemView.ArtikelnummerView)
                return base.ProcessDialogKey(keyData);
            // Empty text with no default: pending binding edits are cancelled and the key is
            // consumed by returning true.
            if (Text == "" && DefaultValue == null)
            {
                foreach (Binding b in DataBindings)
                    b.BindingManagerBase.CancelCurrentEdit();

                return true;
            }
            if (Text == "")
            {
                ArtikelBatchnummerItemView = DefaultValue;
                FireArtikelbatchnummerChanged(new ArtikelBatchnummerChangedEventArgs(this.ArtikelBatchnummerItemView));

                return base.ProcessDialogKey(keyData);
            }
            // Exact lookup in the batch-number column; on a hit the item is set first so handlers
            // read the new value.
            int index = ArtikelBatchnummerViewList.IndexOf(ArtikelBatchnummerViewListSortColumns.Batchnummer, Text, true);
            if (index != -1)
            {
                ArtikelBatchnummerItemView = (ArtikelBatchnummerItemView)ArtikelBatchnummerViewList[index];
                FireArtikelbatchnummerChanged(new ArtikelBatchnummerChangedEventArgs(this.ArtikelBatchnummerItemView));
                return base.ProcessDialogKey(keyData);
            }
            // Unknown number: either report the raw text, with a null view in the args, or open
            // the search dialog.
            if (AllowNewArtikelnummer)
                FireArtikelbatchnummerChanged(new ArtikelBatchnummerChangedEventArgs(Text));
            else
                SearchArtikelbatchnummer_Click(this, null);


            return base.ProcessDialogKey(keyData);
        }
    }
}
