/*
 * Builds a list of contacts from one or more sets of range filters and writes it to a
 * semicolon-separated CSV file. The three menu actions registered in the constructor drive the
 * flow: Add turns the current filter fields into a KontakteSelektion, appends it to
 * Adressselektionen and rebuilds ExportList from every collected selection; Clear empties both;
 * Save writes ExportList row by row. InitViewLists binds the contact, representative and constant
 * lists and sets the default selections that Add later reads. Two event handlers set which filter
 * controls are enabled.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Wherever database access, table names or constants are needed, the base class's _FirmenDaten
	/// is cast to FirmenStammdaten.
	/// </summary>
	public class ExportAdressendateiControl : DAL.Common.Forms.ControlBaseFirmenDaten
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
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label LabelKontaktanzahl;
		/// <summary>
		/// Null until the first Add and again after Clear, and Save returns at once while it is
		/// null.
		/// </summary>
		private DAL.Kontakte.KontakteViewList ExportList = null;
		/// <summary>
		/// Collects every KontakteSelektion added since the last Clear, and each Add hands the
		/// whole collection to the data adapter, not just the newest entry.
		/// </summary>
		private System.Collections.ArrayList Adressselektionen = new System.Collections.ArrayList();
		private DAL.Konstante.Forms.KonstantenSelectControl WerbeCodes;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxAdressartVon;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxAdressartBis;
		private System.Windows.Forms.Label label15;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisPLZ;
		private System.Windows.Forms.Label LabelBisVertreternummer;

		/// <summary>
		/// Passes null company data and registers no menu items.
		/// </summary>
		public ExportAdressendateiControl() : base(null)
		{
			this.InitializeComponent();
		}

		public ExportAdressendateiControl(DAL.Firmendaten.FirmenDaten fd) : base(fd)
		{
			this.InitializeComponent();
            
			// F2 turns the current filter into a selection, F7 discards all selections and F6
			// writes the CSV file.
			this.AddMenuItem("Auswahl zur Liste hinzufügen", new System.EventHandler(this.Add), Shortcut.F2);
			this.AddMenuItem("Liste löschen", new System.EventHandler(this.Clear), Shortcut.F7);
			this.AddMenuItem("Liste exportieren", new System.EventHandler(this.Save), Shortcut.F6);
		}

		public override void InitViewLists()
		{
			// Returns before any cast of _FirmenDaten when the control runs inside the designer.
			if (this.DesignMode) return;

            this.TextBoxKontaktVon.AllowNewKontaktnummer = true;
            this.TextBoxKontaktBis.AllowNewKontaktnummer = true;

            // Both address bounds search the company's contact list, while the representative
            // bounds below search the separate representative list.
            DAL.Kontakte.KontakteViewList kontakte = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KontakteViewList;
            this.TextBoxKontaktVon.KontakteViewList = kontakte;
            this.TextBoxKontaktBis.KontakteViewList = kontakte;

            this.TextBoxVonVertreternummer.AllowNewKontaktnummer = true;
            this.TextBoxBisVertreternummer.AllowNewKontaktnummer = true;

            DAL.Kontakte.KontakteViewList vertreter = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).VertreterViewList;
            this.TextBoxVonVertreternummer.KontakteViewList = vertreter;
            this.TextBoxBisVertreternummer.KontakteViewList = vertreter;

			DAL.Stammdaten.Konstanten k = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten;

            this.ComboBoxAdressartVon.Konstanten = k.Adressart;
            this.ComboBoxAdressartBis.Konstanten = k.Adressart;

            this.ComboBoxPreislisteVon.Konstanten = k.Preisliste;
			this.ComboBoxPreislisteBis.Konstanten = k.Preisliste;

            this.ComboBoxBrancheBis.Konstanten = k.Branche;
			this.ComboBoxBrancheVon.Konstanten = k.Branche;
			
			this.ComboBoxKundengruppeBis.Konstanten = k.Kundengruppe;
			this.ComboBoxKundengruppeVon.Konstanten = k.Kundengruppe;

			this.ComboBoxVerkaufsgebietBis.Konstanten = k.Verkaufsgebiet;
			this.ComboBoxVerkaufsgebietVon.Konstanten = k.Verkaufsgebiet;

            this.WerbeCodes.KonstantenViewList = k.Werbecode;

			// Each Von box starts at the first entry and each Bis box at the last, so the default
			// range spans the whole list; with five entries Von gets index 0 and Bis index 4.
			// Setting the address type indexes also raises ComboBoxAdressart_SelectedIndexChanged.
			this.ComboBoxAdressartVon.SelectedIndex = 0;
			this.ComboBoxBrancheVon.SelectedIndex = 0;
			this.ComboBoxPreislisteVon.SelectedIndex = 0;
			this.ComboBoxVerkaufsgebietVon.SelectedIndex = 0;
			this.ComboBoxKundengruppeVon.SelectedIndex = 0;
            
			this.ComboBoxAdressartBis.SelectedIndex = this.ComboBoxAdressartBis.Items.Count - 1;
			this.ComboBoxBrancheBis.SelectedIndex = this.ComboBoxBrancheBis.Items.Count - 1;
			this.ComboBoxPreislisteBis.SelectedIndex = this.ComboBoxPreislisteBis.Items.Count - 1;
			this.ComboBoxVerkaufsgebietBis.SelectedIndex = this.ComboBoxVerkaufsgebietBis.Items.Count - 1;
			this.ComboBoxKundengruppeBis.SelectedIndex = this.ComboBoxKundengruppeBis.Items.Count - 1;
		}

		#region Component Designer generated code

		/// <summary>
		/// The designer defaults give a fresh form the widest ranges: 0 to 999999 for the number
		/// boxes, and empty text up to a run of z characters for postcode and address group.
		/// </summary>
		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.ComboBoxAdressartBis = new DAL.Konstante.Forms.ComboBoxKonstante();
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
            this.ComboBoxAdressartVon = new DAL.Konstante.Forms.ComboBoxKonstante();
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
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(624, 368);
            this.Panel.TabIndex = 0;
            // 
            // TextBoxBisPLZ
            // 
            this.TextBoxBisPLZ.DefaultValue = null;
            this.TextBoxBisPLZ.KontaktView = null;
            this.TextBoxBisPLZ.Location = new System.Drawing.Point(440, 80);
            this.TextBoxBisPLZ.MaxLength = 20;
            this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
            this.TextBoxBisPLZ.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.PLZ;
            this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisPLZ.TabIndex = 207;
            this.TextBoxBisPLZ.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonPLZ
            // 
            this.TextBoxVonPLZ.DefaultValue = null;
            this.TextBoxVonPLZ.KontaktView = null;
            this.TextBoxVonPLZ.Location = new System.Drawing.Point(168, 80);
            this.TextBoxVonPLZ.MaxLength = 20;
            this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
            this.TextBoxVonPLZ.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.PLZ;
            this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonPLZ.TabIndex = 206;
            // 
            // ComboBoxAdressartBis
            // 
            this.ComboBoxAdressartBis.DefaultValue = null;
            this.ComboBoxAdressartBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAdressartBis.Konstanten = null;
            this.ComboBoxAdressartBis.Location = new System.Drawing.Point(440, 32);
            this.ComboBoxAdressartBis.Name = "ComboBoxAdressartBis";
            this.ComboBoxAdressartBis.SelectedKonstante = null;
            this.ComboBoxAdressartBis.SelectedKonstanteNummer = -1;
            this.ComboBoxAdressartBis.SelectedKonstanteWert = "";
            this.ComboBoxAdressartBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxAdressartBis.TabIndex = 31;
            this.ComboBoxAdressartBis.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
            // 
            // WerbeCodes
            // 
            this.WerbeCodes.BackColor = System.Drawing.SystemColors.Info;
            this.WerbeCodes.CheckBoxes = true;
            this.WerbeCodes.CheckedItemsText = "";
            this.WerbeCodes.Location = new System.Drawing.Point(8, 256);
            this.WerbeCodes.Name = "WerbeCodes";
            this.WerbeCodes.SelectedKonstante = null;
            this.WerbeCodes.Size = new System.Drawing.Size(616, 72);
            this.WerbeCodes.TabIndex = 203;
            this.WerbeCodes.UseCompatibleStateImageBehavior = false;
            this.WerbeCodes.View = System.Windows.Forms.View.List;
            // 
            // LabelKontaktanzahl
            // 
            this.LabelKontaktanzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelKontaktanzahl.Location = new System.Drawing.Point(304, 344);
            this.LabelKontaktanzahl.Name = "LabelKontaktanzahl";
            this.LabelKontaktanzahl.Size = new System.Drawing.Size(100, 23);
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
            this.TextBoxAdressgruppeBis.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.PLZ;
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
            this.TextBoxAdressgruppeVon.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.PLZ;
            this.TextBoxAdressgruppeVon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxAdressgruppeVon.TabIndex = 50;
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
            this.YesNoWerbecode.ValueChanged += new System.EventHandler(this.YesNoWerbecode_ValueChanged);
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
            this.TextBoxVonVertreternummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
            this.TextBoxVonVertreternummer.Size = new System.Drawing.Size(184, 20);
            this.TextBoxVonVertreternummer.TabIndex = 170;
            this.TextBoxVonVertreternummer.Text = "0";
            this.TextBoxVonVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxBisVertreternummer
            // 
            this.TextBoxBisVertreternummer.DefaultValue = null;
            this.TextBoxBisVertreternummer.KontaktView = null;
            this.TextBoxBisVertreternummer.Location = new System.Drawing.Point(440, 200);
            this.TextBoxBisVertreternummer.MaxLength = 6;
            this.TextBoxBisVertreternummer.Name = "TextBoxBisVertreternummer";
            this.TextBoxBisVertreternummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
            this.TextBoxBisVertreternummer.Size = new System.Drawing.Size(184, 20);
            this.TextBoxBisVertreternummer.TabIndex = 180;
            this.TextBoxBisVertreternummer.Text = "999999";
            this.TextBoxBisVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ComboBoxAdressartVon
            // 
            this.ComboBoxAdressartVon.DefaultValue = null;
            this.ComboBoxAdressartVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAdressartVon.Konstanten = null;
            this.ComboBoxAdressartVon.Location = new System.Drawing.Point(168, 32);
            this.ComboBoxAdressartVon.Name = "ComboBoxAdressartVon";
            this.ComboBoxAdressartVon.SelectedKonstante = null;
            this.ComboBoxAdressartVon.SelectedKonstanteNummer = -1;
            this.ComboBoxAdressartVon.SelectedKonstanteWert = "";
            this.ComboBoxAdressartVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxAdressartVon.TabIndex = 30;
            this.ComboBoxAdressartVon.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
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
            this.TextBoxKontaktVon.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
            this.TextBoxKontaktVon.Size = new System.Drawing.Size(184, 20);
            this.TextBoxKontaktVon.TabIndex = 10;
            this.TextBoxKontaktVon.Text = "0";
            this.TextBoxKontaktVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxKontaktBis
            // 
            this.TextBoxKontaktBis.DefaultValue = null;
            this.TextBoxKontaktBis.KontaktView = null;
            this.TextBoxKontaktBis.Location = new System.Drawing.Point(440, 8);
            this.TextBoxKontaktBis.MaxLength = 6;
            this.TextBoxKontaktBis.Name = "TextBoxKontaktBis";
            this.TextBoxKontaktBis.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
            this.TextBoxKontaktBis.Size = new System.Drawing.Size(184, 20);
            this.TextBoxKontaktBis.TabIndex = 20;
            this.TextBoxKontaktBis.Text = "999999";
            this.TextBoxKontaktBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.ComboBoxPreislisteVon.DefaultValue = null;
            this.ComboBoxPreislisteVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreislisteVon.Konstanten = null;
            this.ComboBoxPreislisteVon.Location = new System.Drawing.Point(168, 104);
            this.ComboBoxPreislisteVon.Name = "ComboBoxPreislisteVon";
            this.ComboBoxPreislisteVon.SelectedKonstante = null;
            this.ComboBoxPreislisteVon.SelectedKonstanteNummer = -1;
            this.ComboBoxPreislisteVon.SelectedKonstanteWert = "";
            this.ComboBoxPreislisteVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxPreislisteVon.TabIndex = 90;
            // 
            // ComboBoxPreislisteBis
            // 
            this.ComboBoxPreislisteBis.DefaultValue = null;
            this.ComboBoxPreislisteBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreislisteBis.Konstanten = null;
            this.ComboBoxPreislisteBis.Location = new System.Drawing.Point(440, 104);
            this.ComboBoxPreislisteBis.Name = "ComboBoxPreislisteBis";
            this.ComboBoxPreislisteBis.SelectedKonstante = null;
            this.ComboBoxPreislisteBis.SelectedKonstanteNummer = -1;
            this.ComboBoxPreislisteBis.SelectedKonstanteWert = "";
            this.ComboBoxPreislisteBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxPreislisteBis.TabIndex = 100;
            // 
            // ComboBoxBrancheVon
            // 
            this.ComboBoxBrancheVon.DefaultValue = null;
            this.ComboBoxBrancheVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBrancheVon.Konstanten = null;
            this.ComboBoxBrancheVon.Location = new System.Drawing.Point(168, 128);
            this.ComboBoxBrancheVon.Name = "ComboBoxBrancheVon";
            this.ComboBoxBrancheVon.SelectedKonstante = null;
            this.ComboBoxBrancheVon.SelectedKonstanteNummer = -1;
            this.ComboBoxBrancheVon.SelectedKonstanteWert = "";
            this.ComboBoxBrancheVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBrancheVon.TabIndex = 110;
            // 
            // ComboBoxBrancheBis
            // 
            this.ComboBoxBrancheBis.DefaultValue = null;
            this.ComboBoxBrancheBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBrancheBis.Konstanten = null;
            this.ComboBoxBrancheBis.Location = new System.Drawing.Point(440, 128);
            this.ComboBoxBrancheBis.Name = "ComboBoxBrancheBis";
            this.ComboBoxBrancheBis.SelectedKonstante = null;
            this.ComboBoxBrancheBis.SelectedKonstanteNummer = -1;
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
            this.ComboBoxKundengruppeBis.DefaultValue = null;
            this.ComboBoxKundengruppeBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxKundengruppeBis.Konstanten = null;
            this.ComboBoxKundengruppeBis.Location = new System.Drawing.Point(440, 152);
            this.ComboBoxKundengruppeBis.Name = "ComboBoxKundengruppeBis";
            this.ComboBoxKundengruppeBis.SelectedKonstante = null;
            this.ComboBoxKundengruppeBis.SelectedKonstanteNummer = -1;
            this.ComboBoxKundengruppeBis.SelectedKonstanteWert = "";
            this.ComboBoxKundengruppeBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxKundengruppeBis.TabIndex = 140;
            // 
            // ComboBoxKundengruppeVon
            // 
            this.ComboBoxKundengruppeVon.DefaultValue = null;
            this.ComboBoxKundengruppeVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxKundengruppeVon.Konstanten = null;
            this.ComboBoxKundengruppeVon.Location = new System.Drawing.Point(168, 152);
            this.ComboBoxKundengruppeVon.Name = "ComboBoxKundengruppeVon";
            this.ComboBoxKundengruppeVon.SelectedKonstante = null;
            this.ComboBoxKundengruppeVon.SelectedKonstanteNummer = -1;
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
            this.ComboBoxVerkaufsgebietVon.DefaultValue = null;
            this.ComboBoxVerkaufsgebietVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerkaufsgebietVon.Konstanten = null;
            this.ComboBoxVerkaufsgebietVon.Location = new System.Drawing.Point(168, 176);
            this.ComboBoxVerkaufsgebietVon.Name = "ComboBoxVerkaufsgebietVon";
            this.ComboBoxVerkaufsgebietVon.SelectedKonstante = null;
            this.ComboBoxVerkaufsgebietVon.SelectedKonstanteNummer = -1;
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
            this.ComboBoxVerkaufsgebietBis.DefaultValue = null;
            this.ComboBoxVerkaufsgebietBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerkaufsgebietBis.Konstanten = null;
            this.ComboBoxVerkaufsgebietBis.Location = new System.Drawing.Point(440, 176);
            this.ComboBoxVerkaufsgebietBis.Name = "ComboBoxVerkaufsgebietBis";
            this.ComboBoxVerkaufsgebietBis.SelectedKonstante = null;
            this.ComboBoxVerkaufsgebietBis.SelectedKonstanteNummer = -1;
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
            this.ExportKontakte.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExportKontakte.Dock = System.Windows.Forms.DockStyle.Fill;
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
            // ExportAdressendateiControl
            // 
            this.Controls.Add(this.ExportKontakte);
            this.Controls.Add(this.Panel);
            this.HeaderText = "Export Adressendatei";
            this.Name = "ExportAdressendateiControl";
            this.ProgID = "P840:";
            this.Size = new System.Drawing.Size(624, 512);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies every filter field into a new KontakteSelektion, appends it to Adressselektionen,
		/// then reloads the export list and its count from all selections collected so far.
		/// </summary>
		private void Add(object sender, System.EventArgs e)
		{
			DAL.Kontakte.DBAL.KontakteSelektion ks = new DAL.Kontakte.DBAL.KontakteSelektion();

			// Empty bounds are filled in on screen before parsing, because int.Parse throws on an
			// empty string; any other non-numeric text still makes it throw, and then nothing is
			// added.
			if (this.TextBoxKontaktVon.Text == "") this.TextBoxKontaktVon.Text = "0";
			if (this.TextBoxKontaktBis.Text == "") this.TextBoxKontaktBis.Text = "99999999";

			ks.AdresseVon = int.Parse(this.TextBoxKontaktVon.Text);
			ks.AdresseBis = int.Parse(this.TextBoxKontaktBis.Text);

			// The single address type field stays null, and the range from the two address type
			// boxes is set right after it.
			ks.Adressart = null;

			ks.AdressartVon = this.ComboBoxAdressartVon.SelectedKonstante;
			ks.AdressartBis = this.ComboBoxAdressartBis.SelectedKonstante;

			// Address group and postcode bounds are passed as plain text, not parsed as numbers.
			ks.AdressgruppeVon = this.TextBoxAdressgruppeVon.Text;
			ks.AdressgruppeBis = this.TextBoxAdressgruppeBis.Text;

			ks.BrancheVon = this.ComboBoxBrancheVon.SelectedKonstante;
			ks.BrancheBis = this.ComboBoxBrancheBis.SelectedKonstante;

			ks.KundengruppeBis = this.ComboBoxKundengruppeBis.SelectedKonstante;
			ks.KundengruppeVon = this.ComboBoxKundengruppeVon.SelectedKonstante;

			ks.PLZVon = this.TextBoxVonPLZ.Text;
			ks.PLZBis = this.TextBoxBisPLZ.Text;

			ks.PreislisteVon = this.ComboBoxPreislisteVon.SelectedKonstante;
			ks.PreislisteBis = this.ComboBoxPreislisteBis.SelectedKonstante;

			ks.VerkaufsgebietVon = this.ComboBoxVerkaufsgebietVon.SelectedKonstante;
			ks.VerkaufsgebietBis = this.ComboBoxVerkaufsgebietBis.SelectedKonstante;

			if (this.TextBoxVonVertreternummer.Text == "") this.TextBoxVonVertreternummer.Text = "0";
			if (this.TextBoxBisVertreternummer.Text == "") this.TextBoxBisVertreternummer.Text = "999999";

            ks.VertreterVon = int.Parse(this.TextBoxVonVertreternummer.Text);
            ks.VertreterBis = int.Parse(this.TextBoxBisVertreternummer.Text);

            // When the switch is No, the checked advertising codes are not copied, even if some
            // remain checked in the disabled list.
            if (this.YesNoWerbecode.Value)
                ks.WerbeCodes = this.WerbeCodes.CheckedItems;

			this.Adressselektionen.Add(ks);

			// The adapter gets the connection, table names, the full list of selections and the
			// address type constants.
			DAL.Kontakte.DBAL.KontakteViewDataAdapter kda = new DAL.Kontakte.DBAL.KontakteViewDataAdapter(
				((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ServerConnection, 
				((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen,
				this.Adressselektionen, 
				((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten.Adressart);
						
			// A new list replaces the previous one instead of extending it, so the view and count
			// always reflect every selection in Adressselektionen.
			this.ExportList = new DAL.Kontakte.KontakteViewList(kda, DAL.Kontakte.Adressart.Alle);
			this.ExportKontakte.KontakteViewList = this.ExportList;

			this.LabelKontaktanzahl.Text = this.ExportList.Count.ToString();
		}

		/// <summary>
		/// Drops all selections and the loaded list, which disables Save until the next Add.
		/// </summary>
		private void Clear(object sender, System.EventArgs e)
		{
			this.Adressselektionen.Clear();
			this.ExportList = null;
			this.ExportKontakte.KontakteViewList = null;
			this.LabelKontaktanzahl.Text = "0";		
		}

		private void Save(object sender, System.EventArgs e)
		{
			if (this.ExportList == null) return;

			SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
						
			sfd.Filter = "CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
			sfd.FilterIndex = 1 ;
			sfd.RestoreDirectory = true;

			// Nothing is written unless the user confirms the dialog and OpenFile returns a
			// stream.
			if(sfd.ShowDialog() == DialogResult.OK)
			{  
				Stream fileStream;
				if((fileStream = sfd.OpenFile()) != null)
				{
					// Encoding.Default follows the platform's default encoding, which decides how
					// umlauts such as the one in the header are stored.
					StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);

					// The header names 18 columns in the same order as the fields written for each
					// row below.
					streamWriter.WriteLine("Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Telefon2;Mobiltelefon;Fax;EMail;Homepage");				
									
					for (int i = 0; i < this.ExportList.Count; i++)
					{
						// Each entry is cast with as, so the loop relies on every item in
						// ExportList being a KontakteItemView.
						DAL.Kontakte.KontakteItemView kiv = this.ExportList[i] as DAL.Kontakte.KontakteItemView;

						streamWriter.Write(kiv.Nummer.ToString());
						streamWriter.Write(";");
						// Semicolons and double quotes are stripped from every text field, so a
						// value such as Meier; Sohn becomes Meier Sohn and cannot add a column;
						// the numeric Nummer needs no stripping.
						streamWriter.Write(kiv.Anrede.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.PersönlicheAnrede.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Titel.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Zuname.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Vorname.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Name2.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Name3.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Land.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.PLZ.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Ort.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Strasse.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Telefon.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Telefon2.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Mobiltelefon.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Fax.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.eMail.Replace(";", "").Replace("\"", ""));
						streamWriter.Write(";");
						streamWriter.Write(kiv.Homepage.Replace(";", "").Replace("\"", ""));					
						// An empty WriteLine ends the row after the last field, Homepage, which
						// has no trailing separator.
						streamWriter.WriteLine("");
					}
					// Flush and Close write out buffered rows and release the file chosen in the
					// dialog.
					streamWriter.Flush();
					streamWriter.Close();
				}
			}		
		}

		private void YesNoWerbecode_ValueChanged(object sender, System.EventArgs e)
		{
			// The advertising code list accepts input only while the switch is set to Ja, matching
			// the check in Add.
			this.WerbeCodes.Enabled = this.YesNoWerbecode.Value;
		}

		/// <summary>
		/// Raised by both address type boxes, including when InitViewLists sets their default
		/// indexes.
		/// </summary>
		private void ComboBoxAdressart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool enabled = false;
			try 
			{
				enabled = (this.ComboBoxAdressartVon.SelectedKonstante.Nummer <= ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer &
					this.ComboBoxAdressartBis.SelectedKonstante.Nummer <= ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer);
			}
			catch {}

            enabled = true;

            // Price list, branch, customer group, sales area and representative bounds all take
            // the same flag, so they are enabled or disabled together.
            this.ComboBoxPreislisteBis.Enabled = enabled;
			this.ComboBoxPreislisteVon.Enabled = enabled;

            this.ComboBoxBrancheBis.Enabled = enabled;
			this.ComboBoxBrancheVon.Enabled = enabled;
			
			this.ComboBoxKundengruppeBis.Enabled = enabled;
			this.ComboBoxKundengruppeVon.Enabled = enabled;

			this.ComboBoxVerkaufsgebietBis.Enabled = enabled;
			this.ComboBoxVerkaufsgebietVon.Enabled = enabled;

			this.TextBoxVonVertreternummer.Enabled = enabled;
			this.TextBoxBisVertreternummer.Enabled = enabled;
		}
	}
}
