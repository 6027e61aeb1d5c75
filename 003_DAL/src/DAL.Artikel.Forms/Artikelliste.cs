/*
 * Builds the filter form for the article list report, where the user sets from/to ranges for
 * article number, product group, matchcode, article code and description, plus a sort order.
 * InitViewLists fills every range with wide defaults and binds the input controls to the company's
 * article view lists and product-group constants, so it needs `_FirmenDaten` to be set. The F8 and
 * F9 menu entries print or preview the report. Both go through PrepareRestrictions, which reads
 * the current control values into an ArtikellisteReportRestrictions object that is handed to the
 * report.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

using DAL.Statistik.Reports;
using DAL.Konstante;
using DAL;

namespace DAL.Artikel.Forms
{
	public class Artikelliste : Common.Forms.ControlBaseFirmenDaten
	{

		private System.Windows.Forms.Label LabelArtikelnummerVon;
		private TextBoxArtikel TextBoxArtikelnummerVon;
		private System.Windows.Forms.Label LabelArtikelnummerBis;
		private TextBoxArtikel TextBoxArtikelnummerBis;
		private System.Windows.Forms.Label LabelWarengruppeVon;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeVon;
		private System.Windows.Forms.Label LabelWarengruppeBis;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeBis;

		private System.Windows.Forms.Label LabelMatchcodeVON;
		private TextBoxArtikel TextBoxMatchcodeVon;
		private System.Windows.Forms.Label LabelMatchcodeBis;
		private TextBoxArtikel TextBoxMatchcodeBis;
		private System.Windows.Forms.Label LabelArtikelcodeVon;
		private TextBoxArtikelCode TextBoxArtikelCodeVon;
		private System.Windows.Forms.Label LabelArtikelcodeBis;
		private TextBoxArtikelCode TextBoxArtikelCodeBis;
		private System.Windows.Forms.Label LabelBezeichnungVon;
		private TextBoxArtikel TxtBezeichnungVon;
		private System.Windows.Forms.Label LabelBezeichnungBis;
		private TextBoxArtikel TxtBezeichnungBis;
		private System.Windows.Forms.Label LabelSortierung;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
        private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data to the base and adds no menu entries, so the print shortcuts
		/// exist only on forms built with company data.
		/// </summary>
		public Artikelliste():base(null)
		{
			InitializeComponent();
		}

        public Artikelliste(DAL.Firmendaten.FirmenDaten fd)
            : base(fd)
        {
            InitializeComponent();
            // Each shortcut rebuilds the restrictions when it is triggered, so changes the user
            // makes after the form opens are included.
            this.AddMenuItem("Drucken", new EventHandler(this.Print), System.Windows.Forms.Shortcut.F8);
            this.AddMenuItem("Druckvorschau", new EventHandler(this.PrintPreview), System.Windows.Forms.Shortcut.F9);
        }

		#region Erweiterungen der Basisklasse
        public override void InitViewLists()
        {
            // Returning early in the designer keeps the casts of `_FirmenDaten` below from running
            // without real company data.
            if (base.DesignMode) return;

            TextBoxArtikelnummerVon.AllowNewArtikelnummer = true;
            TextBoxArtikelnummerBis.AllowNewArtikelnummer = true;

        	// 999999999 is the largest value that fits the boxes' MaxLength of 9, so by default no
        	// article number is excluded.
        	this.TextBoxArtikelnummerVon.Text = "0";
		    this.TextBoxArtikelnummerBis.Text = "999999999";

            this.TextBoxArtikelnummerVon.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();
            this.TextBoxArtikelnummerBis.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();

            this.TextBoxMatchcodeVon.Text = "";
            // The matchcode boxes force upper case, so the default upper bound is written with
            // upper-case Z.
            this.TextBoxMatchcodeBis.Text = "ZZZZZZZZZZ";

            this.TextBoxMatchcodeVon.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();
            this.TextBoxMatchcodeBis.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();

            this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = true;
            this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = true;

            this.TextBoxArtikelCodeVon.SetTextValue = "";
            this.TextBoxArtikelCodeBis.SetTextValue = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";

            this.TextBoxArtikelCodeVon.FirmenDaten = this._FirmenDaten;
            this.TextBoxArtikelCodeBis.FirmenDaten = this._FirmenDaten;

            this.TextBoxArtikelCodeVon.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList() ;
            this.TextBoxArtikelCodeBis.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList() ;

            this.TxtBezeichnungVon.Text = "";
            this.TxtBezeichnungBis.Text = "zzzzzzzzzz";

            this.TxtBezeichnungVon.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();
            this.TxtBezeichnungBis.ArtikelViewList = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).ArtikelViewList();

            // Both combos share the product-group constants; From starts at the first entry and To
            // at the last (index Count - 1), so the default range covers every group.
            this.ComboBoxWarengruppeVon.Konstanten = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten.Warengruppen ;
            this.ComboBoxWarengruppeBis.Konstanten = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten.Warengruppen;

            this.ComboBoxWarengruppeVon.SelectedIndex = 0;
            this.ComboBoxWarengruppeBis.SelectedIndex = this.ComboBoxWarengruppeBis.Items.Count - 1;

            // If the project-switch text contains the marker string, index 5
            // ("Warengruppe/Bezeichnung") is preselected, otherwise index 0 ("Artikelnummer").
            // These indexes follow the order of the items added in InitializeComponent, so
            // reordering that list changes these defaults.
            if (!(((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Projektschalter(ProjektschalterID.Beschriftung_AbwMwStProzentsatz).IndexOf("VELNOLOR") == -1))
                ComboBoxSortierung.SelectedIndex = 5;
            else
                ComboBoxSortierung.SelectedIndex = 0;	
        }
		#endregion

		#region WindowsForm-Designer generated code
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummerVon = new TextBoxArtikel();
			this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummerBis = new TextBoxArtikel();
			this.LabelWarengruppeVon = new System.Windows.Forms.Label();
			this.ComboBoxWarengruppeVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelWarengruppeBis = new System.Windows.Forms.Label();
			this.ComboBoxWarengruppeBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelMatchcodeVON = new System.Windows.Forms.Label();
			this.TextBoxMatchcodeVon = new TextBoxArtikel();
			this.LabelMatchcodeBis = new System.Windows.Forms.Label();
			this.TextBoxMatchcodeBis = new TextBoxArtikel();
			this.LabelArtikelcodeVon = new System.Windows.Forms.Label();
			this.TextBoxArtikelCodeVon = new TextBoxArtikelCode();
			this.LabelArtikelcodeBis = new System.Windows.Forms.Label();
			this.TextBoxArtikelCodeBis = new TextBoxArtikelCode();
			this.LabelBezeichnungVon = new System.Windows.Forms.Label();
			this.TxtBezeichnungVon = new TextBoxArtikel();
			this.LabelBezeichnungBis = new System.Windows.Forms.Label();
			this.TxtBezeichnungBis = new TextBoxArtikel();
			this.LabelSortierung = new System.Windows.Forms.Label();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelArtikelnummerVon);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
			this.Panel.Controls.Add(this.LabelArtikelnummerBis);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
			this.Panel.Controls.Add(this.LabelWarengruppeVon);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeVon);
			this.Panel.Controls.Add(this.LabelWarengruppeBis);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeBis);
			this.Panel.Controls.Add(this.LabelMatchcodeVON);
			this.Panel.Controls.Add(this.TextBoxMatchcodeVon);
			this.Panel.Controls.Add(this.LabelMatchcodeBis);
			this.Panel.Controls.Add(this.TextBoxMatchcodeBis);
			this.Panel.Controls.Add(this.LabelArtikelcodeVon);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeVon);
			this.Panel.Controls.Add(this.LabelArtikelcodeBis);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeBis);
			this.Panel.Controls.Add(this.LabelBezeichnungVon);
			this.Panel.Controls.Add(this.TxtBezeichnungVon);
			this.Panel.Controls.Add(this.LabelBezeichnungBis);
			this.Panel.Controls.Add(this.TxtBezeichnungBis);
			this.Panel.Controls.Add(this.LabelSortierung);
			this.Panel.Controls.Add(this.ComboBoxSortierung);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(728, 247);
			this.Panel.TabIndex = 0;
			// 
			// LabelArtikelnummerVon
			// 
			this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelnummerVon.Location = new System.Drawing.Point(8, 8);
			this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
			this.LabelArtikelnummerVon.Size = new System.Drawing.Size(105, 20);
			this.LabelArtikelnummerVon.TabIndex = 240;
			this.LabelArtikelnummerVon.Text = "Artikelnummer von";
			// 
			// TextBoxArtikelnummerVon
			// 
			this.TextBoxArtikelnummerVon.ArtikelItemView = null;
			this.TextBoxArtikelnummerVon.DefaultValue = null;
			this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(119, 8);
			this.TextBoxArtikelnummerVon.MaxLength = 9;
			this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
			this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelnrWert;
			this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(104, 20);
			this.TextBoxArtikelnummerVon.TabIndex = 1;
			this.TextBoxArtikelnummerVon.Text = "0";
			this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelnummerBis
			// 
			this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelnummerBis.Location = new System.Drawing.Point(392, 8);
			this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
			this.LabelArtikelnummerBis.Size = new System.Drawing.Size(48, 20);
			this.LabelArtikelnummerBis.TabIndex = 241;
			this.LabelArtikelnummerBis.Text = "bis";
			// 
			// TextBoxArtikelnummerBis
			// 
			this.TextBoxArtikelnummerBis.ArtikelItemView = null;
			this.TextBoxArtikelnummerBis.DefaultValue = null;
			this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(440, 8);
			this.TextBoxArtikelnummerBis.MaxLength = 9;
			this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
			this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelnrWert;
			this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(104, 20);
			this.TextBoxArtikelnummerBis.TabIndex = 2;
			this.TextBoxArtikelnummerBis.Text = "999999999";
			this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelWarengruppeVon
			// 
			this.LabelWarengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelWarengruppeVon.Location = new System.Drawing.Point(8, 32);
			this.LabelWarengruppeVon.Name = "LabelWarengruppeVon";
			this.LabelWarengruppeVon.Size = new System.Drawing.Size(105, 21);
			this.LabelWarengruppeVon.TabIndex = 214;
			this.LabelWarengruppeVon.Text = "Warengruppe von";
			// 
			// ComboBoxWarengruppeVon
			// 
			this.ComboBoxWarengruppeVon.DefaultValue = null;
			this.ComboBoxWarengruppeVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWarengruppeVon.Konstanten = null;
			this.ComboBoxWarengruppeVon.Location = new System.Drawing.Point(119, 32);
			this.ComboBoxWarengruppeVon.Name = "ComboBoxWarengruppeVon";
			this.ComboBoxWarengruppeVon.SelectedKonstante = null;
			this.ComboBoxWarengruppeVon.SelectedKonstanteNummer = -1;
			this.ComboBoxWarengruppeVon.SelectedKonstanteWert = "";
			this.ComboBoxWarengruppeVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxWarengruppeVon.TabIndex = 3;
			// 
			// LabelWarengruppeBis
			// 
			this.LabelWarengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelWarengruppeBis.Location = new System.Drawing.Point(392, 32);
			this.LabelWarengruppeBis.Name = "LabelWarengruppeBis";
			this.LabelWarengruppeBis.Size = new System.Drawing.Size(48, 21);
			this.LabelWarengruppeBis.TabIndex = 215;
			this.LabelWarengruppeBis.Text = "bis";
			// 
			// ComboBoxWarengruppeBis
			// 
			this.ComboBoxWarengruppeBis.DefaultValue = null;
			this.ComboBoxWarengruppeBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWarengruppeBis.Konstanten = null;
			this.ComboBoxWarengruppeBis.Location = new System.Drawing.Point(440, 32);
			this.ComboBoxWarengruppeBis.Name = "ComboBoxWarengruppeBis";
			this.ComboBoxWarengruppeBis.SelectedKonstante = null;
			this.ComboBoxWarengruppeBis.SelectedKonstanteNummer = -1;
			this.ComboBoxWarengruppeBis.SelectedKonstanteWert = "";
			this.ComboBoxWarengruppeBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxWarengruppeBis.TabIndex = 4;
			// 
			// LabelMatchcodeVON
			// 
			this.LabelMatchcodeVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelMatchcodeVON.Location = new System.Drawing.Point(8, 56);
			this.LabelMatchcodeVON.Name = "LabelMatchcodeVON";
			this.LabelMatchcodeVON.Size = new System.Drawing.Size(105, 20);
			this.LabelMatchcodeVON.TabIndex = 207;
			this.LabelMatchcodeVON.Text = "Matchcode von";
			// 
			// TextBoxMatchcodeVon
			// 
			this.TextBoxMatchcodeVon.ArtikelItemView = null;
			this.TextBoxMatchcodeVon.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchcodeVon.DefaultValue = null;
			this.TextBoxMatchcodeVon.Location = new System.Drawing.Point(119, 56);
			this.TextBoxMatchcodeVon.MaxLength = 45;
			this.TextBoxMatchcodeVon.Name = "TextBoxMatchcodeVon";
			this.TextBoxMatchcodeVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Matchcode;
			this.TextBoxMatchcodeVon.Size = new System.Drawing.Size(104, 20);
			this.TextBoxMatchcodeVon.TabIndex = 5;
			// 
			// LabelMatchcodeBis
			// 
			this.LabelMatchcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelMatchcodeBis.Location = new System.Drawing.Point(392, 56);
			this.LabelMatchcodeBis.Name = "LabelMatchcodeBis";
			this.LabelMatchcodeBis.Size = new System.Drawing.Size(48, 20);
			this.LabelMatchcodeBis.TabIndex = 208;
			this.LabelMatchcodeBis.Text = "bis";
			// 
			// TextBoxMatchcodeBis
			// 
			this.TextBoxMatchcodeBis.ArtikelItemView = null;
			this.TextBoxMatchcodeBis.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchcodeBis.DefaultValue = null;
			this.TextBoxMatchcodeBis.Location = new System.Drawing.Point(440, 56);
			this.TextBoxMatchcodeBis.MaxLength = 45;
			this.TextBoxMatchcodeBis.Name = "TextBoxMatchcodeBis";
			this.TextBoxMatchcodeBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Matchcode;
			this.TextBoxMatchcodeBis.Size = new System.Drawing.Size(104, 20);
			this.TextBoxMatchcodeBis.TabIndex = 6;
			this.TextBoxMatchcodeBis.Text = "ZZZZZZZZZZ";
			// 
			// LabelArtikelcodeVon
			// 
			this.LabelArtikelcodeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelcodeVon.Location = new System.Drawing.Point(8, 80);
			this.LabelArtikelcodeVon.Name = "LabelArtikelcodeVon";
			this.LabelArtikelcodeVon.Size = new System.Drawing.Size(105, 20);
			this.LabelArtikelcodeVon.TabIndex = 244;
			this.LabelArtikelcodeVon.Text = "Artikelcode von";
			// 
			// TextBoxArtikelCodeVon
			// 
			this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
			this.TextBoxArtikelCodeVon.ArtikelItemView = null;
			this.TextBoxArtikelCodeVon.ArtikelViewList = null;
			this.TextBoxArtikelCodeVon.DefaultValue = null;
			this.TextBoxArtikelCodeVon.FilteredArtikelViewList = null;
			this.TextBoxArtikelCodeVon.FirmenDaten = null;
			this.TextBoxArtikelCodeVon.Location = new System.Drawing.Point(119, 80);
			this.TextBoxArtikelCodeVon.Name = "TextBoxArtikelCodeVon";
			this.TextBoxArtikelCodeVon.Size = new System.Drawing.Size(263, 22);
			this.TextBoxArtikelCodeVon.TabIndex = 7;
			// 
			// LabelArtikelcodeBis
			// 
			this.LabelArtikelcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelcodeBis.Location = new System.Drawing.Point(392, 80);
			this.LabelArtikelcodeBis.Name = "LabelArtikelcodeBis";
			this.LabelArtikelcodeBis.Size = new System.Drawing.Size(48, 20);
			this.LabelArtikelcodeBis.TabIndex = 245;
			this.LabelArtikelcodeBis.Text = "bis";
			// 
			// TextBoxArtikelCodeBis
			// 
			this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;
			this.TextBoxArtikelCodeBis.ArtikelItemView = null;
			this.TextBoxArtikelCodeBis.ArtikelViewList = null;
			this.TextBoxArtikelCodeBis.DefaultValue = null;
			this.TextBoxArtikelCodeBis.FilteredArtikelViewList = null;
			this.TextBoxArtikelCodeBis.FirmenDaten = null;
			this.TextBoxArtikelCodeBis.Location = new System.Drawing.Point(440, 80);
			this.TextBoxArtikelCodeBis.Name = "TextBoxArtikelCodeBis";
			this.TextBoxArtikelCodeBis.Size = new System.Drawing.Size(263, 22);
			this.TextBoxArtikelCodeBis.TabIndex = 8;
			// 
			// LabelBezeichnungVon
			// 
			this.LabelBezeichnungVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBezeichnungVon.Location = new System.Drawing.Point(8, 104);
			this.LabelBezeichnungVon.Name = "LabelBezeichnungVon";
			this.LabelBezeichnungVon.Size = new System.Drawing.Size(105, 20);
			this.LabelBezeichnungVon.TabIndex = 209;
			this.LabelBezeichnungVon.Text = "Bezeichnung von";
			// 
			// TxtBezeichnungVon
			// 
			this.TxtBezeichnungVon.ArtikelItemView = null;
			this.TxtBezeichnungVon.DefaultValue = null;
			this.TxtBezeichnungVon.Location = new System.Drawing.Point(119, 104);
			this.TxtBezeichnungVon.MaxLength = 2147483647;
			this.TxtBezeichnungVon.Name = "TxtBezeichnungVon";
			this.TxtBezeichnungVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Bezeichnung;
			this.TxtBezeichnungVon.Size = new System.Drawing.Size(104, 20);
			this.TxtBezeichnungVon.TabIndex = 9;
			// 
			// LabelBezeichnungBis
			// 
			this.LabelBezeichnungBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBezeichnungBis.Location = new System.Drawing.Point(392, 104);
			this.LabelBezeichnungBis.Name = "LabelBezeichnungBis";
			this.LabelBezeichnungBis.Size = new System.Drawing.Size(48, 20);
			this.LabelBezeichnungBis.TabIndex = 252;
			this.LabelBezeichnungBis.Text = "bis";
			// 
			// TxtBezeichnungBis
			// 
			this.TxtBezeichnungBis.ArtikelItemView = null;
			this.TxtBezeichnungBis.DefaultValue = null;
			this.TxtBezeichnungBis.Location = new System.Drawing.Point(440, 104);
			this.TxtBezeichnungBis.MaxLength = 2147483647;
			this.TxtBezeichnungBis.Name = "TxtBezeichnungBis";
			this.TxtBezeichnungBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Bezeichnung;
			this.TxtBezeichnungBis.Size = new System.Drawing.Size(104, 20);
			this.TxtBezeichnungBis.TabIndex = 10;
			this.TxtBezeichnungBis.Text = "zzzzzzzzzz";
			// 
			// LabelSortierung
			// 
			this.LabelSortierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelSortierung.Location = new System.Drawing.Point(8, 128);
			this.LabelSortierung.Name = "LabelSortierung";
			this.LabelSortierung.Size = new System.Drawing.Size(105, 21);
			this.LabelSortierung.TabIndex = 236;
			this.LabelSortierung.Text = "Sortierung";
			// 
			// ComboBoxSortierung
			// 
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Items.AddRange(new object[] {
																	"Artikelnummer",
																	"Artikelcode",
																	"Matchcode",
																	"Warengruppe/Artikelcode",
																	"Warengruppe/Artikelnummer",
																	"Warengruppe/Bezeichnung"});
			this.ComboBoxSortierung.Location = new System.Drawing.Point(119, 128);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSortierung.TabIndex = 12;
			// 
			// Artikelliste
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Artikelliste";
			this.Name = "Artikelliste";
			this.ProgID = "D020:";
			this.Size = new System.Drawing.Size(728, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		// Menü --------------------------------------------------------------------------------------

		public void PrintPreview(object sender, System.EventArgs e)
		{
			ArtikellisteReportRestrictions parameter = this.PrepareRestrictions();
			DAL.Statistik.Reports.Artikelliste report = new DAL.Statistik.Reports.Artikelliste( this._FirmenDaten , parameter);
            Common.Forms.MLReportPreview.Show(report);
		}

		public void Print(object sender, System.EventArgs e)
		{
			ArtikellisteReportRestrictions parameter = this.PrepareRestrictions();
			DAL.Statistik.Reports.Artikelliste report = new DAL.Statistik.Reports.Artikelliste( this._FirmenDaten , parameter);
			report.Print();
		}

		public ArtikellisteReportRestrictions PrepareRestrictions()
		{
			ArtikellisteReportRestrictions parameter = new ArtikellisteReportRestrictions();
			string artikelVon;
			string artikelBis;

			// Only the article numbers go through ArtikelnummerConverter.ToDBValue; the other text
			// bounds are passed on exactly as typed.
			artikelVon = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(this.TextBoxArtikelnummerVon.Text);
			artikelBis = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(this.TextBoxArtikelnummerBis.Text);

				parameter.ArtikelVon		= artikelVon;
				parameter.ArtikelBis	= artikelBis;

			// The product-group bounds are the Nummer of the selected constants, not their display
			// text.
			parameter.WarengruppeVon	= this.ComboBoxWarengruppeVon.SelectedKonstante.Nummer;
			parameter.WarengruppeBis	= this.ComboBoxWarengruppeBis.SelectedKonstante.Nummer;
			parameter.ArtikelbezeichnungVon	= this.TxtBezeichnungVon.Text;
			parameter.ArtikelbezeichnungBis	= this.TxtBezeichnungBis.Text;
			parameter.MatchcodeVon			= this.TextBoxMatchcodeVon.Text;
			parameter.MatchcodeBis			= this.TextBoxMatchcodeBis.Text;

			// The article code is read from the inner TextBoxArtikelCodeNormal. A blank From
			// becomes "", and a blank To becomes twenty 'z' characters, so an empty field leaves
			// that side of the range wide.
			parameter.ArtikelcodeVon = "";
			if (this.TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text != "")
				parameter.ArtikelcodeVon		= this.TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text;

			parameter.ArtikelcodeBis = "zzzzzzzzzzzzzzzzzzzz";
			if (this.TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text != "")
				parameter.ArtikelcodeBis	= this.TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text;

			// The selected item's display text becomes the sort criterion as is, so renaming an
			// item in the list changes the value the report receives; empty text falls back to
			// "Artikelnummer".
			if (this.ComboBoxSortierung.SelectedItem.ToString() == "")
				parameter.Sortierkriterium = "Artikelnummer";
			else
				parameter.Sortierkriterium = this.ComboBoxSortierung.SelectedItem.ToString();

            
			return parameter;
		}
	}
}
