namespace DAL.Vertreterprovisionen.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Diagnostics;

    using Teslab.AutoScalePanel;
    using Teslab.DoubleTextBox;

    using DAL.Common;
    using DAL.Common.DBAL;
    using DAL.Common.Forms;

    using DAL.Firmendaten;
    using DAL.Stammdaten;

    using DAL.Kontakte;
    using DAL.Kontakte.Forms;

    using DAL.Konstante;
    using DAL.Konstante.Forms;

    using DAL.Artikel;
    using DAL.Artikel.Forms;

    /// <summary>
    /// Zusammenfassung für VertreterprovisionControl.
    /// </summary>
    public class VertreterprovisionenControl : ControlBaseFirmenDaten
    {
        #region Windows-Komponenten-Designer-generierter Code
        // Erforderliche Designervariable.
        private Label LabelPreisliste;
        private Label LabelArtikelnummer;
        private Label LabelGültigVon;
        private Label LabelGültigBis;
        private Label LabelBisMenge1;
        private Label LabelProvision1;
        private DoubleTextBox TextBoxBisMenge1;
        private DoubleTextBox TextBoxProvision1;
        private Label LabelProvision2;
        private Label LabelBisMenge2;
        private DoubleTextBox TextBoxBisMenge2;
        private DoubleTextBox TextBoxProvision2;
        private Label LabelBisMenge3;
        private DoubleTextBox TextBoxBisMenge3;
        private DoubleTextBox TextBoxProvision3;
        private Label LabelProvision3;
        private DoubleTextBox TextBoxBisMenge4;
        private Label LabelBisMenge4;
        private DoubleTextBox TextBoxProvision4;
        private Label LabelProvision4;
        private DoubleTextBox TextBoxProvision5;
        private DoubleTextBox TextBoxBisMenge5;
        private Label LabelProvision5;
        private Label LabelBisMenge5;
        private DateTimePicker DateTimePickerGültigVon;
        private DateTimePicker DateTimePickerGültigBis;
        private ComboBoxKonstante ComboBoxPreisliste;
        private TextBoxArtikel TextBoxArtikelnummer;
        private WarengruppeControl WarengruppeControl;
        private Label LabelArtikelbezeichnung;
        private TextBoxKontakt TextBoxVertreternummer;
        private Label LabelLabelVertreternummer;
        private Label LabelVertreterMatchcode;
        private TextBoxKontakt TextBoxVertreterMatchCode;
        private Label LabelKundennummer;
        private TextBoxKontakt TextBoxKundennummer;
        private Label LabelKundenMatchcode;
        private TextBoxKontakt TextBoxKundeMatchcode;
        private AutoScalePanel Panel;
        private VertreterprovisionenListView VertreterprovisionenListView;
        private Label LabelHauptgruppe;
        private System.Windows.Forms.Label LabelUntergruppe;
        private JoinedKontaktTextBoxes VertreterTextBoxes;
        private TextBoxArtikelCode TextBoxArtikelCode;
        private JoinedKontaktTextBoxes KundenTextBoxes;

        public Vertreterprovisionen _AktuelleVertreterprovision = null;


        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung - 
        /// der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.DateTimePickerGültigBis = new System.Windows.Forms.DateTimePicker();
            this.DateTimePickerGültigVon = new System.Windows.Forms.DateTimePicker();
            this.TextBoxProvision1 = new DoubleTextBox();
            this.TextBoxProvision2 = new DoubleTextBox();
            this.TextBoxProvision3 = new DoubleTextBox();
            this.TextBoxProvision4 = new DoubleTextBox();
            this.TextBoxProvision5 = new DoubleTextBox();
            this.TextBoxBisMenge1 = new DoubleTextBox();
            this.TextBoxBisMenge2 = new DoubleTextBox();
            this.TextBoxBisMenge3 = new DoubleTextBox();
            this.TextBoxBisMenge4 = new DoubleTextBox();
            this.TextBoxBisMenge5 = new DoubleTextBox();
            this.LabelLabelVertreternummer = new System.Windows.Forms.Label();
            this.LabelPreisliste = new System.Windows.Forms.Label();
            this.LabelArtikelnummer = new System.Windows.Forms.Label();
            this.LabelGültigVon = new System.Windows.Forms.Label();
            this.LabelGültigBis = new System.Windows.Forms.Label();
            this.LabelBisMenge1 = new System.Windows.Forms.Label();
            this.LabelProvision1 = new System.Windows.Forms.Label();
            this.LabelProvision2 = new System.Windows.Forms.Label();
            this.LabelBisMenge2 = new System.Windows.Forms.Label();
            this.LabelBisMenge3 = new System.Windows.Forms.Label();
            this.LabelProvision3 = new System.Windows.Forms.Label();
            this.LabelBisMenge4 = new System.Windows.Forms.Label();
            this.LabelProvision4 = new System.Windows.Forms.Label();
            this.LabelProvision5 = new System.Windows.Forms.Label();
            this.LabelBisMenge5 = new System.Windows.Forms.Label();
            this.LabelVertreterMatchcode = new System.Windows.Forms.Label();
            this.Panel = new AutoScalePanel();
            this.LabelHauptgruppe = new System.Windows.Forms.Label();
            this.LabelUntergruppe = new System.Windows.Forms.Label();
            this.LabelArtikelbezeichnung = new System.Windows.Forms.Label();
            this.TextBoxArtikelnummer = new TextBoxArtikel();
            this.ComboBoxPreisliste = new ComboBoxKonstante();
            this.WarengruppeControl = new WarengruppeControl();
            this.LabelKundennummer = new System.Windows.Forms.Label();
            this.TextBoxKundennummer = new TextBoxKontakt();
            this.LabelKundenMatchcode = new System.Windows.Forms.Label();
            this.TextBoxKundeMatchcode = new TextBoxKontakt();
            this.TextBoxVertreterMatchCode = new TextBoxKontakt();
            this.TextBoxVertreternummer = new TextBoxKontakt();
            this.TextBoxArtikelCode = new TextBoxArtikelCode();
            this.VertreterprovisionenListView = new VertreterprovisionenListView();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DateTimePickerGültigBis
            // 
            this.DateTimePickerGültigBis.CustomFormat = "dddd dd.MM.yyyy";
            this.DateTimePickerGültigBis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerGültigBis.Location = new System.Drawing.Point(504, 216);
            this.DateTimePickerGültigBis.Name = "DateTimePickerGültigBis";
            this.DateTimePickerGültigBis.Size = new System.Drawing.Size(192, 20);
            this.DateTimePickerGültigBis.TabIndex = 16;
            // 
            // DateTimePickerGültigVon
            // 
            this.DateTimePickerGültigVon.CustomFormat = "dddd dd.MM.yyyy";
            this.DateTimePickerGültigVon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerGültigVon.Location = new System.Drawing.Point(128, 216);
            this.DateTimePickerGültigVon.Name = "DateTimePickerGültigVon";
            this.DateTimePickerGültigVon.Size = new System.Drawing.Size(192, 20);
            this.DateTimePickerGültigVon.TabIndex = 15;
            // 
            // TextBoxProvision1
            // 
            this.TextBoxProvision1.AllowNegativeNumbers = false;
            this.TextBoxProvision1.Decimal = 2;
            this.TextBoxProvision1.Location = new System.Drawing.Point(360, 256);
            this.TextBoxProvision1.Name = "TextBoxProvision1";
            this.TextBoxProvision1.Size = new System.Drawing.Size(100, 20);
            this.TextBoxProvision1.TabIndex = 18;
            this.TextBoxProvision1.Text = "0";
            this.TextBoxProvision1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxProvision1.Value = 0;
            // 
            // TextBoxProvision2
            // 
            this.TextBoxProvision2.AllowNegativeNumbers = false;
            this.TextBoxProvision2.Decimal = 2;
            this.TextBoxProvision2.Location = new System.Drawing.Point(360, 280);
            this.TextBoxProvision2.Name = "TextBoxProvision2";
            this.TextBoxProvision2.Size = new System.Drawing.Size(100, 20);
            this.TextBoxProvision2.TabIndex = 20;
            this.TextBoxProvision2.Text = "0";
            this.TextBoxProvision2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxProvision2.Value = 0;
            // 
            // TextBoxProvision3
            // 
            this.TextBoxProvision3.AllowNegativeNumbers = false;
            this.TextBoxProvision3.Decimal = 2;
            this.TextBoxProvision3.Location = new System.Drawing.Point(360, 304);
            this.TextBoxProvision3.Name = "TextBoxProvision3";
            this.TextBoxProvision3.Size = new System.Drawing.Size(100, 20);
            this.TextBoxProvision3.TabIndex = 22;
            this.TextBoxProvision3.Text = "0";
            this.TextBoxProvision3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxProvision3.Value = 0;
            // 
            // TextBoxProvision4
            // 
            this.TextBoxProvision4.AllowNegativeNumbers = false;
            this.TextBoxProvision4.Decimal = 2;
            this.TextBoxProvision4.Location = new System.Drawing.Point(360, 328);
            this.TextBoxProvision4.Name = "TextBoxProvision4";
            this.TextBoxProvision4.Size = new System.Drawing.Size(100, 20);
            this.TextBoxProvision4.TabIndex = 24;
            this.TextBoxProvision4.Text = "0";
            this.TextBoxProvision4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxProvision4.Value = 0;
            // 
            // TextBoxProvision5
            // 
            this.TextBoxProvision5.AllowNegativeNumbers = false;
            this.TextBoxProvision5.Decimal = 2;
            this.TextBoxProvision5.Location = new System.Drawing.Point(360, 352);
            this.TextBoxProvision5.Name = "TextBoxProvision5";
            this.TextBoxProvision5.Size = new System.Drawing.Size(100, 20);
            this.TextBoxProvision5.TabIndex = 26;
            this.TextBoxProvision5.Text = "0";
            this.TextBoxProvision5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxProvision5.Value = 0;
            // 
            // TextBoxBisMenge1
            // 
            this.TextBoxBisMenge1.AllowNegativeNumbers = false;
            this.TextBoxBisMenge1.Decimal = 2;
            this.TextBoxBisMenge1.Location = new System.Drawing.Point(128, 256);
            this.TextBoxBisMenge1.Name = "TextBoxBisMenge1";
            this.TextBoxBisMenge1.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBisMenge1.TabIndex = 17;
            this.TextBoxBisMenge1.Text = "0";
            this.TextBoxBisMenge1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisMenge1.Value = 0;
            // 
            // TextBoxBisMenge2
            // 
            this.TextBoxBisMenge2.AllowNegativeNumbers = false;
            this.TextBoxBisMenge2.Decimal = 2;
            this.TextBoxBisMenge2.Location = new System.Drawing.Point(128, 280);
            this.TextBoxBisMenge2.Name = "TextBoxBisMenge2";
            this.TextBoxBisMenge2.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBisMenge2.TabIndex = 19;
            this.TextBoxBisMenge2.Text = "0";
            this.TextBoxBisMenge2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisMenge2.Value = 0;
            // 
            // TextBoxBisMenge3
            // 
            this.TextBoxBisMenge3.AllowNegativeNumbers = false;
            this.TextBoxBisMenge3.Decimal = 2;
            this.TextBoxBisMenge3.Location = new System.Drawing.Point(128, 304);
            this.TextBoxBisMenge3.Name = "TextBoxBisMenge3";
            this.TextBoxBisMenge3.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBisMenge3.TabIndex = 21;
            this.TextBoxBisMenge3.Text = "0";
            this.TextBoxBisMenge3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisMenge3.Value = 0;
            // 
            // TextBoxBisMenge4
            // 
            this.TextBoxBisMenge4.AllowNegativeNumbers = false;
            this.TextBoxBisMenge4.Decimal = 2;
            this.TextBoxBisMenge4.Location = new System.Drawing.Point(128, 328);
            this.TextBoxBisMenge4.Name = "TextBoxBisMenge4";
            this.TextBoxBisMenge4.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBisMenge4.TabIndex = 23;
            this.TextBoxBisMenge4.Text = "0";
            this.TextBoxBisMenge4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisMenge4.Value = 0;
            // 
            // TextBoxBisMenge5
            // 
            this.TextBoxBisMenge5.AllowNegativeNumbers = false;
            this.TextBoxBisMenge5.Decimal = 2;
            this.TextBoxBisMenge5.Location = new System.Drawing.Point(128, 352);
            this.TextBoxBisMenge5.Name = "TextBoxBisMenge5";
            this.TextBoxBisMenge5.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBisMenge5.TabIndex = 25;
            this.TextBoxBisMenge5.Text = "0";
            this.TextBoxBisMenge5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisMenge5.Value = 0;
            // 
            // LabelLabelVertreternummer
            // 
            this.LabelLabelVertreternummer.Location = new System.Drawing.Point(8, 8);
            this.LabelLabelVertreternummer.Name = "LabelLabelVertreternummer";
            this.LabelLabelVertreternummer.Size = new System.Drawing.Size(112, 21);
            this.LabelLabelVertreternummer.TabIndex = 0;
            this.LabelLabelVertreternummer.Text = "Vertreternummer";
            // 
            // LabelPreisliste
            // 
            this.LabelPreisliste.Location = new System.Drawing.Point(8, 96);
            this.LabelPreisliste.Name = "LabelPreisliste";
            this.LabelPreisliste.Size = new System.Drawing.Size(112, 21);
            this.LabelPreisliste.TabIndex = 0;
            this.LabelPreisliste.Text = "Preisliste";
            // 
            // LabelArtikelnummer
            // 
            this.LabelArtikelnummer.Location = new System.Drawing.Point(8, 168);
            this.LabelArtikelnummer.Name = "LabelArtikelnummer";
            this.LabelArtikelnummer.Size = new System.Drawing.Size(112, 21);
            this.LabelArtikelnummer.TabIndex = 0;
            this.LabelArtikelnummer.Text = "Artikel-Nr.";
            // 
            // LabelGültigVon
            // 
            this.LabelGültigVon.Location = new System.Drawing.Point(8, 216);
            this.LabelGültigVon.Name = "LabelGültigVon";
            this.LabelGültigVon.Size = new System.Drawing.Size(112, 21);
            this.LabelGültigVon.TabIndex = 0;
            this.LabelGültigVon.Text = "Gültig von";
            // 
            // LabelGültigBis
            // 
            this.LabelGültigBis.Location = new System.Drawing.Point(408, 216);
            this.LabelGültigBis.Name = "LabelGültigBis";
            this.LabelGültigBis.Size = new System.Drawing.Size(112, 21);
            this.LabelGültigBis.TabIndex = 0;
            this.LabelGültigBis.Text = "Gültig bis";
            // 
            // LabelBisMenge1
            // 
            this.LabelBisMenge1.Location = new System.Drawing.Point(8, 256);
            this.LabelBisMenge1.Name = "LabelBisMenge1";
            this.LabelBisMenge1.Size = new System.Drawing.Size(112, 21);
            this.LabelBisMenge1.TabIndex = 0;
            this.LabelBisMenge1.Text = "Bis-Menge";
            // 
            // LabelProvision1
            // 
            this.LabelProvision1.Location = new System.Drawing.Point(264, 256);
            this.LabelProvision1.Name = "LabelProvision1";
            this.LabelProvision1.Size = new System.Drawing.Size(112, 21);
            this.LabelProvision1.TabIndex = 0;
            this.LabelProvision1.Text = "Provision (%)";
            // 
            // LabelProvision2
            // 
            this.LabelProvision2.Location = new System.Drawing.Point(264, 280);
            this.LabelProvision2.Name = "LabelProvision2";
            this.LabelProvision2.Size = new System.Drawing.Size(112, 21);
            this.LabelProvision2.TabIndex = 0;
            this.LabelProvision2.Text = "Provision (%)";
            // 
            // LabelBisMenge2
            // 
            this.LabelBisMenge2.Location = new System.Drawing.Point(8, 280);
            this.LabelBisMenge2.Name = "LabelBisMenge2";
            this.LabelBisMenge2.Size = new System.Drawing.Size(112, 21);
            this.LabelBisMenge2.TabIndex = 0;
            this.LabelBisMenge2.Text = "Bis-Menge";
            // 
            // LabelBisMenge3
            // 
            this.LabelBisMenge3.Location = new System.Drawing.Point(8, 304);
            this.LabelBisMenge3.Name = "LabelBisMenge3";
            this.LabelBisMenge3.Size = new System.Drawing.Size(112, 21);
            this.LabelBisMenge3.TabIndex = 0;
            this.LabelBisMenge3.Text = "Bis-Menge";
            // 
            // LabelProvision3
            // 
            this.LabelProvision3.Location = new System.Drawing.Point(264, 304);
            this.LabelProvision3.Name = "LabelProvision3";
            this.LabelProvision3.Size = new System.Drawing.Size(112, 21);
            this.LabelProvision3.TabIndex = 0;
            this.LabelProvision3.Text = "Provision (%)";
            // 
            // LabelBisMenge4
            // 
            this.LabelBisMenge4.Location = new System.Drawing.Point(8, 328);
            this.LabelBisMenge4.Name = "LabelBisMenge4";
            this.LabelBisMenge4.Size = new System.Drawing.Size(112, 21);
            this.LabelBisMenge4.TabIndex = 0;
            this.LabelBisMenge4.Text = "Bis-Menge";
            // 
            // LabelProvision4
            // 
            this.LabelProvision4.Location = new System.Drawing.Point(264, 328);
            this.LabelProvision4.Name = "LabelProvision4";
            this.LabelProvision4.Size = new System.Drawing.Size(112, 21);
            this.LabelProvision4.TabIndex = 0;
            this.LabelProvision4.Text = "Provision (%)";
            // 
            // LabelProvision5
            // 
            this.LabelProvision5.Location = new System.Drawing.Point(264, 352);
            this.LabelProvision5.Name = "LabelProvision5";
            this.LabelProvision5.Size = new System.Drawing.Size(112, 21);
            this.LabelProvision5.TabIndex = 0;
            this.LabelProvision5.Text = "Provision (%)";
            // 
            // LabelBisMenge5
            // 
            this.LabelBisMenge5.Location = new System.Drawing.Point(8, 352);
            this.LabelBisMenge5.Name = "LabelBisMenge5";
            this.LabelBisMenge5.Size = new System.Drawing.Size(112, 21);
            this.LabelBisMenge5.TabIndex = 0;
            this.LabelBisMenge5.Text = "Bis-Menge";
            // 
            // LabelVertreterMatchcode
            // 
            this.LabelVertreterMatchcode.Location = new System.Drawing.Point(384, 8);
            this.LabelVertreterMatchcode.Name = "LabelVertreterMatchcode";
            this.LabelVertreterMatchcode.Size = new System.Drawing.Size(112, 21);
            this.LabelVertreterMatchcode.TabIndex = 0;
            this.LabelVertreterMatchcode.Text = "MatchCode";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.LabelHauptgruppe);
            this.Panel.Controls.Add(this.LabelUntergruppe);
            this.Panel.Controls.Add(this.LabelArtikelbezeichnung);
            this.Panel.Controls.Add(this.TextBoxProvision1);
            this.Panel.Controls.Add(this.TextBoxProvision2);
            this.Panel.Controls.Add(this.TextBoxProvision3);
            this.Panel.Controls.Add(this.TextBoxProvision4);
            this.Panel.Controls.Add(this.TextBoxProvision5);
            this.Panel.Controls.Add(this.LabelProvision3);
            this.Panel.Controls.Add(this.LabelBisMenge4);
            this.Panel.Controls.Add(this.LabelProvision4);
            this.Panel.Controls.Add(this.LabelProvision5);
            this.Panel.Controls.Add(this.LabelBisMenge5);
            this.Panel.Controls.Add(this.TextBoxBisMenge1);
            this.Panel.Controls.Add(this.TextBoxBisMenge2);
            this.Panel.Controls.Add(this.TextBoxBisMenge3);
            this.Panel.Controls.Add(this.TextBoxBisMenge4);
            this.Panel.Controls.Add(this.DateTimePickerGültigBis);
            this.Panel.Controls.Add(this.DateTimePickerGültigVon);
            this.Panel.Controls.Add(this.TextBoxBisMenge5);
            this.Panel.Controls.Add(this.LabelGültigVon);
            this.Panel.Controls.Add(this.LabelGültigBis);
            this.Panel.Controls.Add(this.LabelBisMenge1);
            this.Panel.Controls.Add(this.LabelProvision1);
            this.Panel.Controls.Add(this.LabelProvision2);
            this.Panel.Controls.Add(this.LabelBisMenge2);
            this.Panel.Controls.Add(this.LabelBisMenge3);
            this.Panel.Controls.Add(this.TextBoxArtikelnummer);
            this.Panel.Controls.Add(this.ComboBoxPreisliste);
            this.Panel.Controls.Add(this.LabelPreisliste);
            this.Panel.Controls.Add(this.LabelArtikelnummer);
            this.Panel.Controls.Add(this.WarengruppeControl);
            this.Panel.Controls.Add(this.LabelKundennummer);
            this.Panel.Controls.Add(this.TextBoxKundennummer);
            this.Panel.Controls.Add(this.LabelKundenMatchcode);
            this.Panel.Controls.Add(this.TextBoxKundeMatchcode);
            this.Panel.Controls.Add(this.TextBoxVertreterMatchCode);
            this.Panel.Controls.Add(this.LabelVertreterMatchcode);
            this.Panel.Controls.Add(this.TextBoxVertreternummer);
            this.Panel.Controls.Add(this.LabelLabelVertreternummer);
            this.Panel.Controls.Add(this.TextBoxArtikelCode);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(704, 384);
            this.Panel.TabIndex = 5;
            // 
            // LabelHauptgruppe
            // 
            this.LabelHauptgruppe.Location = new System.Drawing.Point(8, 120);
            this.LabelHauptgruppe.Name = "LabelHauptgruppe";
            this.LabelHauptgruppe.Size = new System.Drawing.Size(112, 21);
            this.LabelHauptgruppe.TabIndex = 30;
            this.LabelHauptgruppe.Text = "Hauptgruppe";
            // 
            // LabelUntergruppe
            // 
            this.LabelUntergruppe.Location = new System.Drawing.Point(8, 144);
            this.LabelUntergruppe.Name = "LabelUntergruppe";
            this.LabelUntergruppe.Size = new System.Drawing.Size(112, 21);
            this.LabelUntergruppe.TabIndex = 29;
            this.LabelUntergruppe.Text = "Untergruppe";
            // 
            // LabelArtikelbezeichnung
            // 
            this.LabelArtikelbezeichnung.Location = new System.Drawing.Point(387, 168);
            this.LabelArtikelbezeichnung.Name = "LabelArtikelbezeichnung";
            this.LabelArtikelbezeichnung.Size = new System.Drawing.Size(309, 40);
            this.LabelArtikelbezeichnung.TabIndex = 28;
            this.LabelArtikelbezeichnung.Text = "Artikelbezeichnung";
            // 
            // TextBoxArtikelnummer
            // 
            this.TextBoxArtikelnummer.ArtikelItemView = null;
            this.TextBoxArtikelnummer.DefaultValue = null;
            this.TextBoxArtikelnummer.Location = new System.Drawing.Point(128, 168);
            this.TextBoxArtikelnummer.MaxLength = 9;
            this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
            this.TextBoxArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
            this.TextBoxArtikelnummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxArtikelnummer.TabIndex = 14;
            this.TextBoxArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxArtikelnummer.ArtikelChanged += new System.EventHandler(this.TextBoxArtikelnummer_ArtikelChanged);
            // 
            // ComboBoxPreisliste
            // 
            this.ComboBoxPreisliste.DefaultValue = null;
            this.ComboBoxPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreisliste.Konstanten = null;
            this.ComboBoxPreisliste.Location = new System.Drawing.Point(128, 96);
            this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
            this.ComboBoxPreisliste.SelectedKonstante = null;
            this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
            this.ComboBoxPreisliste.SelectedKonstanteWert = "";
            this.ComboBoxPreisliste.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxPreisliste.TabIndex = 12;
            // 
            // WarengruppeControl
            // 
            this.WarengruppeControl.Location = new System.Drawing.Point(128, 120);
            this.WarengruppeControl.Name = "WarengruppeControl";
            this.WarengruppeControl.Size = new System.Drawing.Size(192, 48);
            this.WarengruppeControl.TabIndex = 13;
            this.WarengruppeControl.Warengruppen = null;
            // 
            // LabelKundennummer
            // 
            this.LabelKundennummer.Location = new System.Drawing.Point(8, 72);
            this.LabelKundennummer.Name = "LabelKundennummer";
            this.LabelKundennummer.Size = new System.Drawing.Size(112, 21);
            this.LabelKundennummer.TabIndex = 0;
            this.LabelKundennummer.Text = "Kundennummer";
            // 
            // TextBoxKundennummer
            // 
            this.TextBoxKundennummer.DefaultValue = null;
            this.TextBoxKundennummer.KontaktView = null;
            this.TextBoxKundennummer.Location = new System.Drawing.Point(128, 72);
            this.TextBoxKundennummer.MaxLength = 6;
            this.TextBoxKundennummer.Name = "TextBoxKundennummer";
            this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Kundennummer;
            this.TextBoxKundennummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxKundennummer.TabIndex = 10;
            this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelKundenMatchcode
            // 
            this.LabelKundenMatchcode.Location = new System.Drawing.Point(384, 72);
            this.LabelKundenMatchcode.Name = "LabelKundenMatchcode";
            this.LabelKundenMatchcode.Size = new System.Drawing.Size(112, 21);
            this.LabelKundenMatchcode.TabIndex = 0;
            this.LabelKundenMatchcode.Text = "MatchCode";
            // 
            // TextBoxKundeMatchcode
            // 
            this.TextBoxKundeMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxKundeMatchcode.DefaultValue = null;
            this.TextBoxKundeMatchcode.KontaktView = null;
            this.TextBoxKundeMatchcode.Location = new System.Drawing.Point(504, 72);
            this.TextBoxKundeMatchcode.MaxLength = 45;
            this.TextBoxKundeMatchcode.Name = "TextBoxKundeMatchcode";
            this.TextBoxKundeMatchcode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCode;
            this.TextBoxKundeMatchcode.Size = new System.Drawing.Size(152, 20);
            this.TextBoxKundeMatchcode.TabIndex = 11;
            // 
            // TextBoxVertreterMatchCode
            // 
            this.TextBoxVertreterMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxVertreterMatchCode.DefaultValue = null;
            this.TextBoxVertreterMatchCode.KontaktView = null;
            this.TextBoxVertreterMatchCode.Location = new System.Drawing.Point(504, 8);
            this.TextBoxVertreterMatchCode.MaxLength = 45;
            this.TextBoxVertreterMatchCode.Name = "TextBoxVertreterMatchCode";
            this.TextBoxVertreterMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCode;
            this.TextBoxVertreterMatchCode.Size = new System.Drawing.Size(152, 20);
            this.TextBoxVertreterMatchCode.TabIndex = 1;
            // 
            // TextBoxVertreternummer
            // 
            this.TextBoxVertreternummer.DefaultValue = null;
            this.TextBoxVertreternummer.KontaktView = null;
            this.TextBoxVertreternummer.Location = new System.Drawing.Point(128, 8);
            this.TextBoxVertreternummer.MaxLength = 6;
            this.TextBoxVertreternummer.Name = "TextBoxVertreternummer";
            this.TextBoxVertreternummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Kundennummer;
            this.TextBoxVertreternummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxVertreternummer.TabIndex = 0;
            this.TextBoxVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxArtikelCode
            // 
            this.TextBoxArtikelCode.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCode.ArtikelItemView = null;
            this.TextBoxArtikelCode.ArtikelViewList = null;
            this.TextBoxArtikelCode.DefaultValue = null;
            this.TextBoxArtikelCode.FilteredArtikelViewList = null;
            this.TextBoxArtikelCode.FirmenDaten = null;
            this.TextBoxArtikelCode.Location = new System.Drawing.Point(128, 168);
            this.TextBoxArtikelCode.Name = "TextBoxArtikelCode";
            this.TextBoxArtikelCode.Size = new System.Drawing.Size(260, 22);
            this.TextBoxArtikelCode.TabIndex = 14;
            this.TextBoxArtikelCode.ArtikelChanged += new System.EventHandler(this.TextBoxArtikelCode_ArtikelChanged);
            // 
            // VertreterprovisionenListView
            // 
            this.VertreterprovisionenListView.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.VertreterprovisionenListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VertreterprovisionenListView.ImageList = null;
            this.VertreterprovisionenListView.ItemCount = 0;
            this.VertreterprovisionenListView.Location = new System.Drawing.Point(0, 384);
            this.VertreterprovisionenListView.Name = "VertreterprovisionenListView";
            this.VertreterprovisionenListView.SelectedItem = -1;
            this.VertreterprovisionenListView.Size = new System.Drawing.Size(704, 88);
            this.VertreterprovisionenListView.SortColumn = null;
            this.VertreterprovisionenListView.TabIndex = 28;
            this.VertreterprovisionenListView.VertreterprovisionenViewList = null;
            // 
            // VertreterprovisionenControl
            // 
            this.Controls.Add(this.VertreterprovisionenListView);
            this.Controls.Add(this.Panel);
            this.HeaderText = "Vertreterprovisionen";
            this.Name = "VertreterprovisionControl";
            this.ProgID = "S170:";
            this.Size = new System.Drawing.Size(704, 472);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public VertreterprovisionenControl() : base((FirmenDaten)null)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
		}

        
        public VertreterprovisionenControl(FirmenDaten fd)
            : base(fd)
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
			
            AddMenuItem("Neue Vertreterprovision", new EventHandler(New_Click), Shortcut.F2);
            AddMenuItem("Vertreterprovision kopieren", new EventHandler(Copy_Click), Shortcut.AltF2);
            AddMenuItem("Rückwärts", new EventHandler(BackwardVertreter_Click), Shortcut.F3);
            AddMenuItem("Vorwärts", new EventHandler(ForwardVertreter_Click), Shortcut.F4);
            AddMenuItem("Speichern", new EventHandler(Save_Click), Shortcut.F6);
            AddMenuItem("Löschen", new EventHandler(Delete_Click), Shortcut.F7);
        }
        

        #region Überschriebene ControlBaseFirmenDaten-Methoden
        protected override void OnCreateControl()
        {
            _AktuelleVertreterprovision = new Vertreterprovisionen((FirmenStammdaten)_FirmenDaten);
            _AktuellesDALStateItem = _AktuelleVertreterprovision;

            VertreterTextBoxes = new JoinedKontaktTextBoxes(TextBoxVertreternummer, TextBoxVertreterMatchCode);
            KundenTextBoxes = new JoinedKontaktTextBoxes(TextBoxKundennummer, TextBoxKundeMatchcode);

            WarengruppeControl.DefaultValue = Standardwerte.AlleWarengruppen;
            VertreterTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;
            KundenTextBoxes.DefaultValue = KontakteItemView.AlleAdressen;
            TextBoxArtikelnummer.DefaultValue = ArtikelItemView.AlleArtikel;
            TextBoxArtikelCode.DefaultValue = ArtikelItemView.AlleArtikel;
            ComboBoxPreisliste.DefaultValue = (DALItemView)((FirmenStammdaten)_FirmenDaten).Standardwerte[KonstantenKennung.Preisliste];
            base.OnCreateControl();

            VertreterTextBoxes.KontaktChanged += new EventHandler(this.KontaktChanged);
            KundenTextBoxes.KontaktChanged += new EventHandler(this.KundeChanged);
            VertreterprovisionenListView.SelectedIndexChanged += new EventHandler(this.VertreterprovisionenListView_SelectedIndexChanged);

            ChangeVertreter(FetchDirection.Next);
        }

        public override void InitViewLists()
        {
            VertreterTextBoxes.KontakteViewList = ((FirmenStammdaten)_FirmenDaten).VertreterViewList;
            KundenTextBoxes.KontakteViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList;
            TextBoxArtikelnummer.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
            TextBoxArtikelCode.FirmenDaten = _FirmenDaten;
            TextBoxArtikelCode.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
            Konstanten konst = ((FirmenStammdaten)_FirmenDaten).Konstanten;
            ComboBoxPreisliste.Konstanten = konst.Preisliste;
            WarengruppeControl.Warengruppen = konst.Warengruppen;
            ChangeVertreter(FetchDirection.First);
        }

        #endregion

		#region Zusätzlicher Code
        public override bool BindToData()
        {
            if (_AktuelleVertreterprovision.Empty)
            {
                KundenTextBoxes.KontaktView = KontakteItemView.AlleAdressen;
                TextBoxArtikelnummer.ArtikelItemView = ArtikelItemView.AlleArtikel;
                return false;
            }
            else
            {
                VertreterprovisionenItem Vertreterprovision = (VertreterprovisionenItem)_AktuelleVertreterprovision;
                VertreterTextBoxes.KontaktView = Vertreterprovision.Vertreter;
                KundenTextBoxes.KontaktView = Vertreterprovision.Kunde;
                ComboBoxPreisliste.DataBindings.Add("SelectedKonstante", Vertreterprovision, "Preisliste");
                WarengruppeControl.DataBindings.Add("Warengruppe", Vertreterprovision, "Warengruppe");
                if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Dritter).IndexOf("VELNOLOR") != -1)
                    TextBoxArtikelCode.DataBindings.Add("ArtikelItemView", Vertreterprovision, "Artikel");
                else
                    TextBoxArtikelnummer.DataBindings.Add("ArtikelItemView", Vertreterprovision, "Artikel");
                DateTimePickerGültigVon.DataBindings.Add("Value", Vertreterprovision, "GültigVon");
                DateTimePickerGültigBis.DataBindings.Add("Value", Vertreterprovision, "GültigBis");
                TextBoxBisMenge1.DataBindings.Add("Value", Vertreterprovision, "Bis_Menge_1");
                TextBoxBisMenge2.DataBindings.Add("Value", Vertreterprovision, "Bis_Menge_2");
                TextBoxBisMenge3.DataBindings.Add("Value", Vertreterprovision, "Bis_Menge_3");
                TextBoxBisMenge4.DataBindings.Add("Value", Vertreterprovision, "Bis_Menge_4");
                TextBoxBisMenge5.DataBindings.Add("Value", Vertreterprovision, "Bis_Menge_5");
                TextBoxProvision1.DataBindings.Add("Value", Vertreterprovision, "Provision_1");
                TextBoxProvision2.DataBindings.Add("Value", Vertreterprovision, "Provision_2");
                TextBoxProvision3.DataBindings.Add("Value", Vertreterprovision, "Provision_3");
                TextBoxProvision4.DataBindings.Add("Value", Vertreterprovision, "Provision_4");
                TextBoxProvision5.DataBindings.Add("Value", Vertreterprovision, "Provision_5");

                LabelArtikelbezeichnung.Text = Vertreterprovision.Artikel.Bezeichnung;
                return true;
            }
        }

        public override void UpdateView()
        {
            // Die Suspend-Method verhindert das flackern und lässt die Panel-Controls nebeneinander anstatt untereinander erscheinen.
            SuspendLayout();
            if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Dritter).IndexOf("VELNOLOR") != -1)
            {
                LabelArtikelnummer.Text = "Artikelcode";
                TextBoxArtikelnummer.Visible = false;
                TextBoxArtikelCode.Visible = true;
            }
            else
            {
                LabelArtikelnummer.Text = "Artikel-Nr.";
                TextBoxArtikelnummer.Visible = true;
                TextBoxArtikelCode.Visible = false;
            }
            KundenTextBoxes.Enabled = !_AktuelleVertreterprovision.Empty;
            ComboBoxPreisliste.Enabled = !_AktuelleVertreterprovision.Empty;
            WarengruppeControl.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxArtikelnummer.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxArtikelCode.Enabled = !_AktuelleVertreterprovision.Empty;
            DateTimePickerGültigVon.Enabled = !_AktuelleVertreterprovision.Empty;
            DateTimePickerGültigBis.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxBisMenge1.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxBisMenge2.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxBisMenge3.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxBisMenge4.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxBisMenge5.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxProvision1.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxProvision2.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxProvision3.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxProvision4.Enabled = !_AktuelleVertreterprovision.Empty;
            TextBoxProvision5.Enabled = !_AktuelleVertreterprovision.Empty;
            
            ResumeLayout();
        }
        #endregion

        #region Eventhandler
        private void New_Click(object sender, EventArgs e)
        {
            // Der gefundenen Vertreter speichern
            KontakteItemView VertreterFound = VertreterTextBoxes.KontaktView;
            KontakteItemView KundeFound = KundenTextBoxes.KontaktView;
            KonstantenItemView PreislisteFound = ComboBoxPreisliste.SelectedKonstante;
            KonstantenItemView WarengruppeFound = WarengruppeControl.Warengruppe;
            ArtikelItemView ArtikelFound = TextBoxArtikelnummer.DefaultValue;

            CancelCurrentEdit();
            ClearDataBindings();

            _AktuelleVertreterprovision.New(VertreterFound, KundeFound, PreislisteFound, WarengruppeFound, ArtikelFound);

            SetupDataBindings();
            UpdateView();
            TextBoxVertreternummer.Focus();
        }

        private void Copy_Click(object sender, System.EventArgs e)
        {
            if (_AktuelleVertreterprovision.Empty)
                return;

            EndCurrentEdit();
            ClearDataBindings();

            _AktuelleVertreterprovision.Copy();

            SetupDataBindings();
            UpdateView();
            TextBoxKundennummer.Focus();
        }
        
        private void ForwardVertreter_Click(object sender, System.EventArgs e)
        {
            ChangeVertreter(FetchDirection.Next);
        }

        private void BackwardVertreter_Click(object sender, System.EventArgs e)
        {
            ChangeVertreter(FetchDirection.Previous);
        }

        private void ChangeVertreter(FetchDirection FetchDir)
        {
            CancelCurrentEdit();
            ClearDataBindings();

            int CurrentVertreterNumber = FetchDir == FetchDirection.Next ? -1 : int.MaxValue;
            if (!_AktuelleVertreterprovision.Empty)
            {
                VertreterprovisionenItem Vertreterprovision = (VertreterprovisionenItem)_AktuelleVertreterprovision;
                CurrentVertreterNumber = Vertreterprovision.Vertreter.Nummer;
                _AktuelleVertreterprovision.Clear();
            }
            VertreterprovisionenListView.VertreterprovisionenViewList = _FirmenDaten.VertreterprovisionenViewList(CurrentVertreterNumber, FetchDir);

            if (VertreterprovisionenListView.ItemCount > 0)
                VertreterprovisionenListView.SelectedItem = 0;
            else
                UpdateView();
        }

        private void Save_Click(object sender, System.EventArgs e)
        {
            EndCurrentEdit();
            _AktuelleVertreterprovision.Update();
            VertreterprovisionenListView.VertreterprovisionenViewList = _FirmenDaten.VertreterprovisionenViewList(VertreterTextBoxes.KontaktView.Nummer, FetchDirection.First);
        }

        private void Delete_Click(object sender, System.EventArgs e)
        {
            if (_AktuelleVertreterprovision.Empty)
                return;

            EndCurrentEdit();
            ClearDataBindings();

            KontakteItemView Kontakt = VertreterTextBoxes.KontaktView;
            Debug.Assert(Kontakt != null);

            _AktuelleVertreterprovision.Delete();
            VertreterprovisionenListView.VertreterprovisionenViewList = _FirmenDaten.VertreterprovisionenViewList(Kontakt.Nummer, FetchDirection.First);
            UpdateView();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result = true;
            switch (keyData)
            {
                case Keys.PageUp:
                    this.BackwardVertreter_Click(null, null);
                    break;
                case Keys.PageDown:
                    this.ForwardVertreter_Click(null, null);
                    break;
                default:
                    result = base.ProcessDialogKey(keyData);
                    break;
            }
            return result;
        }
        #endregion

        #region Events in Data
        private void KontaktChanged(Object sender, EventArgs e)
        {
            KontaktChangedEventArgs EFound = (KontaktChangedEventArgs)e;
            Debug.Assert(EFound.KontaktView != null);

            CancelCurrentEdit();
            ClearDataBindings();
            _AktuelleVertreterprovision.Clear();

            VertreterTextBoxes.KontaktView = EFound.KontaktView;
            VertreterprovisionenListView.VertreterprovisionenViewList = _FirmenDaten.VertreterprovisionenViewList(EFound.KontaktView.Nummer, FetchDirection.First);

            ComboBoxPreisliste.Select();
            UpdateView();
        }

        private void VertreterprovisionenListView_SelectedIndexChanged(Object sender, EventArgs e)
        {
            CancelCurrentEdit();
            ClearDataBindings();
            if (VertreterprovisionenListView.SelectedVertreterprovisionView != null)
                _AktuelleVertreterprovision.Refresh(VertreterprovisionenListView.SelectedVertreterprovisionView);

            SetupDataBindings();
            UpdateView();
        }

        private void TextBoxArtikelnummer_ArtikelChanged(Object sender, EventArgs e)
        {
            EndCurrentEdit();
            TextBoxArtikelCode.ArtikelItemView = TextBoxArtikelnummer.ArtikelItemView;
            TextBoxArtikelCode.Refresh();
            Artikelchanged();
        }

        private void TextBoxArtikelCode_ArtikelChanged(Object sender, EventArgs e)
        {
            EndCurrentEdit();
            TextBoxArtikelnummer.ArtikelItemView = TextBoxArtikelCode.ArtikelItemView;
            TextBoxArtikelnummer.Refresh();
            Artikelchanged();
        }

        private void Artikelchanged()
        {
            VertreterprovisionenItem Vertreterprovision = (VertreterprovisionenItem)_AktuelleVertreterprovision;
            LabelArtikelbezeichnung.Text = Vertreterprovision.Artikel.Bezeichnung;
            WarengruppeControl.WarengruppeString = Vertreterprovision.Artikel.Warengruppe;
        }

        private void KundeChanged(Object sender, EventArgs e)
        {
            JoinedKontaktTextBoxes KontaktTextBox = sender as JoinedKontaktTextBoxes;
            if (!_AktuelleVertreterprovision.Empty)
            {
                VertreterprovisionenItem Vertreterprovision = (VertreterprovisionenItem)_AktuelleVertreterprovision;
                Vertreterprovision.Kunde = KontaktTextBox.KontaktView;
            }
            KundenTextBoxes.KontaktView = KontaktTextBox.KontaktView;
        }
        #endregion
    }
}
