/*
 * Offers a text-block picker made of two drop-down lists: the left one holds the identifiers of
 * the assigned list, the right one holds the entries that share the chosen identifier. Assigning
 * the list fills the left box and keeps the prior selection. Choosing an identifier refills the
 * right box and selects its first entry. Each change in the right box raises TextbausteinChanged.
 * Setting the selection drives both boxes in that order, and key handling lets Delete clear the
 * selection and Return move to the second box.
 */
namespace DAL.Textbaustein.Forms
{
    #region Using Directives

    using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using DAL.Common.Forms;

    #endregion

	public class ComboBoxTextbaustein : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Lists the identifiers; its selection decides which entries the other box shows.
        /// </summary>
        private DAL.Common.Forms.ComboBoxKeySelect ComboBoxTextbausteinKennungen;
        /// <summary>
        /// Holds the item views of the selected identifier; its selection is the control's value.
        /// </summary>
        private DAL.Common.Forms.ComboBoxKeySelect ComboBoxZusatztext;

        #region Constructor

        public ComboBoxTextbaustein()
		{
			InitializeComponent();
		}

        #endregion
        #region Designer generated code
        private void InitializeComponent()
		{
            this.ComboBoxTextbausteinKennungen = new DAL.Common.Forms.ComboBoxKeySelect();
            this.ComboBoxZusatztext = new DAL.Common.Forms.ComboBoxKeySelect();
            this.SuspendLayout();
            // 
            // ComboBoxTextbausteinKennungen
            // 
            this.ComboBoxTextbausteinKennungen.Dock = System.Windows.Forms.DockStyle.Left;
            this.ComboBoxTextbausteinKennungen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTextbausteinKennungen.Name = "ComboBoxTextbausteinKennungen";
            this.ComboBoxTextbausteinKennungen.Size = new System.Drawing.Size(120, 21);
            this.ComboBoxTextbausteinKennungen.TabIndex = 2;
            this.ComboBoxTextbausteinKennungen.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTextbausteinKennungen_SelectedIndexChanged);
            // 
            // ComboBoxZusatztext
            // 
            this.ComboBoxZusatztext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ComboBoxZusatztext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxZusatztext.Location = new System.Drawing.Point(120, 0);
            this.ComboBoxZusatztext.Name = "ComboBoxZusatztext";
            this.ComboBoxZusatztext.Size = new System.Drawing.Size(344, 21);
            this.ComboBoxZusatztext.TabIndex = 2;
            this.ComboBoxZusatztext.SelectedIndexChanged += new System.EventHandler(this.ComboBoxZusatztext_SelectedIndexChanged);
            // 
            // ComboBoxTextbaustein
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ComboBoxZusatztext,
                                                                          this.ComboBoxTextbausteinKennungen});
            this.Name = "ComboBoxTextbaustein";
            this.Size = new System.Drawing.Size(464, 24);
            this.ResumeLayout(false);

		}
        #endregion
        #region Eigenschaften

        public DAL.Textbausteine.TextbausteineViewList Textbausteine
        {
            set
            {
                // The same reference means nothing to rebuild, so the current selection stays as
                // it is.
                if (_Textbausteine == value) return;

                this.SuspendLayout();
                _Textbausteine = value;

                // Read before clearing, because the getter reads the second box, which the rebuild
                // may empty.
                DAL.Textbausteine.TextbausteineItemView SelectedItem = this.SelectedTextbaustein;

                ComboBoxTextbausteinKennungen.Items.Clear();
                if (_Textbausteine == null)
                {
                    this.ResumeLayout();
                    return;
                }

                foreach (string Kennung in _Textbausteine.Kennungen)
                    ComboBoxTextbausteinKennungen.Items.Add(Kennung);

                // Reselects the earlier entry in the new list by its identifier and ID.
                SelectedTextbaustein = SelectedItem;

                this.ResumeLayout();
            }
            get
            {
                return _Textbausteine;
            }
        }
        private DAL.Textbausteine.TextbausteineViewList _Textbausteine = null;

        public DAL.Textbausteine.TextbausteineItemView SelectedTextbaustein
        {
            set
            {
                // A null or empty-ID value clears both boxes, so the getter then returns
                // DefaultValue.
                if (value == null || value.ID == Guid.Empty)
                {
                    ComboBoxTextbausteinKennungen.SelectedIndex = -1;
                    ComboBoxZusatztext.SelectedIndex = -1;
                }
                else
                {
                    // Selecting the identifier runs the handler that refills the second box before
                    // the ID search below.
                    ComboBoxTextbausteinKennungen.SelectedItem  = value.Kennung;

                    int i = 0;
                    for (i = 0; i < ComboBoxZusatztext.Items.Count; i++)
                    {
                        DAL.Textbausteine.TextbausteineItemView Item = ComboBoxZusatztext.Items[i] as DAL.Textbausteine.TextbausteineItemView;
                        if (Item == null)
                            continue;

                        if (Item.ID == value.ID)
                        {
                            ComboBoxZusatztext.SelectedIndex = i;
                            break;
                        }
                    }
                    // The loop ran through without a break, so no entry has the ID: three entries
                    // with no match leave i at 3 and clear the selection.
                    if (i == ComboBoxZusatztext.Items.Count)
                        ComboBoxZusatztext.SelectedIndex = -1;
                }
            }
            get
            {
                // With nothing selected the getter yields DefaultValue, which need not be null.
                if (ComboBoxZusatztext.SelectedIndex == -1) return DefaultValue;
                return ComboBoxZusatztext.SelectedItem as DAL.Textbausteine.TextbausteineItemView;
            }
        }

        #endregion
        #region Ereignisbehandlung

        public event EventHandler TextbausteinChanged;

        /// <summary>
        /// Public fallback value; when it is set, Delete also clears the selection.
        /// </summary>
        public DAL.Textbausteine.TextbausteineItemView DefaultValue = null;

        private void ComboBoxTextbausteinKennungen_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is null when no identifier is selected; String.CompareTo(null) is then positive
            // for every entry, so the second box stays empty.
            string selectedKennung = (string)ComboBoxTextbausteinKennungen.SelectedItem;

            ComboBoxZusatztext.Items.Clear();
            if (_Textbausteine == null) return;

            foreach (DAL.Textbausteine.TextbausteineItemView textbausteinItem in _Textbausteine)
            {
                if (textbausteinItem.Kennung.CompareTo(selectedKennung) != 0) continue;

                ComboBoxZusatztext.Items.Add(textbausteinItem);
            }

            // Selecting the first match raises TextbausteinChanged through the second box's
            // handler.
            if (ComboBoxZusatztext.Items.Count > 0)
                ComboBoxZusatztext.SelectedIndex = 0;
        }

        private void ComboBoxZusatztext_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Passes null instead of EventArgs, so subscribers must not read the argument.
            if (TextbausteinChanged != null)
                TextbausteinChanged(this, null);
        }
        #endregion

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true marks the key as handled, so it is not processed further.
            if (keyData == Keys.Delete && DefaultValue != null)
            {
                SelectedTextbaustein = null;
                return true;
            }
            // Return in the identifier box moves focus to the entry box instead of taking the
            // default dialog action.
            if (keyData == Keys.Return && this.ActiveControl == ComboBoxTextbausteinKennungen)
            {
                ComboBoxZusatztext.Select();
                return true;
            }

            return base.ProcessDialogKey (keyData);
        }
    }
}
