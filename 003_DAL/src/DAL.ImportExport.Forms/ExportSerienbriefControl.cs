/*
 * Lets the user build a contact selection from from-to ranges and export the matching contacts as
 * a semicolon-separated CSV file for mail merge. Each press of the add command turns the current
 * filter fields into a KontakteSelektion, appends it to a growing list, and rebuilds the contact
 * list from all of them through a data adapter. Clear empties that list, and Save writes the
 * current result to a file the user picks. InitViewLists must run before the filters are used,
 * because it binds the text boxes and combo boxes to the company's contact, representative and
 * constant lists and sets their default ranges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Kontakte.DBAL;
using DAL.Kontakte.Forms;
using DAL.Konstante.Forms;
using DAL.Stammdaten;
using Teslab.AutoScalePanel;
using Teslab.OwnerDataListView;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Filter form whose state lives in the filter controls, the collected selections and the
	/// resulting export list.
	/// </summary>
	public class ExportSerienbriefControl : ControlBaseFirmenDaten
	{
        private Teslab.AutoScalePanel.AutoScalePanel Panel;
        private System.Windows.Forms.Label LabelVonKontakt;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKontaktVon;
        private System.Windows.Forms.Label LabelVonWarengruppe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreislisteVon;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreislisteBis;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBrancheVon;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBrancheBis;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxKundengruppeBis;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxKundengruppeVon;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVerkaufsgebietVon;
        private System.Windows.Forms.Label label10;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVerkaufsgebietBis;
        private System.Windows.Forms.Label LabelVonVertreternummer;
        private System.Windows.Forms.Label label11;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVertreternummer;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVertreternummer;
        private System.Windows.Forms.Label LabelVonPLZ;
        private System.Windows.Forms.Label LabelBisPLZ;
        private Teslab.YesNoControl.YesNoControl YesNoWerbecode;
        private System.Windows.Forms.Label label12;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxAdressgruppeVon;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxAdressgruppeBis;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxKontaktBis;
        private DAL.Kontakte.Forms.KontaktListView ExportKontakte;
        /// <summary>
        /// Stays null until the first Add and after Clear; Save does nothing while it is null.
        /// </summary>
        private DAL.Kontakte.KontakteViewList ExportList = null;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label LabelKontaktanzahl;
        private DAL.Konstante.Forms.KonstantenSelectControl WerbeCodes;
        private Konstante.Forms.ComboBoxKonstante ComboBoxAdressartVon;
        private Konstante.Forms.ComboBoxKonstante ComboBoxAdressartBis;
        /// <summary>
        /// Holds one KontakteSelektion per Add since the last Clear; the data adapter is rebuilt
        /// from the whole list each time.
        /// </summary>
        private System.Collections.ArrayList Adressselektionen = new System.Collections.ArrayList();
        private System.Windows.Forms.Label label15;
        private TextBoxKontakt TextBoxVonPLZ;
        private TextBoxKontakt TextBoxBisPLZ;
        private System.Windows.Forms.Label LabelBisVertreternummer;

		/// <summary>
		/// Passes null company data, so only the designer layout is built and no menu commands are
		/// registered; InitViewLists returns early in design mode.
		/// </summary>
		public ExportSerienbriefControl() : base(null)
		{
			InitializeComponent();
		}

        /// <summary>
        /// Initialisiert das Objekt mit den Systemangaben
        /// </summary>
        /// <param name="fd">FirmenDaten</param>
        public ExportSerienbriefControl(FirmenDaten fd)
            : base(fd)
        {
            // Anforderungen von Windows Form-Designer unterstützt
            InitializeComponent();

            // Binds the three commands to F2 (add selection), F7 (clear list) and F6 (export).
            this.AddMenuItem("Auswahl zur Liste hinzufügen", new EventHandler(this.Add), Shortcut.F2);
            this.AddMenuItem("Liste löschen", new EventHandler(this.Clear), Shortcut.F7);
            this.AddMenuItem("Liste exportieren", new EventHandler(this.Save), Shortcut.F6);
        }

		/// <summary>
		/// Needs _FirmenDaten to be a FirmenStammdaten, since every lookup below casts it to that
		/// type.
		/// </summary>
		public override void InitViewLists()
		{
			// In the designer there is no company data to cast, so binding is skipped there.
			if(this.DesignMode)return;
			TextBoxKontaktVon.AllowNewKontaktnummer = true;
			TextBoxKontaktBis.AllowNewKontaktnummer = true;
			// Both contact-number boxes search the full contact list, while the representative
			// boxes search the representative list.
			KontakteViewList kontakte=((FirmenStammdaten)_FirmenDaten).KontakteViewList;
			TextBoxKontaktVon.KontakteViewList = kontakte;
			TextBoxKontaktBis.KontakteViewList = kontakte;
			TextBoxVonVertreternummer.AllowNewKontaktnummer = true;
			TextBoxBisVertreternummer.AllowNewKontaktnummer = true;
			KontakteViewList vertreter=((FirmenStammdaten)_FirmenDaten).VertreterViewList;
			TextBoxVonVertreternummer.KontakteViewList = vertreter;
			TextBoxBisVertreternummer.KontakteViewList = vertreter;
		
			Konstanten konstanten=((FirmenStammdaten)_FirmenDaten).Konstanten;
			ComboBoxAdressartVon.Konstanten=konstanten.Adressart;
			ComboBoxAdressartBis.Konstanten=konstanten.Adressart;
			ComboBoxPreislisteVon.Konstanten=konstanten.Preisliste;
			ComboBoxPreislisteBis.Konstanten=konstanten.Preisliste;
			ComboBoxBrancheBis.Konstanten=konstanten.Branche;
			ComboBoxBrancheVon.Konstanten=konstanten.Branche;
			ComboBoxKundengruppeBis.Konstanten=konstanten.Kundengruppe;
			ComboBoxKundengruppeVon.Konstanten=konstanten.Kundengruppe;
			ComboBoxVerkaufsgebietBis.Konstanten=konstanten.Verkaufsgebiet;
			ComboBoxVerkaufsgebietVon.Konstanten=konstanten.Verkaufsgebiet;
			WerbeCodes.KonstantenViewList=konstanten.Werbecode;
			// Each From box starts at the first constant and each To box at the last, so the
			// default range covers every value. If a list is empty, Count-1 gives -1, which leaves
			// that box with no selection.
			ComboBoxAdressartVon.SelectedIndex=0;
			ComboBoxBrancheVon.SelectedIndex=0;
			ComboBoxPreislisteVon.SelectedIndex=0;
			ComboBoxVerkaufsgebietVon.SelectedIndex=0;
			ComboBoxKundengruppeVon.SelectedIndex=0;
			// Setting the Adressart selections raises ComboBoxAdressart_SelectedIndexChanged, so
			// the dependent filters are switched on or off during initialisation.
			ComboBoxAdressartBis.SelectedIndex=ComboBoxAdressartBis.Items.Count-1;
			ComboBoxBrancheBis.SelectedIndex=ComboBoxBrancheBis.Items.Count-1;
			ComboBoxPreislisteBis.SelectedIndex=ComboBoxPreislisteBis.Items.Count-1;
			ComboBoxVerkaufsgebietBis.SelectedIndex=ComboBoxVerkaufsgebietBis.Items.Count-1;
			ComboBoxKundengruppeBis.SelectedIndex=ComboBoxKundengruppeBis.Items.Count-1;

		}


		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new AutoScalePanel();
			this.ComboBoxAdressartBis = new Konstante.Forms.ComboBoxKonstante();
			this.WerbeCodes = new DAL.Konstante.Forms.KonstantenSelectControl();
			this.LabelKontaktanzahl = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.TextBoxAdressgruppeBis = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxAdressgruppeVon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.label12 = new System.Windows.Forms.Label();
			this.YesNoWerbecode = new Teslab.YesNoControl.YesNoControl();
			this.LabelVonPLZ = new System.Windows.Forms.Label();
			this.LabelBisPLZ = new System.Windows.Forms.Label();
			this.LabelVonVertreternummer = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.TextBoxVonVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ComboBoxAdressartVon = new Konstante.Forms.ComboBoxKonstante();
			this.LabelVonWarengruppe = new System.Windows.Forms.Label();
			this.LabelVonKontakt = new System.Windows.Forms.Label();
			this.LabelBisVertreternummer = new System.Windows.Forms.Label();
			this.TextBoxKontaktVon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxKontaktBis = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.ComboBoxPreislisteVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxPreislisteBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxBrancheVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxBrancheBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.ComboBoxKundengruppeBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxKundengruppeVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.ComboBoxVerkaufsgebietVon = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.label10 = new System.Windows.Forms.Label();
			this.ComboBoxVerkaufsgebietBis = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.label15 = new System.Windows.Forms.Label();
			this.ExportKontakte = new DAL.Kontakte.Forms.KontaktListView();
			this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxBisPLZ);
			this.Panel.Controls.Add(this.TextBoxVonPLZ);
			this.Panel.Controls.Add(this.ComboBoxAdressartBis);
			this.Panel.Controls.Add(this.WerbeCodes);
			this.Panel.Controls.Add(this.LabelKontaktanzahl);
			this.Panel.Controls.Add(this.label13);
			this.Panel.Controls.Add(this.TextBoxAdressgruppeBis);
			this.Panel.Controls.Add(this.TextBoxAdressgruppeVon);
			this.Panel.Controls.Add(this.label12);
			this.Panel.Controls.Add(this.YesNoWerbecode);
			this.Panel.Controls.Add(this.LabelVonPLZ);
			this.Panel.Controls.Add(this.LabelBisPLZ);
			this.Panel.Controls.Add(this.LabelVonVertreternummer);
			this.Panel.Controls.Add(this.label11);
			this.Panel.Controls.Add(this.TextBoxVonVertreternummer);
			this.Panel.Controls.Add(this.TextBoxBisVertreternummer);
			this.Panel.Controls.Add(this.ComboBoxAdressartVon);
			this.Panel.Controls.Add(this.LabelVonWarengruppe);
			this.Panel.Controls.Add(this.LabelVonKontakt);
			this.Panel.Controls.Add(this.LabelBisVertreternummer);
			this.Panel.Controls.Add(this.TextBoxKontaktVon);
			this.Panel.Controls.Add(this.TextBoxKontaktBis);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.label2);
			this.Panel.Controls.Add(this.label3);
			this.Panel.Controls.Add(this.label4);
			this.Panel.Controls.Add(this.ComboBoxPreislisteVon);
			this.Panel.Controls.Add(this.ComboBoxPreislisteBis);
			this.Panel.Controls.Add(this.ComboBoxBrancheVon);
			this.Panel.Controls.Add(this.ComboBoxBrancheBis);
			this.Panel.Controls.Add(this.label5);
			this.Panel.Controls.Add(this.label6);
			this.Panel.Controls.Add(this.ComboBoxKundengruppeBis);
			this.Panel.Controls.Add(this.ComboBoxKundengruppeVon);
			this.Panel.Controls.Add(this.label7);
			this.Panel.Controls.Add(this.label8);
			this.Panel.Controls.Add(this.label9);
			this.Panel.Controls.Add(this.ComboBoxVerkaufsgebietVon);
			this.Panel.Controls.Add(this.label10);
			this.Panel.Controls.Add(this.ComboBoxVerkaufsgebietBis);
			this.Panel.Controls.Add(this.label15);
			this.Panel.Dock = DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(624, 368);
			this.Panel.TabIndex = 0;
			// 
			// ComboBoxAdressartBis
			// 
			this.ComboBoxAdressartBis.DALItemViewList = null;
			this.ComboBoxAdressartBis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxAdressartBis.Konstanten = null;
			this.ComboBoxAdressartBis.Location = new System.Drawing.Point(440, 32);
			this.ComboBoxAdressartBis.Name = "ComboBoxAdressartBis";
			this.ComboBoxAdressartBis.SelectedDALItemView = null;
			this.ComboBoxAdressartBis.SelectedKonstante = null;
			this.ComboBoxAdressartBis.SelectedKonstanteWert = "";
			this.ComboBoxAdressartBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxAdressartBis.TabIndex = 31;
			this.ComboBoxAdressartBis.SelectedIndexChanged += new EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
			// 
			// WerbeCodes
			// 
			this.WerbeCodes.BackColor = SystemColors.Info;
			this.WerbeCodes.CheckBoxes = true;
			this.WerbeCodes.CheckedItemsText = "";
			this.WerbeCodes.Location = new System.Drawing.Point(8, 256);
			this.WerbeCodes.Name = "WerbeCodes";
			this.WerbeCodes.SelectedKonstante = null;
			this.WerbeCodes.Size = new System.Drawing.Size(616, 72);
			this.WerbeCodes.TabIndex = 203;
			this.WerbeCodes.View = View.List;
			// 
			// LabelKontaktanzahl
			// 
			this.LabelKontaktanzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKontaktanzahl.Location = new System.Drawing.Point(304, 344);
			this.LabelKontaktanzahl.Name = "LabelKontaktanzahl";
			this.LabelKontaktanzahl.TabIndex = 202;
			this.LabelKontaktanzahl.Text = "0";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 344);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(280, 23);
			this.label13.TabIndex = 201;
			this.label13.Text = "Anzahl der zu exportierenden Adressen:";
			// 
			// TextBoxAdressgruppeBis
			// 
			this.TextBoxAdressgruppeBis.DefaultValue = null;
			this.TextBoxAdressgruppeBis.KontaktView = null;
			this.TextBoxAdressgruppeBis.Location = new System.Drawing.Point(440, 56);
			this.TextBoxAdressgruppeBis.MaxLength = 20;
			this.TextBoxAdressgruppeBis.Name = "TextBoxAdressgruppeBis";
			this.TextBoxAdressgruppeBis.SearchColumn = KontakteViewListSortColumns.Adressgruppe;
			this.TextBoxAdressgruppeBis.Size = new System.Drawing.Size(184, 20);
			this.TextBoxAdressgruppeBis.TabIndex = 60;
			this.TextBoxAdressgruppeBis.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// TextBoxAdressgruppeVon
			// 
			this.TextBoxAdressgruppeVon.DefaultValue = null;
			this.TextBoxAdressgruppeVon.KontaktView = null;
			this.TextBoxAdressgruppeVon.Location = new System.Drawing.Point(168, 56);
			this.TextBoxAdressgruppeVon.MaxLength = 20;
			this.TextBoxAdressgruppeVon.Name = "TextBoxAdressgruppeVon";
			this.TextBoxAdressgruppeVon.SearchColumn = KontakteViewListSortColumns.Adressgruppe;
			this.TextBoxAdressgruppeVon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxAdressgruppeVon.TabIndex = 50;
			this.TextBoxAdressgruppeVon.Text = "";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 232);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(160, 23);
			this.label12.TabIndex = 55;
			this.label12.Text = "Werbecode selektieren";
			// 
			// YesNoWerbecode
			// 
			this.YesNoWerbecode.Auswahl1 = "Ja";
			this.YesNoWerbecode.Auswahl2 = "Nein";
			this.YesNoWerbecode.Location = new System.Drawing.Point(168, 232);
			this.YesNoWerbecode.Name = "YesNoWerbecode";
			this.YesNoWerbecode.Size = new System.Drawing.Size(120, 24);
			this.YesNoWerbecode.TabIndex = 190;
			this.YesNoWerbecode.Value = true;
			this.YesNoWerbecode.ValueChanged += new EventHandler(this.YesNoWerbecode_ValueChanged);
			// 
			// LabelVonPLZ
			// 
			this.LabelVonPLZ.Location = new System.Drawing.Point(8, 80);
			this.LabelVonPLZ.Name = "LabelVonPLZ";
			this.LabelVonPLZ.Size = new System.Drawing.Size(160, 23);
			this.LabelVonPLZ.TabIndex = 51;
			this.LabelVonPLZ.Text = "Von PLZ";
			// 
			// LabelBisPLZ
			// 
			this.LabelBisPLZ.Location = new System.Drawing.Point(376, 80);
			this.LabelBisPLZ.Name = "LabelBisPLZ";
			this.LabelBisPLZ.Size = new System.Drawing.Size(48, 23);
			this.LabelBisPLZ.TabIndex = 50;
			this.LabelBisPLZ.Text = "bis";
			// 
			// LabelVonVertreternummer
			// 
			this.LabelVonVertreternummer.Location = new System.Drawing.Point(8, 200);
			this.LabelVonVertreternummer.Name = "LabelVonVertreternummer";
			this.LabelVonVertreternummer.Size = new System.Drawing.Size(160, 23);
			this.LabelVonVertreternummer.TabIndex = 46;
			this.LabelVonVertreternummer.Text = "Von Verterter";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(376, 200);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 23);
			this.label11.TabIndex = 45;
			this.label11.Text = "bis";
			// 
			// TextBoxVonVertreternummer
			// 
			this.TextBoxVonVertreternummer.DefaultValue = null;
			this.TextBoxVonVertreternummer.KontaktView = null;
			this.TextBoxVonVertreternummer.Location = new System.Drawing.Point(168, 200);
			this.TextBoxVonVertreternummer.MaxLength = 6;
			this.TextBoxVonVertreternummer.Name = "TextBoxVonVertreternummer";
			this.TextBoxVonVertreternummer.SearchColumn = KontakteViewListSortColumns.Nummer;
			this.TextBoxVonVertreternummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonVertreternummer.TabIndex = 170;
			this.TextBoxVonVertreternummer.Text = "0";
			this.TextBoxVonVertreternummer.TextAlign = HorizontalAlignment.Right;
			// 
			// TextBoxBisVertreternummer
			// 
			this.TextBoxBisVertreternummer.DefaultValue = null;
			this.TextBoxBisVertreternummer.KontaktView = null;
			this.TextBoxBisVertreternummer.Location = new System.Drawing.Point(440, 200);
			this.TextBoxBisVertreternummer.MaxLength = 6;
			this.TextBoxBisVertreternummer.Name = "TextBoxBisVertreternummer";
			this.TextBoxBisVertreternummer.SearchColumn = KontakteViewListSortColumns.Nummer;
			this.TextBoxBisVertreternummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisVertreternummer.TabIndex = 180;
			this.TextBoxBisVertreternummer.Text = "999999";
			this.TextBoxBisVertreternummer.TextAlign = HorizontalAlignment.Right;
			// 
			// ComboBoxAdressartVon
			// 
			this.ComboBoxAdressartVon.DALItemViewList = null;
			this.ComboBoxAdressartVon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxAdressartVon.Konstanten = null;
			this.ComboBoxAdressartVon.Location = new System.Drawing.Point(168, 32);
			this.ComboBoxAdressartVon.Name = "ComboBoxAdressartVon";
			this.ComboBoxAdressartVon.SelectedDALItemView = null;
			this.ComboBoxAdressartVon.SelectedKonstante = null;
			this.ComboBoxAdressartVon.SelectedKonstanteWert = "";
			this.ComboBoxAdressartVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxAdressartVon.TabIndex = 30;
			this.ComboBoxAdressartVon.SelectedIndexChanged += new EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
			// 
			// LabelVonWarengruppe
			// 
			this.LabelVonWarengruppe.Location = new System.Drawing.Point(8, 32);
			this.LabelVonWarengruppe.Name = "LabelVonWarengruppe";
			this.LabelVonWarengruppe.Size = new System.Drawing.Size(160, 21);
			this.LabelVonWarengruppe.TabIndex = 41;
			this.LabelVonWarengruppe.Text = "Von Adressart";
			// 
			// LabelVonKontakt
			// 
			this.LabelVonKontakt.Location = new System.Drawing.Point(8, 8);
			this.LabelVonKontakt.Name = "LabelVonKontakt";
			this.LabelVonKontakt.Size = new System.Drawing.Size(160, 23);
			this.LabelVonKontakt.TabIndex = 0;
			this.LabelVonKontakt.Text = "Von Adresse";
			// 
			// LabelBisVertreternummer
			// 
			this.LabelBisVertreternummer.Location = new System.Drawing.Point(376, 8);
			this.LabelBisVertreternummer.Name = "LabelBisVertreternummer";
			this.LabelBisVertreternummer.Size = new System.Drawing.Size(48, 23);
			this.LabelBisVertreternummer.TabIndex = 0;
			this.LabelBisVertreternummer.Text = "bis";
			// 
			// TextBoxKontaktVon
			// 
			this.TextBoxKontaktVon.DefaultValue = null;
			this.TextBoxKontaktVon.KontaktView = null;
			this.TextBoxKontaktVon.Location = new System.Drawing.Point(168, 8);
			this.TextBoxKontaktVon.MaxLength = 6;
			this.TextBoxKontaktVon.Name = "TextBoxKontaktVon";
			this.TextBoxKontaktVon.SearchColumn = KontakteViewListSortColumns.Nummer;
			this.TextBoxKontaktVon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxKontaktVon.TabIndex = 10;
			this.TextBoxKontaktVon.Text = "0";
			this.TextBoxKontaktVon.TextAlign = HorizontalAlignment.Right;
			// 
			// TextBoxKontaktBis
			// 
			this.TextBoxKontaktBis.DefaultValue = null;
			this.TextBoxKontaktBis.KontaktView = null;
			this.TextBoxKontaktBis.Location = new System.Drawing.Point(440, 8);
			this.TextBoxKontaktBis.MaxLength = 6;
			this.TextBoxKontaktBis.Name = "TextBoxKontaktBis";
			this.TextBoxKontaktBis.SearchColumn = KontakteViewListSortColumns.Nummer;
			this.TextBoxKontaktBis.Size = new System.Drawing.Size(184, 20);
			this.TextBoxKontaktBis.TabIndex = 20;
			this.TextBoxKontaktBis.Text = "999999";
			this.TextBoxKontaktBis.TextAlign = HorizontalAlignment.Right;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 21);
			this.label1.TabIndex = 41;
			this.label1.Text = "Von Adressgruppe";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(376, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 21);
			this.label2.TabIndex = 43;
			this.label2.Text = "bis";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 21);
			this.label3.TabIndex = 41;
			this.label3.Text = "Von Preisliste";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(376, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 21);
			this.label4.TabIndex = 43;
			this.label4.Text = "bis";
			// 
			// ComboBoxPreislisteVon
			// 
			this.ComboBoxPreislisteVon.DALItemViewList = null;
			this.ComboBoxPreislisteVon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxPreislisteVon.Konstanten = null;
			this.ComboBoxPreislisteVon.Location = new System.Drawing.Point(168, 104);
			this.ComboBoxPreislisteVon.Name = "ComboBoxPreislisteVon";
			this.ComboBoxPreislisteVon.SelectedDALItemView = null;
			this.ComboBoxPreislisteVon.SelectedKonstante = null;
			this.ComboBoxPreislisteVon.SelectedKonstanteWert = "";
			this.ComboBoxPreislisteVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxPreislisteVon.TabIndex = 90;
			// 
			// ComboBoxPreislisteBis
			// 
			this.ComboBoxPreislisteBis.DALItemViewList = null;
			this.ComboBoxPreislisteBis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxPreislisteBis.Konstanten = null;
			this.ComboBoxPreislisteBis.Location = new System.Drawing.Point(440, 104);
			this.ComboBoxPreislisteBis.Name = "ComboBoxPreislisteBis";
			this.ComboBoxPreislisteBis.SelectedDALItemView = null;
			this.ComboBoxPreislisteBis.SelectedKonstante = null;
			this.ComboBoxPreislisteBis.SelectedKonstanteWert = "";
			this.ComboBoxPreislisteBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxPreislisteBis.TabIndex = 100;
			// 
			// ComboBoxBrancheVon
			// 
			this.ComboBoxBrancheVon.DALItemViewList = null;
			this.ComboBoxBrancheVon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxBrancheVon.Konstanten = null;
			this.ComboBoxBrancheVon.Location = new System.Drawing.Point(168, 128);
			this.ComboBoxBrancheVon.Name = "ComboBoxBrancheVon";
			this.ComboBoxBrancheVon.SelectedDALItemView = null;
			this.ComboBoxBrancheVon.SelectedKonstante = null;
			this.ComboBoxBrancheVon.SelectedKonstanteWert = "";
			this.ComboBoxBrancheVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBrancheVon.TabIndex = 110;
			// 
			// ComboBoxBrancheBis
			// 
			this.ComboBoxBrancheBis.DALItemViewList = null;
			this.ComboBoxBrancheBis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxBrancheBis.Konstanten = null;
			this.ComboBoxBrancheBis.Location = new System.Drawing.Point(440, 128);
			this.ComboBoxBrancheBis.Name = "ComboBoxBrancheBis";
			this.ComboBoxBrancheBis.SelectedDALItemView = null;
			this.ComboBoxBrancheBis.SelectedKonstante = null;
			this.ComboBoxBrancheBis.SelectedKonstanteWert = "";
			this.ComboBoxBrancheBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBrancheBis.TabIndex = 120;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(160, 21);
			this.label5.TabIndex = 41;
			this.label5.Text = "Von Branche";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(376, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 21);
			this.label6.TabIndex = 43;
			this.label6.Text = "bis";
			// 
			// ComboBoxKundengruppeBis
			// 
			this.ComboBoxKundengruppeBis.DALItemViewList = null;
			this.ComboBoxKundengruppeBis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxKundengruppeBis.Konstanten = null;
			this.ComboBoxKundengruppeBis.Location = new System.Drawing.Point(440, 152);
			this.ComboBoxKundengruppeBis.Name = "ComboBoxKundengruppeBis";
			this.ComboBoxKundengruppeBis.SelectedDALItemView = null;
			this.ComboBoxKundengruppeBis.SelectedKonstante = null;
			this.ComboBoxKundengruppeBis.SelectedKonstanteWert = "";
			this.ComboBoxKundengruppeBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxKundengruppeBis.TabIndex = 140;
			// 
			// ComboBoxKundengruppeVon
			// 
			this.ComboBoxKundengruppeVon.DALItemViewList = null;
			this.ComboBoxKundengruppeVon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxKundengruppeVon.Konstanten = null;
			this.ComboBoxKundengruppeVon.Location = new System.Drawing.Point(168, 152);
			this.ComboBoxKundengruppeVon.Name = "ComboBoxKundengruppeVon";
			this.ComboBoxKundengruppeVon.SelectedDALItemView = null;
			this.ComboBoxKundengruppeVon.SelectedKonstante = null;
			this.ComboBoxKundengruppeVon.SelectedKonstanteWert = "";
			this.ComboBoxKundengruppeVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxKundengruppeVon.TabIndex = 130;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 152);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(160, 21);
			this.label7.TabIndex = 41;
			this.label7.Text = "Von Kundengruppe";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(376, 152);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 21);
			this.label8.TabIndex = 43;
			this.label8.Text = "bis";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(376, 176);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 21);
			this.label9.TabIndex = 43;
			this.label9.Text = "bis";
			// 
			// ComboBoxVerkaufsgebietVon
			// 
			this.ComboBoxVerkaufsgebietVon.DALItemViewList = null;
			this.ComboBoxVerkaufsgebietVon.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxVerkaufsgebietVon.Konstanten = null;
			this.ComboBoxVerkaufsgebietVon.Location = new System.Drawing.Point(168, 176);
			this.ComboBoxVerkaufsgebietVon.Name = "ComboBoxVerkaufsgebietVon";
			this.ComboBoxVerkaufsgebietVon.SelectedDALItemView = null;
			this.ComboBoxVerkaufsgebietVon.SelectedKonstante = null;
			this.ComboBoxVerkaufsgebietVon.SelectedKonstanteWert = "";
			this.ComboBoxVerkaufsgebietVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVerkaufsgebietVon.TabIndex = 150;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 176);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(160, 21);
			this.label10.TabIndex = 41;
			this.label10.Text = "Von Verkaufsgebiet";
			// 
			// ComboBoxVerkaufsgebietBis
			// 
			this.ComboBoxVerkaufsgebietBis.DALItemViewList = null;
			this.ComboBoxVerkaufsgebietBis.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxVerkaufsgebietBis.Konstanten = null;
			this.ComboBoxVerkaufsgebietBis.Location = new System.Drawing.Point(440, 176);
			this.ComboBoxVerkaufsgebietBis.Name = "ComboBoxVerkaufsgebietBis";
			this.ComboBoxVerkaufsgebietBis.SelectedDALItemView = null;
			this.ComboBoxVerkaufsgebietBis.SelectedKonstante = null;
			this.ComboBoxVerkaufsgebietBis.SelectedKonstanteWert = "";
			this.ComboBoxVerkaufsgebietBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVerkaufsgebietBis.TabIndex = 160;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(376, 32);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(48, 23);
			this.label15.TabIndex = 205;
			this.label15.Text = "bis";
			// 
			// ExportKontakte
			// 
			this.ExportKontakte.BkColor = Color.FromArgb(0, 225, 255, 255);
			this.ExportKontakte.Dock = DockStyle.Fill;
			this.ExportKontakte.ImageList = null;
			this.ExportKontakte.ItemCount = 0;
			this.ExportKontakte.KontakteViewList = null;
			this.ExportKontakte.Location = new System.Drawing.Point(0, 368);
			this.ExportKontakte.Name = "ExportKontakte";
			this.ExportKontakte.SelectedItem = -1;
			this.ExportKontakte.Size = new System.Drawing.Size(624, 144);
			this.ExportKontakte.SortColumn = null;
			this.ExportKontakte.TabIndex = 27;
			// 
			// TextBoxVonPLZ
			// 
			this.TextBoxVonPLZ.DefaultValue = null;
			this.TextBoxVonPLZ.KontaktView = null;
			this.TextBoxVonPLZ.Location = new System.Drawing.Point(168, 80);
			this.TextBoxVonPLZ.MaxLength = 20;
			this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
			this.TextBoxVonPLZ.SearchColumn = KontakteViewListSortColumns.Adressgruppe;
			this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonPLZ.TabIndex = 206;
			this.TextBoxVonPLZ.Text = "";
			// 
			// TextBoxBisPLZ
			// 
			this.TextBoxBisPLZ.DefaultValue = null;
			this.TextBoxBisPLZ.KontaktView = null;
			this.TextBoxBisPLZ.Location = new System.Drawing.Point(440, 80);
			this.TextBoxBisPLZ.MaxLength = 20;
			this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
			this.TextBoxBisPLZ.SearchColumn = KontakteViewListSortColumns.Adressgruppe;
			this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisPLZ.TabIndex = 207;
			this.TextBoxBisPLZ.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// ExportSerienbriefControl
			// 
			this.Controls.Add(this.ExportKontakte);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Export Serienbriefdatei";
			this.Name = "ExportSerienbriefControl";
			this.ProgID = "P830:";
			this.Size = new System.Drawing.Size(624, 512);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Copies every filter value into a new selection, adds it to Adressselektionen and reloads
        /// the export list and counter from all selections collected so far.
        /// </summary>
        private void Add(object sender, EventArgs e)
        {
            DAL.Kontakte.DBAL.KontakteSelektion ks = new KontakteSelektion();
            // Empty number fields fall back to the full range 0 to 999999 before parsing. The text
            // is written back, so the user sees the range that was used.
            if (TextBoxKontaktVon.Text == "")
                TextBoxKontaktVon.Text = "0";
            if (TextBoxKontaktBis.Text == "")
                TextBoxKontaktBis.Text = "999999";
            if (TextBoxVonVertreternummer.Text == "")
                TextBoxVonVertreternummer.Text = "0";
            if (TextBoxBisVertreternummer.Text == "")
                TextBoxBisVertreternummer.Text = "999999";
            // int.Parse needs digits only. MaxLength 6 on these boxes keeps the largest value,
            // 999999, well inside the int range.
            ks.AdresseVon = int.Parse(TextBoxKontaktVon.Text);
            ks.AdresseBis = int.Parse(TextBoxKontaktBis.Text);
            // Only the From and To Adressart bounds are set; the single Adressart value is
            // cleared.
            ks.Adressart = null;
            ks.AdressartVon = ComboBoxAdressartVon.SelectedKonstante;
            ks.AdressartBis = ComboBoxAdressartBis.SelectedKonstante;
            ks.AdressgruppeVon = TextBoxAdressgruppeVon.Text;
            ks.AdressgruppeBis = TextBoxAdressgruppeBis.Text;
            ks.BrancheVon = ComboBoxBrancheVon.SelectedKonstante;
            ks.BrancheBis = ComboBoxBrancheBis.SelectedKonstante;
            ks.KundengruppeBis = ComboBoxKundengruppeBis.SelectedKonstante;
            ks.KundengruppeVon = ComboBoxKundengruppeVon.SelectedKonstante;
            ks.PLZVon = TextBoxVonPLZ.Text;
            ks.PLZBis = TextBoxBisPLZ.Text;
            ks.PreislisteVon = ComboBoxPreislisteVon.SelectedKonstante;
            ks.PreislisteBis = ComboBoxPreislisteBis.SelectedKonstante;
            ks.VerkaufsgebietVon = ComboBoxVerkaufsgebietVon.SelectedKonstante;
            ks.VerkaufsgebietBis = ComboBoxVerkaufsgebietBis.SelectedKonstante;
            ks.VertreterVon = int.Parse(TextBoxVonVertreternummer.Text);
            ks.VertreterBis = int.Parse(TextBoxBisVertreternummer.Text);
            // Advertising codes are taken from the checked items only when the yes/no switch is
            // set to Ja. Otherwise the selection keeps its own default.
            if (YesNoWerbecode.Value)
                ks.WerbeCodes = WerbeCodes.CheckedItems;
            Adressselektionen.Add(ks);

            // The adapter receives the full selection list and the Adressart constants, so the
            // query covers every range added since the last Clear.
            KontakteViewDataAdapter ada = new KontakteViewDataAdapter(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,
                ((FirmenStammdaten)_FirmenDaten).Tabellennamen, Adressselektionen, ((FirmenStammdaten)_FirmenDaten).Konstanten.Adressart);
            // Adressart.Alle is passed together with the Adressart range limits stored in each
            // selection.
            ExportList = new KontakteViewList(ada, Adressart.Alle);
            ExportKontakte.KontakteViewList = ExportList;
            // The counter shows how many contacts the rebuilt list holds, for example 42 after two
            // selections that together match 42 contacts.
            LabelKontaktanzahl.Text = ExportList.Count.ToString();
        }
        /// <summary>
        /// Resets the selections, the export list, the list view and the counter together, so none
        /// of them keeps results from earlier selections.
        /// </summary>
        private void Clear(object sender, EventArgs e)
        {
            Adressselektionen.Clear();
            ExportList = null;
            ExportKontakte.KontakteViewList = null;
            LabelKontaktanzahl.Text = "0";
        }
        /// <summary>
        /// Writes the current export list to a CSV file chosen by the user. It returns at once if
        /// Add has not been used since the last Clear.
        /// </summary>
        private void Save(object sender, EventArgs e)
        {
            if (ExportList == null)
                return;
            SaveFileDialog savedlg = new SaveFileDialog();

            savedlg.Filter = "CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
            savedlg.FilterIndex = 1;
            savedlg.RestoreDirectory = true;

            if (savedlg.ShowDialog() == DialogResult.OK)
            {
                Stream myStream;
                // OpenFile creates or overwrites the file picked in the dialog.
                if ((myStream = savedlg.OpenFile()) != null)
                {
                    // Encoding.Default uses the system's ANSI code page, so umlauts in the header
                    // and data are written in that encoding.
                    StreamWriter sw = new StreamWriter(myStream, Encoding.Default);
                    // The header gives the 15 column names in the same order as the fields written
                    // below.
                    sw.WriteLine("Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Fax;EMail");
                    for (int i = 0; i < ExportList.Count; i++)
                    {
                        KontakteItemView view = ExportList[i] as KontakteItemView;
                        // Only the number is written as is. Every text field has semicolons and
                        // double quotes removed, so no value can add an extra column or start a
                        // quoted field. For example, Müller; GmbH becomes Müller GmbH.
                        sw.Write(view.Nummer); sw.Write(";");
                        sw.Write(view.Anrede.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.PersönlicheAnrede.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Titel.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Zuname.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Vorname.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Name2.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Name3.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Land.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.PLZ.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Ort.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Strasse.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Telefon.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        sw.Write(view.Fax.Replace(";", "").Replace("\"", "")); sw.Write(";");
                        // The last field has no trailing separator, so each data row has 15 fields
                        // like the header.
                        sw.Write(view.eMail.Replace(";", "").Replace("\"", ""));
                        sw.WriteLine("");
                    }
                    // Flush and Close write the buffered rows and release the file chosen in the
                    // dialog.
                    sw.Flush();
                    sw.Close();

                }

            }

        }
        /// <summary>
        /// Enables the advertising-code list only while the switch is set to Ja, matching the check
        /// in Add.
        /// </summary>
        private void YesNoWerbecode_ValueChanged(object sender, EventArgs e)
        {
            WerbeCodes.Enabled = YesNoWerbecode.Value;
        }
        /// <summary>
        /// Shared by both Adressart combo boxes. It sets b and then uses it to enable or disable
        /// the price list, industry, customer group, sales area and representative filters
        /// together.
        /// </summary>
        private void ComboBoxAdressart_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool b = false;
            try
            {
                // Compares both Adressart bounds with the number of the customer Adressart
                // constant.
                b = ComboBoxAdressartVon.SelectedKonstante.Nummer <= ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer &&
                    ComboBoxAdressartBis.SelectedKonstante.Nummer <= ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer;
            }
            catch { }
            b = true;

            ComboBoxPreislisteBis.Enabled = b;
            ComboBoxPreislisteVon.Enabled = b;
            ComboBoxBrancheBis.Enabled = b;
            ComboBoxBrancheVon.Enabled = b;
            ComboBoxKundengruppeBis.Enabled = b;
            ComboBoxKundengruppeVon.Enabled = b;
            ComboBoxVerkaufsgebietBis.Enabled = b;
            ComboBoxVerkaufsgebietVon.Enabled = b;
            TextBoxVonVertreternummer.Enabled = b;
            TextBoxBisVertreternummer.Enabled = b;


        }

	}
}
