namespace DAL.Rechnungsanschriften.Forms
{
    public partial class RechnungsanschriftenControl
    {
        private void InitializeComponent()
        {
            TextBoxKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            LabelLabelKundennummer = new System.Windows.Forms.Label();
            LabelMatchcode = new System.Windows.Forms.Label();
            TextBoxKundenMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
            Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            LabelName3 = new System.Windows.Forms.Label();
            TextBoxPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxZuname = new System.Windows.Forms.TextBox();
            LabelAnrede = new System.Windows.Forms.Label();
            TextBoxAnschriftNummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxName3 = new System.Windows.Forms.TextBox();
            LabelAdresse = new System.Windows.Forms.Label();
            TextBoxVorname = new System.Windows.Forms.TextBox();
            TextBoxLand = new System.Windows.Forms.TextBox();
            TextBoxName2 = new System.Windows.Forms.TextBox();
            LabelName2 = new System.Windows.Forms.Label();
            LabelAnschriftNummer = new System.Windows.Forms.Label();
            TextBoxStrasse = new System.Windows.Forms.TextBox();
            LabeName = new System.Windows.Forms.Label();
            ComboBoxOrt = new DAL.Kontakte.Forms.ComboBoxKontaktOrt();
            LabelStrasse = new System.Windows.Forms.Label();
            TextBoxAnrede = new System.Windows.Forms.TextBox();
            this.RechnungsanschriftenListView = new global::DAL.Rechnungsanschriften.Forms.RechnungsanschriftenListView();
            this.Panel.SuspendLayout();
            base.SuspendLayout();
            // 
            // TextBoxKundennummer
            // 
            this.TextBoxKundennummer.DefaultValue = null;
            this.TextBoxKundennummer.KontaktView = null;
            this.TextBoxKundennummer.Location = new System.Drawing.Point(152, 8);
            this.TextBoxKundennummer.MaxLength = 6;
            this.TextBoxKundennummer.Name = "TextBoxKundennummer";
            this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.KundennummerByKundennummer;
            this.TextBoxKundennummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxKundennummer.TabIndex = 0;
            this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelLabelKundennummer
            // 
            this.LabelLabelKundennummer.Location = new System.Drawing.Point(16, 8);
            this.LabelLabelKundennummer.Name = "LabelLabelKundennummer";
            this.LabelLabelKundennummer.Size = new System.Drawing.Size(136, 21);
            this.LabelLabelKundennummer.TabIndex = 0;
            this.LabelLabelKundennummer.Text = "Kundennummer";
            // 
            // LabelMatchcode
            // 
            this.LabelMatchcode.Location = new System.Drawing.Point(384, 8);
            this.LabelMatchcode.Name = "LabelMatchcode";
            this.LabelMatchcode.Size = new System.Drawing.Size(112, 21);
            this.LabelMatchcode.TabIndex = 0;
            this.LabelMatchcode.Text = "MatchCode";
            // 
            // TextBoxKundenMatchCode
            // 
            this.TextBoxKundenMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxKundenMatchCode.DefaultValue = null;
            this.TextBoxKundenMatchCode.KontaktView = null;
            this.TextBoxKundenMatchCode.Location = new System.Drawing.Point(504, 8);
            this.TextBoxKundenMatchCode.MaxLength = 45;
            this.TextBoxKundenMatchCode.Name = "TextBoxKundenMatchCode";
            this.TextBoxKundenMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCodeByMatchcode;
            this.TextBoxKundenMatchCode.Size = new System.Drawing.Size(152, 20);
            this.TextBoxKundenMatchCode.TabIndex = 1;
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.TextBoxKundenMatchCode);
            this.Panel.Controls.Add(this.TextBoxKundennummer);
            this.Panel.Controls.Add(this.LabelMatchcode);
            this.Panel.Controls.Add(this.LabelLabelKundennummer);
            this.Panel.Controls.Add(this.LabelName3);
            this.Panel.Controls.Add(this.TextBoxPLZ);
            this.Panel.Controls.Add(this.TextBoxZuname);
            this.Panel.Controls.Add(this.LabelAnrede);
            this.Panel.Controls.Add(this.TextBoxAnschriftNummer);
            this.Panel.Controls.Add(this.TextBoxName3);
            this.Panel.Controls.Add(this.LabelAdresse);
            this.Panel.Controls.Add(this.TextBoxVorname);
            this.Panel.Controls.Add(this.TextBoxLand);
            this.Panel.Controls.Add(this.TextBoxName2);
            this.Panel.Controls.Add(this.LabelName2);
            this.Panel.Controls.Add(this.LabelAnschriftNummer);
            this.Panel.Controls.Add(this.TextBoxStrasse);
            this.Panel.Controls.Add(this.LabeName);
            this.Panel.Controls.Add(this.ComboBoxOrt);
            this.Panel.Controls.Add(this.LabelStrasse);
            this.Panel.Controls.Add(this.TextBoxAnrede);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(664, 232);
            this.Panel.TabIndex = 5;
            // 
            // LabelName3
            // 
            this.LabelName3.Location = new System.Drawing.Point(16, 136);
            this.LabelName3.Name = "LabelName3";
            this.LabelName3.Size = new System.Drawing.Size(136, 23);
            this.LabelName3.TabIndex = 85;
            this.LabelName3.Text = "Name 3";
            // 
            // TextBoxPLZ
            // 
            this.TextBoxPLZ.DefaultValue = null;
            this.TextBoxPLZ.KontaktView = null;
            this.TextBoxPLZ.Location = new System.Drawing.Point(192, 184);
            this.TextBoxPLZ.MaxLength = 8;
            this.TextBoxPLZ.Name = "TextBoxPLZ";
            this.TextBoxPLZ.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.OrtByPostleitzahl;
            this.TextBoxPLZ.Size = new System.Drawing.Size(48, 20);
            this.TextBoxPLZ.TabIndex = 80;
            this.TextBoxPLZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxZuname
            // 
            this.TextBoxZuname.Location = new System.Drawing.Point(152, 88);
            this.TextBoxZuname.MaxLength = 35;
            this.TextBoxZuname.Name = "TextBoxZuname";
            this.TextBoxZuname.Size = new System.Drawing.Size(112, 20);
            this.TextBoxZuname.TabIndex = 74;
            // 
            // LabelAnrede
            // 
            this.LabelAnrede.Location = new System.Drawing.Point(16, 64);
            this.LabelAnrede.Name = "LabelAnrede";
            this.LabelAnrede.Size = new System.Drawing.Size(136, 23);
            this.LabelAnrede.TabIndex = 83;
            this.LabelAnrede.Text = "Anrede";
            // 
            // TextBoxAnschriftNummer
            // 
            this.TextBoxAnschriftNummer.DefaultValue = null;
            this.TextBoxAnschriftNummer.KontaktView = null;
            this.TextBoxAnschriftNummer.Location = new System.Drawing.Point(152, 40);
            this.TextBoxAnschriftNummer.MaxLength = 6;
            this.TextBoxAnschriftNummer.Name = "TextBoxAnschriftNummer";
            this.TextBoxAnschriftNummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.KundennummerByKundennummer;
            this.TextBoxAnschriftNummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxAnschriftNummer.TabIndex = 0;
            this.TextBoxAnschriftNummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxName3
            // 
            this.TextBoxName3.Location = new System.Drawing.Point(152, 136);
            this.TextBoxName3.MaxLength = 35;
            this.TextBoxName3.Name = "TextBoxName3";
            this.TextBoxName3.Size = new System.Drawing.Size(240, 20);
            this.TextBoxName3.TabIndex = 77;
            // 
            // LabelAdresse
            // 
            this.LabelAdresse.Location = new System.Drawing.Point(16, 184);
            this.LabelAdresse.Name = "LabelAdresse";
            this.LabelAdresse.Size = new System.Drawing.Size(136, 23);
            this.LabelAdresse.TabIndex = 87;
            this.LabelAdresse.Text = "Land / PLZ / Ort";
            // 
            // TextBoxVorname
            // 
            this.TextBoxVorname.Location = new System.Drawing.Point(272, 88);
            this.TextBoxVorname.MaxLength = 35;
            this.TextBoxVorname.Name = "TextBoxVorname";
            this.TextBoxVorname.Size = new System.Drawing.Size(120, 20);
            this.TextBoxVorname.TabIndex = 75;
            // 
            // TextBoxLand
            // 
            this.TextBoxLand.Location = new System.Drawing.Point(152, 184);
            this.TextBoxLand.MaxLength = 3;
            this.TextBoxLand.Name = "TextBoxLand";
            this.TextBoxLand.Size = new System.Drawing.Size(32, 20);
            this.TextBoxLand.TabIndex = 79;
            // 
            // TextBoxName2
            // 
            this.TextBoxName2.Location = new System.Drawing.Point(152, 112);
            this.TextBoxName2.MaxLength = 35;
            this.TextBoxName2.Name = "TextBoxName2";
            this.TextBoxName2.Size = new System.Drawing.Size(240, 20);
            this.TextBoxName2.TabIndex = 76;
            // 
            // LabelName2
            // 
            this.LabelName2.Location = new System.Drawing.Point(16, 112);
            this.LabelName2.Name = "LabelName2";
            this.LabelName2.Size = new System.Drawing.Size(136, 23);
            this.LabelName2.TabIndex = 86;
            this.LabelName2.Text = "Name 2";
            // 
            // LabelAnschriftNummer
            // 
            this.LabelAnschriftNummer.Location = new System.Drawing.Point(16, 40);
            this.LabelAnschriftNummer.Name = "LabelAnschriftNummer";
            this.LabelAnschriftNummer.Size = new System.Drawing.Size(136, 21);
            this.LabelAnschriftNummer.TabIndex = 0;
            this.LabelAnschriftNummer.Text = "RE-Anschrifts Nr.";
            // 
            // TextBoxStrasse
            // 
            this.TextBoxStrasse.Location = new System.Drawing.Point(152, 160);
            this.TextBoxStrasse.MaxLength = 35;
            this.TextBoxStrasse.Name = "TextBoxStrasse";
            this.TextBoxStrasse.Size = new System.Drawing.Size(240, 20);
            this.TextBoxStrasse.TabIndex = 78;
            // 
            // LabeName
            // 
            this.LabeName.Location = new System.Drawing.Point(16, 88);
            this.LabeName.Name = "LabeName";
            this.LabeName.Size = new System.Drawing.Size(136, 21);
            this.LabeName.TabIndex = 82;
            this.LabeName.Text = "Zuname / Vorname";
            // 
            // ComboBoxOrt
            // 
            this.ComboBoxOrt.KontaktView = null;
            this.ComboBoxOrt.Location = new System.Drawing.Point(248, 184);
            this.ComboBoxOrt.MaxLength = 35;
            this.ComboBoxOrt.Name = "ComboBoxOrt";
            this.ComboBoxOrt.Size = new System.Drawing.Size(144, 21);
            this.ComboBoxOrt.Sorted = true;
            this.ComboBoxOrt.TabIndex = 81;
            // 
            // LabelStrasse
            // 
            this.LabelStrasse.Location = new System.Drawing.Point(16, 160);
            this.LabelStrasse.Name = "LabelStrasse";
            this.LabelStrasse.Size = new System.Drawing.Size(136, 23);
            this.LabelStrasse.TabIndex = 88;
            this.LabelStrasse.Text = "Strasse";
            // 
            // TextBoxAnrede
            // 
            this.TextBoxAnrede.Location = new System.Drawing.Point(152, 64);
            this.TextBoxAnrede.MaxLength = 6;
            this.TextBoxAnrede.Name = "TextBoxAnrede";
            this.TextBoxAnrede.Size = new System.Drawing.Size(112, 20);
            this.TextBoxAnrede.TabIndex = 72;
            // 
            // RechnungsanschriftenListView
            // 
            this.RechnungsanschriftenListView.BkColor = System.Drawing.Color.FromArgb(0, 225, 255, 255);
            this.RechnungsanschriftenListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RechnungsanschriftenListView.ImageList = null;
            this.RechnungsanschriftenListView.ItemCount = 0;
            this.RechnungsanschriftenListView.Location = new System.Drawing.Point(0, 232);
            this.RechnungsanschriftenListView.Name = "RechnungsanschriftenListView";
            this.RechnungsanschriftenListView.RechnungsanschriftenViewList = null;
            this.RechnungsanschriftenListView.SelectedItem = -1;
            this.RechnungsanschriftenListView.Size = new System.Drawing.Size(664, 424);
            this.RechnungsanschriftenListView.SortColumn = null;
            this.RechnungsanschriftenListView.TabIndex = 61;
            // 
            // RechnungsanschriftenControl
            // 
            this.Controls.Add(this.RechnungsanschriftenListView);
            this.Controls.Add(this.Panel);
            this.HeaderText = "Rechnungsanschriften";
            this.Name = "RechnungsanschriftenControl";
            this.ProgID = "S180:";
            this.Size = new System.Drawing.Size(664, 656);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            base.ResumeLayout(false);

        }


