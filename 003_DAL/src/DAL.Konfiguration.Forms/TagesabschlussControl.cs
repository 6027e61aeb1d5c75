/*
 * Edits three yes/no settings for the daily closing: resetting backlog quantities, deleting text
 * positions and archiving finished orders. Each setting is a Konfiguration object loaded by its
 * KonfigurationKennung, wrapped in a JaNeinKonfigurationItem and bound to a YesNoControl.
 * InitViewLists reloads the three objects and creates any missing ones from the defaults in
 * FirmenDaten. The Speichern menu entry on F6 ends the pending edit, writes all three settings and
 * refreshes the cached settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Teslab.AutoScalePanel;
using Teslab.YesNoControl;

using DAL.Common.Forms;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Konfiguration;

namespace DAL.Konfiguration.Forms
{
	/// <summary>
	/// Änderungen an den Konfigurationen
	/// </summary>
	public class TagesabschlussControl : ControlBaseFirmenDaten
	{
		Teslab.AutoScalePanel.AutoScalePanel Panel;
		System.Windows.Forms.Label LabelResetRückstandsmengen;
		Teslab.YesNoControl.YesNoControl YesNoResetRückstandsmengen;
		System.Windows.Forms.Label LabelDeleteIndividualtexte;
		Teslab.YesNoControl.YesNoControl YesNoDeleteIndividualtexte;
		System.Windows.Forms.Label LabelArchivieren;
		Teslab.YesNoControl.YesNoControl YesNoArchivieren;
		System.Windows.Forms.Label LabelAktionen;

		/// <summary>
		/// Each of these holds one setting row. They are created in OnCreateControl from the
		/// FirmenDaten connection and table names, so they stay null until then.
		/// </summary>
		Konfiguration         _ResetRückstandsmengen                  = null;
		Konfiguration         _DeleteIndividualtexte                  = null;
		Konfiguration         _AufträgeArchivieren                    = null;
		
		public TagesabschlussControl() : base(null)
		{
			InitializeComponent();
		}
		public TagesabschlussControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			// Only this constructor adds the save entry, so the parameterless constructor, which
			// has no FirmenDaten, offers no saving.
			AddMenuItem("Speichern", new System.EventHandler(this.Save_Click), Shortcut.F6);
		}
		protected override void OnCreateControl()
		{
			// InitViewLists and BindToData both dereference these objects, so they are built
			// before the base call and before SetupDataBindings.
			_ResetRückstandsmengen   = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_DeleteIndividualtexte   = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_AufträgeArchivieren     = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);

			base.OnCreateControl();

			SetupDataBindings();
			UpdateView();
		}
		public override void InitViewLists()
		{
			// Pending edits are dropped and the bindings removed before reloading. The controls
			// are then rebound to the freshly loaded objects.
			CancelCurrentEdit();
			ClearDataBindings();

			_ResetRückstandsmengen.Refresh(KonfigurationKennung.ResetRückstandsmengen);
			_DeleteIndividualtexte.Refresh(KonfigurationKennung.DeleteIndividualtexte);
			_AufträgeArchivieren.Refresh  (KonfigurationKennung.AufträgeArchivieren);

			// A setting with no stored row is created from the company default, so each control
			// has a row to bind to and save.
			if(_ResetRückstandsmengen.Empty)
				_ResetRückstandsmengen.New(_FirmenDaten.Konfigurationen.ResetRückstandsmengen, 0);
			if(_DeleteIndividualtexte.Empty)
				_DeleteIndividualtexte.New(_FirmenDaten.Konfigurationen.DeleteIndividualtexte, 0);
			if(_AufträgeArchivieren.Empty)
				_AufträgeArchivieren.New(_FirmenDaten.Konfigurationen.AufträgeArchivieren, 0);

			SetupDataBindings();
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.YesNoResetRückstandsmengen = new Teslab.YesNoControl.YesNoControl();
			this.LabelResetRückstandsmengen = new System.Windows.Forms.Label();
			this.LabelDeleteIndividualtexte = new System.Windows.Forms.Label();
			this.LabelArchivieren = new System.Windows.Forms.Label();
			this.LabelAktionen = new System.Windows.Forms.Label();
			this.YesNoDeleteIndividualtexte = new Teslab.YesNoControl.YesNoControl();
			this.YesNoArchivieren = new Teslab.YesNoControl.YesNoControl();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.YesNoResetRückstandsmengen,
																				this.LabelResetRückstandsmengen,
																				this.LabelDeleteIndividualtexte,
																				this.LabelArchivieren,
																				this.LabelAktionen,
																				this.YesNoDeleteIndividualtexte,
																				this.YesNoArchivieren});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(376, 184);
			this.Panel.TabIndex = 60;
			// 
			// YesNoResetRückstandsmengen
			// 
			this.YesNoResetRückstandsmengen.Auswahl1 = "&Ja";
			this.YesNoResetRückstandsmengen.Auswahl2 = "&Nein";
			this.YesNoResetRückstandsmengen.Location = new System.Drawing.Point(216, 64);
			this.YesNoResetRückstandsmengen.Name = "YesNoResetRückstandsmengen";
			this.YesNoResetRückstandsmengen.Size = new System.Drawing.Size(160, 24);
			this.YesNoResetRückstandsmengen.TabIndex = 1;
			this.YesNoResetRückstandsmengen.Value = true;
			// 
			// LabelResetRückstandsmengen
			// 
			this.LabelResetRückstandsmengen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelResetRückstandsmengen.Location = new System.Drawing.Point(8, 64);
			this.LabelResetRückstandsmengen.Name = "LabelResetRückstandsmengen";
			this.LabelResetRückstandsmengen.Size = new System.Drawing.Size(184, 40);
			this.LabelResetRückstandsmengen.TabIndex = 102;
			this.LabelResetRückstandsmengen.Text = "Rückstandsmengen auf 0 zurücksetzen";
			// 
			// LabelDeleteIndividualtexte
			// 
			this.LabelDeleteIndividualtexte.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelDeleteIndividualtexte.Location = new System.Drawing.Point(8, 112);
			this.LabelDeleteIndividualtexte.Name = "LabelDeleteIndividualtexte";
			this.LabelDeleteIndividualtexte.Size = new System.Drawing.Size(184, 24);
			this.LabelDeleteIndividualtexte.TabIndex = 102;
			this.LabelDeleteIndividualtexte.Text = "Textpositionen löschen";
			// 
			// LabelArchivieren
			// 
			this.LabelArchivieren.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArchivieren.Location = new System.Drawing.Point(8, 144);
			this.LabelArchivieren.Name = "LabelArchivieren";
			this.LabelArchivieren.Size = new System.Drawing.Size(184, 40);
			this.LabelArchivieren.TabIndex = 102;
			this.LabelArchivieren.Text = "Erledigte Aufträge automatisch archivieren";
			// 
			// LabelAktionen
			// 
			this.LabelAktionen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelAktionen.Location = new System.Drawing.Point(8, 16);
			this.LabelAktionen.Name = "LabelAktionen";
			this.LabelAktionen.Size = new System.Drawing.Size(368, 24);
			this.LabelAktionen.TabIndex = 102;
			this.LabelAktionen.Text = "Aktionen beim Tagesabschluss";
			// 
			// YesNoDeleteIndividualtexte
			// 
			this.YesNoDeleteIndividualtexte.Auswahl1 = "&Ja";
			this.YesNoDeleteIndividualtexte.Auswahl2 = "&Nein";
			this.YesNoDeleteIndividualtexte.Location = new System.Drawing.Point(216, 112);
			this.YesNoDeleteIndividualtexte.Name = "YesNoDeleteIndividualtexte";
			this.YesNoDeleteIndividualtexte.Size = new System.Drawing.Size(160, 24);
			this.YesNoDeleteIndividualtexte.TabIndex = 2;
			this.YesNoDeleteIndividualtexte.Value = true;
			// 
			// YesNoArchivieren
			// 
			this.YesNoArchivieren.Auswahl1 = "&Ja";
			this.YesNoArchivieren.Auswahl2 = "&Nein";
			this.YesNoArchivieren.Location = new System.Drawing.Point(216, 152);
			this.YesNoArchivieren.Name = "YesNoArchivieren";
			this.YesNoArchivieren.Size = new System.Drawing.Size(160, 24);
			this.YesNoArchivieren.TabIndex = 2;
			this.YesNoArchivieren.Value = true;
			// 
			// TagesabschlussControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.Panel});
			this.HeaderText = "Konfiguration - Tagesabschluss";
			this.Name = "TagesabschlussControl";
			this.ProgID = "S118:";
			this.Size = new System.Drawing.Size(376, 184);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override bool BindToData()
		{
			JaNeinKonfigurationItem jaNeinResetRückstandsmengen = new JaNeinKonfigurationItem(_ResetRückstandsmengen);
			JaNeinKonfigurationItem jaNeinDeleteIndividualtexte = new JaNeinKonfigurationItem(_DeleteIndividualtexte);
			JaNeinKonfigurationItem jaNeinArchivieren           = new JaNeinKonfigurationItem(_AufträgeArchivieren);

			YesNoResetRückstandsmengen.DataBindings.Add(new Binding("Value", jaNeinResetRückstandsmengen, "Value"));
			YesNoDeleteIndividualtexte.DataBindings.Add(new Binding("Value", jaNeinDeleteIndividualtexte, "Value"));
			YesNoArchivieren          .DataBindings.Add(new Binding("Value", jaNeinArchivieren          , "Value"));

			return true;
		}
		public override void UpdateView()
		{
		}
		private void Save_Click(object sender, System.EventArgs e)
		{
			// This pushes the controls' current values into the bound wrappers first. Without it,
			// the last change would not reach Update.
			EndCurrentEdit();
			_ResetRückstandsmengen.Update();
			_DeleteIndividualtexte.Update();
			_AufträgeArchivieren  .Update();

			// Reloads the settings cached in FirmenDaten so they match what was just saved.
			_FirmenDaten.RefreshKonfigurationen();
		}
	}
}
