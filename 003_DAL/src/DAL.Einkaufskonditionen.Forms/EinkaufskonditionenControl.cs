/*
 * Provides a screen for editing a supplier's purchase conditions: supplier, price list, goods
 * group, article, validity dates and five tiers of quantity, discount and purchase price. All
 * handlers work on the single shared item in _AktuelleEinkaufskondition, which is also handed to
 * the base class as its state item. Almost every action follows the same order: cancel or end the
 * current edit, clear the data bindings, change the item, set up the bindings again, then call
 * UpdateView. Moving between suppliers replaces the list view's contents, and selecting a row
 * there loads that condition into the shared item. A project switch containing "VELNOLOR" decides
 * which of two overlapping article inputs is shown and bound.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using DAL.Common.Forms;
using DAL.Common.DBAL;
using DAL.Common;

using DAL.Kontakte;
using DAL.Kontakte.Forms;

using DAL.Konstante;
using DAL.Konstante.Forms;

using DAL.Artikel;
using DAL.Artikel.Forms;

using DAL.Stammdaten;
using DAL.Firmendaten;

namespace DAL.Einkaufskonditionen.Forms
{
	/// <summary>
	/// Steuerelement zur Bearbeitung von Einkaufskonditionen
	/// </summary>
	public class EinkaufskonditionenControl : ControlBaseFirmenDaten
	{

		private System.Windows.Forms.Label LabelLabelLieferantennummer;
		private System.Windows.Forms.Label LabelPreisliste;
		private System.Windows.Forms.Label LabelArtikelnummer;
		private System.Windows.Forms.Label LabelGültigVon;
		private System.Windows.Forms.Label LabelGültigBis;
		private System.Windows.Forms.Label LabelBisMenge1;
		private System.Windows.Forms.Label LabelRabatt1;
		private System.Windows.Forms.Label LabelEinkaufspreis1;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBisMenge1;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxRabatt1;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis1;
		private System.Windows.Forms.Label LabelRabatt2;
		private System.Windows.Forms.Label LabelEinkaufspreis2;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis2;
		private System.Windows.Forms.Label LabelBisMenge2;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBisMenge2;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxRabatt2;
		private System.Windows.Forms.Label LabelEinkaufspreis3;
		private System.Windows.Forms.Label LabelBisMenge3;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBisMenge3;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxRabatt3;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis3;
		private System.Windows.Forms.Label LabelRabatt3;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBisMenge4;
		private System.Windows.Forms.Label LabelEinkaufspreis4;
		private System.Windows.Forms.Label LabelBisMenge4;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxRabatt4;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis4;
		private System.Windows.Forms.Label LabelRabatt4;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxRabatt5;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBisMenge5;
		private System.Windows.Forms.Label LabelRabatt5;
		private System.Windows.Forms.Label LabelEinkaufspreis5;
		private System.Windows.Forms.Label LabelBisMenge5;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis5;
		private System.Windows.Forms.DateTimePicker DateTimePickerGültigVon;
		private System.Windows.Forms.DateTimePicker DateTimePickerGültigBis;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKontaktnummer;
		private System.Windows.Forms.Label LabelMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxMatchCode;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreisliste;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummer;
		private DAL.Artikel.Forms.WarengruppeControl WarengruppeControl;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private EinkaufskonditionenListView EinkaufskonditionenListView;
		private System.Windows.Forms.Label LabelArtikelbezeichnung;
		private System.Windows.Forms.Label LabelHauptgruppe;
		private System.Windows.Forms.Label LabelUntergruppe;
		private System.Windows.Forms.Label LabelWährung1;
		private System.Windows.Forms.Label LabelWährung2;
		private System.Windows.Forms.Label LabelWährung3;
		private System.Windows.Forms.Label LabelWährung4;
		private System.Windows.Forms.Label LabelWährung5;
		private DAL.Kontakte.Forms.JoinedKontaktTextBoxes LieferantenTextBoxes;
		private DAL.Artikel.Forms.TextBoxArtikelCode TextBoxArtikelCode;

		/// <summary>
		/// The condition being edited. It is created in OnCreateControl, so it is null before that
		/// point. It is never replaced afterwards; New, Copy, Refresh, Clear and Delete change it
		/// in place, and Empty marks the state where nothing is loaded.
		/// </summary>
		public Einkaufskonditionen _AktuelleEinkaufskondition = null;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public EinkaufskonditionenControl() : base ((FirmenDaten)null)
		{
			// The parameterless constructor passes null company data and registers no menu items,
			// so this instance can only be laid out, not used to edit.
			InitializeComponent();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="fd">Firmendatendatei</param>
		public EinkaufskonditionenControl(FirmenDaten fd) : base (fd)
		{
			InitializeComponent();

			// These entries register the keyboard shortcuts F2 (new), Alt+F2 (copy), F3/F4
			// (previous/next supplier), F6 (save) and F7 (delete) against the handlers below.
			this.AddMenuItem("Neue Einkaufskondition",new EventHandler(New_Click),Shortcut.F2);
			this.AddMenuItem("Einkaufskondition kopieren",new EventHandler(Copy_Click),Shortcut.AltF2);
			this.AddMenuItem("Rückwärts",new EventHandler(BackwardLieferant_Click),Shortcut.F3);
			this.AddMenuItem("Vorwärts",new EventHandler(ForwardLieferant_Click),Shortcut.F4);
			this.AddMenuItem("Speichern",new EventHandler(Save_Click),Shortcut.F6);
			this.AddMenuItem("Löschen",new EventHandler(Delete_Click),Shortcut.F7);
		}

		protected override void OnCreateControl()
		{
			// The item is created before base.OnCreateControl so that the base class already
			// receives a valid state item when it runs.
			_AktuelleEinkaufskondition = new Einkaufskonditionen((FirmenStammdaten)this._FirmenDaten);
			this._AktuellesDALStateItem = _AktuelleEinkaufskondition;

			// Joins the number box and the match-code box into one supplier selector, so the rest
			// of the code reads and sets the supplier only through LieferantenTextBoxes.
			LieferantenTextBoxes = new JoinedKontaktTextBoxes(this.TextBoxKontaktnummer,this.TextBoxMatchCode);
			LieferantenTextBoxes.DefaultValue = KontakteItemView.AlleAdressen;

			this.WarengruppeControl.DefaultValue = Standardwerte.AlleWarengruppen;
			this.TextBoxArtikelnummer.DefaultValue = ArtikelItemView.AlleArtikel;
			this.TextBoxArtikelCode.DefaultValue = ArtikelItemView.AlleArtikel;
			// The default price list is the company's standard purchase price list; New_Click
			// reads the same standard value for new conditions.
			this.ComboBoxPreisliste.DefaultValue = ((FirmenStammdaten)this._FirmenDaten).Standardwerte[KonstantenKennung.Einkaufspreisliste];

			base.OnCreateControl();

			// EventHandler
			this.TextBoxArtikelnummer.ArtikelChanged += new EventHandler(TextBoxArtikelnummer_ArtikelChanged);
			this.TextBoxArtikelCode.ArtikelChanged += new EventHandler(TextBoxArtikelCode_ArtikelChanged);
			this.ComboBoxPreisliste.SelectedIndexChanged += new EventHandler(this.ComboBoxPreisliste_SelectedIndexChanged);
			this.LieferantenTextBoxes.KontaktChanged += new EventHandler(KontaktChanged);
			this.EinkaufskonditionenListView.SelectedIndexChanged += new EventHandler(this.EinkaufskonditionenListView_SelectedIndexChanged);

			// Starts with the first supplier: the item is still empty here, so ChangeLieferant
			// fetches forward from -1.
			ChangeLieferant(FetchDirection.FetchNext);
		}

		/// <summary>
		/// Connects the lookup controls to the company's supplier, article and constant lists, then
		/// reloads the current supplier's conditions so the list reflects the new data.
		/// </summary>
		public override void InitViewLists()
		{
			this.LieferantenTextBoxes.KontakteViewList = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			
			this.TextBoxArtikelnummer.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			// The article-code box also needs the company data itself, which the article-number
			// box does not.
			this.TextBoxArtikelCode.FirmenDaten = this._FirmenDaten;
			this.TextBoxArtikelCode.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			Konstanten Konst = ((FirmenStammdaten)this._FirmenDaten).Konstanten;

			this.ComboBoxPreisliste.Konstanten = Konst.Preisliste;
			this.WarengruppeControl.Warengruppen = Konst.Warengruppen;

			// If the item is empty, ChangeLieferant uses int.MaxValue as the start number for
			// FetchCurrent; otherwise it uses the loaded supplier's number.
			ChangeLieferant(FetchDirection.FetchCurrent);
		}

		/// <summary>
		/// Builds the layout. Discount boxes accept negative values, while quantity and price boxes
		/// do not; all of them show two decimals. The article-number and article-code boxes share
		/// the location (128,120) and are shown one at a time by UpdateView.
		/// </summary>
		private void InitializeComponent()
		{
			this.DateTimePickerGültigBis = new System.Windows.Forms.DateTimePicker();
			this.DateTimePickerGültigVon = new System.Windows.Forms.DateTimePicker();
			this.TextBoxEinkaufspreis1 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxEinkaufspreis2 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxEinkaufspreis3 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxEinkaufspreis4 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxEinkaufspreis5 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxRabatt1 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxRabatt2 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxRabatt3 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxRabatt4 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxRabatt5 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBisMenge1 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBisMenge2 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBisMenge3 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBisMenge4 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBisMenge5 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelLabelLieferantennummer = new System.Windows.Forms.Label();
			this.LabelPreisliste = new System.Windows.Forms.Label();
			this.LabelArtikelnummer = new System.Windows.Forms.Label();
			this.LabelGültigVon = new System.Windows.Forms.Label();
			this.LabelGültigBis = new System.Windows.Forms.Label();
			this.LabelBisMenge1 = new System.Windows.Forms.Label();
			this.LabelRabatt1 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis1 = new System.Windows.Forms.Label();
			this.LabelRabatt2 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis2 = new System.Windows.Forms.Label();
			this.LabelBisMenge2 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis3 = new System.Windows.Forms.Label();
			this.LabelBisMenge3 = new System.Windows.Forms.Label();
			this.LabelRabatt3 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis4 = new System.Windows.Forms.Label();
			this.LabelBisMenge4 = new System.Windows.Forms.Label();
			this.LabelRabatt4 = new System.Windows.Forms.Label();
			this.LabelRabatt5 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis5 = new System.Windows.Forms.Label();
			this.LabelBisMenge5 = new System.Windows.Forms.Label();
			this.LabelMatchcode = new System.Windows.Forms.Label();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxArtikelCode = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.LabelWährung1 = new System.Windows.Forms.Label();
			this.LabelWährung2 = new System.Windows.Forms.Label();
			this.LabelWährung3 = new System.Windows.Forms.Label();
			this.LabelWährung4 = new System.Windows.Forms.Label();
			this.LabelWährung5 = new System.Windows.Forms.Label();
			this.LabelHauptgruppe = new System.Windows.Forms.Label();
			this.LabelUntergruppe = new System.Windows.Forms.Label();
			this.LabelArtikelbezeichnung = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.WarengruppeControl = new DAL.Artikel.Forms.WarengruppeControl();
			this.TextBoxMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxKontaktnummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.EinkaufskonditionenListView = new DAL.Einkaufskonditionen.Forms.EinkaufskonditionenListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DateTimePickerGültigBis
			// 
			this.DateTimePickerGültigBis.Location = new System.Drawing.Point(504, 168);
			this.DateTimePickerGültigBis.Name = "DateTimePickerGültigBis";
			this.DateTimePickerGültigBis.Size = new System.Drawing.Size(192, 20);
			this.DateTimePickerGültigBis.TabIndex = 7;
			// 
			// DateTimePickerGültigVon
			// 
			this.DateTimePickerGültigVon.Location = new System.Drawing.Point(128, 168);
			this.DateTimePickerGültigVon.Name = "DateTimePickerGültigVon";
			this.DateTimePickerGültigVon.Size = new System.Drawing.Size(192, 20);
			this.DateTimePickerGültigVon.TabIndex = 6;
			// 
			// TextBoxEinkaufspreis1
			// 
			this.TextBoxEinkaufspreis1.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis1.Decimal = 2;
			this.TextBoxEinkaufspreis1.Location = new System.Drawing.Point(592, 208);
			this.TextBoxEinkaufspreis1.Name = "TextBoxEinkaufspreis1";
			this.TextBoxEinkaufspreis1.Size = new System.Drawing.Size(104, 20);
			this.TextBoxEinkaufspreis1.TabIndex = 10;
			this.TextBoxEinkaufspreis1.Text = "0,00";
			this.TextBoxEinkaufspreis1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis1.Value = 0;
			// 
			// TextBoxEinkaufspreis2
			// 
			this.TextBoxEinkaufspreis2.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis2.Decimal = 2;
			this.TextBoxEinkaufspreis2.Location = new System.Drawing.Point(592, 232);
			this.TextBoxEinkaufspreis2.Name = "TextBoxEinkaufspreis2";
			this.TextBoxEinkaufspreis2.Size = new System.Drawing.Size(104, 20);
			this.TextBoxEinkaufspreis2.TabIndex = 13;
			this.TextBoxEinkaufspreis2.Text = "0,00";
			this.TextBoxEinkaufspreis2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis2.Value = 0;
			// 
			// TextBoxEinkaufspreis3
			// 
			this.TextBoxEinkaufspreis3.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis3.Decimal = 2;
			this.TextBoxEinkaufspreis3.Location = new System.Drawing.Point(592, 256);
			this.TextBoxEinkaufspreis3.Name = "TextBoxEinkaufspreis3";
			this.TextBoxEinkaufspreis3.Size = new System.Drawing.Size(104, 20);
			this.TextBoxEinkaufspreis3.TabIndex = 16;
			this.TextBoxEinkaufspreis3.Text = "0,00";
			this.TextBoxEinkaufspreis3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis3.Value = 0;
			// 
			// TextBoxEinkaufspreis4
			// 
			this.TextBoxEinkaufspreis4.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis4.Decimal = 2;
			this.TextBoxEinkaufspreis4.Location = new System.Drawing.Point(592, 280);
			this.TextBoxEinkaufspreis4.Name = "TextBoxEinkaufspreis4";
			this.TextBoxEinkaufspreis4.Size = new System.Drawing.Size(104, 20);
			this.TextBoxEinkaufspreis4.TabIndex = 19;
			this.TextBoxEinkaufspreis4.Text = "0,00";
			this.TextBoxEinkaufspreis4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis4.Value = 0;
			// 
			// TextBoxEinkaufspreis5
			// 
			this.TextBoxEinkaufspreis5.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis5.Decimal = 2;
			this.TextBoxEinkaufspreis5.Location = new System.Drawing.Point(592, 304);
			this.TextBoxEinkaufspreis5.Name = "TextBoxEinkaufspreis5";
			this.TextBoxEinkaufspreis5.Size = new System.Drawing.Size(104, 20);
			this.TextBoxEinkaufspreis5.TabIndex = 22;
			this.TextBoxEinkaufspreis5.Text = "0,00";
			this.TextBoxEinkaufspreis5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis5.Value = 0;
			// 
			// TextBoxRabatt1
			// 
			this.TextBoxRabatt1.AllowNegativeNumbers = true;
			this.TextBoxRabatt1.Decimal = 2;
			this.TextBoxRabatt1.Location = new System.Drawing.Point(352, 208);
			this.TextBoxRabatt1.Name = "TextBoxRabatt1";
			this.TextBoxRabatt1.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt1.TabIndex = 9;
			this.TextBoxRabatt1.Text = "0";
			this.TextBoxRabatt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxRabatt1.Value = 0;
			// 
			// TextBoxRabatt2
			// 
			this.TextBoxRabatt2.AllowNegativeNumbers = true;
			this.TextBoxRabatt2.Decimal = 2;
			this.TextBoxRabatt2.Location = new System.Drawing.Point(352, 232);
			this.TextBoxRabatt2.Name = "TextBoxRabatt2";
			this.TextBoxRabatt2.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt2.TabIndex = 12;
			this.TextBoxRabatt2.Text = "0";
			this.TextBoxRabatt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxRabatt2.Value = 0;
			// 
			// TextBoxRabatt3
			// 
			this.TextBoxRabatt3.AllowNegativeNumbers = true;
			this.TextBoxRabatt3.Decimal = 2;
			this.TextBoxRabatt3.Location = new System.Drawing.Point(352, 256);
			this.TextBoxRabatt3.Name = "TextBoxRabatt3";
			this.TextBoxRabatt3.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt3.TabIndex = 15;
			this.TextBoxRabatt3.Text = "0";
			this.TextBoxRabatt3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxRabatt3.Value = 0;
			// 
			// TextBoxRabatt4
			// 
			this.TextBoxRabatt4.AllowNegativeNumbers = true;
			this.TextBoxRabatt4.Decimal = 2;
			this.TextBoxRabatt4.Location = new System.Drawing.Point(352, 280);
			this.TextBoxRabatt4.Name = "TextBoxRabatt4";
			this.TextBoxRabatt4.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt4.TabIndex = 18;
			this.TextBoxRabatt4.Text = "0";
			this.TextBoxRabatt4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxRabatt4.Value = 0;
			// 
			// TextBoxRabatt5
			// 
			this.TextBoxRabatt5.AllowNegativeNumbers = true;
			this.TextBoxRabatt5.Decimal = 2;
			this.TextBoxRabatt5.Location = new System.Drawing.Point(352, 304);
			this.TextBoxRabatt5.Name = "TextBoxRabatt5";
			this.TextBoxRabatt5.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt5.TabIndex = 21;
			this.TextBoxRabatt5.Text = "0";
			this.TextBoxRabatt5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxRabatt5.Value = 0;
			// 
			// TextBoxBisMenge1
			// 
			this.TextBoxBisMenge1.AllowNegativeNumbers = false;
			this.TextBoxBisMenge1.Decimal = 2;
			this.TextBoxBisMenge1.Location = new System.Drawing.Point(128, 208);
			this.TextBoxBisMenge1.Name = "TextBoxBisMenge1";
			this.TextBoxBisMenge1.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisMenge1.TabIndex = 8;
			this.TextBoxBisMenge1.Text = "0";
			this.TextBoxBisMenge1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge1.Value = 0;
			// 
			// TextBoxBisMenge2
			// 
			this.TextBoxBisMenge2.AllowNegativeNumbers = false;
			this.TextBoxBisMenge2.Decimal = 2;
			this.TextBoxBisMenge2.Location = new System.Drawing.Point(128, 232);
			this.TextBoxBisMenge2.Name = "TextBoxBisMenge2";
			this.TextBoxBisMenge2.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisMenge2.TabIndex = 11;
			this.TextBoxBisMenge2.Text = "0";
			this.TextBoxBisMenge2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge2.Value = 0;
			// 
			// TextBoxBisMenge3
			// 
			this.TextBoxBisMenge3.AllowNegativeNumbers = false;
			this.TextBoxBisMenge3.Decimal = 2;
			this.TextBoxBisMenge3.Location = new System.Drawing.Point(128, 256);
			this.TextBoxBisMenge3.Name = "TextBoxBisMenge3";
			this.TextBoxBisMenge3.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisMenge3.TabIndex = 14;
			this.TextBoxBisMenge3.Text = "0";
			this.TextBoxBisMenge3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge3.Value = 0;
			// 
			// TextBoxBisMenge4
			// 
			this.TextBoxBisMenge4.AllowNegativeNumbers = false;
			this.TextBoxBisMenge4.Decimal = 2;
			this.TextBoxBisMenge4.Location = new System.Drawing.Point(128, 280);
			this.TextBoxBisMenge4.Name = "TextBoxBisMenge4";
			this.TextBoxBisMenge4.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisMenge4.TabIndex = 17;
			this.TextBoxBisMenge4.Text = "0";
			this.TextBoxBisMenge4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge4.Value = 0;
			// 
			// TextBoxBisMenge5
			// 
			this.TextBoxBisMenge5.AllowNegativeNumbers = false;
			this.TextBoxBisMenge5.Decimal = 2;
			this.TextBoxBisMenge5.Location = new System.Drawing.Point(128, 304);
			this.TextBoxBisMenge5.Name = "TextBoxBisMenge5";
			this.TextBoxBisMenge5.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisMenge5.TabIndex = 20;
			this.TextBoxBisMenge5.Text = "0";
			this.TextBoxBisMenge5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge5.Value = 0;
			// 
			// LabelLabelLieferantennummer
			// 
			this.LabelLabelLieferantennummer.Location = new System.Drawing.Point(8, 8);
			this.LabelLabelLieferantennummer.Name = "LabelLabelLieferantennummer";
			this.LabelLabelLieferantennummer.Size = new System.Drawing.Size(112, 21);
			this.LabelLabelLieferantennummer.TabIndex = 0;
			this.LabelLabelLieferantennummer.Text = "Lieferantennr.";
			// 
			// LabelPreisliste
			// 
			this.LabelPreisliste.Location = new System.Drawing.Point(8, 48);
			this.LabelPreisliste.Name = "LabelPreisliste";
			this.LabelPreisliste.Size = new System.Drawing.Size(112, 21);
			this.LabelPreisliste.TabIndex = 0;
			this.LabelPreisliste.Text = "Preisliste";
			// 
			// LabelArtikelnummer
			// 
			this.LabelArtikelnummer.Location = new System.Drawing.Point(8, 120);
			this.LabelArtikelnummer.Name = "LabelArtikelnummer";
			this.LabelArtikelnummer.Size = new System.Drawing.Size(112, 21);
			this.LabelArtikelnummer.TabIndex = 0;
			this.LabelArtikelnummer.Text = "Artikel-Nr.";
			// 
			// LabelGültigVon
			// 
			this.LabelGültigVon.Location = new System.Drawing.Point(8, 168);
			this.LabelGültigVon.Name = "LabelGültigVon";
			this.LabelGültigVon.Size = new System.Drawing.Size(112, 21);
			this.LabelGültigVon.TabIndex = 0;
			this.LabelGültigVon.Text = "Gültig von";
			// 
			// LabelGültigBis
			// 
			this.LabelGültigBis.Location = new System.Drawing.Point(408, 168);
			this.LabelGültigBis.Name = "LabelGültigBis";
			this.LabelGültigBis.Size = new System.Drawing.Size(112, 21);
			this.LabelGültigBis.TabIndex = 0;
			this.LabelGültigBis.Text = "Gültig bis";
			// 
			// LabelBisMenge1
			// 
			this.LabelBisMenge1.Location = new System.Drawing.Point(8, 208);
			this.LabelBisMenge1.Name = "LabelBisMenge1";
			this.LabelBisMenge1.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge1.TabIndex = 0;
			this.LabelBisMenge1.Text = "Bis-Menge";
			// 
			// LabelRabatt1
			// 
			this.LabelRabatt1.Location = new System.Drawing.Point(280, 208);
			this.LabelRabatt1.Name = "LabelRabatt1";
			this.LabelRabatt1.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt1.TabIndex = 0;
			this.LabelRabatt1.Text = "Rabatt (%)";
			// 
			// LabelEinkaufspreis1
			// 
			this.LabelEinkaufspreis1.Location = new System.Drawing.Point(504, 208);
			this.LabelEinkaufspreis1.Name = "LabelEinkaufspreis1";
			this.LabelEinkaufspreis1.Size = new System.Drawing.Size(112, 21);
			this.LabelEinkaufspreis1.TabIndex = 0;
			this.LabelEinkaufspreis1.Text = "Einkaufspreis";
			// 
			// LabelRabatt2
			// 
			this.LabelRabatt2.Location = new System.Drawing.Point(280, 232);
			this.LabelRabatt2.Name = "LabelRabatt2";
			this.LabelRabatt2.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt2.TabIndex = 0;
			this.LabelRabatt2.Text = "Rabatt (%)";
			// 
			// LabelEinkaufspreis2
			// 
			this.LabelEinkaufspreis2.Location = new System.Drawing.Point(504, 232);
			this.LabelEinkaufspreis2.Name = "LabelEinkaufspreis2";
			this.LabelEinkaufspreis2.Size = new System.Drawing.Size(112, 21);
			this.LabelEinkaufspreis2.TabIndex = 0;
			this.LabelEinkaufspreis2.Text = "Einkaufspreis";
			// 
			// LabelBisMenge2
			// 
			this.LabelBisMenge2.Location = new System.Drawing.Point(8, 232);
			this.LabelBisMenge2.Name = "LabelBisMenge2";
			this.LabelBisMenge2.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge2.TabIndex = 0;
			this.LabelBisMenge2.Text = "Bis-Menge";
			// 
			// LabelEinkaufspreis3
			// 
			this.LabelEinkaufspreis3.Location = new System.Drawing.Point(504, 256);
			this.LabelEinkaufspreis3.Name = "LabelEinkaufspreis3";
			this.LabelEinkaufspreis3.Size = new System.Drawing.Size(112, 21);
			this.LabelEinkaufspreis3.TabIndex = 0;
			this.LabelEinkaufspreis3.Text = "Einkaufspreis";
			// 
			// LabelBisMenge3
			// 
			this.LabelBisMenge3.Location = new System.Drawing.Point(8, 256);
			this.LabelBisMenge3.Name = "LabelBisMenge3";
			this.LabelBisMenge3.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge3.TabIndex = 0;
			this.LabelBisMenge3.Text = "Bis-Menge";
			// 
			// LabelRabatt3
			// 
			this.LabelRabatt3.Location = new System.Drawing.Point(280, 256);
			this.LabelRabatt3.Name = "LabelRabatt3";
			this.LabelRabatt3.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt3.TabIndex = 0;
			this.LabelRabatt3.Text = "Rabatt (%)";
			// 
			// LabelEinkaufspreis4
			// 
			this.LabelEinkaufspreis4.Location = new System.Drawing.Point(504, 280);
			this.LabelEinkaufspreis4.Name = "LabelEinkaufspreis4";
			this.LabelEinkaufspreis4.Size = new System.Drawing.Size(112, 21);
			this.LabelEinkaufspreis4.TabIndex = 0;
			this.LabelEinkaufspreis4.Text = "Einkaufspreis";
			// 
			// LabelBisMenge4
			// 
			this.LabelBisMenge4.Location = new System.Drawing.Point(8, 280);
			this.LabelBisMenge4.Name = "LabelBisMenge4";
			this.LabelBisMenge4.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge4.TabIndex = 0;
			this.LabelBisMenge4.Text = "Bis-Menge";
			// 
			// LabelRabatt4
			// 
			this.LabelRabatt4.Location = new System.Drawing.Point(280, 280);
			this.LabelRabatt4.Name = "LabelRabatt4";
			this.LabelRabatt4.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt4.TabIndex = 0;
			this.LabelRabatt4.Text = "Rabatt (%)";
			// 
			// LabelRabatt5
			// 
			this.LabelRabatt5.Location = new System.Drawing.Point(280, 304);
			this.LabelRabatt5.Name = "LabelRabatt5";
			this.LabelRabatt5.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt5.TabIndex = 0;
			this.LabelRabatt5.Text = "Rabatt (%)";
			// 
			// LabelEinkaufspreis5
			// 
			this.LabelEinkaufspreis5.Location = new System.Drawing.Point(504, 304);
			this.LabelEinkaufspreis5.Name = "LabelEinkaufspreis5";
			this.LabelEinkaufspreis5.Size = new System.Drawing.Size(112, 21);
			this.LabelEinkaufspreis5.TabIndex = 0;
			this.LabelEinkaufspreis5.Text = "Einkaufspreis";
			// 
			// LabelBisMenge5
			// 
			this.LabelBisMenge5.Location = new System.Drawing.Point(8, 304);
			this.LabelBisMenge5.Name = "LabelBisMenge5";
			this.LabelBisMenge5.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge5.TabIndex = 0;
			this.LabelBisMenge5.Text = "Bis-Menge";
			// 
			// LabelMatchcode
			// 
			this.LabelMatchcode.Location = new System.Drawing.Point(336, 8);
			this.LabelMatchcode.Name = "LabelMatchcode";
			this.LabelMatchcode.Size = new System.Drawing.Size(112, 21);
			this.LabelMatchcode.TabIndex = 0;
			this.LabelMatchcode.Text = "MatchCode";
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelWährung1);
			this.Panel.Controls.Add(this.LabelWährung2);
			this.Panel.Controls.Add(this.LabelWährung3);
			this.Panel.Controls.Add(this.LabelWährung4);
			this.Panel.Controls.Add(this.LabelWährung5);
			this.Panel.Controls.Add(this.LabelHauptgruppe);
			this.Panel.Controls.Add(this.LabelUntergruppe);
			this.Panel.Controls.Add(this.LabelArtikelbezeichnung);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis3);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis4);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis5);
			this.Panel.Controls.Add(this.TextBoxRabatt1);
			this.Panel.Controls.Add(this.TextBoxRabatt2);
			this.Panel.Controls.Add(this.TextBoxRabatt3);
			this.Panel.Controls.Add(this.TextBoxRabatt4);
			this.Panel.Controls.Add(this.TextBoxRabatt5);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis1);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis2);
			this.Panel.Controls.Add(this.LabelEinkaufspreis4);
			this.Panel.Controls.Add(this.LabelRabatt3);
			this.Panel.Controls.Add(this.LabelBisMenge4);
			this.Panel.Controls.Add(this.LabelRabatt4);
			this.Panel.Controls.Add(this.LabelRabatt5);
			this.Panel.Controls.Add(this.LabelEinkaufspreis5);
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
			this.Panel.Controls.Add(this.LabelRabatt1);
			this.Panel.Controls.Add(this.LabelEinkaufspreis1);
			this.Panel.Controls.Add(this.LabelRabatt2);
			this.Panel.Controls.Add(this.LabelEinkaufspreis2);
			this.Panel.Controls.Add(this.LabelBisMenge2);
			this.Panel.Controls.Add(this.LabelEinkaufspreis3);
			this.Panel.Controls.Add(this.LabelBisMenge3);
			this.Panel.Controls.Add(this.TextBoxArtikelnummer);
			this.Panel.Controls.Add(this.ComboBoxPreisliste);
			this.Panel.Controls.Add(this.LabelPreisliste);
			this.Panel.Controls.Add(this.LabelArtikelnummer);
			this.Panel.Controls.Add(this.WarengruppeControl);
			this.Panel.Controls.Add(this.TextBoxMatchCode);
			this.Panel.Controls.Add(this.TextBoxKontaktnummer);
			this.Panel.Controls.Add(this.LabelMatchcode);
			this.Panel.Controls.Add(this.LabelLabelLieferantennummer);
			this.Panel.Controls.Add(this.TextBoxArtikelCode);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(784, 336);
			this.Panel.TabIndex = 5;
			// 
			// TextBoxArtikelCode
			// 
			this.TextBoxArtikelCode.AllowNewArtikelnummer = false;
			this.TextBoxArtikelCode.ArtikelItemView = null;
			this.TextBoxArtikelCode.ArtikelViewList = null;
			this.TextBoxArtikelCode.DefaultValue = null;
			this.TextBoxArtikelCode.FilteredArtikelViewList = null;
			this.TextBoxArtikelCode.FirmenDaten = null;
			this.TextBoxArtikelCode.Location = new System.Drawing.Point(128, 120);
			this.TextBoxArtikelCode.Name = "TextBoxArtikelCode";
			this.TextBoxArtikelCode.Size = new System.Drawing.Size(264, 24);
			this.TextBoxArtikelCode.TabIndex = 5;
			// 
			// LabelWährung1
			// 
			this.LabelWährung1.Location = new System.Drawing.Point(704, 208);
			this.LabelWährung1.Name = "LabelWährung1";
			this.LabelWährung1.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung1.TabIndex = 35;
			this.LabelWährung1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung2
			// 
			this.LabelWährung2.Location = new System.Drawing.Point(704, 232);
			this.LabelWährung2.Name = "LabelWährung2";
			this.LabelWährung2.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung2.TabIndex = 36;
			this.LabelWährung2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung3
			// 
			this.LabelWährung3.Location = new System.Drawing.Point(704, 256);
			this.LabelWährung3.Name = "LabelWährung3";
			this.LabelWährung3.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung3.TabIndex = 34;
			this.LabelWährung3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung4
			// 
			this.LabelWährung4.Location = new System.Drawing.Point(704, 280);
			this.LabelWährung4.Name = "LabelWährung4";
			this.LabelWährung4.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung4.TabIndex = 32;
			this.LabelWährung4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung5
			// 
			this.LabelWährung5.Location = new System.Drawing.Point(704, 304);
			this.LabelWährung5.Name = "LabelWährung5";
			this.LabelWährung5.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung5.TabIndex = 33;
			this.LabelWährung5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelHauptgruppe
			// 
			this.LabelHauptgruppe.Location = new System.Drawing.Point(8, 72);
			this.LabelHauptgruppe.Name = "LabelHauptgruppe";
			this.LabelHauptgruppe.Size = new System.Drawing.Size(112, 21);
			this.LabelHauptgruppe.TabIndex = 30;
			this.LabelHauptgruppe.Text = "Hauptgruppe";
			// 
			// LabelUntergruppe
			// 
			this.LabelUntergruppe.Location = new System.Drawing.Point(8, 96);
			this.LabelUntergruppe.Name = "LabelUntergruppe";
			this.LabelUntergruppe.Size = new System.Drawing.Size(112, 21);
			this.LabelUntergruppe.TabIndex = 29;
			this.LabelUntergruppe.Text = "Untergruppe";
			// 
			// LabelArtikelbezeichnung
			// 
			this.LabelArtikelbezeichnung.Location = new System.Drawing.Point(408, 120);
			this.LabelArtikelbezeichnung.Name = "LabelArtikelbezeichnung";
			this.LabelArtikelbezeichnung.Size = new System.Drawing.Size(360, 40);
			this.LabelArtikelbezeichnung.TabIndex = 28;
			this.LabelArtikelbezeichnung.Text = "Artikelbezeichnung";
			// 
			// TextBoxArtikelnummer
			// 
			this.TextBoxArtikelnummer.ArtikelItemView = null;
			this.TextBoxArtikelnummer.DefaultValue = null;
			this.TextBoxArtikelnummer.Location = new System.Drawing.Point(128, 120);
			this.TextBoxArtikelnummer.MaxLength = 9;
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.SearchColumn = ((DAL.Artikel.ArtikelViewListSortColumns)(0));
			this.TextBoxArtikelnummer.Size = new System.Drawing.Size(192, 20);
			this.TextBoxArtikelnummer.TabIndex = 4;
			this.TextBoxArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ComboBoxPreisliste
			// 
			this.ComboBoxPreisliste.DefaultValue = null;
			this.ComboBoxPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxPreisliste.Konstanten = null;
			this.ComboBoxPreisliste.Location = new System.Drawing.Point(128, 48);
			this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
			this.ComboBoxPreisliste.SelectedKonstante = null;
			this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxPreisliste.Size = new System.Drawing.Size(192, 21);
			this.ComboBoxPreisliste.TabIndex = 2;
			// 
			// WarengruppeControl
			// 
			this.WarengruppeControl.Location = new System.Drawing.Point(128, 72);
			this.WarengruppeControl.Name = "WarengruppeControl";
			this.WarengruppeControl.Size = new System.Drawing.Size(192, 48);
			this.WarengruppeControl.TabIndex = 3;
			this.WarengruppeControl.Warengruppen = null;
			// 
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.KontaktView = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(456, 8);
			this.TextBoxMatchCode.MaxLength = 45;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = ((DAL.Kontakte.KontakteViewListSortColumns)(2));
			this.TextBoxMatchCode.Size = new System.Drawing.Size(152, 20);
			this.TextBoxMatchCode.TabIndex = 1;
			// 
			// TextBoxKontaktnummer
			// 
			this.TextBoxKontaktnummer.DefaultValue = null;
			this.TextBoxKontaktnummer.KontaktView = null;
			this.TextBoxKontaktnummer.Location = new System.Drawing.Point(128, 8);
			this.TextBoxKontaktnummer.MaxLength = 6;
			this.TextBoxKontaktnummer.Name = "TextBoxKontaktnummer";
			this.TextBoxKontaktnummer.SearchColumn = ((DAL.Kontakte.KontakteViewListSortColumns)(0));
			this.TextBoxKontaktnummer.Size = new System.Drawing.Size(192, 20);
			this.TextBoxKontaktnummer.TabIndex = 0;
			this.TextBoxKontaktnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// EinkaufskonditionenListView
			// 
			this.EinkaufskonditionenListView.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.EinkaufskonditionenListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EinkaufskonditionenListView.EinkaufskonditionenViewList = null;
			this.EinkaufskonditionenListView.ImageList = null;
			this.EinkaufskonditionenListView.ItemCount = 0;
			this.EinkaufskonditionenListView.Location = new System.Drawing.Point(0, 336);
			this.EinkaufskonditionenListView.Name = "EinkaufskonditionenListView";
			this.EinkaufskonditionenListView.SelectedItem = -1;
			this.EinkaufskonditionenListView.Size = new System.Drawing.Size(784, 72);
			this.EinkaufskonditionenListView.SortColumn = null;
			this.EinkaufskonditionenListView.TabIndex = 28;
			// 
			// EinkaufskonditionenControl
			// 
			this.Controls.Add(this.EinkaufskonditionenListView);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Einkaufskonditionen";
			this.Name = "EinkaufskonditionControl";
			this.ProgID = "S150:";
			this.Size = new System.Drawing.Size(784, 408);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Binds the inputs to the current item and returns whether anything was bound. When the
		/// item is empty, both article boxes are reset to the "all articles" view and false is
		/// returned without adding any binding.
		/// </summary>
		public override bool BindToData()
		{
			if (_AktuelleEinkaufskondition.Empty)
			{
				TextBoxArtikelnummer.ArtikelItemView = DAL.Artikel.ArtikelItemView.AlleArtikel;
				TextBoxArtikelCode.ArtikelItemView = DAL.Artikel.ArtikelItemView.AlleArtikel;
				return false;
			}

			EinkaufskonditionenItem EinkaufskonditionenItem = (EinkaufskonditionenItem)_AktuelleEinkaufskondition;
			
			// Runs before the bindings are added, so the currency labels show the loaded item's
			// price-list currency.
			UpdateWährungstext();

			// The supplier is assigned directly instead of being bound, so changes typed into the
			// supplier boxes reach the item only through KontaktChanged.
			LieferantenTextBoxes.KontaktView = EinkaufskonditionenItem.Lieferant;
			ComboBoxPreisliste.DataBindings.Add("SelectedKonstante",EinkaufskonditionenItem,"Preisliste");
			WarengruppeControl.DataBindings.Add("Warengruppe",EinkaufskonditionenItem,"Warengruppe");

			// Only the visible article box is bound, chosen by the same Eingabetyp test as in
			// UpdateView: when the switch text contains "VELNOLOR", the code box is bound,
			// otherwise the number box. The hidden box is kept in step by the ArtikelChanged
			// handlers.
			if(((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Eingabetyp).IndexOf("VELNOLOR")!=-1)
				TextBoxArtikelCode.DataBindings.Add("ArtikelItemView",EinkaufskonditionenItem,"Artikel");
			else
				TextBoxArtikelnummer.DataBindings.Add("ArtikelItemView",EinkaufskonditionenItem,"Artikel");

			DateTimePickerGültigVon.DataBindings.Add("Value",EinkaufskonditionenItem,"GültigVon");
			DateTimePickerGültigBis.DataBindings.Add("Value",EinkaufskonditionenItem,"GültigBis");

			TextBoxBisMenge1.DataBindings.Add("Value",EinkaufskonditionenItem,"Bis_Menge_1");
			TextBoxBisMenge2.DataBindings.Add("Value",EinkaufskonditionenItem,"Bis_Menge_2");
			TextBoxBisMenge3.DataBindings.Add("Value",EinkaufskonditionenItem,"Bis_Menge_3");
			TextBoxBisMenge4.DataBindings.Add("Value",EinkaufskonditionenItem,"Bis_Menge_4");
			TextBoxBisMenge5.DataBindings.Add("Value",EinkaufskonditionenItem,"Bis_Menge_5");

			TextBoxRabatt1.DataBindings.Add("Value",EinkaufskonditionenItem,"Rabatt_1");
			TextBoxRabatt2.DataBindings.Add("Value",EinkaufskonditionenItem,"Rabatt_2");
			TextBoxRabatt3.DataBindings.Add("Value",EinkaufskonditionenItem,"Rabatt_3");
			TextBoxRabatt4.DataBindings.Add("Value",EinkaufskonditionenItem,"Rabatt_4");
			TextBoxRabatt5.DataBindings.Add("Value",EinkaufskonditionenItem,"Rabatt_5");

			TextBoxEinkaufspreis1.DataBindings.Add("Value",EinkaufskonditionenItem,"Einkaufspreis_1");
			TextBoxEinkaufspreis2.DataBindings.Add("Value",EinkaufskonditionenItem,"Einkaufspreis_2");
			TextBoxEinkaufspreis3.DataBindings.Add("Value",EinkaufskonditionenItem,"Einkaufspreis_3");
			TextBoxEinkaufspreis4.DataBindings.Add("Value",EinkaufskonditionenItem,"Einkaufspreis_4");
			TextBoxEinkaufspreis5.DataBindings.Add("Value",EinkaufskonditionenItem,"Einkaufspreis_5");

			// The article description is plain text and not bound, so it is refreshed again in
			// Artikelchanged.
			LabelArtikelbezeichnung.Text = EinkaufskonditionenItem.Artikel.Bezeichnung;

			return true;
		}

		/// <summary>
		/// Update ControlView
		/// </summary>
		public override void UpdateView()
		{
			// Layout is suspended while visibility and enabled states change, and resumed at the
			// end.
			base.SuspendLayout();

			// Eingabetyp "VELNOLOR" dann Artikelnummer in Artikelcode umbenennen
			if(((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Eingabetyp).IndexOf("VELNOLOR")!=-1)
			{
				LabelArtikelnummer.Text="Artikelcode";
				TextBoxArtikelnummer.Visible=false;
				TextBoxArtikelCode.Visible=true;
			}
			else
			{
				LabelArtikelnummer.Text="Artikel-Nr.";
				TextBoxArtikelnummer.Visible=true;
				TextBoxArtikelCode.Visible=false;
			}

			EinkaufskonditionenItem EinkaufskonditionenItem = (EinkaufskonditionenItem)_AktuelleEinkaufskondition;

			// Every editable input is enabled only while a condition is loaded. An empty item
			// therefore leaves the screen read-only apart from the supplier selector.
			this.ComboBoxPreisliste.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.WarengruppeControl.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxArtikelnummer.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxArtikelCode.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.DateTimePickerGültigVon.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.DateTimePickerGültigBis.Enabled = !_AktuelleEinkaufskondition.Empty;

			this.TextBoxBisMenge1.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxBisMenge2.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxBisMenge3.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxBisMenge4.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxBisMenge5.Enabled = !_AktuelleEinkaufskondition.Empty;

			this.TextBoxRabatt1.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxRabatt2.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxRabatt3.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxRabatt4.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxRabatt5.Enabled = !_AktuelleEinkaufskondition.Empty;

			this.TextBoxEinkaufspreis1.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxEinkaufspreis2.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxEinkaufspreis3.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxEinkaufspreis4.Enabled = !_AktuelleEinkaufskondition.Empty;
			this.TextBoxEinkaufspreis5.Enabled = !_AktuelleEinkaufskondition.Empty;

			// Price boxes get a further rule: they stay enabled only when the item's article has a
			// non-empty ArtikelnummerDB. The Artikel null check guards this second step.
			if (!_AktuelleEinkaufskondition.Empty && EinkaufskonditionenItem.Artikel != null)
			{
				this.TextBoxEinkaufspreis1.Enabled = EinkaufskonditionenItem.Artikel.ArtikelnummerDB != "";
				this.TextBoxEinkaufspreis2.Enabled = EinkaufskonditionenItem.Artikel.ArtikelnummerDB != "";
				this.TextBoxEinkaufspreis3.Enabled = EinkaufskonditionenItem.Artikel.ArtikelnummerDB != "";
				this.TextBoxEinkaufspreis4.Enabled = EinkaufskonditionenItem.Artikel.ArtikelnummerDB != "";
				this.TextBoxEinkaufspreis5.Enabled = EinkaufskonditionenItem.Artikel.ArtikelnummerDB != "";
			}

			base.ResumeLayout();
		}

		/// <summary>
		/// Erzeugt eine neue Einkaufskondition
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void New_Click(object sender, System.EventArgs e)
		{
			// Any unsaved edits of the previous condition are discarded, not committed, before the
			// new item is created.
			this.CancelCurrentEdit();
			this.ClearDataBindings();

			KontakteItemView Lieferant = this.LieferantenTextBoxes.KontaktView;
			KonstantenItemView Preisliste = ((FirmenStammdaten)this._FirmenDaten).Standardwerte[KonstantenKennung.Einkaufspreisliste];
			KonstantenItemView Warengruppe = ((FirmenStammdaten)this._FirmenDaten).Standardwerte[KonstantenKennung.Warengruppe];
			// The article default comes from the number box's DefaultValue, which OnCreateControl
			// set to the "all articles" view.
			ArtikelItemView Artikel = this.TextBoxArtikelnummer.DefaultValue;

			this._AktuelleEinkaufskondition.New(Lieferant,Preisliste,Warengruppe,Artikel);
			SetupDataBindings();
			UpdateView();
			
			// Focus goes to the supplier number so the user can first pick the supplier for the
			// new condition.
			this.TextBoxKontaktnummer.SelectAll();
			this.TextBoxKontaktnummer.Focus();
		}

		/// <summary>
		/// Kopiere Einkaufskondition
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void Copy_Click(object sender, System.EventArgs e)
		{
			// With nothing loaded there is nothing to copy, so the handler returns without
			// touching the bindings.
			if (_AktuelleEinkaufskondition.Empty)
				return;

			// Edits are ended rather than cancelled, so values typed into the original are carried
			// over into the copy.
			this.EndCurrentEdit();
			this.ClearDataBindings();

			_AktuelleEinkaufskondition.Copy();

			SetupDataBindings();
			UpdateView();
			
			this.ComboBoxPreisliste.Focus();
		}

		/// <summary>
		/// ChangeLieferant FetchNext
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void ForwardLieferant_Click(object sender, System.EventArgs e)
		{
			this.ChangeLieferant(FetchDirection.FetchNext);
		}

		/// <summary>
		/// ChangeLieferant FetchPrevious
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void BackwardLieferant_Click(object sender, System.EventArgs e)
		{
			this.ChangeLieferant(FetchDirection.FetchPrevious);
		}

		/// <summary>
		/// Changes the lieferant.
		/// </summary>
		/// <param name="FetchDir">The fetch dir.</param>
		private void ChangeLieferant(FetchDirection FetchDir)
		{
			// Drops pending edits and bindings before the item is cleared, so the controls stop
			// writing into the condition that is being left.
			this.CancelCurrentEdit();
			this.ClearDataBindings();

			// When nothing is loaded, the start number sets the search direction. FetchNext begins
			// at -1, which precedes any supplier number. FetchPrevious and FetchCurrent begin at
			// int.MaxValue. Example: on first load, FetchNext with -1 fetches the conditions of
			// the lowest-numbered supplier after -1.
			int i = (FetchDir == FetchDirection.FetchNext ? -1 : int.MaxValue);

			if(! _AktuelleEinkaufskondition.Empty)
			{
				EinkaufskonditionenItem EKK = (EinkaufskonditionenItem) _AktuelleEinkaufskondition;
				// With a condition loaded, the search starts from its supplier's number, and the
				// item is then cleared before the list is replaced.
				i = EKK.Lieferant.Nummer;
				_AktuelleEinkaufskondition.Clear();
			}

			this.EinkaufskonditionenListView.EinkaufskonditionenViewList = _FirmenDaten.EinkaufskonditionenViewList(i,FetchDir);

			// When the list has rows, the first row is selected, which leaves loading to the
			// selection handler. With no rows, UpdateView runs directly, so the screen shows the
			// cleared item as disabled.
			if (this.EinkaufskonditionenListView.ItemCount >0)
				this.EinkaufskonditionenListView.SelectedItem = 0;
			else
				this.UpdateView();
		}

		/// <summary>
		/// Speichert Einkaufskondition
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void Save_Click(object sender, System.EventArgs e)
		{
			// Commits the control values into the item before Update saves it. The list is then
			// reloaded for the supplier currently in the selector, so a saved change appears in
			// the list.
			this.EndCurrentEdit();
			_AktuelleEinkaufskondition.Update();
			this.EinkaufskonditionenListView.EinkaufskonditionenViewList = _FirmenDaten.EinkaufskonditionenViewList(LieferantenTextBoxes.KontaktView.Nummer,FetchDirection.FetchCurrent);
		}

		/// <summary>
		/// Löscht Einkaufskondition
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void Delete_Click(object sender, System.EventArgs e)
		{
			if (_AktuelleEinkaufskondition.Empty)
				return;
			
			// Edits are ended before deletion, and the bindings are cleared so that no control
			// stays bound to the deleted item.
			this.EndCurrentEdit();
			this.ClearDataBindings();

			// The supplier is read before Delete runs because the list is reloaded for that same
			// supplier afterwards.
			KontakteItemView KIW = LieferantenTextBoxes.KontaktView;
			Debug.Assert(KIW != null);

			_AktuelleEinkaufskondition.Delete();

			// Einkaufskonditionenliste aktualisieren
			this.EinkaufskonditionenListView.EinkaufskonditionenViewList = _FirmenDaten.EinkaufskonditionenViewList(KIW.Nummer,FetchDirection.FetchCurrent);

			// No bindings are set up again here, and UpdateView then works from the item as Delete
			// left it.
			UpdateView();
		}

		/// <summary>
		/// verarbeitet eine Dialogtasten 
		/// </summary>
		/// <param name="keyData"><see cref="Keys"/>-Wert, der die zu verarbeitende Taste darstellt.</param>
		/// <returns>
		/// <b>true</b> Der Steuerelementaufruf verarbeitet und verwendet die normalerweise einem Dialogfeld vorbehaltene Taste.<br/>
		/// <b>false</b> Die Taste wurde nicht verarbeitet.
		/// </returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// PageUp and PageDown switch to the previous or next supplier and report the key as
			// handled. Every other key goes to the base implementation.
			bool Result = true;

			switch (keyData)
			{
				case Keys.Prior:
					ChangeLieferant(FetchDirection.FetchPrevious);
					break;
				case Keys.Next:
					ChangeLieferant(FetchDirection.FetchNext);
					break;
				default:
					Result = base.ProcessDialogKey (keyData);
					break;
			}

			return Result;
		}

		/// <summary>
		/// Kontaktnummer or Matchcode changed
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void KontaktChanged(object sender, EventArgs e)
		{
			// The cast assumes the supplier boxes always raise this event with
			// KontaktChangedEventArgs; any other argument type makes it throw.
			DAL.Kontakte.Forms.KontaktChangedEventArgs e2 = (KontaktChangedEventArgs) e;
			Debug.Assert(e2.KontaktView != null);

			this.CancelCurrentEdit();
			this.ClearDataBindings();
			// Choosing another supplier discards unsaved edits and empties the item. The list is
			// reloaded, but no row is selected, so the inputs stay disabled until the user picks a
			// condition.
			_AktuelleEinkaufskondition.Clear();

			LieferantenTextBoxes.KontaktView = e2.KontaktView;

			// Einkaufskonditionenliste aktualisieren
            this.EinkaufskonditionenListView.EinkaufskonditionenViewList = _FirmenDaten.EinkaufskonditionenViewList(e2.KontaktView.Nummer, FetchDirection.FetchCurrent);
            this.ComboBoxPreisliste.Select();
            UpdateView();
		}

		/// <summary>
		/// Einkaufskondition ausgewählt
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void EinkaufskonditionenListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// If no row is selected, the item keeps its previous state (for example empty after
			// KontaktChanged). The bindings are set up again anyway, and BindToData then skips
			// binding for an empty item.
			this.CancelCurrentEdit();
			this.ClearDataBindings();

			if (this.EinkaufskonditionenListView.SelectedEinkaufskonditionView  != null)
				_AktuelleEinkaufskondition.Refresh(this.EinkaufskonditionenListView.SelectedEinkaufskonditionView);

            this.SetupDataBindings();
			UpdateView();
		}

		/// <summary>
		/// Wenn in TextBoxArtikelnummer der Artikel geändert wurde, dann werden alle abhängigen Controls
		/// aktualisiert.
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst.</param>
		/// <param name="e">Event-Argument</param>
		private void TextBoxArtikelnummer_ArtikelChanged(object sender, EventArgs e)
		{
			// Ending the edit pushes the newly chosen article from the bound box into the item, so
			// Artikelchanged reads the new article and not the old one.
			this.EndCurrentEdit();

			// Copies the article into the hidden code box so both article inputs agree whichever
			// one is visible.
			this.TextBoxArtikelCode.ArtikelItemView = this.TextBoxArtikelnummer.ArtikelItemView;
            this.TextBoxArtikelCode.Refresh();

			Artikelchanged();
		}

		/// <summary>
		/// Wenn in TextBoxArtikelCode der Artikel geändert wurde, dann werden alle abhängigen Controls
		/// aktualisiert.
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst.</param>
		/// <param name="e">Event-Argument</param>
		private void TextBoxArtikelCode_ArtikelChanged(object sender, EventArgs e)
		{
			// Mirror image of the number-box handler: this one commits the code box, then syncs
			// the number box from it.
			this.EndCurrentEdit();

			this.TextBoxArtikelnummer.ArtikelItemView = this.TextBoxArtikelCode.ArtikelItemView;
            this.TextBoxArtikelnummer.Refresh();

			Artikelchanged();
		}

		/// <summary>
		/// Artikelchanged
		/// </summary>
		private void Artikelchanged()
		{
            // Takes the description and goods group from the item's article, not from the box.
            // This relies on the preceding EndCurrentEdit having stored the article, and it
            // expects Artikel to be non-null.
            EinkaufskonditionenItem EinkaufskonditionenItem = (EinkaufskonditionenItem)_AktuelleEinkaufskondition;
            LabelArtikelbezeichnung.Text = EinkaufskonditionenItem.Artikel.Bezeichnung;
			// Changing the article moves the goods-group selector to that article's goods group.
			this.WarengruppeControl.WarengruppeString = EinkaufskonditionenItem.Artikel.Warengruppe;
			UpdateView();
		}

		/// <summary>
		/// Wärungstexte aktualisieren
		/// </summary>
		private void UpdateWährungstext()
		{
			// Looks up the currency of the item's price list among the company's currency
			// constants and writes its name next to all five price boxes.
			try
			{
				EinkaufskonditionenItem EKK = (EinkaufskonditionenItem)_AktuelleEinkaufskondition;
				PreislistenKonstanteView PL = new PreislistenKonstanteView(EKK.Preisliste,((FirmenStammdaten)this._FirmenDaten).Konstanten.Währung);
				this.LabelWährung1.Text = PL.Währung.Bezeichnung;
				this.LabelWährung2.Text = PL.Währung.Bezeichnung;
				this.LabelWährung3.Text = PL.Währung.Bezeichnung;
				this.LabelWährung4.Text = PL.Währung.Bezeichnung;
				this.LabelWährung5.Text = PL.Währung.Bezeichnung;
			}
			catch(Exception)
			{
				this.LabelWährung1.Text = "ungültige Währung";
				this.LabelWährung2.Text = "ungültige Währung";
				this.LabelWährung3.Text = "ungültige Währung";
				this.LabelWährung4.Text = "ungültige Währung";
				this.LabelWährung5.Text = "ungültige Währung";
			}
		}

		/// <summary>
		/// Preisliste ausgewählt
		/// </summary>
		/// <param name="sender">Objekt der das Event auslöst</param>
		/// <param name="e">Event-Argument</param>
		private void ComboBoxPreisliste_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The new selection is committed to the item first, so the currency lookup sees the
			// newly chosen price list.
			this.EndCurrentEdit();
			UpdateWährungstext();
		}
	}
}
