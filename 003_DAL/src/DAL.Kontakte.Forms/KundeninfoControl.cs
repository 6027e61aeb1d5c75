/*
 * Two WinForms user controls for the current contact of a KontakteControl: one binds a text box to
 * the contact's staff supplement data, the other draws the contact's customer info as a
 * scrollable, owner-painted list of invoice lines. KundeninfoControl loads the rows and measures
 * each one in UpdateView, keeps the heights in an array with the same index and sizes the scroll
 * bar to their sum. OnPaint then draws only the rows that reach into the visible area, shifted by
 * the scroll value. Keys, the mouse wheel and the scroll bar move that value and trigger a
 * repaint. Both controls need the constructor that takes a KontakteControl before they can bind or
 * update.
 */
namespace DAL.Kontakte.Forms 
{
	using System; 
	using DAL;
	using System.Windows.Forms;
    using System.Drawing;
    using DAL.Common.Forms;

	/// <summary>
	/// Summary description for KontaktMitarbeiterzusatzdatenControl.
	/// </summary>
	public class KontaktMitarbeiterzusatzdatenControl : ControlBase
	{
		private System.Windows.Forms.Label LabelMitarbeiterKürzel; 
		private System.Windows.Forms.TextBox TextBoxMitarbeiterKürzel;

        /// <summary>
        /// Owner whose current contact supplies the bound data; it stays null with the
        /// parameterless constructor.
        /// </summary>
        KontakteControl _KontakteControl = null;
		public KontaktMitarbeiterzusatzdatenControl()
		{
			InitializeComponent();
		}

        public KontaktMitarbeiterzusatzdatenControl(KontakteControl _KontakteControl)
        {
            this._KontakteControl = _KontakteControl;
            // The menu is merged from the owner before the designer controls are created.
            base.MergeMenu(_KontakteControl);
            InitializeComponent();
        }

        public override bool BindToData()
        {
            // The text box Text is bound to the Kürzel property of the current contact's
            // supplement item.
            MitarbeiterzusatzdatenItem dataSource = _KontakteControl._AktuellerKontakt.Mitarbeiterzusatzdaten;

            TextBoxMitarbeiterKürzel.DataBindings.Add("Text", dataSource, "Kürzel");

            return true;
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.LabelMitarbeiterKürzel = new System.Windows.Forms.Label();
            this.TextBoxMitarbeiterKürzel = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LabelMitarbeiterKürzel
            // 
            this.LabelMitarbeiterKürzel.Name = "LabelMitarbeiterKürzel";
            this.LabelMitarbeiterKürzel.TabIndex = 7;
            this.LabelMitarbeiterKürzel.Text = "Kürzel";
            // 
            // TextBoxMitarbeiterKürzel
            // 
            this.TextBoxMitarbeiterKürzel.Location = new System.Drawing.Point(104, 0);
            this.TextBoxMitarbeiterKürzel.MaxLength = 10;
            this.TextBoxMitarbeiterKürzel.Name = "TextBoxMitarbeiterKürzel";
            this.TextBoxMitarbeiterKürzel.Size = new System.Drawing.Size(96, 22);
            this.TextBoxMitarbeiterKürzel.TabIndex = 0;
            this.TextBoxMitarbeiterKürzel.Text = "";
            // 
            // KontaktMitarbeiterzusatzdatenControl
            // 
            this.Controls.Add(this.TextBoxMitarbeiterKürzel);
            this.Controls.Add(this.LabelMitarbeiterKürzel);
            this.Name = "KontaktMitarbeiterzusatzdatenControl";
            this.Size = new System.Drawing.Size(208, 32);
            this.ResumeLayout(false);

		}
		#endregion

	}//Ende class
}//Ende namespace
namespace DAL.Kontakte.Forms 
{
	using System; 
	using DAL;
	using System.Windows.Forms;
    using System.Drawing;
    using DAL.Common.Forms;
    using DAL.Konstante;

