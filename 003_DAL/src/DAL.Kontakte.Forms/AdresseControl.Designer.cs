using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DAL.Kontakte.Forms;
using DAL.Kontakte;
using DAL.Konstante.Forms;
using DAL.Konstante;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Common;

namespace DAL.Kontakte.Forms
{
	public class KontaktdatenControl: DAL.Common.Forms.ControlBase
	{
		private System.Windows.Forms.TextBox TextBoxName2;
		private System.Windows.Forms.TextBox TextBoxVorname;
		private System.Windows.Forms.TextBox TextBoxTelefon;
		private System.Windows.Forms.TextBox TextBoxName3;
		private System.Windows.Forms.TextBox TextBoxPersönlicheAnrede;
		private System.Windows.Forms.TextBox TextBoxStrasse;
		private System.Windows.Forms.TextBox TextBoxeMail;
		private System.Windows.Forms.LinkLabel LinkLabeleMail;
		private System.Windows.Forms.ComboBox ComboBoxAnrede;
		private System.Windows.Forms.TextBox TextBoxTelefon2;
		private TextBoxKontakt TextBoxPLZ;
		private TextBoxKontakt TextBoxZuname;
		private TextBoxKontakt TextBoxAdressgruppe;
		private TextBoxKontakt TextBoxAnsprechpartnerZuname;
		private TextBoxKontakt TextBoxAnsprechpartnerMatchCode;
		private KonstantenSelectControl WerbeCodes;
		private ComboBoxKonstante ComboBoxAdressart;
		private System.Windows.Forms.TextBox TextBoxMobiltelefon;
		private System.Windows.Forms.Label LabelAdressgruppe;
		private System.Windows.Forms.Label LabelFax;
		private System.Windows.Forms.Label LabelTelfonMobil;
		private System.Windows.Forms.Label LabelTelefon2;
		private System.Windows.Forms.Label LabelTelefon;
		private System.Windows.Forms.TextBox TextBoxTitel;
		private System.Windows.Forms.TextBox TextBoxFax;
		private System.Windows.Forms.LinkLabel LinkLabelHomePage;
		private System.Windows.Forms.TextBox TextBoxLand;
		private System.Windows.Forms.TextBox TextBoxHomepage;
		private System.Windows.Forms.Label LabelWerbeCodes;
		private System.Windows.Forms.Label LabelName2;
		private System.Windows.Forms.Label LabelPersönlicheAnrede;
		private System.Windows.Forms.Label LabelName3;
		private System.Windows.Forms.Label LabelAdressart;
		private System.Windows.Forms.Label LabelAnrede;
		private System.Windows.Forms.Label LabelStrasse;
		private System.Windows.Forms.Label LabelAdresse;
		private System.Windows.Forms.Label LabelTitel;
		private System.Windows.Forms.Label LabelAnsprechpartnerZuname;
		private System.Windows.Forms.Label LabelAnsprechpartner;
		private System.Windows.Forms.Label LabelAnsprechpartnerMachCode;
		private ComboBoxKontaktOrt ComboBoxOrt;
		private KontaktListView Ansprechpartner;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelZuname;
		private System.Windows.Forms.Label LabelVorname;

		KontakteControl _KontakteControl = null;

		public KontaktdatenControl()
		{
			InitializeComponent();

			TextBoxAnsprechpartnerZuname.AllowChange = true;
			TextBoxAnsprechpartnerMatchCode.AllowChange = true;

		}

		public KontaktdatenControl( KontakteControl _KontakteControl)
		{
			InitializeComponent();
			this._KontakteControl = _KontakteControl;
			MergeMenu( _KontakteControl);
		}



		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			if ( DesignMode) return;

			Common.Forms.SortedContextMenu Menu = new Common.Forms.SortedContextMenu( this);
			Menu.AddMenuItem( new MenuItem( "Ansprechpartner entfernen", new System.EventHandler(DeleteAnsprechparnter_Click), Shortcut.F7) );
			Ansprechpartner.ContextMenu = Menu.CreateContextMenu();


			TextBoxZuname.AllowChange =true;
			TextBoxAdressgruppe.AllowChange =true;
			TextBoxPLZ.AllowChange = true;

			Panel.Height = Panel.GetMaxBottom() + Panel.BorderBottom;
		}

