/*
 * Collects the filters for an article sales price list report and prints or previews that report.
 * The user sets from/to ranges for article number, product group, matchcode, article code and
 * description, and picks a price list, a sort order, an optional customer and a yes/no flag for
 * articles with sales conditions. InitViewLists fills the lookup lists and default ranges from the
 * company data. It has to run before PrepareRestrictions, which reads the selected entries of the
 * combo boxes. Print and PrintPreview both turn the form into a restrictions object through
 * PrepareRestrictions and hand it to the report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Artikel;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Kontakte;
using DAL.Statistik.Reports;

using DAL.Common.Forms;
using DAL.Common.Reports;

namespace DAL.Artikel.Forms{
	/// <summary>
	/// Summary description for Verkaufspreisliste.
	/// </summary>
	public class Verkaufspreisliste : DAL.Common.Forms.ControlBaseFirmenDaten{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeBis;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppeVon;
		private TextBoxArtikel TextBoxArtikelnummerVon;
		private TextBoxArtikel TextBoxArtikelnummerBis;
		private System.Windows.Forms.Label LabelVertreterBis;
		private System.Windows.Forms.Label LabelWarengruppeBis;
		private System.Windows.Forms.Label LabelArtikelnummerBis;
		private System.Windows.Forms.Label LabelArtikelnummerVon;
		private System.Windows.Forms.Label LabelSortierung;
		private System.Windows.Forms.Label LabelWarengruppeVon;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
		private System.Windows.Forms.Label LabelMatchcodeBis;
		private System.Windows.Forms.Label LabelMatchcodeVON;
		private System.Windows.Forms.Label LblBezeichnungVon;
		private System.Windows.Forms.Label LabelPreisliste;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxMatchcodeVon;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxMatchcodeBis;
		private DAL.Artikel.Forms.TextBoxArtikel TxtBezeichnungVon;
		private DAL.Artikel.Forms.TextBoxArtikel TxtBezeichnungBis;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreisliste;
		private TextBoxArtikelCode TextBoxArtikelCodeVon;
		private TextBoxArtikelCode TextBoxArtikelCodeBis;
		private System.Windows.Forms.Label LabelArtikelcodeBis;
		private System.Windows.Forms.Label LabelArtikelcodeVon;
		private System.Windows.Forms.Label label1;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKundennummer;
		private Label LabelVerkaufskonditionen;
		private Teslab.YesNoControl.YesNoControl YesNoControlNurVerkaufskonditionen;
		
		/// <summary>
		/// Passes null company data and adds no menu entries, so a form built this way cannot
		/// print.
		/// </summary>
		public Verkaufspreisliste() : base((DAL.Firmendaten.FirmenDaten)null){
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Registers Drucken on F8 and Druckvorschau on F9, which call Print and PrintPreview.
		/// </summary>
		public Verkaufspreisliste(DAL.Firmendaten.FirmenDaten fd) : base(fd){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		public override void InitViewLists(){
			// In the designer there is no company data, so the casts of _FirmenDaten below cannot
			// run.
			if(DesignMode)return;
			//Artkel
			this.TextBoxArtikelnummerVon.AllowNewArtikelnummer = true;
			this.TextBoxArtikelnummerBis.AllowNewArtikelnummer = true;
			// The defaults 0 to 999999999 span every value the nine-character boxes accept.
			// AllowNewArtikelnummer lets a bound be a number that belongs to no existing article.
			this.TextBoxArtikelnummerVon.Text = "0";
			this.TextBoxArtikelnummerBis.Text = "999999999";
			this.TextBoxArtikelnummerVon.ArtikelViewList  = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			this.TextBoxArtikelnummerBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			//Matchcode
			this.TextBoxMatchcodeVon.Text = "";
			// The matchcode boxes force upper case, so the upper bound is written in capital
			// letters.
			this.TextBoxMatchcodeBis.Text = "ZZZZZZZZZZ";
			this.TextBoxMatchcodeVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			this.TextBoxMatchcodeBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			
			//Artikelcode
			this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = true;
			this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = true;
			this.TextBoxArtikelCodeVon.SetTextValue = "";
			// Article code boxes take their text through SetTextValue and also need the company
			// data assigned on the next lines.
			this.TextBoxArtikelCodeBis.SetTextValue = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			this.TextBoxArtikelCodeVon.FirmenDaten = _FirmenDaten;
			this.TextBoxArtikelCodeBis.FirmenDaten = _FirmenDaten;
			this.TextBoxArtikelCodeVon.ArtikelViewList  = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			this.TextBoxArtikelCodeBis.ArtikelViewList  = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			
			//Artikelbezeichnung
			this.TxtBezeichnungVon.Text = "";
			this.TxtBezeichnungBis.Text = "zzzzzzzzzz";
			this.TxtBezeichnungVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			this.TxtBezeichnungBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			//Warengruppen			
			this.ComboBoxWarengruppeVon.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
			this.ComboBoxWarengruppeBis.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
			// Selecting the first and the last product group makes the default range cover all
			// groups. With an empty list, Count - 1 gives -1, which means no selection.
			this.ComboBoxWarengruppeVon.SelectedIndex = 0;
			this.ComboBoxWarengruppeBis.SelectedIndex = this.ComboBoxWarengruppeBis.Items.Count -1;

			//Preislisten
			this.ComboBoxPreisliste.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Preisliste;
			this.ComboBoxPreisliste.SelectedIndex = 0;

			//Sortierung
			if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.AN_VALERIE_VELNOLOR).IndexOf("VELNOLOR")!=-1){
				this.ComboBoxSortierung.SelectedIndex = 5;//nach Artikelcode
			}else{
				this.ComboBoxSortierung.SelectedIndex = 0;
			}

			//Kunde
			this.TextBoxKundennummer.AllowNewKontaktnummer = true;
			// "0" is the value that PrepareRestrictions reads as no customer given.
			this.TextBoxKundennummer.Text = "0";
			this.TextBoxKundennummer.KontakteViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList ;

		}
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelVerkaufskonditionen = new System.Windows.Forms.Label();
			this.YesNoControlNurVerkaufskonditionen = new Teslab.YesNoControl.YesNoControl();
			this.TextBoxKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.label1 = new System.Windows.Forms.Label();
			this.LabelArtikelcodeBis = new System.Windows.Forms.Label();
			this.LabelArtikelcodeVon = new System.Windows.Forms.Label();
			this.TextBoxArtikelCodeBis = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.TextBoxArtikelCodeVon = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TxtBezeichnungBis = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TxtBezeichnungVon = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxMatchcodeBis = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxMatchcodeVon = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxArtikelnummerVon = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxArtikelnummerBis = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
			this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.LabelSortierung = new System.Windows.Forms.Label();
			this.LabelPreisliste = new System.Windows.Forms.Label();
			this.LabelVertreterBis = new System.Windows.Forms.Label();
			this.LblBezeichnungVon = new System.Windows.Forms.Label();
			this.LabelMatchcodeBis = new System.Windows.Forms.Label();
			this.LabelMatchcodeVON = new System.Windows.Forms.Label();
			this.ComboBoxWarengruppeBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxWarengruppeVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelWarengruppeBis = new System.Windows.Forms.Label();
			this.LabelWarengruppeVon = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelVerkaufskonditionen);
			this.Panel.Controls.Add(this.YesNoControlNurVerkaufskonditionen);
			this.Panel.Controls.Add(this.TextBoxKundennummer);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.LabelArtikelcodeBis);
			this.Panel.Controls.Add(this.LabelArtikelcodeVon);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeBis);
			this.Panel.Controls.Add(this.TextBoxArtikelCodeVon);
			this.Panel.Controls.Add(this.ComboBoxPreisliste);
			this.Panel.Controls.Add(this.TxtBezeichnungBis);
			this.Panel.Controls.Add(this.TxtBezeichnungVon);
			this.Panel.Controls.Add(this.TextBoxMatchcodeBis);
			this.Panel.Controls.Add(this.TextBoxMatchcodeVon);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
			this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
			this.Panel.Controls.Add(this.LabelArtikelnummerBis);
			this.Panel.Controls.Add(this.LabelArtikelnummerVon);
			this.Panel.Controls.Add(this.ComboBoxSortierung);
			this.Panel.Controls.Add(this.LabelSortierung);
			this.Panel.Controls.Add(this.LabelPreisliste);
			this.Panel.Controls.Add(this.LabelVertreterBis);
			this.Panel.Controls.Add(this.LblBezeichnungVon);
			this.Panel.Controls.Add(this.LabelMatchcodeBis);
			this.Panel.Controls.Add(this.LabelMatchcodeVON);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeBis);
			this.Panel.Controls.Add(this.ComboBoxWarengruppeVon);
			this.Panel.Controls.Add(this.LabelWarengruppeBis);
			this.Panel.Controls.Add(this.LabelWarengruppeVon);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(728, 247);
			this.Panel.TabIndex = 0;
			// 
			// LabelVerkaufskonditionen
			// 
			this.LabelVerkaufskonditionen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelVerkaufskonditionen.Location = new System.Drawing.Point(10, 205);
			this.LabelVerkaufskonditionen.Name = "LabelVerkaufskonditionen";
			this.LabelVerkaufskonditionen.Size = new System.Drawing.Size(193, 21);
			this.LabelVerkaufskonditionen.TabIndex = 251;
			this.LabelVerkaufskonditionen.Text = "nur Artikel mit Verkaufskonditionen";
			// 
			// YesNoControlNurVerkaufskonditionen
			// 
			this.YesNoControlNurVerkaufskonditionen.Auswahl1 = "&Ja";
			this.YesNoControlNurVerkaufskonditionen.Auswahl2 = "&Nein";
			this.YesNoControlNurVerkaufskonditionen.Location = new System.Drawing.Point(209, 202);
			this.YesNoControlNurVerkaufskonditionen.Name = "YesNoControlNurVerkaufskonditionen";
			this.YesNoControlNurVerkaufskonditionen.Size = new System.Drawing.Size(125, 28);
			this.YesNoControlNurVerkaufskonditionen.TabIndex = 250;
			this.YesNoControlNurVerkaufskonditionen.Value = false;
			// 
			// TextBoxKundennummer
			// 
			this.TextBoxKundennummer.DefaultValue = null;
			this.TextBoxKundennummer.KontaktView = null;
			this.TextBoxKundennummer.Location = new System.Drawing.Point(119, 176);
			this.TextBoxKundennummer.MaxLength = 6;
			this.TextBoxKundennummer.Name = "TextBoxKundennummer";
			this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
			this.TextBoxKundennummer.Size = new System.Drawing.Size(104, 20);
			this.TextBoxKundennummer.TabIndex = 248;
			this.TextBoxKundennummer.Text = "0";
			this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(9, 179);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 21);
			this.label1.TabIndex = 247;
			this.label1.Text = "für Kunde";
			// 
			// LabelArtikelcodeBis
			// 
			this.LabelArtikelcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelcodeBis.Location = new System.Drawing.Point(392, 80);
			this.LabelArtikelcodeBis.Name = "LabelArtikelcodeBis";
			this.LabelArtikelcodeBis.Size = new System.Drawing.Size(48, 20);
			this.LabelArtikelcodeBis.TabIndex = 245;
			this.LabelArtikelcodeBis.Text = "bis";
			// 
			// LabelArtikelcodeVon
			// 
			this.LabelArtikelcodeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelcodeVon.Location = new System.Drawing.Point(8, 80);
			this.LabelArtikelcodeVon.Name = "LabelArtikelcodeVon";
			this.LabelArtikelcodeVon.Size = new System.Drawing.Size(105, 20);
			this.LabelArtikelcodeVon.TabIndex = 244;
			this.LabelArtikelcodeVon.Text = "Artikelcode von";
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
			// ComboBoxPreisliste
			// 
			this.ComboBoxPreisliste.DefaultValue = null;
			this.ComboBoxPreisliste.Konstanten = null;
			this.ComboBoxPreisliste.Location = new System.Drawing.Point(119, 128);
			this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
			this.ComboBoxPreisliste.SelectedKonstante = null;
			this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxPreisliste.Size = new System.Drawing.Size(232, 21);
			this.ComboBoxPreisliste.TabIndex = 11;
			// 
			// TxtBezeichnungBis
			// 
			this.TxtBezeichnungBis.ArtikelItemView = null;
			this.TxtBezeichnungBis.DefaultValue = null;
			this.TxtBezeichnungBis.Location = new System.Drawing.Point(440, 104);
			this.TxtBezeichnungBis.MaxLength = 2147483647;
			this.TxtBezeichnungBis.Name = "TxtBezeichnungBis";
			this.TxtBezeichnungBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelbezeichnung;
			this.TxtBezeichnungBis.Size = new System.Drawing.Size(104, 20);
			this.TxtBezeichnungBis.TabIndex = 10;
			this.TxtBezeichnungBis.Text = "zzzzzzzzzz";
			// 
			// TxtBezeichnungVon
			// 
			this.TxtBezeichnungVon.ArtikelItemView = null;
			this.TxtBezeichnungVon.DefaultValue = null;
			this.TxtBezeichnungVon.Location = new System.Drawing.Point(119, 104);
			this.TxtBezeichnungVon.MaxLength = 2147483647;
			this.TxtBezeichnungVon.Name = "TxtBezeichnungVon";
			this.TxtBezeichnungVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelbezeichnung;
			this.TxtBezeichnungVon.Size = new System.Drawing.Size(104, 20);
			this.TxtBezeichnungVon.TabIndex = 9;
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
			// TextBoxArtikelnummerVon
			// 
			this.TextBoxArtikelnummerVon.ArtikelItemView = null;
			this.TextBoxArtikelnummerVon.DefaultValue = null;
			this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(119, 8);
			this.TextBoxArtikelnummerVon.MaxLength = 9;
			this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
			this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(104, 20);
			this.TextBoxArtikelnummerVon.TabIndex = 1;
			this.TextBoxArtikelnummerVon.Text = "0";
			this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxArtikelnummerBis
			// 
			this.TextBoxArtikelnummerBis.ArtikelItemView = null;
			this.TextBoxArtikelnummerBis.DefaultValue = null;
			this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(440, 8);
			this.TextBoxArtikelnummerBis.MaxLength = 9;
			this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
			this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(104, 20);
			this.TextBoxArtikelnummerBis.TabIndex = 2;
			this.TextBoxArtikelnummerBis.Text = "999999999";
			this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelnummerBis
			// 
			this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelnummerBis.Location = new System.Drawing.Point(392, 8);
			this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
			this.LabelArtikelnummerBis.Size = new System.Drawing.Size(48, 20);
			this.LabelArtikelnummerBis.TabIndex = 241;
			this.LabelArtikelnummerBis.Text = "bis";
			// 
			// LabelArtikelnummerVon
			// 
			this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelArtikelnummerVon.Location = new System.Drawing.Point(8, 8);
			this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
			this.LabelArtikelnummerVon.Size = new System.Drawing.Size(105, 20);
			this.LabelArtikelnummerVon.TabIndex = 240;
			this.LabelArtikelnummerVon.Text = "Artikelnummer von";
			// 
			// ComboBoxSortierung
			// 
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Items.AddRange(new object[] {
            "Artikelnummer",
            "Warengruppe/Artikelnummer",
            "Warengruppe/Bezeichnung",
            "Warengruppe/Artikelcode",
            "Matchcode",
            "Artikelcode"});
			this.ComboBoxSortierung.Location = new System.Drawing.Point(119, 152);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSortierung.TabIndex = 12;
			// 
			// LabelSortierung
			// 
			this.LabelSortierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelSortierung.Location = new System.Drawing.Point(8, 152);
			this.LabelSortierung.Name = "LabelSortierung";
			this.LabelSortierung.Size = new System.Drawing.Size(105, 21);
			this.LabelSortierung.TabIndex = 236;
			this.LabelSortierung.Text = "Sortierung";
			// 
			// LabelPreisliste
			// 
			this.LabelPreisliste.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelPreisliste.Location = new System.Drawing.Point(8, 128);
			this.LabelPreisliste.Name = "LabelPreisliste";
			this.LabelPreisliste.Size = new System.Drawing.Size(105, 21);
			this.LabelPreisliste.TabIndex = 214;
			this.LabelPreisliste.Text = "Preisliste";
			// 
			// LabelVertreterBis
			// 
			this.LabelVertreterBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelVertreterBis.Location = new System.Drawing.Point(392, 104);
			this.LabelVertreterBis.Name = "LabelVertreterBis";
			this.LabelVertreterBis.Size = new System.Drawing.Size(48, 20);
			this.LabelVertreterBis.TabIndex = 210;
			this.LabelVertreterBis.Text = "bis";
			// 
			// LblBezeichnungVon
			// 
			this.LblBezeichnungVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LblBezeichnungVon.Location = new System.Drawing.Point(8, 104);
			this.LblBezeichnungVon.Name = "LblBezeichnungVon";
			this.LblBezeichnungVon.Size = new System.Drawing.Size(105, 20);
			this.LblBezeichnungVon.TabIndex = 209;
			this.LblBezeichnungVon.Text = "Bezeichnung von";
			// 
			// LabelMatchcodeBis
			// 
			this.LabelMatchcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelMatchcodeBis.Location = new System.Drawing.Point(392, 56);
			this.LabelMatchcodeBis.Name = "LabelMatchcodeBis";
			this.LabelMatchcodeBis.Size = new System.Drawing.Size(48, 20);
			this.LabelMatchcodeBis.TabIndex = 208;
			this.LabelMatchcodeBis.Text = "bis";
			// 
			// LabelMatchcodeVON
			// 
			this.LabelMatchcodeVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelMatchcodeVON.Location = new System.Drawing.Point(8, 56);
			this.LabelMatchcodeVON.Name = "LabelMatchcodeVON";
			this.LabelMatchcodeVON.Size = new System.Drawing.Size(105, 20);
			this.LabelMatchcodeVON.TabIndex = 207;
			this.LabelMatchcodeVON.Text = "Matchcode von";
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
			this.LabelWarengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelWarengruppeBis.Location = new System.Drawing.Point(392, 32);
			this.LabelWarengruppeBis.Name = "LabelWarengruppeBis";
			this.LabelWarengruppeBis.Size = new System.Drawing.Size(48, 21);
			this.LabelWarengruppeBis.TabIndex = 215;
			this.LabelWarengruppeBis.Text = "bis";
			// 
			// LabelWarengruppeVon
			// 
			this.LabelWarengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelWarengruppeVon.Location = new System.Drawing.Point(8, 32);
			this.LabelWarengruppeVon.Name = "LabelWarengruppeVon";
			this.LabelWarengruppeVon.Size = new System.Drawing.Size(105, 21);
			this.LabelWarengruppeVon.TabIndex = 214;
			this.LabelWarengruppeVon.Text = "Warengruppe von";
			// 
			// Verkaufspreisliste
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Artikelverkaufspreisliste";
			this.Name = "Verkaufspreisliste";
			this.ProgID = "D030:";
			this.Size = new System.Drawing.Size(728, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#region Druckelemnte
		public void PrintPreview(object sender, EventArgs e){
			//prepare report
			VerkaufspreislisteReportRestrictions restrictions = PrepareRestrictions();
			// The report's third argument is true when the project switch text contains
			// "GETRÄNKE".
			DAL.Statistik.Reports.Verkaufspreisliste rep = new DAL.Statistik.Reports.Verkaufspreisliste(_FirmenDaten,restrictions,((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.ABSATZDETAILS_MIT_VERKAUFSPREISGRUPPE).IndexOf("GETRÄNKE")!=-1);//IndexOf()!=-1 enspricht .Contains()
			DAL.Common.Forms.MLReportPreview.Show(rep);
			// After the preview, the same report object is also written as CSV to a fixed path on
			// drive C.
			rep.Save(@"c:\Artikelverkaufspreisliste.csv");
		}
		public void Print(object sender, EventArgs e){
			//prepare report
			VerkaufspreislisteReportRestrictions restrictions = PrepareRestrictions();
			DAL.Statistik.Reports.Verkaufspreisliste rep = new DAL.Statistik.Reports.Verkaufspreisliste(_FirmenDaten,restrictions,((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.ABSATZDETAILS_MIT_VERKAUFSPREISGRUPPE).IndexOf("GETRÄNKE")!=-1);//IndexOf()!=-1 enspricht .Contains()
			rep.Print();
		}

		/// <summary>
		/// Builds the restrictions from the current control values. SelectedKonstante of the combo
		/// boxes is dereferenced directly, so InitViewLists must already have selected entries.
		/// </summary>
		public VerkaufspreislisteReportRestrictions PrepareRestrictions(){
			VerkaufspreislisteReportRestrictions restrictions = new VerkaufspreislisteReportRestrictions();
			
			// Article number text goes through ArtikelnummerConverter.ToDBValue rather than being
			// passed as entered.
			restrictions.ArtikelVon = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(this.TextBoxArtikelnummerVon.Text);
			restrictions.ArtikelBis = DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(this.TextBoxArtikelnummerBis.Text);
			
			restrictions.WarengruppeVon = this.ComboBoxWarengruppeVon.SelectedKonstante.Nummer;
			restrictions.WarengruppeBis = this.ComboBoxWarengruppeBis.SelectedKonstante.Nummer;
	
			restrictions.ArtikelbezeichnungVon = this.TxtBezeichnungVon.Text;
			restrictions.ArtikelbezeichnungBis = this.TxtBezeichnungBis.Text;
			
			restrictions.MatchcodeVon = this.TextBoxMatchcodeVon.Text;
			restrictions.MatchcodeBis = this.TextBoxMatchcodeBis.Text;

			restrictions.ArtikelcodeVon  = ""; //identisch mit "" => "" und nicht "null" (="nicht angegeben / kein Filter")
			// The value that reaches the report is the text of the inner TextBoxArtikelCodeNormal
			// of each article code box.
			restrictions.ArtikelcodeVon  = this.TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text;

			restrictions.ArtikelcodeBis  = "zzzzzzzzzzzzzzzzzzzz";
			restrictions.ArtikelcodeBis = this.TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text;
			
			// The visible item text becomes the sort criterion as is, for example
			// "Warengruppe/Bezeichnung". Only an empty item text falls back to "Artikelnummer".
			if (ComboBoxSortierung.SelectedItem.ToString() == "")	restrictions.Sortierkriterium="Artikelnummer";
			else restrictions.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

			
			// ID, number and description all come from the same selected price list entry.
			restrictions.Preisliste = ComboBoxPreisliste.SelectedKonstante.ID;
			restrictions.PreislisteNummer = ComboBoxPreisliste.SelectedKonstante.Nummer;
			restrictions.Preislistebezeichung = ComboBoxPreisliste.SelectedKonstante.Bezeichnung;
			
			// Blank or "0" means no customer filter. For example, "  42 " trims to "42", is
			// converted to 42 and is looked up in the Nummer column. Text that is not a number
			// makes Convert.ToInt32 throw.
			if (this.TextBoxKundennummer.Text.Trim() != "0" && this.TextBoxKundennummer.Text.Trim()!="" ){
				
				int ikunde = this.TextBoxKundennummer.KontakteViewList.IndexOf(DAL.Kontakte.KontakteViewListSortColumns.Nummer,System.Convert.ToInt32(this.TextBoxKundennummer.Text.Trim()),true);
				
				// IndexOf returns -1 when no customer has that number, and the filter then stays
				// null.
				if (ikunde != -1 ){
					restrictions.Kunde = (DAL.Kontakte.KontakteItemView)this.TextBoxKundennummer.KontakteViewList[ikunde];
				}else{ //Kunde  nicht gefunden
					restrictions.Kunde = null;
				}

			}else{  //kein Kunde angeben
				restrictions.Kunde = null;
			}

			
			// Copies the yes/no choice for listing only articles with sales conditions. The
			// designer default is false.
			restrictions.NurVerkaufskonditionen = this.YesNoControlNurVerkaufskonditionen.Value; 
			
			
			
			return restrictions;
		}
		#endregion
	}
}
