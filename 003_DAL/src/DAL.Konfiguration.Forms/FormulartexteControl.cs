/*
 * Edits one advertising text and six form texts, one for each Belegart value named in the labels,
 * as seven separate Konfiguration records, each bound to its own multiline text box.
 * OnCreateControl creates the records. InitViewLists reloads each one from the database, and when
 * nothing is stored it seeds a new record from the company's loaded Konfigurationen. BindToData
 * attaches the boxes to the records. The Speichern menu item (F6) commits the edits, writes all
 * seven records and refreshes the company configurations.
 */
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using Teslab.AutoScalePanel;
using System.Drawing;
using System.Windows.Forms;

namespace DAL.Konfiguration.Forms
{

	public class FormulartexteControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{

		private AutoScalePanel Panel;
		private Label LabelWerbetext;
		private TextBox TextBoxWerbetext;
		private Label LabelFormulartexte;
		private Label LabelFormulartextBS;
		private TextBox TextBoxFormulartextBS;
		private Label LabelFormulartextAN;
		private TextBox TextBoxFormulartextAN;
		private TextBox TextBoxFormulartextAB;
		private Label LabelFormulartextAB;
		private TextBox TextBoxFormulartextRE;
		private Label LabelFormulartextLS;
		private TextBox TextBoxFormulartextLS;
		private Label LabelFormulartextRE;
		private Label LabelFormulartextGS;
		private TextBox TextBoxFormulartextGS;

		private Konfiguration _Werbetext;
		private Konfiguration _Formulartext_BS;
		private Konfiguration _Formulartext_AN;
		private Konfiguration _Formulartext_AB;
		private Konfiguration _Formulartext_LI;
		private Konfiguration _Formulartext_RE;
		private Konfiguration _Formulartext_GS;

		/// <summary>
		/// The parameterless constructor builds the layout only and registers no Speichern menu
		/// item.
		/// </summary>
		public FormulartexteControl() : base(null)
		{
			InitializeComponent();
		}

		public FormulartexteControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			// Menüeinträge
			AddMenuItem("Speichern", new System.EventHandler(this.Save_Click), Shortcut.F6);
		}

		protected override void OnCreateControl()
		{
			// All seven records share the company's server connection and table names, and they
			// must exist before SetupDataBindings runs, because BindToData binds to them.
			_Werbetext = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_BS = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_AN = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_AB = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_LI = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_RE = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Formulartext_GS = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			base.OnCreateControl();
			// DataBindings
			SetupDataBindings();
			UpdateView();
		}

