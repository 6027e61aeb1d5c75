/*
 * A WinForms editor for one constant, plus a list of all constants. Selecting a row in
 * KonstanteListView loads that constant into the shared _AktuelleKonstante by ID. The text boxes
 * are data-bound to it, and UpdateView decides which fields are editable. The menu actions (new,
 * copy, save, delete) all follow one order: cancel or end the pending edit, drop the bindings,
 * change the item, rebind, then refresh the view. The print actions build a Konstantenliste report
 * from the full constant list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante.Reports;
using Teslab.DoubleTextBox; 
using Teslab.AutoScalePanel; 

namespace DAL.Konstante.Forms
{
	public class KonstanteControl : ControlBaseFirmenDaten, ControlPrint 
	{
		private System.Windows.Forms.Label LabelBezeichnung;
		private System.Windows.Forms.TextBox TextBoxBezeichnung;
		private System.Windows.Forms.TextBox TextBoxKennung;
		private System.Windows.Forms.Label LableKennung;
		private System.Windows.Forms.TextBox TextBoxValue;
		private System.Windows.Forms.Label LabelTableValue;
		private System.Windows.Forms.Label LabelNummer;
		private DoubleTextBox TextBoxNummer;
		private AutoScalePanel Panel;
		private KonstanteListView ListViewConstants;

		private Konstante _AktuelleKonstante = null;

		public KonstanteControl():base(null)
		{
			InitializeComponent();
		}

		public KonstanteControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem ("Neue Konstante", new EventHandler(NewConstant_Click), Shortcut.F2);
			AddMenuItem ("Konstante kopieren", new EventHandler(CopyConstant_Click), Shortcut.AltF2);
			AddMenuItem ("Speichern", new EventHandler(SaveConstant_Click), Shortcut.F6);
			AddMenuItem ("Löschen", new EventHandler(DeleteConstant_Click), Shortcut.F7);
		}

		/// <summary>
		/// The constant is created here, not in the constructor, so that _FirmenDaten is available.
		/// It is registered as _AktuellesDALStateItem before base.OnCreateControl runs, and
		/// UpdateView runs last.
		/// </summary>
		protected override void OnCreateControl()
		{
			// Instanzierung des FirmenDatenitems
			_AktuelleKonstante = new Konstante(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_AktuellesDALStateItem = _AktuelleKonstante;
			base.OnCreateControl ();
			UpdateView ();
		}

		public override void InitViewLists()
		{
			ListViewConstants.KonstantenViewList = ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle; 
		}

		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelBezeichnung = new System.Windows.Forms.Label();
			this.TextBoxBezeichnung = new System.Windows.Forms.TextBox();
			this.TextBoxKennung = new System.Windows.Forms.TextBox();
			this.LableKennung = new System.Windows.Forms.Label();
			this.TextBoxValue = new System.Windows.Forms.TextBox();
			this.LabelTableValue = new System.Windows.Forms.Label();
			this.LabelNummer = new System.Windows.Forms.Label();
			this.TextBoxNummer = new Teslab.DoubleTextBox.DoubleTextBox();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ListViewConstants = new DAL.Konstante.Forms.KonstanteListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelBezeichnung
			// 
			this.LabelBezeichnung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBezeichnung.Location = new System.Drawing.Point(8, 56);
			this.LabelBezeichnung.Name = "LabelBezeichnung";
			this.LabelBezeichnung.Size = new System.Drawing.Size(100, 23);
			this.LabelBezeichnung.TabIndex = 52;
			this.LabelBezeichnung.Text = "Bezeichnung";
			// 
			// TextBoxBezeichnung
			// 
			this.TextBoxBezeichnung.Location = new System.Drawing.Point(120, 56);
			this.TextBoxBezeichnung.MaxLength = 100;
			this.TextBoxBezeichnung.Name = "TextBoxBezeichnung";
			this.TextBoxBezeichnung.Size = new System.Drawing.Size(400, 20);
			this.TextBoxBezeichnung.TabIndex = 3;
			// 
			// TextBoxKennung
			// 
			this.TextBoxKennung.Location = new System.Drawing.Point(120, 8);
			this.TextBoxKennung.MaxLength = 15;
			this.TextBoxKennung.Name = "TextBoxKennung";
			this.TextBoxKennung.Size = new System.Drawing.Size(176, 20);
			this.TextBoxKennung.TabIndex = 1;
			// 
			// LableKennung
			// 
			this.LableKennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LableKennung.Location = new System.Drawing.Point(8, 8);
			this.LableKennung.Name = "LableKennung";
			this.LableKennung.Size = new System.Drawing.Size(100, 23);
			this.LableKennung.TabIndex = 50;
			this.LableKennung.Text = "Kennung";
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Location = new System.Drawing.Point(120, 80);
			this.TextBoxValue.MaxLength = 4000;
			this.TextBoxValue.Multiline = true;
			this.TextBoxValue.Name = "TextBoxValue";
			this.TextBoxValue.Size = new System.Drawing.Size(584, 104);
			this.TextBoxValue.TabIndex = 4;
			// 
			// LabelTableValue
			// 
			this.LabelTableValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelTableValue.Location = new System.Drawing.Point(8, 80);
			this.LabelTableValue.Name = "LabelTableValue";
			this.LabelTableValue.Size = new System.Drawing.Size(100, 23);
			this.LabelTableValue.TabIndex = 51;
			this.LabelTableValue.Text = "Wert";
			// 
			// LabelNummer
			// 
			this.LabelNummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelNummer.Location = new System.Drawing.Point(8, 32);
			this.LabelNummer.Name = "LabelNummer";
			this.LabelNummer.Size = new System.Drawing.Size(100, 23);
			this.LabelNummer.TabIndex = 57;
			this.LabelNummer.Text = "Nummer";
			// 
			// TextBoxNummer
			// 
			this.TextBoxNummer.AllowNegativeNumbers = false;
			this.TextBoxNummer.Decimal = 0;
			this.TextBoxNummer.Location = new System.Drawing.Point(120, 32);
			this.TextBoxNummer.MaxLength = 10;
			this.TextBoxNummer.Name = "TextBoxNummer";
			this.TextBoxNummer.Size = new System.Drawing.Size(176, 20);
			this.TextBoxNummer.TabIndex = 2;
			this.TextBoxNummer.Text = "0";
			this.TextBoxNummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxNummer.Value = 0;
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LableKennung);
			this.Panel.Controls.Add(this.TextBoxValue);
			this.Panel.Controls.Add(this.LabelBezeichnung);
			this.Panel.Controls.Add(this.LabelTableValue);
			this.Panel.Controls.Add(this.TextBoxBezeichnung);
			this.Panel.Controls.Add(this.LabelNummer);
			this.Panel.Controls.Add(this.TextBoxKennung);
			this.Panel.Controls.Add(this.TextBoxNummer);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(720, 197);
			this.Panel.TabIndex = 60;
			// 
			// ListViewConstants
			// 
			this.ListViewConstants.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewConstants.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewConstants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewConstants.FullRowSelect = true;
			this.ListViewConstants.HideSelection = false;
			this.ListViewConstants.KonstantenViewList = null;
			this.ListViewConstants.Location = new System.Drawing.Point(0, 197);
			this.ListViewConstants.Name = "ListViewConstants";
			this.ListViewConstants.SelectedKonstante = null;
			this.ListViewConstants.ShowBezeichnungOnly = false;
			this.ListViewConstants.Size = new System.Drawing.Size(720, 307);
			this.ListViewConstants.TabIndex = 4;
			this.ListViewConstants.UseCompatibleStateImageBehavior = false;
			this.ListViewConstants.View = System.Windows.Forms.View.Details;
			this.ListViewConstants.SelectedIndexChanged += new System.EventHandler(this.KonstanteListView_SelectedKonstanteChange);
			// 
			// KonstanteControl
			// 
			this.Controls.Add(this.ListViewConstants);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Konstanten";
			this.Name = "KonstanteControl";
			this.ProgID = "S112:";
			this.Size = new System.Drawing.Size(720, 504);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// TextBoxNummer binds its Value property, not Text, so the number is exchanged as a
		/// number. If the item converts to null, nothing is bound and false is returned.
		/// </summary>
		public override bool BindToData ()
		{
			KonstantenItem konstanteItem = (KonstantenItem)_AktuelleKonstante;
			if (konstanteItem == null) return false;

			TextBoxKennung.DataBindings.Add ("Text", konstanteItem, "Kennung");
			TextBoxBezeichnung.DataBindings.Add ("Text", konstanteItem, "Bezeichnung");
			TextBoxValue.DataBindings.Add("Text",konstanteItem, "Wert");
			TextBoxNummer.DataBindings.Add("Value",konstanteItem, "Nummer");
			
			return true;
		}

		/// <summary>
		/// The enabled rules work like this: with no item, every field is locked and cleared.
		/// Otherwise Kennung and Nummer are locked only for a Steuerkonstante. For a
		/// Steuerkonstante whose Kennung is in the switch list, such as "ANREDE", Bezeichnung is
		/// locked and Wert stays editable. For any other Kennung, Wert is locked instead.
		/// </summary>
		public override void UpdateView()
		{
			SuspendLayout();
			KonstantenItem konstanteItem = (KonstantenItem)_AktuelleKonstante; 
			TextBoxBezeichnung.Enabled = konstanteItem != null;
			TextBoxNummer.Enabled = konstanteItem != null;

			if(konstanteItem == null)
			{
				TextBoxKennung.Enabled = false;
				TextBoxValue.Enabled = false;
			} 
			else
			{           
				// ILAM mode counts as on when the project switch string contains "ILAM" anywhere.
				// In that mode no constant is treated as a Steuerkonstante, so every field stays
				// editable.
				bool iLAM = (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.FunktionenEinBlenden).IndexOf("ILAM") != -1);
				bool steuerkonstante = konstanteItem.Steuerkonstante;
				if(iLAM) steuerkonstante = false;

				TextBoxKennung.Enabled	= !steuerkonstante; 
				TextBoxNummer.Enabled	= !steuerkonstante; 
				TextBoxBezeichnung.Enabled = true;
				TextBoxValue.Enabled = true;

				// The switch reads the bound text box, so it depends on BindToData having run for
				// the current item.
				switch(TextBoxKennung.Text)
				{
					case "MENGENEINH": case "AKTBESCH": case "AKTSTATUS": case "ANREDE": case "AUFTRAGART":
					case "BESTART": case "BRANCHE": case "KUNDENGRP": case "LAGERBEW": case "LAGERNR":
					case "LEITKZ": case "LIEFBED": case "LIEFGRP": case "PREISCODE": case "VERKGEB": 
					case "VERSART": case "WARENGRP":
						TextBoxBezeichnung.Enabled = !steuerkonstante;
						break;
					default:
						TextBoxValue.Enabled = !steuerkonstante;
						break;
				}
			}  			
			
			if(konstanteItem == null)
			{
				TextBoxKennung.Text = "";
				TextBoxBezeichnung.Text = "";
				TextBoxValue.Text = "";
			} 

			ResumeLayout();
		}
		#region ControlPrint
		/// <summary>
		/// Print and PrintPreview build the same report from Konstanten.Alle, not only from the
		/// constant being edited.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{
			Konstantenliste report = new Konstantenliste(((FirmenStammdaten)_FirmenDaten).Konstanten.Alle);
			report.PrintToPrinter(1);
		}
		public void PrintPreview(object sender, EventArgs e)
		{
			Konstantenliste report = new Konstantenliste(((FirmenStammdaten)_FirmenDaten).Konstanten.Alle);
			MLReportPreview.Show(report);
		}
		#endregion ControlPrint
		 	
		#region eventhandler
		/// <summary>
		/// The pending edit is cancelled and the bindings are dropped before New, so no old input
		/// flows into the new item. Focus goes to Bezeichnung for immediate typing.
		/// </summary>
		private void NewConstant_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit ();
			ClearDataBindings ();

			_AktuelleKonstante.New ();
			SetupDataBindings ();
			UpdateView ();
			TextBoxBezeichnung.Focus();
		}
		private void CopyConstant_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit ();
			ClearDataBindings ();
			_AktuelleKonstante.Copy ();
			SetupDataBindings ();
			UpdateView ();
			TextBoxKennung.Focus();
		}
		/// <summary>
		/// The item is cast before Update so it can be reselected afterwards.
		/// KonstanteListView.SelectedKonstante matches by ID, so the fresh KonstantenItemView finds
		/// the saved row in the reloaded list.
		/// </summary>
		private void SaveConstant_Click(object sender, EventArgs e)
		{
			EndCurrentEdit ();
			if (_AktuelleKonstante.Empty) return;
			KonstantenItem tempItem = (KonstantenItem)_AktuelleKonstante; 
			_AktuelleKonstante.Update();
			ListViewConstants.KonstantenViewList = ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle;
			ListViewConstants.SelectedKonstante = new KonstantenItemView(tempItem);
		}
		/// <summary>
		/// In ILAM mode the code calls Delete(true). Otherwise a Steuerkonstante shows a notice,
		/// and the code calls Delete() without an argument. The list is then reloaded from
		/// Konstanten.Alle.
		/// </summary>
		private void DeleteConstant_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit ();
			ClearDataBindings ();
			if(_AktuelleKonstante.Empty) return;

			bool iLAM = (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.FunktionenEinBlenden).IndexOf("ILAM") != -1);
			if(iLAM)
			{
				_AktuelleKonstante.Delete(true);
			}
			else
			{
				if(((KonstantenItem)_AktuelleKonstante).Steuerkonstante) MessageBox.Show("Steuerkonstanten können nicht gelöscht werden", "Konstante löschen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				_AktuelleKonstante.Delete ();
			}
			SetupDataBindings ();
			UpdateView ();
			ListViewConstants.KonstantenViewList = ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle;
		}

		/// <summary>
		/// A ListView also raises SelectedIndexChanged when the old row is deselected, which leaves
		/// SelectedKonstante null. That event is ignored, so the constant is reloaded only once,
		/// for the new row.
		/// </summary>
		private void KonstanteListView_SelectedKonstanteChange(object sender, EventArgs e)
		{
			if (ListViewConstants.SelectedKonstante == null) return;
			CancelCurrentEdit ();
			ClearDataBindings ();
			_AktuelleKonstante.Refresh(ListViewConstants.SelectedKonstante.ID);
			SetupDataBindings ();
			UpdateView ();
		}
		#endregion
	}

}
