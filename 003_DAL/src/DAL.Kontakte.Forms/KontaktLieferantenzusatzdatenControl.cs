/*
 * Provides the supplier-specific extra data page of a contact editor as a Windows Forms control
 * with combo boxes, number fields and a read-only payment term display. InitViewLists fills each
 * combo box from the company's constant lists, BindToData ties the controls to the current
 * contact's Lieferantenzusatzdaten item, and UpdateView refreshes the payment term summary from
 * that item. All three reach their data through the owning KontakteControl passed to the
 * constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Common.Forms;
using Teslab.DoubleTextBox;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Konstante.Forms;

namespace DAL.Kontakte.Forms
{
	public class KontaktLieferantenzusatzdatenControl : DAL.Common.Forms.ControlBase
	{
		private System.Windows.Forms.Label LabelPreisliste;
		private System.Windows.Forms.TextBox TextBoxKundennummer;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxVerrechnungskonto;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreisliste;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxZahlungsbedingung;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBranche;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWährung;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxLieferantengruppe;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVersandart;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlBestellungen;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxLieferbedingung;
		private System.Windows.Forms.Label LabelLieferbedingung;
		private System.Windows.Forms.Label LabelVersandart;
		private System.Windows.Forms.Label LabelKundennummer;
		private System.Windows.Forms.Label LabelZahlungsbedingung;
		private System.Windows.Forms.Label LabelWährung;
		private System.Windows.Forms.Label LabelVerrechnungskontoFIBU;
		private System.Windows.Forms.Label LabelBranche;
		private System.Windows.Forms.Label LabelAnzahlBestellformulare;
		private System.Windows.Forms.Label LabelLieferantengruppe;
		private System.Windows.Forms.Label LabelSprache;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxSprache;
		private System.Windows.Forms.Label LabelAllgemeineDaten;
		private System.Windows.Forms.Label LabelAnzahlAusdrucke;
		private System.Windows.Forms.Label LabelStatistik;
		private System.Windows.Forms.Label LabelKonditionen;
		/// <summary>
		/// Disabled in InitializeComponent and fed only by UpdateView, so it only displays the
		/// chosen payment term.
		/// </summary>
		private DAL.Konstante.Forms.ZahlungsbedingungControl ZahlungsbedingungLieferanten;
		private System.Windows.Forms.Label LabelWareneinkaufskontogruppe;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWareneinkaufskontogruppe;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxUmsatzsteuergruppe;
		private System.Windows.Forms.Label LabelKundenUmsatzsteuergruppe;

		/// <summary>
		/// Source of both the company data (constant lists) and the current contact, so it must be
		/// set before InitViewLists, BindToData or UpdateView run outside the designer.
		/// </summary>
		private KontakteControl _KontakteControl = null;

		#region Konstruktoren

		/// <summary>
		/// Designer constructor: _KontakteControl stays null, so only the DesignMode check in
		/// InitViewLists keeps that method from using it.
		/// </summary>
		public KontaktLieferantenzusatzdatenControl()
		{
			InitializeComponent();
		}

		public KontaktLieferantenzusatzdatenControl(KontakteControl _KontakteControl)
		{
			this._KontakteControl = _KontakteControl;
			// Menu merging is done against the owning control before the child controls are built.
			this.MergeMenu(_KontakteControl);			
			InitializeComponent();
		}

		#endregion

		#region DataBinding

		public override void InitViewLists()
		{
			// At design time there is no owning control or company data, so the lists stay empty.
			if (this.DesignMode) return;

			FirmenDaten firmendaten = _KontakteControl._FirmenDaten;
			Konstanten konst = firmendaten.Konstanten;

			// Each combo box gets the constant list of the same name from the company's
			// Konstanten.
			ComboBoxPreisliste.Konstanten = konst.Preisliste;
			ComboBoxBranche.Konstanten = konst.Branche;
			ComboBoxLieferantengruppe.Konstanten = konst.Lieferantengruppe;
			ComboBoxVersandart.Konstanten = konst.Versandart;
			ComboBoxLieferbedingung.Konstanten = konst.Lieferbedingung;
			ComboBoxZahlungsbedingung.Konstanten = konst.Zahlungsbedingung;
			ComboBoxWährung.Konstanten = konst.Währung;
			ComboBoxSprache.Konstanten = konst.Sprache;
			ComboBoxWareneinkaufskontogruppe.Konstanten = konst.Wareneinkaufskontogruppe;
			ComboBoxUmsatzsteuergruppe.Konstanten = konst.Umsatzsteuergruppe;
		}

		/// <summary>
		/// Binds every editable control to the current contact's supplier data: combo boxes through
		/// SelectedKonstante, the two DoubleTextBoxes through Value and the customer number through
		/// Text. Windows Forms throws ArgumentException if the same control property is bound
		/// twice, so this should run once per control instance.
		/// </summary>
		public override bool BindToData()
		{
			LieferantenzusatzdatenItem dataContainer = this._KontakteControl._AktuellerKontakt.Lieferantenzusatzdaten;

			ComboBoxPreisliste.DataBindings.Add("SelectedKonstante", dataContainer, "Preisliste");
			ComboBoxBranche.DataBindings.Add("SelectedKonstante", dataContainer, "Branche");
			ComboBoxLieferantengruppe.DataBindings.Add("SelectedKonstante", dataContainer, "Lieferantengruppe");
			ComboBoxVersandart.DataBindings.Add("SelectedKonstante", dataContainer, "Versandart");
			ComboBoxLieferbedingung.DataBindings.Add("SelectedKonstante", dataContainer, "Lieferbedingung");
			ComboBoxZahlungsbedingung.DataBindings.Add("SelectedKonstante", dataContainer, "Zahlungsbedingung");
			ComboBoxWährung.DataBindings.Add("SelectedKonstante", dataContainer, "Währung");
			ComboBoxSprache.DataBindings.Add("SelectedKonstante", dataContainer, "Sprache");
			ComboBoxWareneinkaufskontogruppe.DataBindings.Add("SelectedKonstante", dataContainer, "Wareneingangskontogruppe");
			ComboBoxUmsatzsteuergruppe.DataBindings.Add("SelectedKonstante", dataContainer, "Umsatzsteuergruppe");
			
			// Value binding keeps these as numbers; the designer sets both fields to no decimals
			// and no negative numbers.
			TextBoxAnzahlBestellungen.DataBindings.Add("Value", dataContainer, "AnzahlBestellformulare");
			TextBoxKundennummer.DataBindings.Add("Text", dataContainer, "Kundennummer");
			TextBoxVerrechnungskonto.DataBindings.Add("Value", dataContainer, "VerrechnungskontoFIBU");
			
			// Always reports success; nothing here checks the bindings.
			return true;
		}

		/// <summary>
		/// Builds a new ZahlungsbedingungenItemView around the current contact's stored payment
		/// term on each call. InitializeComponent also wires the Zahlungsbedingung combo box's
		/// SelectedIndexChanged to an UpdateView event handler.
		/// </summary>
		public override void UpdateView()
		{
			LieferantenzusatzdatenItem dataContainer = this._KontakteControl._AktuellerKontakt.Lieferantenzusatzdaten;			
			ZahlungsbedingungLieferanten.Zahlungsbedingung = new ZahlungsbedingungenItemView( dataContainer.Zahlungsbedingung );
		}

		#endregion

		#region Vom Komponenten-Designer generiert
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ComboBoxWareneinkaufskontogruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelPreisliste = new System.Windows.Forms.Label();
			this.TextBoxKundennummer = new System.Windows.Forms.TextBox();
			this.TextBoxVerrechnungskonto = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxZahlungsbedingung = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxBranche = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxWährung = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxLieferantengruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxVersandart = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxAnzahlBestellungen = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ComboBoxLieferbedingung = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelLieferbedingung = new System.Windows.Forms.Label();
			this.LabelVersandart = new System.Windows.Forms.Label();
			this.LabelKundennummer = new System.Windows.Forms.Label();
			this.LabelZahlungsbedingung = new System.Windows.Forms.Label();
			this.LabelWährung = new System.Windows.Forms.Label();
			this.LabelVerrechnungskontoFIBU = new System.Windows.Forms.Label();
			this.LabelBranche = new System.Windows.Forms.Label();
			this.LabelAnzahlBestellformulare = new System.Windows.Forms.Label();
			this.LabelLieferantengruppe = new System.Windows.Forms.Label();
			this.LabelSprache = new System.Windows.Forms.Label();
			this.ComboBoxSprache = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelAllgemeineDaten = new System.Windows.Forms.Label();
			this.LabelAnzahlAusdrucke = new System.Windows.Forms.Label();
			this.LabelStatistik = new System.Windows.Forms.Label();
			this.LabelKonditionen = new System.Windows.Forms.Label();
			this.LabelWareneinkaufskontogruppe = new System.Windows.Forms.Label();
			this.ZahlungsbedingungLieferanten = new DAL.Konstante.Forms.ZahlungsbedingungControl();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ComboBoxUmsatzsteuergruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelKundenUmsatzsteuergruppe = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ComboBoxWareneinkaufskontogruppe
			// 
			this.ComboBoxWareneinkaufskontogruppe.DALItemViewList = null;
			this.ComboBoxWareneinkaufskontogruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWareneinkaufskontogruppe.Konstanten = null;
			this.ComboBoxWareneinkaufskontogruppe.Location = new System.Drawing.Point(664, 32);
			this.ComboBoxWareneinkaufskontogruppe.Name = "ComboBoxWareneinkaufskontogruppe";
			this.ComboBoxWareneinkaufskontogruppe.SelectedDALItemView = null;
			this.ComboBoxWareneinkaufskontogruppe.SelectedKonstante = null;
			this.ComboBoxWareneinkaufskontogruppe.SelectedKonstanteWert = "";
			this.ComboBoxWareneinkaufskontogruppe.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxWareneinkaufskontogruppe.TabIndex = 4;
			// 
			// LabelPreisliste
			// 
			this.LabelPreisliste.Location = new System.Drawing.Point(16, 32);
			this.LabelPreisliste.Name = "LabelPreisliste";
			this.LabelPreisliste.Size = new System.Drawing.Size(192, 21);
			this.LabelPreisliste.TabIndex = 14;
			this.LabelPreisliste.Text = "Preisliste";
			// 
			// TextBoxKundennummer
			// 
			this.TextBoxKundennummer.Location = new System.Drawing.Point(664, 80);
			this.TextBoxKundennummer.Name = "TextBoxKundennummer";
			this.TextBoxKundennummer.Size = new System.Drawing.Size(232, 22);
			this.TextBoxKundennummer.TabIndex = 6;
			this.TextBoxKundennummer.Text = "";
			// 
			// TextBoxVerrechnungskonto
			// 
			this.TextBoxVerrechnungskonto.AllowNegativeNumbers = false;
			this.TextBoxVerrechnungskonto.Decimal = ((System.Byte)(0));
			this.TextBoxVerrechnungskonto.Location = new System.Drawing.Point(664, 56);
			this.TextBoxVerrechnungskonto.Name = "TextBoxVerrechnungskonto";
			this.TextBoxVerrechnungskonto.Size = new System.Drawing.Size(232, 22);
			this.TextBoxVerrechnungskonto.TabIndex = 5;
			this.TextBoxVerrechnungskonto.Text = "";
			this.TextBoxVerrechnungskonto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerrechnungskonto.Value = 0;
			// 
			// ComboBoxPreisliste
			// 
			this.ComboBoxPreisliste.DALItemViewList = null;
			this.ComboBoxPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxPreisliste.Konstanten = null;
			this.ComboBoxPreisliste.Location = new System.Drawing.Point(184, 32);
			this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
			this.ComboBoxPreisliste.SelectedDALItemView = null;
			this.ComboBoxPreisliste.SelectedKonstante = null;
			this.ComboBoxPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxPreisliste.Size = new System.Drawing.Size(216, 24);
			this.ComboBoxPreisliste.TabIndex = 1;
			// 
			// ComboBoxZahlungsbedingung
			// 
			this.ComboBoxZahlungsbedingung.DALItemViewList = null;
			this.ComboBoxZahlungsbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxZahlungsbedingung.Konstanten = null;
			this.ComboBoxZahlungsbedingung.Location = new System.Drawing.Point(664, 216);
			this.ComboBoxZahlungsbedingung.Name = "ComboBoxZahlungsbedingung";
			this.ComboBoxZahlungsbedingung.SelectedDALItemView = null;
			this.ComboBoxZahlungsbedingung.SelectedKonstante = null;
			this.ComboBoxZahlungsbedingung.SelectedKonstanteWert = "";
			this.ComboBoxZahlungsbedingung.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxZahlungsbedingung.TabIndex = 11;
			this.ComboBoxZahlungsbedingung.SelectedIndexChanged += new System.EventHandler(this.UpdateView);
			// 
			// ComboBoxBranche
			// 
			this.ComboBoxBranche.DALItemViewList = null;
			this.ComboBoxBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBranche.Konstanten = null;
			this.ComboBoxBranche.Location = new System.Drawing.Point(184, 264);
			this.ComboBoxBranche.Name = "ComboBoxBranche";
			this.ComboBoxBranche.SelectedDALItemView = null;
			this.ComboBoxBranche.SelectedKonstante = null;
			this.ComboBoxBranche.SelectedKonstanteWert = "";
			this.ComboBoxBranche.Size = new System.Drawing.Size(216, 24);
			this.ComboBoxBranche.TabIndex = 12;
			// 
			// ComboBoxWährung
			// 
			this.ComboBoxWährung.DALItemViewList = null;
			this.ComboBoxWährung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWährung.Konstanten = null;
			this.ComboBoxWährung.Location = new System.Drawing.Point(184, 56);
			this.ComboBoxWährung.Name = "ComboBoxWährung";
			this.ComboBoxWährung.SelectedDALItemView = null;
			this.ComboBoxWährung.SelectedKonstante = null;
			this.ComboBoxWährung.SelectedKonstanteWert = "";
			this.ComboBoxWährung.Size = new System.Drawing.Size(216, 24);
			this.ComboBoxWährung.TabIndex = 2;
			// 
			// ComboBoxLieferantengruppe
			// 
			this.ComboBoxLieferantengruppe.DALItemViewList = null;
			this.ComboBoxLieferantengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxLieferantengruppe.Konstanten = null;
			this.ComboBoxLieferantengruppe.Location = new System.Drawing.Point(184, 288);
			this.ComboBoxLieferantengruppe.Name = "ComboBoxLieferantengruppe";
			this.ComboBoxLieferantengruppe.SelectedDALItemView = null;
			this.ComboBoxLieferantengruppe.SelectedKonstante = null;
			this.ComboBoxLieferantengruppe.SelectedKonstanteWert = "";
			this.ComboBoxLieferantengruppe.Size = new System.Drawing.Size(216, 24);
			this.ComboBoxLieferantengruppe.TabIndex = 13;
			// 
			// ComboBoxVersandart
			// 
			this.ComboBoxVersandart.DALItemViewList = null;
			this.ComboBoxVersandart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVersandart.Konstanten = null;
			this.ComboBoxVersandart.Location = new System.Drawing.Point(664, 168);
			this.ComboBoxVersandart.Name = "ComboBoxVersandart";
			this.ComboBoxVersandart.SelectedDALItemView = null;
			this.ComboBoxVersandart.SelectedKonstante = null;
			this.ComboBoxVersandart.SelectedKonstanteWert = "";
			this.ComboBoxVersandart.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxVersandart.TabIndex = 9;
			// 
			// TextBoxAnzahlBestellungen
			// 
			this.TextBoxAnzahlBestellungen.AllowNegativeNumbers = false;
			this.TextBoxAnzahlBestellungen.Decimal = ((System.Byte)(0));
			this.TextBoxAnzahlBestellungen.Location = new System.Drawing.Point(184, 176);
			this.TextBoxAnzahlBestellungen.Name = "TextBoxAnzahlBestellungen";
			this.TextBoxAnzahlBestellungen.Size = new System.Drawing.Size(88, 22);
			this.TextBoxAnzahlBestellungen.TabIndex = 8;
			this.TextBoxAnzahlBestellungen.Text = "";
			this.TextBoxAnzahlBestellungen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAnzahlBestellungen.Value = 0;
			// 
			// ComboBoxLieferbedingung
			// 
			this.ComboBoxLieferbedingung.DALItemViewList = null;
			this.ComboBoxLieferbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxLieferbedingung.Konstanten = null;
			this.ComboBoxLieferbedingung.Location = new System.Drawing.Point(664, 192);
			this.ComboBoxLieferbedingung.Name = "ComboBoxLieferbedingung";
			this.ComboBoxLieferbedingung.SelectedDALItemView = null;
			this.ComboBoxLieferbedingung.SelectedKonstante = null;
			this.ComboBoxLieferbedingung.SelectedKonstanteWert = "";
			this.ComboBoxLieferbedingung.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxLieferbedingung.TabIndex = 10;
			// 
			// LabelLieferbedingung
			// 
			this.LabelLieferbedingung.Location = new System.Drawing.Point(456, 192);
			this.LabelLieferbedingung.Name = "LabelLieferbedingung";
			this.LabelLieferbedingung.Size = new System.Drawing.Size(192, 21);
			this.LabelLieferbedingung.TabIndex = 11;
			this.LabelLieferbedingung.Text = "Lieferbedingung";
			// 
			// LabelVersandart
			// 
			this.LabelVersandart.Location = new System.Drawing.Point(456, 168);
			this.LabelVersandart.Name = "LabelVersandart";
			this.LabelVersandart.Size = new System.Drawing.Size(192, 21);
			this.LabelVersandart.TabIndex = 13;
			this.LabelVersandart.Text = "Versandart";
			// 
			// LabelKundennummer
			// 
			this.LabelKundennummer.Location = new System.Drawing.Point(456, 80);
			this.LabelKundennummer.Name = "LabelKundennummer";
			this.LabelKundennummer.Size = new System.Drawing.Size(224, 24);
			this.LabelKundennummer.TabIndex = 15;
			this.LabelKundennummer.Text = "Kundenummer beim Lieferanten";
			// 
			// LabelZahlungsbedingung
			// 
			this.LabelZahlungsbedingung.Location = new System.Drawing.Point(456, 216);
			this.LabelZahlungsbedingung.Name = "LabelZahlungsbedingung";
			this.LabelZahlungsbedingung.Size = new System.Drawing.Size(192, 21);
			this.LabelZahlungsbedingung.TabIndex = 16;
			this.LabelZahlungsbedingung.Text = "Zahlungsbedingung";
			// 
			// LabelWährung
			// 
			this.LabelWährung.Location = new System.Drawing.Point(16, 56);
			this.LabelWährung.Name = "LabelWährung";
			this.LabelWährung.Size = new System.Drawing.Size(192, 21);
			this.LabelWährung.TabIndex = 17;
			this.LabelWährung.Text = "Währung";
			// 
			// LabelVerrechnungskontoFIBU
			// 
			this.LabelVerrechnungskontoFIBU.Location = new System.Drawing.Point(456, 56);
			this.LabelVerrechnungskontoFIBU.Name = "LabelVerrechnungskontoFIBU";
			this.LabelVerrechnungskontoFIBU.Size = new System.Drawing.Size(192, 21);
			this.LabelVerrechnungskontoFIBU.TabIndex = 18;
			this.LabelVerrechnungskontoFIBU.Text = "Verrechnungskonto FIBU";
			// 
			// LabelBranche
			// 
			this.LabelBranche.Location = new System.Drawing.Point(16, 264);
			this.LabelBranche.Name = "LabelBranche";
			this.LabelBranche.Size = new System.Drawing.Size(192, 21);
			this.LabelBranche.TabIndex = 19;
			this.LabelBranche.Text = "Branche";
			// 
			// LabelAnzahlBestellformulare
			// 
			this.LabelAnzahlBestellformulare.Location = new System.Drawing.Point(16, 168);
			this.LabelAnzahlBestellformulare.Name = "LabelAnzahlBestellformulare";
			this.LabelAnzahlBestellformulare.Size = new System.Drawing.Size(192, 21);
			this.LabelAnzahlBestellformulare.TabIndex = 20;
			this.LabelAnzahlBestellformulare.Text = "Bestellungen";
			// 
			// LabelLieferantengruppe
			// 
			this.LabelLieferantengruppe.Location = new System.Drawing.Point(16, 288);
			this.LabelLieferantengruppe.Name = "LabelLieferantengruppe";
			this.LabelLieferantengruppe.Size = new System.Drawing.Size(192, 21);
			this.LabelLieferantengruppe.TabIndex = 21;
			this.LabelLieferantengruppe.Text = "Lieferantengruppe";
			// 
			// LabelSprache
			// 
			this.LabelSprache.Location = new System.Drawing.Point(456, 104);
			this.LabelSprache.Name = "LabelSprache";
			this.LabelSprache.Size = new System.Drawing.Size(192, 21);
			this.LabelSprache.TabIndex = 65;
			this.LabelSprache.Text = "Sprache";
			// 
			// ComboBoxSprache
			// 
			this.ComboBoxSprache.DALItemViewList = null;
			this.ComboBoxSprache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSprache.Konstanten = null;
			this.ComboBoxSprache.Location = new System.Drawing.Point(664, 104);
			this.ComboBoxSprache.Name = "ComboBoxSprache";
			this.ComboBoxSprache.SelectedDALItemView = null;
			this.ComboBoxSprache.SelectedKonstante = null;
			this.ComboBoxSprache.SelectedKonstanteWert = "";
			this.ComboBoxSprache.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxSprache.TabIndex = 7;
			// 
			// LabelAllgemeineDaten
			// 
			this.LabelAllgemeineDaten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelAllgemeineDaten.Location = new System.Drawing.Point(16, 8);
			this.LabelAllgemeineDaten.Name = "LabelAllgemeineDaten";
			this.LabelAllgemeineDaten.Size = new System.Drawing.Size(384, 21);
			this.LabelAllgemeineDaten.TabIndex = 17;
			this.LabelAllgemeineDaten.Text = "Allgemeine Daten";
			// 
			// LabelAnzahlAusdrucke
			// 
			this.LabelAnzahlAusdrucke.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelAnzahlAusdrucke.Location = new System.Drawing.Point(16, 144);
			this.LabelAnzahlAusdrucke.Name = "LabelAnzahlAusdrucke";
			this.LabelAnzahlAusdrucke.Size = new System.Drawing.Size(384, 21);
			this.LabelAnzahlAusdrucke.TabIndex = 17;
			this.LabelAnzahlAusdrucke.Text = "Anzahl Ausdrucke";
			// 
			// LabelStatistik
			// 
			this.LabelStatistik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelStatistik.Location = new System.Drawing.Point(16, 240);
			this.LabelStatistik.Name = "LabelStatistik";
			this.LabelStatistik.Size = new System.Drawing.Size(384, 21);
			this.LabelStatistik.TabIndex = 17;
			this.LabelStatistik.Text = "Statistik";
			// 
			// LabelKonditionen
			// 
			this.LabelKonditionen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKonditionen.Location = new System.Drawing.Point(456, 144);
			this.LabelKonditionen.Name = "LabelKonditionen";
			this.LabelKonditionen.Size = new System.Drawing.Size(128, 21);
			this.LabelKonditionen.TabIndex = 17;
			this.LabelKonditionen.Text = "Konditionen";
			// 
			// LabelWareneinkaufskontogruppe
			// 
			this.LabelWareneinkaufskontogruppe.Location = new System.Drawing.Point(456, 32);
			this.LabelWareneinkaufskontogruppe.Name = "LabelWareneinkaufskontogruppe";
			this.LabelWareneinkaufskontogruppe.Size = new System.Drawing.Size(200, 21);
			this.LabelWareneinkaufskontogruppe.TabIndex = 18;
			this.LabelWareneinkaufskontogruppe.Text = "Wareneinkaufskontogruppe";
			// 
			// ZahlungsbedingungLieferanten
			// 
			this.ZahlungsbedingungLieferanten.Enabled = false;
			this.ZahlungsbedingungLieferanten.Location = new System.Drawing.Point(456, 240);
			this.ZahlungsbedingungLieferanten.Name = "ZahlungsbedingungLieferanten";
			this.ZahlungsbedingungLieferanten.Size = new System.Drawing.Size(440, 24);
			this.ZahlungsbedingungLieferanten.TabIndex = 67;
			this.ZahlungsbedingungLieferanten.Text = "keine Angabe";
			this.ZahlungsbedingungLieferanten.Zahlungsbedingung = null;
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.ComboBoxUmsatzsteuergruppe,
																				this.LabelKundenUmsatzsteuergruppe,
																				this.ComboBoxBranche,
																				this.ComboBoxPreisliste,
																				this.TextBoxAnzahlBestellungen,
																				this.TextBoxKundennummer,
																				this.ComboBoxWährung,
																				this.TextBoxVerrechnungskonto,
																				this.ComboBoxZahlungsbedingung,
																				this.ComboBoxLieferantengruppe,
																				this.ComboBoxWareneinkaufskontogruppe,
																				this.ComboBoxVersandart,
																				this.ComboBoxSprache,
																				this.ComboBoxLieferbedingung,
																				this.LabelAllgemeineDaten,
																				this.LabelAnzahlAusdrucke,
																				this.LabelBranche,
																				this.LabelStatistik,
																				this.LabelAnzahlBestellformulare,
																				this.LabelPreisliste,
																				this.LabelLieferantengruppe,
																				this.LabelWährung,
																				this.LabelVerrechnungskontoFIBU,
																				this.LabelVersandart,
																				this.LabelLieferbedingung,
																				this.LabelSprache,
																				this.LabelKonditionen,
																				this.LabelKundennummer,
																				this.LabelWareneinkaufskontogruppe,
																				this.LabelZahlungsbedingung,
																				this.ZahlungsbedingungLieferanten
																			});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(904, 320);
			this.Panel.TabIndex = 68;
			// 
			// ComboBoxUmsatzsteuergruppe
			// 
			this.ComboBoxUmsatzsteuergruppe.DALItemViewList = null;
			this.ComboBoxUmsatzsteuergruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxUmsatzsteuergruppe.Konstanten = null;
			this.ComboBoxUmsatzsteuergruppe.Location = new System.Drawing.Point(184, 80);
			this.ComboBoxUmsatzsteuergruppe.Name = "ComboBoxUmsatzsteuergruppe";
			this.ComboBoxUmsatzsteuergruppe.SelectedDALItemView = null;
			this.ComboBoxUmsatzsteuergruppe.SelectedKonstante = null;
			this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteWert = "";
			this.ComboBoxUmsatzsteuergruppe.Size = new System.Drawing.Size(216, 24);
			this.ComboBoxUmsatzsteuergruppe.TabIndex = 68;
			// 
			// LabelKundenUmsatzsteuergruppe
			// 
			this.LabelKundenUmsatzsteuergruppe.Location = new System.Drawing.Point(16, 80);
			this.LabelKundenUmsatzsteuergruppe.Name = "LabelKundenUmsatzsteuergruppe";
			this.LabelKundenUmsatzsteuergruppe.Size = new System.Drawing.Size(168, 21);
			this.LabelKundenUmsatzsteuergruppe.TabIndex = 69;
			this.LabelKundenUmsatzsteuergruppe.Text = "UST - Gruppe";
			// 
			// KontaktLieferantenzusatzdatenControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.Panel});
			this.Name = "KontaktLieferantenzusatzdatenControl";
			this.Size = new System.Drawing.Size(904, 320);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