		public override void InitViewLists ()
		{
			if ( DesignMode) return;

			FirmenDaten FirmenDaten = _KontakteControl._FirmenDaten;

			ComboBoxOrt.Postleitzahlen = ((FirmenStammdaten)FirmenDaten).Postleitzahlen;

			KontakteViewList KontakteViewList = ((FirmenStammdaten)FirmenDaten).KontakteViewList;

			TextBoxZuname.KontakteViewList = KontakteViewList;
			TextBoxPLZ.KontakteViewList = KontakteViewList;
			ComboBoxOrt.KontakteViewList = KontakteViewList;
			TextBoxAdressgruppe.KontakteViewList = KontakteViewList;
			WerbeCodes.KonstantenViewList = ((FirmenStammdaten)FirmenDaten).Konstanten.Werbecode;

			TextBoxAnsprechpartnerMatchCode.KontakteViewList = KontakteViewList;
			TextBoxAnsprechpartnerZuname.KontakteViewList = KontakteViewList;

			ComboBoxAdressart.Konstanten = ((FirmenStammdaten)FirmenDaten).Konstanten.Adressart;

			ComboBoxAnrede.Items.Clear();
			foreach ( KonstantenItemView AnredeView in ((FirmenStammdaten)FirmenDaten).Konstanten.Anrede)
				ComboBoxAnrede.Items.Add( AnredeView.Wert);

			ComboBoxAnrede.Sorted = true;

		}


		public override bool BindToData()
		{
			KontakteItem AktuellerKontakt = (KontakteItem) _KontakteControl._AktuellerKontakt;

			if ( AktuellerKontakt == null) return false;

	        TextBoxZuname.DataBindings.Add("Text", AktuellerKontakt, "Zuname");
			TextBoxVorname.DataBindings.Add("Text", AktuellerKontakt, "Vorname");
			TextBoxName2.DataBindings.Add("Text", AktuellerKontakt, "Name2");
			TextBoxName3.DataBindings.Add("Text", AktuellerKontakt, "Name3");

			ComboBoxAnrede.DataBindings.Add("Text", AktuellerKontakt, "Anrede");
			TextBoxTitel.DataBindings.Add("Text", AktuellerKontakt, "Titel");
			TextBoxStrasse.DataBindings.Add("Text", AktuellerKontakt, "Strasse");
			TextBoxLand.DataBindings.Add("Text", AktuellerKontakt, "Land");
			TextBoxPLZ.DataBindings.Add("Text", AktuellerKontakt, "PLZ");
			ComboBoxOrt.DataBindings.Add("Text", AktuellerKontakt, "Ort");

			TextBoxTelefon.DataBindings.Add("Text", AktuellerKontakt, "Telefon");
			TextBoxTelefon2.DataBindings.Add("Text", AktuellerKontakt, "Telefon2");
			TextBoxMobiltelefon.DataBindings.Add("Text", AktuellerKontakt, "Mobiltelefon");
			TextBoxFax.DataBindings.Add("Text", AktuellerKontakt, "Fax");
			TextBoxeMail.DataBindings.Add("Text", AktuellerKontakt, "eMail");
			TextBoxHomepage.DataBindings.Add("Text", AktuellerKontakt, "Homepage");

			TextBoxPersönlicheAnrede.DataBindings.Add("Text", AktuellerKontakt, "PersönlicheAnrede");
	        TextBoxAdressgruppe.DataBindings.Add("Text", AktuellerKontakt, "Adressgruppe");

			ComboBoxAdressart.DataBindings.Add("SelectedKonstanteWert", AktuellerKontakt, "Adressart");
			WerbeCodes.DataBindings.Add("CheckedItemsText", AktuellerKontakt, "WerbeCodes");

			Ansprechpartner.KontakteViewList = _KontakteControl._AktuellerKontakt.AnsprechKontakte;

			return true;
		}

		public override void EndCurrentEdit ()
		{
			base.EndCurrentEdit();

			KontakteItem AktuellerKontakt = (KontakteItem) _KontakteControl._AktuellerKontakt;

			_KontakteControl._AktuellerKontakt.AnsprechKontakte = Ansprechpartner.KontakteViewList;
		}



		public override void UpdateView()
		{

			this.SuspendLayout();

			KontakteItem AktuellerKontakt = (KontakteItem) _KontakteControl._AktuellerKontakt;
			ComboBoxOrt.UpdateComboBoxOrtItems( AktuellerKontakt == null ? null : AktuellerKontakt.PLZ);

			bool KontaktWirdDargestellt = ( AktuellerKontakt != null) && AktuellerKontakt.Kontaktnummer != 0;



			Enabled = KontaktWirdDargestellt;

			if ( !KontaktWirdDargestellt)
			{
				TextBoxZuname.Text = "";
				TextBoxVorname.Text = "";
				TextBoxName2.Text = "";
				TextBoxName3.Text = "";
				ComboBoxAnrede.Text = "";
				TextBoxTitel.Text = "";
				TextBoxStrasse.Text = "";
				TextBoxLand.Text = "";
				TextBoxPLZ.Text = "";
				ComboBoxOrt.Text = "";
				TextBoxTelefon.Text = "";
				TextBoxTelefon2.Text = "";
				TextBoxMobiltelefon.Text = "";
				TextBoxFax.Text = "";
				TextBoxeMail.Text = "";
				TextBoxHomepage.Text = "";
				TextBoxPersönlicheAnrede.Text = "";
				TextBoxAdressgruppe.Text = "";
				ComboBoxAdressart.SelectedIndex = -1;
				Ansprechpartner.KontakteViewList = null;
				WerbeCodes.CheckedItems = null;
			}

			TextBoxAnsprechpartnerMatchCode.Text ="";
			TextBoxAnsprechpartnerZuname.Text ="";


			this.ResumeLayout();
		}


