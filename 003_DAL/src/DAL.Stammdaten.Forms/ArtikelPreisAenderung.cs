/*
 * A company-data control that recalculates the sales prices of a filtered set of articles by the
 * ratio of an old rate to a new rate. The F8 entry registered by the company-data constructor
 * calls PreisListeAendern, which checks both rates and asks for confirmation before starting
 * ArtikelPreisAenderungslauf. That run loads one row per article and price-list match through the
 * nested PreislisteArtikelStammDataAdapter. It then either writes the new price and scaled tier
 * prices straight into the article, or stores the price in the newest row of a target price list.
 * Every filter, rate and rounding value is read from the form's controls at run time, so
 * InitViewLists must have filled them first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using DAL.Firmendaten;
using DAL.Common;

using DBAL;
using DBAL.SQL;
using DBAL.SQL.Client;
using System.Collections.Generic;
using System.Windows.Forms;
using DAL.Konstante.Forms;

namespace DAL.Stammdaten.Forms
{
	public class ArtikelPreisAenderung : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummerVon;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummerBis;
		private System.Windows.Forms.Label LabelArtikelnummerBis;
		private System.Windows.Forms.Label LabelArtikelnummerVon;
		private System.Windows.Forms.Label LabelVKPreisVon;
		private System.Windows.Forms.Label LabelArtikelcodeBis;
		private System.Windows.Forms.Label LabelArtikelcodeVON;
		private System.Windows.Forms.Label LabelPreislisteVon;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreislisteVon;
		private System.Windows.Forms.Label LabelKursAlt;
		private System.Windows.Forms.Label LabelGueltigAbVon;
		private System.Windows.Forms.Label LabelVerkaufspreis0umrechnen;
		private Teslab.YesNoControl.YesNoControl YesNoControlVKPreis0Umrechnen;
		private DAL.Artikel.Forms.TextBoxArtikelCode TextBoxArtikelCodeBis;
		private DAL.Artikel.Forms.TextBoxArtikelCode TextBoxArtikelCodeVon;
		private System.Windows.Forms.Label Labelrundung;
		private System.Windows.Forms.Label LabelArtikelTotal;
		private System.Windows.Forms.Label LabelAnzArtikel;
		private System.Windows.Forms.Label LabelSaetze;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label LabelWarengruppeVon;
		private System.Windows.Forms.DateTimePicker DateTimePickerGueltigAbVon;
		private System.Windows.Forms.DateTimePicker DateTimePickerGueltigAbBis;
		/// <summary>
		/// Holds the old rate; it and TextBoxKursNeu use 4 decimals, while the two VK-Preis boxes
		/// use 2.
		/// </summary>
		private DAL.Common.Forms.PreisTextBox TextBoxKursAlt;
		private DAL.Common.Forms.PreisTextBox TextBoxVKPreisVon;
		private DAL.Common.Forms.PreisTextBox TextBoxKursNeu;
		private DAL.Common.Forms.PreisTextBox TextBoxVKPreisAuf;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeVon;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeBis;
		private System.Windows.Forms.Label LabelWarengruppeBis;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreislisteAuf;
		private System.Windows.Forms.Label LabelPreislisteAuf;
		private System.Windows.Forms.Label LabelGueltigAbAuf;
		private System.Windows.Forms.Label LabelKursNeu;
		private System.Windows.Forms.Label LabelVKPreisAuf;
		/// <summary>
		/// The item index selects the rounding step in Umrechnen: 0 → 0.01, 1 → 0.1, 2 → 1, 3 → 10,
		/// 4 → 100.
		/// </summary>
		private System.Windows.Forms.ComboBox ComboBoxRunden;
		private System.Windows.Forms.Label LabelGueltigabBis;
		private System.Windows.Forms.DateTimePicker DateTimePickerGueltigAbAuf;
		private System.Windows.Forms.Label LabelDatumInfo;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;


		/// <summary>
		/// Builds the control without company data and without the F8 menu entry. Only the
		/// FirmenDaten constructor wires PreisListeAendern.
		/// </summary>
		public ArtikelPreisAenderung()
            : base(null)
        {
			InitializeComponent();
		}

		public ArtikelPreisAenderung(FirmenDaten fd)
            : base(fd)
        {
			InitializeComponent();
            // F8 is the only way this control starts a price run.
            AddMenuItem("Preisliste ändern", new EventHandler(PreisListeAendern), Shortcut.F8);
		}

		/// <summary>
		/// Presets every filter to its widest range: article numbers 0 to 999999999 (the boxes
		/// allow 9 characters), article codes from empty to a run of 'z', and goods groups from the
		/// first to the last entry. Price lists start at index 0, rounding at two decimals and the
		/// price-0 flag at "Ja".
		/// </summary>
		public override void InitViewLists()
		{
            // In the designer there is no company data behind the FirmenStammdaten casts below, so
            // nothing is filled.
            if (DesignMode) return;

			TextBoxArtikelnummerVon.AllowNewArtikelnummer = false;
			TextBoxArtikelnummerBis.AllowNewArtikelnummer = false;
			TextBoxArtikelnummerVon.Text = "0";
			TextBoxArtikelnummerBis.Text = "999999999";
			TextBoxArtikelnummerVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			TextBoxArtikelnummerBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			
			TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
			TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;
			TextBoxArtikelCodeVon.SetTextValue = "";
			TextBoxArtikelCodeBis.SetTextValue = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			TextBoxArtikelCodeVon.FirmenDaten = _FirmenDaten;
			TextBoxArtikelCodeBis.FirmenDaten = _FirmenDaten;
			TextBoxArtikelCodeVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			TextBoxArtikelCodeBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			// Konstanten must be assigned before SelectedIndex, because the index refers to the
			// items the list loads.
			ComboBoxPreislisteVon.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Preisliste;
			ComboBoxPreislisteVon.SelectedIndex = 0;
			ComboBoxPreislisteAuf.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Preisliste;
			ComboBoxPreislisteAuf.SelectedIndex = 0;
			ComboBoxWarengruppeVon.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
			ComboBoxWarengruppeBis.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
			ComboBoxWarengruppeVon.SelectedIndex = 0;
			// Selecting the last item makes the upper goods-group bound include every group.
			ComboBoxWarengruppeBis.SelectedIndex = ComboBoxWarengruppeBis.Items.Count - 1;

            ComboBoxRunden.SelectedIndex = 0;
			YesNoControlVKPreis0Umrechnen.Value = true;
			// The start of the validity range is pushed back so every price-list date is included.
			// LabelDatumInfo tells the user this value means an empty date.
			DateTimePickerGueltigAbVon.Value = new DateTime(2000,1,1);
		}

		#region Vom Designer generierter Code
		/// <summary>
		/// Builds and places the controls. The TabIndex values 1 to 17 set the input order: goods
		/// group, article number, code, price lists, dates, rates, prices, flag, rounding.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelGueltigabBis = new System.Windows.Forms.Label();
			this.DateTimePickerGueltigAbAuf = new System.Windows.Forms.DateTimePicker();
			this.ComboBoxRunden = new System.Windows.Forms.ComboBox();
			this.LabelVKPreisAuf = new System.Windows.Forms.Label();
			this.LabelKursNeu = new System.Windows.Forms.Label();
			this.LabelGueltigAbAuf = new System.Windows.Forms.Label();
			this.LabelPreislisteAuf = new System.Windows.Forms.Label();
			this.ComboBoxPreislisteAuf = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelWarengruppeBis = new System.Windows.Forms.Label();
			this.ComboBoxWarengruppeBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxWarengruppeVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxVKPreisAuf = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxVKPreisVon = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxKursNeu = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxKursAlt = new DAL.Common.Forms.PreisTextBox();
			this.DateTimePickerGueltigAbBis = new System.Windows.Forms.DateTimePicker();
			this.DateTimePickerGueltigAbVon = new System.Windows.Forms.DateTimePicker();
			this.LabelWarengruppeVon = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.LabelSaetze = new System.Windows.Forms.Label();
			this.LabelArtikelTotal = new System.Windows.Forms.Label();
			this.LabelAnzArtikel = new System.Windows.Forms.Label();
			this.Labelrundung = new System.Windows.Forms.Label();
			this.TextBoxArtikelCodeBis = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.TextBoxArtikelCodeVon = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.LabelVerkaufspreis0umrechnen = new System.Windows.Forms.Label();
			this.YesNoControlVKPreis0Umrechnen = new Teslab.YesNoControl.YesNoControl();
			this.LabelKursAlt = new System.Windows.Forms.Label();
			this.LabelGueltigAbVon = new System.Windows.Forms.Label();
			this.ComboBoxPreislisteVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxArtikelnummerVon = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxArtikelnummerBis = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
			this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
			this.LabelVKPreisVon = new System.Windows.Forms.Label();
			this.LabelPreislisteVon = new System.Windows.Forms.Label();
			this.LabelArtikelcodeBis = new System.Windows.Forms.Label();
			this.LabelArtikelcodeVON = new System.Windows.Forms.Label();
			this.LabelDatumInfo = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelDatumInfo);
			this.Panel.Controls.Add(this.LabelGueltigabBis);
			this.Panel.Controls.Add(this.DateTimePickerGueltigAbAuf);
			this.Panel.Controls.Add(this.ComboBoxRunden);
			this.Panel.Controls.Add(this.LabelVKPreisAuf);
			this.Panel.Controls.Add(this.LabelKursNeu);
			this.Panel.Controls.Add(this.LabelGueltigAbAuf);
			this.Panel.Controls.Add(this.LabelPreislisteAuf);
			this.Panel.Controls.Add(this.ComboBoxPreislisteAuf);
			this.Panel.Controls.Add(this.LabelWarengruppeBis);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeBis);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeVon);
			this.Panel.Controls.Add(this.TextBoxVKPreisAuf);
			this.Panel.Controls.Add(this.TextBoxVKPreisVon);
			this.Panel.Controls.Add(this.TextBoxKursNeu);
			this.Panel.Controls.Add(this.TextBoxKursAlt);
			this.Panel.Controls.Add(this.DateTimePickerGueltigAbBis);
			this.Panel.Controls.Add(this.DateTimePickerGueltigAbVon);
			this.Panel.Controls.Add(this.LabelWarengruppeVon);
			this.Panel.Controls.Add(this.Label3);
			this.Panel.Controls.Add(this.Label2);
			this.Panel.Controls.Add(this.Label1);
			this.Panel.Controls.Add(this.LabelSaetze);
			this.Panel.Controls.Add(this.LabelArtikelTotal);
			this.Panel.Controls.Add(this.LabelAnzArtikel);
			this.Panel.Controls.Add(this.Labelrundung);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeBis);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeVon);
			this.Panel.Controls.Add(this.LabelVerkaufspreis0umrechnen);
			this.Panel.Controls.Add(this.YesNoControlVKPreis0Umrechnen);
			this.Panel.Controls.Add(this.LabelKursAlt);
			this.Panel.Controls.Add(this.LabelGueltigAbVon);
			this.Panel.Controls.Add(this.ComboBoxPreislisteVon);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
			this.Panel.Controls.Add(this.LabelArtikelnummerBis);
			this.Panel.Controls.Add(this.LabelArtikelnummerVon);
			this.Panel.Controls.Add(this.LabelVKPreisVon);
			this.Panel.Controls.Add(this.LabelPreislisteVon);
			this.Panel.Controls.Add(this.LabelArtikelcodeBis);
			this.Panel.Controls.Add(this.LabelArtikelcodeVON);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(728, 276);
			this.Panel.TabIndex = 0;
			// 
			// LabelGueltigabBis
			// 
			this.LabelGueltigabBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelGueltigabBis.Location = new System.Drawing.Point(410, 114);
			this.LabelGueltigabBis.Name = "LabelGueltigabBis";
			this.LabelGueltigabBis.Size = new System.Drawing.Size(31, 20);
			this.LabelGueltigabBis.TabIndex = 277;
			this.LabelGueltigabBis.Text = "bis";
			// 
			// DateTimePickerGueltigAbAuf
			// 
			this.DateTimePickerGueltigAbAuf.Location = new System.Drawing.Point(448, 140);
			this.DateTimePickerGueltigAbAuf.Name = "DateTimePickerGueltigAbAuf";
			this.DateTimePickerGueltigAbAuf.Size = new System.Drawing.Size(198, 20);
			this.DateTimePickerGueltigAbAuf.TabIndex = 11;
			// 
			// ComboBoxRunden
			// 
			this.ComboBoxRunden.FormattingEnabled = true;
			this.ComboBoxRunden.Items.AddRange(new object[] {
            "0,01",
            "0,1",
            "1",
            "10",
            "100"});
			this.ComboBoxRunden.Location = new System.Drawing.Point(164, 243);
			this.ComboBoxRunden.Name = "ComboBoxRunden";
			this.ComboBoxRunden.Size = new System.Drawing.Size(198, 21);
			this.ComboBoxRunden.TabIndex = 17;
			// 
			// LabelVKPreisAuf
			// 
			this.LabelVKPreisAuf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelVKPreisAuf.Location = new System.Drawing.Point(410, 191);
			this.LabelVKPreisAuf.Name = "LabelVKPreisAuf";
			this.LabelVKPreisAuf.Size = new System.Drawing.Size(31, 20);
			this.LabelVKPreisAuf.TabIndex = 274;
			this.LabelVKPreisAuf.Text = "auf";
			// 
			// LabelKursNeu
			// 
			this.LabelKursNeu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelKursNeu.Location = new System.Drawing.Point(410, 165);
			this.LabelKursNeu.Name = "LabelKursNeu";
			this.LabelKursNeu.Size = new System.Drawing.Size(31, 20);
			this.LabelKursNeu.TabIndex = 273;
			this.LabelKursNeu.Text = "neu";
			// 
			// LabelGueltigAbAuf
			// 
			this.LabelGueltigAbAuf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelGueltigAbAuf.Location = new System.Drawing.Point(410, 140);
			this.LabelGueltigAbAuf.Name = "LabelGueltigAbAuf";
			this.LabelGueltigAbAuf.Size = new System.Drawing.Size(31, 20);
			this.LabelGueltigAbAuf.TabIndex = 272;
			this.LabelGueltigAbAuf.Text = "auf";
			// 
			// LabelPreislisteAuf
			// 
			this.LabelPreislisteAuf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelPreislisteAuf.Location = new System.Drawing.Point(410, 88);
			this.LabelPreislisteAuf.Name = "LabelPreislisteAuf";
			this.LabelPreislisteAuf.Size = new System.Drawing.Size(31, 20);
			this.LabelPreislisteAuf.TabIndex = 271;
			this.LabelPreislisteAuf.Text = "auf";
			// 
			// ComboBoxPreislisteAuf
			// 
			this.ComboBoxPreislisteAuf.DefaultValue = null;
			this.ComboBoxPreislisteAuf.Konstanten = null;
			this.ComboBoxPreislisteAuf.Location = new System.Drawing.Point(448, 88);
			this.ComboBoxPreislisteAuf.Name = "ComboBoxPreislisteAuf";
			this.ComboBoxPreislisteAuf.SelectedKonstante = null;
			this.ComboBoxPreislisteAuf.SelectedKonstanteNummer = -1;
			this.ComboBoxPreislisteAuf.SelectedKonstanteWert = "";
			this.ComboBoxPreislisteAuf.Size = new System.Drawing.Size(198, 21);
			this.ComboBoxPreislisteAuf.TabIndex = 8;
			// 
			// LabelWarengruppeBis
			// 
			this.LabelWarengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelWarengruppeBis.Location = new System.Drawing.Point(410, 10);
			this.LabelWarengruppeBis.Name = "LabelWarengruppeBis";
			this.LabelWarengruppeBis.Size = new System.Drawing.Size(31, 20);
			this.LabelWarengruppeBis.TabIndex = 269;
			this.LabelWarengruppeBis.Text = "bis";
			// 
			// ComboBoxWarengruppeBis
			// 
			this.ComboBoxWarengruppeBis.DefaultValue = null;
			this.ComboBoxWarengruppeBis.Konstanten = null;
			this.ComboBoxWarengruppeBis.Location = new System.Drawing.Point(448, 10);
			this.ComboBoxWarengruppeBis.Name = "ComboBoxWarengruppeBis";
			this.ComboBoxWarengruppeBis.SelectedKonstante = null;
			this.ComboBoxWarengruppeBis.SelectedKonstanteNummer = -1;
			this.ComboBoxWarengruppeBis.SelectedKonstanteWert = "";
			this.ComboBoxWarengruppeBis.Size = new System.Drawing.Size(198, 21);
			this.ComboBoxWarengruppeBis.TabIndex = 2;
			// 
			// ComboBoxWarengruppeVon
			// 
			this.ComboBoxWarengruppeVon.DefaultValue = null;
			this.ComboBoxWarengruppeVon.Konstanten = null;
			this.ComboBoxWarengruppeVon.Location = new System.Drawing.Point(164, 10);
			this.ComboBoxWarengruppeVon.Name = "ComboBoxWarengruppeVon";
			this.ComboBoxWarengruppeVon.SelectedKonstante = null;
			this.ComboBoxWarengruppeVon.SelectedKonstanteNummer = -1;
			this.ComboBoxWarengruppeVon.SelectedKonstanteWert = "";
			this.ComboBoxWarengruppeVon.Size = new System.Drawing.Size(198, 21);
			this.ComboBoxWarengruppeVon.TabIndex = 1;
			// 
			// TextBoxVKPreisAuf
			// 
			this.TextBoxVKPreisAuf.AllowNegativeNumbers = false;
			this.TextBoxVKPreisAuf.Decimal = 2;
			this.TextBoxVKPreisAuf.Location = new System.Drawing.Point(448, 191);
			this.TextBoxVKPreisAuf.Name = "TextBoxVKPreisAuf";
			this.TextBoxVKPreisAuf.Size = new System.Drawing.Size(198, 20);
			this.TextBoxVKPreisAuf.TabIndex = 15;
			this.TextBoxVKPreisAuf.Text = "0,00";
			this.TextBoxVKPreisAuf.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVKPreisAuf.Value = 0;
			// 
			// TextBoxVKPreisVon
			// 
			this.TextBoxVKPreisVon.AllowNegativeNumbers = false;
			this.TextBoxVKPreisVon.Decimal = 2;
			this.TextBoxVKPreisVon.Location = new System.Drawing.Point(164, 191);
			this.TextBoxVKPreisVon.Name = "TextBoxVKPreisVon";
			this.TextBoxVKPreisVon.Size = new System.Drawing.Size(198, 20);
			this.TextBoxVKPreisVon.TabIndex = 14;
			this.TextBoxVKPreisVon.Text = "0,00";
			this.TextBoxVKPreisVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVKPreisVon.Value = 0;
			// 
			// TextBoxKursNeu
			// 
			this.TextBoxKursNeu.AllowNegativeNumbers = false;
			this.TextBoxKursNeu.Decimal = 4;
			this.TextBoxKursNeu.Location = new System.Drawing.Point(448, 166);
			this.TextBoxKursNeu.Name = "TextBoxKursNeu";
			this.TextBoxKursNeu.Size = new System.Drawing.Size(198, 20);
			this.TextBoxKursNeu.TabIndex = 13;
			this.TextBoxKursNeu.Text = "0,00";
			this.TextBoxKursNeu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxKursNeu.Value = 0;
			// 
			// TextBoxKursAlt
			// 
			this.TextBoxKursAlt.AllowNegativeNumbers = false;
			this.TextBoxKursAlt.Decimal = 4;
			this.TextBoxKursAlt.Location = new System.Drawing.Point(164, 165);
			this.TextBoxKursAlt.Name = "TextBoxKursAlt";
			this.TextBoxKursAlt.Size = new System.Drawing.Size(198, 20);
			this.TextBoxKursAlt.TabIndex = 12;
			this.TextBoxKursAlt.Text = "0,00";
			this.TextBoxKursAlt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxKursAlt.Value = 0;
			// 
			// DateTimePickerGueltigAbBis
			// 
			this.DateTimePickerGueltigAbBis.Location = new System.Drawing.Point(448, 114);
			this.DateTimePickerGueltigAbBis.Name = "DateTimePickerGueltigAbBis";
			this.DateTimePickerGueltigAbBis.Size = new System.Drawing.Size(198, 20);
			this.DateTimePickerGueltigAbBis.TabIndex = 10;
			// 
			// DateTimePickerGueltigAbVon
			// 
			this.DateTimePickerGueltigAbVon.Location = new System.Drawing.Point(164, 114);
			this.DateTimePickerGueltigAbVon.Name = "DateTimePickerGueltigAbVon";
			this.DateTimePickerGueltigAbVon.Size = new System.Drawing.Size(198, 20);
			this.DateTimePickerGueltigAbVon.TabIndex = 9;
			// 
			// LabelWarengruppeVon
			// 
			this.LabelWarengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelWarengruppeVon.Location = new System.Drawing.Point(14, 10);
			this.LabelWarengruppeVon.Name = "LabelWarengruppeVon";
			this.LabelWarengruppeVon.Size = new System.Drawing.Size(117, 21);
			this.LabelWarengruppeVon.TabIndex = 259;
			this.LabelWarengruppeVon.Text = "Warengruppe von";
			// 
			// Label3
			// 
			this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label3.Location = new System.Drawing.Point(445, 246);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(99, 21);
			this.Label3.TabIndex = 257;
			this.Label3.Text = "Total Änderungen";
			// 
			// Label2
			// 
			this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label2.Location = new System.Drawing.Point(550, 219);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(19, 21);
			this.Label2.TabIndex = 256;
			this.Label2.Text = "/";
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label1.Location = new System.Drawing.Point(445, 219);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(46, 21);
			this.Label1.TabIndex = 255;
			this.Label1.Text = "Artikel";
			// 
			// LabelSaetze
			// 
			this.LabelSaetze.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelSaetze.Location = new System.Drawing.Point(575, 246);
			this.LabelSaetze.Name = "LabelSaetze";
			this.LabelSaetze.Size = new System.Drawing.Size(71, 21);
			this.LabelSaetze.TabIndex = 254;
			this.LabelSaetze.Text = "0";
			this.LabelSaetze.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelArtikelTotal
			// 
			this.LabelArtikelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelTotal.Location = new System.Drawing.Point(575, 219);
			this.LabelArtikelTotal.Name = "LabelArtikelTotal";
			this.LabelArtikelTotal.Size = new System.Drawing.Size(71, 21);
			this.LabelArtikelTotal.TabIndex = 253;
			this.LabelArtikelTotal.Text = "0";
			this.LabelArtikelTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelAnzArtikel
			// 
			this.LabelAnzArtikel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelAnzArtikel.Location = new System.Drawing.Point(497, 219);
			this.LabelAnzArtikel.Name = "LabelAnzArtikel";
			this.LabelAnzArtikel.Size = new System.Drawing.Size(47, 21);
			this.LabelAnzArtikel.TabIndex = 252;
			this.LabelAnzArtikel.Text = "0";
			this.LabelAnzArtikel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// Labelrundung
			// 
			this.Labelrundung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Labelrundung.Location = new System.Drawing.Point(14, 243);
			this.Labelrundung.Name = "Labelrundung";
			this.Labelrundung.Size = new System.Drawing.Size(130, 21);
			this.Labelrundung.TabIndex = 251;
			this.Labelrundung.Text = "Rundung auf";
            // 
            // TextBoxArtikelCodeBis
            // 
            this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCodeBis.ArtikelItemView = null;
            this.TextBoxArtikelCodeBis.ArtikelViewList = null;
            this.TextBoxArtikelCodeBis.DefaultValue = null;
            this.TextBoxArtikelCodeBis.FilteredArtikelViewList = null;
            this.TextBoxArtikelCodeBis.FirmenDaten = null;
            this.TextBoxArtikelCodeBis.Location = new System.Drawing.Point(448, 62);
            this.TextBoxArtikelCodeBis.Name = "TextBoxArtikelCodeBis";
            this.TextBoxArtikelCodeBis.Size = new System.Drawing.Size(257, 23);
            this.TextBoxArtikelCodeBis.TabIndex = 6;
            // 
            // TextBoxArtikelCodeVon
            // 
            this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCodeVon.ArtikelItemView = null;
            this.TextBoxArtikelCodeVon.ArtikelViewList = null;
            this.TextBoxArtikelCodeVon.DefaultValue = null;
            this.TextBoxArtikelCodeVon.FilteredArtikelViewList = null;
            this.TextBoxArtikelCodeVon.FirmenDaten = null;
            this.TextBoxArtikelCodeVon.Location = new System.Drawing.Point(164, 62);
            this.TextBoxArtikelCodeVon.Name = "TextBoxArtikelCodeVon";
            this.TextBoxArtikelCodeVon.Size = new System.Drawing.Size(234, 23);
            this.TextBoxArtikelCodeVon.TabIndex = 5;
			// 
			// LabelVerkaufspreis0umrechnen
			// 
			this.LabelVerkaufspreis0umrechnen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelVerkaufspreis0umrechnen.Location = new System.Drawing.Point(14, 217);
			this.LabelVerkaufspreis0umrechnen.Name = "LabelVerkaufspreis0umrechnen";
			this.LabelVerkaufspreis0umrechnen.Size = new System.Drawing.Size(223, 21);
			this.LabelVerkaufspreis0umrechnen.TabIndex = 249;
			this.LabelVerkaufspreis0umrechnen.Text = "Nur Arikel mit Verkaufspreis 0 umrechnen";
			// 
			// YesNoControlVKPreis0Umrechnen
			// 
			this.YesNoControlVKPreis0Umrechnen.Auswahl1 = "&Ja";
			this.YesNoControlVKPreis0Umrechnen.Auswahl2 = "&Nein";
			this.YesNoControlVKPreis0Umrechnen.Location = new System.Drawing.Point(255, 217);
			this.YesNoControlVKPreis0Umrechnen.Name = "YesNoControlVKPreis0Umrechnen";
			this.YesNoControlVKPreis0Umrechnen.Size = new System.Drawing.Size(107, 23);
			this.YesNoControlVKPreis0Umrechnen.TabIndex = 16;
			this.YesNoControlVKPreis0Umrechnen.Value = true;
			// 
			// LabelKursAlt
			// 
			this.LabelKursAlt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelKursAlt.Location = new System.Drawing.Point(14, 165);
			this.LabelKursAlt.Name = "LabelKursAlt";
			this.LabelKursAlt.Size = new System.Drawing.Size(130, 21);
			this.LabelKursAlt.TabIndex = 247;
			this.LabelKursAlt.Text = "Kurs alt";
			// 
			// LabelGueltigAbVon
			// 
			this.LabelGueltigAbVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelGueltigAbVon.Location = new System.Drawing.Point(14, 114);
			this.LabelGueltigAbVon.Name = "LabelGueltigAbVon";
			this.LabelGueltigAbVon.Size = new System.Drawing.Size(131, 21);
			this.LabelGueltigAbVon.TabIndex = 245;
			this.LabelGueltigAbVon.Text = "gültig ab von";
			// 
			// ComboBoxPreislisteVon
			// 
			this.ComboBoxPreislisteVon.DefaultValue = null;
			this.ComboBoxPreislisteVon.Konstanten = null;
			this.ComboBoxPreislisteVon.Location = new System.Drawing.Point(164, 88);
			this.ComboBoxPreislisteVon.Name = "ComboBoxPreislisteVon";
			this.ComboBoxPreislisteVon.SelectedKonstante = null;
			this.ComboBoxPreislisteVon.SelectedKonstanteNummer = -1;
			this.ComboBoxPreislisteVon.SelectedKonstanteWert = "";
			this.ComboBoxPreislisteVon.Size = new System.Drawing.Size(198, 21);
			this.ComboBoxPreislisteVon.TabIndex = 7;
			// 
			// TextBoxArtikelnummerVon
			// 
			this.TextBoxArtikelnummerVon.ArtikelItemView = null;
			this.TextBoxArtikelnummerVon.DefaultValue = null;
			this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(164, 36);
			this.TextBoxArtikelnummerVon.MaxLength = 9;
			this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
			this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(198, 20);
			this.TextBoxArtikelnummerVon.TabIndex = 3;
			this.TextBoxArtikelnummerVon.Text = "0";
			this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxArtikelnummerBis
			// 
			this.TextBoxArtikelnummerBis.ArtikelItemView = null;
			this.TextBoxArtikelnummerBis.DefaultValue = null;
			this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(448, 36);
			this.TextBoxArtikelnummerBis.MaxLength = 9;
			this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
			this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(198, 20);
			this.TextBoxArtikelnummerBis.TabIndex = 4;
			this.TextBoxArtikelnummerBis.Text = "999999999";
			this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelnummerBis
			// 
			this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelnummerBis.Location = new System.Drawing.Point(410, 36);
			this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
			this.LabelArtikelnummerBis.Size = new System.Drawing.Size(31, 20);
			this.LabelArtikelnummerBis.TabIndex = 241;
			this.LabelArtikelnummerBis.Text = "bis";
			// 
			// LabelArtikelnummerVon
			// 
			this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelnummerVon.Location = new System.Drawing.Point(14, 36);
			this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
			this.LabelArtikelnummerVon.Size = new System.Drawing.Size(142, 20);
			this.LabelArtikelnummerVon.TabIndex = 240;
			this.LabelArtikelnummerVon.Text = "Artikelnummer von";
			// 
			// LabelVKPreisVon
			// 
			this.LabelVKPreisVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelVKPreisVon.Location = new System.Drawing.Point(14, 191);
			this.LabelVKPreisVon.Name = "LabelVKPreisVon";
			this.LabelVKPreisVon.Size = new System.Drawing.Size(130, 21);
			this.LabelVKPreisVon.TabIndex = 236;
			this.LabelVKPreisVon.Text = "VK-Preis von";
			// 
			// LabelPreislisteVon
			// 
			this.LabelPreislisteVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelPreislisteVon.Location = new System.Drawing.Point(14, 88);
			this.LabelPreislisteVon.Name = "LabelPreislisteVon";
			this.LabelPreislisteVon.Size = new System.Drawing.Size(117, 21);
			this.LabelPreislisteVon.TabIndex = 214;
			this.LabelPreislisteVon.Text = "Preisliste von";
			// 
			// LabelArtikelcodeBis
			// 
			this.LabelArtikelcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelcodeBis.Location = new System.Drawing.Point(410, 62);
			this.LabelArtikelcodeBis.Name = "LabelArtikelcodeBis";
			this.LabelArtikelcodeBis.Size = new System.Drawing.Size(31, 20);
			this.LabelArtikelcodeBis.TabIndex = 208;
			this.LabelArtikelcodeBis.Text = "bis";
			// 
			// LabelArtikelcodeVON
			// 
			this.LabelArtikelcodeVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelcodeVON.Location = new System.Drawing.Point(14, 62);
			this.LabelArtikelcodeVON.Name = "LabelArtikelcodeVON";
			this.LabelArtikelcodeVON.Size = new System.Drawing.Size(130, 20);
			this.LabelArtikelcodeVON.TabIndex = 207;
			this.LabelArtikelcodeVON.Text = "Artikelcode von";
			// 
			// LabelDatumInfo
			// 
			this.LabelDatumInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelDatumInfo.Location = new System.Drawing.Point(161, 140);
			this.LabelDatumInfo.Name = "LabelDatumInfo";
			this.LabelDatumInfo.Size = new System.Drawing.Size(223, 21);
			this.LabelDatumInfo.TabIndex = 278;
			this.LabelDatumInfo.Text = "01.01.2000 steht für ein leeres Datum";
			// 
			// ArtikelPreisAenderung
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Autom. Artikelpreisänderung";
			this.Name = "ArtikelPreisAenderung";
			this.ProgID = "S190:";
			this.Size = new System.Drawing.Size(728, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Rejects a rate of zero or below before anything runs, because Umrechnen divides by Kurs
		/// neu. It then asks for confirmation, since the run writes straight to the database.
		/// </summary>
		public void PreisListeAendern(object sender, EventArgs e)
		{
			if (this.TextBoxKursAlt.Value <= 0)
			{ 
				MessageBox.Show("Kurs alt muss > 0 sein!", "Artikelpreisänderung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (this.TextBoxKursNeu.Value <= 0)
			{ 
				MessageBox.Show("Kurs neu muss > 0 sein!", "Artikelpreisänderung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (MessageBox.Show("Sind die Angaben korrekt?", "Artikelpreisänderung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				ArtikelPreisAenderungslauf();
		}

		/// <summary>
		/// Walks the selected rows and applies Umrechnen to each new article. The source price
		/// comes from the article when no source price list is chosen, otherwise from the source
		/// price list. The result goes into the article and its tier prices when no target list is
		/// chosen, otherwise into the target price list. The labels count processed rows
		/// (LabelAnzArtikel) and changed articles (LabelSaetze).
		/// </summary>
		public void ArtikelPreisAenderungslauf()
		{
			bool              VKPreis0umrechnen = this.YesNoControlVKPreis0Umrechnen.Value;
			int               Aenderungen = 0;
			int               AnzahlArtikel = 0;
			Guid              VKMengeneinheit;
			Guid              ArtikelID;
			// Holds the ID of the previous row. Because the query sorts by article ID, later rows
			// of the same article are skipped.
			Guid              ArtikelVorherigeID = Guid.Empty;
			double            Verkaufspreis = 0;
			double            VerkaufspreisNeu = 0;
			double            VerkaufspreisAlt = 0;
			double            FaktorNeu = 1;
			double            NeuesVerrechnungsmenge = 0;
			DateTime          NeueGueltigkeit;
			bool              ArtikelVeraendert = false;
			Guid              PreislisteVon = Guid.Empty;
			Guid              PreislisteAuf = Guid.Empty;
			
			// A selection numbered 0 or below leaves the Guid empty. That means "use the article's
			// own price" for the source, and "write into the article" for the target.
			if (this.ComboBoxPreislisteVon.SelectedKonstanteNummer > 0) PreislisteVon = this.ComboBoxPreislisteVon.SelectedKonstante.ID;
			if (this.ComboBoxPreislisteAuf.SelectedKonstanteNummer > 0) PreislisteAuf = this.ComboBoxPreislisteAuf.SelectedKonstante.ID;
			string CodeVon = this.TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text;
			string CodeBis = this.TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text;
			// Article numbers are converted with ArtikelnummerConverter before being passed as
			// string bounds to the query.
			string ArtNrVon = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue( this.TextBoxArtikelnummerVon.Text );
			string ArtNrBis = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(this.TextBoxArtikelnummerBis.Text);
			string WarenGruppeVon = this.ComboBoxWarengruppeVon.SelectedKonstanteNummer.ToString();
			string WarenGruppeBis = this.ComboBoxWarengruppeBis.SelectedKonstanteNummer.ToString();

			try
			{
				#region DataAdapter/Commands
				PreislisteArtikelStammDataAdapter PreislisteArtikelStammDA = 
					new PreislisteArtikelStammDataAdapter(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen, 
                        ArtNrVon, ArtNrBis, CodeVon, CodeBis, WarenGruppeVon, WarenGruppeBis, PreislisteVon, DateTimePickerGueltigAbVon.Value, DateTimePickerGueltigAbBis.Value);

				DataSet PreislisteArtikelStammDataSet = new DataSet();
				PreislisteArtikelStammDA.Fill(PreislisteArtikelStammDataSet);
				// Total is the row count, which can exceed the number of articles when several
				// price-list rows of one article fall into the date range.
				LabelArtikelTotal.Text = PreislisteArtikelStammDataSet.Tables[0].Rows.Count.ToString();
				LabelArtikelTotal.Refresh();

				SqlCommand ArtikelUpdateDC = new SqlCommand();
				ArtikelUpdateDC.Connection = (IDbConnection)((FirmenStammdaten)_FirmenDaten).Database.ServerConnection;
				// Each update may run up to 300 seconds before the command times out.
				ArtikelUpdateDC.CommandTimeout = 300; 
				ArtikelUpdateDC.CommandText =   "UPDATE $ARTIKEL$ SET " +
					"Verkaufspreis = @Verkaufspreis, " +
					"Verkaufspreisdatum = @Verkaufspreisdatum " +
					"WHERE ID = @ID";
				ArtikelUpdateDC.CommandText = ((FirmenStammdaten)_FirmenDaten).Tabellennamen.ReplaceTablenames(ArtikelUpdateDC.CommandText);

				SqlCommand ArtikelStaffelUpdateDC = new SqlCommand();
				ArtikelStaffelUpdateDC.Connection = (IDbConnection)((FirmenStammdaten)_FirmenDaten).Database.ServerConnection;
				ArtikelStaffelUpdateDC.CommandTimeout = 300; 
				ArtikelStaffelUpdateDC.CommandText =  "UPDATE $ARTIKELSTAFFELPREIS$ " +
					"SET Preis1 = @Preis1, Preis2 = @Preis2, Preis3 = @Preis3, Preis4 = @Preis4, Preis5 = @Preis5, Preis6 = @Preis6, Preis7 = @Preis7, Preis8 = @Preis8, Preis9 = @Preis9, Preis10 = @Preis10 " +
					"WHERE (ArtikelID = @ArtikelID)";
				ArtikelStaffelUpdateDC.CommandText = ((FirmenStammdaten)_FirmenDaten).Tabellennamen.ReplaceTablenames(ArtikelStaffelUpdateDC.CommandText);

				DAL.Artikel.DBAL.PreislisteDataAdapter PreislisteDA = new DAL.Artikel.DBAL.PreislisteDataAdapter(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
				// Replaces the adapter's query so that it returns only the newest row, by
				// GültikkeitAb, of the target list for one article. An existing row is therefore
				// overwritten rather than a new dated row added.
				PreislisteDA.SelectCommand.CommandText = "SELECT TOP 1 * FROM $PREISLISTEN$ WHERE Preisliste = @Preisliste AND ArtikelID = @ArtikelID ORDER BY GültikkeitAb desc";
				PreislisteDA.SelectCommand.CommandText = ((FirmenStammdaten)_FirmenDaten).Tabellennamen.ReplaceTablenames(PreislisteDA.SelectCommand.CommandText);
				DataSet PreislisteDataSet = new DataSet();
				#endregion

				this.LabelAnzArtikel.Text = AnzahlArtikel.ToString();
				this.LabelAnzArtikel.Refresh();

				foreach (DataRow PreislisteArtikelStammDataRow in PreislisteArtikelStammDataSet.Tables["Artikelstamm"].Rows)
				{
					#region Artikelpreis direkt umrechnen
					// Counts rows, including repeated rows of the same article, so it can end
					// above the number of changed articles.
					AnzahlArtikel++;
					LabelAnzArtikel.Text = AnzahlArtikel.ToString();
					LabelAnzArtikel.Refresh();

					ArtikelVeraendert = false;
					ArtikelID = (Guid)PreislisteArtikelStammDataRow["ArtikelID"];

					// Rows arrive ordered by article and then by descending validity date. The
					// first row of an article therefore carries its latest matching price-list
					// entry, and only that row is processed.
					if (ArtikelID != ArtikelVorherigeID)
					{
						if (PreislisteAuf == Guid.Empty)
						{
							// Articles whose source price is NULL are left untouched in both
							// branches.
							if ((PreislisteVon != Guid.Empty && PreislisteArtikelStammDataRow["Preislisteverkaufspreis"] != System.DBNull.Value) || 
								(PreislisteVon == Guid.Empty && PreislisteArtikelStammDataRow["Artikelverkaufspreis"] != System.DBNull.Value))
							{
								if (PreislisteVon == Guid.Empty)
									Verkaufspreis = Convert.ToDouble(PreislisteArtikelStammDataRow["Artikelverkaufspreis"]);
								else
									Verkaufspreis = Convert.ToDouble(PreislisteArtikelStammDataRow["Preislisteverkaufspreis"]);

								// With "Ja", only articles whose current price is exactly 0 are
								// recalculated; with "Nein", every selected article is.
								if ( VKPreis0umrechnen == false || Verkaufspreis == 0)
								{
									if (PreislisteVon == Guid.Empty)
									{
										// With the article as source, its own unit and quantity
										// are kept and the price date becomes today. With a price
										// list as source, the list row's unit, quantity and date
										// are carried over.
										VKMengeneinheit = (Guid)PreislisteArtikelStammDataRow["Artikelverrechnungsmengeeinheit"];
										NeuesVerrechnungsmenge = Convert.ToDouble(PreislisteArtikelStammDataRow["ArtikelVerrechnungseinheit"]);
										NeueGueltigkeit = DateTime.Today;
									}
									else
									{
										VKMengeneinheit = (Guid)PreislisteArtikelStammDataRow["Preislisteverrechnungsmengeeinheit"];
										NeuesVerrechnungsmenge = Convert.ToDouble(PreislisteArtikelStammDataRow["PreislisteVerrechnungseinheit"]);
										NeueGueltigkeit = Convert.ToDateTime(PreislisteArtikelStammDataRow["Preislistegültikkeitab"]);
									}
									VerkaufspreisNeu = Umrechnen(Verkaufspreis);

									// The comparison uses the article's stored price, even when
									// the source is a price list, so the article is rewritten only
									// if its value differs.
									if (PreislisteArtikelStammDataRow["Artikelverkaufspreis"] != System.DBNull.Value) VerkaufspreisAlt = Convert.ToDouble(PreislisteArtikelStammDataRow["Artikelverkaufspreis"]);
									else VerkaufspreisAlt = 0;

									if (VerkaufspreisNeu != VerkaufspreisAlt)
									{
										ArtikelVeraendert = true;

										ArtikelUpdateDC.Parameters.Clear();
										ArtikelUpdateDC.Parameters.Add(new SqlParameter("@ID", ArtikelID));
										ArtikelUpdateDC.Parameters.Add(new SqlParameter("@Verkaufspreis", VerkaufspreisNeu));
										ArtikelUpdateDC.Parameters.Add(new SqlParameter("@Verkaufspreisdatum", NeueGueltigkeit));
										ArtikelUpdateDC.ExecuteNonQuery();
									}

									// Tier prices are rescaled only when the article has a
									// tier-price row (Preis1 not NULL from the left join). This
									// happens even when the article price itself was unchanged.
									if (!(PreislisteArtikelStammDataRow["Preis1"] == System.DBNull.Value))
									{
										// The factor is the old price divided by the new one, and
										// each tier price is divided by it. For example, an old
										// price of 20 and a new price of 10 give a factor of 2, so
										// a tier price of 18 becomes 9.
										if (VerkaufspreisNeu == 0) FaktorNeu = Verkaufspreis;
										else FaktorNeu = Verkaufspreis / VerkaufspreisNeu;
										// A zero factor is replaced by 1, so the division in the
										// loop never divides by zero.
										if (FaktorNeu == 0) FaktorNeu = 1;

										ArtikelStaffelUpdateDC.Parameters.Clear();
										ArtikelStaffelUpdateDC.Parameters.Add(new SqlParameter("@ArtikelID", ArtikelID));
										// Handles Preis1 to Preis10. All ten parameters must be
										// added because the UPDATE names each one.
										for (int i = 1; i < 11; i++)
										{
											if (!(PreislisteArtikelStammDataRow["Preis" + i.ToString()] == System.DBNull.Value))
											{
												ArtikelStaffelUpdateDC.Parameters.Add(new SqlParameter("@Preis" + i.ToString(), Convert.ToDouble(PreislisteArtikelStammDataRow["Preis" + i.ToString()]) / FaktorNeu));
												// A factor of 1 or a tier price of 0 leaves the
												// value unchanged, so only other cases mark the
												// article as changed.
												if (FaktorNeu != 1 && Convert.ToDouble(PreislisteArtikelStammDataRow["Preis" + i.ToString()]) != 0) ArtikelVeraendert = true;
											}
											else ArtikelStaffelUpdateDC.Parameters.Add(new SqlParameter("@Preis" + i.ToString(), SqlDbType.BigInt));
										}
										ArtikelStaffelUpdateDC.ExecuteNonQuery();
									}
								}
							}
						}
						else
						{
							if ((PreislisteVon != Guid.Empty && PreislisteArtikelStammDataRow["Preislisteverkaufspreis"] != System.DBNull.Value) || 
								(PreislisteVon == Guid.Empty && PreislisteArtikelStammDataRow["Artikelverkaufspreis"] != System.DBNull.Value))
							{
								if (PreislisteVon == Guid.Empty)
									Verkaufspreis = Convert.ToDouble(PreislisteArtikelStammDataRow["Artikelverkaufspreis"]);
								else
									Verkaufspreis = Convert.ToDouble(PreislisteArtikelStammDataRow["Preislisteverkaufspreis"]);

								if ( VKPreis0umrechnen == false || Verkaufspreis == 0)
								{
									// In the price-list branch the article counts as changed as
									// soon as it passes the filters, whether or not the stored
									// value differs.
									ArtikelVeraendert = true;

									if (PreislisteVon == Guid.Empty)
									{
										VKMengeneinheit = (Guid)PreislisteArtikelStammDataRow["Artikelverrechnungsmengeeinheit"];
										NeuesVerrechnungsmenge = Convert.ToDouble(PreislisteArtikelStammDataRow["ArtikelVerrechnungseinheit"]);
										NeueGueltigkeit = DateTime.Today;
									}
									else
									{
										VKMengeneinheit = (Guid)PreislisteArtikelStammDataRow["Preislisteverrechnungsmengeeinheit"];
										NeuesVerrechnungsmenge = Convert.ToDouble(PreislisteArtikelStammDataRow["PreislisteVerrechnungseinheit"]);
										NeueGueltigkeit = Convert.ToDateTime(PreislisteArtikelStammDataRow["Preislistegültikkeitab"]);
									}
									VerkaufspreisNeu = Umrechnen(Verkaufspreis);

									// A target date left at the preset year or earlier counts as
									// empty, so the date taken from the source is kept. Either way
									// the time of day is dropped on the next line.
									if (DateTimePickerGueltigAbAuf.Value.Year > 2000) NeueGueltigkeit = DateTimePickerGueltigAbAuf.Value;
									NeueGueltigkeit = new DateTime(NeueGueltigkeit.Year, NeueGueltigkeit.Month, NeueGueltigkeit.Day, 0, 0, 0);

									PreislisteDA.SelectCommand.Parameters.Clear();
									PreislisteDA.SelectCommand.Parameters.Add(new SqlParameter("@ArtikelID", ArtikelID));
									PreislisteDA.SelectCommand.Parameters.Add(new SqlParameter("@Preisliste", PreislisteAuf));
									// Clearing the data set is required, otherwise Rows[0] below
									// could still be the previous article's row.
									PreislisteDataSet.Clear();
									PreislisteDA.Fill(PreislisteDataSet);

									// When the target list has no row for this article, a new row
									// is created with a fresh ID. Rows[0] is then either the
									// fetched newest row or this new one.
									if (PreislisteDataSet.Tables["Preislisten"].Rows.Count == 0)
									{
										DataRow NeuePreislisteDataRow;
										NeuePreislisteDataRow = PreislisteDataSet.Tables["Preislisten"].NewRow();
										NeuePreislisteDataRow["ID"] = Guid.NewGuid();
										NeuePreislisteDataRow["ArtikelID"] = ArtikelID;
										NeuePreislisteDataRow["Preisliste"] = PreislisteAuf;
										PreislisteDataSet.Tables["Preislisten"].Rows.Add(NeuePreislisteDataRow);
									}

									PreislisteDataSet.Tables["Preislisten"].Rows[0]["VerrechnungsmengeEinheit"] = VKMengeneinheit;
									PreislisteDataSet.Tables["Preislisten"].Rows[0]["Verrechnungsmenge"] = NeuesVerrechnungsmenge;
									PreislisteDataSet.Tables["Preislisten"].Rows[0]["GültikkeitAb"] = NeueGueltigkeit;
									PreislisteDataSet.Tables["Preislisten"].Rows[0]["Verkaufspreis"] = VerkaufspreisNeu;
									// Update writes the changed or added row through the adapter's
									// commands, one article at a time.
									PreislisteDA.Update(PreislisteDataSet);
								}
							}
						}
						// Aenderungen counts articles, not rows, because the whole block runs only
						// on the first row of an article.
						if (ArtikelVeraendert)
						{
							Aenderungen++;
							LabelSaetze.Text = Aenderungen.ToString();
							LabelSaetze.Refresh();
						}
					}

					// Set for every row, including skipped ones, so the comparison above always
					// uses the row just before.
					ArtikelVorherigeID = ArtikelID;
					#endregion
				}
				PreislisteArtikelStammDataSet.Dispose();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Optionally swaps one exact price for another, converts by Kurs alt / Kurs neu, then
		/// rounds to the chosen step. For example, with VK-Preis von 9.90, VK-Preis auf 10.00 and
		/// rates 1.2 and 1.5, a price of 9.90 becomes 10.00 × 1.2 / 1.5 = 8.00.
		/// </summary>
		public double Umrechnen(double Verkaufpreis)
		{
			double ret = Verkaufpreis;

			// A VK-Preis von of 0 turns the swap off, so a zero price is never replaced.
			if (this.TextBoxVKPreisVon.Value != 0 && this.TextBoxVKPreisVon.Value == ret)
				ret = TextBoxVKPreisAuf.Value;
			// Callers must ensure Kurs neu is above 0. PreisListeAendern checks this before any
			// run.
			ret = ret * TextBoxKursAlt.Value / TextBoxKursNeu.Value;

            switch (ComboBoxRunden.SelectedIndex)
            {
                // Steps 10 and 100 divide, round to a whole number and multiply back. Math.Round
                // rounds midpoints to even here, so 250 with step 100 gives 2.5 → 2 → 200, while
                // 123.4 gives 100.
                case 4: return (Math.Round(ret / 100, 0) * 100);
                case 3: return (Math.Round(ret / 10, 0) * 10);
                case 2: return Math.Round(ret, 0);
                case 1: return Math.Round(ret, 1);
                // Index 0, or no selection (-1), rounds to two decimals.
                default: return Math.Round(ret, 2);
            }
		}

		#region Artikel DataAdapter
		/// <summary>
		/// Loads the candidate rows for one run. Each article is joined to its matching source
		/// price-list rows, its tier-price row and its goods-group constant, and is filtered by
		/// every range entered on the form.
		/// </summary>
		public class PreislisteArtikelStammDataAdapter : DAL.Common.DBAL.DataAdapterBase
		{
            public PreislisteArtikelStammDataAdapter(System.Data.IDbConnection DbConnection,
                DAL.Common.Tabellennamen Tabellennamen, string ArtNrVon, string ArtNrBis, string ArtCodeVon, string ArtCodeBis,
                string WarenGruppeVon, string WarenGruppeBis, Guid PreisListeVon, DateTime GueltigAbVon, DateTime GueltigAbBis)
                : base(DbConnection)
            {
                // The price-list join keeps only entries of the source list within the validity
                // range. Articles without such an entry still appear, with NULL price-list
                // columns. Because the WHERE compares wgr.nummer, articles without a goods group
                // drop out. Deleted articles are excluded by a.gelöscht = 0.
                string Sql =
                "select a.id as ArtikelID, a.verkaufspreis as Artikelverkaufspreis, a.Verrechnungsmenge as ArtikelVerrechnungseinheit, a.verrechnungsmengeeinheit as Artikelverrechnungsmengeeinheit, " +
                "apl.Verrechnungsmenge as PreislisteVerrechnungseinheit, apl.verrechnungsmengeeinheit as Preislisteverrechnungsmengeeinheit, apl.verkaufspreis as Preislisteverkaufspreis, apl.gültikkeitab as Preislistegültikkeitab, " +
                "Preis1, Preis2, Preis3, Preis4, Preis5, Preis6, Preis7, Preis8, Preis9, Preis10 " +
                "from $ARTIKEL$ as a left outer join $PREISLISTEN$ as apl on a.id = apl.artikelid and apl.preisliste = @PreisListeVon" +
                " and apl.gültikkeitab >= @GueltigAbVon and apl.gültikkeitab <= @GueltigAbBis " +
                "left outer join $ARTIKELSTAFFELPREIS$ as asp on a.id = asp.artikelid " +
                "left outer join $KONSTANTEN$ as wgr on a.warengruppe = wgr.id and wgr.kennung = 'WARENGRP' " +
                "where a.gelöscht = 0 and a.artikelnummer >= @ArtNrVon and a.artikelnummer <= @ArtNrBis " +
                " and a.artikelcode >= @ArtCodeVon and a.artikelcode <= @ArtCodeBis " +
                " and wgr.nummer >= @WarenGruppeVon and wgr.nummer <= @WarenGruppeBis" +
                " order by a.id, apl.gültikkeitab desc; ";

                this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(Sql);
                this.SelectCommand.Parameters.Add(new SqlParameter("@PreisListeVon", PreisListeVon));
                this.SelectCommand.Parameters.Add(new SqlParameter("@GueltigAbVon", GueltigAbVon.Date));
                // Extends the end date to one second before the next midnight, so entries from
                // anywhere on the last day are included.
                this.SelectCommand.Parameters.Add(new SqlParameter("@GueltigAbBis", GueltigAbBis.Date.AddDays(1).AddSeconds(-1)));
                // Bounds are trimmed before the string comparisons in SQL.
                this.SelectCommand.Parameters.Add(new SqlParameter("@ArtNrVon", ArtNrVon.Trim()));
                this.SelectCommand.Parameters.Add(new SqlParameter("@ArtNrBis", ArtNrBis.Trim()));
                this.SelectCommand.Parameters.Add(new SqlParameter("@ArtCodeVon", ArtCodeVon.Trim()));
                this.SelectCommand.Parameters.Add(new SqlParameter("@ArtCodeBis", ArtCodeBis.Trim()));
                this.SelectCommand.Parameters.Add(new SqlParameter("@WarenGruppeVon", WarenGruppeVon));
                this.SelectCommand.Parameters.Add(new SqlParameter("@WarenGruppeBis", WarenGruppeBis));
                // The loop in ArtikelPreisAenderungslauf reads the result from the table named
                // "Artikelstamm", which this mapping creates.
                _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "Artikelstamm"));
            }
		}
		#endregion
	}
}
