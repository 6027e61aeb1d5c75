/*
 * A WinForms control that edits permission entries, each joining a user name, a role and a
 * contact, with an input panel above a list of existing entries. One item object,
 * _AktuelleBerechtigung, is created by the company-data constructor and also handed to the base
 * class as its current state item, and every handler works on it. Selecting in the list loads or
 * clears it, the menu entries create, save or delete it, and the contact boxes replace its
 * contact. Most handlers follow one order: cancel or end the pending edit, clear the bindings,
 * change the item, call SetupDataBindings, then UpdateView.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;

using DAL.Masterdaten;
using DAL.Stammdaten;



namespace DAL.Berechtigungen.Forms
{
	/// <summary>
	/// Zusammenfassung für BerechtigungenControl.
	/// </summary>
	public class BerechtigungenControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private System.Windows.Forms.Label LabelKontakt;
		private System.Windows.Forms.Label LabelBenutzername;
		private System.Windows.Forms.Label LabelBenutzerrolle;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxZuname;
		private System.Windows.Forms.Label LabelKontaktZuname;
		private System.Windows.Forms.Label LabelKontaktMachCode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxMatchCode;

		private System.Windows.Forms.ComboBox ComboBoxBenutzername;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBenutzerrolle;
		private BerechtigungenListView ListViewBerechtigungen;

		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		public Berechtigungen _AktuelleBerechtigung = null;

		/// <summary>
		/// This constructor passes null company data, adds no menu entries and leaves
		/// _AktuelleBerechtigung null.
		/// </summary>
		public BerechtigungenControl() : base(null)
		{
			InitializeComponent();
		}

		public BerechtigungenControl(DAL.Firmendaten.FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			AddMenuItem(
				"Neue Berechtigung",
				new EventHandler(NewBerechtigung_Click),
				Shortcut.F2);

			AddMenuItem(
				"Speichern",
				new EventHandler(SaveBerechtigung_Click),
				Shortcut.F6);

			AddMenuItem(
				"Berechtigung löschen",
				new EventHandler(DeleteBerechtigung_Click),
				Shortcut.F7);
			
			// The cast requires fd to be a FirmenStammdaten; any other type throws
			// InvalidCastException here.
			_AktuelleBerechtigung = new Berechtigungen(((FirmenStammdaten)(_FirmenDaten)).Database.ServerConnection, ((FirmenStammdaten)(_FirmenDaten)).Tabellennamen);
			_AktuellesDALStateItem = _AktuelleBerechtigung;
		}

		#region Vom Komponenten-Designer generierter Code
			#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelKontakt = new System.Windows.Forms.Label();
			this.LabelBenutzername = new System.Windows.Forms.Label();
			this.LabelBenutzerrolle = new System.Windows.Forms.Label();
			this.LabelKontaktZuname = new System.Windows.Forms.Label();
			this.LabelKontaktMachCode = new System.Windows.Forms.Label();
			this.ComboBoxBenutzername = new System.Windows.Forms.ComboBox();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ComboBoxBenutzerrolle = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ListViewBerechtigungen = new BerechtigungenListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelBenutzername
			// 
			this.LabelBenutzername.Location = new System.Drawing.Point(0, 16);
			this.LabelBenutzername.Name = "LabelBenutzername";
			this.LabelBenutzername.Size = new System.Drawing.Size(104, 21);
			this.LabelBenutzername.TabIndex = 1;
			this.LabelBenutzername.Text = "Benutzername";
			// 
			// ComboBoxBenutzername
			// 
			this.ComboBoxBenutzername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBenutzername.Location = new System.Drawing.Point(104, 16);
			this.ComboBoxBenutzername.Name = "ComboBoxBenutzername";
			this.ComboBoxBenutzername.Size = new System.Drawing.Size(336, 21);
			this.ComboBoxBenutzername.TabIndex = 2;
			// 
			// LabelBenutzerrolle
			// 
			this.LabelBenutzerrolle.Location = new System.Drawing.Point(0, 48);
			this.LabelBenutzerrolle.Name = "LabelBenutzerrolle";
			this.LabelBenutzerrolle.Size = new System.Drawing.Size(100, 23);
			this.LabelBenutzerrolle.TabIndex = 3;
			this.LabelBenutzerrolle.Text = "Benutzerrolle";
			// 
			// ComboBoxBenutzerrolle
			// 
			this.ComboBoxBenutzerrolle.DefaultValue = null;
			this.ComboBoxBenutzerrolle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBenutzerrolle.Konstanten = null;
			this.ComboBoxBenutzerrolle.Location = new System.Drawing.Point(104, 48);
			this.ComboBoxBenutzerrolle.Name = "ComboBoxBenutzerrolle";
			this.ComboBoxBenutzerrolle.SelectedKonstante = null;
			this.ComboBoxBenutzerrolle.SelectedKonstanteNummer = -1;
			this.ComboBoxBenutzerrolle.SelectedKonstanteWert = "";
			this.ComboBoxBenutzerrolle.Size = new System.Drawing.Size(336, 21);
			this.ComboBoxBenutzerrolle.TabIndex = 4;
			// 
			// LabelKontakt
			// 
			this.LabelKontakt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelKontakt.Location = new System.Drawing.Point(0, 80);
			this.LabelKontakt.Name = "LabelKontakt";
			this.LabelKontakt.Size = new System.Drawing.Size(100, 23);
			this.LabelKontakt.TabIndex = 5;
			this.LabelKontakt.Text = "Adresse:";
			// 
			// LabelKontaktMachCode
			// 
			this.LabelKontaktMachCode.Location = new System.Drawing.Point(0, 104);
			this.LabelKontaktMachCode.Name = "LabelKontaktMachCode";
			this.LabelKontaktMachCode.Size = new System.Drawing.Size(104, 21);
			this.LabelKontaktMachCode.TabIndex = 6;
			this.LabelKontaktMachCode.Text = "Matchcode";
			// 
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.KontaktView = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(104, 104);
			this.TextBoxMatchCode.MaxLength = 45;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.MatchCode;
			this.TextBoxMatchCode.Size = new System.Drawing.Size(100, 20);
			this.TextBoxMatchCode.TabIndex = 7;
			this.TextBoxMatchCode.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			// 
			// LabelKontaktZuname
			// 
			this.LabelKontaktZuname.Location = new System.Drawing.Point(216, 104);
			this.LabelKontaktZuname.Name = "LabelKontaktZuname";
			this.LabelKontaktZuname.Size = new System.Drawing.Size(80, 21);
			this.LabelKontaktZuname.TabIndex = 8;
			this.LabelKontaktZuname.Text = "Zuname";
			// 
			// TextBoxZuname
			// 
			this.TextBoxZuname.DefaultValue = null;
			this.TextBoxZuname.KontaktView = null;
			this.TextBoxZuname.Location = new System.Drawing.Point(296, 104);
			this.TextBoxZuname.MaxLength = 35;
			this.TextBoxZuname.Name = "TextBoxZuname";
			this.TextBoxZuname.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Zuname;
			this.TextBoxZuname.Size = new System.Drawing.Size(100, 20);
			this.TextBoxZuname.TabIndex = 9;
			this.TextBoxZuname.KontaktChanged += new System.EventHandler(this.KontaktChanged);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxZuname);
			this.Panel.Controls.Add(this.LabelKontaktMachCode);
			this.Panel.Controls.Add(this.LabelKontakt);
			this.Panel.Controls.Add(this.ComboBoxBenutzername);
			this.Panel.Controls.Add(this.TextBoxMatchCode);
			this.Panel.Controls.Add(this.LabelKontaktZuname);
			this.Panel.Controls.Add(this.LabelBenutzername);
			this.Panel.Controls.Add(this.ComboBoxBenutzerrolle);
			this.Panel.Controls.Add(this.LabelBenutzerrolle);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(448, 136);
			this.Panel.TabIndex = 56;
			// 
			// ListViewBerechtigungen
			// 
			this.ListViewBerechtigungen.BerechtigungViewList = null;
			this.ListViewBerechtigungen.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.ListViewBerechtigungen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewBerechtigungen.ImageList = null;
			this.ListViewBerechtigungen.ItemCount = 0;
			this.ListViewBerechtigungen.Location = new System.Drawing.Point(0, 136);
			this.ListViewBerechtigungen.Name = "ListViewBerechtigungen";
			this.ListViewBerechtigungen.SelectedItem = -1;
			this.ListViewBerechtigungen.Size = new System.Drawing.Size(448, 328);
			this.ListViewBerechtigungen.SortColumn = null;
			this.ListViewBerechtigungen.TabIndex = 55;
			this.ListViewBerechtigungen.Text = "berechtigungListView1";
			this.ListViewBerechtigungen.SelectedIndexChanged += new System.EventHandler(this.ListViewBerechtigungen_SelectedBerechtigungChange);
			// 
			// BerechtigungenControl
			// 
			this.Controls.Add(this.ListViewBerechtigungen);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Konfiguration - Berechtigungen";
			this.Name = "BerechtigungenControl";
			this.ProgID = "S111:";
			this.Size = new System.Drawing.Size(448, 464);
			this.Load += new System.EventHandler(this.BerechtigungenControl_Load);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region DALMultiItemView Overrides and IDALMultiItemViewForm-Methods

			#region Overrides and IDALMultiItemFormView-Methods
		/// <summary>
		/// The user name list is cleared before filling, so repeated calls do not duplicate names.
		/// Both contact boxes get the same contact list, and the list view is given the company's
		/// permission list.
		/// </summary>
		public override void InitViewLists()
		{
			this.ComboBoxBenutzername.Items.Clear();
			foreach (BenutzerItemView UserView in ((FirmenStammdaten)(_FirmenDaten)).MasterDaten.Benutzer)
				this.ComboBoxBenutzername.Items.Add(UserView.Benutzername);

			DAL.Stammdaten.Konstanten kons = ((FirmenStammdaten)(_FirmenDaten)).Konstanten;
			DAL.Kontakte.KontakteViewList kontaktelist = ((FirmenStammdaten)(_FirmenDaten)).KontakteViewList;

			this.ComboBoxBenutzerrolle.Konstanten = kons.Benutzerrolle;

			TextBoxMatchCode.KontakteViewList = kontaktelist;
			TextBoxZuname.KontakteViewList = kontaktelist;
			
			ListViewBerechtigungen.BerechtigungViewList = ((FirmenStammdaten)(_FirmenDaten)).Berechtigungen;
		}

		/// <summary>
		/// Returns false and binds nothing when there is no current item. The two contact boxes
		/// bind to the same Kontakt property, so a contact found in either one shows in both.
		/// </summary>
		public override bool BindToData()
		{
			BerechtigungenItem Berechtigung = (BerechtigungenItem)this._AktuelleBerechtigung;
			if (Berechtigung == null) return false;
			
			this.TextBoxZuname.DataBindings.Add("KontaktView", Berechtigung, "Kontakt");
			this.TextBoxMatchCode.DataBindings.Add("KontaktView", Berechtigung, "Kontakt");
			this.ComboBoxBenutzerrolle.DataBindings.Add("SelectedKonstanteWert", Berechtigung, "Benutzerrolle");
			// The box is a DropDownList, so a stored user name only shows if it is among the names
			// loaded in InitViewLists.
			this.ComboBoxBenutzername.DataBindings.Add("SelectedItem", Berechtigung, "Benutzername");

			return true;
		}

		/// <summary>
		/// With no current item, all four inputs are disabled and their text is emptied; otherwise
		/// they are only enabled and the bindings supply their values.
		/// </summary>
		public override void UpdateView()
		{
			this.SuspendLayout();

            BerechtigungenItem mandant = (BerechtigungenItem)this._AktuelleBerechtigung;

			this.TextBoxZuname.Enabled = (mandant != null);
			this.TextBoxMatchCode.Enabled = (mandant != null);
			this.ComboBoxBenutzerrolle.Enabled = (mandant != null);
			this.ComboBoxBenutzername.Enabled = (mandant != null);
			
			if (mandant == null)
			{
				TextBoxZuname.Text = "";
				TextBoxMatchCode.Text = "";
			
				ComboBoxBenutzerrolle.Text = "";
				ComboBoxBenutzername.Text = "";
		}

		
			this.ResumeLayout();

		}
		#endregion

		#endregion

		#region Events

		private void NewBerechtigung_Click(object sender, System.EventArgs e)
		{
			// Pending edits are discarded and bindings dropped before New, so values left in the
			// controls are not written into the new item.
			this.CancelCurrentEdit();

			this.ClearDataBindings();

			_AktuelleBerechtigung.New();

			SetupDataBindings();
			UpdateView();

			ComboBoxBenutzername.Focus();
		}

		private void SaveBerechtigung_Click(object sender, EventArgs e)
		{
			// EndCurrentEdit pushes control values into the item first; without it the last typed
			// change may not reach Update.
			this.EndCurrentEdit();

			((DALItem)this._AktuelleBerechtigung).Update();
			
			// Assigning the list again makes the list view show the saved entry.
			ListViewBerechtigungen.BerechtigungViewList = ((FirmenStammdaten)(_FirmenDaten)).Berechtigungen;
		}

		/// <summary>
		/// The delete runs Delete and then Update on the item, with the bindings removed meanwhile,
		/// and then reloads the list.
		/// </summary>
		private void DeleteBerechtigung_Click(object sender, System.EventArgs e)
		{
			this.CancelCurrentEdit();

			this.ClearDataBindings();

			((DALItem)this._AktuelleBerechtigung).Delete();
			((DALItem)this._AktuelleBerechtigung).Update();

			SetupDataBindings();
			UpdateView();

			ListViewBerechtigungen.BerechtigungViewList = ((FirmenStammdaten)(_FirmenDaten)).Berechtigungen;
		}

		private void ListViewBerechtigungen_SelectedBerechtigungChange(object sender, EventArgs e)
		{
			this.CancelCurrentEdit();

			this.ClearDataBindings();

			// With no selection the item is cleared; otherwise it is reloaded by the selected
			// entry's ID.
			if (ListViewBerechtigungen.SelectedBerechtigungView == null)
				((DALItem)this._AktuelleBerechtigung).Clear();
			else
				this._AktuelleBerechtigung.Refresh(ListViewBerechtigungen.SelectedBerechtigungView.ID);

			SetupDataBindings();
			UpdateView();
		}


		/// <summary>
		/// Events without KontaktChangedEventArgs are ignored. Bindings are removed before the
		/// contact is set and rebuilt afterwards, so both contact boxes show the new contact.
		/// </summary>
		private void KontaktChanged(object sender, System.EventArgs e)
		{
			DAL.Kontakte.Forms.KontaktChangedEventArgs KontaktChangedArgs = e as DAL.Kontakte.Forms.KontaktChangedEventArgs;
			if (KontaktChangedArgs == null) return;

			this.ClearDataBindings();
			
			BerechtigungenItem berechtigung = (BerechtigungenItem)this._AktuelleBerechtigung;
				
			berechtigung.Kontakt = KontaktChangedArgs.KontaktView;

			SetupDataBindings();
			UpdateView();
		}

		private void BerechtigungenControl_Load(object sender, EventArgs e)
		{
		
		}
		#endregion

	}
		#region BerechtigungenListView Class
	/// <summary>
	/// Summary description for berechtigungenListView.
	/// </summary>
	public class BerechtigungenListView : DALItemListView
	{
		// berechtigungListView columns
		private static DALItemListViewColumn[] BerechtigungListViewColumns = 
			new DALItemListViewColumn[3] { 
				new DALItemListViewColumn("Benutzername", 100, BerechtigungenViewListSortColumns.Benutzername, typeof(BerechtigungenItemView), "Benutzername"),
				new DALItemListViewColumn("Benutzerrolle", 120, BerechtigungenViewListSortColumns.Benutzerrolle, typeof(BerechtigungenItemView), "Rollenbezeichnung"),
				new DALItemListViewColumn("Adresse", 125, BerechtigungenViewListSortColumns.Adresse, typeof(BerechtigungenItemView), "Kontakt")
			};

		/// <summary>
		/// Three columns, 100, 120 and 125 wide: the role column shows Rollenbezeichnung, the
		/// address column Kontakt.
		/// </summary>
		public BerechtigungenListView() : base(BerechtigungListViewColumns)
		{}


		#region overrides and Access Methods

		public BerechtigungenViewList BerechtigungViewList
		{
			get 
			{
				return (BerechtigungenViewList)this.DALItemViewList;
			}
			set 
			{
				this.DALItemViewList = value;
			}
		}
		/// <summary>
		/// Returns null when nothing is selected or the selected view is not a
		/// BerechtigungenItemView.
		/// </summary>
		public BerechtigungenItemView SelectedBerechtigungView
		{
			get 
			{
				return (this.SelectedDALItemView as BerechtigungenItemView);
			}
		}

		#endregion
	}
	#endregion
}
