/*
 * Edits the sales and accounting fields of the article currently held by an owning ArtikelControl.
 * InitViewLists fills each dropdown from the company's constant tables and text blocks. BindToData
 * then binds the controls to the current ArtikelItem, and UpdateView refreshes the read-only
 * labels, visibility and enabled state. All three read the owner's _FirmenDaten and
 * _AktuellerArtikel, and InitViewLists uses the owner without a null check, so the owner must be
 * set through the second constructor. Two handlers react to a change of price code and open a
 * stock detail dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Artikel;
using DAL.Textbaustein;
using DAL.Konstante;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Zusammenfassung für ArtikeldatenControl.
	/// </summary>
	public class ArtikeldatenControl : ControlBaseFirmenDaten
	{
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVerrechnungsmengeEinheit;
		private System.Windows.Forms.Label LabelVerkaufspreisgeändert;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxNachkommastellen;
		private Teslab.YesNoControl.YesNoControl YesNoControlRabatt;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppe;
		private DAL.Textbaustein.Forms.ComboBoxTextbaustein ComboBoxZusatztext;
		private System.Windows.Forms.Label LabelZusatztext;
		private System.Windows.Forms.Label LabelWarengruppe;
		private System.Windows.Forms.Label LabelNachkommastellen;
		private System.Windows.Forms.Label LabelRabattfähig;
		private System.Windows.Forms.Label LabelVerkaufspreis;
		private System.Windows.Forms.Label LabelVerrechnungseinheit;
		private System.Windows.Forms.Label LabelUST;
		private System.Windows.Forms.Label LabelErlöskonto;
		private System.Windows.Forms.Label LabelWareneinkaufskonto;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxUmsatzsteuer;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxErlöskonto;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWareneinkaufskonto;
		private DAL.Common.Forms.PreisTextBox TextBoxVerkaufspreis;
		private System.Windows.Forms.Label LabelVerkaufspreisdatum;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxVerrechnungsmenge;
		private System.Windows.Forms.Label LabelWährung;
		private System.Windows.Forms.Label LabelPreiscode;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWährung;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreiscode;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelInternetartikel;
		private Teslab.YesNoControl.YesNoControl YesNoInternetartikel;
		private System.Windows.Forms.Label LabelEinzelstückverwaltung;
		private Teslab.YesNoControl.YesNoControl YesNoControlEinzelstückverwaltung;
		private DAL.Common.Forms.PreisTextBox TextBoxBiersteuer;
		private System.Windows.Forms.Label LabelBiersteuer;
		private System.Windows.Forms.Label LabelBestand;
		private System.Windows.Forms.Label LabelBestandWert;
		private System.Windows.Forms.Button ButtonBestandDetail;
        private System.Windows.Forms.Label LabelEntsprichtLiter;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxLiterMenge;
        private System.Windows.Forms.Label LabeLStatistik;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxStatistik;
		/// <summary>
		/// Owner that supplies company data and the current article; it stays null with the
		/// parameterless constructor, which makes BindToData return false and UpdateView disable
		/// the panel.
		/// </summary>
		private ArtikelControl _ArtikelControl = null;





		/// <summary>
		/// Passes a null FirmenDaten to the base and leaves the owner null, so the control can be
		/// created without an owner.
		/// </summary>
		public ArtikeldatenControl()
			: base((FirmenDaten)null)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		public ArtikeldatenControl(ArtikelControl _ArtikelControl)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			this._ArtikelControl = _ArtikelControl;
			// The owner is stored and its menu merged before InitializeComponent creates the child
			// controls.
			MergeMenu(_ArtikelControl);
			InitializeComponent();
			// ComboBoxZusatztext only exists after InitializeComponent, so this line must stay
			// after that call.
			ComboBoxZusatztext.DefaultValue = Standardwerte.KeinText;
		}




		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.LabeLStatistik = new System.Windows.Forms.Label();
            this.ComboBoxStatistik = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelEntsprichtLiter = new System.Windows.Forms.Label();
            this.TextBoxLiterMenge = new Teslab.DoubleTextBox.DoubleTextBox();
            this.ButtonBestandDetail = new System.Windows.Forms.Button();
            this.LabelBestandWert = new System.Windows.Forms.Label();
            this.LabelBestand = new System.Windows.Forms.Label();
            this.LabelBiersteuer = new System.Windows.Forms.Label();
            this.TextBoxBiersteuer = new DAL.Common.Forms.PreisTextBox();
            this.YesNoInternetartikel = new Teslab.YesNoControl.YesNoControl();
            this.ComboBoxVerrechnungsmengeEinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelVerkaufspreisgeändert = new System.Windows.Forms.Label();
            this.TextBoxNachkommastellen = new Teslab.DoubleTextBox.DoubleTextBox();
            this.YesNoControlRabatt = new Teslab.YesNoControl.YesNoControl();
            this.ComboBoxWarengruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxZusatztext = new DAL.Textbaustein.Forms.ComboBoxTextbaustein();
            this.LabelZusatztext = new System.Windows.Forms.Label();
            this.LabelWarengruppe = new System.Windows.Forms.Label();
            this.LabelNachkommastellen = new System.Windows.Forms.Label();
            this.LabelRabattfähig = new System.Windows.Forms.Label();
            this.LabelVerkaufspreis = new System.Windows.Forms.Label();
            this.LabelVerrechnungseinheit = new System.Windows.Forms.Label();
            this.LabelUST = new System.Windows.Forms.Label();
            this.LabelErlöskonto = new System.Windows.Forms.Label();
            this.LabelWareneinkaufskonto = new System.Windows.Forms.Label();
            this.ComboBoxUmsatzsteuer = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxErlöskonto = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxWareneinkaufskonto = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxVerkaufspreis = new DAL.Common.Forms.PreisTextBox();
            this.LabelVerkaufspreisdatum = new System.Windows.Forms.Label();
            this.TextBoxVerrechnungsmenge = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelWährung = new System.Windows.Forms.Label();
            this.LabelPreiscode = new System.Windows.Forms.Label();
            this.ComboBoxWährung = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxPreiscode = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelInternetartikel = new System.Windows.Forms.Label();
            this.LabelEinzelstückverwaltung = new System.Windows.Forms.Label();
            this.YesNoControlEinzelstückverwaltung = new Teslab.YesNoControl.YesNoControl();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.AutoScroll = true;
            this.Panel.Controls.Add(this.LabeLStatistik);
            this.Panel.Controls.Add(this.ComboBoxStatistik);
            this.Panel.Controls.Add(this.LabelEntsprichtLiter);
            this.Panel.Controls.Add(this.TextBoxLiterMenge);
            this.Panel.Controls.Add(this.ButtonBestandDetail);
            this.Panel.Controls.Add(this.LabelBestandWert);
            this.Panel.Controls.Add(this.LabelBestand);
            this.Panel.Controls.Add(this.LabelBiersteuer);
            this.Panel.Controls.Add(this.TextBoxBiersteuer);
            this.Panel.Controls.Add(this.YesNoInternetartikel);
            this.Panel.Controls.Add(this.ComboBoxVerrechnungsmengeEinheit);
            this.Panel.Controls.Add(this.LabelVerkaufspreisgeändert);
            this.Panel.Controls.Add(this.TextBoxNachkommastellen);
            this.Panel.Controls.Add(this.YesNoControlRabatt);
            this.Panel.Controls.Add(this.ComboBoxWarengruppe);
            this.Panel.Controls.Add(this.ComboBoxZusatztext);
            this.Panel.Controls.Add(this.LabelZusatztext);
            this.Panel.Controls.Add(this.LabelWarengruppe);
            this.Panel.Controls.Add(this.LabelNachkommastellen);
            this.Panel.Controls.Add(this.LabelRabattfähig);
            this.Panel.Controls.Add(this.LabelVerkaufspreis);
            this.Panel.Controls.Add(this.LabelVerrechnungseinheit);
            this.Panel.Controls.Add(this.LabelUST);
            this.Panel.Controls.Add(this.LabelErlöskonto);
            this.Panel.Controls.Add(this.LabelWareneinkaufskonto);
            this.Panel.Controls.Add(this.ComboBoxUmsatzsteuer);
            this.Panel.Controls.Add(this.ComboBoxErlöskonto);
            this.Panel.Controls.Add(this.ComboBoxWareneinkaufskonto);
            this.Panel.Controls.Add(this.TextBoxVerkaufspreis);
            this.Panel.Controls.Add(this.LabelVerkaufspreisdatum);
            this.Panel.Controls.Add(this.TextBoxVerrechnungsmenge);
            this.Panel.Controls.Add(this.LabelWährung);
            this.Panel.Controls.Add(this.LabelPreiscode);
            this.Panel.Controls.Add(this.ComboBoxWährung);
            this.Panel.Controls.Add(this.ComboBoxPreiscode);
            this.Panel.Controls.Add(this.LabelInternetartikel);
            this.Panel.Controls.Add(this.LabelEinzelstückverwaltung);
            this.Panel.Controls.Add(this.YesNoControlEinzelstückverwaltung);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(747, 344);
            this.Panel.TabIndex = 0;
            // 
            // LabeLStatistik
            // 
            this.LabeLStatistik.Location = new System.Drawing.Point(16, 264);
            this.LabeLStatistik.Name = "LabeLStatistik";
            this.LabeLStatistik.Size = new System.Drawing.Size(168, 21);
            this.LabeLStatistik.TabIndex = 49;
            this.LabeLStatistik.Text = "Statistik";
            // 
            // ComboBoxStatistik
            // 
            this.ComboBoxStatistik.DefaultValue = null;
            this.ComboBoxStatistik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxStatistik.Konstanten = null;
            this.ComboBoxStatistik.Location = new System.Drawing.Point(192, 264);
            this.ComboBoxStatistik.Name = "ComboBoxStatistik";
            this.ComboBoxStatistik.SelectedKonstante = null;
            this.ComboBoxStatistik.SelectedKonstanteNummer = -1;
            this.ComboBoxStatistik.SelectedKonstanteWert = "";
            this.ComboBoxStatistik.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxStatistik.TabIndex = 50;
            // 
            // LabelEntsprichtLiter
            // 
            this.LabelEntsprichtLiter.Location = new System.Drawing.Point(558, 144);
            this.LabelEntsprichtLiter.Name = "LabelEntsprichtLiter";
            this.LabelEntsprichtLiter.Size = new System.Drawing.Size(80, 21);
            this.LabelEntsprichtLiter.TabIndex = 48;
            this.LabelEntsprichtLiter.Text = "entspr. Liter:";
            this.LabelEntsprichtLiter.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TextBoxLiterMenge
            // 
            this.TextBoxLiterMenge.AllowNegativeNumbers = false;
            this.TextBoxLiterMenge.Decimal = 2;
            this.TextBoxLiterMenge.Location = new System.Drawing.Point(644, 144);
            this.TextBoxLiterMenge.Name = "TextBoxLiterMenge";
            this.TextBoxLiterMenge.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLiterMenge.TabIndex = 47;
            this.TextBoxLiterMenge.Text = "0,00";
            this.TextBoxLiterMenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLiterMenge.Value = 0D;
            // 
            // ButtonBestandDetail
            // 
            this.ButtonBestandDetail.Location = new System.Drawing.Point(533, 48);
            this.ButtonBestandDetail.Name = "ButtonBestandDetail";
            this.ButtonBestandDetail.Size = new System.Drawing.Size(16, 20);
            this.ButtonBestandDetail.TabIndex = 46;
            this.ButtonBestandDetail.Text = ">";
            this.ButtonBestandDetail.UseVisualStyleBackColor = true;
            this.ButtonBestandDetail.Click += new System.EventHandler(this.BestandDetail_Click);
            // 
            // LabelBestandWert
            // 
            this.LabelBestandWert.Location = new System.Drawing.Point(427, 48);
            this.LabelBestandWert.Name = "LabelBestandWert";
            this.LabelBestandWert.Size = new System.Drawing.Size(100, 21);
            this.LabelBestandWert.TabIndex = 45;
            this.LabelBestandWert.Text = "0";
            this.LabelBestandWert.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelBestand
            // 
            this.LabelBestand.Location = new System.Drawing.Point(304, 48);
            this.LabelBestand.Name = "LabelBestand";
            this.LabelBestand.Size = new System.Drawing.Size(64, 21);
            this.LabelBestand.TabIndex = 44;
            this.LabelBestand.Text = "Bestand:";
            this.LabelBestand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelBiersteuer
            // 
            this.LabelBiersteuer.Location = new System.Drawing.Point(304, 72);
            this.LabelBiersteuer.Name = "LabelBiersteuer";
            this.LabelBiersteuer.Size = new System.Drawing.Size(72, 21);
            this.LabelBiersteuer.TabIndex = 43;
            this.LabelBiersteuer.Text = "Biersteuer";
            this.LabelBiersteuer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxBiersteuer
            // 
            this.TextBoxBiersteuer.AllowNegativeNumbers = false;
            this.TextBoxBiersteuer.Decimal = 2;
            this.TextBoxBiersteuer.Location = new System.Drawing.Point(449, 72);
            this.TextBoxBiersteuer.Name = "TextBoxBiersteuer";
            this.TextBoxBiersteuer.Size = new System.Drawing.Size(100, 20);
            this.TextBoxBiersteuer.TabIndex = 32;
            this.TextBoxBiersteuer.Text = "0,00";
            this.TextBoxBiersteuer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBiersteuer.Value = 0D;
            // 
            // YesNoInternetartikel
            // 
            this.YesNoInternetartikel.Auswahl1 = "&Ja";
            this.YesNoInternetartikel.Auswahl2 = "&Nein";
            this.YesNoInternetartikel.Location = new System.Drawing.Point(192, 288);
            this.YesNoInternetartikel.Name = "YesNoInternetartikel";
            this.YesNoInternetartikel.Size = new System.Drawing.Size(224, 24);
            this.YesNoInternetartikel.TabIndex = 41;
            this.YesNoInternetartikel.Value = true;
            // 
            // ComboBoxVerrechnungsmengeEinheit
            // 
            this.ComboBoxVerrechnungsmengeEinheit.DefaultValue = null;
            this.ComboBoxVerrechnungsmengeEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerrechnungsmengeEinheit.Konstanten = null;
            this.ComboBoxVerrechnungsmengeEinheit.Location = new System.Drawing.Point(304, 144);
            this.ComboBoxVerrechnungsmengeEinheit.Name = "ComboBoxVerrechnungsmengeEinheit";
            this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstante = null;
            this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstanteNummer = -1;
            this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstanteWert = "";
            this.ComboBoxVerrechnungsmengeEinheit.Size = new System.Drawing.Size(248, 21);
            this.ComboBoxVerrechnungsmengeEinheit.TabIndex = 36;
            // 
            // LabelVerkaufspreisgeändert
            // 
            this.LabelVerkaufspreisgeändert.Location = new System.Drawing.Point(304, 96);
            this.LabelVerkaufspreisgeändert.Name = "LabelVerkaufspreisgeändert";
            this.LabelVerkaufspreisgeändert.Size = new System.Drawing.Size(90, 21);
            this.LabelVerkaufspreisgeändert.TabIndex = 30;
            this.LabelVerkaufspreisgeändert.Text = "geändert am:";
            // 
            // TextBoxNachkommastellen
            // 
            this.TextBoxNachkommastellen.AllowNegativeNumbers = false;
            this.TextBoxNachkommastellen.Decimal = 0;
            this.TextBoxNachkommastellen.Location = new System.Drawing.Point(192, 48);
            this.TextBoxNachkommastellen.Name = "TextBoxNachkommastellen";
            this.TextBoxNachkommastellen.Size = new System.Drawing.Size(100, 20);
            this.TextBoxNachkommastellen.TabIndex = 29;
            this.TextBoxNachkommastellen.Text = "0";
            this.TextBoxNachkommastellen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxNachkommastellen.Value = 0D;
            // 
            // YesNoControlRabatt
            // 
            this.YesNoControlRabatt.Auswahl1 = "&Ja";
            this.YesNoControlRabatt.Auswahl2 = "&Nein";
            this.YesNoControlRabatt.Location = new System.Drawing.Point(192, 72);
            this.YesNoControlRabatt.Name = "YesNoControlRabatt";
            this.YesNoControlRabatt.Size = new System.Drawing.Size(112, 24);
            this.YesNoControlRabatt.TabIndex = 31;
            this.YesNoControlRabatt.Value = true;
            // 
            // ComboBoxWarengruppe
            // 
            this.ComboBoxWarengruppe.DefaultValue = null;
            this.ComboBoxWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWarengruppe.Konstanten = null;
            this.ComboBoxWarengruppe.Location = new System.Drawing.Point(192, 24);
            this.ComboBoxWarengruppe.Name = "ComboBoxWarengruppe";
            this.ComboBoxWarengruppe.SelectedKonstante = null;
            this.ComboBoxWarengruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxWarengruppe.SelectedKonstanteWert = "";
            this.ComboBoxWarengruppe.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxWarengruppe.TabIndex = 28;
            // 
            // ComboBoxZusatztext
            // 
            this.ComboBoxZusatztext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.ComboBoxZusatztext.Location = new System.Drawing.Point(192, 0);
            this.ComboBoxZusatztext.Name = "ComboBoxZusatztext";
            this.ComboBoxZusatztext.SelectedTextbaustein = null;
            this.ComboBoxZusatztext.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxZusatztext.TabIndex = 25;
            this.ComboBoxZusatztext.Textbausteine = null;
            // 
            // LabelZusatztext
            // 
            this.LabelZusatztext.Location = new System.Drawing.Point(16, 0);
            this.LabelZusatztext.Name = "LabelZusatztext";
            this.LabelZusatztext.Size = new System.Drawing.Size(168, 23);
            this.LabelZusatztext.TabIndex = 26;
            this.LabelZusatztext.Text = "Zusatztext";
            // 
            // LabelWarengruppe
            // 
            this.LabelWarengruppe.Location = new System.Drawing.Point(16, 24);
            this.LabelWarengruppe.Name = "LabelWarengruppe";
            this.LabelWarengruppe.Size = new System.Drawing.Size(168, 21);
            this.LabelWarengruppe.TabIndex = 27;
            this.LabelWarengruppe.Text = "Warengruppe";
            // 
            // LabelNachkommastellen
            // 
            this.LabelNachkommastellen.Location = new System.Drawing.Point(16, 48);
            this.LabelNachkommastellen.Name = "LabelNachkommastellen";
            this.LabelNachkommastellen.Size = new System.Drawing.Size(168, 21);
            this.LabelNachkommastellen.TabIndex = 24;
            this.LabelNachkommastellen.Text = "Nachkommastellen";
            // 
            // LabelRabattfähig
            // 
            this.LabelRabattfähig.Location = new System.Drawing.Point(16, 72);
            this.LabelRabattfähig.Name = "LabelRabattfähig";
            this.LabelRabattfähig.Size = new System.Drawing.Size(168, 21);
            this.LabelRabattfähig.TabIndex = 18;
            this.LabelRabattfähig.Text = "Rabattfähig";
            // 
            // LabelVerkaufspreis
            // 
            this.LabelVerkaufspreis.Location = new System.Drawing.Point(16, 96);
            this.LabelVerkaufspreis.Name = "LabelVerkaufspreis";
            this.LabelVerkaufspreis.Size = new System.Drawing.Size(168, 21);
            this.LabelVerkaufspreis.TabIndex = 19;
            this.LabelVerkaufspreis.Text = "Verkaufspreis";
            // 
            // LabelVerrechnungseinheit
            // 
            this.LabelVerrechnungseinheit.Location = new System.Drawing.Point(16, 144);
            this.LabelVerrechnungseinheit.Name = "LabelVerrechnungseinheit";
            this.LabelVerrechnungseinheit.Size = new System.Drawing.Size(168, 21);
            this.LabelVerrechnungseinheit.TabIndex = 16;
            this.LabelVerrechnungseinheit.Text = "Verrechnungseinheit";
            // 
            // LabelUST
            // 
            this.LabelUST.Location = new System.Drawing.Point(16, 168);
            this.LabelUST.Name = "LabelUST";
            this.LabelUST.Size = new System.Drawing.Size(168, 21);
            this.LabelUST.TabIndex = 17;
            this.LabelUST.Text = "UST-Kennzeichen";
            // 
            // LabelErlöskonto
            // 
            this.LabelErlöskonto.Location = new System.Drawing.Point(16, 192);
            this.LabelErlöskonto.Name = "LabelErlöskonto";
            this.LabelErlöskonto.Size = new System.Drawing.Size(168, 21);
            this.LabelErlöskonto.TabIndex = 22;
            this.LabelErlöskonto.Text = "Erlöskonto";
            // 
            // LabelWareneinkaufskonto
            // 
            this.LabelWareneinkaufskonto.Location = new System.Drawing.Point(16, 216);
            this.LabelWareneinkaufskonto.Name = "LabelWareneinkaufskonto";
            this.LabelWareneinkaufskonto.Size = new System.Drawing.Size(168, 21);
            this.LabelWareneinkaufskonto.TabIndex = 23;
            this.LabelWareneinkaufskonto.Text = "Wareneinkaufskonto";
            // 
            // ComboBoxUmsatzsteuer
            // 
            this.ComboBoxUmsatzsteuer.DefaultValue = null;
            this.ComboBoxUmsatzsteuer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUmsatzsteuer.Konstanten = null;
            this.ComboBoxUmsatzsteuer.Location = new System.Drawing.Point(192, 168);
            this.ComboBoxUmsatzsteuer.Name = "ComboBoxUmsatzsteuer";
            this.ComboBoxUmsatzsteuer.SelectedKonstante = null;
            this.ComboBoxUmsatzsteuer.SelectedKonstanteNummer = -1;
            this.ComboBoxUmsatzsteuer.SelectedKonstanteWert = "";
            this.ComboBoxUmsatzsteuer.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxUmsatzsteuer.TabIndex = 37;
            // 
            // ComboBoxErlöskonto
            // 
            this.ComboBoxErlöskonto.DefaultValue = null;
            this.ComboBoxErlöskonto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxErlöskonto.Konstanten = null;
            this.ComboBoxErlöskonto.Location = new System.Drawing.Point(192, 192);
            this.ComboBoxErlöskonto.Name = "ComboBoxErlöskonto";
            this.ComboBoxErlöskonto.SelectedKonstante = null;
            this.ComboBoxErlöskonto.SelectedKonstanteNummer = -1;
            this.ComboBoxErlöskonto.SelectedKonstanteWert = "";
            this.ComboBoxErlöskonto.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxErlöskonto.TabIndex = 38;
            // 
            // ComboBoxWareneinkaufskonto
            // 
            this.ComboBoxWareneinkaufskonto.DefaultValue = null;
            this.ComboBoxWareneinkaufskonto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWareneinkaufskonto.Konstanten = null;
            this.ComboBoxWareneinkaufskonto.Location = new System.Drawing.Point(192, 216);
            this.ComboBoxWareneinkaufskonto.Name = "ComboBoxWareneinkaufskonto";
            this.ComboBoxWareneinkaufskonto.SelectedKonstante = null;
            this.ComboBoxWareneinkaufskonto.SelectedKonstanteNummer = -1;
            this.ComboBoxWareneinkaufskonto.SelectedKonstanteWert = "";
            this.ComboBoxWareneinkaufskonto.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxWareneinkaufskonto.TabIndex = 39;
            // 
            // TextBoxVerkaufspreis
            // 
            this.TextBoxVerkaufspreis.AllowNegativeNumbers = true;
            this.TextBoxVerkaufspreis.Decimal = 2;
            this.TextBoxVerkaufspreis.Location = new System.Drawing.Point(192, 96);
            this.TextBoxVerkaufspreis.Name = "TextBoxVerkaufspreis";
            this.TextBoxVerkaufspreis.Size = new System.Drawing.Size(100, 20);
            this.TextBoxVerkaufspreis.TabIndex = 33;
            this.TextBoxVerkaufspreis.Text = "0,00";
            this.TextBoxVerkaufspreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVerkaufspreis.Value = 0D;
            // 
            // LabelVerkaufspreisdatum
            // 
            this.LabelVerkaufspreisdatum.Location = new System.Drawing.Point(397, 96);
            this.LabelVerkaufspreisdatum.Name = "LabelVerkaufspreisdatum";
            this.LabelVerkaufspreisdatum.Size = new System.Drawing.Size(152, 21);
            this.LabelVerkaufspreisdatum.TabIndex = 31;
            this.LabelVerkaufspreisdatum.Text = "Datum";
            this.LabelVerkaufspreisdatum.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TextBoxVerrechnungsmenge
            // 
            this.TextBoxVerrechnungsmenge.AllowNegativeNumbers = false;
            this.TextBoxVerrechnungsmenge.Decimal = 0;
            this.TextBoxVerrechnungsmenge.Location = new System.Drawing.Point(192, 144);
            this.TextBoxVerrechnungsmenge.Name = "TextBoxVerrechnungsmenge";
            this.TextBoxVerrechnungsmenge.Size = new System.Drawing.Size(100, 20);
            this.TextBoxVerrechnungsmenge.TabIndex = 35;
            this.TextBoxVerrechnungsmenge.Text = "0";
            this.TextBoxVerrechnungsmenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVerrechnungsmenge.Value = 0D;
            // 
            // LabelWährung
            // 
            this.LabelWährung.Location = new System.Drawing.Point(16, 240);
            this.LabelWährung.Name = "LabelWährung";
            this.LabelWährung.Size = new System.Drawing.Size(168, 21);
            this.LabelWährung.TabIndex = 20;
            this.LabelWährung.Text = "Währung";
            // 
            // LabelPreiscode
            // 
            this.LabelPreiscode.Location = new System.Drawing.Point(16, 120);
            this.LabelPreiscode.Name = "LabelPreiscode";
            this.LabelPreiscode.Size = new System.Drawing.Size(168, 21);
            this.LabelPreiscode.TabIndex = 21;
            this.LabelPreiscode.Text = "Preiseinheit";
            // 
            // ComboBoxWährung
            // 
            this.ComboBoxWährung.DefaultValue = null;
            this.ComboBoxWährung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWährung.Konstanten = null;
            this.ComboBoxWährung.Location = new System.Drawing.Point(192, 240);
            this.ComboBoxWährung.Name = "ComboBoxWährung";
            this.ComboBoxWährung.SelectedKonstante = null;
            this.ComboBoxWährung.SelectedKonstanteNummer = -1;
            this.ComboBoxWährung.SelectedKonstanteWert = "";
            this.ComboBoxWährung.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxWährung.TabIndex = 40;
            // 
            // ComboBoxPreiscode
            // 
            this.ComboBoxPreiscode.DefaultValue = null;
            this.ComboBoxPreiscode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreiscode.Konstanten = null;
            this.ComboBoxPreiscode.Location = new System.Drawing.Point(192, 120);
            this.ComboBoxPreiscode.Name = "ComboBoxPreiscode";
            this.ComboBoxPreiscode.SelectedKonstante = null;
            this.ComboBoxPreiscode.SelectedKonstanteNummer = -1;
            this.ComboBoxPreiscode.SelectedKonstanteWert = "";
            this.ComboBoxPreiscode.Size = new System.Drawing.Size(360, 21);
            this.ComboBoxPreiscode.TabIndex = 34;
            this.ComboBoxPreiscode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPreiscode_SelectedIndexChanged);
            // 
            // LabelInternetartikel
            // 
            this.LabelInternetartikel.Location = new System.Drawing.Point(16, 288);
            this.LabelInternetartikel.Name = "LabelInternetartikel";
            this.LabelInternetartikel.Size = new System.Drawing.Size(168, 21);
            this.LabelInternetartikel.TabIndex = 21;
            this.LabelInternetartikel.Text = "Internetartikel";
            // 
            // LabelEinzelstückverwaltung
            // 
            this.LabelEinzelstückverwaltung.Location = new System.Drawing.Point(16, 312);
            this.LabelEinzelstückverwaltung.Name = "LabelEinzelstückverwaltung";
            this.LabelEinzelstückverwaltung.Size = new System.Drawing.Size(168, 21);
            this.LabelEinzelstückverwaltung.TabIndex = 21;
            this.LabelEinzelstückverwaltung.Text = "Einzelstückverwaltung";
            // 
            // YesNoControlEinzelstückverwaltung
            // 
            this.YesNoControlEinzelstückverwaltung.Auswahl1 = "&Ja";
            this.YesNoControlEinzelstückverwaltung.Auswahl2 = "&Nein";
            this.YesNoControlEinzelstückverwaltung.AutoScroll = true;
            this.YesNoControlEinzelstückverwaltung.Location = new System.Drawing.Point(192, 312);
            this.YesNoControlEinzelstückverwaltung.Name = "YesNoControlEinzelstückverwaltung";
            this.YesNoControlEinzelstückverwaltung.Size = new System.Drawing.Size(224, 24);
            this.YesNoControlEinzelstückverwaltung.TabIndex = 41;
            this.YesNoControlEinzelstückverwaltung.Value = true;
            // 
            // ArtikeldatenControl
            // 
            this.Controls.Add(this.Panel);
            this.Name = "ArtikeldatenControl";
            this.Size = new System.Drawing.Size(747, 344);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public override void InitViewLists()
		{
			// In design mode there is no owner or company data, so the lists are not filled.
			if (this.DesignMode) return;
			
			FirmenDaten _FirmenDaten = _ArtikelControl._FirmenDaten;
			// The company data is cast to FirmenStammdaten to reach its constant tables; the cast
			// throws if the owner holds a different FirmenDaten type.
			Konstanten Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten;

			// Each combo box gets the constant table that matches the article property it is bound
			// to in BindToData.
			ComboBoxErlöskonto.Konstanten				= Konstanten.Erlöskonto;
			ComboBoxWarengruppe.Konstanten				= Konstanten.Warengruppen;
			ComboBoxVerrechnungsmengeEinheit.Konstanten	= Konstanten.Mengeneinheit;
			ComboBoxWareneinkaufskonto.Konstanten		= Konstanten.Wareneinkaufskonto;
			ComboBoxUmsatzsteuer.Konstanten				= Konstanten.Umsatzsteuerschlüssel;
			ComboBoxPreiscode.Konstanten				= Konstanten.Preiscode;
			ComboBoxWährung.Konstanten					= Konstanten.Währung;
			ComboBoxStatistik.Konstanten				= Konstanten.Statistik;
			ComboBoxZusatztext.Textbausteine			= ((FirmenStammdaten)_FirmenDaten).Textbausteine;
		}

		public override bool BindToData()
		{
			// Nothing is bound for a missing owner or an empty article, and false tells the caller
			// that no binding took place.
			if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return false;
			ArtikelItem _ArtikelItem = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
			// An article without a database number is not bound either, which matches UpdateView
			// disabling the panel in that case.
			if (_ArtikelItem.ArtikelnummerDB == "") return false;

			// Each binding links a control property to an ArtikelItem property by name, so these
			// strings must match ArtikelItem's property names exactly.
			ComboBoxWarengruppe.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Warengruppe");
			ComboBoxZusatztext.DataBindings.Add("SelectedTextbaustein", _ArtikelItem, "Text");
			TextBoxNachkommastellen.DataBindings.Add("Value", _ArtikelItem, "Nachkommastellen");
			YesNoControlRabatt.DataBindings.Add("Value", _ArtikelItem, "Rabatt");
			YesNoInternetartikel.DataBindings.Add("Value", _ArtikelItem, "Internetartikel");
			// The single-item flag is bound only when the company configuration enables it;
			// otherwise the control keeps its designer value and UpdateView hides it.
			if (((FirmenStammdaten)_ArtikelControl._FirmenDaten).Konfigurationen.Einzelstückverwaltung.Value) YesNoControlEinzelstückverwaltung.DataBindings.Add("Value", _ArtikelItem, "EinzelstückVerwaltung");
			TextBoxVerkaufspreis.DataBindings.Add("Value", _ArtikelItem, "Verkaufspreis");
			// Decimal places are set before the binding so that the bound quantity appears with
			// the company's precision.
			TextBoxVerrechnungsmenge.Decimal = ((FirmenStammdaten)_ArtikelControl._FirmenDaten).VerrechnungsmengeNachkommastellen;
			TextBoxVerrechnungsmenge.DataBindings.Add("Value", _ArtikelItem, "Verrechnungsmenge");
			TextBoxBiersteuer.DataBindings.Add("Value", _ArtikelItem, "Biersteuer");
			ComboBoxVerrechnungsmengeEinheit.DataBindings.Add("SelectedKonstante", _ArtikelItem, "VerrechnungsmengeEinheit");
			ComboBoxUmsatzsteuer.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Umsatzsteuerschlüssel");
			ComboBoxErlöskonto.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Erlöskonto");
			ComboBoxWareneinkaufskonto.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Wareneinkaufskonto");
			ComboBoxWährung.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Währung");
			ComboBoxPreiscode.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Preiscode");
			ComboBoxStatistik.DataBindings.Add("SelectedKonstante", _ArtikelItem, "Statistik");
			TextBoxLiterMenge.DataBindings.Add("Value", _ArtikelItem, "Litermenge");
			return true;
		}

		public override void UpdateView()
		{
            // The beer tax, statistics and litre fields appear only when the format project switch
            // contains "GETRÄNKE" (a case-sensitive substring test); with no owner they stay
            // hidden.
            bool isGetraenke = _ArtikelControl != null && ((FirmenStammdaten)_ArtikelControl._FirmenDaten).Projektschalter(ProjektschalterID.Format).IndexOf("GETRÄNKE") != -1;
            LabelBiersteuer.Visible = isGetraenke;
            TextBoxBiersteuer.Visible = isGetraenke;
            LabeLStatistik.Visible = isGetraenke;
            ComboBoxStatistik.Visible = isGetraenke;
            LabelEntsprichtLiter.Visible = isGetraenke;
            TextBoxLiterMenge.Visible = isGetraenke;

			if (_ArtikelControl == null) {
				Panel.Enabled = false;
			}
			else {
				ArtikelItem _ArtikelItem = (ArtikelItem)_ArtikelControl._AktuellerArtikel;

				// The panel is editable only for an article that has a database number.
				Panel.Enabled = !(_ArtikelItem == null) && !(_ArtikelItem.ArtikelnummerDB == "");

				// For an empty article the fields keep their previous contents, and layout is
				// never suspended, so no ResumeLayout is needed.
				if (_ArtikelControl._AktuellerArtikel.Empty) return;

				SuspendLayout();

				// Short date of the current culture, or an empty string for an article without a
				// database number.
				LabelVerkaufspreisdatum.Text						= (_ArtikelItem != null && _ArtikelItem.ArtikelnummerDB != "") ? _ArtikelItem.Verkaufspreisdatum.ToShortDateString() : "";
			   
				// BN_Verkaufspreis chooses between the gross and net caption.
				if (_ArtikelItem != null && _ArtikelItem.ArtikelnummerDB != "")	LabelVerkaufspreis.Text	= ((_ArtikelItem.BN_Verkaufspreis) ? "Verkaufspreis brutto" : "Verkaufspreis netto");
				else															LabelVerkaufspreis.Text	= "Verkaufspreis netto";

                // Stock is rounded to the article's decimal places and followed by the unit name;
                // for example, 12.3456 with 2 places and unit "kg" gives "12.35 kg", using the
                // culture's decimal separator.
                LabelBestandWert.Text = (_ArtikelItem != null && _ArtikelItem.ArtikelnummerDB != "") ? System.Math.Round(_ArtikelControl._AktuellerArtikel.Bestand, _ArtikelItem.Nachkommastellen).ToString() + " " + _ArtikelItem.VerrechnungsmengeEinheit.Bezeichnung : "";

                // The single-item row is shown only if the company configuration enables it, just
                // as BindToData binds it only then.
                bool relevant = ((FirmenStammdaten)_ArtikelControl._FirmenDaten).Konfigurationen.Einzelstückverwaltung.Value;
				LabelEinzelstückverwaltung.Visible = relevant;
				YesNoControlEinzelstückverwaltung.Visible = relevant;

				// With no database number every editor is cleared, so nothing from a previously
				// shown article stays visible.
				if (_ArtikelItem == null || _ArtikelItem.ArtikelnummerDB == "") {
					ComboBoxZusatztext.SelectedTextbaustein		= null;
					ComboBoxWarengruppe.SelectedIndex			= -1;
					TextBoxNachkommastellen.Text				= "";
					YesNoControlRabatt.Value					= false;
					YesNoInternetartikel.Value					= false;
					TextBoxVerkaufspreis.Text					= "";
					TextBoxVerrechnungsmenge.Text				= "";
					ComboBoxVerrechnungsmengeEinheit.SelectedIndex = -1;
					ComboBoxUmsatzsteuer.SelectedIndex			= -1;
					ComboBoxErlöskonto.SelectedIndex			= -1;
					ComboBoxWareneinkaufskonto.SelectedIndex	= -1;
					ComboBoxWährung.SelectedIndex				= -1;
					ComboBoxPreiscode.SelectedIndex				= -1;
					LabelVerkaufspreisdatum.Text				= "";
					ComboBoxStatistik.SelectedIndex				= -1;
					TextBoxLiterMenge.Text						= "";
				}

				// Pairs with the SuspendLayout above; both calls run only after the empty-article
				// check has passed.
				ResumeLayout();
			}
		}

		private void ComboBoxPreiscode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only price code number 3 has an effect: it switches the discount flag to no. Codes
			// 1, 2 and any other number leave the flag unchanged.
			switch (ComboBoxPreiscode.SelectedKonstanteNummer) {
				case 1:							break;
				case 2:							break;
				case 3:	YesNoControlRabatt.Value = false; break;
			}
		}

		private void BestandDetail_Click(object sender, System.EventArgs e)
		{
			// Without a current article, or with an empty one, no dialog opens.
			if(_ArtikelControl._AktuellerArtikel == null) return;
			if(_ArtikelControl._AktuellerArtikel.Empty) return;
			
			// Stock quantities are loaded for the current article's ID from the company's master
			// data.
			DAL.Lagerbuchhaltung.LagermengenViewList MengenList = new DAL.Lagerbuchhaltung.LagermengenViewList((FirmenStammdaten)_ArtikelControl._FirmenDaten, _ArtikelControl._AktuellerArtikel.ID.ToString(), false);

			BestandDetailSelectDialog SelectForm    = new BestandDetailSelectDialog();
			SelectForm.LagermengenViewList			= MengenList;
			// The dialog opens with its first row selected.
			SelectForm.SelectedRow					= 0;

			try {
			// Nothing follows the dialog: any exception from ShowDialog is swallowed, and an OK
			// result leads to no further action.
			if (SelectForm.ShowDialog() != DialogResult.OK) return;
			} catch {}
		}
    }
}
