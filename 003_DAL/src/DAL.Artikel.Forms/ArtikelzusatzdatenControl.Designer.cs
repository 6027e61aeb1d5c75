using System;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Artikel.Forms
{
    public class ArtikelzusatzdatenControl : DAL.Common.Forms.ControlBase
    {
        private Teslab.AutoScalePanel.AutoScalePanel Panel;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxLager;
        private DAL.Common.Forms.PreisTextBox TextBoxGarantiepreis;
        private DAL.Common.Forms.PreisTextBox TextBoxVollkosten;
        private DAL.Common.Forms.PreisTextBox TextBoxVarKosten;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxKalkzeit;
        private System.Windows.Forms.Label LabelGarantiepreis;
        private System.Windows.Forms.Label LabelEinstandspreis;
        private System.Windows.Forms.TextBox TextBoxTarifNr;
        private System.Windows.Forms.Label LabelVollkosten;
        private System.Windows.Forms.Label LabelVariableKosten;
        private System.Windows.Forms.Label LabelKalkulationszeit;
        private System.Windows.Forms.Label LabelTarifnummer;
        private System.Windows.Forms.TextBox TextBoxEANNr;
        private System.Windows.Forms.Label LabelEANNummer;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxBestryth;
        private System.Windows.Forms.Label LabelBestellrythmus;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxGewicht;
        private System.Windows.Forms.Label LabelGewicht;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxMaxBestand;
        private System.Windows.Forms.Label LabelHöchstbestand;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxMinBestand;
        private System.Windows.Forms.Label Mindestbestand;
        private System.Windows.Forms.TextBox TextBoxLagerplatz;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label LabelLager;
        private System.Windows.Forms.Label LabelArtikelmengenEinheit;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxVerpackungsmenge;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label LabelVerpackungseinheit;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVerpackungseinheit;
        private DAL.Common.Forms.PreisTextBox TextBoxEinstandspreis;
        private System.Windows.Forms.Label LabelWährung;
        private System.Windows.Forms.Label LabelNettopreis;
        private DAL.Common.Forms.PreisTextBox TextBoxNettopreis;
        private System.Windows.Forms.Label LabelBatchnummer;
        private TextBoxArtikelbatchnummer textBoxArtikelbatchnummer1;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxGewichtmengeneinheit;
        private System.Windows.Forms.Label LabelGewichtTrenner;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxGewichteinheit;

        private ArtikelControl _ArtikelControl = null;

        public ArtikelzusatzdatenControl()
        {
            InitializeComponent();
        }

        public ArtikelzusatzdatenControl(ArtikelControl _ArtikelControl)
        {
            this._ArtikelControl = _ArtikelControl;
            base.MergeMenu(_ArtikelControl);
            InitializeComponent();
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designeruntersttzung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.ComboBoxGewichtmengeneinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.LabelGewichtTrenner = new System.Windows.Forms.Label();
            this.ComboBoxGewichteinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.textBoxArtikelbatchnummer1 = new DAL.Artikel.Forms.TextBoxArtikelbatchnummer();
            this.LabelBatchnummer = new System.Windows.Forms.Label();
            this.ComboBoxLager = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxGarantiepreis = new DAL.Common.Forms.PreisTextBox();
            this.TextBoxVollkosten = new DAL.Common.Forms.PreisTextBox();
            this.TextBoxVarKosten = new DAL.Common.Forms.PreisTextBox();
            this.TextBoxKalkzeit = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelGarantiepreis = new System.Windows.Forms.Label();
            this.LabelEinstandspreis = new System.Windows.Forms.Label();
            this.TextBoxTarifNr = new System.Windows.Forms.TextBox();
            this.LabelVollkosten = new System.Windows.Forms.Label();
            this.LabelVariableKosten = new System.Windows.Forms.Label();
            this.LabelKalkulationszeit = new System.Windows.Forms.Label();
            this.LabelTarifnummer = new System.Windows.Forms.Label();
            this.TextBoxEANNr = new System.Windows.Forms.TextBox();
            this.LabelEANNummer = new System.Windows.Forms.Label();
            this.TextBoxBestryth = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelBestellrythmus = new System.Windows.Forms.Label();
            this.TextBoxGewicht = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelGewicht = new System.Windows.Forms.Label();
            this.TextBoxMaxBestand = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelHöchstbestand = new System.Windows.Forms.Label();
            this.TextBoxMinBestand = new Teslab.DoubleTextBox.DoubleTextBox();
            this.Mindestbestand = new System.Windows.Forms.Label();
            this.TextBoxLagerplatz = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.LabelLager = new System.Windows.Forms.Label();
            this.LabelArtikelmengenEinheit = new System.Windows.Forms.Label();
            this.TextBoxVerpackungsmenge = new Teslab.DoubleTextBox.DoubleTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.LabelVerpackungseinheit = new System.Windows.Forms.Label();
            this.ComboBoxVerpackungseinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxEinstandspreis = new DAL.Common.Forms.PreisTextBox();
            this.LabelWährung = new System.Windows.Forms.Label();
            this.LabelNettopreis = new System.Windows.Forms.Label();
            this.TextBoxNettopreis = new DAL.Common.Forms.PreisTextBox();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.ComboBoxGewichtmengeneinheit);
            this.Panel.Controls.Add(this.LabelGewichtTrenner);
            this.Panel.Controls.Add(this.ComboBoxGewichteinheit);
            this.Panel.Controls.Add(this.textBoxArtikelbatchnummer1);
            this.Panel.Controls.Add(this.LabelBatchnummer);
            this.Panel.Controls.Add(this.ComboBoxLager);
            this.Panel.Controls.Add(this.TextBoxGarantiepreis);
            this.Panel.Controls.Add(this.TextBoxVollkosten);
            this.Panel.Controls.Add(this.TextBoxVarKosten);
            this.Panel.Controls.Add(this.TextBoxKalkzeit);
            this.Panel.Controls.Add(this.LabelGarantiepreis);
            this.Panel.Controls.Add(this.LabelEinstandspreis);
            this.Panel.Controls.Add(this.TextBoxTarifNr);
            this.Panel.Controls.Add(this.LabelVollkosten);
            this.Panel.Controls.Add(this.LabelVariableKosten);
            this.Panel.Controls.Add(this.LabelKalkulationszeit);
            this.Panel.Controls.Add(this.LabelTarifnummer);
            this.Panel.Controls.Add(this.TextBoxEANNr);
            this.Panel.Controls.Add(this.LabelEANNummer);
            this.Panel.Controls.Add(this.TextBoxBestryth);
            this.Panel.Controls.Add(this.LabelBestellrythmus);
            this.Panel.Controls.Add(this.TextBoxGewicht);
            this.Panel.Controls.Add(this.LabelGewicht);
            this.Panel.Controls.Add(this.TextBoxMaxBestand);
            this.Panel.Controls.Add(this.LabelHöchstbestand);
            this.Panel.Controls.Add(this.TextBoxMinBestand);
            this.Panel.Controls.Add(this.Mindestbestand);
            this.Panel.Controls.Add(this.TextBoxLagerplatz);
            this.Panel.Controls.Add(this.label11);
            this.Panel.Controls.Add(this.LabelLager);
            this.Panel.Controls.Add(this.LabelArtikelmengenEinheit);
            this.Panel.Controls.Add(this.TextBoxVerpackungsmenge);
            this.Panel.Controls.Add(this.label8);
            this.Panel.Controls.Add(this.LabelVerpackungseinheit);
            this.Panel.Controls.Add(this.ComboBoxVerpackungseinheit);
            this.Panel.Controls.Add(this.TextBoxEinstandspreis);
            this.Panel.Controls.Add(this.LabelWährung);
            this.Panel.Controls.Add(this.LabelNettopreis);
            this.Panel.Controls.Add(this.TextBoxNettopreis);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(731, 363);
            this.Panel.TabIndex = 0;
            // 
            // ComboBoxGewichtmengeneinheit
            // 
            this.ComboBoxGewichtmengeneinheit.DefaultValue = null;
            this.ComboBoxGewichtmengeneinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxGewichtmengeneinheit.Konstanten = null;
            this.ComboBoxGewichtmengeneinheit.Location = new System.Drawing.Point(388, 80);
            this.ComboBoxGewichtmengeneinheit.Name = "ComboBoxGewichtmengeneinheit";
            this.ComboBoxGewichtmengeneinheit.SelectedKonstante = null;
            this.ComboBoxGewichtmengeneinheit.SelectedKonstanteNummer = -1;
            this.ComboBoxGewichtmengeneinheit.SelectedKonstanteWert = "";
            this.ComboBoxGewichtmengeneinheit.Size = new System.Drawing.Size(112, 21);
            this.ComboBoxGewichtmengeneinheit.TabIndex = 72;
            // 
            // LabelGewichtTrenner
            // 
            this.LabelGewichtTrenner.Location = new System.Drawing.Point(366, 80);
            this.LabelGewichtTrenner.Name = "LabelGewichtTrenner";
            this.LabelGewichtTrenner.Size = new System.Drawing.Size(16, 20);
            this.LabelGewichtTrenner.TabIndex = 94;
            this.LabelGewichtTrenner.Text = "/";
            this.LabelGewichtTrenner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxGewichteinheit
            // 
            this.ComboBoxGewichteinheit.DefaultValue = null;
            this.ComboBoxGewichteinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxGewichteinheit.Konstanten = null;
            this.ComboBoxGewichteinheit.Location = new System.Drawing.Point(248, 80);
            this.ComboBoxGewichteinheit.Name = "ComboBoxGewichteinheit";
            this.ComboBoxGewichteinheit.SelectedKonstante = null;
            this.ComboBoxGewichteinheit.SelectedKonstanteNummer = -1;
            this.ComboBoxGewichteinheit.SelectedKonstanteWert = "";
            this.ComboBoxGewichteinheit.Size = new System.Drawing.Size(112, 21);
            this.ComboBoxGewichteinheit.TabIndex = 71;
            // 
            // textBoxArtikelbatchnummer1
            // 
            this.textBoxArtikelbatchnummer1.ArtikelBatchnummerItemView = null;
            this.textBoxArtikelbatchnummer1.DefaultValue = null;
            this.textBoxArtikelbatchnummer1.Location = new System.Drawing.Point(157, 184);
            this.textBoxArtikelbatchnummer1.MaxLength = 9;
            this.textBoxArtikelbatchnummer1.Name = "textBoxArtikelbatchnummer1";
            this.textBoxArtikelbatchnummer1.SearchColumn = ArtikelBatchnummerViewListSortColumns.BatchnummerView;
            this.textBoxArtikelbatchnummer1.Size = new System.Drawing.Size(85, 20);
            this.textBoxArtikelbatchnummer1.TabIndex = 79;
            this.textBoxArtikelbatchnummer1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelBatchnummer
            // 
            this.LabelBatchnummer.Location = new System.Drawing.Point(16, 184);
            this.LabelBatchnummer.Name = "LabelBatchnummer";
            this.LabelBatchnummer.Size = new System.Drawing.Size(136, 20);
            this.LabelBatchnummer.TabIndex = 92;
            this.LabelBatchnummer.Text = "Batchnummer";
            this.LabelBatchnummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxLager
            // 
            this.ComboBoxLager.DefaultValue = null;
            this.ComboBoxLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxLager.Konstanten = null;
            this.ComboBoxLager.Location = new System.Drawing.Point(157, 27);
            this.ComboBoxLager.Name = "ComboBoxLager";
            this.ComboBoxLager.SelectedKonstante = null;
            this.ComboBoxLager.SelectedKonstanteNummer = -1;
            this.ComboBoxLager.SelectedKonstanteWert = "";
            this.ComboBoxLager.Size = new System.Drawing.Size(282, 21);
            this.ComboBoxLager.TabIndex = 64;
            // 
            // TextBoxGarantiepreis
            // 
            this.TextBoxGarantiepreis.AllowNegativeNumbers = false;
            this.TextBoxGarantiepreis.Decimal = 2;
            this.TextBoxGarantiepreis.Location = new System.Drawing.Point(157, 314);
            this.TextBoxGarantiepreis.Name = "TextBoxGarantiepreis";
            this.TextBoxGarantiepreis.Size = new System.Drawing.Size(85, 20);
            this.TextBoxGarantiepreis.TabIndex = 84;
            this.TextBoxGarantiepreis.Text = "0,00";
            this.TextBoxGarantiepreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxGarantiepreis.Value = 0D;
            // 
            // TextBoxVollkosten
            // 
            this.TextBoxVollkosten.AllowNegativeNumbers = false;
            this.TextBoxVollkosten.Decimal = 2;
            this.TextBoxVollkosten.Location = new System.Drawing.Point(157, 262);
            this.TextBoxVollkosten.Name = "TextBoxVollkosten";
            this.TextBoxVollkosten.Size = new System.Drawing.Size(85, 20);
            this.TextBoxVollkosten.TabIndex = 82;
            this.TextBoxVollkosten.Text = "0,00";
            this.TextBoxVollkosten.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVollkosten.Value = 0D;
            // 
            // TextBoxVarKosten
            // 
            this.TextBoxVarKosten.AllowNegativeNumbers = false;
            this.TextBoxVarKosten.Decimal = 2;
            this.TextBoxVarKosten.Location = new System.Drawing.Point(157, 236);
            this.TextBoxVarKosten.Name = "TextBoxVarKosten";
            this.TextBoxVarKosten.Size = new System.Drawing.Size(85, 20);
            this.TextBoxVarKosten.TabIndex = 81;
            this.TextBoxVarKosten.Text = "0,00";
            this.TextBoxVarKosten.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVarKosten.Value = 0D;
            // 
            // TextBoxKalkzeit
            // 
            this.TextBoxKalkzeit.AllowNegativeNumbers = false;
            this.TextBoxKalkzeit.Decimal = 2;
            this.TextBoxKalkzeit.Location = new System.Drawing.Point(157, 210);
            this.TextBoxKalkzeit.Name = "TextBoxKalkzeit";
            this.TextBoxKalkzeit.Size = new System.Drawing.Size(85, 20);
            this.TextBoxKalkzeit.TabIndex = 80;
            this.TextBoxKalkzeit.Text = "0";
            this.TextBoxKalkzeit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxKalkzeit.Value = 0D;
            // 
            // LabelGarantiepreis
            // 
            this.LabelGarantiepreis.Location = new System.Drawing.Point(16, 314);
            this.LabelGarantiepreis.Name = "LabelGarantiepreis";
            this.LabelGarantiepreis.Size = new System.Drawing.Size(136, 20);
            this.LabelGarantiepreis.TabIndex = 91;
            this.LabelGarantiepreis.Text = "Garantiepreis";
            this.LabelGarantiepreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelEinstandspreis
            // 
            this.LabelEinstandspreis.Location = new System.Drawing.Point(16, 288);
            this.LabelEinstandspreis.Name = "LabelEinstandspreis";
            this.LabelEinstandspreis.Size = new System.Drawing.Size(136, 20);
            this.LabelEinstandspreis.TabIndex = 90;
            this.LabelEinstandspreis.Text = "Ø Einstandspreis";
            this.LabelEinstandspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxTarifNr
            // 
            this.TextBoxTarifNr.Location = new System.Drawing.Point(157, 158);
            this.TextBoxTarifNr.Name = "TextBoxTarifNr";
            this.TextBoxTarifNr.Size = new System.Drawing.Size(282, 20);
            this.TextBoxTarifNr.TabIndex = 78;
            // 
            // LabelVollkosten
            // 
            this.LabelVollkosten.Location = new System.Drawing.Point(16, 262);
            this.LabelVollkosten.Name = "LabelVollkosten";
            this.LabelVollkosten.Size = new System.Drawing.Size(136, 20);
            this.LabelVollkosten.TabIndex = 89;
            this.LabelVollkosten.Text = "Vollkosten";
            this.LabelVollkosten.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelVariableKosten
            // 
            this.LabelVariableKosten.Location = new System.Drawing.Point(16, 236);
            this.LabelVariableKosten.Name = "LabelVariableKosten";
            this.LabelVariableKosten.Size = new System.Drawing.Size(136, 20);
            this.LabelVariableKosten.TabIndex = 88;
            this.LabelVariableKosten.Text = "Variable Kosten";
            this.LabelVariableKosten.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelKalkulationszeit
            // 
            this.LabelKalkulationszeit.Location = new System.Drawing.Point(16, 210);
            this.LabelKalkulationszeit.Name = "LabelKalkulationszeit";
            this.LabelKalkulationszeit.Size = new System.Drawing.Size(136, 20);
            this.LabelKalkulationszeit.TabIndex = 87;
            this.LabelKalkulationszeit.Text = "Kalk. Zeit (MM)";
            this.LabelKalkulationszeit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTarifnummer
            // 
            this.LabelTarifnummer.Location = new System.Drawing.Point(16, 158);
            this.LabelTarifnummer.Name = "LabelTarifnummer";
            this.LabelTarifnummer.Size = new System.Drawing.Size(136, 20);
            this.LabelTarifnummer.TabIndex = 86;
            this.LabelTarifnummer.Text = "Tarifnummer";
            this.LabelTarifnummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxEANNr
            // 
            this.TextBoxEANNr.Location = new System.Drawing.Point(157, 132);
            this.TextBoxEANNr.Name = "TextBoxEANNr";
            this.TextBoxEANNr.Size = new System.Drawing.Size(282, 20);
            this.TextBoxEANNr.TabIndex = 77;
            // 
            // LabelEANNummer
            // 
            this.LabelEANNummer.Location = new System.Drawing.Point(16, 132);
            this.LabelEANNummer.Name = "LabelEANNummer";
            this.LabelEANNummer.Size = new System.Drawing.Size(136, 20);
            this.LabelEANNummer.TabIndex = 85;
            this.LabelEANNummer.Text = "EAN-Nummer";
            this.LabelEANNummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxBestryth
            // 
            this.TextBoxBestryth.AllowNegativeNumbers = false;
            this.TextBoxBestryth.Decimal = 0;
            this.TextBoxBestryth.Location = new System.Drawing.Point(157, 106);
            this.TextBoxBestryth.Name = "TextBoxBestryth";
            this.TextBoxBestryth.Size = new System.Drawing.Size(85, 20);
            this.TextBoxBestryth.TabIndex = 76;
            this.TextBoxBestryth.Text = "0";
            this.TextBoxBestryth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBestryth.Value = 0D;
            // 
            // LabelBestellrythmus
            // 
            this.LabelBestellrythmus.Location = new System.Drawing.Point(16, 106);
            this.LabelBestellrythmus.Name = "LabelBestellrythmus";
            this.LabelBestellrythmus.Size = new System.Drawing.Size(136, 20);
            this.LabelBestellrythmus.TabIndex = 84;
            this.LabelBestellrythmus.Text = "Bestellryhythmus";
            this.LabelBestellrythmus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxGewicht
            // 
            this.TextBoxGewicht.AllowNegativeNumbers = false;
            this.TextBoxGewicht.Decimal = 2;
            this.TextBoxGewicht.Location = new System.Drawing.Point(157, 80);
            this.TextBoxGewicht.Name = "TextBoxGewicht";
            this.TextBoxGewicht.Size = new System.Drawing.Size(85, 20);
            this.TextBoxGewicht.TabIndex = 70;
            this.TextBoxGewicht.Text = "0";
            this.TextBoxGewicht.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxGewicht.Value = 0D;
            // 
            // LabelGewicht
            // 
            this.LabelGewicht.Location = new System.Drawing.Point(16, 80);
            this.LabelGewicht.Name = "LabelGewicht";
            this.LabelGewicht.Size = new System.Drawing.Size(136, 20);
            this.LabelGewicht.TabIndex = 83;
            this.LabelGewicht.Text = "Gewicht";
            this.LabelGewicht.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxMaxBestand
            // 
            this.TextBoxMaxBestand.AllowNegativeNumbers = false;
            this.TextBoxMaxBestand.Decimal = 0;
            this.TextBoxMaxBestand.Location = new System.Drawing.Point(369, 54);
            this.TextBoxMaxBestand.Name = "TextBoxMaxBestand";
            this.TextBoxMaxBestand.Size = new System.Drawing.Size(70, 20);
            this.TextBoxMaxBestand.TabIndex = 67;
            this.TextBoxMaxBestand.Text = "0";
            this.TextBoxMaxBestand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxMaxBestand.Value = 0D;
            // 
            // LabelHöchstbestand
            // 
            this.LabelHöchstbestand.Location = new System.Drawing.Point(256, 54);
            this.LabelHöchstbestand.Name = "LabelHöchstbestand";
            this.LabelHöchstbestand.Size = new System.Drawing.Size(104, 20);
            this.LabelHöchstbestand.TabIndex = 82;
            this.LabelHöchstbestand.Text = "Höchstbestand";
            this.LabelHöchstbestand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxMinBestand
            // 
            this.TextBoxMinBestand.AllowNegativeNumbers = false;
            this.TextBoxMinBestand.Decimal = 0;
            this.TextBoxMinBestand.Location = new System.Drawing.Point(157, 54);
            this.TextBoxMinBestand.Name = "TextBoxMinBestand";
            this.TextBoxMinBestand.Size = new System.Drawing.Size(85, 20);
            this.TextBoxMinBestand.TabIndex = 66;
            this.TextBoxMinBestand.Text = "0";
            this.TextBoxMinBestand.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxMinBestand.Value = 0D;
            // 
            // Mindestbestand
            // 
            this.Mindestbestand.Location = new System.Drawing.Point(16, 54);
            this.Mindestbestand.Name = "Mindestbestand";
            this.Mindestbestand.Size = new System.Drawing.Size(136, 20);
            this.Mindestbestand.TabIndex = 81;
            this.Mindestbestand.Text = "Mindestbestand";
            this.Mindestbestand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxLagerplatz
            // 
            this.TextBoxLagerplatz.Location = new System.Drawing.Point(573, 27);
            this.TextBoxLagerplatz.Name = "TextBoxLagerplatz";
            this.TextBoxLagerplatz.Size = new System.Drawing.Size(152, 20);
            this.TextBoxLagerplatz.TabIndex = 65;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(485, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(88, 20);
            this.label11.TabIndex = 80;
            this.label11.Text = "Lagerplatz";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelLager
            // 
            this.LabelLager.Location = new System.Drawing.Point(16, 27);
            this.LabelLager.Name = "LabelLager";
            this.LabelLager.Size = new System.Drawing.Size(136, 20);
            this.LabelLager.TabIndex = 79;
            this.LabelLager.Text = "Lager";
            this.LabelLager.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelArtikelmengenEinheit
            // 
            this.LabelArtikelmengenEinheit.Location = new System.Drawing.Point(485, 0);
            this.LabelArtikelmengenEinheit.Name = "LabelArtikelmengenEinheit";
            this.LabelArtikelmengenEinheit.Size = new System.Drawing.Size(115, 20);
            this.LabelArtikelmengenEinheit.TabIndex = 78;
            this.LabelArtikelmengenEinheit.Text = "Mengeneinheit";
            this.LabelArtikelmengenEinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxVerpackungsmenge
            // 
            this.TextBoxVerpackungsmenge.AllowNegativeNumbers = false;
            this.TextBoxVerpackungsmenge.Decimal = 0;
            this.TextBoxVerpackungsmenge.Location = new System.Drawing.Point(369, 0);
            this.TextBoxVerpackungsmenge.Name = "TextBoxVerpackungsmenge";
            this.TextBoxVerpackungsmenge.Size = new System.Drawing.Size(70, 20);
            this.TextBoxVerpackungsmenge.TabIndex = 63;
            this.TextBoxVerpackungsmenge.Text = "0";
            this.TextBoxVerpackungsmenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVerpackungsmenge.Value = 0D;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(280, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 20);
            this.label8.TabIndex = 77;
            this.label8.Text = "à Menge";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelVerpackungseinheit
            // 
            this.LabelVerpackungseinheit.Location = new System.Drawing.Point(16, 0);
            this.LabelVerpackungseinheit.Name = "LabelVerpackungseinheit";
            this.LabelVerpackungseinheit.Size = new System.Drawing.Size(136, 20);
            this.LabelVerpackungseinheit.TabIndex = 76;
            this.LabelVerpackungseinheit.Text = "VP-Einheit";
            this.LabelVerpackungseinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxVerpackungseinheit
            // 
            this.ComboBoxVerpackungseinheit.DefaultValue = null;
            this.ComboBoxVerpackungseinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerpackungseinheit.Konstanten = null;
            this.ComboBoxVerpackungseinheit.Location = new System.Drawing.Point(157, 0);
            this.ComboBoxVerpackungseinheit.Name = "ComboBoxVerpackungseinheit";
            this.ComboBoxVerpackungseinheit.SelectedKonstante = null;
            this.ComboBoxVerpackungseinheit.SelectedKonstanteNummer = -1;
            this.ComboBoxVerpackungseinheit.SelectedKonstanteWert = "";
            this.ComboBoxVerpackungseinheit.Size = new System.Drawing.Size(112, 21);
            this.ComboBoxVerpackungseinheit.TabIndex = 62;
            // 
            // TextBoxEinstandspreis
            // 
            this.TextBoxEinstandspreis.AllowNegativeNumbers = true;
            this.TextBoxEinstandspreis.Decimal = 2;
            this.TextBoxEinstandspreis.Location = new System.Drawing.Point(157, 288);
            this.TextBoxEinstandspreis.Name = "TextBoxEinstandspreis";
            this.TextBoxEinstandspreis.Size = new System.Drawing.Size(85, 20);
            this.TextBoxEinstandspreis.TabIndex = 83;
            this.TextBoxEinstandspreis.Text = "0,00";
            this.TextBoxEinstandspreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxEinstandspreis.Value = 0D;
            this.TextBoxEinstandspreis.TextChanged += new System.EventHandler(this.TextBoxEinstandspreis_TextChanged);
            // 
            // LabelWährung
            // 
            this.LabelWährung.Location = new System.Drawing.Point(253, 288);
            this.LabelWährung.Name = "LabelWährung";
            this.LabelWährung.Size = new System.Drawing.Size(129, 20);
            this.LabelWährung.TabIndex = 77;
            this.LabelWährung.Text = "€";
            this.LabelWährung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelNettopreis
            // 
            this.LabelNettopreis.Location = new System.Drawing.Point(16, 340);
            this.LabelNettopreis.Name = "LabelNettopreis";
            this.LabelNettopreis.Size = new System.Drawing.Size(136, 20);
            this.LabelNettopreis.TabIndex = 91;
            this.LabelNettopreis.Text = "Nettopreis";
            this.LabelNettopreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxNettopreis
            // 
            this.TextBoxNettopreis.AllowNegativeNumbers = false;
            this.TextBoxNettopreis.Decimal = 2;
            this.TextBoxNettopreis.Location = new System.Drawing.Point(157, 340);
            this.TextBoxNettopreis.Name = "TextBoxNettopreis";
            this.TextBoxNettopreis.Size = new System.Drawing.Size(85, 20);
            this.TextBoxNettopreis.TabIndex = 85;
            this.TextBoxNettopreis.Text = "0,00";
            this.TextBoxNettopreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxNettopreis.Value = 0D;
            // 
            // ArtikelzusatzdatenControl
            // 
            this.Controls.Add(this.Panel);
            this.Name = "ArtikelzusatzdatenControl";
            this.Size = new System.Drawing.Size(731, 363);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public override void InitViewLists()
        {
            if (DesignMode) return;
            
            FirmenDaten _FirmenDaten = _ArtikelControl._FirmenDaten;
            Konstanten konstanten = _FirmenDaten.Konstanten;
            ComboBoxVerpackungseinheit.Konstanten = konstanten.Mengeneinheit;
            ComboBoxGewichteinheit.Konstanten = konstanten.Mengeneinheit;
            ComboBoxGewichtmengeneinheit.Konstanten = konstanten.Mengeneinheit;
            ComboBoxLager.Konstanten = konstanten.Lagernummer;
        }
        /// <returns>True, wenn ein Update der Ansicht ausgeführt werden soll.</returns>
        public override bool BindToData()
        {
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return false;

            ArtikelItem _AktuellerArtikelItem = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
            ArtikelzusatzdatenItem _AktuellerArtikelzusatzdatenItem = _ArtikelControl._AktuellerArtikel.Artikelzusatzdaten;
            ArtikelBatchnummerViewList _ArtikelBatchnummerViewList = _ArtikelControl._AktuellerArtikel.Artikelbatchnummern;
            
            System.Diagnostics.Debug.Assert(_AktuellerArtikelItem != null);
            System.Diagnostics.Debug.Assert(_AktuellerArtikelzusatzdatenItem != null);
            System.Diagnostics.Debug.Assert(_ArtikelBatchnummerViewList != null);

            LabelArtikelmengenEinheit.Text = 
                _AktuellerArtikelItem != null && _AktuellerArtikelItem.ArtikelnummerView != "" 
                ? _AktuellerArtikelItem.VerrechnungsmengeEinheit.Bezeichnung
                : "";

            ComboBoxVerpackungseinheit.DataBindings.Add("SelectedKonstante", _AktuellerArtikelItem, "VerpackungsmengeEinheit");
            TextBoxVerpackungsmenge.Decimal = _ArtikelControl._FirmenDaten.VerpackungsmengeNachkommastellen;
            TextBoxVerpackungsmenge.DataBindings.Add("Value", _AktuellerArtikelItem, "Verpackungsmenge");
            ComboBoxLager.DataBindings.Add("SelectedKonstante", _AktuellerArtikelItem, "Lager");
            TextBoxLagerplatz.DataBindings.Add("Text", _AktuellerArtikelItem, "Lagerplatz");
            TextBoxGarantiepreis.DataBindings.Add("Value", _AktuellerArtikelItem, "Garantiepreis");
            TextBoxEinstandspreis.DataBindings.Add("Value", _AktuellerArtikelItem, "Einstandspreis");
            TextBoxMinBestand.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Mindestbestand");
            TextBoxMaxBestand.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Höchstbestand");
            TextBoxGewicht.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Gewicht");
            ComboBoxGewichteinheit.DataBindings.Add("SelectedKonstante", _AktuellerArtikelzusatzdatenItem, "Gewichteinheit");
            ComboBoxGewichtmengeneinheit.DataBindings.Add("SelectedKonstante", _AktuellerArtikelzusatzdatenItem, "Gewichtmengeneinheit");
            TextBoxBestryth.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Bestellrhytmus");
            TextBoxEANNr.DataBindings.Add("Text", _AktuellerArtikelzusatzdatenItem, "EAN_Nummer");
            TextBoxTarifNr.DataBindings.Add("Text", _AktuellerArtikelzusatzdatenItem, "Tarifnummer");
            textBoxArtikelbatchnummer1.DataBindings.Add("Text", _AktuellerArtikelItem, "Batchnummer");
            textBoxArtikelbatchnummer1.ArtikelBatchnummerViewList = _ArtikelBatchnummerViewList;
            TextBoxKalkzeit.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Kalkulationszeit");
            TextBoxVarKosten.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "VAR_Kosten");
            TextBoxVollkosten.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Vollkosten");
            TextBoxNettopreis.DataBindings.Add("Value", _AktuellerArtikelzusatzdatenItem, "Nettopreis");
            
            return true;
            
        }

        public override void UpdateView()
        {
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return;

            this.SuspendLayout();
            ArtikelItem _AktuellerArtikelItem = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
            Panel.Enabled = !(_AktuellerArtikelItem == null || _AktuellerArtikelItem.ArtikelnummerDB == "");
            
            LabelArtikelmengenEinheit.Text  = _AktuellerArtikelItem != null && _AktuellerArtikelItem.ArtikelnummerDB != ""
                ? _AktuellerArtikelItem.VerrechnungsmengeEinheit.Bezeichnung
                : "" ;
            
            LabelWährung.Text = (_AktuellerArtikelItem != null && _AktuellerArtikelItem.ArtikelnummerDB != "") ? _AktuellerArtikelItem.Währung.Bezeichnung : "";

            LabelWährung.Text = LabelWährung.Text + " / " + LabelArtikelmengenEinheit.Text;          
            
            if ( _ArtikelControl._FirmenDaten.Projektschalter(Konstante.ProjektschalterID.ArtikelmaskeArtikelzusatzdaten).IndexOf("FLIESEN")!=-1 )
                TextBoxVerpackungsmenge.Enabled = true;
            else
                TextBoxVerpackungsmenge.Enabled = _AktuellerArtikelItem != null && _AktuellerArtikelItem.Einstandspreis == 0;

            if (_AktuellerArtikelItem == null || _AktuellerArtikelItem.ArtikelnummerDB == "")
            {
                ComboBoxLager.SelectedIndex = -1;
                TextBoxLagerplatz.Text = "";
                TextBoxGarantiepreis.Text = "";
            }

            this.ResumeLayout();
        }

        private void TextBoxEinstandspreis_TextChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

    }
}
