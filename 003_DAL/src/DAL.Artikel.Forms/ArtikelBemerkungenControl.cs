/*
 * Shows and edits the remarks of the article held by an ArtikelControl, using a checkbox for the
 * important-remark flag and a multiline text box. BindToData binds both to the current article.
 * UpdateView then enables the panel, or disables it and blanks the text, depending on the
 * article's database article number.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;



namespace DAL.Artikel.Forms
{
	public class ArtikelBemerkungenControl : ControlBaseFirmenDaten
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.TextBox TextBoxBemerkungen;
		private System.Windows.Forms.CheckBox CheckBoxWichtigeBemerkung;

        private ArtikelControl _ArtikelControl = null;


		public ArtikelBemerkungenControl() : base(null)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the owning article control, whose current article BindToData and UpdateView both
		/// read, and merges its menu before the designer builds the child controls.
		/// </summary>
		public ArtikelBemerkungenControl(ArtikelControl _ArtikelControl)
		{
			this._ArtikelControl = _ArtikelControl;
			base.MergeMenu(this._ArtikelControl);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxBemerkungen = new System.Windows.Forms.TextBox();
			this.CheckBoxWichtigeBemerkung = new System.Windows.Forms.CheckBox();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.CheckBoxWichtigeBemerkung);
			this.Panel.Controls.Add(this.TextBoxBemerkungen);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(680, 208);
			this.Panel.TabIndex = 0;
			// 
			// TextBoxBemerkungen
			// 
			this.TextBoxBemerkungen.Location = new System.Drawing.Point(16, 33);
			this.TextBoxBemerkungen.Multiline = true;
			this.TextBoxBemerkungen.Name = "TextBoxBemerkungen";
			this.TextBoxBemerkungen.Size = new System.Drawing.Size(656, 167);
			this.TextBoxBemerkungen.TabIndex = 1;
			// 
			// CheckBoxWichtigeBemerkung
			// 
			this.CheckBoxWichtigeBemerkung.Location = new System.Drawing.Point(16, 3);
			this.CheckBoxWichtigeBemerkung.Name = "CheckBoxWichtigeBemerkung";
			this.CheckBoxWichtigeBemerkung.Size = new System.Drawing.Size(576, 24);
			this.CheckBoxWichtigeBemerkung.TabIndex = 2;
			this.CheckBoxWichtigeBemerkung.Text = "Hinweis in der Auftragsbearbeitung";
			// 
			// ArtikelBemerkungenControl
			// 
			this.Controls.Add(this.Panel);
			this.Name = "ArtikelBemerkungenControl";
			this.Size = new System.Drawing.Size(680, 208);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        public override bool BindToData()
        {
            // Reports false and adds no bindings when there is no owning control or its current
            // article is empty.
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return false;

            ArtikelItem artikel = (ArtikelItem)_ArtikelControl._AktuellerArtikel;

            // Bindings use the default update mode, so edits in the checkbox and text box are
            // written back into the article's WichtigeBemerkung and Bemerkung properties.
            CheckBoxWichtigeBemerkung.DataBindings.Add("Checked", artikel, "WichtigeBemerkung");
            TextBoxBemerkungen.DataBindings.Add("Text", artikel, "Bemerkung");

            return true;
        }

        public override void UpdateView()
        {
            if (_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return;

            this.SuspendLayout();

            ArtikelItem artikel = (ArtikelItem)_ArtikelControl._AktuellerArtikel;
		
			// An article whose ArtikelnummerDB is "" gets a disabled panel and a cleared text box;
			// an article with any other number can be edited.
			Panel.Enabled = !(artikel == null || artikel.ArtikelnummerDB == "");

            if (artikel == null || artikel.ArtikelnummerDB == "") TextBoxBemerkungen.Text = "";

            this.ResumeLayout();
        }
	}
}