		public override void InitViewLists()
		{
			// Pending edits are cancelled and the bindings removed first, so the boxes are not
			// left attached to records whose contents Refresh is about to replace.
			CancelCurrentEdit();
			ClearDataBindings();
			_Werbetext.Refresh(KonfigurationKennung.ikWerbetext);
			// The form texts share one Kennung and are told apart by the Belegart cast to int as a
			// second key; the Werbetext is looked up by its Kennung alone.
			_Formulartext_BS.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoBestellung);
			_Formulartext_AN.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoAngebot);
			_Formulartext_AB.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoAuftrag);
			_Formulartext_LI.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoLieferschein);
			_Formulartext_RE.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoRechnung);
			_Formulartext_GS.Refresh(KonfigurationKennung.___FormularText, (int) Belegart.lsoGutschrift);

			// A record that comes back Empty is seeded from the current company configuration,
			// with the German Werbetext under key 0 and each form text under its own Belegart
			// number, the same keys used by Refresh above.
			if (_Werbetext.Empty)
				_Werbetext.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Werbetext(eSprache.Deutsch), 0);
			if (_Formulartext_BS.Empty)
				_Formulartext_BS.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoBestellung), (int) Belegart.lsoBestellung);
			if (_Formulartext_AN.Empty)
				_Formulartext_AN.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoAngebot), (int) Belegart.lsoAngebot);
			if (_Formulartext_AB.Empty)
				_Formulartext_AB.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoAuftrag), (int) Belegart.lsoAuftrag);
			if (_Formulartext_LI.Empty)
				_Formulartext_LI.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoLieferschein), (int) Belegart.lsoLieferschein);
			if (_Formulartext_RE.Empty)
				_Formulartext_RE.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoRechnung), (int) Belegart.lsoRechnung);
			if (_Formulartext_GS.Empty)
				_Formulartext_GS.New(((FirmenStammdaten)_FirmenDaten).Konfigurationen.Formulartext(Belegart.lsoGutschrift), (int) Belegart.lsoGutschrift);
			// The boxes are rebound only after all seven records have been reloaded or seeded.
			SetupDataBindings();
		}


		#region " Vom Windows Form Designer generierter Code "

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.

		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelWerbetext = new System.Windows.Forms.Label();
			this.TextBoxWerbetext = new System.Windows.Forms.TextBox();
			this.LabelFormulartexte = new System.Windows.Forms.Label();
			this.LabelFormulartextBS = new System.Windows.Forms.Label();
			this.TextBoxFormulartextBS = new System.Windows.Forms.TextBox();
			this.LabelFormulartextAN = new System.Windows.Forms.Label();
			this.TextBoxFormulartextAN = new System.Windows.Forms.TextBox();
			this.TextBoxFormulartextAB = new System.Windows.Forms.TextBox();
			this.LabelFormulartextAB = new System.Windows.Forms.Label();
			this.TextBoxFormulartextGS = new System.Windows.Forms.TextBox();
			this.TextBoxFormulartextRE = new System.Windows.Forms.TextBox();
			this.LabelFormulartextLS = new System.Windows.Forms.Label();
			this.TextBoxFormulartextLS = new System.Windows.Forms.TextBox();
			this.LabelFormulartextRE = new System.Windows.Forms.Label();
			this.LabelFormulartextGS = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.LabelWerbetext,
				this.TextBoxWerbetext,
				this.LabelFormulartexte,
				this.LabelFormulartextBS,
				this.TextBoxFormulartextBS,
				this.LabelFormulartextAN,
				this.TextBoxFormulartextAN,
				this.TextBoxFormulartextAB,
				this.LabelFormulartextAB,
				this.TextBoxFormulartextGS,
				this.TextBoxFormulartextRE,
				this.LabelFormulartextLS,
				this.TextBoxFormulartextLS,
				this.LabelFormulartextRE,
				this.LabelFormulartextGS});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(752, 416);
			this.Panel.TabIndex = 60;
			// 
			// LabelWerbetext
			// 
			this.LabelWerbetext.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelWerbetext.Location = new System.Drawing.Point(8, 16);
			this.LabelWerbetext.Name = "LabelWerbetext";
			this.LabelWerbetext.Size = new System.Drawing.Size(360, 23);
			this.LabelWerbetext.TabIndex = 102;
			this.LabelWerbetext.Text = "Werbetext";
			// 
			// TextBoxWerbetext
			// 
			this.TextBoxWerbetext.Location = new System.Drawing.Point(8, 40);
			this.TextBoxWerbetext.Multiline = true;
			this.TextBoxWerbetext.Name = "TextBoxWerbetext";
			this.TextBoxWerbetext.Size = new System.Drawing.Size(736, 40);
			this.TextBoxWerbetext.TabIndex = 103;
			this.TextBoxWerbetext.Text = "";
			// 
			// LabelFormulartexte
			// 
			this.LabelFormulartexte.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartexte.Location = new System.Drawing.Point(8, 104);
			this.LabelFormulartexte.Name = "LabelFormulartexte";
			this.LabelFormulartexte.Size = new System.Drawing.Size(360, 23);
			this.LabelFormulartexte.TabIndex = 102;
			this.LabelFormulartexte.Text = "Formulartexte";
			// 
			// LabelFormulartextBS
			// 
			this.LabelFormulartextBS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextBS.Location = new System.Drawing.Point(8, 128);
			this.LabelFormulartextBS.Name = "LabelFormulartextBS";
			this.LabelFormulartextBS.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextBS.TabIndex = 102;
			this.LabelFormulartextBS.Text = "Bestellungen";
			// 
			// TextBoxFormulartextBS
			// 
			this.TextBoxFormulartextBS.Location = new System.Drawing.Point(184, 128);
			this.TextBoxFormulartextBS.Multiline = true;
			this.TextBoxFormulartextBS.Name = "TextBoxFormulartextBS";
			this.TextBoxFormulartextBS.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextBS.TabIndex = 103;
			this.TextBoxFormulartextBS.Text = "";
			// 
			// LabelFormulartextAN
			// 
			this.LabelFormulartextAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextAN.Location = new System.Drawing.Point(8, 176);
			this.LabelFormulartextAN.Name = "LabelFormulartextAN";
			this.LabelFormulartextAN.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextAN.TabIndex = 102;
			this.LabelFormulartextAN.Text = "Angebote";
			// 
			// TextBoxFormulartextAN
			// 
			this.TextBoxFormulartextAN.Location = new System.Drawing.Point(184, 176);
			this.TextBoxFormulartextAN.Multiline = true;
			this.TextBoxFormulartextAN.Name = "TextBoxFormulartextAN";
			this.TextBoxFormulartextAN.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextAN.TabIndex = 103;
			this.TextBoxFormulartextAN.Text = "";
			// 
			// TextBoxFormulartextAB
			// 
			this.TextBoxFormulartextAB.Location = new System.Drawing.Point(184, 224);
			this.TextBoxFormulartextAB.Multiline = true;
			this.TextBoxFormulartextAB.Name = "TextBoxFormulartextAB";
			this.TextBoxFormulartextAB.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextAB.TabIndex = 103;
			this.TextBoxFormulartextAB.Text = "";
			// 
			// LabelFormulartextAB
			// 
			this.LabelFormulartextAB.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextAB.Location = new System.Drawing.Point(8, 224);
			this.LabelFormulartextAB.Name = "LabelFormulartextAB";
			this.LabelFormulartextAB.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextAB.TabIndex = 102;
			this.LabelFormulartextAB.Text = "Auftragsbestätigungen";
			// 
			// TextBoxFormulartextGS
			// 
			this.TextBoxFormulartextGS.Location = new System.Drawing.Point(184, 368);
			this.TextBoxFormulartextGS.Multiline = true;
			this.TextBoxFormulartextGS.Name = "TextBoxFormulartextGS";
			this.TextBoxFormulartextGS.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextGS.TabIndex = 103;
			this.TextBoxFormulartextGS.Text = "";
			// 
			// TextBoxFormulartextRE
			// 
			this.TextBoxFormulartextRE.Location = new System.Drawing.Point(184, 320);
			this.TextBoxFormulartextRE.Multiline = true;
			this.TextBoxFormulartextRE.Name = "TextBoxFormulartextRE";
			this.TextBoxFormulartextRE.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextRE.TabIndex = 103;
			this.TextBoxFormulartextRE.Text = "";
			// 
			// LabelFormulartextLS
			// 
			this.LabelFormulartextLS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextLS.Location = new System.Drawing.Point(8, 272);
			this.LabelFormulartextLS.Name = "LabelFormulartextLS";
			this.LabelFormulartextLS.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextLS.TabIndex = 102;
			this.LabelFormulartextLS.Text = "Lieferscheine";
			// 
			// TextBoxFormulartextLS
			// 
			this.TextBoxFormulartextLS.Location = new System.Drawing.Point(184, 272);
			this.TextBoxFormulartextLS.Multiline = true;
			this.TextBoxFormulartextLS.Name = "TextBoxFormulartextLS";
			this.TextBoxFormulartextLS.Size = new System.Drawing.Size(560, 40);
			this.TextBoxFormulartextLS.TabIndex = 103;
			this.TextBoxFormulartextLS.Text = "";
			// 
			// LabelFormulartextRE
			// 
			this.LabelFormulartextRE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextRE.Location = new System.Drawing.Point(8, 320);
			this.LabelFormulartextRE.Name = "LabelFormulartextRE";
			this.LabelFormulartextRE.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextRE.TabIndex = 102;
			this.LabelFormulartextRE.Text = "Rechnungen";
			// 
			// LabelFormulartextGS
			// 
			this.LabelFormulartextGS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelFormulartextGS.Location = new System.Drawing.Point(8, 368);
			this.LabelFormulartextGS.Name = "LabelFormulartextGS";
			this.LabelFormulartextGS.Size = new System.Drawing.Size(168, 23);
			this.LabelFormulartextGS.TabIndex = 102;
			this.LabelFormulartextGS.Text = "Gutschriften";
			// 
			// FormulartexteControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.Panel});
			this.HeaderText = "Konfiguration - Formulartexte";
			this.Name = "FormulartexteControl";
			this.ProgID = "S116:";
			this.Size = new System.Drawing.Size(752, 416);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region " DataBinding "

		public override bool BindToData()
		{
			// Each box binds its Text to the record's Wert property; the LS box is bound to the
			// _Formulartext_LI record.
			TextBoxWerbetext.DataBindings.Add("Text", _Werbetext, "Wert");
			TextBoxFormulartextBS.DataBindings.Add("Text", _Formulartext_BS, "Wert");
			TextBoxFormulartextAN.DataBindings.Add("Text", _Formulartext_AN, "Wert");
			TextBoxFormulartextAB.DataBindings.Add("Text", _Formulartext_AB, "Wert");
			TextBoxFormulartextLS.DataBindings.Add("Text", _Formulartext_LI, "Wert");
			TextBoxFormulartextRE.DataBindings.Add("Text", _Formulartext_RE, "Wert");
			TextBoxFormulartextGS.DataBindings.Add("Text", _Formulartext_GS, "Wert");

			return true;
		}

		#endregion

		/// <summary>
		/// This method does nothing, because the boxes get their values only through the data
		/// bindings.
		/// </summary>
		public override void UpdateView()
		{
		}

		private void Save_Click(object sender, System.EventArgs e)
		{
			// The pending edit is committed first, so text still in a box reaches its record
			// before Update writes it.
			EndCurrentEdit();
			_Werbetext.Update();
			_Formulartext_BS.Update();
			_Formulartext_AN.Update();
			_Formulartext_AB.Update();
			_Formulartext_LI.Update();
			_Formulartext_RE.Update();
			// After all seven writes, the company data reloads its configurations, which
			// InitViewLists uses as defaults.
			_Formulartext_GS.Update();

			((FirmenStammdaten)_FirmenDaten).RefreshKonfigurationen();
		}

	}
}
