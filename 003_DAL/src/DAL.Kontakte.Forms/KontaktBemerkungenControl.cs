/*
 * Shows and edits the remarks of the current contact: a checkbox for the important-remark flag and
 * a multiline text box, both bound to that contact. BindToData takes the contact from the
 * KontakteControl given to the second constructor.
 */
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Summary description for KontaktBemerkungenControl.
	/// </summary>
	public class KontaktBemerkungenControl : DAL.Common.Forms.ControlBase
	{
		private System.Windows.Forms.TextBox TextBoxBemerkungen;
		private System.Windows.Forms.CheckBox CheckBoxWichtigeBemerkung;
		private System.Windows.Forms.Panel HeaderPanel;

		private	KontakteControl _KontakteControl	=	null;

		public KontaktBemerkungenControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public KontaktBemerkungenControl(KontakteControl _KontakteControl)
		{
			this._KontakteControl	= _KontakteControl;

			MergeMenu (_KontakteControl);

			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public override bool BindToData ()
		{
			KontakteItem sr	= (KontakteItem)_KontakteControl._AktuellerKontakt;

			// With no current contact, nothing is bound and false is returned.
			if (sr == null) return false;

			// The bindings point straight at the contact object, so edits in the controls are
			// written into that contact.
			CheckBoxWichtigeBemerkung.DataBindings.Add ("Checked"	, sr, "WichtigeBemerkung");
			TextBoxBemerkungen		.DataBindings.Add ("Text"		, sr, "Bemerkung");

			return true;
		}

		private void InitializeComponent()
		{
			this.TextBoxBemerkungen = new System.Windows.Forms.TextBox();
			this.CheckBoxWichtigeBemerkung = new System.Windows.Forms.CheckBox();
			this.HeaderPanel = new System.Windows.Forms.Panel();
			this.HeaderPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxBemerkungen
			// 
			this.TextBoxBemerkungen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextBoxBemerkungen.Location = new System.Drawing.Point(0, 40);
			this.TextBoxBemerkungen.MaxLength = 16000;
			this.TextBoxBemerkungen.Multiline = true;
			this.TextBoxBemerkungen.Name = "TextBoxBemerkungen";
			this.TextBoxBemerkungen.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.TextBoxBemerkungen.Size = new System.Drawing.Size(840, 296);
			this.TextBoxBemerkungen.TabIndex = 0;
			// 
			// CheckBoxWichtigeBemerkung
			// 
			this.CheckBoxWichtigeBemerkung.Location = new System.Drawing.Point(8, 8);
			this.CheckBoxWichtigeBemerkung.Name = "CheckBoxWichtigeBemerkung";
			this.CheckBoxWichtigeBemerkung.Size = new System.Drawing.Size(576, 24);
			this.CheckBoxWichtigeBemerkung.TabIndex = 1;
			this.CheckBoxWichtigeBemerkung.Text = "Hinweis in der Auftragsbearbeitung";
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.CheckBoxWichtigeBemerkung);
			this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.HeaderPanel.Name = "HeaderPanel";
			this.HeaderPanel.Size = new System.Drawing.Size(840, 40);
			this.HeaderPanel.TabIndex = 2;
			// 
			// KontaktBemerkungenControl
			// 
			this.Controls.Add(this.TextBoxBemerkungen);
			this.Controls.Add(this.HeaderPanel);
			this.Name = "KontaktBemerkungenControl";
			this.Size = new System.Drawing.Size(840, 336);
			this.HeaderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
