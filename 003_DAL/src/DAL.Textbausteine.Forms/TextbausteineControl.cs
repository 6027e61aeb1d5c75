/*
 * Edits text building blocks, with a panel of input fields above a list of all entries. One
 * Textbausteine record, created in OnCreateControl and also stored in _AktuellesDALStateItem, is
 * reused for the whole lifetime of the control. InitViewLists fills the combo boxes and the list
 * from the company master data, and BindToData binds the fields to the record. The New, Copy,
 * Delete and list-selection handlers follow the same order: cancel the pending edit, clear
 * bindings, change the record, bind again, refresh the view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using DBAL;
using Teslab.OwnerDataListView;

using DAL.Common;
using DAL.Common.Forms;

using DAL.Firmendaten;

using DAL.Stammdaten;

using DAL.Konstante.Forms;

namespace DAL.Textbausteine.Forms
{
	/// <summary>
	/// Summary description for TextbausteineControl.
	/// </summary>
	public class TextbausteineControl : ControlBaseFirmenDaten
	{
		#region [ Windows.Forms ]
		private System.Windows.Forms.Label LblBezeichnung;
		private System.Windows.Forms.TextBox TxtBezeichnung;
		private System.Windows.Forms.TextBox TxtKennung;
		private System.Windows.Forms.Label LblKennung;
		private System.Windows.Forms.TextBox TxtValue;
		private System.Windows.Forms.Label LblTableValue;

		private System.Windows.Forms.Label LabelErlöskontogruppe;
		private ComboBoxKonstante ComboBoxErlöskontogruppe;
		private System.Windows.Forms.Label LabelUmsatzsteuergruppe;
		private ComboBoxKonstante ComboBoxUmsatzsteuergruppe;
		private System.Windows.Forms.Label LabelWarengruppe;
		private ComboBoxKonstante ComboBoxWarengruppe;
		private System.Windows.Forms.Label LabelMengeneinheit;
		private ComboBoxKonstante ComboBoxMengeneinheit;

		private System.Windows.Forms.Label LblNummer;
		private Teslab.DoubleTextBox.DoubleTextBox TxtNummer;
		private TextbausteinListView ListViewTextbausteine;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		#endregion

		#region [ Benutzerdefinierte Felder ]
		/// <summary>
		/// Stays null until OnCreateControl, after which the handlers reload, reset or copy this
		/// same object in place.
		/// </summary>
		private Textbausteine _AktuellerTextbaustein = null;
		#endregion

		#region [ ControlBaseFirmenDaten: Overrides ]
		/// <summary>
		/// Designer constructor: it passes no company data and registers no menu entries.
		/// </summary>
		public TextbausteineControl()
			: base(null)
			{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			}
		/// <summary>
		/// Registers four context-menu actions, each with its own shortcut key.
		/// </summary>
		public TextbausteineControl(FirmenDaten fd) : base(fd)
			{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// Einem DropDownMenu mit Rechtsklick das Event zuweisen
			AddMenuItem("Neuer Textbaustein", new System.EventHandler(this.NewText_Click), Shortcut.F2);
			AddMenuItem("Textbaustein kopieren", new System.EventHandler(this.CopyText_Click), Shortcut.AltF2);
			AddMenuItem("Speichern", new System.EventHandler(this.SaveText_Click), Shortcut.F6);
			AddMenuItem("Löschen", new System.EventHandler(this.DeleteText_Click), Shortcut.F7);
			}
		
		protected override void OnCreateControl()
			{
			// _FirmenDaten must be a FirmenStammdaten, otherwise this cast throws.
			_AktuellerTextbaustein = new Textbausteine((FirmenStammdaten)_FirmenDaten);

			// The base class gets the same object, assigned before base.OnCreateControl runs.
			_AktuellesDALStateItem = _AktuellerTextbaustein;

			base.OnCreateControl();
			
			// Must come after the record is created, because UpdateView reads
			// _AktuellerTextbaustein.Empty.
			UpdateView();
			}

		private void InitializeComponent()
		{
			this.LblBezeichnung = new System.Windows.Forms.Label();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.TxtKennung = new System.Windows.Forms.TextBox();
			this.LblKennung = new System.Windows.Forms.Label();
			this.TxtValue = new System.Windows.Forms.TextBox();
			this.LblTableValue = new System.Windows.Forms.Label();
			this.LblNummer = new System.Windows.Forms.Label();
			this.TxtNummer = new Teslab.DoubleTextBox.DoubleTextBox();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelWarengruppe = new System.Windows.Forms.Label();
			this.ComboBoxWarengruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelUmsatzsteuergruppe = new System.Windows.Forms.Label();
			this.ComboBoxUmsatzsteuergruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelErlöskontogruppe = new System.Windows.Forms.Label();
			this.ComboBoxErlöskontogruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelMengeneinheit = new System.Windows.Forms.Label();
			this.ComboBoxMengeneinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ListViewTextbausteine = new DAL.Textbausteine.Forms.TextbausteinListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LblBezeichnung
			// 
			this.LblBezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblBezeichnung.Location = new System.Drawing.Point(8, 56);
			this.LblBezeichnung.Name = "LblBezeichnung";
			this.LblBezeichnung.Size = new System.Drawing.Size(100, 23);
			this.LblBezeichnung.TabIndex = 52;
			this.LblBezeichnung.Text = "Bezeichnung";
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Location = new System.Drawing.Point(160, 56);
			this.TxtBezeichnung.MaxLength = 50;
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			this.TxtBezeichnung.Size = new System.Drawing.Size(544, 20);
			this.TxtBezeichnung.TabIndex = 2;
			this.TxtBezeichnung.TextChanged += new System.EventHandler(this.TxtBezeichnung_TextChanged);
			// 
			// TxtKennung
			// 
			this.TxtKennung.Location = new System.Drawing.Point(160, 8);
			this.TxtKennung.MaxLength = 10;
			this.TxtKennung.Name = "TxtKennung";
			this.TxtKennung.Size = new System.Drawing.Size(136, 20);
			this.TxtKennung.TabIndex = 0;
			// 
			// LblKennung
			// 
			this.LblKennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblKennung.Location = new System.Drawing.Point(8, 8);
			this.LblKennung.Name = "LblKennung";
			this.LblKennung.Size = new System.Drawing.Size(100, 23);
			this.LblKennung.TabIndex = 50;
			this.LblKennung.Text = "Kennung";
			// 
			// TxtValue
			// 
			this.TxtValue.Location = new System.Drawing.Point(160, 80);
			this.TxtValue.MaxLength = 65000;
			this.TxtValue.Multiline = true;
			this.TxtValue.Name = "TxtValue";
			this.TxtValue.Size = new System.Drawing.Size(544, 112);
			this.TxtValue.TabIndex = 3;
			// 
			// LblTableValue
			// 
			this.LblTableValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblTableValue.Location = new System.Drawing.Point(8, 80);
			this.LblTableValue.Name = "LblTableValue";
			this.LblTableValue.Size = new System.Drawing.Size(100, 23);
			this.LblTableValue.TabIndex = 51;
			this.LblTableValue.Text = "Text";
			// 
			// LblNummer
			// 
			this.LblNummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LblNummer.Location = new System.Drawing.Point(8, 32);
			this.LblNummer.Name = "LblNummer";
			this.LblNummer.Size = new System.Drawing.Size(100, 23);
			this.LblNummer.TabIndex = 57;
			this.LblNummer.Text = "Nummer";
			// 
			// TxtNummer
			// 
			this.TxtNummer.AllowNegativeNumbers = false;
			this.TxtNummer.Decimal = 0;
			this.TxtNummer.Location = new System.Drawing.Point(160, 32);
			this.TxtNummer.MaxLength = 10;
			this.TxtNummer.Name = "TxtNummer";
			this.TxtNummer.Size = new System.Drawing.Size(136, 20);
			this.TxtNummer.TabIndex = 1;
			this.TxtNummer.Text = "0";
			this.TxtNummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TxtNummer.Value = 0;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TxtBezeichnung);
			this.Panel.Controls.Add(this.LabelWarengruppe);
			this.Panel.Controls.Add(this.ComboBoxWarengruppe);
			this.Panel.Controls.Add(this.LabelUmsatzsteuergruppe);
			this.Panel.Controls.Add(this.ComboBoxUmsatzsteuergruppe);
			this.Panel.Controls.Add(this.LabelErlöskontogruppe);
			this.Panel.Controls.Add(this.ComboBoxErlöskontogruppe);
			this.Panel.Controls.Add(this.LblKennung);
			this.Panel.Controls.Add(this.TxtValue);
			this.Panel.Controls.Add(this.LblBezeichnung);
			this.Panel.Controls.Add(this.LblTableValue);
			this.Panel.Controls.Add(this.LblNummer);
			this.Panel.Controls.Add(this.TxtKennung);
			this.Panel.Controls.Add(this.TxtNummer);
			this.Panel.Controls.Add(this.LabelMengeneinheit);
			this.Panel.Controls.Add(this.ComboBoxMengeneinheit);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(720, 315);
			this.Panel.TabIndex = 4;
			// 
			// LabelWarengruppe
			// 
			this.LabelWarengruppe.Location = new System.Drawing.Point(8, 256);
			this.LabelWarengruppe.Name = "LabelWarengruppe";
			this.LabelWarengruppe.Size = new System.Drawing.Size(136, 21);
			this.LabelWarengruppe.TabIndex = 73;
			this.LabelWarengruppe.Text = "Warengruppe";
			// 
			// ComboBoxWarengruppe
			// 
			this.ComboBoxWarengruppe.DefaultValue = null;
			this.ComboBoxWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWarengruppe.Konstanten = null;
			this.ComboBoxWarengruppe.Location = new System.Drawing.Point(160, 256);
			this.ComboBoxWarengruppe.Name = "ComboBoxWarengruppe";
			this.ComboBoxWarengruppe.SelectedKonstante = null;
			this.ComboBoxWarengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxWarengruppe.SelectedKonstanteWert = "";
			this.ComboBoxWarengruppe.Size = new System.Drawing.Size(176, 21);
			this.ComboBoxWarengruppe.TabIndex = 72;
			// 
			// LabelUmsatzsteuergruppe
			// 
			this.LabelUmsatzsteuergruppe.Location = new System.Drawing.Point(8, 232);
			this.LabelUmsatzsteuergruppe.Name = "LabelUmsatzsteuergruppe";
			this.LabelUmsatzsteuergruppe.Size = new System.Drawing.Size(136, 21);
			this.LabelUmsatzsteuergruppe.TabIndex = 71;
			this.LabelUmsatzsteuergruppe.Text = "Umsatzsteuergruppe";
			// 
			// ComboBoxUmsatzsteuergruppe
			// 
			this.ComboBoxUmsatzsteuergruppe.DefaultValue = null;
			this.ComboBoxUmsatzsteuergruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxUmsatzsteuergruppe.Konstanten = null;
			this.ComboBoxUmsatzsteuergruppe.Location = new System.Drawing.Point(160, 232);
			this.ComboBoxUmsatzsteuergruppe.Name = "ComboBoxUmsatzsteuergruppe";
			this.ComboBoxUmsatzsteuergruppe.SelectedKonstante = null;
			this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteWert = "";
			this.ComboBoxUmsatzsteuergruppe.Size = new System.Drawing.Size(176, 21);
			this.ComboBoxUmsatzsteuergruppe.TabIndex = 70;
			// 
			// LabelErlöskontogruppe
			// 
			this.LabelErlöskontogruppe.Location = new System.Drawing.Point(8, 208);
			this.LabelErlöskontogruppe.Name = "LabelErlöskontogruppe";
			this.LabelErlöskontogruppe.Size = new System.Drawing.Size(136, 21);
			this.LabelErlöskontogruppe.TabIndex = 67;
			this.LabelErlöskontogruppe.Text = "Erlöskontogruppe";
			// 
			// ComboBoxErlöskontogruppe
			// 
			this.ComboBoxErlöskontogruppe.DefaultValue = null;
			this.ComboBoxErlöskontogruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxErlöskontogruppe.Konstanten = null;
			this.ComboBoxErlöskontogruppe.Location = new System.Drawing.Point(160, 208);
			this.ComboBoxErlöskontogruppe.Name = "ComboBoxErlöskontogruppe";
			this.ComboBoxErlöskontogruppe.SelectedKonstante = null;
			this.ComboBoxErlöskontogruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxErlöskontogruppe.SelectedKonstanteWert = "";
			this.ComboBoxErlöskontogruppe.Size = new System.Drawing.Size(176, 21);
			this.ComboBoxErlöskontogruppe.TabIndex = 66;
			// 
			// LabelMengeneinheit
			// 
			this.LabelMengeneinheit.Location = new System.Drawing.Point(8, 280);
			this.LabelMengeneinheit.Name = "LabelMengeneinheit";
			this.LabelMengeneinheit.Size = new System.Drawing.Size(136, 21);
			this.LabelMengeneinheit.TabIndex = 73;
			this.LabelMengeneinheit.Text = "Mengeneinheit";
			// 
			// ComboBoxMengeneinheit
			// 
			this.ComboBoxMengeneinheit.DefaultValue = null;
			this.ComboBoxMengeneinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxMengeneinheit.Konstanten = null;
			this.ComboBoxMengeneinheit.Location = new System.Drawing.Point(160, 280);
			this.ComboBoxMengeneinheit.Name = "ComboBoxMengeneinheit";
			this.ComboBoxMengeneinheit.SelectedKonstante = null;
			this.ComboBoxMengeneinheit.SelectedKonstanteNummer = -1;
			this.ComboBoxMengeneinheit.SelectedKonstanteWert = "";
			this.ComboBoxMengeneinheit.Size = new System.Drawing.Size(176, 21);
			this.ComboBoxMengeneinheit.TabIndex = 72;
			// 
			// ListViewTextbausteine
			// 
			this.ListViewTextbausteine.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.ListViewTextbausteine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewTextbausteine.ImageList = null;
			this.ListViewTextbausteine.ItemCount = 0;
			this.ListViewTextbausteine.Location = new System.Drawing.Point(0, 315);
			this.ListViewTextbausteine.Name = "ListViewTextbausteine";
			this.ListViewTextbausteine.SelectedItem = -1;
			this.ListViewTextbausteine.Size = new System.Drawing.Size(720, 213);
			this.ListViewTextbausteine.SortColumn = null;
			this.ListViewTextbausteine.TabIndex = 60;
			this.ListViewTextbausteine.Text = "ListViewTextbausteine";
			this.ListViewTextbausteine.TextbausteineViewList = null;
			this.ListViewTextbausteine.SelectedIndexChanged += new System.EventHandler(this.ListViewTextbausteine_SelectedIndexChanged);
			// 
			// TextbausteineControl
			// 
			this.Controls.Add(this.ListViewTextbausteine);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Textbausteine";
			this.Name = "TextbausteinControl";
			this.ProgID = "S140:";
			this.Size = new System.Drawing.Size(720, 528);
			this.Load += new System.EventHandler(this.TextbausteinControl_Load);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region [ ControlBaseFirmenDaten: Lokale Methoden ]
		public override void InitViewLists()
		{
			Konstanten konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten;

			ComboBoxErlöskontogruppe.Konstanten = konstanten.Erlöskonto;
			ComboBoxWarengruppe.Konstanten = konstanten.Warengruppen;
			ComboBoxUmsatzsteuergruppe.Konstanten = konstanten.Umsatzsteuerschlüssel;
			ComboBoxMengeneinheit.Konstanten = konstanten.Mengeneinheit;

			ListViewTextbausteine.TextbausteineViewList = ((FirmenStammdaten)_FirmenDaten).Textbausteine;

		}
		public override bool BindToData()
		{
			// A null record returns false without adding any bindings.
			TextbausteineItem item = (TextbausteineItem)_AktuellerTextbaustein;

			if(item == null) return false;

			// Windows Forms throws if the same control property is bound twice, so this may only
			// run after earlier bindings were cleared.
			TxtKennung.DataBindings.Add("Text", item, "Kennung");

			TxtBezeichnung.DataBindings.Add("Text", item, "Bezeichnung");

			TxtValue.DataBindings.Add("Text", item, "Text");

			// The number box binds its numeric Value, not its Text.
			TxtNummer.DataBindings.Add("Value", item, "Nummer");


			// Each combo box binds its selected constant to the matching constant property of the
			// record.
			ComboBoxErlöskontogruppe.DataBindings.Add("SelectedKonstante", item, "Erlöskonto");
			ComboBoxWarengruppe.DataBindings.Add("SelectedKonstante", item, "Warengruppe");
			ComboBoxUmsatzsteuergruppe.DataBindings.Add("SelectedKonstante", item, "Umsatzsteuerschlüssel");
			ComboBoxMengeneinheit.DataBindings.Add("SelectedKonstante", item, "Mengeneinheit");

			return true;
		}
		public override void UpdateView()
		{
			this.SuspendLayout();

			TextbausteineItem item = (TextbausteineItem)_AktuellerTextbaustein;

			// Fields can be edited only for an existing record whose ID is not Guid.Empty.
			Panel.Enabled = (item != null && item.ID != Guid.Empty);

			// For an empty record the combo boxes drop their selection (-1) and the text fields
			// are blanked, so no values from the previous record stay on screen.
			if(_AktuellerTextbaustein.Empty)
				{
				ComboBoxErlöskontogruppe.SelectedIndex = -1;
				ComboBoxWarengruppe.SelectedIndex = -1;
				ComboBoxUmsatzsteuergruppe.SelectedIndex = -1;
				ComboBoxMengeneinheit.SelectedIndex = -1;

				TxtKennung.Text = "";
				TxtNummer.Text = "";
				TxtBezeichnung.Text = "";
				TxtValue.Text = "";
				}

			this.ResumeLayout();
			}
		#endregion

		#region [ Eventhandling ]
		private void NewText_Click(object sender, EventArgs e)
			{
			CancelCurrentEdit();
			ClearDataBindings();

			// Resets the shared record to the company's default values instead of creating a new
			// object.
			_AktuellerTextbaustein.New(((FirmenStammdaten)_FirmenDaten).Standardwerte);

			SetupDataBindings();

			UpdateView();

			TxtKennung.Focus();
			}
		private void CopyText_Click(object sender, EventArgs e)
			{
			// Does nothing for an empty record; after copying, focus goes to Nummer.
			if(_AktuellerTextbaustein.Empty) return;

			CancelCurrentEdit();
			ClearDataBindings();

			_AktuellerTextbaustein.Copy();

			SetupDataBindings();

			UpdateView();

			TxtNummer.Focus();
			}
		private void SaveText_Click(object sender, EventArgs e)
			{
			// Writes pending control values into the record before Update saves it, then reloads
			// the list from company data.
			EndCurrentEdit();

			_AktuellerTextbaustein.Update();

			ListViewTextbausteine.TextbausteineViewList = ((FirmenStammdaten)_FirmenDaten).Textbausteine;
			}
		private void DeleteText_Click(object sender, EventArgs e)
			{
			CancelCurrentEdit();
			ClearDataBindings();

			if(_AktuellerTextbaustein.ID == Guid.Empty) return;

			// Delete is followed by Update, and the list is reloaded from company data afterwards.
			_AktuellerTextbaustein.Delete();
			_AktuellerTextbaustein.Update();

			SetupDataBindings();

			UpdateView();

			ListViewTextbausteine.TextbausteineViewList = ((FirmenStammdaten)_FirmenDaten).Textbausteine;
			}
		private void ListViewTextbausteine_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no selection, the current record and its bindings are left unchanged.
			if(ListViewTextbausteine.SelectedTextbausteinView == null) return;

			CancelCurrentEdit();
			ClearDataBindings();

			// Reloads the shared record by the selected row's ID instead of using the row object.
			_AktuellerTextbaustein.Refresh(ListViewTextbausteine.SelectedTextbausteinView.ID);

			SetupDataBindings();

			UpdateView();
		}
		/// <summary>
		/// Empty, but wired to Load in InitializeComponent, so removing it also needs that
		/// subscription removed.
		/// </summary>
		private void TextbausteinControl_Load(object sender, EventArgs e)
		{

		}
		/// <summary>
		/// Empty handler subscribed to TextChanged in InitializeComponent.
		/// </summary>
		private void TxtBezeichnung_TextChanged(object sender, System.EventArgs e)
		{
		}
		#endregion
	}
}
