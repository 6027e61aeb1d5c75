/*
 * Provides an editing screen for sales conditions: one record at a time, with customer, price
 * list, goods group, article, validity dates and five tiers of quantity, discount and price. A
 * single shared record, _AktuelleVerkaufskondition, is created in OnCreateControl and registered
 * as the base's state item. The list view below the panel holds the conditions fetched for one
 * customer, and selecting a row loads that record and rebinds the fields. Every handler that
 * changes the record follows the same order: cancel or end the current edit, ClearDataBindings,
 * change the record, SetupDataBindings, then UpdateView. A project switch containing "VELNOLOR"
 * decides whether articles are entered by article code or by article number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Diagnostics;

using Teslab.DoubleTextBox;
using Teslab.OwnerDataListView;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.DBAL;

using DAL.Artikel;
using DAL.Artikel.Forms;

using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;

using DAL.Kontakte;
using DAL.Kontakte.Forms;

using DAL.Konstante;
using DAL.Konstante.Forms;

namespace DAL.Verkaufskonditionen.Forms
{
	/// <summary>
	/// Beschreibung für Verkaufskonditionen.
	/// </summary>
	public class VerkaufskonditionenControl : ControlBaseFirmenDaten
	{
		#region Designervariablen

		private System.Windows.Forms.Label LabelLabelKundennummer;
		private System.Windows.Forms.Label LabelPreisliste;
		private System.Windows.Forms.Label LabelArtikelnummer;
		private System.Windows.Forms.Label LabelGültigVon;
		private System.Windows.Forms.Label LabelGültigBis;
		private System.Windows.Forms.Label LabelBisMenge1;
		private System.Windows.Forms.Label LabelRabatt1;
		private System.Windows.Forms.Label LabelVerkaufspreis1;

		private DoubleTextBox TextBoxBisMenge1;
		private DoubleTextBox TextBoxRabatt1;
		private PreisTextBox TextBoxVerkaufspreis1;

		private System.Windows.Forms.Label LabelRabatt2;
		private System.Windows.Forms.Label LabelVerkaufspreis2;
		private PreisTextBox TextBoxVerkaufspreis2;

		private System.Windows.Forms.Label LabelBisMenge2;
		private DoubleTextBox TextBoxBisMenge2;
		private DoubleTextBox TextBoxRabatt2;

		private System.Windows.Forms.Label LabelVerkaufspreis3;
		private System.Windows.Forms.Label LabelBisMenge3;

		private DoubleTextBox TextBoxBisMenge3;
		private DoubleTextBox TextBoxRabatt3;
		private PreisTextBox TextBoxVerkaufspreis3;
		private System.Windows.Forms.Label LabelRabatt3;

		private DoubleTextBox TextBoxBisMenge4;
		private System.Windows.Forms.Label LabelVerkaufspreis4;
		private System.Windows.Forms.Label LabelBisMenge4;
		private DoubleTextBox TextBoxRabatt4;
		private PreisTextBox TextBoxVerkaufspreis4;
		private System.Windows.Forms.Label LabelRabatt4;

		private DoubleTextBox TextBoxRabatt5;
		private DoubleTextBox TextBoxBisMenge5;
		private System.Windows.Forms.Label LabelRabatt5;
		private System.Windows.Forms.Label LabelVerkaufspreis5;
		private System.Windows.Forms.Label LabelBisMenge5;
		private PreisTextBox TextBoxVerkaufspreis5;

		private DateTimePicker DateTimePickerGültigVon; 
		private DateTimePicker DateTimePickerGültigBis; 

		private TextBoxKontakt TextBoxKontaktnummer;
		private System.Windows.Forms.Label LabelMatchcode;
		private TextBoxKontakt TextBoxMatchCode;

		#region Steuerelement-Erkennung fuer Kunden-Nummer und Namen
		/// <summary>
		/// Joins the customer number box and the matchcode box into one lookup. It is only created
		/// in OnCreateControl, so InitViewLists and the event handlers that dereference it must not
		/// run before that.
		/// </summary>
		private JoinedKontaktTextBoxes KundenTextBoxes = null;
		#endregion Steuerelement-Erkennung fuer Kunden-Nummer und Namen

		private ComboBoxKonstante ComboBoxPreisliste;
		private TextBoxArtikel TextBoxArtikelnummer;
		private WarengruppeControl WarengruppeControl;
		/// <summary>
		/// The one record that all handlers edit. Several methods cast it to
		/// VerkaufskonditionenItem to reach its fields. It is also assigned to
		/// _AktuellesDALStateItem, so the base control works on the same object.
		/// </summary>
		public Verkaufskonditionen _AktuelleVerkaufskondition = null;


		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private VerkaufskonditionenListView VerkaufskonditionenListView;
		private Label LabelArtikelbezeichnung;
		private Label LabelHauptgruppe;
		private Label LabelUntergruppe;
		private Label LabelWährung1;
		private Label LabelWährung2;
		private Label LabelWährung3;
		private Label LabelWährung4;
		private Label LabelWährung5;
		private TextBoxArtikelCode TextBoxArtikelCode;
		#endregion Designervariablen

		#region public Konstruktoren
		/// <summary>
		/// Adds no menu entries, so none of the shortcut-driven handlers are wired when this
		/// constructor is used.
		/// </summary>
		public VerkaufskonditionenControl() : base((FirmenDaten)null)
		{
			InitializeComponent();
		}

		public VerkaufskonditionenControl(FirmenDaten fd):
			base(fd)
		{
			InitializeComponent();

			// F3 and F4 step backward and forward through customers. ProcessDialogKey maps PageUp
			// and PageDown to the same two moves.
			base.AddMenuItem("Neue Verkaufskondition", new System.EventHandler(this.New_Click), Shortcut.F2);
			base.AddMenuItem("Verkaufskondition kopieren", new System.EventHandler(this.Copy_Click), Shortcut.AltF2);
			base.AddMenuItem("Rückwärts", new System.EventHandler(this.BackwardKunde_Click), Shortcut.F3);
			base.AddMenuItem("Vorwärts", new System.EventHandler(this.ForwardKunde_Click), Shortcut.F4);
			base.AddMenuItem("Speichern", new System.EventHandler(this.Save_Click), Shortcut.F6);
			base.AddMenuItem("Löschen", new System.EventHandler(this.Delete_Click), Shortcut.F7);
		}

		/// <summary>
		/// The record, the joined boxes and the default values are set up before
		/// base.OnCreateControl. The change handlers are attached only afterwards, so any change
		/// events raised during base initialisation do not reach them.
		/// </summary>
		protected override void OnCreateControl()
		{
			_AktuelleVerkaufskondition = new Verkaufskonditionen((FirmenStammdaten)_FirmenDaten);
			_AktuellesDALStateItem = _AktuelleVerkaufskondition;

			KundenTextBoxes = new JoinedKontaktTextBoxes(TextBoxKontaktnummer, TextBoxMatchCode);
			KundenTextBoxes.DefaultValue = KontakteItemView.AlleAdressen;
			WarengruppeControl.DefaultValue = Standardwerte.AlleWarengruppen;
			TextBoxArtikelnummer.DefaultValue = ArtikelItemView.AlleArtikel;
			TextBoxArtikelCode.DefaultValue = ArtikelItemView.AlleArtikel;
			// The default price list is taken from the company's standard values and cast to
			// KonstantenItemView.
			ComboBoxPreisliste.DefaultValue = (KonstantenItemView) ((FirmenStammdaten)_FirmenDaten).Standardwerte[KonstantenKennung.Preisliste];
			
			base.OnCreateControl();
			TextBoxArtikelnummer.ArtikelChanged += new System.EventHandler(this.TextBoxArtikelnummer_ArtikelChanged);
			TextBoxArtikelCode.ArtikelChanged += new System.EventHandler(this.TextBoxArtikelCode_ArtikelChanged);
			ComboBoxPreisliste.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPreisliste_SelectedIndexChanged);
			KundenTextBoxes.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			VerkaufskonditionenListView.SelectedIndexChanged += new System.EventHandler(this.VerkaufskonditionenListView_SelectedIndexChanged);


			// Kunden neu einlesen und zwar der Satz nach dem aktuellen (zB 0)
			ChangeKunde(FetchDirection.Forward);
		}
		#endregion public Konstruktoren

		#region Inits
		/// <summary>
		/// Assigns the lookup lists from the company data and then reloads with ExactPlusForward.
		/// With a non-empty record this reopens the current customer. With an empty record,
		/// ChangeKunde starts from int.MaxValue, because only Forward starts from -1.
		/// </summary>
		public override void InitViewLists()
		{
			Konstanten konst = ((FirmenStammdaten)_FirmenDaten).Konstanten;



			ComboBoxPreisliste.Konstanten = konst.Preisliste;
			WarengruppeControl.Warengruppen = konst.Warengruppen;
			KundenTextBoxes.KontakteViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList;
			TextBoxArtikelnummer.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			TextBoxArtikelCode.FirmenDaten = _FirmenDaten;
			TextBoxArtikelCode.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			// Kunden neu einlesen und zwar der Satz nach dem aktuellen (zB 0)
			ChangeKunde(FetchDirection.ExactPlusForward);
		}
		#endregion Inits

		#region Designer
		/// <summary>
		/// TextBoxArtikelnummer and TextBoxArtikelCode share the location (128,120) and TabIndex 4.
		/// UpdateView keeps only one of them visible.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextBoxArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxKontaktnummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.DateTimePickerGültigBis = new System.Windows.Forms.DateTimePicker();
			this.DateTimePickerGültigVon = new System.Windows.Forms.DateTimePicker();
			this.TextBoxVerkaufspreis1 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxVerkaufspreis2 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxVerkaufspreis3 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxVerkaufspreis4 = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxVerkaufspreis5 = new DAL.Common.Forms.PreisTextBox();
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
			this.LabelLabelKundennummer = new System.Windows.Forms.Label();
			this.LabelPreisliste = new System.Windows.Forms.Label();
			this.LabelArtikelnummer = new System.Windows.Forms.Label();
			this.LabelGültigVon = new System.Windows.Forms.Label();
			this.LabelGültigBis = new System.Windows.Forms.Label();
			this.LabelBisMenge1 = new System.Windows.Forms.Label();
			this.LabelRabatt1 = new System.Windows.Forms.Label();
			this.LabelVerkaufspreis1 = new System.Windows.Forms.Label();
			this.LabelRabatt2 = new System.Windows.Forms.Label();
			this.LabelVerkaufspreis2 = new System.Windows.Forms.Label();
			this.LabelBisMenge2 = new System.Windows.Forms.Label();
			this.LabelVerkaufspreis3 = new System.Windows.Forms.Label();
			this.LabelBisMenge3 = new System.Windows.Forms.Label();
			this.LabelRabatt3 = new System.Windows.Forms.Label();
			this.LabelVerkaufspreis4 = new System.Windows.Forms.Label();
			this.LabelBisMenge4 = new System.Windows.Forms.Label();
			this.LabelRabatt4 = new System.Windows.Forms.Label();
			this.LabelRabatt5 = new System.Windows.Forms.Label();
			this.LabelVerkaufspreis5 = new System.Windows.Forms.Label();
			this.LabelBisMenge5 = new System.Windows.Forms.Label();
			this.LabelMatchcode = new System.Windows.Forms.Label();
			this.TextBoxMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.WarengruppeControl = new DAL.Artikel.Forms.WarengruppeControl();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelWährung1 = new System.Windows.Forms.Label();
			this.LabelHauptgruppe = new System.Windows.Forms.Label();
			this.LabelUntergruppe = new System.Windows.Forms.Label();
			this.LabelArtikelbezeichnung = new System.Windows.Forms.Label();
			this.LabelWährung2 = new System.Windows.Forms.Label();
			this.LabelWährung3 = new System.Windows.Forms.Label();
			this.LabelWährung4 = new System.Windows.Forms.Label();
			this.LabelWährung5 = new System.Windows.Forms.Label();
			this.TextBoxArtikelCode = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.VerkaufskonditionenListView = new DAL.Verkaufskonditionen.Forms.VerkaufskonditionenListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxArtikelnummer
			// 
			this.TextBoxArtikelnummer.ArtikelItemView = null;
			this.TextBoxArtikelnummer.DefaultValue = null;
			this.TextBoxArtikelnummer.Location = new System.Drawing.Point(128, 120);
			this.TextBoxArtikelnummer.MaxLength = 9;
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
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
			// TextBoxKontaktnummer
			// 
			this.TextBoxKontaktnummer.DefaultValue = null;
			this.TextBoxKontaktnummer.KontaktView = null;
			this.TextBoxKontaktnummer.Location = new System.Drawing.Point(128, 8);
			this.TextBoxKontaktnummer.MaxLength = 6;
			this.TextBoxKontaktnummer.Name = "TextBoxKontaktnummer";
			this.TextBoxKontaktnummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Kontaktnummer;
			this.TextBoxKontaktnummer.Size = new System.Drawing.Size(192, 20);
			this.TextBoxKontaktnummer.TabIndex = 0;
			this.TextBoxKontaktnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// DateTimePickerGültigBis
			// 
			this.DateTimePickerGültigBis.Location = new System.Drawing.Point(504, 168);
			this.DateTimePickerGültigBis.Name = "DateTimePickerGültigBis";
			this.DateTimePickerGültigBis.Size = new System.Drawing.Size(192, 20);
			this.DateTimePickerGültigBis.TabIndex = 6;
			// 
			// DateTimePickerGültigVon
			// 
			this.DateTimePickerGültigVon.Location = new System.Drawing.Point(128, 168);
			this.DateTimePickerGültigVon.Name = "DateTimePickerGültigVon";
			this.DateTimePickerGültigVon.Size = new System.Drawing.Size(192, 20);
			this.DateTimePickerGültigVon.TabIndex = 5;
			// 
			// TextBoxVerkaufspreis1
			// 
			this.TextBoxVerkaufspreis1.AllowNegativeNumbers = true;
			this.TextBoxVerkaufspreis1.Decimal = 2;
			this.TextBoxVerkaufspreis1.Location = new System.Drawing.Point(592, 208);
			this.TextBoxVerkaufspreis1.Name = "TextBoxVerkaufspreis1";
			this.TextBoxVerkaufspreis1.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVerkaufspreis1.TabIndex = 9;
			this.TextBoxVerkaufspreis1.Text = "0,00";
			this.TextBoxVerkaufspreis1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerkaufspreis1.Value = 0;
			// 
			// TextBoxVerkaufspreis2
			// 
			this.TextBoxVerkaufspreis2.AllowNegativeNumbers = true;
			this.TextBoxVerkaufspreis2.Decimal = 2;
			this.TextBoxVerkaufspreis2.Location = new System.Drawing.Point(592, 232);
			this.TextBoxVerkaufspreis2.Name = "TextBoxVerkaufspreis2";
			this.TextBoxVerkaufspreis2.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVerkaufspreis2.TabIndex = 12;
			this.TextBoxVerkaufspreis2.Text = "0,00";
			this.TextBoxVerkaufspreis2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerkaufspreis2.Value = 0;
			// 
			// TextBoxVerkaufspreis3
			// 
			this.TextBoxVerkaufspreis3.AllowNegativeNumbers = true;
			this.TextBoxVerkaufspreis3.Decimal = 2;
			this.TextBoxVerkaufspreis3.Location = new System.Drawing.Point(592, 256);
			this.TextBoxVerkaufspreis3.Name = "TextBoxVerkaufspreis3";
			this.TextBoxVerkaufspreis3.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVerkaufspreis3.TabIndex = 15;
			this.TextBoxVerkaufspreis3.Text = "0,00";
			this.TextBoxVerkaufspreis3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerkaufspreis3.Value = 0;
			// 
			// TextBoxVerkaufspreis4
			// 
			this.TextBoxVerkaufspreis4.AllowNegativeNumbers = true;
			this.TextBoxVerkaufspreis4.Decimal = 2;
			this.TextBoxVerkaufspreis4.Location = new System.Drawing.Point(592, 280);
			this.TextBoxVerkaufspreis4.Name = "TextBoxVerkaufspreis4";
			this.TextBoxVerkaufspreis4.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVerkaufspreis4.TabIndex = 18;
			this.TextBoxVerkaufspreis4.Text = "0,00";
			this.TextBoxVerkaufspreis4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerkaufspreis4.Value = 0;
			// 
			// TextBoxVerkaufspreis5
			// 
			this.TextBoxVerkaufspreis5.AllowNegativeNumbers = true;
			this.TextBoxVerkaufspreis5.Decimal = 2;
			this.TextBoxVerkaufspreis5.Location = new System.Drawing.Point(592, 304);
			this.TextBoxVerkaufspreis5.Name = "TextBoxVerkaufspreis5";
			this.TextBoxVerkaufspreis5.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVerkaufspreis5.TabIndex = 21;
			this.TextBoxVerkaufspreis5.Text = "0,00";
			this.TextBoxVerkaufspreis5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerkaufspreis5.Value = 0;
			// 
			// TextBoxRabatt1
			// 
			this.TextBoxRabatt1.AllowNegativeNumbers = true;
			this.TextBoxRabatt1.Decimal = 2;
			this.TextBoxRabatt1.Location = new System.Drawing.Point(352, 208);
			this.TextBoxRabatt1.Name = "TextBoxRabatt1";
			this.TextBoxRabatt1.Size = new System.Drawing.Size(100, 20);
			this.TextBoxRabatt1.TabIndex = 8;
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
			this.TextBoxRabatt2.TabIndex = 11;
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
			this.TextBoxRabatt3.TabIndex = 14;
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
			this.TextBoxRabatt4.TabIndex = 17;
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
			this.TextBoxRabatt5.TabIndex = 20;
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
			this.TextBoxBisMenge1.TabIndex = 7;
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
			this.TextBoxBisMenge2.TabIndex = 10;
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
			this.TextBoxBisMenge3.TabIndex = 13;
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
			this.TextBoxBisMenge4.TabIndex = 16;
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
			this.TextBoxBisMenge5.TabIndex = 19;
			this.TextBoxBisMenge5.Text = "0";
			this.TextBoxBisMenge5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBisMenge5.Value = 0;
			// 
			// LabelLabelKundennummer
			// 
			this.LabelLabelKundennummer.Location = new System.Drawing.Point(8, 8);
			this.LabelLabelKundennummer.Name = "LabelLabelKundennummer";
			this.LabelLabelKundennummer.Size = new System.Drawing.Size(112, 21);
			this.LabelLabelKundennummer.TabIndex = 0;
			this.LabelLabelKundennummer.Text = "Kundennr.";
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
			// LabelVerkaufspreis1
			// 
			this.LabelVerkaufspreis1.Location = new System.Drawing.Point(504, 208);
			this.LabelVerkaufspreis1.Name = "LabelVerkaufspreis1";
			this.LabelVerkaufspreis1.Size = new System.Drawing.Size(112, 21);
			this.LabelVerkaufspreis1.TabIndex = 0;
			this.LabelVerkaufspreis1.Text = "Verkaufspreis";
			// 
			// LabelRabatt2
			// 
			this.LabelRabatt2.Location = new System.Drawing.Point(280, 232);
			this.LabelRabatt2.Name = "LabelRabatt2";
			this.LabelRabatt2.Size = new System.Drawing.Size(112, 21);
			this.LabelRabatt2.TabIndex = 0;
			this.LabelRabatt2.Text = "Rabatt (%)";
			// 
			// LabelVerkaufspreis2
			// 
			this.LabelVerkaufspreis2.Location = new System.Drawing.Point(504, 232);
			this.LabelVerkaufspreis2.Name = "LabelVerkaufspreis2";
			this.LabelVerkaufspreis2.Size = new System.Drawing.Size(112, 21);
			this.LabelVerkaufspreis2.TabIndex = 0;
			this.LabelVerkaufspreis2.Text = "Verkaufspreis";
			// 
			// LabelBisMenge2
			// 
			this.LabelBisMenge2.Location = new System.Drawing.Point(8, 232);
			this.LabelBisMenge2.Name = "LabelBisMenge2";
			this.LabelBisMenge2.Size = new System.Drawing.Size(112, 21);
			this.LabelBisMenge2.TabIndex = 0;
			this.LabelBisMenge2.Text = "Bis-Menge";
			// 
			// LabelVerkaufspreis3
			// 
			this.LabelVerkaufspreis3.Location = new System.Drawing.Point(504, 256);
			this.LabelVerkaufspreis3.Name = "LabelVerkaufspreis3";
			this.LabelVerkaufspreis3.Size = new System.Drawing.Size(112, 21);
			this.LabelVerkaufspreis3.TabIndex = 0;
			this.LabelVerkaufspreis3.Text = "Verkaufspreis";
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
			// LabelVerkaufspreis4
			// 
			this.LabelVerkaufspreis4.Location = new System.Drawing.Point(504, 280);
			this.LabelVerkaufspreis4.Name = "LabelVerkaufspreis4";
			this.LabelVerkaufspreis4.Size = new System.Drawing.Size(112, 21);
			this.LabelVerkaufspreis4.TabIndex = 0;
			this.LabelVerkaufspreis4.Text = "Verkaufspreis";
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
			// LabelVerkaufspreis5
			// 
			this.LabelVerkaufspreis5.Location = new System.Drawing.Point(504, 304);
			this.LabelVerkaufspreis5.Name = "LabelVerkaufspreis5";
			this.LabelVerkaufspreis5.Size = new System.Drawing.Size(112, 21);
			this.LabelVerkaufspreis5.TabIndex = 0;
			this.LabelVerkaufspreis5.Text = "Verkaufspreis";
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
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.KontaktView = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(456, 8);
			this.TextBoxMatchCode.MaxLength = 45;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCode;
			this.TextBoxMatchCode.Size = new System.Drawing.Size(152, 20);
			this.TextBoxMatchCode.TabIndex = 1;
			// 
			// WarengruppeControl
			// 
			this.WarengruppeControl.Location = new System.Drawing.Point(128, 72);
			this.WarengruppeControl.Name = "WarengruppeControl";
			this.WarengruppeControl.Size = new System.Drawing.Size(192, 48);
			this.WarengruppeControl.TabIndex = 3;
			this.WarengruppeControl.Warengruppen = null;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelWährung1);
			this.Panel.Controls.Add(this.LabelHauptgruppe);
			this.Panel.Controls.Add(this.LabelUntergruppe);
			this.Panel.Controls.Add(this.LabelArtikelbezeichnung);
			this.Panel.Controls.Add(this.TextBoxVerkaufspreis3);
			this.Panel.Controls.Add(this.TextBoxVerkaufspreis4);
			this.Panel.Controls.Add(this.TextBoxVerkaufspreis5);
			this.Panel.Controls.Add(this.TextBoxRabatt1);
			this.Panel.Controls.Add(this.TextBoxRabatt2);
			this.Panel.Controls.Add(this.TextBoxRabatt3);
			this.Panel.Controls.Add(this.TextBoxRabatt4);
			this.Panel.Controls.Add(this.TextBoxRabatt5);
			this.Panel.Controls.Add(this.TextBoxVerkaufspreis1);
			this.Panel.Controls.Add(this.TextBoxVerkaufspreis2);
			this.Panel.Controls.Add(this.LabelVerkaufspreis4);
			this.Panel.Controls.Add(this.LabelRabatt3);
			this.Panel.Controls.Add(this.LabelBisMenge4);
			this.Panel.Controls.Add(this.LabelRabatt4);
			this.Panel.Controls.Add(this.LabelRabatt5);
			this.Panel.Controls.Add(this.LabelVerkaufspreis5);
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
			this.Panel.Controls.Add(this.LabelVerkaufspreis1);
			this.Panel.Controls.Add(this.LabelRabatt2);
			this.Panel.Controls.Add(this.LabelVerkaufspreis2);
			this.Panel.Controls.Add(this.LabelBisMenge2);
			this.Panel.Controls.Add(this.LabelVerkaufspreis3);
			this.Panel.Controls.Add(this.LabelBisMenge3);
			this.Panel.Controls.Add(this.TextBoxArtikelnummer);
			this.Panel.Controls.Add(this.ComboBoxPreisliste);
			this.Panel.Controls.Add(this.LabelPreisliste);
			this.Panel.Controls.Add(this.LabelArtikelnummer);
			this.Panel.Controls.Add(this.WarengruppeControl);
			this.Panel.Controls.Add(this.TextBoxMatchCode);
			this.Panel.Controls.Add(this.LabelLabelKundennummer);
			this.Panel.Controls.Add(this.LabelMatchcode);
			this.Panel.Controls.Add(this.TextBoxKontaktnummer);
			this.Panel.Controls.Add(this.LabelWährung2);
			this.Panel.Controls.Add(this.LabelWährung3);
			this.Panel.Controls.Add(this.LabelWährung4);
			this.Panel.Controls.Add(this.LabelWährung5);
			this.Panel.Controls.Add(this.TextBoxArtikelCode);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(784, 344);
			this.Panel.TabIndex = 5;
			// 
			// LabelWährung1
			// 
			this.LabelWährung1.Location = new System.Drawing.Point(704, 208);
			this.LabelWährung1.Name = "LabelWährung1";
			this.LabelWährung1.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung1.TabIndex = 31;
			this.LabelWährung1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			// LabelWährung2
			// 
			this.LabelWährung2.Location = new System.Drawing.Point(704, 232);
			this.LabelWährung2.Name = "LabelWährung2";
			this.LabelWährung2.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung2.TabIndex = 31;
			this.LabelWährung2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung3
			// 
			this.LabelWährung3.Location = new System.Drawing.Point(704, 256);
			this.LabelWährung3.Name = "LabelWährung3";
			this.LabelWährung3.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung3.TabIndex = 31;
			this.LabelWährung3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung4
			// 
			this.LabelWährung4.Location = new System.Drawing.Point(704, 280);
			this.LabelWährung4.Name = "LabelWährung4";
			this.LabelWährung4.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung4.TabIndex = 31;
			this.LabelWährung4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelWährung5
			// 
			this.LabelWährung5.Location = new System.Drawing.Point(704, 304);
			this.LabelWährung5.Name = "LabelWährung5";
			this.LabelWährung5.Size = new System.Drawing.Size(80, 20);
			this.LabelWährung5.TabIndex = 31;
			this.LabelWährung5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
			this.TextBoxArtikelCode.Size = new System.Drawing.Size(274, 24);
			this.TextBoxArtikelCode.TabIndex = 4;
			// 
			// VerkaufskonditionenListView
			// 
			this.VerkaufskonditionenListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.VerkaufskonditionenListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VerkaufskonditionenListView.ImageList = null;
			this.VerkaufskonditionenListView.ItemCount = 0;
			this.VerkaufskonditionenListView.Location = new System.Drawing.Point(0, 344);
			this.VerkaufskonditionenListView.Name = "VerkaufskonditionenListView";
			this.VerkaufskonditionenListView.SelectedItem = -1;
			this.VerkaufskonditionenListView.Size = new System.Drawing.Size(784, 72);
			this.VerkaufskonditionenListView.SortColumn = null;
			this.VerkaufskonditionenListView.TabIndex = 28;
			this.VerkaufskonditionenListView.VerkaufskonditionenViewList = null;
			// 
			// VerkaufskonditionenControl
			// 
			this.Controls.Add(this.VerkaufskonditionenListView);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Verkaufskonditionen";
			this.Name = "VerkaufskonditionControl";
			this.ProgID = "S160:";
			this.Size = new System.Drawing.Size(784, 416);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion Designer
		
		#region overrides
		/// <summary>
		/// An empty record gets no bindings and returns false; only the article box is reset to
		/// AlleArtikel. Otherwise the customer boxes and the currency labels are set directly, and
		/// every other field is bound to a record property. WinForms rejects a second binding on
		/// the same control property, so any earlier bindings must be cleared before this runs
		/// again.
		/// </summary>
		public override bool BindToData()
		{
			if (_AktuelleVerkaufskondition.Empty)
			{
				TextBoxArtikelnummer.ArtikelItemView = ArtikelItemView.AlleArtikel;
                return false ;
			}
			else
			{
			

				VerkaufskonditionenItem VKRecord = (VerkaufskonditionenItem) _AktuelleVerkaufskondition;

				KundenTextBoxes.KontaktView = VKRecord.Kunde;

				UpdateWährungstext();

				ComboBoxPreisliste.DataBindings.Add("SelectedKonstante", VKRecord, "Preisliste");

				WarengruppeControl.DataBindings.Add("Warengruppe", VKRecord, "Warengruppe");

				// Only one of the two article boxes gets the Artikel binding. The same switch test
				// in UpdateView decides which box is visible, so the bound box is always the one
				// shown.
				if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Artikelnummernvergabe).IndexOf("VELNOLOR") != -1)
					TextBoxArtikelCode.DataBindings.Add("ArtikelItemView", VKRecord, "Artikel");
				else
					TextBoxArtikelnummer.DataBindings.Add("ArtikelItemView", VKRecord, "Artikel");


				DateTimePickerGültigVon.DataBindings.Add("Value", VKRecord, "GültigVon");
				DateTimePickerGültigBis.DataBindings.Add("Value", VKRecord, "GültigBis");

				TextBoxBisMenge1.DataBindings.Add("Value", VKRecord, "Bis_Menge_1");
				TextBoxBisMenge2.DataBindings.Add("Value", VKRecord, "Bis_Menge_2");
				TextBoxBisMenge3.DataBindings.Add("Value", VKRecord, "Bis_Menge_3");
				TextBoxBisMenge4.DataBindings.Add("Value", VKRecord, "Bis_Menge_4");
				TextBoxBisMenge5.DataBindings.Add("Value", VKRecord, "Bis_Menge_5");

				TextBoxRabatt1.DataBindings.Add("Value", VKRecord, "Rabatt_1");
				TextBoxRabatt2.DataBindings.Add("Value", VKRecord, "Rabatt_2");
				TextBoxRabatt3.DataBindings.Add("Value", VKRecord, "Rabatt_3");
				TextBoxRabatt4.DataBindings.Add("Value", VKRecord, "Rabatt_4");
				TextBoxRabatt5.DataBindings.Add("Value", VKRecord, "Rabatt_5");

				TextBoxVerkaufspreis1.DataBindings.Add("Value", VKRecord, "Verkaufspreis_1");
				TextBoxVerkaufspreis2.DataBindings.Add("Value", VKRecord, "Verkaufspreis_2");
				TextBoxVerkaufspreis3.DataBindings.Add("Value", VKRecord, "Verkaufspreis_3");
				TextBoxVerkaufspreis4.DataBindings.Add("Value", VKRecord, "Verkaufspreis_4");
				TextBoxVerkaufspreis5.DataBindings.Add("Value", VKRecord, "Verkaufspreis_5");

                // The description is copied, not bound, so it only changes here and in
                // Artikelchanged.
                LabelArtikelbezeichnung.Text = VKRecord.Artikel.Bezeichnung;
				return true;
			}
		}

		/// <summary>
		/// Every editing field is enabled exactly when the record is not empty. The customer boxes
		/// are not in that list, so a customer can still be picked when no condition is loaded.
		/// </summary>
		public override void UpdateView()
		{
			this.SuspendLayout();

			if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Artikelnummernvergabe).IndexOf("VELNOLOR") != -1)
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

			ComboBoxPreisliste.Enabled =
			WarengruppeControl.Enabled =
			TextBoxArtikelnummer.Enabled =
			TextBoxArtikelCode.Enabled =
			DateTimePickerGültigVon.Enabled =
			DateTimePickerGültigBis.Enabled =
			TextBoxBisMenge1.Enabled = TextBoxBisMenge2.Enabled = 
			TextBoxBisMenge3.Enabled = TextBoxBisMenge4.Enabled = TextBoxBisMenge5.Enabled = 
			TextBoxRabatt1.Enabled = TextBoxRabatt2.Enabled = 
			TextBoxRabatt3.Enabled = TextBoxRabatt4.Enabled = TextBoxRabatt5.Enabled = 
			TextBoxVerkaufspreis1.Enabled = TextBoxVerkaufspreis2.Enabled = 
			TextBoxVerkaufspreis3.Enabled = TextBoxVerkaufspreis4.Enabled = TextBoxVerkaufspreis5.Enabled =
			!_AktuelleVerkaufskondition.Empty;

			VerkaufskonditionenItem VKRecord = (VerkaufskonditionenItem) _AktuelleVerkaufskondition;

			// Narrows the first rule for prices. When the article's ArtikelnummerDB is empty,
			// quantities and discounts stay editable but all five price boxes are disabled.
			if (!(_AktuelleVerkaufskondition.Empty) && (VKRecord.Artikel != null))
			{
				TextBoxVerkaufspreis1.Enabled =
				TextBoxVerkaufspreis2.Enabled = 
				TextBoxVerkaufspreis3.Enabled = 
				TextBoxVerkaufspreis4.Enabled = 
				TextBoxVerkaufspreis5.Enabled =  (VKRecord.Artikel.ArtikelnummerDB != "");
			}
				
			this.ResumeLayout();
		}
		#endregion overrides

		#region Events
		/// <summary>
		/// Pending edits are cancelled rather than kept. The new record takes the current customer,
		/// the default price list, all goods groups and the article default. Focus then moves to
		/// the customer number.
		/// </summary>
		private void New_Click(object sender, System.EventArgs e)
		{
			this.CancelCurrentEdit();

			ClearDataBindings();

			KontakteItemView KundenItemView = KundenTextBoxes.KontaktView;
			KonstantenItemView PreislisteItemView = (KonstantenItemView) ((FirmenStammdaten)_FirmenDaten).Standardwerte[KonstantenKennung.Preisliste];
			KonstantenItemView WarengruppenItemView = Standardwerte.AlleWarengruppen;
			// TextBoxArtikelnummer.DefaultValue is used whichever article box is visible.
			// OnCreateControl gives both boxes AlleArtikel, so the value is the same either way.
			ArtikelItemView ArtikelItemView = TextBoxArtikelnummer.DefaultValue;

			_AktuelleVerkaufskondition.New(KundenItemView, PreislisteItemView, WarengruppenItemView, ArtikelItemView);
			SetupDataBindings();

			UpdateView();

			TextBoxKontaktnummer.SelectAll();
			TextBoxKontaktnummer.Focus();
		}

		/// <summary>
		/// Does nothing without a loaded record. Unlike New_Click, it ends the current edit instead
		/// of cancelling it before copying, then focuses the price list.
		/// </summary>
		private void Copy_Click(object sender, System.EventArgs e)
		{
			if (_AktuelleVerkaufskondition.Empty) return;

			this.EndCurrentEdit();

			ClearDataBindings();

			_AktuelleVerkaufskondition.Copy();
			SetupDataBindings();

			UpdateView();

			ComboBoxPreisliste.Focus();
		}

		private void ForwardKunde_Click(object sender, System.EventArgs e)
		{
			ChangeKunde(FetchDirection.Forward);
		}
		private void BackwardKunde_Click(object sender, System.EventArgs e)
		{
			ChangeKunde(FetchDirection.Backward);
		}
		
		/// <summary>
		/// The starting number is -1 for Forward and int.MaxValue for any other direction, unless a
		/// record is loaded. In that case its customer number is used and the record is cleared.
		/// This method binds nothing itself: with rows present it selects row 0 and leaves loading
		/// to the list view's selection handling. With no rows, UpdateView disables the fields of
		/// the now-empty record.
		/// </summary>
		private void ChangeKunde(FetchDirection FetchDir)
		{
			this.CancelCurrentEdit();
			this.ClearDataBindings();

			int KundenNummer = (FetchDir == FetchDirection.Forward) ? -1 : int.MaxValue;

			if (!_AktuelleVerkaufskondition.Empty)
			{
				VerkaufskonditionenItem VKRecord = (VerkaufskonditionenItem) _AktuelleVerkaufskondition;

				KundenNummer = VKRecord.Kunde.Nummer;
				_AktuelleVerkaufskondition.Clear();
			}


			VerkaufskonditionenListView.VerkaufskonditionenViewList = _FirmenDaten.VerkaufskonditionenViewList(KundenNummer, FetchDir);

			if (VerkaufskonditionenListView.ItemCount > 0)
				VerkaufskonditionenListView.SelectedItem = 0;
			else
				UpdateView();
		}
		/// <summary>
		/// KundenTextBoxes.KontaktView is dereferenced, so a customer must be shown when saving.
		/// The list is refetched for that customer starting at its exact number.
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();

			_AktuelleVerkaufskondition.Update();

			VerkaufskonditionenListView.VerkaufskonditionenViewList = _FirmenDaten.VerkaufskonditionenViewList(KundenTextBoxes.KontaktView.Nummer, FetchDirection.ExactPlusForward);
		}
		
		/// <summary>
		/// The customer is read before Delete so that the list can be refetched for the same
		/// customer afterwards. Bindings are cleared and not set up again here.
		/// </summary>
		private void Delete_Click(object sender, System.EventArgs e)
		{
			if (_AktuelleVerkaufskondition.Empty) return;

			this.EndCurrentEdit();
			this.ClearDataBindings();

			KontakteItemView KundenItemView = KundenTextBoxes.KontaktView;
			Debug.Assert(KundenItemView != null);

			_AktuelleVerkaufskondition.Delete();

			VerkaufskonditionenListView.VerkaufskonditionenViewList = _FirmenDaten.VerkaufskonditionenViewList(KundenItemView.Nummer, FetchDirection.ExactPlusForward);

			UpdateView();

		}

		/// <summary>
		/// Returning true marks PageUp and PageDown as handled. All other keys go to the base
		/// unchanged.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool flag1 = true;
			switch (keyData)
			{
				case Keys.PageUp:
					ChangeKunde(FetchDirection.Backward);
					break;
				case Keys.PageDown:
					ChangeKunde(FetchDirection.Forward);
					break;
				default:
					flag1 = base.ProcessDialogKey(keyData);
					break;
			}
			return flag1;
		}
		

		/// <summary>
		/// The cast requires KontaktChangedEventArgs and throws on any other argument type. The
		/// record is cleared and stays empty, so the fields remain disabled until a list row is
		/// selected.
		/// </summary>
		private void KontaktChanged(object sender, System.EventArgs e)
		{
			KontaktChangedEventArgs KontaktChangedEventArgs = (KontaktChangedEventArgs ) e;
			Debug.Assert(KontaktChangedEventArgs.KontaktView != null);

			this.CancelCurrentEdit();

			ClearDataBindings();

			_AktuelleVerkaufskondition.Clear();

			// aktualisiere die TextBoxen KundenNummer und MatchCode
			KundenTextBoxes.KontaktView = KontaktChangedEventArgs.KontaktView;


			// Fetches this customer's conditions starting at the customer's exact number.
			VerkaufskonditionenListView.VerkaufskonditionenViewList = _FirmenDaten.VerkaufskonditionenViewList(KontaktChangedEventArgs.KontaktView.Nummer, FetchDirection.ExactPlusForward);

			ComboBoxPreisliste.Select();
			UpdateView();
		}

		private void VerkaufskonditionenListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.CancelCurrentEdit();

			ClearDataBindings();

			// With no selected row the record is not refreshed, and SetupDataBindings binds
			// whatever state it already had.
			if (VerkaufskonditionenListView.SelectedVerkaufskonditionView != null)
				_AktuelleVerkaufskondition.Refresh(VerkaufskonditionenListView.SelectedVerkaufskonditionView);

			SetupDataBindings();
			
			UpdateView();
		}

		/// <summary>
		/// Copies the article into the hidden code box so that both article boxes stay in step. The
		/// edit is ended first because Artikelchanged reads the record's Artikel.
		/// </summary>
		private void TextBoxArtikelnummer_ArtikelChanged(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();
			
			TextBoxArtikelCode.ArtikelItemView = TextBoxArtikelnummer.ArtikelItemView;
			TextBoxArtikelCode.Refresh();

			Artikelchanged();
		}

		/// <summary>
		/// Mirror of the handler above, copying from the code box into the number box.
		/// </summary>
		private void TextBoxArtikelCode_ArtikelChanged(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();

			TextBoxArtikelnummer.ArtikelItemView = TextBoxArtikelCode.ArtikelItemView;
			TextBoxArtikelnummer.Refresh();

			Artikelchanged();
		}

        /// <summary>
        /// Takes the description and goods group from the record's article, so Artikel must be
        /// non-null here. It then calls UpdateView, which re-evaluates whether the price boxes are
        /// enabled.
        /// </summary>
        private void Artikelchanged()
		{
			VerkaufskonditionenItem itemView = (VerkaufskonditionenItem) _AktuelleVerkaufskondition;

			LabelArtikelbezeichnung.Text = itemView.Artikel.Bezeichnung;
			WarengruppeControl.WarengruppeString = itemView.Artikel.Warengruppe;

			UpdateView();
		}

		#endregion Events

		/// <summary>
		/// Ends the edit so that the record's Preisliste holds the new selection before the
		/// currency labels are recomputed from it.
		/// </summary>
		private void ComboBoxPreisliste_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.EndCurrentEdit();
			UpdateWährungstext();
		}

		/// <summary>
		/// Looks up the currency of the record's price list among the company's currency constants.
		/// Any exception during the cast, the lookup or the Bezeichnung access sets all five labels
		/// to "ungültige Währung". The five labels always show the same text.
		/// </summary>
		private void UpdateWährungstext()
		{
			try
			{
				VerkaufskonditionenItem itemView = (VerkaufskonditionenItem) _AktuelleVerkaufskondition;

				PreislistenKonstanteView itemView2 =
					new PreislistenKonstanteView(itemView.Preisliste, ((FirmenStammdaten)_FirmenDaten).Konstanten.Währung);

				LabelWährung1.Text = itemView2.Währung.Bezeichnung;
				LabelWährung2.Text = itemView2.Währung.Bezeichnung;
				LabelWährung3.Text = itemView2.Währung.Bezeichnung;
				LabelWährung4.Text = itemView2.Währung.Bezeichnung;
				LabelWährung5.Text = itemView2.Währung.Bezeichnung;
			}
			catch (Exception)
			{
				LabelWährung1.Text = "ungültige Währung";
				LabelWährung2.Text = "ungültige Währung";
				LabelWährung3.Text = "ungültige Währung";
				LabelWährung4.Text = "ungültige Währung";
				LabelWährung5.Text = "ungültige Währung";
			}
		}
	}
}
