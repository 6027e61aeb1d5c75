/*
 * Text box for picking a contact from a KontakteViewList by one search column, such as the number
 * or the match code. The chosen contact is held in KontaktView, which writes the column's value
 * into the text and builds a tooltip. Typed text is resolved on Enter or when focus leaves, either
 * directly when it matches exactly one contact or through KontaktSelectDialog, and the result is
 * announced through KontaktChanged. DefaultValue stands in whenever no contact is set, and two
 * flags keep OnLeave from resolving again while the dialog is open or just after Enter has already
 * done so.
 */
namespace DAL.Kontakte.Forms 
{
	using System; 
	using DAL;
	using System.Windows.Forms;
    using DAL.Konstante;
    using DAL.Common.Forms;

	/// <summary>
	/// Zusammenfassung für TextBoxKontakt.
	/// </summary>
	public class TextBoxKontakt : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Search menu entry with F10, added to the context menu that is rebuilt on each focus.
		/// </summary>
		public System.Windows.Forms.MenuItem MenuItemSearch = null;
        ToolTip KontaktToolTip = new ToolTip();
    
		/// <summary>
		/// With AllowChange, Escape does not reset the contact and leaving the box does not look it
		/// up.
		/// </summary>
		public bool AllowChange = false;
		/// <summary>
		/// Lets an unknown number be reported as a new contact number instead of opening the
		/// dialog.
		/// </summary>
		public bool AllowNewKontaktnummer = false;

		KontakteItemView _DefaultValue = null;
        KontakteItemView _KontaktView = null;

        KontakteViewListSortColumns _SearchColumn = KontakteViewListSortColumns.Default;
		public KontakteViewList KontakteViewList = null;

		/// <summary>
		/// True while the selection dialog is open, so that OnLeave, raised as focus moves to the
		/// dialog, does nothing.
		/// </summary>
		bool bDialog = false;

		/// <summary>
		/// Set once Enter has resolved the text; OnLeave skips until the next OnGotFocus clears it.
		/// </summary>
		bool bProcessDialogKey = false;

		public TextBoxKontakt()
		{
            KontaktToolTip.AutoPopDelay = 5000;
            KontaktToolTip.InitialDelay = 500;
            KontaktToolTip.ReshowDelay = 500;
            KontaktToolTip.ShowAlways = true;
            //
            // MenuItem-Suche
            //
            MenuItemSearch = new MenuItem("Übersicht", new EventHandler(this.SearchContact_Click), Shortcut.F10);

            // Runs the setter so that the text and tooltip start empty.
            KontaktView = null;
            // Applies the number layout: right-aligned and at most 6 characters.
            SearchColumn = KontakteViewListSortColumns.Default;
		}

        /// <summary>
        /// Switching the column also sets alignment, casing and MaxLength for its values, and
        /// MatchCode is forced to upper case.
        /// </summary>
        public KontakteViewListSortColumns SearchColumn
        {
            get { return _SearchColumn; }
            set
            {
                _SearchColumn = value;
                switch (_SearchColumn)
                {
                    case KontakteViewListSortColumns.Default:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 6;
                        break;
                    case KontakteViewListSortColumns.MatchCode:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Upper;
                        this.MaxLength = 45;
                        break;
                    case KontakteViewListSortColumns.Adressgruppe:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 20;
                        break;
                    case KontakteViewListSortColumns.PLZ:
                        this.TextAlign = HorizontalAlignment.Right;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 8;
                        break;
                    case KontakteViewListSortColumns.Ort:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 35;
                        break;
                    case KontakteViewListSortColumns.Vorname:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 35;
                        break;
                    case KontakteViewListSortColumns.Zuname:
                        this.TextAlign = HorizontalAlignment.Left;
                        this.CharacterCasing = CharacterCasing.Normal;
                        this.MaxLength = 35;
                        break;
                }
            }
        }

        public event EventHandler KontaktChanged;

