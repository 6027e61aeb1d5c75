/*
 * Shows and edits a set of extra article fields (material composition, width, origin, several
 * yes/no flags, poison class, three constant-list combos and a Warengruppe number) as a child of
 * an ArtikelControl, which supplies the company data and the current article. InitViewLists must
 * run first: it fills the combo lists and, depending on the company's project switches, decides
 * which label/input pairs are visible and restacks them from the top. BindToData then binds every
 * input to the current article's Artikelzusatzdaten object. UpdateView enables the whole control
 * only once the article has a database number. All three read the ArtikelControl given to the
 * second constructor, which the parameterless constructor leaves null.
 */
using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;



namespace DAL.Artikel.Forms
{
    /// <summary>
    /// Das Control für die Anzeige/Bearbeiten Artikel individuelle Zusatzdaten
    /// </summary>
    public class ArtikelindividuellezusatzdatenControl : ControlBase
    {
        /// <summary>
        /// The fields form label/input pairs, one pair per row; InitViewLists moves and shows or
        /// hides each pair together, so a new field needs both a label and an input plus a row in
        /// every branch there.
        /// </summary>
        private System.Windows.Forms.TextBox TextBoxMaterialzusammenstellung1;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxBreite;
        private System.Windows.Forms.Label LabelBreite;
        private System.Windows.Forms.TextBox TextBoxMaterialzusammenstellung2;
        private System.Windows.Forms.Label LabelMatzus2;
        private System.Windows.Forms.Label LabelMatzus1;
        private System.Windows.Forms.Label LabelUrsprung;
        private System.Windows.Forms.TextBox TextBoxUrsprung;
        private Teslab.YesNoControl.YesNoControl YesNoControlTextCa;
        private System.Windows.Forms.Label LabelTextCa;
        private System.Windows.Forms.Label LabelBonus;
        private Teslab.YesNoControl.YesNoControl YesNoControlBonus;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxOberflaeche;
        private System.Windows.Forms.Label LabelMaterialart;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxMaterialart;
        private System.Windows.Forms.Label LabelGiftklasse;
        private System.Windows.Forms.TextBox TextBoxGiftklasse;
        private System.Windows.Forms.Label LabelOberflaeche;
        private System.Windows.Forms.Label LabelFrostbestaendig;
        private Teslab.YesNoControl.YesNoControl YesNoControlFrostbestaendig;
        private System.Windows.Forms.Label LabelAbriebgruppe;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxAbriebgruppe;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxDrarodorWarengruppe;
        private System.Windows.Forms.Label LabelDrarodorWarengruppe;

        /// <summary>
        /// Host control that gives access to the company data and the current article;
        /// InitViewLists and BindToData dereference it, so it is null only in designer instances.
        /// </summary>
        private ArtikelControl _ArtikelControl = null;

