/*
 * Edits the last number used for each of seven document types and the default count for five
 * types, stored in eight Konfiguration records that share the company's server connection and
 * table names. OnCreateControl builds the stores, InitViewLists reloads them and seeds missing
 * rows, BindToData ties the text boxes to wrapper items over them, and the Speichern action writes
 * them back. The stores must exist before InitViewLists or BindToData runs, and bindings are
 * removed before each reload and rebuilt after it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Common.Forms;

namespace DAL.Konfiguration.Forms
{
	public class Belegnummern : ControlBaseFirmenDaten
	{
		private System.Windows.Forms.Label LabelLetzteVerwendeteNummer;
		private System.Windows.Forms.Label LabelBelegnummer_AB;
		private System.Windows.Forms.Label LabelBelegnummer_LS;
		private System.Windows.Forms.Label LabelBelegnummer_RE;
		private System.Windows.Forms.Label LabelBelegnummer_AN;
		private System.Windows.Forms.Label LabelBeleganzahl;
		private System.Windows.Forms.Label LabelKundenAnzahlRechnungen;
		private System.Windows.Forms.Label LabelKundenAnzahlLieferscheine;
		private System.Windows.Forms.Label LabelKundenAnzahlAngebote;
		private System.Windows.Forms.Label LabelKundenAnzahlAuftragsbestätigungen;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelBelegnummer_AU;
		private System.Windows.Forms.Label LabelKundenAnzahlBestellungen;
		private System.Windows.Forms.Label LabelBelegnummer_BE;
		private System.Windows.Forms.Label LabelBelegnummer_MS;
		
		/// <summary>
		/// BE, AN, AB, LS and RE use plain text boxes, while AU and MS use numeric boxes with no
		/// decimals and no negative input, like the count boxes.
		/// </summary>
		private System.Windows.Forms.TextBox TextBoxBelegnummer_BE;
		private System.Windows.Forms.TextBox TextBoxBelegnummer_AN;
		private System.Windows.Forms.TextBox TextBoxBelegnummer_AB;
		private System.Windows.Forms.TextBox TextBoxBelegnummer_LS;
		private System.Windows.Forms.TextBox TextBoxBelegnummer_RE;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBeleganzahl_BE;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBeleganzahl_AN;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBelegnummer_MS;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBeleganzahl_AB;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBeleganzahl_LS;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBeleganzahl_RE;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxBelegnummer_AU;


		/// <summary>
		/// _Beleganzahl is one record whose five properties hold the counts per type; each
		/// _Belegnummer_ field is a separate record holding one type's last number.
		/// </summary>
		private Konfiguration _Beleganzahl;
		private Konfiguration _Belegnummer_BE;
		private Konfiguration _Belegnummer_AN;
		private Konfiguration _Belegnummer_AU;
		private Konfiguration _Belegnummer_AB;
		private Konfiguration _Belegnummer_LS;
		private Konfiguration _Belegnummer_RE;
		private Konfiguration _Belegnummer_MS;

		/// <summary>
		/// Passes null as company data and adds no save menu item, so only the other constructor
		/// offers F6 saving.
		/// </summary>
		public Belegnummern() : base(null)
		{
			InitializeComponent();
		}

		public Belegnummern(FirmenDaten fd)
			: base(fd)
		{
			InitializeComponent();
			AddMenuItem("Speichern",new EventHandler(this.Save_Click),Shortcut.F6);
		}

		/// <summary>
		/// The stores are null until this method runs, and InitViewLists and BindToData dereference
		/// them directly, so creating them must stay ahead of the base call and the binding setup.
		/// </summary>
		protected override void OnCreateControl() {
			_Beleganzahl = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_BE = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_AN = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_AU = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_AB = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_LS = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_RE = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
			_Belegnummer_MS = new Konfiguration(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);

			base.OnCreateControl();

			SetupDataBindings();

			UpdateView();
		}

		/// <summary>
		/// Bindings are cancelled and cleared before the stores reload and set up again afterwards,
		/// because each BindToData call adds a new Text binding and Windows Forms rejects a second
		/// binding to the same property.
		/// </summary>
		public override void InitViewLists() {
			CancelCurrentEdit();
			ClearDataBindings();
			_Beleganzahl.Refresh(KonfigurationKennung.Standardwerte);
			// Each number store is filtered by the same key and told apart only by its Belegart
			// value.
			_Belegnummer_BE.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Bestellung);
			_Belegnummer_AN.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Angebot);
			_Belegnummer_AU.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Auftrag);
			_Belegnummer_AB.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Bestätigung);
			_Belegnummer_LS.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Lieferschein);
			_Belegnummer_RE.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Rechnung);
			_Belegnummer_MS.Refresh(KonfigurationKennung.LetztenVerweisungen, (int)Belegart.Material);
			// When a reload finds no row, New seeds one: the count record from the company's
			// Beleganzahl default, the number records from the standard LetztenVerweisungen item,
			// each with the literal passed here.
			if(_Beleganzahl.Empty)
				_Beleganzahl.New((KonfigurationItemView)((FirmenStammdaten)_FirmenDaten).Konfigurationen.Beleganzahl(), 0);
			if(_Belegnummer_BE.Empty)
				_Belegnummer_BE.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 1);
			if(_Belegnummer_AN.Empty)
				_Belegnummer_AN.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 2);
			if(_Belegnummer_AU.Empty)
				_Belegnummer_AU.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 3);
			if(_Belegnummer_AB.Empty)
				_Belegnummer_AB.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 4);
			if(_Belegnummer_LS.Empty)
				_Belegnummer_LS.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 5);
			if(_Belegnummer_RE.Empty)
				_Belegnummer_RE.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 6);
			if(_Belegnummer_MS.Empty)
				_Belegnummer_MS.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen], 8);

			SetupDataBindings();
		}

		#region Vom Windows Forms Designer generierter Code
		/// <summary>
		/// Layout: the last-number rows sit 24 units apart under a bold heading at y=16, from
		/// Bestellungen at y=48 to Rechnungen at y=192; the count rows run from y=264 to y=360
		/// under a second heading at y=232.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxBeleganzahl_AB = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBeleganzahl_LS = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBeleganzahl_AN = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxBeleganzahl_RE = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelKundenAnzahlRechnungen = new System.Windows.Forms.Label();
			this.LabelKundenAnzahlLieferscheine = new System.Windows.Forms.Label();
			this.LabelKundenAnzahlAngebote = new System.Windows.Forms.Label();
			this.LabelKundenAnzahlAuftragsbestätigungen = new System.Windows.Forms.Label();
			this.TextBoxBelegnummer_AB = new System.Windows.Forms.TextBox();
			this.LabelLetzteVerwendeteNummer = new System.Windows.Forms.Label();
			this.LabelBelegnummer_AB = new System.Windows.Forms.Label();
			this.LabelBelegnummer_LS = new System.Windows.Forms.Label();
			this.LabelBelegnummer_RE = new System.Windows.Forms.Label();
			this.LabelBelegnummer_AN = new System.Windows.Forms.Label();
			this.TextBoxBelegnummer_AN = new System.Windows.Forms.TextBox();
			this.TextBoxBelegnummer_LS = new System.Windows.Forms.TextBox();
			this.TextBoxBelegnummer_RE = new System.Windows.Forms.TextBox();
			this.LabelBeleganzahl = new System.Windows.Forms.Label();
			this.LabelBelegnummer_AU = new System.Windows.Forms.Label();
			this.TextBoxBelegnummer_AU = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelKundenAnzahlBestellungen = new System.Windows.Forms.Label();
			this.TextBoxBeleganzahl_BE = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelBelegnummer_BE = new System.Windows.Forms.Label();
			this.TextBoxBelegnummer_BE = new System.Windows.Forms.TextBox();
			this.LabelBelegnummer_MS = new System.Windows.Forms.Label();
			this.TextBoxBelegnummer_MS = new Teslab.DoubleTextBox.DoubleTextBox();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			//
			// Panel
			//
			this.Panel.Controls.Add(this.TextBoxBeleganzahl_AB);
			this.Panel.Controls.Add(this.TextBoxBeleganzahl_LS);
			this.Panel.Controls.Add(this.TextBoxBeleganzahl_AN);
			this.Panel.Controls.Add(this.TextBoxBeleganzahl_RE);
			this.Panel.Controls.Add(this.LabelKundenAnzahlRechnungen);
			this.Panel.Controls.Add(this.LabelKundenAnzahlLieferscheine);
			this.Panel.Controls.Add(this.LabelKundenAnzahlAngebote);
			this.Panel.Controls.Add(this.LabelKundenAnzahlAuftragsbestätigungen);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_AB);
			this.Panel.Controls.Add(this.LabelLetzteVerwendeteNummer);
			this.Panel.Controls.Add(this.LabelBelegnummer_AB);
			this.Panel.Controls.Add(this.LabelBelegnummer_LS);
			this.Panel.Controls.Add(this.LabelBelegnummer_RE);
			this.Panel.Controls.Add(this.LabelBelegnummer_AN);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_AN);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_LS);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_RE);
			this.Panel.Controls.Add(this.LabelBeleganzahl);
			this.Panel.Controls.Add(this.LabelBelegnummer_AU);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_AU);
			this.Panel.Controls.Add(this.LabelKundenAnzahlBestellungen);
			this.Panel.Controls.Add(this.TextBoxBeleganzahl_BE);
			this.Panel.Controls.Add(this.LabelBelegnummer_BE);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_BE);
			this.Panel.Controls.Add(this.LabelBelegnummer_MS);
			this.Panel.Controls.Add(this.TextBoxBelegnummer_MS);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(376, 408);
			this.Panel.TabIndex = 60;
			//
			// TextBoxBeleganzahl_AB
			//
			this.TextBoxBeleganzahl_AB.AllowNegativeNumbers = false;
			this.TextBoxBeleganzahl_AB.Decimal = 0;

			this.TextBoxBeleganzahl_AB.Location = new System.Drawing.Point(224, 312);
			this.TextBoxBeleganzahl_AB.Name = "TextBoxBeleganzahl_AB";
			this.TextBoxBeleganzahl_AB.Size = new System.Drawing.Size(56, 20);
			this.TextBoxBeleganzahl_AB.TabIndex = 9;
			this.TextBoxBeleganzahl_AB.Text = "0";
			this.TextBoxBeleganzahl_AB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBeleganzahl_AB.Value = 0D;
			//
			// TextBoxBeleganzahl_LS
			//
			this.TextBoxBeleganzahl_LS.AllowNegativeNumbers = false;
			this.TextBoxBeleganzahl_LS.Decimal = 0;

			this.TextBoxBeleganzahl_LS.Location = new System.Drawing.Point(224, 336);
			this.TextBoxBeleganzahl_LS.Name = "TextBoxBeleganzahl_LS";
			this.TextBoxBeleganzahl_LS.Size = new System.Drawing.Size(56, 20);
			this.TextBoxBeleganzahl_LS.TabIndex = 10;
			this.TextBoxBeleganzahl_LS.Text = "0";
			this.TextBoxBeleganzahl_LS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBeleganzahl_LS.Value = 0D;
			//
			// TextBoxBeleganzahl_AN
			//
			this.TextBoxBeleganzahl_AN.AllowNegativeNumbers = false;
			this.TextBoxBeleganzahl_AN.Decimal = 0;

			this.TextBoxBeleganzahl_AN.Location = new System.Drawing.Point(224, 288);
			this.TextBoxBeleganzahl_AN.Name = "TextBoxBeleganzahl_AN";
			this.TextBoxBeleganzahl_AN.Size = new System.Drawing.Size(56, 20);
			this.TextBoxBeleganzahl_AN.TabIndex = 8;
			this.TextBoxBeleganzahl_AN.Text = "0";
			this.TextBoxBeleganzahl_AN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBeleganzahl_AN.Value = 0D;
			//
			// TextBoxBeleganzahl_RE
			//
			this.TextBoxBeleganzahl_RE.AllowNegativeNumbers = false;
			this.TextBoxBeleganzahl_RE.Decimal = 0;

			this.TextBoxBeleganzahl_RE.Location = new System.Drawing.Point(224, 360);
			this.TextBoxBeleganzahl_RE.Name = "TextBoxBeleganzahl_RE";
			this.TextBoxBeleganzahl_RE.Size = new System.Drawing.Size(56, 20);
			this.TextBoxBeleganzahl_RE.TabIndex = 11;
			this.TextBoxBeleganzahl_RE.Text = "0";
			this.TextBoxBeleganzahl_RE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBeleganzahl_RE.Value = 0D;
			//
			// LabelKundenAnzahlRechnungen
			//
			this.LabelKundenAnzahlRechnungen.Location = new System.Drawing.Point(40, 360);
			this.LabelKundenAnzahlRechnungen.Name = "LabelKundenAnzahlRechnungen";
			this.LabelKundenAnzahlRechnungen.Size = new System.Drawing.Size(168, 21);
			this.LabelKundenAnzahlRechnungen.TabIndex = 110;
			this.LabelKundenAnzahlRechnungen.Text = "Rechnungen";
			//
			// LabelKundenAnzahlLieferscheine
			//
			this.LabelKundenAnzahlLieferscheine.Location = new System.Drawing.Point(40, 336);
			this.LabelKundenAnzahlLieferscheine.Name = "LabelKundenAnzahlLieferscheine";
			this.LabelKundenAnzahlLieferscheine.Size = new System.Drawing.Size(168, 21);
			this.LabelKundenAnzahlLieferscheine.TabIndex = 111;
			this.LabelKundenAnzahlLieferscheine.Text = "Lieferscheine";
			//
			// LabelKundenAnzahlAngebote
			//
			this.LabelKundenAnzahlAngebote.Location = new System.Drawing.Point(40, 288);
			this.LabelKundenAnzahlAngebote.Name = "LabelKundenAnzahlAngebote";
			this.LabelKundenAnzahlAngebote.Size = new System.Drawing.Size(168, 21);
			this.LabelKundenAnzahlAngebote.TabIndex = 108;
			this.LabelKundenAnzahlAngebote.Text = "Angebote";
			//
			// LabelKundenAnzahlAuftragsbestätigungen
			//
			this.LabelKundenAnzahlAuftragsbestätigungen.Location = new System.Drawing.Point(40, 312);
			this.LabelKundenAnzahlAuftragsbestätigungen.Name = "LabelKundenAnzahlAuftragsbestätigungen";
			this.LabelKundenAnzahlAuftragsbestätigungen.Size = new System.Drawing.Size(168, 24);
			this.LabelKundenAnzahlAuftragsbestätigungen.TabIndex = 109;
			this.LabelKundenAnzahlAuftragsbestätigungen.Text = "Auftragsbestätigungen";
			//
			// TextBoxBelegnummer_AB
			//
			this.TextBoxBelegnummer_AB.Location = new System.Drawing.Point(224, 144);
			this.TextBoxBelegnummer_AB.Name = "TextBoxBelegnummer_AB";
			this.TextBoxBelegnummer_AB.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_AB.TabIndex = 4;
			this.TextBoxBelegnummer_AB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// LabelLetzteVerwendeteNummer
			//
			this.LabelLetzteVerwendeteNummer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLetzteVerwendeteNummer.Location = new System.Drawing.Point(8, 16);
			this.LabelLetzteVerwendeteNummer.Name = "LabelLetzteVerwendeteNummer";
			this.LabelLetzteVerwendeteNummer.Size = new System.Drawing.Size(360, 23);
			this.LabelLetzteVerwendeteNummer.TabIndex = 102;
			this.LabelLetzteVerwendeteNummer.Text = "Letzte verwendete Nummer für:";
			//
			// LabelBelegnummer_AB
			//
			this.LabelBelegnummer_AB.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_AB.Location = new System.Drawing.Point(32, 144);
			this.LabelBelegnummer_AB.Name = "LabelBelegnummer_AB";
			this.LabelBelegnummer_AB.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_AB.TabIndex = 102;
			this.LabelBelegnummer_AB.Text = "Auftragsbestätigungen";
			//
			// LabelBelegnummer_LS
			//
			this.LabelBelegnummer_LS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_LS.Location = new System.Drawing.Point(32, 168);
			this.LabelBelegnummer_LS.Name = "LabelBelegnummer_LS";
			this.LabelBelegnummer_LS.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_LS.TabIndex = 102;
			this.LabelBelegnummer_LS.Text = "Lieferscheine";
			//
			// LabelBelegnummer_RE
			//
			this.LabelBelegnummer_RE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_RE.Location = new System.Drawing.Point(32, 192);
			this.LabelBelegnummer_RE.Name = "LabelBelegnummer_RE";
			this.LabelBelegnummer_RE.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_RE.TabIndex = 102;
			this.LabelBelegnummer_RE.Text = "Rechnungen";
			//
			// LabelBelegnummer_AN
			//
			this.LabelBelegnummer_AN.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_AN.Location = new System.Drawing.Point(32, 72);
			this.LabelBelegnummer_AN.Name = "LabelBelegnummer_AN";
			this.LabelBelegnummer_AN.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_AN.TabIndex = 102;
			this.LabelBelegnummer_AN.Text = "Angebote";
			//
			// TextBoxBelegnummer_AN
			//
			this.TextBoxBelegnummer_AN.Location = new System.Drawing.Point(224, 72);
			this.TextBoxBelegnummer_AN.Name = "TextBoxBelegnummer_AN";
			this.TextBoxBelegnummer_AN.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_AN.TabIndex = 2;
			this.TextBoxBelegnummer_AN.Text = "0";
			this.TextBoxBelegnummer_AN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// TextBoxBelegnummer_LS
			//
			this.TextBoxBelegnummer_LS.Location = new System.Drawing.Point(224, 168);
			this.TextBoxBelegnummer_LS.Name = "TextBoxBelegnummer_LS";
			this.TextBoxBelegnummer_LS.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_LS.TabIndex = 5;
			this.TextBoxBelegnummer_LS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// TextBoxBelegnummer_RE
			//
			this.TextBoxBelegnummer_RE.Location = new System.Drawing.Point(224, 192);
			this.TextBoxBelegnummer_RE.Name = "TextBoxBelegnummer_RE";
			this.TextBoxBelegnummer_RE.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_RE.TabIndex = 6;
			this.TextBoxBelegnummer_RE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// LabelBeleganzahl
			//
			this.LabelBeleganzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBeleganzahl.Location = new System.Drawing.Point(8, 232);
			this.LabelBeleganzahl.Name = "LabelBeleganzahl";
			this.LabelBeleganzahl.Size = new System.Drawing.Size(328, 23);
			this.LabelBeleganzahl.TabIndex = 102;
			this.LabelBeleganzahl.Text = "Standardwerte für die Beleganzahl";
			//
			// LabelBelegnummer_AU
			//
			this.LabelBelegnummer_AU.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_AU.Location = new System.Drawing.Point(32, 96);
			this.LabelBelegnummer_AU.Name = "LabelBelegnummer_AU";
			this.LabelBelegnummer_AU.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_AU.TabIndex = 102;
			this.LabelBelegnummer_AU.Text = "Aufträge";
			//
			// TextBoxBelegnummer_AU
			//
			this.TextBoxBelegnummer_AU.AllowNegativeNumbers = false;
			this.TextBoxBelegnummer_AU.Decimal = 0;

			this.TextBoxBelegnummer_AU.Location = new System.Drawing.Point(224, 96);
			this.TextBoxBelegnummer_AU.Name = "TextBoxBelegnummer_AU";
			this.TextBoxBelegnummer_AU.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_AU.TabIndex = 3;
			this.TextBoxBelegnummer_AU.Text = "0";
			this.TextBoxBelegnummer_AU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBelegnummer_AU.Value = 0D;
			//
			// LabelKundenAnzahlBestellungen
			//
			this.LabelKundenAnzahlBestellungen.Location = new System.Drawing.Point(40, 264);
			this.LabelKundenAnzahlBestellungen.Name = "LabelKundenAnzahlBestellungen";
			this.LabelKundenAnzahlBestellungen.Size = new System.Drawing.Size(168, 21);
			this.LabelKundenAnzahlBestellungen.TabIndex = 108;
			this.LabelKundenAnzahlBestellungen.Text = "Bestellungen";
			//
			// TextBoxBeleganzahl_BE
			//
			this.TextBoxBeleganzahl_BE.AllowNegativeNumbers = false;
			this.TextBoxBeleganzahl_BE.Decimal = 0;

			this.TextBoxBeleganzahl_BE.Location = new System.Drawing.Point(224, 264);
			this.TextBoxBeleganzahl_BE.Name = "TextBoxBeleganzahl_BE";
			this.TextBoxBeleganzahl_BE.Size = new System.Drawing.Size(56, 20);
			this.TextBoxBeleganzahl_BE.TabIndex = 7;
			this.TextBoxBeleganzahl_BE.Text = "0";
			this.TextBoxBeleganzahl_BE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBeleganzahl_BE.Value = 0D;
			//
			// LabelBelegnummer_BE
			//
			this.LabelBelegnummer_BE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_BE.Location = new System.Drawing.Point(32, 48);
			this.LabelBelegnummer_BE.Name = "LabelBelegnummer_BE";
			this.LabelBelegnummer_BE.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_BE.TabIndex = 102;
			this.LabelBelegnummer_BE.Text = "Bestellungen";
			//
			// TextBoxBelegnummer_BE
			//
			this.TextBoxBelegnummer_BE.Location = new System.Drawing.Point(224, 48);
			this.TextBoxBelegnummer_BE.Name = "TextBoxBelegnummer_BE";
			this.TextBoxBelegnummer_BE.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_BE.TabIndex = 1;
			this.TextBoxBelegnummer_BE.Text = "0";
			this.TextBoxBelegnummer_BE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// LabelBelegnummer_MS
			//
			this.LabelBelegnummer_MS.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelBelegnummer_MS.Location = new System.Drawing.Point(32, 120);
			this.LabelBelegnummer_MS.Name = "LabelBelegnummer_MS";
			this.LabelBelegnummer_MS.Size = new System.Drawing.Size(184, 23);
			this.LabelBelegnummer_MS.TabIndex = 102;
			this.LabelBelegnummer_MS.Text = "Materialscheine";
			//
			// TextBoxBelegnummer_MS
			//
			this.TextBoxBelegnummer_MS.AllowNegativeNumbers = false;
			this.TextBoxBelegnummer_MS.Decimal = 0;

			this.TextBoxBelegnummer_MS.Location = new System.Drawing.Point(224, 120);
			this.TextBoxBelegnummer_MS.Name = "TextBoxBelegnummer_MS";
			this.TextBoxBelegnummer_MS.Size = new System.Drawing.Size(112, 20);
			this.TextBoxBelegnummer_MS.TabIndex = 3;
			this.TextBoxBelegnummer_MS.Text = "0";
			this.TextBoxBelegnummer_MS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBelegnummer_MS.Value = 0D;
			//
			// Belegnummern
			//
			this.Controls.Add(this.Panel);
			this.HeaderText = "Konfiguration - Belegnummern";
			this.Name = "Belegnummern";
			this.ProgID = "S114:";
			this.Size = new System.Drawing.Size(376, 408);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion
        #region DALView
        /// <summary>
        /// Fresh wrapper items are built on every call, so the controls always bind to the current
        /// stores. The property names in the strings must match the wrappers' public properties or
        /// the binding fails at run time.
        /// </summary>
        public override bool BindToData() {
            BeleganzahlKonfigurationItem Beleganzahl = new BeleganzahlKonfigurationItem(_Beleganzahl);
            TextBoxBeleganzahl_AB.DataBindings.Add("Text", Beleganzahl, "Auftragsbestätigungen");
            TextBoxBeleganzahl_AN.DataBindings.Add("Text", Beleganzahl, "Angebote");
            TextBoxBeleganzahl_RE.DataBindings.Add("Text", Beleganzahl, "Rechnungen");
            TextBoxBeleganzahl_LS.DataBindings.Add("Text", Beleganzahl, "Lieferscheine");
            TextBoxBeleganzahl_BE.DataBindings.Add("Text", Beleganzahl, "Bestellungen");

            // Each number store gets its own IntegerKonfigurationItem, bound through its Value
            // property.
            IntegerKonfigurationItem KonfigurationKonf_BE = new IntegerKonfigurationItem(_Belegnummer_BE);
            IntegerKonfigurationItem KonfigurationKonf_AN = new IntegerKonfigurationItem(_Belegnummer_AN);
            IntegerKonfigurationItem KonfigurationKonf_AU = new IntegerKonfigurationItem(_Belegnummer_AU);
            IntegerKonfigurationItem KonfigurationKonf_AB = new IntegerKonfigurationItem(_Belegnummer_AB);
            IntegerKonfigurationItem KonfigurationKonf_RE = new IntegerKonfigurationItem(_Belegnummer_RE);
            IntegerKonfigurationItem KonfigurationKonf_LS = new IntegerKonfigurationItem(_Belegnummer_LS);
            IntegerKonfigurationItem KonfigurationKonf_MS = new IntegerKonfigurationItem(_Belegnummer_MS);
            TextBoxBelegnummer_BE.DataBindings.Add("Text", KonfigurationKonf_BE, "Value");
            TextBoxBelegnummer_AN.DataBindings.Add("Text", KonfigurationKonf_AN, "Value");
            TextBoxBelegnummer_AU.DataBindings.Add("Text", KonfigurationKonf_AU, "Value");
            TextBoxBelegnummer_AB.DataBindings.Add("Text", KonfigurationKonf_AB, "Value");
            TextBoxBelegnummer_RE.DataBindings.Add("Text", KonfigurationKonf_RE, "Value");
            TextBoxBelegnummer_LS.DataBindings.Add("Text", KonfigurationKonf_LS, "Value");
            TextBoxBelegnummer_MS.DataBindings.Add("Text", KonfigurationKonf_MS, "Value");

            // Always reports success; no binding failure is caught here.
            return (true);
        }

		/// <summary>
		/// Left empty, since the bindings alone fill the controls.
		/// </summary>
		public override void UpdateView()
		{
		}
        #endregion
		#region MenuActions
		/// <summary>
		/// Edits are ended first so values still held in the text boxes reach the stores before any
		/// Update writes them. The company's configuration cache is reloaded last, so other views
		/// see the saved numbers.
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e) {
			EndCurrentEdit();
			_Beleganzahl.Update();
			_Belegnummer_BE.Update();
			_Belegnummer_AB.Update();
			_Belegnummer_AU.Update();
			_Belegnummer_AN.Update();
			_Belegnummer_LS.Update();
			_Belegnummer_RE.Update();
			_Belegnummer_MS.Update();
			((FirmenStammdaten)_FirmenDaten).RefreshKonfigurationen();
		}
		#endregion
	}
}