		private void SelectKontaktIfUnique()
		{
			// Empty text or 0 falls back to the default contact, and the event is raised only if
			// the default was not already the current contact by reference.
			if ((this.Text.Length == 0 || this.Text == "0") && DefaultValue != null)
			{
                if (KontaktView == DefaultValue) return;
                KontaktView = DefaultValue;
                FireKontaktChanged(new KontaktChangedEventArgs(KontaktView));
			}
			else
			{
				// Nothing to do while the text still shows the current contact's value.
				if (GetTextValue() == this.Text) return;
				// Bestimmen der Position des gemachten Textes in der Feldliste
				int index = 0;
                if (_SearchColumn == KontakteViewListSortColumns.Default)
				{
					try 
					{
						// Text that is not a number is looked up as -1.
						int i = int.Parse(this.Text);
						index = KontakteViewList.IndexOf(_SearchColumn, i, true);
					}
					catch 
					{
						index = KontakteViewList.IndexOf(_SearchColumn, -1, true);
					}
				}
				else
					index = KontakteViewList.IndexOf(_SearchColumn, this.Text, true);
                KontakteItemView NewKontaktView = null;
				if (index != -1)
                    NewKontaktView = (KontakteItemView)KontakteViewList[index];

				// An unknown number, when new numbers are allowed, is reported only as a number,
				// and non-numeric text reports 0; KontaktView stays unchanged.
				if (index == -1 && _SearchColumn == KontakteViewListSortColumns.Default && AllowNewKontaktnummer)
				{
                    int i = 0;
                    try
                    {
                        i = int.Parse(this.Text);
                    }
                    catch (Exception)
                    {
                    }
                    FireKontaktChanged(new KontaktChangedEventArgs(i));
				}
				else
				{
                    // The same contact by ID raises no event.
                    if (KontaktView != null && NewKontaktView != null && NewKontaktView.ID == KontaktView.ID) return;
                    if (NewKontaktView == null)
                    {
                        SearchContact_Click(this, null);
                        return;
                    }

					// A match is taken only if the text identifies exactly one contact; otherwise
					// the dialog lets the user choose.
					bool bUnique = KontakteViewList.IsUnique(_SearchColumn, this.Text);
					if (bUnique)
					{
                        KontaktView = NewKontaktView;
                        FireKontaktChanged(new KontaktChangedEventArgs(KontaktView));
					}
					else
					{
                        SearchContact_Click(this, null);
					}
				}
			}
		}