        /// <summary>
        /// Konstruktor des Controls - NUR fuer den Designer
        /// </summary>
        public ArtikelindividuellezusatzdatenControl()
        {
            // Leaves _ArtikelControl null, which is why InitViewLists returns early in design mode
            // and BindToData and UpdateView bail out on null.
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor des Controls
        /// </summary>
        public ArtikelindividuellezusatzdatenControl(ArtikelControl _ArtikelControl)
        {
            // Stored before anything else so that later calls on this instance can reach the
            // host's company data and current article.
            this._ArtikelControl = _ArtikelControl;
            // Menus von ArtikelControl mergen
            MergeMenu(_ArtikelControl);

            // default initializations
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelFrostbestaendig = new System.Windows.Forms.Label();
            this.YesNoControlFrostbestaendig = new Teslab.YesNoControl.YesNoControl();
            this.LabelAbriebgruppe = new System.Windows.Forms.Label();
            this.ComboBoxAbriebgruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelOberflaeche = new System.Windows.Forms.Label();
            this.ComboBoxOberflaeche = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelMaterialart = new System.Windows.Forms.Label();
            this.ComboBoxMaterialart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelGiftklasse = new System.Windows.Forms.Label();
            this.TextBoxGiftklasse = new System.Windows.Forms.TextBox();
            this.LabelBonus = new System.Windows.Forms.Label();
            this.YesNoControlBonus = new Teslab.YesNoControl.YesNoControl();
            this.LabelTextCa = new System.Windows.Forms.Label();
            this.YesNoControlTextCa = new Teslab.YesNoControl.YesNoControl();
            this.LabelUrsprung = new System.Windows.Forms.Label();
            this.TextBoxUrsprung = new System.Windows.Forms.TextBox();
            this.TextBoxBreite = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelBreite = new System.Windows.Forms.Label();
            this.TextBoxMaterialzusammenstellung2 = new System.Windows.Forms.TextBox();
            this.LabelMatzus2 = new System.Windows.Forms.Label();
            this.LabelMatzus1 = new System.Windows.Forms.Label();
            this.TextBoxMaterialzusammenstellung1 = new System.Windows.Forms.TextBox();
            this.TextBoxDrarodorWarengruppe = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelDrarodorWarengruppe = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelFrostbestaendig
            // 
            this.LabelFrostbestaendig.Location = new System.Drawing.Point(16, 302);
            this.LabelFrostbestaendig.Name = "LabelFrostbestaendig";
            this.LabelFrostbestaendig.Size = new System.Drawing.Size(136, 20);
            this.LabelFrostbestaendig.TabIndex = 126;
            this.LabelFrostbestaendig.Text = "Frostbeständig";
            this.LabelFrostbestaendig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // YesNoControlFrostbestaendig
            // 
            this.YesNoControlFrostbestaendig.Auswahl1 = "&Ja";
            this.YesNoControlFrostbestaendig.Auswahl2 = "&Nein";
            this.YesNoControlFrostbestaendig.Location = new System.Drawing.Point(238, 298);
            this.YesNoControlFrostbestaendig.Name = "YesNoControlFrostbestaendig";
            this.YesNoControlFrostbestaendig.Size = new System.Drawing.Size(101, 24);
            this.YesNoControlFrostbestaendig.TabIndex = 13;
            this.YesNoControlFrostbestaendig.Value = true;
            // 
            // LabelAbriebgruppe
            // 
            this.LabelAbriebgruppe.Location = new System.Drawing.Point(16, 272);
            this.LabelAbriebgruppe.Name = "LabelAbriebgruppe";
            this.LabelAbriebgruppe.Size = new System.Drawing.Size(136, 20);
            this.LabelAbriebgruppe.TabIndex = 124;
            this.LabelAbriebgruppe.Text = "Abriebgruppe";
            this.LabelAbriebgruppe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxAbriebgruppe
            // 
            this.ComboBoxAbriebgruppe.DefaultValue = null;
            this.ComboBoxAbriebgruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAbriebgruppe.Konstanten = null;
            this.ComboBoxAbriebgruppe.Location = new System.Drawing.Point(238, 271);
            this.ComboBoxAbriebgruppe.Name = "ComboBoxAbriebgruppe";
            this.ComboBoxAbriebgruppe.SelectedKonstante = null;
            this.ComboBoxAbriebgruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxAbriebgruppe.SelectedKonstanteWert = "";
            this.ComboBoxAbriebgruppe.Size = new System.Drawing.Size(282, 21);
            this.ComboBoxAbriebgruppe.TabIndex = 12;
            // 
            // LabelOberflaeche
            // 
            this.LabelOberflaeche.Location = new System.Drawing.Point(16, 244);
            this.LabelOberflaeche.Name = "LabelOberflaeche";
            this.LabelOberflaeche.Size = new System.Drawing.Size(136, 20);
            this.LabelOberflaeche.TabIndex = 122;
            this.LabelOberflaeche.Text = "Oberfläche";
            this.LabelOberflaeche.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxOberflaeche
            // 
            this.ComboBoxOberflaeche.DefaultValue = null;
            this.ComboBoxOberflaeche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxOberflaeche.Konstanten = null;
            this.ComboBoxOberflaeche.Location = new System.Drawing.Point(238, 244);
            this.ComboBoxOberflaeche.Name = "ComboBoxOberflaeche";
            this.ComboBoxOberflaeche.SelectedKonstante = null;
            this.ComboBoxOberflaeche.SelectedKonstanteNummer = -1;
            this.ComboBoxOberflaeche.SelectedKonstanteWert = "";
            this.ComboBoxOberflaeche.Size = new System.Drawing.Size(282, 21);
            this.ComboBoxOberflaeche.TabIndex = 11;
            // 
            // LabelMaterialart
            // 
            this.LabelMaterialart.Location = new System.Drawing.Point(16, 218);
            this.LabelMaterialart.Name = "LabelMaterialart";
            this.LabelMaterialart.Size = new System.Drawing.Size(136, 20);
            this.LabelMaterialart.TabIndex = 120;
            this.LabelMaterialart.Text = "Materialart";
            this.LabelMaterialart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxMaterialart
            // 
            this.ComboBoxMaterialart.DefaultValue = null;
            this.ComboBoxMaterialart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxMaterialart.Konstanten = null;
            this.ComboBoxMaterialart.Location = new System.Drawing.Point(238, 217);
            this.ComboBoxMaterialart.Name = "ComboBoxMaterialart";
            this.ComboBoxMaterialart.SelectedKonstante = null;
            this.ComboBoxMaterialart.SelectedKonstanteNummer = -1;
            this.ComboBoxMaterialart.SelectedKonstanteWert = "";
            this.ComboBoxMaterialart.Size = new System.Drawing.Size(282, 21);
            this.ComboBoxMaterialart.TabIndex = 10;
            // 
            // LabelGiftklasse
            // 
            this.LabelGiftklasse.Location = new System.Drawing.Point(16, 191);
            this.LabelGiftklasse.Name = "LabelGiftklasse";
            this.LabelGiftklasse.Size = new System.Drawing.Size(136, 20);
            this.LabelGiftklasse.TabIndex = 118;
            this.LabelGiftklasse.Text = "Giftklasse";
            this.LabelGiftklasse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxGiftklasse
            // 
            this.TextBoxGiftklasse.Location = new System.Drawing.Point(238, 191);
            this.TextBoxGiftklasse.Name = "TextBoxGiftklasse";
            this.TextBoxGiftklasse.Size = new System.Drawing.Size(282, 20);
            this.TextBoxGiftklasse.TabIndex = 9;
            // 
            // LabelBonus
            // 
            this.LabelBonus.Location = new System.Drawing.Point(16, 134);
            this.LabelBonus.Name = "LabelBonus";
            this.LabelBonus.Size = new System.Drawing.Size(136, 20);
            this.LabelBonus.TabIndex = 109;
            this.LabelBonus.Text = "Bonus";
            this.LabelBonus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // YesNoControlBonus
            // 
            this.YesNoControlBonus.Auswahl1 = "&Ja";
            this.YesNoControlBonus.Auswahl2 = "&Nein";
            this.YesNoControlBonus.Location = new System.Drawing.Point(238, 134);
            this.YesNoControlBonus.Name = "YesNoControlBonus";
            this.YesNoControlBonus.Size = new System.Drawing.Size(101, 24);
            this.YesNoControlBonus.TabIndex = 6;
            this.YesNoControlBonus.Value = true;
            // 
            // LabelTextCa
            // 
            this.LabelTextCa.Location = new System.Drawing.Point(16, 104);
            this.LabelTextCa.Name = "LabelTextCa";
            this.LabelTextCa.Size = new System.Drawing.Size(136, 20);
            this.LabelTextCa.TabIndex = 105;
            this.LabelTextCa.Text = "Text ca.";
            this.LabelTextCa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // YesNoControlTextCa
            // 
            this.YesNoControlTextCa.Auswahl1 = "&Ja";
            this.YesNoControlTextCa.Auswahl2 = "&Nein";
            this.YesNoControlTextCa.Location = new System.Drawing.Point(238, 104);
            this.YesNoControlTextCa.Name = "YesNoControlTextCa";
            this.YesNoControlTextCa.Size = new System.Drawing.Size(101, 24);
            this.YesNoControlTextCa.TabIndex = 5;
            this.YesNoControlTextCa.Value = true;
            // 
            // LabelUrsprung
            // 
            this.LabelUrsprung.Location = new System.Drawing.Point(16, 78);
            this.LabelUrsprung.Name = "LabelUrsprung";
            this.LabelUrsprung.Size = new System.Drawing.Size(136, 20);
            this.LabelUrsprung.TabIndex = 103;
            this.LabelUrsprung.Text = "Ursrpung";
            this.LabelUrsprung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxUrsprung
            // 
            this.TextBoxUrsprung.Location = new System.Drawing.Point(238, 78);
            this.TextBoxUrsprung.Name = "TextBoxUrsprung";
            this.TextBoxUrsprung.Size = new System.Drawing.Size(282, 20);
            this.TextBoxUrsprung.TabIndex = 4;
            // 
            // TextBoxBreite
            // 
            this.TextBoxBreite.AllowNegativeNumbers = false;
            this.TextBoxBreite.Decimal = 2;
            this.TextBoxBreite.Location = new System.Drawing.Point(238, 52);
            this.TextBoxBreite.Name = "TextBoxBreite";
            this.TextBoxBreite.Size = new System.Drawing.Size(85, 20);
            this.TextBoxBreite.TabIndex = 3;
            this.TextBoxBreite.Text = "0";
            this.TextBoxBreite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBreite.Value = 0;
            // 
            // LabelBreite
            // 
            this.LabelBreite.Location = new System.Drawing.Point(16, 52);
            this.LabelBreite.Name = "LabelBreite";
            this.LabelBreite.Size = new System.Drawing.Size(136, 20);
            this.LabelBreite.TabIndex = 100;
            this.LabelBreite.Text = "Breite";
            this.LabelBreite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxMaterialzusammenstellung2
            // 
            this.TextBoxMaterialzusammenstellung2.Location = new System.Drawing.Point(238, 26);
            this.TextBoxMaterialzusammenstellung2.Name = "TextBoxMaterialzusammenstellung2";
            this.TextBoxMaterialzusammenstellung2.Size = new System.Drawing.Size(282, 20);
            this.TextBoxMaterialzusammenstellung2.TabIndex = 2;
            // 
            // LabelMatzus2
            // 
            this.LabelMatzus2.Location = new System.Drawing.Point(16, 26);
            this.LabelMatzus2.Name = "LabelMatzus2";
            this.LabelMatzus2.Size = new System.Drawing.Size(176, 20);
            this.LabelMatzus2.TabIndex = 98;
            this.LabelMatzus2.Text = "Material-Zusammensetzung 2";
            this.LabelMatzus2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelMatzus1
            // 
            this.LabelMatzus1.Location = new System.Drawing.Point(16, 0);
            this.LabelMatzus1.Name = "LabelMatzus1";
            this.LabelMatzus1.Size = new System.Drawing.Size(176, 20);
            this.LabelMatzus1.TabIndex = 97;
            this.LabelMatzus1.Text = "Material-Zusammensetzung 1";
            this.LabelMatzus1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxMaterialzusammenstellung1
            // 
            this.TextBoxMaterialzusammenstellung1.Location = new System.Drawing.Point(238, 0);
            this.TextBoxMaterialzusammenstellung1.Name = "TextBoxMaterialzusammenstellung1";
            this.TextBoxMaterialzusammenstellung1.Size = new System.Drawing.Size(282, 20);
            this.TextBoxMaterialzusammenstellung1.TabIndex = 1;
            // 
            // TextBoxDrarodorWarengruppe
            // 
            this.TextBoxDrarodorWarengruppe.AllowNegativeNumbers = false;
            this.TextBoxDrarodorWarengruppe.Decimal = 0;
            this.TextBoxDrarodorWarengruppe.Location = new System.Drawing.Point(238, 345);
            this.TextBoxDrarodorWarengruppe.Name = "TextBoxDrarodorWarengruppe";
            this.TextBoxDrarodorWarengruppe.Size = new System.Drawing.Size(85, 20);
            this.TextBoxDrarodorWarengruppe.TabIndex = 127;
            this.TextBoxDrarodorWarengruppe.Text = "0";
            this.TextBoxDrarodorWarengruppe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxDrarodorWarengruppe.Value = 0;
            // 
            // LabelDrarodorWarengruppe
            // 
            this.LabelDrarodorWarengruppe.Location = new System.Drawing.Point(16, 345);
            this.LabelDrarodorWarengruppe.Name = "LabelDrarodorWarengruppe";
            this.LabelDrarodorWarengruppe.Size = new System.Drawing.Size(136, 20);
            this.LabelDrarodorWarengruppe.TabIndex = 128;
            this.LabelDrarodorWarengruppe.Text = "Drarodor Warengruppe";
            this.LabelDrarodorWarengruppe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ArtikelindividuellezusatzdatenControl
            // 
            this.Controls.Add(this.LabelDrarodorWarengruppe);
            this.Controls.Add(this.TextBoxDrarodorWarengruppe);
            this.Controls.Add(this.LabelFrostbestaendig);
            this.Controls.Add(this.YesNoControlFrostbestaendig);
            this.Controls.Add(this.LabelAbriebgruppe);
            this.Controls.Add(this.ComboBoxAbriebgruppe);
            this.Controls.Add(this.LabelOberflaeche);
            this.Controls.Add(this.ComboBoxOberflaeche);
            this.Controls.Add(this.LabelMaterialart);
            this.Controls.Add(this.ComboBoxMaterialart);
            this.Controls.Add(this.LabelGiftklasse);
            this.Controls.Add(this.TextBoxGiftklasse);
            this.Controls.Add(this.LabelBonus);
            this.Controls.Add(this.YesNoControlBonus);
            this.Controls.Add(this.LabelTextCa);
            this.Controls.Add(this.YesNoControlTextCa);
            this.Controls.Add(this.LabelUrsprung);
            this.Controls.Add(this.TextBoxUrsprung);
            this.Controls.Add(this.TextBoxBreite);
            this.Controls.Add(this.LabelBreite);
            this.Controls.Add(this.TextBoxMaterialzusammenstellung2);
            this.Controls.Add(this.LabelMatzus2);
            this.Controls.Add(this.LabelMatzus1);
            this.Controls.Add(this.TextBoxMaterialzusammenstellung1);
            this.Name = "ArtikelindividuellezusatzdatenControl";
            this.Size = new System.Drawing.Size(542, 369);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
        #region Eigenschaften setzen
        /// <summary>
        /// ViewLists intialisieren
        /// </summary>
        public override void InitViewLists()
        {
            // In the designer the host is null, so reading _FirmenDaten on the next line would
            // throw; returning here keeps the designer layout as built by InitializeComponent.
            if (DesignMode) return;
            // Requires a non-null host, i.e. an instance made with the ArtikelControl constructor.
            FirmenDaten _FirmenDaten = _ArtikelControl._FirmenDaten;
            Konstanten _Konstanten = _FirmenDaten.Konstanten;

            // Layout is suspended while up to twelve pairs are moved and shown or hidden, and
            // resumed once at the end.
            SuspendLayout();

            // Each combo gets a "Standard" default entry with an empty value and number 0,
            // assigned before its constant list.
            ComboBoxMaterialart.DefaultValue = new KonstantenItemView("Standard", "", 0);
            ComboBoxOberflaeche.DefaultValue = new KonstantenItemView("Standard", "", 0);
            ComboBoxAbriebgruppe.DefaultValue = new KonstantenItemView("Standard", "", 0);

            // These lists must be set before BindToData, which reads Konstanten.Count; the
            // designer leaves Konstanten null, so binding without this step would throw.
            ComboBoxOberflaeche.Konstanten = _Konstanten.ArtikelOberflaeche;
            ComboBoxMaterialart.Konstanten = _Konstanten.Materialart;
            ComboBoxAbriebgruppe.Konstanten = _Konstanten.ArtikelAbriebGruppe;

            // Labels go at x=16 and inputs at x=230, one row every 24 pixels starting at y=0;
            // these replace the designer positions (inputs at x=238).
            int x1 = 16;
            int x2 = 230;
            int y0 = 0;
            int dy =24;

            // The customer switch is checked before the branch switch, so a company matching both
            // gets this layout; IndexOf is a case-sensitive substring test, so the marker may
            // appear anywhere in the switch value.
            if (_FirmenDaten.Projektschalter(ProjektschalterID.Kunde).IndexOf("VELNOLOR") != -1)
            {
                // Visible rows are placed first, then hidden rows keep receiving increasing
                // positions below them. Here the five visible pairs land at y=0, 24, 48, 72 and
                // 96.
                LabelMatzus1.Visible = true;
                LabelMatzus1.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung1.Visible = true;
                TextBoxMaterialzusammenstellung1.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMatzus2.Visible = true;
                LabelMatzus2.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung2.Visible = true;
                TextBoxMaterialzusammenstellung2.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelBreite.Visible = true;
                LabelBreite.Location = new System.Drawing.Point(x1, y0);
                TextBoxBreite.Visible = true;
                TextBoxBreite.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelUrsprung.Visible = true;
                LabelUrsprung.Location = new System.Drawing.Point(x1, y0);
                TextBoxUrsprung.Visible = true;
                TextBoxUrsprung.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelTextCa.Visible = true;
                LabelTextCa.Location = new System.Drawing.Point(x1, y0);
                YesNoControlTextCa.Visible = true;
                YesNoControlTextCa.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                // From here on the pairs are hidden; they stay in Controls and stay data bound, so
                // their values still pass through BindToData unchanged.
                LabelBonus.Visible = false;
                LabelBonus.Location = new System.Drawing.Point(x1, y0);
                YesNoControlBonus.Visible = false;
                YesNoControlBonus.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelGiftklasse.Visible = false;
                LabelGiftklasse.Location = new System.Drawing.Point(x1, y0);
                TextBoxGiftklasse.Visible = false;
                TextBoxGiftklasse.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMaterialart.Visible = false;
                LabelMaterialart.Location = new System.Drawing.Point(x1, y0);
                ComboBoxMaterialart.Visible = false;
                ComboBoxMaterialart.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelOberflaeche.Visible = false;
                LabelOberflaeche.Location = new System.Drawing.Point(x1, y0);
                ComboBoxOberflaeche.Visible = false;
                ComboBoxOberflaeche.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelAbriebgruppe.Visible = false;
                LabelAbriebgruppe.Location = new System.Drawing.Point(x1, y0);
                ComboBoxAbriebgruppe.Visible = false;
                ComboBoxAbriebgruppe.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelFrostbestaendig.Visible = false;
                LabelFrostbestaendig.Location = new System.Drawing.Point(x1, y0);
                YesNoControlFrostbestaendig.Visible = false;
                YesNoControlFrostbestaendig.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelDrarodorWarengruppe.Visible = false;
                LabelDrarodorWarengruppe.Location = new System.Drawing.Point(x1, y0);
                TextBoxDrarodorWarengruppe.Visible = false;
                TextBoxDrarodorWarengruppe.Location = new System.Drawing.Point(x2, y0);
            }
            else if (_FirmenDaten.Projektschalter(ProjektschalterID.Branche).IndexOf("FLIESEN") != -1)
            {
                // Menü Fliesen
                LabelBonus.Visible = true;
                // Branch layout: six visible pairs at y=0 to 120, then the remaining six hidden
                // pairs at 144 to 264.
                LabelBonus.Location = new System.Drawing.Point(x1, y0);
                YesNoControlBonus.Visible = true;
                YesNoControlBonus.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelGiftklasse.Visible = true;
                LabelGiftklasse.Location = new System.Drawing.Point(x1, y0);
                TextBoxGiftklasse.Visible = true;
                TextBoxGiftklasse.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMaterialart.Visible = true;
                LabelMaterialart.Location = new System.Drawing.Point(x1, y0);
                ComboBoxMaterialart.Visible = true;
                ComboBoxMaterialart.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelOberflaeche.Visible = true;
                LabelOberflaeche.Location = new System.Drawing.Point(x1, y0);
                ComboBoxOberflaeche.Visible = true;
                ComboBoxOberflaeche.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelAbriebgruppe.Visible = true;
                LabelAbriebgruppe.Location = new System.Drawing.Point(x1, y0);
                ComboBoxAbriebgruppe.Visible = true;
                ComboBoxAbriebgruppe.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelFrostbestaendig.Visible = true;
                LabelFrostbestaendig.Location = new System.Drawing.Point(x1, y0);
                YesNoControlFrostbestaendig.Visible = true;
                YesNoControlFrostbestaendig.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                // Hidden pairs are still given positions, keeping y0 counting so the final height
                // comes out the same as in the other branches.
                LabelMatzus1.Visible = false;
                LabelMatzus1.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung1.Visible = false;
                TextBoxMaterialzusammenstellung1.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMatzus2.Visible = false;
                LabelMatzus2.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung2.Visible = false;
                TextBoxMaterialzusammenstellung2.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelBreite.Visible = false;
                LabelBreite.Location = new System.Drawing.Point(x1, y0);
                TextBoxBreite.Visible = false;
                TextBoxBreite.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelUrsprung.Visible = false;
                LabelUrsprung.Location = new System.Drawing.Point(x1, y0);
                TextBoxUrsprung.Visible = false;
                TextBoxUrsprung.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelTextCa.Visible = false;
                LabelTextCa.Location = new System.Drawing.Point(x1, y0);
                YesNoControlTextCa.Visible = false;
                YesNoControlTextCa.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                // Placed at y=264 without a further increment, like the last pair of the first
                // branch.
                LabelDrarodorWarengruppe.Visible = false;
                LabelDrarodorWarengruppe.Location = new System.Drawing.Point(x1, y0);
                TextBoxDrarodorWarengruppe.Visible = false;
                TextBoxDrarodorWarengruppe.Location = new System.Drawing.Point(x2, y0);
            }
            else if (_FirmenDaten.Projektschalter(ProjektschalterID.Kunde).IndexOf("DRARODOR") != -1)
            {
                // Only the Warengruppe pair is visible, at y=0; the eleven hidden pairs follow at
                // 24 to 264.
                LabelDrarodorWarengruppe.Visible = true;
                LabelDrarodorWarengruppe.Location = new System.Drawing.Point(x1, y0);
                TextBoxDrarodorWarengruppe.Visible = true;
                TextBoxDrarodorWarengruppe.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMatzus1.Visible = false;
                LabelMatzus1.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung1.Visible = false;
                TextBoxMaterialzusammenstellung1.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMatzus2.Visible = false;
                LabelMatzus2.Location = new System.Drawing.Point(x1, y0);
                TextBoxMaterialzusammenstellung2.Visible = false;
                TextBoxMaterialzusammenstellung2.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelBreite.Visible = false;
                LabelBreite.Location = new System.Drawing.Point(x1, y0);
                TextBoxBreite.Visible = false;
                TextBoxBreite.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelUrsprung.Visible = false;
                LabelUrsprung.Location = new System.Drawing.Point(x1, y0);
                TextBoxUrsprung.Visible = false;
                TextBoxUrsprung.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelTextCa.Visible = false;
                LabelTextCa.Location = new System.Drawing.Point(x1, y0);
                YesNoControlTextCa.Visible = false;
                YesNoControlTextCa.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelBonus.Visible = false;
                LabelBonus.Location = new System.Drawing.Point(x1, y0);
                YesNoControlBonus.Visible = false;
                YesNoControlBonus.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelGiftklasse.Visible = false;
                LabelGiftklasse.Location = new System.Drawing.Point(x1, y0);
                TextBoxGiftklasse.Visible = false;
                TextBoxGiftklasse.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelMaterialart.Visible = false;
                LabelMaterialart.Location = new System.Drawing.Point(x1, y0);
                ComboBoxMaterialart.Visible = false;
                ComboBoxMaterialart.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelOberflaeche.Visible = false;
                LabelOberflaeche.Location = new System.Drawing.Point(x1, y0);
                ComboBoxOberflaeche.Visible = false;
                ComboBoxOberflaeche.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelAbriebgruppe.Visible = false;
                LabelAbriebgruppe.Location = new System.Drawing.Point(x1, y0);
                ComboBoxAbriebgruppe.Visible = false;
                ComboBoxAbriebgruppe.Location = new System.Drawing.Point(x2, y0);
                y0 += dy;
                LabelFrostbestaendig.Visible = false;
                LabelFrostbestaendig.Location = new System.Drawing.Point(x1, y0);
                YesNoControlFrostbestaendig.Visible = false;
                YesNoControlFrostbestaendig.Location = new System.Drawing.Point(x2, y0);
            }


            // In each branch y0 ends at 264, the top of the last row; adding one row height gives
            // 288 so that row is fully inside. If no switch matched, nothing was moved, y0 is
            // still 0 and the height becomes 24.
            y0 += dy;
            // Width is fixed at 536 regardless of branch; only the height depends on the rows.
            this.Size = new System.Drawing.Size(536, y0);
            // Matches the SuspendLayout above; every path past the design-mode check reaches this
            // call.
            ResumeLayout();
        }

        /// <summary>
        /// Datenbankverbindungen herstellen
        /// </summary>
        /// <returns>TRUE, wenn Bindung eingerichtet werden konnte, FALSE sonst</returns>
        public override bool BindToData()
        {
            // No binding without a host or when the current article is empty; returning false
            // tells the caller the inputs are unbound.
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return false;

            // The cast assumes the current article is an ArtikelItem; a different type would throw
            // InvalidCastException here.
            ArtikelItem _Artikel = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
            ArtikelzusatzdatenItem _Zusatzdaten = _ArtikelControl._AktuellerArtikel.Artikelzusatzdaten;
            ArtikelBatchnummerViewList _ArtikelBatchnummern = _ArtikelControl._AktuellerArtikel.Artikelbatchnummern;

            // Debug.Assert only runs in debug builds; in release a null here surfaces later as a
            // binding error.
            System.Diagnostics.Debug.Assert(_Artikel != null);
            System.Diagnostics.Debug.Assert(_Zusatzdaten != null);
            System.Diagnostics.Debug.Assert(_ArtikelBatchnummern != null);

            // Each call adds new Binding objects; WinForms rejects a second binding to the same
            // property, so this method must run only once per control instance.
            TextBoxMaterialzusammenstellung1.DataBindings.Add (new Binding ("Text",  _Zusatzdaten, "Materialzusammensetzung1"));
            TextBoxMaterialzusammenstellung2.DataBindings.Add (new Binding ("Text",  _Zusatzdaten, "Materialzusammensetzung2"));
            // Numeric inputs bind through Value rather than Text; the designer sets two decimals
            // for width and no negatives.
            TextBoxBreite.DataBindings.Add (new Binding ("Value",  _Zusatzdaten, "Breite"));
            TextBoxUrsprung.DataBindings.Add (new Binding ("Text",  _Zusatzdaten, "Ursprung"));
            // Yes/no controls bind their boolean Value property.
            YesNoControlTextCa.DataBindings .Add (new Binding ("Value",  _Zusatzdaten, "TextcaAndrucken"));
            YesNoControlBonus.DataBindings .Add (new Binding ("Value",  _Zusatzdaten, "Bonus"));
            TextBoxGiftklasse.DataBindings.Add (new Binding ("Text",  _Zusatzdaten, "GiftKlasse"));
            // A combo is bound only when its constant list has entries, so with an empty list the
            // stored value is neither shown nor written back; Konstanten must have been set by
            // InitViewLists.
            if (ComboBoxOberflaeche.Konstanten.Count > 0)
                ComboBoxOberflaeche.DataBindings.Add ("SelectedKonstante",  _Zusatzdaten, "Oberflaeche");
            if (ComboBoxMaterialart.Konstanten.Count > 0)
                ComboBoxMaterialart.DataBindings.Add ("SelectedKonstante",  _Zusatzdaten, "Materialart");
            if (ComboBoxAbriebgruppe.Konstanten.Count > 0)
                ComboBoxAbriebgruppe.DataBindings.Add ("SelectedKonstante",  _Zusatzdaten, "Abriebgruppe");
            // Hidden controls are bound too, so every branch of InitViewLists works with the same
            // set of bindings.
            YesNoControlFrostbestaendig.DataBindings.Add (new Binding ("Value",  _Zusatzdaten, "Frostbestaendig"));
            // Whole-number input (no decimals) bound through Value, like the width box.
            TextBoxDrarodorWarengruppe.DataBindings.Add(new Binding("Value", _Zusatzdaten, "DrarodorWarengruppe"));

            // True means all inputs are now bound to the Zusatzdaten object.
            return true;
        }

        /// <summary>
        /// Steuerelemente die ungebunden sind (BindToData() false returned) aktualisieren
        /// </summary>
        public override void UpdateView()
        {
            // Same guard as BindToData; on return, Enabled keeps whatever value it had before.
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return;

            // Suspended and resumed around the Enabled change so the child controls repaint once.
            SuspendLayout();
        
            ArtikelItem _Artikel = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
            // Disabling the container disables every input in it; an article whose ArtikelnummerDB
            // is "" (not yet stored) therefore shows its fields read-only, and one with a number
            // enables them.
            Enabled = (_Artikel != null && _Artikel.ArtikelnummerDB != "");

            ResumeLayout();
        }

        #endregion

        #region Events
        /// <summary>
        /// Text changes routed here re-evaluate the Enabled state through UpdateView.
        /// </summary>
        private void TextBoxEinstandspreis_TextChanged(object sender, EventArgs e)
        {
            UpdateView();		
        }
        #endregion
    }
}
