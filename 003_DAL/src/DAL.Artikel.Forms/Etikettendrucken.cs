/*
 * Exports article labels to a label data file, either a dBASE table or a semicolon-separated CSV
 * file, for a chosen range of article numbers and article codes. InitViewLists fills the selection
 * controls and their defaults. The F8 menu item then calls EtikettenSave, which reads the settings
 * from those controls. EtikettenSave runs the nested EtikettenArtikelStammCommand query, keeps
 * only the first row of each article, and writes one record per requested copy. Each record gets a
 * running number that continues after the highest one already in the file. Descriptions go through
 * SplitString, which breaks them into four 25-character lines. Prices are written with a comma as
 * the decimal separator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Statistik.Reports;
using DAL.Firmendaten;
using System.IO;
using System.Data.OleDb;
using DAL.Common;
using DAL.Konstante;
using System.Collections.Generic;
using System.Reflection;
using DAL.Stammdaten;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Zusammenfassung für Etikettendrucken.
	/// </summary>
	public class Etikettendrucken : ControlBaseFirmenDaten
    {
        /// <summary>
        /// Bounds of the article-number range. InitViewLists opens them to 0 to 999999999 and turns
        /// off creating new numbers. EtikettenSave passes their text through
        /// ArtikelnummerConverter.ToDBValue before it goes into the query.
        /// </summary>
        private TextBoxArtikel TextBoxArtikelnummerVon;
        private TextBoxArtikel TextBoxArtikelnummerBis;
        private System.Windows.Forms.Label LabelArtikelnummerBis;
        private System.Windows.Forms.Label LabelArtikelnummerVon;
        private System.Windows.Forms.Label LabelPreisedrucken;
        private System.Windows.Forms.ComboBox ComboBoxPreisedrucken;
        private System.Windows.Forms.Label LabelArtikelcodeBis;
        private System.Windows.Forms.Label LabelArtikelcodeVON;
        private System.Windows.Forms.Label LabelPreisliste;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreisliste;
        private System.Windows.Forms.Label LabelSprache;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxSprache;
        private System.Windows.Forms.Label LabelAnzahlEtiketten;
        /// <summary>
        /// Number of records written per article. The export casts its value to int, so a fraction
        /// is cut off, and a value of 0 writes no records at all.
        /// </summary>
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlEtiketten;
        private System.Windows.Forms.Label LabelEtikettenformular;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxEtikettenFormular;
        private System.Windows.Forms.Label LabelDateiloeschen;
        /// <summary>
        /// When Yes, the target file is rebuilt from scratch. When No, records are appended to the
        /// existing file. A target file that does not exist is always treated as Yes.
        /// </summary>
        private Teslab.YesNoControl.YesNoControl YesNoControlDateiloeschen;
        private TextBoxArtikelCode TextBoxArtikelCodeBis;
        private TextBoxArtikelCode TextBoxArtikelCodeVon;
        private System.Windows.Forms.Label LabelSortierung;
        private System.Windows.Forms.ComboBox ComboBoxSortierung;
        /// <summary>
        /// Shows the count that EtikettenArtikelStammCommand.RowCount returns before the export
        /// starts.
        /// </summary>
        private System.Windows.Forms.Label LabelArtikelTotal;
        /// <summary>
        /// Counts the distinct articles processed so far. It is refreshed after each new ArtikelID
        /// during the read loop.
        /// </summary>
        private System.Windows.Forms.Label LabelAnzArtikel;
        /// <summary>
        /// Shows the running record number of the latest written label, so it starts at the highest
        /// number found in an appended file.
        /// </summary>
        private System.Windows.Forms.Label LabelSaetze;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label3;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWaehrung;
        private System.Windows.Forms.Label LabelWaehrung;
        private System.Windows.Forms.Label LabelEAN;
        /// <summary>
        /// When Yes, the EAN column is required and is filled from the query. When No, an EAN
        /// column that already exists in the target still gets an empty value.
        /// </summary>
        private Teslab.YesNoControl.YesNoControl YesNoControlEAN;
        private Teslab.AutoScalePanel.AutoScalePanel Panel;

        #region Constructor

        /// <summary>
        /// Verwendung nur im DesignModus
        /// </summary>
        public Etikettendrucken() : base (null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The company data handed to the base class is later cast to FirmenStammdaten by
        /// InitViewLists and by EtikettenSave, so it must be of that type.
        /// </summary>
        public Etikettendrucken(FirmenDaten fd) : base(fd)
        {
            InitializeComponent();

            // F8 and the menu entry both run the export through Etiketten.
            this.AddMenuItem("Etikettendatei ausgeben", new EventHandler(Etiketten), Shortcut.F8);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the lookup lists and sets the defaults that EtikettenSave reads. The export needs
        /// a selected item in every combo box, so this must run before the menu item is used.
        /// </summary>
        public override void InitViewLists()
		{
            // The designer has no company data, so the casts below would fail there.
            if (DesignMode == true)
                return;

            this.TextBoxArtikelnummerVon.AllowNewArtikelnummer = false;
            this.TextBoxArtikelnummerBis.AllowNewArtikelnummer = false;

            // The upper bound has nine digits, which matches the MaxLength of 9 set in the
            // designer. The default range therefore covers every number the box can take.
            this.TextBoxArtikelnummerVon.Text = "0";
            this.TextBoxArtikelnummerBis.Text = "999999999";

            this.TextBoxArtikelnummerVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();            
            this.TextBoxArtikelnummerBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

            this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;

            // An empty lower bound is the smallest possible string. Together with the long run of
            // z characters as the upper bound, this leaves the code range effectively open.
            this.TextBoxArtikelCodeVon.SetTextValue = "";
            this.TextBoxArtikelCodeBis.SetTextValue = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";

            this.TextBoxArtikelCodeVon.FirmenDaten = _FirmenDaten;
            this.TextBoxArtikelCodeBis.FirmenDaten = _FirmenDaten;

            this.TextBoxArtikelCodeVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
            this.TextBoxArtikelCodeBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

            // Index 0 is preselected. EtikettenSave only uses a price list when
            // SelectedKonstanteNummer is above 0, and otherwise falls back to the article's own
            // sales price.
            this.ComboBoxPreisliste.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Preisliste;
            this.ComboBoxPreisliste.SelectedIndex = 0;

            // The export reads SelectedKonstante.bezeichnung of this box for every record, so a
            // selection must exist.
            this.ComboBoxWaehrung.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Währung;
            this.ComboBoxWaehrung.SelectedIndex = 0;

            // A SelectedKonstanteNummer above 0 switches the export to foreign-language
            // descriptions and units.
            this.ComboBoxSprache.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Sprache;
            this.ComboBoxSprache.SelectedIndex = 0;

            // The value of the selected label-form constant is used as the target file path, not
            // as a display text.
            this.ComboBoxEtikettenFormular.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Etikettenformular;
            this.ComboBoxEtikettenFormular.SelectedIndex = 0;

            // The designer leaves the value at 0. Setting it to 1 here makes the default write one
            // record per article.
            this.TextBoxAnzahlEtiketten.Value = 1;

            // Index 0 is "Staffelpreise". The export takes its first letter, S, as the CODE field
            // and as the switch for filling the ten tier-price columns.
            this.ComboBoxPreisedrucken.SelectedIndex = 0;
            // Index 0 is "Artikelnummer", which is the text the query command checks,
            // case-insensitively, to sort by article number.
            this.ComboBoxSortierung.SelectedIndex = 0;                             

            // Overrides the designer value of true, so by default records are appended to an
            // existing file.
            this.YesNoControlDateiloeschen.Value = false;                        
        }		

        #endregion

        #region Methods
        #region Windows Form Designer generated code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.LabelWaehrung = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.LabelSaetze = new System.Windows.Forms.Label();
            this.LabelArtikelTotal = new System.Windows.Forms.Label();
            this.LabelAnzArtikel = new System.Windows.Forms.Label();
            this.LabelSortierung = new System.Windows.Forms.Label();
            this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
            this.LabelDateiloeschen = new System.Windows.Forms.Label();
            this.YesNoControlDateiloeschen = new Teslab.YesNoControl.YesNoControl();
            this.LabelAnzahlEtiketten = new System.Windows.Forms.Label();
            this.TextBoxAnzahlEtiketten = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelEtikettenformular = new System.Windows.Forms.Label();
            this.LabelSprache = new System.Windows.Forms.Label();
            this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
            this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
            this.ComboBoxPreisedrucken = new System.Windows.Forms.ComboBox();
            this.LabelPreisedrucken = new System.Windows.Forms.Label();
            this.LabelPreisliste = new System.Windows.Forms.Label();
            this.LabelArtikelcodeBis = new System.Windows.Forms.Label();
            this.LabelArtikelcodeVON = new System.Windows.Forms.Label();
            this.LabelEAN = new System.Windows.Forms.Label();
            this.YesNoControlEAN = new Teslab.YesNoControl.YesNoControl();
            this.ComboBoxWaehrung = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxArtikelCodeBis = new DAL.Artikel.Forms.TextBoxArtikelCode();
            this.TextBoxArtikelCodeVon = new DAL.Artikel.Forms.TextBoxArtikelCode();
            this.ComboBoxEtikettenFormular = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxSprache = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxArtikelnummerVon = new DAL.Artikel.Forms.TextBoxArtikel();
            this.TextBoxArtikelnummerBis = new DAL.Artikel.Forms.TextBoxArtikel();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.LabelEAN);
            this.Panel.Controls.Add(this.YesNoControlEAN);
            this.Panel.Controls.Add(this.LabelWaehrung);
            this.Panel.Controls.Add(this.ComboBoxWaehrung);
            this.Panel.Controls.Add(this.Label3);
            this.Panel.Controls.Add(this.Label2);
            this.Panel.Controls.Add(this.Label1);
            this.Panel.Controls.Add(this.LabelSaetze);
            this.Panel.Controls.Add(this.LabelArtikelTotal);
            this.Panel.Controls.Add(this.LabelAnzArtikel);
            this.Panel.Controls.Add(this.LabelSortierung);
            this.Panel.Controls.Add(this.ComboBoxSortierung);
            this.Panel.Controls.Add(this.TextBoxArtikelCodeBis);
            this.Panel.Controls.Add(this.TextBoxArtikelCodeVon);
            this.Panel.Controls.Add(this.LabelDateiloeschen);
            this.Panel.Controls.Add(this.YesNoControlDateiloeschen);
            this.Panel.Controls.Add(this.LabelAnzahlEtiketten);
            this.Panel.Controls.Add(this.TextBoxAnzahlEtiketten);
            this.Panel.Controls.Add(this.LabelEtikettenformular);
            this.Panel.Controls.Add(this.ComboBoxEtikettenFormular);
            this.Panel.Controls.Add(this.LabelSprache);
            this.Panel.Controls.Add(this.ComboBoxSprache);
            this.Panel.Controls.Add(this.ComboBoxPreisliste);
            this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
            this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
            this.Panel.Controls.Add(this.LabelArtikelnummerBis);
            this.Panel.Controls.Add(this.LabelArtikelnummerVon);
            this.Panel.Controls.Add(this.ComboBoxPreisedrucken);
            this.Panel.Controls.Add(this.LabelPreisedrucken);
            this.Panel.Controls.Add(this.LabelPreisliste);
            this.Panel.Controls.Add(this.LabelArtikelcodeBis);
            this.Panel.Controls.Add(this.LabelArtikelcodeVON);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(728, 358);
            this.Panel.TabIndex = 0;
            // 
            // LabelWaehrung
            // 
            this.LabelWaehrung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWaehrung.Location = new System.Drawing.Point(9, 96);
            this.LabelWaehrung.Name = "LabelWaehrung";
            this.LabelWaehrung.Size = new System.Drawing.Size(117, 21);
            this.LabelWaehrung.TabIndex = 259;
            this.LabelWaehrung.Text = "Währung";
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(405, 180);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(99, 21);
            this.Label3.TabIndex = 257;
            this.Label3.Text = "Total Etiketten";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(510, 153);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(19, 21);
            this.Label2.TabIndex = 256;
            this.Label2.Text = "/";
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(405, 153);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(46, 21);
            this.Label1.TabIndex = 255;
            this.Label1.Text = "Artikel";
            // 
            // LabelSaetze
            // 
            this.LabelSaetze.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSaetze.Location = new System.Drawing.Point(535, 180);
            this.LabelSaetze.Name = "LabelSaetze";
            this.LabelSaetze.Size = new System.Drawing.Size(71, 21);
            this.LabelSaetze.TabIndex = 254;
            this.LabelSaetze.Text = "0";
            this.LabelSaetze.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelArtikelTotal
            // 
            this.LabelArtikelTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelTotal.Location = new System.Drawing.Point(535, 153);
            this.LabelArtikelTotal.Name = "LabelArtikelTotal";
            this.LabelArtikelTotal.Size = new System.Drawing.Size(71, 21);
            this.LabelArtikelTotal.TabIndex = 253;
            this.LabelArtikelTotal.Text = "0";
            this.LabelArtikelTotal.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelAnzArtikel
            // 
            this.LabelAnzArtikel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAnzArtikel.Location = new System.Drawing.Point(457, 153);
            this.LabelAnzArtikel.Name = "LabelAnzArtikel";
            this.LabelAnzArtikel.Size = new System.Drawing.Size(47, 21);
            this.LabelAnzArtikel.TabIndex = 252;
            this.LabelAnzArtikel.Text = "0";
            this.LabelAnzArtikel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LabelSortierung
            // 
            this.LabelSortierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSortierung.Location = new System.Drawing.Point(9, 230);
            this.LabelSortierung.Name = "LabelSortierung";
            this.LabelSortierung.Size = new System.Drawing.Size(130, 21);
            this.LabelSortierung.TabIndex = 251;
            this.LabelSortierung.Text = "Sortierung";
            // 
            // ComboBoxSortierung
            // 
            this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSortierung.Items.AddRange(new object[] {
            "Artikelnummer",
            "Artikelcode"});
            this.ComboBoxSortierung.Location = new System.Drawing.Point(159, 230);
            this.ComboBoxSortierung.Name = "ComboBoxSortierung";
            this.ComboBoxSortierung.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxSortierung.TabIndex = 11;
            // 
            // LabelDateiloeschen
            // 
            this.LabelDateiloeschen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDateiloeschen.Location = new System.Drawing.Point(9, 301);
            this.LabelDateiloeschen.Name = "LabelDateiloeschen";
            this.LabelDateiloeschen.Size = new System.Drawing.Size(139, 21);
            this.LabelDateiloeschen.TabIndex = 249;
            this.LabelDateiloeschen.Text = "Bestehende Datei löschen";
            // 
            // YesNoControlDateiloeschen
            // 
            this.YesNoControlDateiloeschen.Auswahl1 = "&Ja";
            this.YesNoControlDateiloeschen.Auswahl2 = "&Nein";
            this.YesNoControlDateiloeschen.Location = new System.Drawing.Point(159, 301);
            this.YesNoControlDateiloeschen.Name = "YesNoControlDateiloeschen";
            this.YesNoControlDateiloeschen.Size = new System.Drawing.Size(175, 28);
            this.YesNoControlDateiloeschen.TabIndex = 13;
            this.YesNoControlDateiloeschen.Value = true;
            // 
            // LabelAnzahlEtiketten
            // 
            this.LabelAnzahlEtiketten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAnzahlEtiketten.Location = new System.Drawing.Point(9, 176);
            this.LabelAnzahlEtiketten.Name = "LabelAnzahlEtiketten";
            this.LabelAnzahlEtiketten.Size = new System.Drawing.Size(130, 21);
            this.LabelAnzahlEtiketten.TabIndex = 247;
            this.LabelAnzahlEtiketten.Text = "Anzahl Ausdrucke";
            // 
            // TextBoxAnzahlEtiketten
            // 
            this.TextBoxAnzahlEtiketten.AllowNegativeNumbers = false;
            this.TextBoxAnzahlEtiketten.Decimal = ((byte)(0));
            this.TextBoxAnzahlEtiketten.Location = new System.Drawing.Point(159, 177);
            this.TextBoxAnzahlEtiketten.Name = "TextBoxAnzahlEtiketten";
            this.TextBoxAnzahlEtiketten.Size = new System.Drawing.Size(160, 20);
            this.TextBoxAnzahlEtiketten.TabIndex = 9;
            this.TextBoxAnzahlEtiketten.Text = "0";
            this.TextBoxAnzahlEtiketten.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAnzahlEtiketten.Value = 0D;
            // 
            // LabelEtikettenformular
            // 
            this.LabelEtikettenformular.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelEtikettenformular.Location = new System.Drawing.Point(9, 150);
            this.LabelEtikettenformular.Name = "LabelEtikettenformular";
            this.LabelEtikettenformular.Size = new System.Drawing.Size(131, 21);
            this.LabelEtikettenformular.TabIndex = 245;
            this.LabelEtikettenformular.Text = "Etiketten - Art";
            // 
            // LabelSprache
            // 
            this.LabelSprache.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSprache.Location = new System.Drawing.Point(9, 123);
            this.LabelSprache.Name = "LabelSprache";
            this.LabelSprache.Size = new System.Drawing.Size(131, 21);
            this.LabelSprache.TabIndex = 243;
            this.LabelSprache.Text = "Sprache";
            // 
            // LabelArtikelnummerBis
            // 
            this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelnummerBis.Location = new System.Drawing.Point(405, 18);
            this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
            this.LabelArtikelnummerBis.Size = new System.Drawing.Size(31, 20);
            this.LabelArtikelnummerBis.TabIndex = 241;
            this.LabelArtikelnummerBis.Text = "bis";
            // 
            // LabelArtikelnummerVon
            // 
            this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelnummerVon.Location = new System.Drawing.Point(9, 18);
            this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
            this.LabelArtikelnummerVon.Size = new System.Drawing.Size(142, 20);
            this.LabelArtikelnummerVon.TabIndex = 240;
            this.LabelArtikelnummerVon.Text = "Artikelnummer von";
            // 
            // ComboBoxPreisedrucken
            // 
            this.ComboBoxPreisedrucken.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreisedrucken.Items.AddRange(new object[] {
            "Staffelpreise",
            "Listenpreis",
            "Keine Preise"});
            this.ComboBoxPreisedrucken.Location = new System.Drawing.Point(159, 203);
            this.ComboBoxPreisedrucken.Name = "ComboBoxPreisedrucken";
            this.ComboBoxPreisedrucken.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxPreisedrucken.TabIndex = 10;
            // 
            // LabelPreisedrucken
            // 
            this.LabelPreisedrucken.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPreisedrucken.Location = new System.Drawing.Point(9, 203);
            this.LabelPreisedrucken.Name = "LabelPreisedrucken";
            this.LabelPreisedrucken.Size = new System.Drawing.Size(130, 21);
            this.LabelPreisedrucken.TabIndex = 236;
            this.LabelPreisedrucken.Text = "Preise drucken";
            // 
            // LabelPreisliste
            // 
            this.LabelPreisliste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPreisliste.Location = new System.Drawing.Point(9, 69);
            this.LabelPreisliste.Name = "LabelPreisliste";
            this.LabelPreisliste.Size = new System.Drawing.Size(117, 21);
            this.LabelPreisliste.TabIndex = 214;
            this.LabelPreisliste.Text = "Preisliste";
            // 
            // LabelArtikelcodeBis
            // 
            this.LabelArtikelcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelcodeBis.Location = new System.Drawing.Point(405, 44);
            this.LabelArtikelcodeBis.Name = "LabelArtikelcodeBis";
            this.LabelArtikelcodeBis.Size = new System.Drawing.Size(31, 20);
            this.LabelArtikelcodeBis.TabIndex = 208;
            this.LabelArtikelcodeBis.Text = "bis";
            // 
            // LabelArtikelcodeVON
            // 
            this.LabelArtikelcodeVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelcodeVON.Location = new System.Drawing.Point(9, 44);
            this.LabelArtikelcodeVON.Name = "LabelArtikelcodeVON";
            this.LabelArtikelcodeVON.Size = new System.Drawing.Size(130, 20);
            this.LabelArtikelcodeVON.TabIndex = 207;
            this.LabelArtikelcodeVON.Text = "Artikelcode von";
            // 
            // LabelEAN
            // 
            this.LabelEAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelEAN.Location = new System.Drawing.Point(9, 260);
            this.LabelEAN.Name = "LabelEAN";
            this.LabelEAN.Size = new System.Drawing.Size(139, 21);
            this.LabelEAN.TabIndex = 261;
            this.LabelEAN.Text = "Mit EAN-Nummer ";
            // 
            // YesNoControlEAN
            // 
            this.YesNoControlEAN.Auswahl1 = "&Ja";
            this.YesNoControlEAN.Auswahl2 = "&Nein";
            this.YesNoControlEAN.Location = new System.Drawing.Point(159, 260);
            this.YesNoControlEAN.Name = "YesNoControlEAN";
            this.YesNoControlEAN.Size = new System.Drawing.Size(175, 28);
            this.YesNoControlEAN.TabIndex = 12;
            this.YesNoControlEAN.Value = false;
            // 
            // ComboBoxWaehrung
            // 
            this.ComboBoxWaehrung.DefaultValue = null;
            this.ComboBoxWaehrung.Konstanten = null;
            this.ComboBoxWaehrung.Location = new System.Drawing.Point(159, 96);
            this.ComboBoxWaehrung.Name = "ComboBoxWaehrung";
            this.ComboBoxWaehrung.SelectedKonstante = null;
            this.ComboBoxWaehrung.SelectedKonstanteNummer = -1;
            this.ComboBoxWaehrung.SelectedKonstanteWert = "";
            this.ComboBoxWaehrung.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxWaehrung.TabIndex = 6;
            // 
            // TextBoxArtikelCodeBis
            // 
            this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCodeBis.ArtikelItemView = null;
            this.TextBoxArtikelCodeBis.ArtikelViewList = null;
            this.TextBoxArtikelCodeBis.DefaultValue = null;
            this.TextBoxArtikelCodeBis.FilteredArtikelViewList = null;
            this.TextBoxArtikelCodeBis.FirmenDaten = null;
            this.TextBoxArtikelCodeBis.Location = new System.Drawing.Point(442, 44);
            this.TextBoxArtikelCodeBis.Name = "TextBoxArtikelCodeBis";
            this.TextBoxArtikelCodeBis.Size = new System.Drawing.Size(257, 23);
            this.TextBoxArtikelCodeBis.TabIndex = 4;
            // 
            // TextBoxArtikelCodeVon
            // 
            this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCodeVon.ArtikelItemView = null;
            this.TextBoxArtikelCodeVon.ArtikelViewList = null;
            this.TextBoxArtikelCodeVon.DefaultValue = null;
            this.TextBoxArtikelCodeVon.FilteredArtikelViewList = null;
            this.TextBoxArtikelCodeVon.FirmenDaten = null;
            this.TextBoxArtikelCodeVon.Location = new System.Drawing.Point(159, 44);
            this.TextBoxArtikelCodeVon.Name = "TextBoxArtikelCodeVon";
            this.TextBoxArtikelCodeVon.Size = new System.Drawing.Size(234, 23);
            this.TextBoxArtikelCodeVon.TabIndex = 3;
            // 
            // ComboBoxEtikettenFormular
            // 
            this.ComboBoxEtikettenFormular.DefaultValue = null;
            this.ComboBoxEtikettenFormular.Konstanten = null;
            this.ComboBoxEtikettenFormular.Location = new System.Drawing.Point(159, 150);
            this.ComboBoxEtikettenFormular.Name = "ComboBoxEtikettenFormular";
            this.ComboBoxEtikettenFormular.SelectedKonstante = null;
            this.ComboBoxEtikettenFormular.SelectedKonstanteNummer = -1;
            this.ComboBoxEtikettenFormular.SelectedKonstanteWert = "";
            this.ComboBoxEtikettenFormular.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxEtikettenFormular.TabIndex = 8;
            // 
            // ComboBoxSprache
            // 
            this.ComboBoxSprache.DefaultValue = null;
            this.ComboBoxSprache.Konstanten = null;
            this.ComboBoxSprache.Location = new System.Drawing.Point(159, 123);
            this.ComboBoxSprache.Name = "ComboBoxSprache";
            this.ComboBoxSprache.SelectedKonstante = null;
            this.ComboBoxSprache.SelectedKonstanteNummer = -1;
            this.ComboBoxSprache.SelectedKonstanteWert = "";
            this.ComboBoxSprache.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxSprache.TabIndex = 7;
            // 
            // ComboBoxPreisliste
            // 
            this.ComboBoxPreisliste.DefaultValue = null;
            this.ComboBoxPreisliste.Konstanten = null;
            this.ComboBoxPreisliste.Location = new System.Drawing.Point(159, 69);
            this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
            this.ComboBoxPreisliste.SelectedKonstante = null;
            this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
            this.ComboBoxPreisliste.SelectedKonstanteWert = "";
            this.ComboBoxPreisliste.Size = new System.Drawing.Size(160, 21);
            this.ComboBoxPreisliste.TabIndex = 5;
            // 
            // TextBoxArtikelnummerVon
            // 
            this.TextBoxArtikelnummerVon.ArtikelItemView = null;
            this.TextBoxArtikelnummerVon.DefaultValue = null;
            this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(159, 18);
            this.TextBoxArtikelnummerVon.MaxLength = 9;
            this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
            this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.erstes_Feld;
            this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(160, 20);
            this.TextBoxArtikelnummerVon.TabIndex = 1;
            this.TextBoxArtikelnummerVon.Text = "0";
            this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxArtikelnummerBis
            // 
            this.TextBoxArtikelnummerBis.ArtikelItemView = null;
            this.TextBoxArtikelnummerBis.DefaultValue = null;
            this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(442, 18);
            this.TextBoxArtikelnummerBis.MaxLength = 9;
            this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
            this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.erstes_Feld;
            this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(160, 20);
            this.TextBoxArtikelnummerBis.TabIndex = 2;
            this.TextBoxArtikelnummerBis.Text = "999999999";
            this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Etikettendrucken
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Artikeletiketten";
            this.Name = "Etikettendrucken";
            this.ProgID = "D010:";
            this.Size = new System.Drawing.Size(728, 512);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

		}				

		#endregion
		#endregion
	
        #region Implementation of Eventhandling

        /// <summary>
        /// Menu handler registered in the constructor. It ignores sender and arguments and just
        /// runs the export.
        /// </summary>
        public void Etiketten(object sender, EventArgs e)
        {
            EtikettenSave();
        }

        /// <summary>
        /// Runs the query once for the row count and once for the data. It checks the target path,
        /// then takes the dBASE branch (template copy, OLE DB inserts) or the CSV branch (header
        /// scan, CsvExport). Every failed check shows a message and returns before anything is
        /// written.
        /// </summary>
        public void EtikettenSave()
        {
            // Used only in the dBASE branch.
            OleDbConnection myConnection = null;
            OleDbCommand comm = null;
            OleDbDataReader reader = null;
            
            bool Loeschen = YesNoControlDateiloeschen.Value;
            // The user's choice whether to write EAN numbers.
            bool EAN_gedruckt = YesNoControlEAN.Value;            
            // Whether the target table or file already has an EAN column. It is set by copying the
            // EAN template, by probing the dBASE table, or by reading the CSV header.
            bool EAN_vorhanden = false;

            int iDruckEtiketten = 0;
            int iAnzahlArtikel = 0;
            // A value of -1 means the highest existing running number is not known yet. Creating a
            // new file sets it to 0, and every record is numbered lfdNr plus the count written so
            // far.
            int lfdNr = -1;
            string Dateiname = "";

            EtikettenArtikelStammCommand rs = null;

            string xbez = ""; 
            string xab_menge = "";
            string xpreis = "";
            int xi = 0;
            // The query returns several rows per article, one for each joined tier-price or
            // price-list row. This field remembers the last ArtikelID so that only the first row
            // of each article produces records.
            Guid LastArticleID = Guid.Empty;

            // Prices and quantities are formatted with this provider, so they are written with a
            // comma instead of a point. The default format that Convert.ToString applies does not
            // use NumberDecimalDigits, so only the separator matters here.
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
            nfi.NumberDecimalDigits = 2;
            nfi.NumberDecimalSeparator = ",";

            Guid tempPreisListenID = Guid.Empty;
            // Without a real selection the empty Guid is passed. The same empty Guid later tells
            // the loop not to use foreign-language text.
            if (ComboBoxPreisliste.SelectedKonstanteNummer > 0)
                tempPreisListenID = ComboBoxPreisliste.SelectedKonstante.ID;

            Guid tempSprachenID = Guid.Empty;
            if (ComboBoxSprache.SelectedKonstanteNummer > 0)
                tempSprachenID = ComboBoxSprache.SelectedKonstante.ID;

            // The code range is taken from the inner TextBoxArtikelCodeNormal, and the initial
            // literals are replaced at once.
            string tempArtCodeVon = "";
            tempArtCodeVon = TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text;

            string tempArtCodeBis = "zzzzzzzzzzzzzzzzzzzz";
            tempArtCodeBis = TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text;

            string tempArtikelnummerVon;
            tempArtikelnummerVon = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerVon.Text);

            string tempArtikelnummerBis;
            tempArtikelnummerBis = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerBis.Text);

            FileInfo fi = null;

            // Builds the query with both ranges, the price-list and language IDs as strings, and
            // the displayed sort text. ComboBoxSortierung must have a selected item, or ToString
            // throws.
            rs = new EtikettenArtikelStammCommand(
                    ((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen, tempArtikelnummerVon, tempArtikelnummerBis,
                    tempArtCodeVon, tempArtCodeBis, tempPreisListenID.ToString(), tempSprachenID.ToString(), this.ComboBoxSortierung.SelectedItem.ToString());

            // Reading RowCount runs the whole command batch once. The number shown counts articles
            // in the range, not the joined rows.
            LabelArtikelTotal.Text = rs.RowCount.ToString();
            LabelArtikelTotal.Refresh();
            
            
            // The target path comes from the selected label-form constant's value.
            Dateiname = ComboBoxEtikettenFormular.SelectedKonstanteWert;
            
            // Only values that contain a backslash are accepted, so a bare name such as LABEL is
            // rejected before any file access.
            if (Dateiname.IndexOf("\\") == -1)
            {
                MessageBox.Show("Pfadangabe fehlt in " + Dateiname + "! \nKeine Etiketten erstellt!");
                return;
            }

            // A path without an extension gets .DBF added. For example, C:\Etiketten\LABEL becomes
            // C:\Etiketten\LABEL.DBF and takes the dBASE branch.
            fi = new FileInfo(Dateiname);
            if (fi.Extension == "")
                fi = new FileInfo(Dateiname + ".DBF");
            // The check is case-insensitive. Anything other than .DBF or .CSV stops the export.
            if ((fi.Extension.ToUpper() != ".DBF") && (fi.Extension.ToUpper() != ".CSV"))
            {
                MessageBox.Show("Dateierweiterung nicht DBF oder CSV in " + Dateiname + "! \nKeine Etiketten erstellt!");             
                return;
            }
            
            // Reduced to the bare file name without extension. The dBASE branch uses it as the
            // table name in SQL and as the base name of the index files.
            Dateiname = fi.Name.Replace(fi.Extension, "");            

            // The dBASE templates are read from this assembly's embedded resources.
            Assembly ass = Assembly.GetExecutingAssembly();

            // After this line Loeschen is true whenever the target file is missing, so both
            // branches treat a new file like a rebuilt one.
            Loeschen = Loeschen || !File.Exists(fi.FullName);

            if (fi.Extension.ToUpper() == ".DBF")
            {
                // Deletes index files with the table's base name in any of the four dBASE index
                // formats before rows are added.
                if (File.Exists(fi.DirectoryName + "\\" + Dateiname + ".NTX"))
                    File.Delete(fi.DirectoryName + "\\" + Dateiname + ".NTX");
                if (File.Exists(fi.DirectoryName + "\\" + Dateiname + ".NDX"))
                    File.Delete(fi.DirectoryName + "\\" + Dateiname + ".NDX");
                if (File.Exists(fi.DirectoryName + "\\" + Dateiname + ".MDX"))
                    File.Delete(fi.DirectoryName + "\\" + Dateiname + ".MDX");
                if (File.Exists(fi.DirectoryName + "\\" + Dateiname + ".CDX"))
                    File.Delete(fi.DirectoryName + "\\" + Dateiname + ".CDX");

                // Because of the line above, this test comes down to Loeschen alone.
                if ((Loeschen | !File.Exists(fi.FullName)))
                {
                    try
                    {
                        // The resource name is the assembly name plus the template path. The
                        // ETIKETT1 template is used when EAN numbers are wanted, and ETIKETT
                        // otherwise.
                        string str_ressourcenname = ass.GetName().Name + (EAN_gedruckt ? ".Artikel.Listen.ETIKETT1.DBF" : ".Artikel.Listen.ETIKETT.DBF");
                        // FileMode.Create truncates an existing file, so a rebuilt table starts
                        // from the empty template.
                        FileStream oFileStream = new FileStream(fi.FullName, FileMode.Create);
                        BinaryWriter oBinaryWriter = new BinaryWriter(oFileStream);
                        BinaryReader oBinaryReader = new BinaryReader(ass.GetManifestResourceStream(str_ressourcenname));
                        // Copies the whole template in one read. If the resource is missing,
                        // GetManifestResourceStream returns null, the BinaryReader constructor
                        // throws, and the catch below reports it.
                        oBinaryWriter.Write(oBinaryReader.ReadBytes((int)oBinaryReader.BaseStream.Length));
                        oBinaryReader.Close();
                        oBinaryWriter.Close();
                        oFileStream.Close();
                        // A fresh copy has no records, so numbering starts after 0. The EAN column
                        // exists exactly when the EAN template was copied.
                        lfdNr = 0;
                        EAN_vorhanden = EAN_gedruckt;
                    }
                    catch
                    {
                        MessageBox.Show(fi.FullName + " kann nicht erstellt werden! Pfad oder Dateiname fehlerhaft. \nKeine Etiketten erstellt!");                        
                        return;
                    }
                }

                // Also covers the append case when the file has been removed since the earlier
                // existence check.
                if (!File.Exists(fi.FullName))
                {
                    MessageBox.Show(fi.FullName + " kann nicht erstellt werden! Pfad oder Dateiname fehlerhaft. \nKeine Etiketten erstellt!");                    
                    return;
                }
                else
                {
                    string connStr;
                    // With the Jet provider and dBASE IV, the data source is the folder and each
                    // .DBF file in it is a table named after its base name. That is why Dateiname
                    // serves as the table name.
                    connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fi.DirectoryName + ";Extended Properties=dBASE IV;";

                    myConnection = new OleDbConnection(connStr);

                    try
                    {
                        myConnection.Open();

                        // Probes for the EAN column by selecting it. Success proves it exists. On
                        // failure the export stops only if EAN numbers were requested, and
                        // otherwise goes on without that column.
                        if (!EAN_vorhanden)
                        {
                            try
                            {
                                comm = new OleDbCommand();
                                comm.Connection = myConnection;                                   
                                comm.CommandText = "SELECT top 1 EANNummer FROM " + Dateiname + " ORDER BY EANNummer desc";
                                reader = comm.ExecuteReader();
                                reader.Close();
                                EAN_vorhanden = true;
                            }
                            catch
                            {
                                if (EAN_gedruckt)
                                {
                                    MessageBox.Show(fi.FullName + " hat kein EANNummer Feld. Export ist nicht möglich!");
                                    return;
                                }
                            }
                        }
                        
                        // In append mode, reads the highest stored running number. If the table is
                        // empty, lfdNr stays -1, so the first new record gets number 0.
                        if (lfdNr < 0)
                        {
                            comm = new OleDbCommand();
                            comm.Connection = myConnection;
                            comm.CommandText = "SELECT top 1 lfdnr FROM " + Dateiname +  " ORDER BY lfdnr desc";
                            reader = comm.ExecuteReader();
                            if (reader.Read())
                            {
                                if (reader["lfdnr"] != DBNull.Value)
                                    lfdNr = Convert.ToInt16(reader["lfdnr"]);
                            }
                            reader.Close();
                        }

                        // The EANNUMMER column is included when EAN output was requested or the
                        // table already has that column, so existing tables keep getting a value
                        // there.
                        comm = new OleDbCommand();
                        comm.Connection = myConnection;
                        comm.CommandText = "insert into " + Dateiname + "(LFDNR, ARTNR, BEZ1, BEZ2, BEZ3, BEZ4, VKPR, WAEHRUNG, "
                                + "VR_EINHEIT, VR_ME, CA_BREITE, BREITE, BREITENTXT, CA_GEWICHT, GEWICHT, GEW_TEXT, GEW_EINH, CODE, PRLISTE, "
                                + "AB_MENGE1, PREIS1, AB_MENGE2, PREIS2, AB_MENGE3, PREIS3, AB_MENGE4, PREIS4, AB_MENGE5, PREIS5, "
                                + "AB_MENGE6, PREIS6, AB_MENGE7, PREIS7, AB_MENGE8, PREIS8, AB_MENGE9, PREIS9, AB_MENGE10, PREIS10, ARTCODE" + (EAN_gedruckt | EAN_vorhanden ? ", EANNUMMER" : "") + ") "
                                + "VALUES(@LFDNR, @ARTNR, @BEZ1, @BEZ2, @BEZ3, @BEZ4, @VKPR, @WAEHRUNG, "
                                + "@VR_EINHEIT, @VR_ME, @CA_BREITE, @BREITE, @BREITENTXT, @CA_GEWICHT, @GEWICHT, @GEW_TEXT, @GEW_EINH, @CODE, @PRLISTE, "
                                + "@AB_MENGE1, @PREIS1, @AB_MENGE2, @PREIS2, @AB_MENGE3, @PREIS3, @AB_MENGE4, @PREIS4, @AB_MENGE5, @PREIS5, "
                                + "@AB_MENGE6, @PREIS6, @AB_MENGE7, @PREIS7, @AB_MENGE8, @PREIS8, @AB_MENGE9, @PREIS9, @AB_MENGE10, @PREIS10, @ARTCODE" + (EAN_gedruckt | EAN_vorhanden ? ", @EANNUMMER" : "") + ")";

                        // OLE DB binds these parameters by position, not by name, so the order of
                        // the Add calls must match the order of the VALUES list exactly. EANNUMMER
                        // is added last to match its position at the end.
                        comm.Parameters.Add("@LFDNR", OleDbType.BigInt, 5, "LFDNR");
                        comm.Parameters.Add("@ARTNR", OleDbType.VarChar, 15, "ARTNR");
                        comm.Parameters.Add("@BEZ1", OleDbType.VarChar, 25, "BEZ1");
                        comm.Parameters.Add("@BEZ2", OleDbType.VarChar, 25, "BEZ2");
                        comm.Parameters.Add("@BEZ3", OleDbType.VarChar, 25, "BEZ3");
                        comm.Parameters.Add("@BEZ4", OleDbType.VarChar, 25, "BEZ4");
                        comm.Parameters.Add("@VKPR", OleDbType.VarChar, 8, "VKPR");
                        comm.Parameters.Add("@WAEHRUNG", OleDbType.VarChar, 4, "WAEHRUNG");
                        comm.Parameters.Add("@VR_EINHEIT", OleDbType.BigInt, 7, "VR_EINHEIT");
                        comm.Parameters.Add("@VR_ME", OleDbType.VarChar, 4, "VR_ME");
                        comm.Parameters.Add("@CA_BREITE", OleDbType.VarChar, 4, "CA_BREITE");
                        comm.Parameters.Add("@BREITE", OleDbType.Numeric, 7, "BREITE");
                        comm.Parameters.Add("@BREITENTXT", OleDbType.VarChar, 10, "BREITENTXT");
                        comm.Parameters.Add("@CA_GEWICHT", OleDbType.VarChar, 4, "CA_GEWICHT");
                        comm.Parameters.Add("@GEWICHT", OleDbType.VarChar, 3, "GEWICHT");
                        comm.Parameters.Add("@GEW_TEXT", OleDbType.VarChar, 4, "GEW_TEXT");
                        comm.Parameters.Add("@GEW_EINH", OleDbType.VarChar, 4, "GEW_EINH");
                        comm.Parameters.Add("@CODE", OleDbType.VarChar, 1, "CODE");
                        comm.Parameters.Add("@PRLISTE", OleDbType.Integer, 1, "PRLISTE");
                        comm.Parameters.Add("@AB_MENGE1", OleDbType.VarChar, 10, "AB_MENGE1");
                        comm.Parameters.Add("@PREIS1", OleDbType.VarChar, 8, "PREIS1");
                        comm.Parameters.Add("@AB_MENGE2", OleDbType.VarChar, 10, "AB_MENGE2");
                        comm.Parameters.Add("@PREIS2", OleDbType.VarChar, 8, "PREIS2");
                        comm.Parameters.Add("@AB_MENGE3", OleDbType.VarChar, 10, "AB_MENGE3");
                        comm.Parameters.Add("@PREIS3", OleDbType.VarChar, 8, "PREIS3");
                        comm.Parameters.Add("@AB_MENGE4", OleDbType.VarChar, 10, "AB_MENGE4");
                        comm.Parameters.Add("@PREIS4", OleDbType.VarChar, 8, "PREIS4");
                        comm.Parameters.Add("@AB_MENGE5", OleDbType.VarChar, 10, "AB_MENGE5");
                        comm.Parameters.Add("@PREIS5", OleDbType.VarChar, 8, "PREIS5");
                        comm.Parameters.Add("@AB_MENGE6", OleDbType.VarChar, 10, "AB_MENGE6");
                        comm.Parameters.Add("@PREIS6", OleDbType.VarChar, 8, "PREIS6");
                        comm.Parameters.Add("@AB_MENGE7", OleDbType.VarChar, 10, "AB_MENGE7");
                        comm.Parameters.Add("@PREIS7", OleDbType.VarChar, 8, "PREIS7");
                        comm.Parameters.Add("@AB_MENGE8", OleDbType.VarChar, 10, "AB_MENGE8");
                        comm.Parameters.Add("@PREIS8", OleDbType.VarChar, 8, "PREIS8");
                        comm.Parameters.Add("@AB_MENGE9", OleDbType.VarChar, 10, "AB_MENGE9");
                        comm.Parameters.Add("@PREIS9", OleDbType.VarChar, 8, "PREIS9");
                        comm.Parameters.Add("@AB_MENGE10", OleDbType.VarChar, 10, "AB_MENGE10");
                        comm.Parameters.Add("@PREIS10", OleDbType.VarChar, 8, "PREIS10");
                        comm.Parameters.Add("@ARTCODE", OleDbType.VarChar, 20, "ARTCODE");
                        if (EAN_gedruckt | EAN_vorhanden)
                        {
                            comm.Parameters.Add("@EANNUMMER", OleDbType.VarChar, 15, "EANNUMMER");
                        }

                        // Runs the command a second time. The count statement runs again too, but
                        // only the select's rows are read.
                        IDataReader rd = rs.ExecuteReader();
                        LabelSaetze.Text = lfdNr.ToString();
                        LabelSaetze.Refresh();

                        LabelAnzArtikel.Text = iAnzahlArtikel.ToString();
                        LabelAnzArtikel.Refresh();
                                               
                        while (rd.Read())
                        {
                            // Rows come sorted by article and by price-list validity descending,
                            // so the row kept for each article carries the newest price-list
                            // entry.
                            if (LastArticleID != (Guid)rd["ArtikelID"])
                            {

                                LastArticleID = (Guid)rd["ArtikelID"];
                                iAnzahlArtikel++;

                                LabelAnzArtikel.Text = iAnzahlArtikel.ToString();
                                LabelAnzArtikel.Refresh();

                                // Writes the record once per copy. Each copy gets its own running
                                // number. For example, with a highest existing number of 41, three
                                // articles and two copies each get numbers 42 to 47.
                                for (int i = 0; i < (int)TextBoxAnzahlEtiketten.Value; i++)
                                {
                                    iDruckEtiketten++;

                                    LabelSaetze.Text = (lfdNr + iDruckEtiketten).ToString();
                                    LabelSaetze.Refresh();

                                    comm.Parameters["@LFDNR"].Value = (lfdNr + iDruckEtiketten);
                                    // Passes the article number through an integer, so a value
                                    // such as 000123 is written as 123.
                                    comm.Parameters["@ARTNR"].Value = Convert.ToInt32(rd["Artikelnummer"]).ToString();
                                    comm.Parameters["@ARTCODE"].Value = rd["Artikelcode"].ToString();

                                    // When EAN numbers are printed, the query's value is written.
                                    // When they are not printed but the column exists, an empty
                                    // string is bound, because the parameter is in the statement.
                                    if (EAN_gedruckt)
                                    {
                                        comm.Parameters["@EANNUMMER"].Value = rd["EANNummer"].ToString();
                                    }
                                    else if (EAN_vorhanden)
                                    {
                                        comm.Parameters["@EANNUMMER"].Value = "";
                                    }

                                    // Cuts the currency text to four characters, which matches the
                                    // size of the WAEHRUNG parameter. For example, a five-letter
                                    // name keeps its first four letters.
                                    if (ComboBoxWaehrung.SelectedKonstante.bezeichnung.Length > 4)
                                        comm.Parameters["@WAEHRUNG"].Value = ComboBoxWaehrung.SelectedKonstante.bezeichnung.Substring(0, 4);
                                    else
                                        comm.Parameters["@WAEHRUNG"].Value = ComboBoxWaehrung.SelectedKonstante.bezeichnung;


                                    // These values are kept when the price mode is "Keine Preise",
                                    // or when a price list is chosen but the article has no price
                                    // there.
                                    comm.Parameters["@VKPR"].Value = "";
                                    comm.Parameters["@VR_EINHEIT"].Value = 0;
                                    comm.Parameters["@VR_ME"].Value = "";

                                    // The mode is decided by the first letter of the displayed
                                    // item: S for tier prices, L for list price, K for no prices.
                                    // S and L both fill the sales price.
                                    if (ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper() != "K")
                                    {

                                        // With a price list chosen, its price, unit count and unit
                                        // are used, and a null price leaves the fields blank.
                                        // Without one, the article's own price is used. The price
                                        // is padded to eight characters.
                                        if (ComboBoxPreisliste.SelectedKonstanteNummer > 0)
                                        {
                                            if (rd["Preislisteverkaufspreis"] != DBNull.Value)
                                            {
                                                comm.Parameters["@VKPR"].Value = Convert.ToString(rd["Preislisteverkaufspreis"], nfi).PadRight(8);
                                                comm.Parameters["@VR_EINHEIT"].Value = Convert.ToInt32(rd["PreislisteVerrechnungseinheit"]);
                                                if (rd["Preislisteverrechnungsmengeeinheit"] != DBNull.Value)
                                                    comm.Parameters["@VR_ME"].Value = rd["Preislisteverrechnungsmengeeinheit"].ToString();
                                                else
                                                    comm.Parameters["@VR_ME"].Value = "";
                                            }
                                        }
                                        else
                                        {
                                            comm.Parameters["@VKPR"].Value = Convert.ToString(rd["Artikelverkaufspreis"], nfi).PadRight(8);
                                            comm.Parameters["@VR_EINHEIT"].Value = Convert.ToInt32(rd["ArtikelVerrechnungseinheit"]);

                                            if (rd["Artikelverrechnungsmengeeinheit"] != DBNull.Value)
                                                comm.Parameters["@VR_ME"].Value = rd["Artikelverrechnungsmengeeinheit"].ToString();
                                            else
                                                comm.Parameters["@VR_ME"].Value = "";
                                        }

                                    }

                                    // Width is written as a number. The texts "ca." and "cm breit"
                                    // are added only when the width is above zero.
                                    comm.Parameters["@CA_BREITE"].Value = "";
                                    comm.Parameters["@BREITE"].Value = 0;
                                    comm.Parameters["@BREITENTXT"].Value = "";


                                    if (rd["Breite"] != DBNull.Value)
                                    {
                                        comm.Parameters["@BREITE"].Value = Convert.ToDouble(rd["Breite"]);
                                        if (Convert.ToDouble(rd["Breite"]) > 0)
                                        {
                                            comm.Parameters["@CA_BREITE"].Value = "ca.";
                                            comm.Parameters["@BREITENTXT"].Value = "cm breit  ";
                                        }
                                    }

                                    comm.Parameters["@CA_GEWICHT"].Value = "";
                                    comm.Parameters["@GEWICHT"].Value = "";
                                    comm.Parameters["@GEW_TEXT"].Value = "";
                                    comm.Parameters["@GEW_EINH"].Value = "";

                                    // Weight texts are set only for a weight above zero. GEW_TEXT
                                    // keeps the last three characters of the trimmed unit plus a
                                    // slash: a unit ABCDE gives CDE/, kg gives kg/, and a null
                                    // unit gives a bare slash.
                                    if (rd["Gewicht"] != DBNull.Value)
                                        if (Convert.ToDouble(rd["Gewicht"]) > 0)
                                        {
                                            comm.Parameters["@CA_GEWICHT"].Value = "ca.";
                                            comm.Parameters["@GEWICHT"].Value = rd["Gewicht"].ToString();
                                            if (rd["Gewichteinheit"] != DBNull.Value)
                                                if (rd["Gewichteinheit"].ToString().Trim().Length > 3)
                                                    comm.Parameters["@GEW_TEXT"].Value = rd["Gewichteinheit"].ToString().Trim().Substring(rd["Gewichteinheit"].ToString().Trim().Length - 3) + "/";
                                                else
                                                    comm.Parameters["@GEW_TEXT"].Value = rd["Gewichteinheit"].ToString().Trim() + "/";
                                            else
                                                comm.Parameters["@GEW_TEXT"].Value = "/";
                                            if (rd["Gewichtmengeneinheit"] != DBNull.Value)
                                                comm.Parameters["@GEW_EINH"].Value = rd["Gewichtmengeneinheit"].ToString().Trim();
                                        }

                                    // SplitString always returns exactly 100 characters here, four
                                    // pieces of 25, so the four Substring calls cannot run past
                                    // the end.
                                    xbez = SplitString(rd["ArtikelBezeichnung"].ToString(), 4, 25);
                                    comm.Parameters["@BEZ1"].Value = xbez.Substring(0, 25);
                                    comm.Parameters["@BEZ2"].Value = xbez.Substring(25, 25);
                                    comm.Parameters["@BEZ3"].Value = xbez.Substring(50, 25);
                                    comm.Parameters["@BEZ4"].Value = xbez.Substring(75, 25);

                                    if(rd["Materialzusammensetzung1"] != DBNull.Value)
                                        if (rd["Materialzusammensetzung1"].ToString().Trim() != "")
                                        {
                                            comm.Parameters["@BEZ2"].Value = rd["Materialzusammensetzung1"].ToString().Trim();
                                            comm.Parameters["@BEZ3"].Value = rd["Materialzusammensetzung2"].ToString().Trim();
                                        }
                                    

                                    if (tempSprachenID != Guid.Empty)
                                    {
                                        if (rd["FremdBezeichung"] != DBNull.Value)
                                            if (rd["FremdBezeichung"].ToString().Trim() != "")
                                            {
                                                xbez = SplitString(rd["FremdBezeichung"].ToString(), 4, 25);
                                                comm.Parameters["@BEZ1"].Value = xbez.Substring(0, 25);
                                                comm.Parameters["@BEZ2"].Value = xbez.Substring(25, 25);
                                                comm.Parameters["@BEZ3"].Value = xbez.Substring(50, 25);
                                            }

                                        if (rd["FremdVerrechnungsmengeeinheit"] != DBNull.Value)
                                            comm.Parameters["@VR_ME"].Value = rd["FremdVerrechnungsmengeeinheit"].ToString();
                                    }

                                    // Stores S, L or K, the first letter of the price mode, so the
                                    // label form can tell the modes apart.
                                    comm.Parameters["@CODE"].Value = ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper();

                                    // The number of the selected price list is stored as it is,
                                    // including values of 0 or below when none is chosen.
                                    comm.Parameters["@PRLISTE"].Value = ComboBoxPreisliste.SelectedKonstanteNummer;

                                    // Fills all ten tier columns. Values are written only in mode
                                    // S, and only when they are non-null and above zero. Every
                                    // other case gets empty strings, so no value carries over from
                                    // the previous record.
                                    for (xi = 1; xi < 11; xi++)
                                    {
                                        xab_menge = "";
                                        xpreis = "";

                                        if (ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper() == "S")
                                        {
                                            if (rd["Ab_Menge" + xi.ToString()] != DBNull.Value)
                                                if (Convert.ToDouble(rd["Ab_Menge" + xi.ToString()]) > 0)
                                                    xab_menge = Convert.ToString(rd["Ab_Menge" + xi.ToString()], nfi).PadRight(10);
                                            if (rd["Preis" + xi.ToString()] != DBNull.Value)
                                                if (Convert.ToDouble(rd["Preis" + xi.ToString()]) > 0)
                                                    xpreis = Convert.ToString(rd["Preis" + xi.ToString()], nfi).PadRight(8);
                                        }

                                        comm.Parameters["@AB_MENGE" + xi.ToString()].Value = xab_menge;
                                        comm.Parameters["@PREIS" + xi.ToString()].Value = xpreis;
                                    }

                                    // One insert per copy, reusing the same command with updated
                                    // parameter values.
                                    comm.ExecuteNonQuery();
                                }
                            }
                        }
                        
                        rd.Close();
                        LastArticleID = Guid.Empty;

                        myConnection.Close();

                    }
                    catch (Exception ex)
                    {
                        // Any error from opening, probing or inserting is passed on to the caller
                        // instead of being shown in a message box.
                        throw ex;
                    }
                }

            }
            else
            {
                // CSV numbering starts at 0 and is raised to the highest number found in the
                // existing file when appending.
                lfdNr = 0;
                List<string> fields = new List<string>();
                bool EAN_Head_vorhanden = false;
                CsvExport export;

                // Scans the existing file only when appending. A rebuilt file keeps lfdNr at 0 and
                // uses the default column list below.
                if ((!Loeschen) && (File.Exists(fi.FullName)))
                {


                    using (StreamReader csvStream = new StreamReader(fi.FullName))
                    {

                        while (!csvStream.EndOfStream)
                        {
                            string Row = csvStream.ReadLine();
                            if (!string.IsNullOrWhiteSpace(Row))
                            {
                                // A line starting with LFDNR is a header. Only the first header is
                                // used: its columns set the output order, so appended rows line up
                                // with the existing file, and it tells whether an EAN column
                                // exists.
                                if (Row.StartsWith("LFDNR"))
                                {
                                    if (!EAN_Head_vorhanden)
                                    {
                                        EAN_Head_vorhanden = true;
                                        EAN_vorhanden = Row.Contains("EANNUMMER");
                                        foreach (string field in Row.Split(new char[] { ';' }))
                                        {
                                            fields.Add(field);
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // Any other line is a data row. Its first field is parsed as
                                    // the running number and the largest is kept. Lines whose
                                    // first field is not a number are skipped silently.
                                    string[] fieldsOfRow = Row.Split(new char[] { ';' });
                                    int newNr = -1;
                                    try
                                    {
                                        newNr = Int32.Parse(fieldsOfRow[0]);
                                        if (newNr > lfdNr)
                                        {
                                            lfdNr = newNr;
                                        }
                                    }
                                    catch
                                    { }
                                }
                               
                            }
                        }
                    }

                    // Appending EAN numbers to a file whose header has no EANNUMMER column would
                    // misalign the rows, so the export stops.
                    if (EAN_gedruckt && !EAN_vorhanden)
                    {
                        MessageBox.Show(fi.FullName + " hat kein EANNummer Feld. Export ist nicht möglich!");
                        return;
                    }
                }

                // Without a usable header, the columns follow the same order as the dBASE insert.
                // EANNUMMER is added only when EAN numbers are requested.
                if (!EAN_Head_vorhanden)
                {
                    fields.Add("LFDNR");
                    fields.Add("ARTNR");
                    fields.Add("BEZ1");
                    fields.Add("BEZ2");
                    fields.Add("BEZ3");
                    fields.Add("BEZ4");
                    fields.Add("VKPR");
                    fields.Add("WAEHRUNG");
                    fields.Add("VR_EINHEIT");
                    fields.Add("VR_ME");
                    fields.Add("CA_BREITE");
                    fields.Add("BREITE");
                    fields.Add("BREITENTXT");
                    fields.Add("CA_GEWICHT");
                    fields.Add("GEWICHT");
                    fields.Add("GEW_TEXT");
                    fields.Add("GEW_EINH");
                    fields.Add("CODE");
                    fields.Add("PRLISTE");
                    fields.Add("AB_MENGE1");
                    fields.Add("PREIS1");
                    fields.Add("AB_MENGE2");
                    fields.Add("PREIS2");
                    fields.Add("AB_MENGE3");
                    fields.Add("PREIS3");
                    fields.Add("AB_MENGE4");
                    fields.Add("PREIS4");
                    fields.Add("AB_MENGE5");
                    fields.Add("PREIS5");
                    fields.Add("AB_MENGE6");
                    fields.Add("PREIS6");
                    fields.Add("AB_MENGE7");
                    fields.Add("PREIS7");
                    fields.Add("AB_MENGE8");
                    fields.Add("PREIS8");
                    fields.Add("AB_MENGE9");
                    fields.Add("PREIS9");
                    fields.Add("AB_MENGE10");
                    fields.Add("PREIS10");
                    fields.Add("ARTCODE");

                    if (EAN_gedruckt)
                    {
                        fields.Add("EANNUMMER");
                    }
                    
                }

                // Uses the same semicolon separator that the header scan above splits on.
                export = new CsvExport(";", false, Loeschen);

                // From here the record values are built just like the dBASE branch, but they go
                // into a dictionary keyed by column name instead of into command parameters.
                IDataReader rd = rs.ExecuteReader();
                LabelSaetze.Text = lfdNr.ToString();
                LabelSaetze.Refresh();

                LabelAnzArtikel.Text = iAnzahlArtikel.ToString();
                LabelAnzArtikel.Refresh();

                while (rd.Read())
                {
                    if (LastArticleID != (Guid)rd["ArtikelID"])
                    {

                        LastArticleID = (Guid)rd["ArtikelID"];
                        iAnzahlArtikel++;

                        LabelAnzArtikel.Text = iAnzahlArtikel.ToString();
                        LabelAnzArtikel.Refresh();

                        for (int i = 0; i < (int)TextBoxAnzahlEtiketten.Value; i++)
                        {
                            iDruckEtiketten++;

                            LabelSaetze.Text = (lfdNr + iDruckEtiketten).ToString();
                            LabelSaetze.Refresh();
                            // A new dictionary for each copy, so no value from the previous record
                            // can leak into columns that this one leaves unset.
                            Dictionary<string, string> values = new Dictionary<string, string>();

                            values["LFDNR"] =  (lfdNr + iDruckEtiketten).ToString();
                            values["ARTNR"] = Convert.ToInt32(rd["Artikelnummer"]).ToString();
                            values["ARTCODE"] = rd["Artikelcode"].ToString();

                            if (EAN_gedruckt)
                            {
                                values["EANNUMMER"] = rd["EANNummer"].ToString();
                            }
                            else if (EAN_vorhanden)
                            {
                                values["EANNUMMER"] = "";
                            }

                            if (ComboBoxWaehrung.SelectedKonstante.bezeichnung.Length > 4)
                            {
                                values["WAEHRUNG"] =ComboBoxWaehrung.SelectedKonstante.bezeichnung.Substring(0, 4);
                            }
                                
                            else
                            {
                                values["WAEHRUNG"] = ComboBoxWaehrung.SelectedKonstante.bezeichnung;
                            }
                               


                            values["VKPR"] = "";
                            values["VR_EINHEIT"] = "0";
                            values["VR_ME"] = "";

                            if (ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper() != "K")
                            {

                                if (ComboBoxPreisliste.SelectedKonstanteNummer > 0)
                                {
                                    if (rd["Preislisteverkaufspreis"] != DBNull.Value)
                                    {
                                        values["VKPR"] = Convert.ToString(rd["Preislisteverkaufspreis"], nfi).PadRight(8);
                                        values["VR_EINHEIT"] =  Convert.ToInt32(rd["PreislisteVerrechnungseinheit"]).ToString();
                                        if (rd["Preislisteverrechnungsmengeeinheit"] != DBNull.Value)
                                            values["VR_ME"] = rd["Preislisteverrechnungsmengeeinheit"].ToString();
                                        else                                            
                                            values["VR_ME"] = "";
                                    }
                                }
                                else
                                {
                                    values["VKPR"] = Convert.ToString(rd["Artikelverkaufspreis"], nfi).PadRight(8);
                                    values["VR_EINHEIT"] = Convert.ToInt32(rd["ArtikelVerrechnungseinheit"]).ToString();

                                    if (rd["Artikelverrechnungsmengeeinheit"] != DBNull.Value)
                                        values["VR_ME"] = rd["Artikelverrechnungsmengeeinheit"].ToString();
                                    else                                       
                                        values["VR_ME"] = "";
                                }

                            }

                            values["CA_BREITE"] = "";
                            values["BREITE"] = "0";
                            values["BREITENTXT"] = "";


                            if (rd["Breite"] != DBNull.Value)
                            {
                                // Unlike prices, the width is formatted with the current culture,
                                // so its decimal separator depends on the system settings.
                                values["BREITE"] = Convert.ToDouble(rd["Breite"]).ToString();
                                if (Convert.ToDouble(rd["Breite"]) > 0)
                                {
                                    values["CA_BREITE"] = "ca.";
                                    values["BREITENTXT"] = "cm breit  ";
                                }
                            }

                            values["CA_GEWICHT"] = "";
                            values["GEWICHT"] = "";
                            values["GEW_TEXT"] = "";
                            values["GEW_EINH"] = "";

                            if (rd["Gewicht"] != DBNull.Value)
                                if (Convert.ToDouble(rd["Gewicht"]) > 0)
                                {
                                    values["CA_GEWICHT"] = "ca.";
                                    values["GEWICHT"] = rd["Gewicht"].ToString();
                                    if (rd["Gewichteinheit"] != DBNull.Value)
                                        if (rd["Gewichteinheit"].ToString().Trim().Length > 3)
                                            values["GEW_TEXT"] = rd["Gewichteinheit"].ToString().Trim().Substring(rd["Gewichteinheit"].ToString().Trim().Length - 3) + "/";
                                        else                                            
                                            values["GEW_TEXT"] = rd["Gewichteinheit"].ToString().Trim() + "/";
                                    else
                                        values["GEW_TEXT"] = "/";
                                    if (rd["Gewichtmengeneinheit"] != DBNull.Value)
                                        values["GEW_EINH"] = rd["Gewichtmengeneinheit"].ToString().Trim();
                                }

                            xbez = SplitString(rd["ArtikelBezeichnung"].ToString(), 4, 25);
                            values["BEZ1"] = xbez.Substring(0, 25);
                            values["BEZ2"] = xbez.Substring(25, 25);
                            values["BEZ3"] = xbez.Substring(50, 25);
                            values["BEZ4"] = xbez.Substring(75, 25);

                            if (rd["Materialzusammensetzung1"] != DBNull.Value)
                                if (rd["Materialzusammensetzung1"].ToString().Trim() != "")
                                {
                                    values["BEZ2"] = rd["Materialzusammensetzung1"].ToString().Trim();
                                    values["BEZ3"] = rd["Materialzusammensetzung2"].ToString().Trim();
                                }

                            if (tempSprachenID != Guid.Empty)
                            {
                                if (rd["FremdBezeichung"] != DBNull.Value)
                                    if (rd["FremdBezeichung"].ToString().Trim() != "")
                                    {
                                        xbez = SplitString(rd["FremdBezeichung"].ToString(), 4, 25);
                                        values["BEZ1"] = xbez.Substring(0, 25);
                                        values["BEZ2"] = xbez.Substring(25, 25);
                                        values["BEZ3"] = xbez.Substring(50, 25);
                                    }

                                if (rd["FremdVerrechnungsmengeeinheit"] != DBNull.Value)
                                    values["VR_ME"] = rd["FremdVerrechnungsmengeeinheit"].ToString();
                            }

                            values["CODE"] = ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper();

                            values["PRLISTE"] = ComboBoxPreisliste.SelectedKonstanteNummer.ToString();

                            for (xi = 1; xi < 11; xi++)
                            {
                                xab_menge = "";
                                xpreis = "";

                                if (ComboBoxPreisedrucken.SelectedItem.ToString().Substring(0, 1).ToUpper() == "S")
                                {
                                    if (rd["Ab_Menge" + xi.ToString()] != DBNull.Value)
                                        if (Convert.ToDouble(rd["Ab_Menge" + xi.ToString()]) > 0)
                                            xab_menge = Convert.ToString(rd["Ab_Menge" + xi.ToString()], nfi).PadRight(10);
                                    if (rd["Preis" + xi.ToString()] != DBNull.Value)
                                        if (Convert.ToDouble(rd["Preis" + xi.ToString()]) > 0)
                                            xpreis = Convert.ToString(rd["Preis" + xi.ToString()], nfi).PadRight(8);
                                }

                                values["AB_MENGE" + xi.ToString()] = xab_menge;
                                values["PREIS" + xi.ToString()] = xpreis;
                            }

                            // Writes the columns in the order of fields. A column with no value
                            // gets an empty string, and values whose key is not in fields, such as
                            // EANNUMMER under a header without it, are dropped.
                            export.AddRow();
                            foreach(string xField in fields)
                            {
                                if (values.ContainsKey(xField))
                                {
                                    export[xField] = values[xField];
                                }
                                else
                                {
                                    export[xField] = "";
                                }
                            }
                        }                        
                    }
                }

                rd.Close();
                LastArticleID = Guid.Empty;

                // Rebuilding writes the whole export to the file through CsvExport. Appending adds
                // the exported text to the end of the existing file.
                if (Loeschen)
                {
                    export.ExportToFile(fi.FullName, null);
                }
                else
                {                   
                    using (StreamWriter w = File.AppendText(fi.FullName))
                    {
                        w.Write(export.Export());
                    }
                }
                

            }

            
        }
        #endregion

        #region Methoden für die Tabellen

        // Klasse für Tabelle Artikelstamm
        public class EtikettenArtikelStammCommand : SqlCommand
        {
            /// <summary>
            /// Builds a two-statement batch: a select of all label data with left joins, so
            /// articles without a price list, translation or extra data still appear, followed by a
            /// count of matching articles into an output parameter. Table placeholders between
            /// dollar signs are replaced before parameters are added.
            /// </summary>
            public EtikettenArtikelStammCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen,
                string ArtNrVon, string ArtNrBis, string ArtCodeVon, string ArtCodeBis, string PreisListe, string Sprachenschlüssel, string Sortierung)
            {
                this.Connection = DbConnection;

                this.CommandText = "select a.id as ArtikelID, a.artikelnummer, a.bezeichnung as ArtikelBezeichnung, a.artikelcode, " +
                    "a.verkaufspreis as Artikelverkaufspreis, a.Nachkommastellen, aw.Bezeichnung as ArtikelWaehrung, a.Verrechnungsmenge as ArtikelVerrechnungseinheit, avrme.Wert as Artikelverrechnungsmengeeinheit, " +
                    "azd.Breite, azd.Gewicht, azd.Materialzusammensetzung1, azd.Materialzusammensetzung2, zge.Wert as Gewichteinheit, zgme.Wert as Gewichtmengeneinheit, " +
                    "apl.Verrechnungsmenge as PreislisteVerrechnungseinheit, pvrme.Wert as Preislisteverrechnungsmengeeinheit, apl.verkaufspreis as Preislisteverkaufspreis, " +
                    "Ab_Menge1, Preis1, Ab_Menge2, Preis2, Ab_Menge3, Preis3, Ab_Menge4, Preis4, Ab_Menge5, Preis5, " +
                    "Ab_Menge6, Preis6, Ab_Menge7, Preis7, Ab_Menge8, Preis8, Ab_Menge9, Preis9, Ab_Menge10, Preis10, " +
                    "afs.Bezeichnung as FremdBezeichung, afs.Verrechnungsmengeeinheit as FremdVerrechnungsmengeeinheit, " +
                    "azd.EAN_Nummer as EANNummer " +
                    "from $ARTIKEL$ as a " +
                    "left outer join $ARTIKELFREMDSPRACHE$ as afs on a.id = afs.artikelid and afs.sprache = @Sprache " +
                    "left outer join $PREISLISTEN$ as apl on apl.preisliste = @PreisListe and a.id = apl.artikelid " +
                    "left outer join $ARTIKELSTAFFELPREIS$ as asp on a.id = asp.artikelid " +
                    "left outer join $ARTIKELZUSATZDATEN$ as azd on a.id = azd.artikelid " +

                    "left outer join $KONSTANTEN$ as avrme on a.verrechnungsmengeeinheit = avrme.id and avrme.kennung = 'MENGENEINH' " +
                    "left outer join $KONSTANTEN$ as aw on a.währung = aw.id and aw.kennung = 'WAEHRUNG' " +
                    "left outer join $KONSTANTEN$ as pvrme on apl.verrechnungsmengeeinheit = pvrme.id and pvrme.kennung = 'MENGENEINH' " +
                    "left outer join $KONSTANTEN$ as zge on azd.gewichteinheit = zge.id and zge.kennung = 'MENGENEINH' " +
                    "left outer join $KONSTANTEN$ as zgme on azd.gewichtmengeneinheit = zgme.id and zgme.kennung = 'MENGENEINH' " +
                "where a.gelöscht = 0 and a.artikelnummer >= @ArtNrVon and a.artikelnummer <= @ArtNrBis " +
                " and a.artikelcode >= @ArtCodeVon and a.artikelcode <= @ArtCodeBis ";

                // Any sort text other than "Artikelnummer", ignoring case and spaces, sorts by
                // article code. Both orders put the price-list row with the latest validity date
                // first within an article, which is the row EtikettenSave keeps.
                if (Sortierung.Trim().ToUpper() == "ARTIKELNUMMER")
                    this.CommandText += " order by a.Artikelnummer, apl.gültikkeitab desc; ";
                else
                    this.CommandText += " order by a.Artikelcode, apl.gültikkeitab desc; ";

                // Counts articles with the same deletion flag and ranges as the select but without
                // its joins, so it can be smaller than the number of rows returned.
                this.CommandText += "SET @RowCount = (SELECT COUNT(*) FROM " +
                " $ARTIKEL$ as a where a.gelöscht = 0 and a.artikelnummer >= @ArtNrVon and a.artikelnummer <= @ArtNrBis " +
                " and a.artikelcode >= @ArtCodeVon and a.artikelcode <= @ArtCodeBis);";

                // Replaces the table placeholders using the names supplied by the company data.
                this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

                // All six filter values are bound as NVarChar. The range values are trimmed, so
                // surrounding spaces in the text boxes do not change the comparison.
                AddTextParameter("@Sprache", Sprachenschlüssel);
                AddTextParameter("@PreisListe", PreisListe);
                AddTextParameter("@ArtNrVon", ArtNrVon.Trim());
                AddTextParameter("@ArtNrBis", ArtNrBis.Trim());
                AddTextParameter("@ArtCodeVon", ArtCodeVon.Trim());
                AddTextParameter("@ArtCodeBis", ArtCodeBis.Trim());

                // Receives the count from the SET statement. It has a value only after the batch
                // has run.
                SqlParameter RowCountParam = new SqlParameter("@RowCount",
                    System.Data.SqlDbType.Int);

                RowCountParam.Direction = ParameterDirection.Output;
                this.Parameters.Add(RowCountParam);
            }

            /// <summary>
            /// Adds a named NVarChar parameter with the given value and no explicit size.
            /// </summary>
            private void AddTextParameter(string Name, string Wert)
            {
                SqlParameter param = new SqlParameter(Name, System.Data.SqlDbType.NVarChar);
                param.Value = Wert;
                this.Parameters.Add(param);
            }

            /// <summary>
            /// Every read runs the full batch, including the data select, and then returns the
            /// output count. Reading it twice runs the query twice.
            /// </summary>
            public int RowCount
            {
                get
                {
                    this.ExecuteNonQuery();
                    Object returnValue = ((SqlParameter)Parameters["@RowCount"]).Value;


                    return Convert.ToInt32(returnValue);
                }
            }


        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Wraps text into Substrings pieces, each padded to exactly Length characters, so the
        /// result is always Substrings times Length long. Line feeds are removed and carriage
        /// returns force a break. Text that does not fit is dropped.
        /// </summary>
        internal string SplitString(string Value, int Substrings, int Length)
        {
            string erg = "";

            Value = Value.Replace(Convert.ToChar(10).ToString(), "");

            char[] trims = { ' ', (char)13 };

            for (int i = 0; i < Substrings; i++)
            {
                // Removes spaces and carriage returns at the start of each piece, including the
                // carriage return left over from a break in the previous piece.
                Value = Value.TrimStart(trims);

                string gef = Value;

                if (gef.Length > Length)
                    gef = gef.Substring(0, Length);                    
                
                // A carriage return inside the candidate ends the piece there. Otherwise, if more
                // text follows, the piece is cut back to its last space so that words stay whole.
                int pos = gef.IndexOf((char)13, 0);
                if (pos != -1)
                    gef = gef.Substring(0, pos);                    
                else if (Value.Length > Length)
                {
                    // With Length 25, "Herrenhemd aus Baumwolle mit Kragen" (35 characters) first
                    // gives a candidate that ends in a space at index 24. That candidate is cut to
                    // "Herrenhemd aus Baumwolle", and "mit Kragen" becomes the second piece. A
                    // word longer than 25 with no space is cut hard at 25.
                    pos = gef.LastIndexOf(' ', gef.Length - 1);
                    if (pos != -1)
                        gef = gef.Substring(0, pos);                        
                }

                // Drops the consumed characters from the rest of the text. A separating space or
                // carriage return stays behind and is trimmed at the start of the next piece.
                Value = Value.Substring(gef.Length);

                // Pads every piece, including empty ones once the text has run out, so each of
                // them takes exactly Length characters in the result.
                erg = erg + gef.PadRight(Length);                
            }

            return erg;
        }

        #endregion
    }
}
