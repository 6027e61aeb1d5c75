/*
 * Edits the activities of the contact currently held by a KontakteControl. An upper panel of input
 * fields is data-bound to one activity, and a list view below shows all of that contact's
 * activities. Selecting a list row, creating, saving and deleting follow the same order: pending
 * edits are cancelled or ended, bindings are cleared, _AktuelleAktivität is replaced, then
 * bindings are set up again and the view is refreshed. Moving to the previous or next activity is
 * only passed on as events to subscribers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Teslab.AutoScalePanel;
using Teslab.DateTimeKWPicker;
using System.Drawing;
using System.Windows.Forms;

using DAL.Aktivitäten;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Stammdaten;

using DAL.Common.Forms;
using DAL.Konstante.Forms;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Summary description for KontaktAktivitätenControl.
	/// </summary>
	public class KontaktAktivitätenControl : ControlBase
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelVerantwortlicher;
		private TextBoxKontakt TextBoxErfasserZuname;
		private Teslab.DateTimeKWPicker.DateTimeKWPicker DateTimePickerTermin;
		private System.Windows.Forms.Label LabelTermin;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxStatus;
		private System.Windows.Forms.DateTimePicker DateTimePickerDatum;
		private System.Windows.Forms.Label LabelBemerkung;
		private System.Windows.Forms.Label LabeBeschreibung;
		private System.Windows.Forms.Label LabelDatum;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBeschreibung;
		private System.Windows.Forms.Label LabelErfasser;
		private TextBoxKontakt TextBoxVerantwortlicherZuname;
		private System.Windows.Forms.Label LabelStatus;
		private System.Windows.Forms.TextBox TextBoxBemerkung;
		public AktivitätDetailListView ListViewActivities;

		private KontakteControl _KontakteControl=null;
		/// <summary>
		/// Activity the input fields are bound to; null means none is selected, which makes
		/// UpdateView disable the panel.
		/// </summary>
		public AktivitätenItem _AktuelleAktivität=null;

		/// <summary>
		/// Raised by the F4 and F3 menu items; this control does not change the current activity
		/// itself for them.
		/// </summary>
		public event EventHandler ForwardActivity;
		public event EventHandler BackwardActivity;


		/// <summary>
		/// Leaves _KontakteControl null, so InitViewLists returns early and no menu items are
		/// registered.
		/// </summary>
		public KontaktAktivitätenControl()
		{
			InitializeComponent();
		}

		public KontaktAktivitätenControl(KontakteControl _KontakteControl)
		{
			this._KontakteControl = _KontakteControl;

			// Menu items are registered before InitializeComponent; each handler works on
			// _KontakteControl._AktuellerKontakt.
			AddMenuItem ("Neue Aktivität", new EventHandler(this.NewActivity_Click), Shortcut.F2);
			AddMenuItem ("Vorherige Aktivität", new EventHandler(this.BackwardActivity_Click), Shortcut.F3);
			AddMenuItem ("Nächste Aktivität", new EventHandler(this.ForwardActivity_Click), Shortcut.F4);
			AddMenuItem ("Speichern", new EventHandler(this.SaveActivity_Click), Shortcut.F6);
			AddMenuItem ("Aktivität löschen", new EventHandler(this.DeleteActivities_Click), Shortcut.F7);

			InitializeComponent();
		}

		protected override void OnCreateControl() 
		{
			base.OnCreateControl ();
            if (DesignMode)
                return;
            ListViewActivities.Height = Height;
		}

		public override void InitViewLists()
		{
            if (DesignMode)
                return;

            if (_KontakteControl == null)
                return;

			FirmenDaten fd = _KontakteControl._FirmenDaten;
			
			KontakteViewList mitarbeiter = ((FirmenStammdaten)fd).MitarbeiterViewList;

			// The responsible person is chosen from all contacts, while the recorder is limited to
			// the employee list.
			TextBoxVerantwortlicherZuname.KontakteViewList = ((FirmenStammdaten)fd).KontakteViewList;
			TextBoxErfasserZuname.KontakteViewList = mitarbeiter;

			Konstanten konstanten = ((FirmenStammdaten)fd).Konstanten;

			ComboBoxStatus.Konstanten       = konstanten.AktivitätStatus;
			ComboBoxBeschreibung.Konstanten = konstanten.AktivitätBeschreibung;

		}

		public void UpdateListViewActivities()
		{
			ListViewActivities.AktivitätenList = _KontakteControl._AktuellerKontakt.Aktivitäten;
		}

		#region Designer-generated code
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxErfasserZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.DateTimePickerTermin = new Teslab.DateTimeKWPicker.DateTimeKWPicker();
			this.ComboBoxStatus = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.DateTimePickerDatum = new System.Windows.Forms.DateTimePicker();
			this.LabelBemerkung = new System.Windows.Forms.Label();
			this.ComboBoxBeschreibung = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxVerantwortlicherZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBemerkung = new System.Windows.Forms.TextBox();
			this.LabelVerantwortlicher = new System.Windows.Forms.Label();
			this.LabelTermin = new System.Windows.Forms.Label();
			this.LabeBeschreibung = new System.Windows.Forms.Label();
			this.LabelDatum = new System.Windows.Forms.Label();
			this.LabelErfasser = new System.Windows.Forms.Label();
			this.LabelStatus = new System.Windows.Forms.Label();
			this.ListViewActivities = new AktivitätDetailListView();

			this.Panel.SuspendLayout();
			this.SuspendLayout();

			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxErfasserZuname);
			this.Panel.Controls.Add(this.DateTimePickerTermin);
			this.Panel.Controls.Add(this.ComboBoxStatus);
			this.Panel.Controls.Add(this.DateTimePickerDatum);
			this.Panel.Controls.Add(this.LabelBemerkung);
			this.Panel.Controls.Add(this.ComboBoxBeschreibung);
			this.Panel.Controls.Add(this.TextBoxVerantwortlicherZuname);
			this.Panel.Controls.Add(this.TextBoxBemerkung);
			this.Panel.Controls.Add(this.LabelVerantwortlicher);
			this.Panel.Controls.Add(this.LabelTermin);
			this.Panel.Controls.Add(this.LabeBeschreibung);
			this.Panel.Controls.Add(this.LabelDatum);
			this.Panel.Controls.Add(this.LabelErfasser);
			this.Panel.Controls.Add(this.LabelStatus);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(936, 184);
			this.Panel.TabIndex = 104;
			// 
			// TextBoxErfasserZuname
			// 
			this.TextBoxErfasserZuname.DefaultValue = null;
			this.TextBoxErfasserZuname.KontaktView = null;
			this.TextBoxErfasserZuname.Location = new System.Drawing.Point(128, 32);
			this.TextBoxErfasserZuname.MaxLength = 35;
			this.TextBoxErfasserZuname.Name = "TextBoxErfasserZuname";
			this.TextBoxErfasserZuname.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Zuname;
			this.TextBoxErfasserZuname.Size = new System.Drawing.Size(288, 20);
			this.TextBoxErfasserZuname.TabIndex = 62;
			this.TextBoxErfasserZuname.Text = "";
			// 
			// DateTimePickerTermin
			// 
			this.DateTimePickerTermin.Location = new System.Drawing.Point(128, 96);
			this.DateTimePickerTermin.Name = "DateTimePickerTermin";
			this.DateTimePickerTermin.Size = new System.Drawing.Size(288, 24);
			this.DateTimePickerTermin.TabIndex = 67;
			this.DateTimePickerTermin.Value = new System.DateTime(2002, 6, 13, 7, 11, 55, 754);
			// 
			// ComboBoxStatus
			// 
			this.ComboBoxStatus.DALItemViewList = null;
			this.ComboBoxStatus.DefaultValue = null;
			this.ComboBoxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxStatus.ItemHeight = 13;
			this.ComboBoxStatus.Konstanten = null;
			this.ComboBoxStatus.Location = new System.Drawing.Point(128, 120);
			this.ComboBoxStatus.Name = "ComboBoxStatus";
			this.ComboBoxStatus.SelectedDALItemView = null;
			this.ComboBoxStatus.SelectedKonstante = null;
			this.ComboBoxStatus.SelectedKonstanteWert = "";
			this.ComboBoxStatus.Size = new System.Drawing.Size(288, 21);
			this.ComboBoxStatus.TabIndex = 69;
			// 
			// DateTimePickerDatum
			// 
			this.DateTimePickerDatum.Location = new System.Drawing.Point(128, 8);
			this.DateTimePickerDatum.Name = "DateTimePickerDatum";
			this.DateTimePickerDatum.Size = new System.Drawing.Size(288, 20);
			this.DateTimePickerDatum.TabIndex = 58;
			this.DateTimePickerDatum.Value = new System.DateTime(2002, 6, 26, 16, 48, 4, 74);
			// 
			// LabelBemerkung
			// 
			this.LabelBemerkung.Location = new System.Drawing.Point(440, 8);
			this.LabelBemerkung.Name = "LabelBemerkung";
			this.LabelBemerkung.Size = new System.Drawing.Size(100, 16);
			this.LabelBemerkung.TabIndex = 66;
			this.LabelBemerkung.Text = "Bemerkung";
			// 
			// ComboBoxBeschreibung
			// 
			this.ComboBoxBeschreibung.DALItemViewList = null;
			this.ComboBoxBeschreibung.DefaultValue = null;
			this.ComboBoxBeschreibung.ItemHeight = 13;
			this.ComboBoxBeschreibung.Konstanten = null;
			this.ComboBoxBeschreibung.Location = new System.Drawing.Point(128, 56);
			this.ComboBoxBeschreibung.Name = "ComboBoxBeschreibung";
			this.ComboBoxBeschreibung.SelectedDALItemView = null;
			this.ComboBoxBeschreibung.SelectedKonstante = null;
			this.ComboBoxBeschreibung.SelectedKonstanteWert = "";
			this.ComboBoxBeschreibung.Size = new System.Drawing.Size(288, 21);
			this.ComboBoxBeschreibung.TabIndex = 63;
			// 
			// TextBoxVerantwortlicherZuname
			// 
			this.TextBoxVerantwortlicherZuname.DefaultValue = null;
			this.TextBoxVerantwortlicherZuname.KontaktView = null;
			this.TextBoxVerantwortlicherZuname.Location = new System.Drawing.Point(128, 144);
			this.TextBoxVerantwortlicherZuname.MaxLength = 35;
			this.TextBoxVerantwortlicherZuname.Name = "TextBoxVerantwortlicherZuname";
			this.TextBoxVerantwortlicherZuname.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Zuname;
			this.TextBoxVerantwortlicherZuname.Size = new System.Drawing.Size(288, 20);
			this.TextBoxVerantwortlicherZuname.TabIndex = 70;
			this.TextBoxVerantwortlicherZuname.Text = "";
			// 
			// TextBoxBemerkung
			// 
			this.TextBoxBemerkung.Location = new System.Drawing.Point(440, 32);
			this.TextBoxBemerkung.MaxLength = 3000;
			this.TextBoxBemerkung.Multiline = true;
			this.TextBoxBemerkung.Name = "TextBoxBemerkung";
			this.TextBoxBemerkung.Size = new System.Drawing.Size(488, 136);
			this.TextBoxBemerkung.TabIndex = 71;
			this.TextBoxBemerkung.Text = "";
			// 
			// LabelVerantwortlicher
			// 
			this.LabelVerantwortlicher.Location = new System.Drawing.Point(8, 144);
			this.LabelVerantwortlicher.Name = "LabelVerantwortlicher";
			this.LabelVerantwortlicher.Size = new System.Drawing.Size(152, 21);
			this.LabelVerantwortlicher.TabIndex = 64;
			this.LabelVerantwortlicher.Text = "Verantwortlicher";
			// 
			// LabelTermin
			// 
			this.LabelTermin.Location = new System.Drawing.Point(8, 96);
			this.LabelTermin.Name = "LabelTermin";
			this.LabelTermin.Size = new System.Drawing.Size(152, 21);
			this.LabelTermin.TabIndex = 68;
			this.LabelTermin.Text = "Termin";
			// 
			// LabeBeschreibung
			// 
			this.LabeBeschreibung.Location = new System.Drawing.Point(8, 56);
			this.LabeBeschreibung.Name = "LabeBeschreibung";
			this.LabeBeschreibung.Size = new System.Drawing.Size(160, 21);
			this.LabeBeschreibung.TabIndex = 60;
			this.LabeBeschreibung.Text = "Aktivität";
			// 
			// LabelDatum
			// 
			this.LabelDatum.Location = new System.Drawing.Point(8, 8);
			this.LabelDatum.Name = "LabelDatum";
			this.LabelDatum.Size = new System.Drawing.Size(152, 21);
			this.LabelDatum.TabIndex = 59;
			this.LabelDatum.Text = "Datum";
			// 
			// LabelErfasser
			// 
			this.LabelErfasser.Location = new System.Drawing.Point(8, 32);
			this.LabelErfasser.Name = "LabelErfasser";
			this.LabelErfasser.Size = new System.Drawing.Size(152, 21);
			this.LabelErfasser.TabIndex = 61;
			this.LabelErfasser.Text = "Erfasser";
			// 
			// LabelStatus
			// 
			this.LabelStatus.Location = new System.Drawing.Point(8, 120);
			this.LabelStatus.Name = "LabelStatus";
			this.LabelStatus.Size = new System.Drawing.Size(152, 21);
			this.LabelStatus.TabIndex = 65;
			this.LabelStatus.Text = "Status";
			// 
			// ListViewActivities
			// 
			this.ListViewActivities.AktivitätenList = null;
			this.ListViewActivities.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.ListViewActivities.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewActivities.ImageList = null;
			this.ListViewActivities.ItemCount = 0;
			this.ListViewActivities.Location = new System.Drawing.Point(0, 184);
			this.ListViewActivities.Name = "ListViewActivities";
			this.ListViewActivities.SelectedAktivität = null;
			this.ListViewActivities.SelectedItem = -1;
			this.ListViewActivities.Size = new System.Drawing.Size(936, 176);
			this.ListViewActivities.TabIndex = 105;
			this.ListViewActivities.Text = "ListViewActivities";
			this.ListViewActivities.SelectedIndexChanged += new System.EventHandler(this.ListViewActivities_SelectedAktivitätChange);

			// 
			// KontaktAktivitätenControl
			// 
			this.Controls.Add(this.ListViewActivities);
			this.Controls.Add(this.Panel);
			this.Name = "KontaktAktivitätenControl";
			this.Size = new System.Drawing.Size(936, 360);

			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		public override bool BindToData()
		{
			// With no activity chosen yet, the first entry of the contact's activity list is
			// taken; the list is cast to ArrayList, so another collection type throws
			// InvalidCastException here.
			if (_AktuelleAktivität==null
				&&   _KontakteControl._AktuellerKontakt.Aktivitäten!=null
				&& ((ArrayList)_KontakteControl._AktuellerKontakt.Aktivitäten).Count>0 )
				_AktuelleAktivität = (AktivitätenItem)((ArrayList)_KontakteControl._AktuellerKontakt.Aktivitäten)[0];

			// Returns false when the contact has no activities, so nothing is bound.
			if (_AktuelleAktivität==null)
				return false;

			DateTimePickerDatum.DataBindings.Add    ("Value"            , _AktuelleAktivität, "ErfassungsDatum");

			TextBoxErfasserZuname.DataBindings.Add  ("KontaktView"      , _AktuelleAktivität, "Erfasser");
			TextBoxVerantwortlicherZuname.DataBindings.Add("KontaktView", _AktuelleAktivität, "Verantwortlicher");

			// Status binds the selected constant object, but the description binds Text:
			// ComboBoxBeschreibung keeps the default drop-down style, so free text that is not
			// among the constants can be stored.
			ComboBoxStatus.DataBindings.Add         ("SelectedKonstante", _AktuelleAktivität, "Status");
			ComboBoxBeschreibung.DataBindings.Add   ("Text"             , _AktuelleAktivität, "Beschreibung");
			TextBoxBemerkung.DataBindings.Add       ("Text"             , _AktuelleAktivität, "Bemerkung");
			DateTimePickerTermin.DataBindings.Add   ("Value"            , _AktuelleAktivität, "Termin");

			return true;
		}

		public override void UpdateView()
		{
			this.SuspendLayout();

			Panel.Enabled =  (_AktuelleAktivität!=null);
			// With bindings cleared and no activity, the fields would keep the previous activity's
			// values, so they are reset to today and empty text.
			if (_AktuelleAktivität==null)
			{
				DateTimePickerDatum.Value			= DateTime.Today;
				TextBoxErfasserZuname.Text			= "";
				ComboBoxBeschreibung.Text			= "";
				TextBoxBemerkung.Text				= "";
				DateTimePickerTermin.Value			= DateTime.Today;
				ComboBoxStatus.Text					= "";
				TextBoxVerantwortlicherZuname.Text	= "";
			}


			this.ResumeLayout();
		}

		private void ForwardActivity_Click(object sender, EventArgs e)
		{
			if (ForwardActivity!=null)
				ForwardActivity(sender, e);
		}

		private void BackwardActivity_Click(object sender, EventArgs e)
		{
			if (BackwardActivity!=null)
				BackwardActivity(sender, e);
		}

		private void NewActivity_Click(object sender, EventArgs e)
		{
			// Unsaved edits of the previous activity are dropped before the item from NewAktivität
			// is bound.
			CancelCurrentEdit ();
			ClearDataBindings ();

			_AktuelleAktivität = _KontakteControl._AktuellerKontakt.NewAktivität;

			SetupDataBindings();
			UpdateView ();
		}

		private void SaveActivity_Click(object sender, EventArgs e)
		{
			// Unlike the other handlers, pending edits are ended rather than cancelled, so the
			// values in the fields reach the item before UpdateAktivitäten runs.
			EndCurrentEdit();
			ClearDataBindings ();
			
			if (_AktuelleAktivität==null)
				return;

			// Only an item flagged Detached is added to the contact's list, so saving an activity
			// that is already in the list does not add it twice.
			if (_AktuelleAktivität.Detached)
				_KontakteControl._AktuellerKontakt.Aktivitäten.Add(_AktuelleAktivität);

			_KontakteControl._AktuellerKontakt.UpdateAktivitäten();
			UpdateListViewActivities();

			SetupDataBindings();
		}

		private void DeleteActivities_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings ();

			_KontakteControl._AktuellerKontakt.Aktivitäten.Delete(_AktuelleAktivität);
			// After deletion no activity is current, so UpdateView disables the panel and clears
			// the fields.
			_AktuelleAktivität = null;

			_KontakteControl._AktuellerKontakt.UpdateAktivitäten();
			UpdateListViewActivities();


			SetupDataBindings();
		
			UpdateView ();
		}

		private void ListViewActivities_SelectedAktivitätChange(object sender, System.EventArgs e)
		{
			CancelCurrentEdit ();
			ClearDataBindings ();

			// The activity selected in the list becomes the one bound to the fields.
			_AktuelleAktivität = ListViewActivities.SelectedAktivität;

			SetupDataBindings();
			UpdateView ();
		}

	}
}