	/// <summary>
	/// Summary description for KundeninfoControl.
	/// </summary>
	public class KundeninfoControl : ControlBase
	{
        private System.Windows.Forms.VScrollBar vScrollBar1;
        /// <summary>
        /// Regular and bold Arial 8 are used for all drawing; MeasureItem measures with drawFont so
        /// that the heights match the text DrawItem writes.
        /// </summary>
        private Font drawFont = new Font("Arial", 8);
        private Font drawFontBold = new Font("Arial", 8, FontStyle.Bold);
        /// <summary>
        /// Rows of the current contact, loaded by UpdateView; the field is null until then, which
        /// OnPaint checks.
        /// </summary>
        private DAL.Kontakte.KundeninfoViewList KundenInfos = null;
        /// <summary>
        /// Pixel height of each row, indexed like KundenInfos and rebuilt together with it in
        /// UpdateView.
        /// </summary>
        private int[] ItemHeights = new int[0];
        KontakteControl _KontakteControl = null;


		public KundeninfoControl()
		{
			InitializeComponent();
            // User paint with double buffering keeps the full repaint on every scroll step from
            // flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public KundeninfoControl(KontakteControl _KontakteControl)
        {
            this._KontakteControl = _KontakteControl;
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        public override void UpdateView()
        {
            // Reloads the rows for the current contact and measures every height again, so this
            // must run whenever the contact or the width changes.
            KundenInfos = _KontakteControl._FirmenDaten.Kundeninformationen(new KontakteItemView(_KontakteControl._AktuellerKontakt));
            int sum = 0;
            ItemHeights = new int[KundenInfos.Count];

            // Measuring happens outside a paint event, so a temporary Graphics is created and
            // disposed after the loop.
            Graphics g = this.CreateGraphics();
            for (int index = 0; index < KundenInfos.Count; index++)
            {
                int h = MeasureItem(g, index);
                ItemHeights[index] = h;
                sum += h;
            }
            g.Dispose();

            vScrollBar1.Minimum = 0;
            // Maximum is the total content height in pixels and LargeChange is one control height,
            // so a page step moves by the visible height; for example, rows of 78, 48 and 48
            // pixels give a Maximum of 174.
            vScrollBar1.LargeChange = this.Height;
            vScrollBar1.Maximum = sum;
            // The view returns to the top after each reload.
            vScrollBar1.Value = 0;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Row heights depend on the width, so a resize measures again, but only once a
            // non-empty current contact exists.
            if (_KontakteControl == null || _KontakteControl._AktuellerKontakt == null) return;
            if (_KontakteControl._AktuellerKontakt.Empty) return;
            UpdateView();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (KundenInfos == null) return;
            // y is the top of the current row in control coordinates, starting above the top edge
            // by the scroll offset.
            int y = -vScrollBar1.Value;
            for (int index = 0; index < KundenInfos.Count; index++)
            {
                int h = ItemHeights[index];

                // A row is drawn only if its bottom edge lies below the top edge. With Value 100
                // and heights 78 and 48, the first row ends at -22 and is skipped, while the
                // second starts at -22 and is drawn partly.
                if (y + h > 0)
                    DrawItem(e.Graphics, index, y);

                y += h;
                // Once the next row would start below the bottom edge, the remaining rows are not
                // drawn.
                if (y > this.Height) return;
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(759, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 512);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // KundeninfoControl
            // 
            this.Controls.Add(this.vScrollBar1);
            this.Name = "KundeninfoControl";
            this.Size = new System.Drawing.Size(776, 512);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.KundeninfoControl_MouseWheel);
            this.ResumeLayout(false);

        }
		#endregion


        private int MeasureItem(Graphics g, int index)
        {
            // The row height is the wrapped description, plus one line per non-zero rebate, at
            // least two lines, plus a 30-pixel header when a new invoice number starts, plus 20
            // pixels of padding.
            KundeninfoItemView KundenInfoItem = KundenInfos[index] as KundeninfoItemView;
            if (KundenInfoItem == null) return 0;
            // For index 0 the row is compared with itself, so the index == 0 test below is what
            // gives the first row its header.
            KundeninfoItemView vorherigerKundenInfoItem = KundenInfos[(index == 0 ? 0 : index - 1)] as KundeninfoItemView;

            // Ergebnisrechnung setzt eine Mindestbreite voraus
            int w = this.Width - vScrollBar1.Width;

            // Trailing CR LF pairs are stripped so that empty final lines add no height; DrawItem
            // strips them the same way.
            string s = KundenInfoItem.Bezeichnung;
            bool bContinue = true;
            while(bContinue)
            {
                if(s != "")
                {
                    if(s.EndsWith("\r\n"))
                    {
                        s = s.Substring(0, s.Length - 2);
                    }
                    else 
                    {
                        bContinue = false;
                    }
                }
                else bContinue = false;
            }

            // The wrap width w - 310 must match the width DrawItem uses for the description, or
            // the drawn text would run past its row.
            SizeF sizeF = g.MeasureString(s, drawFont, w - 310);

            if (KundenInfoItem.Konditionenrabatt != 0) sizeF.Height += drawFont.Height;
            if (KundenInfoItem.Sonderrabatt != 0) sizeF.Height += drawFont.Height;
            // The minimum is two font lines plus 2 pixels. With a font height of 13, the minimum
            // is 28, and a first row with short text and no rebate gets 28 + 30 + 20 = 78.
            if (sizeF.Height < (2 * drawFont.Height + 2)) sizeF.Height = (2 * drawFont.Height + 2);
            if (vorherigerKundenInfoItem.Rechnungsnummer != KundenInfoItem.Rechnungsnummer || index == 0) sizeF.Height += 30;
            return (int)sizeF.Height + 20;
        }

        /// <summary>
        /// This variant takes the item, the previous invoice number and a font directly. It adds
        /// the header when the numbers differ or when the item's invoice number is 0, measures the
        /// text with drawFont, and adds the rebate lines and the minimum in the given font.
        /// </summary>
        private int MeasureItem(Graphics g, KundeninfoItemView KundenInfoItem, int VorherigeRechnungsnummer, System.Drawing.Font Font)
        {
            if (KundenInfoItem == null) return 0;

            // Ergebnisrechnung setzt eine Mindestbreite voraus
            int w = this.Width - vScrollBar1.Width;

            string s = KundenInfoItem.Bezeichnung;
            bool bContinue = true;
            while(bContinue)
            {
                if(s != "")
                {
                    if(s.EndsWith("\r\n"))
                    {
                        s = s.Substring(0, s.Length - 2);
                    }
                    else 
                    {
                        bContinue = false;
                    }
                }
                else bContinue = false;
            }

            SizeF sizeF = g.MeasureString(s, drawFont, w - 310);

            if (KundenInfoItem.Konditionenrabatt != 0) sizeF.Height += Font.Height;
            if (KundenInfoItem.Sonderrabatt != 0) sizeF.Height += Font.Height;
            if (sizeF.Height < (2 * Font.Height + 2)) sizeF.Height = (2 * Font.Height + 2);
            if (VorherigeRechnungsnummer != KundenInfoItem.Rechnungsnummer || KundenInfoItem.Rechnungsnummer == 0) sizeF.Height += 30;
            return (int)sizeF.Height + 20;
        }

        /// <summary>
        /// Draws one row at vertical position y: an optional invoice header, then a line with
        /// position, article text and four right-aligned number columns, then the description and
        /// any rebate notes.
        /// </summary>
        private void DrawItem(Graphics g, int index, int y)
        {
            KundeninfoItemView KundenInfoItem = null;
            if (KundenInfos.Count > 0)
            {
                KundenInfoItem = KundenInfos[index] as KundeninfoItemView;
            }

            if (KundenInfoItem == null) return;
            KundeninfoItemView vorherigerKundenInfoItem = KundenInfos[(index == 0 ? 0 : index - 1)] as KundeninfoItemView;


            // The row height is measured again here instead of being read from ItemHeights.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, y, this.Width - vScrollBar1.Width, MeasureItem(g, index));
            // The header condition matches MeasureItem, so the 30 pixels reserved there are filled
            // here.
            if (vorherigerKundenInfoItem.Rechnungsnummer != KundenInfoItem.Rechnungsnummer || index == 0)
            {
                //Linie
                RectangleF rectTrenner = new RectangleF(rect.Left, rect.Top, rect.Width, 3);
                // A black bar 3 pixels high separates invoices.
                g.FillRectangle(Brushes.Black, rectTrenner);
                String text = KundenInfoItem.Rechnungsdatum.ToLongDateString() + ", BelegNr: " + KundenInfoItem.Rechnungsnummer.ToString();

                KonstantenViewList konstanten = _KontakteControl._FirmenDaten.Konstanten.Auftragsart;
                // The label stays Rechnung when no Auftragsart constant matches, and number 1
                // shows Rechnung instead of its constant's text.
                string auftragsartzusatz = "Rechnung";
                foreach(KonstantenItemView konstant in konstanten)
                {
                    if(konstant.Nummer == KundenInfoItem.Auftragsart)
                    {
                        auftragsartzusatz = konstant.Nummer == 1 ? "Rechnung" : konstant.Bezeichnung;
                        break;
                    }
                }
                text += ", " + auftragsartzusatz;
                
                g.DrawString(text, drawFontBold, Brushes.Black, rect.Left, rect.Top + 5);
                // The content moves down 20 pixels under the header text, while the height shrinks
                // by the full 30 pixels reserved.
                rect.Y += 20;
                rect.Height -= 30;
            }

            // Text
            string text1;
            try
            {
                // A numeric Artikelnummer is shown with its label and an optional Artikelcode. A
                // failed parse falls to the cases below: empty text shows Individualtext, T shows
                // Textbaustein, and anything else is shown as it is.
                int i = int.Parse(KundenInfoItem.Artikelnummer);
                text1 = "Artikelnummer: " + KundenInfoItem.Artikelnummer;
                if (KundenInfoItem.ArtikelCode != "") text1 += " / Artikelcode: " +  KundenInfoItem.ArtikelCode;
            }
            catch (Exception)
            {
                switch (KundenInfoItem.Artikelnummer)
                {
                    case "":
                        text1 = "Individualtext";
                        break;
                    case "T":
                        text1 = "Textbaustein";
                        break;
                    default:
                        text1 = KundenInfoItem.Artikelnummer;
                        break;
                }
            }

            // Height of one bold line, used to place the description under the first line.
            float fontheight = g.MeasureString("X", drawFontBold, rect.Width).Height;

            // With W as the control width minus the scroll bar, the columns are position 0 to 60
            // and article text 70 to W-280, then Menge, Währung, Preis and Positionswert, each 60
            // pixels wide with 10-pixel gaps, so the last column ends at W.
            Rectangle r = new Rectangle(rect.Left, rect.Top, 60, rect.Height);
            g.DrawString(KundenInfoItem.Positionsnummer.ToString(), drawFontBold, Brushes.Black, r);
            r.X += (r.Width + 10);
            r.Width = this.Width - vScrollBar1.Width - 350;
            g.DrawString(text1, drawFontBold, Brushes.Black, r);


            StringFormat sF = new StringFormat();
            sF.Alignment = StringAlignment.Far;
            bool bShowPreis = true;
            // Lines where both Menge and Preis are zero leave all four number columns blank.
            if(KundenInfoItem.Menge == 0 & KundenInfoItem.Preis == 0) bShowPreis = false;

            r.X += (r.Width + 10);
            r.Width = 60;
            if(bShowPreis) g.DrawString(KundenInfoItem.Menge.ToString(), drawFont, Brushes.Black, r, sF);
            r.X += (r.Width + 10);
            r.Width = 60;
            if(bShowPreis) g.DrawString(KundenInfoItem.Währung, drawFont, Brushes.Black, r, sF);

            r.X += (r.Width + 10);
            r.Width = 60;
            if(bShowPreis) 
            {
                // An Auftragsart above 10 shows the price negated; the Positionswert column is not
                // negated.
                if(KundenInfoItem.Auftragsart > 10) g.DrawString((KundenInfoItem.Preis * -1).ToString("#,##0.00"), drawFont, Brushes.Black, r, sF);
                else g.DrawString(KundenInfoItem.Preis.ToString("#,##0.00"), drawFont, Brushes.Black, r, sF);
            }
            r.X += (r.Width + 10);
            r.Width = 60;
            if(bShowPreis) g.DrawString(KundenInfoItem.Positionswert.ToString("#,##0.00"), drawFont, Brushes.Black, r, sF);

            r.Y += (int)fontheight;
            r.Height -= (int)fontheight;
            // The description starts at x 70 under the article text and uses the same wrap width
            // that MeasureItem measured with.
            r.X = 70;
            r.Width = this.Width - vScrollBar1.Width - 310;
            string text2 = KundenInfoItem.Bezeichnung;
            bool bContinue = true;
            while (bContinue)
            {
                if (text2 != "")
                {
                    if (text2.EndsWith("\r\n"))
                    {
                        text2 = text2.Substring(0, text2.Length - 2);
                    }
                    else
                    {
                        bContinue = false;
                    }
                }
                else bContinue = false;
            }

            g.DrawString(text2, drawFont, Brushes.Black, r);
            // The rebate notes follow directly under the wrapped description.
            r.Y += (int)g.MeasureString(text2, drawFont, r.Width).Height;
            if (KundenInfoItem.Konditionenrabatt != 0)
            {
                g.DrawString("Bei dieser Position wurden " + KundenInfoItem.Konditionenrabatt.ToString() + "% Konditionenrabatt gewährt.", drawFont, Brushes.Black, r);
                r.Y += drawFont.Height;
            }
            if (KundenInfoItem.Sonderrabatt != 0)
                g.DrawString("Bei dieser Position wurden " + KundenInfoItem.Sonderrabatt.ToString() + "% Sonderrabatt gewährt.", drawFont, Brushes.Black, r);
            r.Y += drawFont.Height;
        }

        /// <summary>
        /// The scroll bar has already set Value, so this only repaints when the value really moved.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Untersuchen, ob sich der Scrollwert ge‰ndert hat.
            if (e.NewValue != e.OldValue)
                Invalidate();
        }

        /// <summary>
        /// Page Down and Down move by LargeChange or SmallChange, and past the end set Value to
        /// Maximum - 20, which happens only when Maximum is at least 20. Page Up and Up stop at 0.
        /// Handled keys return true so that the form does not use them for focus navigation.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Next:
                    if (vScrollBar1.Value + vScrollBar1.LargeChange < vScrollBar1.Maximum)
                    {
                        vScrollBar1.Value += vScrollBar1.LargeChange;
                    }
                    else
                    {
                        if (vScrollBar1.Maximum >= 20) vScrollBar1.Value = vScrollBar1.Maximum - 20;
                    }
                    Invalidate();
                    return true;
                case Keys.Down:
                    if (vScrollBar1.Value + vScrollBar1.SmallChange < vScrollBar1.Maximum)
                    {
                        vScrollBar1.Value += vScrollBar1.SmallChange;
                    }
                    else
                    {
                        if (vScrollBar1.Maximum >= 20) vScrollBar1.Value = vScrollBar1.Maximum - 20;
                    }
                    Invalidate();
                    return true;
                case Keys.Prior:
                    if (vScrollBar1.Value - vScrollBar1.LargeChange > 0)
                    {
                        vScrollBar1.Value -= vScrollBar1.LargeChange;
                    }
                    else
                    {
                        vScrollBar1.Value = 0;
                    }
                    Invalidate();
                    return true;
                case Keys.Up:
                    if (vScrollBar1.Value - vScrollBar1.SmallChange > 0)
                    {
                        vScrollBar1.Value -= vScrollBar1.SmallChange;
                    }
                    else
                    {
                        vScrollBar1.Value = 0;
                    }
                    Invalidate();
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Scrolls by the wheel delta in pixels, with the same limits as the keys, and a negative
        /// delta scrolls down; with the usual delta of 120 per notch, one notch moves 120 pixels.
        /// </summary>
        private void KundeninfoControl_MouseWheel(object sender, MouseEventArgs e)
        {
            int AbsoluterWertScrolldelta = System.Math.Abs(e.Delta);

            if (e.Delta < 0)
            {
                if (vScrollBar1.Value + AbsoluterWertScrolldelta < vScrollBar1.Maximum)
                {
                    vScrollBar1.Value +=AbsoluterWertScrolldelta ;
                }
                else
                {
                    if (vScrollBar1.Maximum >= 20) vScrollBar1.Value = vScrollBar1.Maximum - 20;
                }
                Invalidate();
            }
            else
            {
                if (vScrollBar1.Value - AbsoluterWertScrolldelta > 0)
                {
                    vScrollBar1.Value -= AbsoluterWertScrolldelta;
                }
                else
                {
                    vScrollBar1.Value = 0;
                }
                Invalidate();
            }
        }
    }
}