		#region override event methods
		protected override void OnGotFocus(EventArgs e)
		{
			bProcessDialogKey=false;
            // The context menu is built from the parent's menu plus the search entry.
            SortedContextMenu ContextMenu = new SortedContextMenu(this.Parent);
            ContextMenu.AddMenuItem(MenuItemSearch);
            this.ContextMenu = ContextMenu.CreateContextMenu();
			base.OnGotFocus (e);
		}
        protected override void OnLeave(EventArgs e)
        {
            if (bProcessDialogKey) return;
            if (bDialog) return;
            base.OnLeave(e);
            if (KontakteViewList == null) return;

            // With AllowChange on a column other than the number, leaving keeps the typed text as
            // it is.
            if (AllowChange && _SearchColumn != KontakteViewListSortColumns.Default) return;

            if (AllowChange && _SearchColumn == KontakteViewListSortColumns.Default)
            {
                int index = KontakteViewList.IndexOf(KontakteViewListSortColumns.Default, this.Text, true);

                if (index != -1)
                {
                    // When the typed number already exists, the pending edits of every data
                    // binding are discarded.
                    foreach (Binding bind in this.DataBindings)
                        bind.BindingManagerBase.CancelCurrentEdit();
                }

                this.SelectAll();
            }
            else
            {
              
                SelectKontaktIfUnique();
            }
        }


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
            if (_SearchColumn != KontakteViewListSortColumns.Default) return;
		    // In number mode, letters, punctuation and separators such as spaces are swallowed,
		    // while digits and control keys like Backspace pass.
		    if (char.IsLetter(e.KeyChar) ||
				char.IsPunctuation(e.KeyChar)||
				char.IsSeparator(e.KeyChar))
				e.Handled = true;
			else
			{
				e.Handled = false;
			}
		}
		#endregion

		/// <summary>
		/// Gives the current contact's value in the active column, and empty text when no contact
		/// is set, even if a default exists.
		/// </summary>
		private string GetTextValue()
		{
            if (_KontaktView == null) return "";
            switch (_SearchColumn)
            {
                case KontakteViewListSortColumns.Default:
                    return _KontaktView.Nummer.ToString();
                case KontakteViewListSortColumns.MatchCode:
                    return _KontaktView.MatchCode;
                case KontakteViewListSortColumns.Adressgruppe:
                    return _KontaktView.Adressgruppe;
                case KontakteViewListSortColumns.Ort:
                    return _KontaktView.Ort;
                case KontakteViewListSortColumns.PLZ:
                    return _KontaktView.PLZ;
                case KontakteViewListSortColumns.Vorname:
                    return _KontaktView.Vorname;
                case KontakteViewListSortColumns.Zuname:
                    return _KontaktView.Zuname;
                default:
                    return "";
            }
        }

        public KontakteItemView KontaktView
		{
            // Falls back to DefaultValue, so this returns null only when neither is set.
            get { if (_KontaktView != null) return _KontaktView; else return _DefaultValue; }
			set
			{
                _KontaktView = value;
                // The setter raises no KontaktChanged; callers fire the event themselves.
                this.Text = GetTextValue();	
                string s = "";
                if (_KontaktView != null)
                {
                    // The tooltip holds Nr. and the number, a (Gelöscht) mark for deleted
                    // contacts, then the contact's text on a second line.
                    s = "Nr. " + _KontaktView.Nummer.ToString();
                    if (_KontaktView.Gelöscht) s+= " (Gelöscht)";
                    s += "\n";
                    s += _KontaktView.ToString();
                }
                KontaktToolTip.SetToolTip(this, s);
			}
		}

		public KontakteItemView DefaultValue
		{
			get { return _DefaultValue; }
			set 
			{
                _DefaultValue = value;
                // The default is shown only while no contact has been chosen.
                if (_KontaktView == null)
                    KontaktView = _DefaultValue;
			}
		}
        
		private void SearchContact_Click(object sender, EventArgs e)
		{
            if (KontakteViewList == null) return;
			// Sorts the shared list by the search column before the dialog shows it.
			KontakteViewList.SortColumn = _SearchColumn;
			KontaktSelectDialog frm = new KontaktSelectDialog();
			frm.KontakteViewList = KontakteViewList; 
			if (_SearchColumn == KontakteViewListSortColumns.Default)
			{
				int i = 0;
				try 
				{
					i = int.Parse(this.Text);
				}
				catch (Exception)
				{
				}
                // Preselects a row with a non-exact search; non-numeric text searches for 0.
                frm.SelectedRow = KontakteViewList.IndexOf(_SearchColumn, i, false);
			}
			else
			frm.SelectedRow = KontakteViewList.IndexOf(_SearchColumn, this.Text, false);
			try
			{
				// The flag is cleared in finally, so an exception from the dialog does not leave
				// OnLeave disabled.
				bDialog = true;
				if (frm.ShowDialog() != DialogResult.OK) return;
			}
			finally
			{
				bDialog = false;
			}
            // On OK the selection replaces the contact even when it is null, but the event is
            // raised only for a non-null selection.
            this.KontaktView = frm.SelectedKontaktView;
            if(KontaktChanged != null && frm.SelectedKontaktView != null)
                KontaktChanged(this, new KontaktChangedEventArgs(frm.SelectedKontaktView));
		}

        private void FireKontaktChanged(KontaktChangedEventArgs e)
        {
            if (KontaktChanged != null) KontaktChanged(this, e);
        }

		protected override bool ProcessDialogKey(Keys keyData)
		{
            // Escape without AllowChange resets to the default or to the first list entry, then
            // falls through to the normal key handling.
            if (keyData == Keys.Escape && !AllowChange)
            {
                this.KontaktView = DefaultValue != null ? DefaultValue : 
                    (KontakteItemView)KontakteViewList[0];

                FireKontaktChanged(new KontaktChangedEventArgs(KontaktView));
            }

            if (keyData == Keys.Enter)
            {
                if (_SearchColumn != KontakteViewListSortColumns.Default) return base.ProcessDialogKey(keyData);

                int i = 0;

                try
                {
                    i = int.Parse(this.Text);
                }
                catch
                {
                }

                // With a default set, 0 or non-numeric text is cleared so that the default is
                // taken below.
                if (_SearchColumn == KontakteViewListSortColumns.Default && DefaultValue != null && i == 0)
                    this.Text = "";

                // Marks the text as resolved so that the following OnLeave does not look it up
                // again.
                bProcessDialogKey = true;
                if (this.Text.Length == 0 && DefaultValue != null)
                {
                    KontaktView = DefaultValue;
                    FireKontaktChanged(new KontaktChangedEventArgs(KontaktView));
                    return base.ProcessDialogKey(keyData);
                }

                if (!AllowChange)
                {
                    SelectKontaktIfUnique();
                    return base.ProcessDialogKey(keyData);
                }

                if (_SearchColumn == KontakteViewListSortColumns.Default)
                {
                    // With AllowChange, an exact match is selected directly without checking
                    // uniqueness.
                    int index = KontakteViewList.IndexOf(KontakteViewListSortColumns.Default, this.Text, true);
                    if (index != -1)
                    {
                        KontaktView = (KontakteItemView)KontakteViewList[index];
                        FireKontaktChanged(new KontaktChangedEventArgs(KontaktView));
                    }
                    else
                    {
                        if (AllowNewKontaktnummer)
                            FireKontaktChanged(new KontaktChangedEventArgs(i));
                        else
                            SearchContact_Click(this, null);
                    }
                }
            }

            return base.ProcessDialogKey(keyData);
		}

	}//Ende class
}//Ende namespace
