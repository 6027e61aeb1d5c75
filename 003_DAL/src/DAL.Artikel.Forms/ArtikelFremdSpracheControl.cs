/*
 * Edits the foreign-language entries of the article held by the owning ArtikelControl: a list view
 * at the bottom shows the entries, and a panel above edits one entry chosen by language. Picking a
 * row copies its language into the language combo. The combo's change handler looks up that
 * language's entry on the current article, rebinds the three text boxes to it and refreshes which
 * controls are enabled. _AktuelleFremdSprache is the shared state: null means no entry is being
 * edited. Saving adds a detached entry to the article's list before updating the article; deleting
 * removes the entry and then either selects the first row or blanks the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Konstante.Forms;
using DAL.Stammdaten;


namespace DAL.Artikel.Forms
{
	public class ArtikelFremdSpracheControl : DAL.Common.Forms.ControlBase
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxSprache;
		private System.Windows.Forms.Label LabelFremdSprache;
		private System.Windows.Forms.Label LblBezeichnung;
		private FremdSpracheView FremdSpracheView;
		private System.Windows.Forms.TextBox TxtBezeichnung;
		private System.Windows.Forms.Label LabelVerrechnungsmengeeinheit;
		private System.Windows.Forms.Label LabelVerpackungsmengeeinheit;
		private System.Windows.Forms.TextBox TextBoxVerrechnungsmengeeinheit;
		private System.Windows.Forms.TextBox TextBoxVerpackungsmengeeinheit;

		/// <summary>
		/// Owner that supplies the current article and the company data; the parameterless
		/// constructor leaves it null, which makes BindToData and UpdateView do nothing.
		/// </summary>
		ArtikelControl _ArtikelControl = null;
		/// <summary>
		/// Entry whose fields are bound to the text boxes, or null when none is chosen.
		/// </summary>
		FremdSpracheItem _AktuelleFremdSprache = null;

		public ArtikelFremdSpracheControl()
		{
			InitializeComponent();
		}
		public ArtikelFremdSpracheControl(ArtikelControl _ArtikelControl)
		{
			this._ArtikelControl = _ArtikelControl;
			InitializeComponent();
			MergeMenu(_ArtikelControl);

			AddMenuItem(new MenuItem("Neuer Fremdsprachenneintrag", new EventHandler(NewFremdSprache_Click), System.Windows.Forms.Shortcut.F2));
			AddMenuItem(new MenuItem("Speichern", new EventHandler(SaveArtikel_Click), System.Windows.Forms.Shortcut.F6));
			AddMenuItem(new MenuItem("Fremdspracheneintrag entfernen",	new EventHandler(DeleteFremdSprache_Click), System.Windows.Forms.Shortcut.F7));
		}
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelVerrechnungsmengeeinheit = new System.Windows.Forms.Label();
			this.LabelVerpackungsmengeeinheit = new System.Windows.Forms.Label();
			this.TextBoxVerrechnungsmengeeinheit = new System.Windows.Forms.TextBox();
			this.TextBoxVerpackungsmengeeinheit = new System.Windows.Forms.TextBox();
			this.ComboBoxSprache = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelFremdSprache = new System.Windows.Forms.Label();
			this.LblBezeichnung = new System.Windows.Forms.Label();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.FremdSpracheView = new FremdSpracheView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelVerrechnungsmengeeinheit);
			this.Panel.Controls.Add(this.LabelVerpackungsmengeeinheit);
			this.Panel.Controls.Add(this.TextBoxVerrechnungsmengeeinheit);
			this.Panel.Controls.Add(this.TextBoxVerpackungsmengeeinheit);
			this.Panel.Controls.Add(this.ComboBoxSprache);
			this.Panel.Controls.Add(this.LabelFremdSprache);
			this.Panel.Controls.Add(this.LblBezeichnung);
			this.Panel.Controls.Add(this.TxtBezeichnung);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(602, 165);
			this.Panel.TabIndex = 0;
			// 
			// LabelVerrechnungsmengeeinheit
			// 
			this.LabelVerrechnungsmengeeinheit.Location = new System.Drawing.Point(10, 138);
			this.LabelVerrechnungsmengeeinheit.Name = "LabelVerrechnungsmengeeinheit";
			this.LabelVerrechnungsmengeeinheit.Size = new System.Drawing.Size(157, 20);
			this.LabelVerrechnungsmengeeinheit.TabIndex = 63;
			this.LabelVerrechnungsmengeeinheit.Text = "Verrechnungsmengeeinheit";
			this.LabelVerrechnungsmengeeinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelVerpackungsmengeeinheit
			// 
			this.LabelVerpackungsmengeeinheit.Location = new System.Drawing.Point(10, 113);
			this.LabelVerpackungsmengeeinheit.Name = "LabelVerpackungsmengeeinheit";
			this.LabelVerpackungsmengeeinheit.Size = new System.Drawing.Size(157, 20);
			this.LabelVerpackungsmengeeinheit.TabIndex = 62;
			this.LabelVerpackungsmengeeinheit.Text = "Verpackungsmengeeinheit";
			this.LabelVerpackungsmengeeinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxVerrechnungsmengeeinheit
			// 
			this.TextBoxVerrechnungsmengeeinheit.Location = new System.Drawing.Point(176, 138);
			this.TextBoxVerrechnungsmengeeinheit.MaxLength = 4;
			this.TextBoxVerrechnungsmengeeinheit.Name = "TextBoxVerrechnungsmengeeinheit";
			this.TextBoxVerrechnungsmengeeinheit.Size = new System.Drawing.Size(135, 20);
			this.TextBoxVerrechnungsmengeeinheit.TabIndex = 4;
			// 
			// TextBoxVerpackungsmengeeinheit
			// 
			this.TextBoxVerpackungsmengeeinheit.Location = new System.Drawing.Point(176, 113);
			this.TextBoxVerpackungsmengeeinheit.MaxLength = 4;
			this.TextBoxVerpackungsmengeeinheit.Name = "TextBoxVerpackungsmengeeinheit";
			this.TextBoxVerpackungsmengeeinheit.Size = new System.Drawing.Size(135, 20);
			this.TextBoxVerpackungsmengeeinheit.TabIndex = 3;
			// 
			// ComboBoxSprache
			// 
			this.ComboBoxSprache.DefaultValue = null;
			this.ComboBoxSprache.Konstanten = null;
			this.ComboBoxSprache.Location = new System.Drawing.Point(176, 0);
			this.ComboBoxSprache.Name = "ComboBoxSprache";
			this.ComboBoxSprache.SelectedKonstante = null;
			this.ComboBoxSprache.SelectedKonstanteWert = "";
			this.ComboBoxSprache.Size = new System.Drawing.Size(135, 21);
			this.ComboBoxSprache.TabIndex = 1;
			this.ComboBoxSprache.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSprache_SelectedIndexChanged);
			// 
			// LabelFremdSprache
			// 
			this.LabelFremdSprache.Location = new System.Drawing.Point(10, 0);
			this.LabelFremdSprache.Name = "LabelFremdSprache";
			this.LabelFremdSprache.Size = new System.Drawing.Size(144, 20);
			this.LabelFremdSprache.TabIndex = 26;
			this.LabelFremdSprache.Text = "Sprache";
			this.LabelFremdSprache.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LblBezeichnung
			// 
			this.LblBezeichnung.Location = new System.Drawing.Point(10, 27);
			this.LblBezeichnung.Name = "LblBezeichnung";
			this.LblBezeichnung.Size = new System.Drawing.Size(116, 20);
			this.LblBezeichnung.TabIndex = 25;
			this.LblBezeichnung.Text = "Bezeichnung";
			this.LblBezeichnung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Location = new System.Drawing.Point(176, 27);
			this.TxtBezeichnung.MaxLength = 1000;
			this.TxtBezeichnung.Multiline = true;
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			this.TxtBezeichnung.Size = new System.Drawing.Size(416, 80);
			this.TxtBezeichnung.TabIndex = 2;
			// 
			// FremdSpracheView
			// 
			this.FremdSpracheView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.FremdSpracheView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FremdSpracheView.FremdSpracheList = null;
			this.FremdSpracheView.ImageList = null;
			this.FremdSpracheView.ItemCount = 0;
			this.FremdSpracheView.Location = new System.Drawing.Point(0, 165);
			this.FremdSpracheView.Name = "FremdSpracheView";
			this.FremdSpracheView.SelectedFremdsprache = null;
			this.FremdSpracheView.SelectedItem = -1;
			this.FremdSpracheView.Size = new System.Drawing.Size(602, 171);
			this.FremdSpracheView.TabIndex = 2;
			this.FremdSpracheView.Text = "FremdSpracheView1";
			this.FremdSpracheView.SelectedIndexChanged += new System.EventHandler(this.FremdSpracheListView_SelectedIndexChanged);
			// 
			// ArtikelFremdSpracheControl
			// 
			this.Controls.Add(this.FremdSpracheView);
			this.Controls.Add(this.Panel);
			this.Name = "ArtikelFremdSpracheControl";
			this.Size = new System.Drawing.Size(602, 336);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Passing false keeps the entry being edited, so the panel stays on it after a save.
		/// </summary>
		public void UpdateFremdSprachenViewList(bool Clear_AktuelleFremdSprache)
		{
			if(Clear_AktuelleFremdSprache)
				_AktuelleFremdSprache = null;

			// Reassigning the list makes the view recompute its item count.
			FremdSpracheView.FremdSpracheList = _ArtikelControl._AktuellerArtikel.FremdSprachen;
		}
		public override void InitViewLists()
		{
			if(DesignMode)
				return;

			// The cast assumes the owner's company data is FirmenStammdaten; the language
			// constants fill the combo.
			Konstanten Konst = ((FirmenStammdaten)_ArtikelControl._FirmenDaten).Konstanten;
			ComboBoxSprache.Konstanten = Konst.Sprache;
		}
		public override bool BindToData()
		{
			if(_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty)
				return false;
			// With no entry chosen there is nothing to bind, so the text boxes stay unbound.
			if(_AktuelleFremdSprache == null)
				return false;
			
			TxtBezeichnung.DataBindings.Add("Text",						_AktuelleFremdSprache, "Bezeichnung");
			TextBoxVerpackungsmengeeinheit.DataBindings.Add("Text",		_AktuelleFremdSprache, "VerpackungsmengeEinheit");
			TextBoxVerrechnungsmengeeinheit.DataBindings.Add("Text",	_AktuelleFremdSprache, "VerrechnungsmengeEinheit");

			return true;
		}
		public override void UpdateView()
		{
			if(_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty)
				return;

			this.SuspendLayout();

			if(_AktuelleFremdSprache == null)
			{
				ComboBoxSprache.SelectedIndex = -1;
				TxtBezeichnung.Text = "";
				TextBoxVerpackungsmengeeinheit.Text = "";
				TextBoxVerrechnungsmengeeinheit.Text = "";
			}

			// The language can only be chosen while no entry is open, and the fields can only be
			// edited while one is.
			ComboBoxSprache.Enabled					= _AktuelleFremdSprache == null;
			TxtBezeichnung.Enabled					= _AktuelleFremdSprache != null;
			TextBoxVerpackungsmengeeinheit.Enabled	= _AktuelleFremdSprache != null;
			TextBoxVerrechnungsmengeeinheit.Enabled	= _AktuelleFremdSprache != null;

			this.ResumeLayout();
		}



		// Event handlers
		// --------------
		private void SaveArtikel_Click(object sender, System.EventArgs e)
		{
			EndCurrentEdit();

			// A detached entry is one not yet in the article's list, so this adds a newly created
			// entry exactly once before the article is updated.
			if(_AktuelleFremdSprache != null && _AktuelleFremdSprache.Detached)
				_ArtikelControl._AktuellerArtikel.FremdSprachen.Add(_AktuelleFremdSprache);

			_ArtikelControl._AktuellerArtikel.Update();

			UpdateFremdSprachenViewList(false);
		}
		private void NewFremdSprache_Click(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// Null makes BindToData bind nothing and makes UpdateView blank the fields and
			// re-enable the combo.
			_AktuelleFremdSprache = null;
			base.SetupDataBindings();
			UpdateView();
		}
		private void DeleteFremdSprache_Click(object sender, System.EventArgs e)
		{
			if(_AktuelleFremdSprache == null)
				return;

			CancelCurrentEdit();
			ClearDataBindings();

			_ArtikelControl._AktuellerArtikel.FremdSprachen.Delete(_AktuelleFremdSprache);
			UpdateFremdSprachenViewList(true);

			// After a delete, the first remaining row is selected, or the panel is reset when the
			// list is empty.
			if(FremdSpracheView.FremdSpracheList.Count > 0)
				FremdSpracheView.SelectedItem = 0;
			else
			{
				_AktuelleFremdSprache = null;
				UpdateView();
			}
		}
		private void FremdSpracheListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FremdSpracheItem Item = FremdSpracheView.SelectedFremdsprache;
			if(Item == null)
				return;

			// Only the combo selection changes here; the entry itself is not loaded in this
			// handler.
			ComboBoxSprache.SelectedKonstante = Item.Sprache;
		}
		private void ComboBoxSprache_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			if(_ArtikelControl == null)
				return;
			// A constant numbered 0 leaves after the old bindings are cleared, without changing
			// _AktuelleFremdSprache.
			if(ComboBoxSprache.SelectedKonstante != null)
				if(ComboBoxSprache.SelectedKonstante.Nummer == 0)
					return;

			// The article supplies the entry for this language, which may be a new detached one
			// that SaveArtikel_Click later adds.
			_AktuelleFremdSprache = _ArtikelControl._AktuellerArtikel.FremdSprache(ComboBoxSprache.SelectedKonstante);

			base.SetupDataBindings();
			UpdateView();
		}
	}
}