		void TextBoxPLZLeaveHandler(object sender, System.EventArgs e)
		{
			EndCurrentEdit();
			ComboBoxOrt.UpdateComboBoxOrtItems( TextBoxPLZ.Text);
		}

		private void LinkLabelHomePage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				KontakteItem AktuellerKontakt = (KontakteItem) _KontakteControl._AktuellerKontakt;
				System.Diagnostics.Process.Start(AktuellerKontakt.Homepage);
			}
			catch {} ;
		}

		private void LinkLabeleMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				KontakteItem AktuellerKontakt = (KontakteItem) _KontakteControl._AktuellerKontakt;
				System.Diagnostics.Process.Start("mailto:"+AktuellerKontakt.eMail);
			}
			catch {} ;
		}

		private void NeuerAnsprechpartner_Changed(object sender, System.EventArgs e)
		{
			KontaktChangedEventArgs EArgs = (KontaktChangedEventArgs) e;
			KontakteItemView KontaktView = EArgs.KontaktView;

			if ( KontaktView == null) return;
			
			TextBoxAnsprechpartnerZuname.KontaktView = KontaktView;
			TextBoxAnsprechpartnerMatchCode.KontaktView = KontaktView;

			ClearDataBindings();
			_KontakteControl._AktuellerKontakt.AnsprechKontakte.Add(KontaktView);
			SetupDataBindings();
			UpdateView();

			TextBoxAnsprechpartnerZuname.KontaktView = KontaktView;
			TextBoxAnsprechpartnerMatchCode.KontaktView = KontaktView;
		}

		void DeleteAnsprechparnter_Click(object sender, System.EventArgs e)
		{
			if ( Ansprechpartner.SelectedKontaktView == null) return;

			ClearDataBindings();
			_KontakteControl._AktuellerKontakt.AnsprechKontakte.Remove( Ansprechpartner.SelectedKontaktView);

			TextBoxAnsprechpartnerZuname.KontaktView = null;
			TextBoxAnsprechpartnerMatchCode.KontaktView = null;

			SetupDataBindings();
			UpdateView();
		}


		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.TextBoxPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxName2 = new System.Windows.Forms.TextBox();
			this.TextBoxVorname = new System.Windows.Forms.TextBox();
			this.TextBoxTelefon = new System.Windows.Forms.TextBox();
			this.TextBoxName3 = new System.Windows.Forms.TextBox();
			this.TextBoxPersönlicheAnrede = new System.Windows.Forms.TextBox();
			this.TextBoxStrasse = new System.Windows.Forms.TextBox();
			this.TextBoxeMail = new System.Windows.Forms.TextBox();
			this.LinkLabeleMail = new System.Windows.Forms.LinkLabel();
			this.ComboBoxAnrede = new System.Windows.Forms.ComboBox();
			this.TextBoxTelefon2 = new System.Windows.Forms.TextBox();
			this.TextBoxZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.WerbeCodes = new DAL.Konstante.Forms.KonstantenSelectControl();
			this.ComboBoxAdressart = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxMobiltelefon = new System.Windows.Forms.TextBox();
			this.LabelAdressgruppe = new System.Windows.Forms.Label();
			this.LabelFax = new System.Windows.Forms.Label();
			this.TextBoxAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelTelfonMobil = new System.Windows.Forms.Label();
			this.LabelTelefon2 = new System.Windows.Forms.Label();
			this.LabelTelefon = new System.Windows.Forms.Label();
			this.TextBoxTitel = new System.Windows.Forms.TextBox();
			this.TextBoxFax = new System.Windows.Forms.TextBox();
			this.LinkLabelHomePage = new System.Windows.Forms.LinkLabel();
			this.TextBoxLand = new System.Windows.Forms.TextBox();
			this.TextBoxHomepage = new System.Windows.Forms.TextBox();
			this.LabelWerbeCodes = new System.Windows.Forms.Label();
			this.LabelZuname = new System.Windows.Forms.Label();
			this.LabelName2 = new System.Windows.Forms.Label();
			this.LabelPersönlicheAnrede = new System.Windows.Forms.Label();
			this.LabelName3 = new System.Windows.Forms.Label();
			this.LabelAdressart = new System.Windows.Forms.Label();
			this.LabelAnrede = new System.Windows.Forms.Label();
			this.LabelStrasse = new System.Windows.Forms.Label();
			this.LabelAdresse = new System.Windows.Forms.Label();
			this.LabelTitel = new System.Windows.Forms.Label();
			this.TextBoxAnsprechpartnerZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelAnsprechpartnerZuname = new System.Windows.Forms.Label();
			this.TextBoxAnsprechpartnerMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelAnsprechpartner = new System.Windows.Forms.Label();
			this.LabelAnsprechpartnerMachCode = new System.Windows.Forms.Label();
			this.ComboBoxOrt = new DAL.Kontakte.Forms.ComboBoxKontaktOrt();
			this.Ansprechpartner = new DAL.Kontakte.Forms.KontaktListView();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelVorname = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxPLZ
			// 
			this.TextBoxPLZ.DefaultValue = null;
			this.TextBoxPLZ.KontaktView = null;
			this.TextBoxPLZ.Location = new System.Drawing.Point(200, 208);
			this.TextBoxPLZ.MaxLength = 8;
			this.TextBoxPLZ.Name = "TextBoxPLZ";
			this.TextBoxPLZ.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.PLZ;
			this.TextBoxPLZ.Size = new System.Drawing.Size(48, 20);
			this.TextBoxPLZ.TabIndex = 10;
			this.TextBoxPLZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPLZ.Leave += new System.EventHandler(this.TextBoxPLZLeaveHandler);
			this.TextBoxPLZ.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			// 
			// TextBoxName2
			// 
			this.TextBoxName2.Location = new System.Drawing.Point(160, 136);
			this.TextBoxName2.MaxLength = 35;
			this.TextBoxName2.Name = "TextBoxName2";
			this.TextBoxName2.Size = new System.Drawing.Size(240, 20);
			this.TextBoxName2.TabIndex = 6;
			// 
			// TextBoxVorname
			// 
			this.TextBoxVorname.Location = new System.Drawing.Point(160, 112);
			this.TextBoxVorname.MaxLength = 35;
			this.TextBoxVorname.Name = "TextBoxVorname";
			this.TextBoxVorname.Size = new System.Drawing.Size(240, 20);
			this.TextBoxVorname.TabIndex = 5;
			// 
			// TextBoxTelefon
			// 
			this.TextBoxTelefon.Location = new System.Drawing.Point(536, 40);
			this.TextBoxTelefon.MaxLength = 35;
			this.TextBoxTelefon.Name = "TextBoxTelefon";
			this.TextBoxTelefon.Size = new System.Drawing.Size(240, 20);
			this.TextBoxTelefon.TabIndex = 14;
			// 
			// TextBoxName3
			// 
			this.TextBoxName3.Location = new System.Drawing.Point(160, 160);
			this.TextBoxName3.MaxLength = 35;
			this.TextBoxName3.Name = "TextBoxName3";
			this.TextBoxName3.Size = new System.Drawing.Size(240, 20);
			this.TextBoxName3.TabIndex = 7;
			// 
			// TextBoxPersönlicheAnrede
			// 
			this.TextBoxPersönlicheAnrede.Location = new System.Drawing.Point(160, 232);
			this.TextBoxPersönlicheAnrede.MaxLength = 35;
			this.TextBoxPersönlicheAnrede.Name = "TextBoxPersönlicheAnrede";
			this.TextBoxPersönlicheAnrede.Size = new System.Drawing.Size(240, 20);
			this.TextBoxPersönlicheAnrede.TabIndex = 12;
			// 
			// TextBoxStrasse
			// 
			this.TextBoxStrasse.Location = new System.Drawing.Point(160, 184);
			this.TextBoxStrasse.MaxLength = 35;
			this.TextBoxStrasse.Name = "TextBoxStrasse";
			this.TextBoxStrasse.Size = new System.Drawing.Size(240, 20);
			this.TextBoxStrasse.TabIndex = 8;
			// 
			// TextBoxeMail
			// 
			this.TextBoxeMail.Location = new System.Drawing.Point(536, 136);
			this.TextBoxeMail.MaxLength = 50;
			this.TextBoxeMail.Name = "TextBoxeMail";
			this.TextBoxeMail.Size = new System.Drawing.Size(240, 20);
			this.TextBoxeMail.TabIndex = 18;
			// 
			// LinkLabeleMail
			// 
			this.LinkLabeleMail.Location = new System.Drawing.Point(432, 136);
			this.LinkLabeleMail.Name = "LinkLabeleMail";
			this.LinkLabeleMail.Size = new System.Drawing.Size(100, 16);
			this.LinkLabeleMail.TabIndex = 23;
			this.LinkLabeleMail.TabStop = true;
			this.LinkLabeleMail.Text = "eMail";
			this.LinkLabeleMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabeleMail_LinkClicked);
			// 
			// ComboBoxAnrede
			// 
			this.ComboBoxAnrede.Location = new System.Drawing.Point(160, 40);
			this.ComboBoxAnrede.MaxLength = 35;
			this.ComboBoxAnrede.Name = "ComboBoxAnrede";
			this.ComboBoxAnrede.Size = new System.Drawing.Size(240, 21);
			this.ComboBoxAnrede.TabIndex = 2;
			// 
			// TextBoxTelefon2
			// 
			this.TextBoxTelefon2.Location = new System.Drawing.Point(536, 64);
			this.TextBoxTelefon2.MaxLength = 35;
			this.TextBoxTelefon2.Name = "TextBoxTelefon2";
			this.TextBoxTelefon2.Size = new System.Drawing.Size(240, 20);
			this.TextBoxTelefon2.TabIndex = 15;
			// 
			// TextBoxZuname
			// 
			this.TextBoxZuname.DefaultValue = null;
			this.TextBoxZuname.KontaktView = null;
			this.TextBoxZuname.Location = new System.Drawing.Point(160, 88);
			this.TextBoxZuname.MaxLength = 35;
			this.TextBoxZuname.Name = "TextBoxZuname";
			this.TextBoxZuname.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Zuname;
			this.TextBoxZuname.Size = new System.Drawing.Size(240, 20);
			this.TextBoxZuname.TabIndex = 4;
			this.TextBoxZuname.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			// 
			// WerbeCodes
			// 
			this.WerbeCodes.BackColor = System.Drawing.SystemColors.Info;
			this.WerbeCodes.CheckBoxes = true;
			this.WerbeCodes.CheckedItemsText = "";
			this.WerbeCodes.Location = new System.Drawing.Point(160, 264);
			this.WerbeCodes.Name = "WerbeCodes";
			this.WerbeCodes.SelectedKonstante = null;
			this.WerbeCodes.Size = new System.Drawing.Size(616, 72);
			this.WerbeCodes.TabIndex = 13;
			this.WerbeCodes.UseCompatibleStateImageBehavior = false;
			this.WerbeCodes.View = System.Windows.Forms.View.List;
			// 
			// ComboBoxAdressart
			// 
			this.ComboBoxAdressart.DefaultValue = null;
			this.ComboBoxAdressart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxAdressart.Konstanten = null;
			this.ComboBoxAdressart.Location = new System.Drawing.Point(160, 8);
			this.ComboBoxAdressart.Name = "ComboBoxAdressart";
			this.ComboBoxAdressart.SelectedKonstante = null;
			this.ComboBoxAdressart.SelectedKonstanteNummer = -1;
			this.ComboBoxAdressart.SelectedKonstanteWert = "";
			this.ComboBoxAdressart.Size = new System.Drawing.Size(240, 21);
			this.ComboBoxAdressart.TabIndex = 0;
			this.ComboBoxAdressart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
			// 
			// TextBoxMobiltelefon
			// 
			this.TextBoxMobiltelefon.Location = new System.Drawing.Point(536, 88);
			this.TextBoxMobiltelefon.MaxLength = 35;
			this.TextBoxMobiltelefon.Name = "TextBoxMobiltelefon";
			this.TextBoxMobiltelefon.Size = new System.Drawing.Size(240, 20);
			this.TextBoxMobiltelefon.TabIndex = 16;
			// 
			// LabelAdressgruppe
			// 
			this.LabelAdressgruppe.Location = new System.Drawing.Point(432, 8);
			this.LabelAdressgruppe.Name = "LabelAdressgruppe";
			this.LabelAdressgruppe.Size = new System.Drawing.Size(100, 16);
			this.LabelAdressgruppe.TabIndex = 83;
			this.LabelAdressgruppe.Text = "Adressgruppe";
			// 
			// LabelFax
			// 
			this.LabelFax.Location = new System.Drawing.Point(432, 112);
			this.LabelFax.Name = "LabelFax";
			this.LabelFax.Size = new System.Drawing.Size(100, 16);
			this.LabelFax.TabIndex = 89;
			this.LabelFax.Text = "Fax";
			// 
			// TextBoxAdressgruppe
			// 
			this.TextBoxAdressgruppe.DefaultValue = null;
			this.TextBoxAdressgruppe.KontaktView = null;
			this.TextBoxAdressgruppe.Location = new System.Drawing.Point(536, 8);
			this.TextBoxAdressgruppe.MaxLength = 20;
			this.TextBoxAdressgruppe.Name = "TextBoxAdressgruppe";
			this.TextBoxAdressgruppe.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Adressgruppe;
			this.TextBoxAdressgruppe.Size = new System.Drawing.Size(240, 20);
			this.TextBoxAdressgruppe.TabIndex = 1;
			this.TextBoxAdressgruppe.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			// 
			// LabelTelfonMobil
			// 
			this.LabelTelfonMobil.Location = new System.Drawing.Point(432, 88);
			this.LabelTelfonMobil.Name = "LabelTelfonMobil";
			this.LabelTelfonMobil.Size = new System.Drawing.Size(100, 16);
			this.LabelTelfonMobil.TabIndex = 87;
			this.LabelTelfonMobil.Text = "Mobiltelefon";
			// 
			// LabelTelefon2
			// 
			this.LabelTelefon2.Location = new System.Drawing.Point(432, 64);
			this.LabelTelefon2.Name = "LabelTelefon2";
			this.LabelTelefon2.Size = new System.Drawing.Size(100, 16);
			this.LabelTelefon2.TabIndex = 82;
			this.LabelTelefon2.Text = "Telefon 2";
			// 
			// LabelTelefon
			// 
			this.LabelTelefon.Location = new System.Drawing.Point(432, 40);
			this.LabelTelefon.Name = "LabelTelefon";
			this.LabelTelefon.Size = new System.Drawing.Size(100, 16);
			this.LabelTelefon.TabIndex = 85;
			this.LabelTelefon.Text = "Telefon";
			// 
			// TextBoxTitel
			// 
			this.TextBoxTitel.Location = new System.Drawing.Point(160, 64);
			this.TextBoxTitel.MaxLength = 35;
			this.TextBoxTitel.Name = "TextBoxTitel";
			this.TextBoxTitel.Size = new System.Drawing.Size(240, 20);
			this.TextBoxTitel.TabIndex = 3;
			// 
			// TextBoxFax
			// 
			this.TextBoxFax.Location = new System.Drawing.Point(536, 112);
			this.TextBoxFax.MaxLength = 35;
			this.TextBoxFax.Name = "TextBoxFax";
			this.TextBoxFax.Size = new System.Drawing.Size(240, 20);
			this.TextBoxFax.TabIndex = 17;
			// 
			// LinkLabelHomePage
			// 
			this.LinkLabelHomePage.Location = new System.Drawing.Point(432, 160);
			this.LinkLabelHomePage.Name = "LinkLabelHomePage";
			this.LinkLabelHomePage.Size = new System.Drawing.Size(100, 16);
			this.LinkLabelHomePage.TabIndex = 24;
			this.LinkLabelHomePage.TabStop = true;
			this.LinkLabelHomePage.Text = "Homepage";
			this.LinkLabelHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelHomePage_LinkClicked);
			// 
			// TextBoxLand
			// 
			this.TextBoxLand.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxLand.Location = new System.Drawing.Point(160, 208);
			this.TextBoxLand.MaxLength = 3;
			this.TextBoxLand.Name = "TextBoxLand";
			this.TextBoxLand.Size = new System.Drawing.Size(32, 20);
			this.TextBoxLand.TabIndex = 9;
			// 
			// TextBoxHomepage
			// 
			this.TextBoxHomepage.Location = new System.Drawing.Point(536, 160);
			this.TextBoxHomepage.MaxLength = 50;
			this.TextBoxHomepage.Name = "TextBoxHomepage";
			this.TextBoxHomepage.Size = new System.Drawing.Size(240, 20);
			this.TextBoxHomepage.TabIndex = 19;
			// 
			// LabelWerbeCodes
			// 
			this.LabelWerbeCodes.Location = new System.Drawing.Point(8, 264);
			this.LabelWerbeCodes.Name = "LabelWerbeCodes";
			this.LabelWerbeCodes.Size = new System.Drawing.Size(152, 23);
			this.LabelWerbeCodes.TabIndex = 69;
			this.LabelWerbeCodes.Text = "WerbeCodes";
			// 
			// LabelZuname
			// 
			this.LabelZuname.Location = new System.Drawing.Point(8, 88);
			this.LabelZuname.Name = "LabelZuname";
			this.LabelZuname.Size = new System.Drawing.Size(152, 21);
			this.LabelZuname.TabIndex = 60;
			this.LabelZuname.Text = "Zuname";
			// 
			// LabelName2
			// 
			this.LabelName2.Location = new System.Drawing.Point(8, 136);
			this.LabelName2.Name = "LabelName2";
			this.LabelName2.Size = new System.Drawing.Size(152, 23);
			this.LabelName2.TabIndex = 67;
			this.LabelName2.Text = "Name 2";
			// 
			// LabelPersönlicheAnrede
			// 
			this.LabelPersönlicheAnrede.Location = new System.Drawing.Point(8, 232);
			this.LabelPersönlicheAnrede.Name = "LabelPersönlicheAnrede";
			this.LabelPersönlicheAnrede.Size = new System.Drawing.Size(152, 23);
			this.LabelPersönlicheAnrede.TabIndex = 65;
			this.LabelPersönlicheAnrede.Text = "Briefanrede";
			// 
			// LabelName3
			// 
			this.LabelName3.Location = new System.Drawing.Point(8, 160);
			this.LabelName3.Name = "LabelName3";
			this.LabelName3.Size = new System.Drawing.Size(152, 23);
			this.LabelName3.TabIndex = 66;
			this.LabelName3.Text = "Name 3";
			// 
			// LabelAdressart
			// 
			this.LabelAdressart.Location = new System.Drawing.Point(8, 8);
			this.LabelAdressart.Name = "LabelAdressart";
			this.LabelAdressart.Size = new System.Drawing.Size(152, 23);
			this.LabelAdressart.TabIndex = 101;
			this.LabelAdressart.Text = "Adressart";
			// 
			// LabelAnrede
			// 
			this.LabelAnrede.Location = new System.Drawing.Point(8, 40);
			this.LabelAnrede.Name = "LabelAnrede";
			this.LabelAnrede.Size = new System.Drawing.Size(152, 23);
			this.LabelAnrede.TabIndex = 61;
			this.LabelAnrede.Text = "Anrede";
			// 
			// LabelStrasse
			// 
			this.LabelStrasse.Location = new System.Drawing.Point(8, 184);
			this.LabelStrasse.Name = "LabelStrasse";
			this.LabelStrasse.Size = new System.Drawing.Size(152, 23);
			this.LabelStrasse.TabIndex = 71;
			this.LabelStrasse.Text = "Strasse";
			// 
			// LabelAdresse
			// 
			this.LabelAdresse.Location = new System.Drawing.Point(8, 208);
			this.LabelAdresse.Name = "LabelAdresse";
			this.LabelAdresse.Size = new System.Drawing.Size(152, 23);
			this.LabelAdresse.TabIndex = 68;
			this.LabelAdresse.Text = "Land / PLZ / Ort";
			// 
			// LabelTitel
			// 
			this.LabelTitel.Location = new System.Drawing.Point(8, 64);
			this.LabelTitel.Name = "LabelTitel";
			this.LabelTitel.Size = new System.Drawing.Size(152, 23);
			this.LabelTitel.TabIndex = 62;
			this.LabelTitel.Text = "Titel";
			// 
			// TextBoxAnsprechpartnerZuname
			// 
			this.TextBoxAnsprechpartnerZuname.DefaultValue = null;
			this.TextBoxAnsprechpartnerZuname.KontaktView = null;
			this.TextBoxAnsprechpartnerZuname.Location = new System.Drawing.Point(360, 368);
			this.TextBoxAnsprechpartnerZuname.MaxLength = 35;
			this.TextBoxAnsprechpartnerZuname.Name = "TextBoxAnsprechpartnerZuname";
			this.TextBoxAnsprechpartnerZuname.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Zuname;
			this.TextBoxAnsprechpartnerZuname.Size = new System.Drawing.Size(100, 20);
			this.TextBoxAnsprechpartnerZuname.TabIndex = 22;
			this.TextBoxAnsprechpartnerZuname.KontaktChanged += new System.EventHandler(this.NeuerAnsprechpartner_Changed);
			// 
			// LabelAnsprechpartnerZuname
			// 
			this.LabelAnsprechpartnerZuname.Location = new System.Drawing.Point(232, 368);
			this.LabelAnsprechpartnerZuname.Name = "LabelAnsprechpartnerZuname";
			this.LabelAnsprechpartnerZuname.Size = new System.Drawing.Size(100, 23);
			this.LabelAnsprechpartnerZuname.TabIndex = 100;
			this.LabelAnsprechpartnerZuname.Text = "Zuname";
			// 
			// TextBoxAnsprechpartnerMatchCode
			// 
			this.TextBoxAnsprechpartnerMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxAnsprechpartnerMatchCode.DefaultValue = null;
			this.TextBoxAnsprechpartnerMatchCode.KontaktView = null;
			this.TextBoxAnsprechpartnerMatchCode.Location = new System.Drawing.Point(112, 368);
			this.TextBoxAnsprechpartnerMatchCode.MaxLength = 45;
			this.TextBoxAnsprechpartnerMatchCode.Name = "TextBoxAnsprechpartnerMatchCode";
			this.TextBoxAnsprechpartnerMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCode;
			this.TextBoxAnsprechpartnerMatchCode.Size = new System.Drawing.Size(100, 20);
			this.TextBoxAnsprechpartnerMatchCode.TabIndex = 21;
			this.TextBoxAnsprechpartnerMatchCode.KontaktChanged += new System.EventHandler(this.NeuerAnsprechpartner_Changed);
			// 
			// LabelAnsprechpartner
			// 
			this.LabelAnsprechpartner.Location = new System.Drawing.Point(8, 344);
			this.LabelAnsprechpartner.Name = "LabelAnsprechpartner";
			this.LabelAnsprechpartner.Size = new System.Drawing.Size(744, 21);
			this.LabelAnsprechpartner.TabIndex = 98;
			this.LabelAnsprechpartner.Text = "Ansprechpartner: Hinzufügen mit Eingabe von Matchcode oder Zuname und F-10 Taste";
			// 
			// LabelAnsprechpartnerMachCode
			// 
			this.LabelAnsprechpartnerMachCode.Location = new System.Drawing.Point(8, 368);
			this.LabelAnsprechpartnerMachCode.Name = "LabelAnsprechpartnerMachCode";
			this.LabelAnsprechpartnerMachCode.Size = new System.Drawing.Size(100, 23);
			this.LabelAnsprechpartnerMachCode.TabIndex = 99;
			this.LabelAnsprechpartnerMachCode.Text = "Matchcode";
			// 
			// ComboBoxOrt
			// 
			this.ComboBoxOrt.KontaktView = null;
			this.ComboBoxOrt.Location = new System.Drawing.Point(256, 208);
			this.ComboBoxOrt.MaxLength = 35;
			this.ComboBoxOrt.Name = "ComboBoxOrt";
			this.ComboBoxOrt.Size = new System.Drawing.Size(144, 21);
			this.ComboBoxOrt.Sorted = true;
			this.ComboBoxOrt.TabIndex = 11;
			// 
			// Ansprechpartner
			// 
			this.Ansprechpartner.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.Ansprechpartner.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Ansprechpartner.ImageList = null;
			this.Ansprechpartner.ItemCount = 0;
			this.Ansprechpartner.KontakteViewList = null;
			this.Ansprechpartner.Location = new System.Drawing.Point(0, 392);
			this.Ansprechpartner.Name = "Ansprechpartner";
			this.Ansprechpartner.SelectedItem = -1;
			this.Ansprechpartner.Size = new System.Drawing.Size(776, 288);
			this.Ansprechpartner.SortColumn = null;
			this.Ansprechpartner.TabIndex = 26;
			this.Ansprechpartner.DALItemDblClick += new System.EventHandler(this.KontaktChanged);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxZuname);
			this.Panel.Controls.Add(this.LabelAnsprechpartner);
			this.Panel.Controls.Add(this.LabelAnrede);
			this.Panel.Controls.Add(this.LabelAdressgruppe);
			this.Panel.Controls.Add(this.LabelAnsprechpartnerMachCode);
			this.Panel.Controls.Add(this.WerbeCodes);
			this.Panel.Controls.Add(this.LabelName3);
			this.Panel.Controls.Add(this.TextBoxPersönlicheAnrede);
			this.Panel.Controls.Add(this.LabelStrasse);
			this.Panel.Controls.Add(this.LabelFax);
			this.Panel.Controls.Add(this.LabelTelefon2);
			this.Panel.Controls.Add(this.TextBoxStrasse);
			this.Panel.Controls.Add(this.TextBoxAdressgruppe);
			this.Panel.Controls.Add(this.TextBoxeMail);
			this.Panel.Controls.Add(this.LabelAdresse);
			this.Panel.Controls.Add(this.LabelTelefon);
			this.Panel.Controls.Add(this.TextBoxAnsprechpartnerMatchCode);
			this.Panel.Controls.Add(this.TextBoxAnsprechpartnerZuname);
			this.Panel.Controls.Add(this.LinkLabeleMail);
			this.Panel.Controls.Add(this.TextBoxVorname);
			this.Panel.Controls.Add(this.TextBoxTelefon);
			this.Panel.Controls.Add(this.TextBoxFax);
			this.Panel.Controls.Add(this.LinkLabelHomePage);
			this.Panel.Controls.Add(this.ComboBoxOrt);
			this.Panel.Controls.Add(this.ComboBoxAdressart);
			this.Panel.Controls.Add(this.TextBoxLand);
			this.Panel.Controls.Add(this.LabelName2);
			this.Panel.Controls.Add(this.LabelAnsprechpartnerZuname);
			this.Panel.Controls.Add(this.TextBoxHomepage);
			this.Panel.Controls.Add(this.LabelWerbeCodes);
			this.Panel.Controls.Add(this.ComboBoxAnrede);
			this.Panel.Controls.Add(this.LabelTelfonMobil);
			this.Panel.Controls.Add(this.LabelAdressart);
			this.Panel.Controls.Add(this.TextBoxPLZ);
			this.Panel.Controls.Add(this.TextBoxMobiltelefon);
			this.Panel.Controls.Add(this.TextBoxName2);
			this.Panel.Controls.Add(this.LabelTitel);
			this.Panel.Controls.Add(this.LabelZuname);
			this.Panel.Controls.Add(this.TextBoxTitel);
			this.Panel.Controls.Add(this.TextBoxName3);
			this.Panel.Controls.Add(this.LabelPersönlicheAnrede);
			this.Panel.Controls.Add(this.TextBoxTelefon2);
			this.Panel.Controls.Add(this.LabelVorname);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(776, 392);
			this.Panel.TabIndex = 0;
			// 
			// LabelVorname
			// 
			this.LabelVorname.Location = new System.Drawing.Point(8, 112);
			this.LabelVorname.Name = "LabelVorname";
			this.LabelVorname.Size = new System.Drawing.Size(152, 21);
			this.LabelVorname.TabIndex = 60;
			this.LabelVorname.Text = "Vorname";
			// 
			// KontaktdatenControl
			// 
			this.Controls.Add(this.Ansprechpartner);
			this.Controls.Add(this.Panel);
			this.Name = "KontaktdatenControl";
			this.Size = new System.Drawing.Size(776, 680);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion




		private void ComboBoxAdressart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_KontakteControl.UpdateView();
		}

		private void KontaktChanged(object sender, System.EventArgs e)
		{
			KontaktChangedEventArgs EArgs = (KontaktChangedEventArgs) e;
			_KontakteControl.SwitchToContact( EArgs.KontaktView);
		}
	}
}