        private System.Windows.Forms.Label LabelMatchcode;
        private System.Windows.Forms.Label LabelLabelKundennummer;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKundennummer;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxAnschriftNummer;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKundenMatchCode;
        private System.Windows.Forms.Label LabelAnschriftNummer;
        private System.Windows.Forms.TextBox TextBoxZuname;
        private System.Windows.Forms.Label LabelAnrede;
        private System.Windows.Forms.Label LabelName3;
        private System.Windows.Forms.Label LabelStrasse;
        private System.Windows.Forms.TextBox TextBoxStrasse;
        private System.Windows.Forms.Label LabelAdresse;
        private System.Windows.Forms.TextBox TextBoxVorname;
        private DAL.Kontakte.Forms.ComboBoxKontaktOrt ComboBoxOrt;
        private System.Windows.Forms.TextBox TextBoxLand;
        private System.Windows.Forms.Label LabelName2;
        private System.Windows.Forms.TextBox TextBoxAnrede;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxPLZ;
        private System.Windows.Forms.TextBox TextBoxName2;
        private System.Windows.Forms.Label LabeName;
        private System.Windows.Forms.TextBox TextBoxName3;
        
        public RechnungsanschriftenListView RechnungsanschriftenListView;
        private Teslab.AutoScalePanel.AutoScalePanel Panel;
    }
}
