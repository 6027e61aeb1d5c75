/*
 * Edits foreign-language versions of the advertising text, the form texts and the form blocks, one
 * Konfiguration record at a time. The language combo and the text-number combo together pick a
 * record whose key is the language number times 1000 plus a slot code. UpdateKonfiguration loads
 * that record or creates a new one, and TextBoxValue is bound to its Wert. Selecting a list row
 * works in reverse and decodes a stored key back into both combo selections. The NoUpdateEvent
 * flag stops handlers from re-entering one another while the combos are set in code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Stammdaten;

namespace DAL.Konfiguration.Forms {
	public class FremdSprachenFormularTexteControl : DAL.Common.Forms.ControlBaseFirmenDaten {

		#region Designer Fields

		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxSprache; 
		private System.Windows.Forms.Label LabelSprache;
		private System.Windows.Forms.TextBox TextBoxValue;
		private System.Windows.Forms.Label LabelTableValue;
		private System.Windows.Forms.Label LabelTextblock;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private FremdSprachenFormularTexteListView ListViewFremdSprachenTexte;
		private System.Windows.Forms.ComboBox ComboBoxFormularTextNummer;

		#endregion

		/// <summary>
		/// This is the single record being edited; OnCreateControl also hands it to the base class
		/// as _AktuellesDALStateItem.
		/// </summary>
		private Konfiguration _AktuelleKonfiguration = null;
		/// <summary>
		/// This field holds the combo index of the first form block. InitViewLists sets it to 8,
		/// after index 0 and the seven form-text entries.
		/// </summary>
		private int FormularIndex = 0;

		//Zeiger: 
		//0 - Werbetext
		//1 bis 7 - Formulartexte
		//ab FormularIndex - Formularblöcke

		//Auto Update Bypass
		private int NoUpdateEvent = 0;

		public FremdSprachenFormularTexteControl() : base(null)
		{
			InitializeComponent();
		}

		public FremdSprachenFormularTexteControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			// Menüeinträge
			AddMenuItem("Speichern", new System.EventHandler(this.SaveConfig_Click), Shortcut.F6);
			AddMenuItem("Löschen", new System.EventHandler(this.DeleteConfig_Click), Shortcut.F7);
		}

		protected override void OnCreateControl()
		{
			_AktuelleKonfiguration = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			// The record is registered with the base class before base.OnCreateControl runs.
			_AktuellesDALStateItem = _AktuelleKonfiguration;
			base.OnCreateControl();
			UpdateView();
		}


		#region " Vom Windows Form Designer generierter Code "

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.

		private void InitializeComponent()
		{
			this.LabelSprache = new System.Windows.Forms.Label();
			this.TextBoxValue = new System.Windows.Forms.TextBox();
			this.LabelTableValue = new System.Windows.Forms.Label();
			this.LabelTextblock = new System.Windows.Forms.Label();
			this.ComboBoxSprache = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ComboBoxFormularTextNummer = new System.Windows.Forms.ComboBox();
			this.ListViewFremdSprachenTexte = new DAL.Konfiguration.Forms.FremdSprachenFormularTexteListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelSprache
			// 
			this.LabelSprache.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelSprache.Location = new System.Drawing.Point(8, 8);
			this.LabelSprache.Name = "LabelSprache";
			this.LabelSprache.Size = new System.Drawing.Size(100, 23);
			this.LabelSprache.TabIndex = 50;
			this.LabelSprache.Text = "Sprache";
			// 
			// TextBoxValue
			// 
			this.TextBoxValue.Location = new System.Drawing.Point(120, 57);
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
			// LabelTextblock
			// 
			this.LabelTextblock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelTextblock.Location = new System.Drawing.Point(8, 32);
			this.LabelTextblock.Name = "LabelTextblock";
			this.LabelTextblock.Size = new System.Drawing.Size(100, 23);
			this.LabelTextblock.TabIndex = 57;
			this.LabelTextblock.Text = "Textblock";
			// 
			// ComboBoxSprache
			// 
			this.ComboBoxSprache.DefaultValue = null;
			this.ComboBoxSprache.Konstanten = null;
			this.ComboBoxSprache.Location = new System.Drawing.Point(120, 3);
			this.ComboBoxSprache.Name = "ComboBoxSprache";
			this.ComboBoxSprache.SelectedKonstante = null;
			this.ComboBoxSprache.SelectedKonstanteWert = "";
			this.ComboBoxSprache.Size = new System.Drawing.Size(367, 21);
			this.ComboBoxSprache.TabIndex = 1;
			this.ComboBoxSprache.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSprache_SelectedIndexChanged);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.ComboBoxFormularTextNummer);
			this.Panel.Controls.Add(this.LabelSprache);
			this.Panel.Controls.Add(this.TextBoxValue);
			this.Panel.Controls.Add(this.LabelTableValue);
			this.Panel.Controls.Add(this.LabelTextblock);
			this.Panel.Controls.Add(this.ComboBoxSprache);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(720, 169);
			this.Panel.TabIndex = 60;
			// 
			// ComboBoxFormularTextNummer
			// 
			this.ComboBoxFormularTextNummer.FormattingEnabled = true;
			this.ComboBoxFormularTextNummer.Location = new System.Drawing.Point(120, 30);
			this.ComboBoxFormularTextNummer.Name = "ComboBoxFormularTextNummer";
			this.ComboBoxFormularTextNummer.Size = new System.Drawing.Size(367, 21);
			this.ComboBoxFormularTextNummer.TabIndex = 58;
			this.ComboBoxFormularTextNummer.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFormularTextNummer_SelectedIndexChanged);
			// 
			// ListViewFremdSprachenTexte
			// 
			this.ListViewFremdSprachenTexte.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewFremdSprachenTexte.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewFremdSprachenTexte.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewFremdSprachenTexte.FullRowSelect = true;
			this.ListViewFremdSprachenTexte.KonfigurationViewList = null;
			this.ListViewFremdSprachenTexte.Location = new System.Drawing.Point(0, 169);
			this.ListViewFremdSprachenTexte.Name = "ListViewFremdSprachenTexte";
			this.ListViewFremdSprachenTexte.SelectedFormularText = null;
			this.ListViewFremdSprachenTexte.Size = new System.Drawing.Size(720, 335);
			this.ListViewFremdSprachenTexte.TabIndex = 4;
			this.ListViewFremdSprachenTexte.UseCompatibleStateImageBehavior = false;
			this.ListViewFremdSprachenTexte.View = System.Windows.Forms.View.Details;
			this.ListViewFremdSprachenTexte.SelectedIndexChanged += new System.EventHandler(this.KonfigurationListView_SelectedKonfigurationChange);
			// 
			// FremdSprachenFormularTexteControl
			// 
			this.Controls.Add(this.ListViewFremdSprachenTexte);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Fremdsprachen Formulartexte";
			this.Name = "FremdSprachenFormularTexteControl";
			this.ProgID = "S117:";
			this.Size = new System.Drawing.Size(720, 504);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region " Data Binding "

		public override void InitViewLists()
		{
			// The list source is assigned even in design mode; everything after the check needs
			// the company's Konstanten.
			ListViewFremdSprachenTexte.KonfigurationViewList = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.FormularTextItemViews;
			if (DesignMode) 
				return;
			Konstanten cKon = ((FirmenStammdaten)_FirmenDaten).Konstanten;
			ComboBoxSprache.Konstanten = cKon.Sprache;
			ListViewFremdSprachenTexte.Firmendaten = _FirmenDaten;
			//Formulartexte
			int i = 0;
			// Combo index i shows StandardFormularText(i): index 0 unprefixed, and indices 1 to 7
			// prefixed with "Formulartext bei".
			KonfigurationItemView view = new KonfigurationItemView(KonfigurationKennung.___FormularText, "Formulartext", 0);
			ComboBoxFormularTextNummer.Items.Clear();
			string ft = view.StandardFormularText(i);
			ComboBoxFormularTextNummer.Items.Add(ft);
			
			i = 1;
			for (i = 1; i < 8; i++) 
			{
				ft = view.StandardFormularText(i);
				ComboBoxFormularTextNummer.Items.Add("Formulartext bei " + ft);
			}
			// After the loop, i is 8, so form blocks start at combo index 8.
			FormularIndex = i;

			// Form blocks use slot codes from 100 upward until StandardFormularText returns an
			// empty string. For example, if 100 and 101 have names and 102 does not, blocks land
			// at combo indices 8 and 9.
			i = 100;

			// Belege
			do 
			{
				ft = view.StandardFormularText(i);
				if (ft != "")
					ComboBoxFormularTextNummer.Items.Add("Formularblock \"" + ft + "\"");
				i++;
			} while (ft != "");
		}

		public override bool BindToData()
		{
			// The method returns false without binding when there is no record or the record is
			// Empty, which leaves TextBoxValue unbound.
			KonfigurationItem konfigurationItem = _AktuelleKonfiguration;
			if (konfigurationItem == null)
				return false;
			if (_AktuelleKonfiguration.Empty)
				return false;

			TextBoxValue.DataBindings.Add("Text", konfigurationItem, "Wert");
			return true;
		}

		public override void UpdateView()
		{
			SuspendLayout();

			// With no record, both selectors are enabled and the value box is cleared and
			// disabled; otherwise only the value box is enabled.
			KonfigurationItem konfigurationItem = _AktuelleKonfiguration;
			if (konfigurationItem == null) 
			{
				ComboBoxSprache.Enabled = true;
				ComboBoxFormularTextNummer.Enabled = true;
				TextBoxValue.Enabled = false;
				TextBoxValue.Text = "";

			} 
			else 
			{
				TextBoxValue.Enabled = true;
			}
			ResumeLayout();
		}

		private void SaveConfig_Click(object sender, System.EventArgs e) 
		{
			// The pending edit is committed so typed text reaches the record, and an Empty record
			// is not saved.
			EndCurrentEdit();
			if (_AktuelleKonfiguration.Empty)
				return;

			// A view built from the saved record is used after the reload to reselect the same
			// entry in the new list.
			KonfigurationItem oldConfig = (KonfigurationItem) _AktuelleKonfiguration;
			_AktuelleKonfiguration.Update();
			((FirmenStammdaten)_FirmenDaten).RefreshKonfigurationen();
			ListViewFremdSprachenTexte.KonfigurationViewList = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.FormularTextItemViews;
			ListViewFremdSprachenTexte.SelectedFormularText = new KonfigurationItemView(oldConfig);
		}


		private void DeleteConfig_Click(object sender, System.EventArgs e) 
		{
			// Bindings are removed before the delete; the later SetupDataBindings goes through
			// BindToData, which skips binding if the record is now Empty.
			CancelCurrentEdit();
			ClearDataBindings();
			if (_AktuelleKonfiguration.Empty)
				return;
			_AktuelleKonfiguration.Delete();
			SetupDataBindings();
			UpdateView();
			((FirmenStammdaten)_FirmenDaten).RefreshKonfigurationen();
			ListViewFremdSprachenTexte.KonfigurationViewList = ((FirmenStammdaten)_FirmenDaten).Konfigurationen.FormularTextItemViews;
		}
		#endregion

		private void KonfigurationListView_SelectedKonfigurationChange(object sender, System.EventArgs e)
		{
			if (ListViewFremdSprachenTexte.SelectedFormularText == null)
				return;
			if (NoUpdateEvent == 0) 
			{
				// The flag is raised so that setting both combos below does not trigger their
				// handlers; the record is loaded once, after both are set.
				NoUpdateEvent = 1;
				CancelCurrentEdit();
				ClearDataBindings();
				// The stored key is decoded here. For example, 2105 gives language 2 and slot 105,
				// and 105 > 99 maps to combo index 105 − 100 + 8 = 13. The key 1003 gives language
				// 1 and combo index 3.
				int zeiger = ListViewFremdSprachenTexte.SelectedFormularText.Nummer % 1000;
				int sp = ListViewFremdSprachenTexte.SelectedFormularText.Nummer / 1000;
				if (zeiger > 99)
					zeiger = zeiger - 100 + FormularIndex;
				ComboBoxSprache.SelectedKonstanteNummer = sp;
				ComboBoxFormularTextNummer.SelectedIndex = zeiger;
				UpdateKonfiguration();
				SetupDataBindings();
				UpdateView();
				NoUpdateEvent = 0;
			}
		}

		private void ComboBoxSprache_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This handler is skipped while the list handler is setting the combos, so the record
			// is not reloaded halfway through.
			if (NoUpdateEvent == 0) 
			{
				NoUpdateEvent = 1;
				CancelCurrentEdit();
				ClearDataBindings();
				UpdateKonfiguration();
				SetupDataBindings();
				UpdateView();
				NoUpdateEvent = 0;
			}
		}

		private void ComboBoxFormularTextNummer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The same guard applies as for the language combo.
			if (NoUpdateEvent == 0) 
			{
				NoUpdateEvent = 1;
				CancelCurrentEdit();
				ClearDataBindings();
				UpdateKonfiguration();
				SetupDataBindings();
				UpdateView();
				NoUpdateEvent = 0;
			}
		}


		/// <summary>
		/// This method encodes the two combo selections into a key. Index 0 selects the Werbetext
		/// Kennung with slot 0, indices 1 to 7 keep their value, and indices from FormularIndex on
		/// become index − FormularIndex + 100. For example, language 2 with index 9 gives 2 × 1000
		/// + 101 = 2101. With no selection or a negative language number, it returns and the
		/// current record is kept.
		/// </summary>
		private void UpdateKonfiguration()
		{
			int zeiger = ComboBoxFormularTextNummer.SelectedIndex;
			KonfigurationKennung kennung = KonfigurationKennung.___FormularText;
			string FormularName = "Formulartext";
			if (zeiger < 0)
				return;
			if (ComboBoxSprache.SelectedKonstante == null)
				return;
			int sp = ComboBoxSprache.SelectedKonstante.Nummer;
			if (sp < 0)
				return;
			if (zeiger == 0) 
			{
				kennung = KonfigurationKennung.ikWerbetext;
				FormularName = "Werbetext";
			} 
			else 
			{
				if (zeiger >= FormularIndex)
					zeiger = zeiger - FormularIndex + 100;
			}
			zeiger = sp * 1000 + zeiger;
			_AktuelleKonfiguration.Refresh(kennung, zeiger);
			// When nothing is stored under the key, a new record is created from a view carrying
			// the same Kennung, name and key.
			if (_AktuelleKonfiguration.Empty)
				_AktuelleKonfiguration.New(new KonfigurationItemView(kennung, FormularName, zeiger), zeiger);
		}

	}
}
