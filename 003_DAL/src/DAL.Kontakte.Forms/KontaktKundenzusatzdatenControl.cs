/*
 * A Windows Forms page that shows and edits a contact's Kundenzusatzdaten inside a host
 * KontakteControl. The host-taking constructor keeps the host, merges menus, builds the controls
 * and then places the optional Hogast and Spedition panels according to project switches.
 * InitViewLists fills the lookup lists from the host's company data. BindToData then ties every
 * editor to the current contact's KundenzusatzdatenItem and subscribes to its Changed event, so
 * each data change reruns UpdateView. UpdateView refreshes the Pfand fields, the invalid-UID
 * warning and the read-only payment-condition display, and the UID warning is also refreshed
 * directly while the user types.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DAL;
using DAL.Common;
using DAL.Konstante;
using DAL.Stammdaten;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante.Forms;

namespace DAL.Kontakte.Forms
{
    #region - Kundendaten -
    /// <summary>
    /// A page hosted by a KontakteControl; the host supplies both the company data (lookup lists,
    /// project switches) and the contact whose data is edited.
    /// </summary>
    public class KontaktKundenzusatzdatenControl : ControlBase
    {
        #region - Variablen -
        /// <summary>
        /// A disabled display of the selected payment condition; it is rebuilt from the item in
        /// BindToData and in every UpdateView.
        /// </summary>
        private ZahlungsbedingungControl ZahlungsbedingungKunden;
        private Label LabelAnzahlAngebote;
        private Label LabelAnzahlAuftragsbestätigungen;
        private Label LabelAnzahlLieferscheine;
        private Label LabelAnzahlRechnungen;
        private Label LabelBLZ;
        private Label LabelBranche;
        private Label LabelKontonummer;
        private Label LabelKreditlimit;
        private Label LabelKundengruppe;
        private Label LabelLieferbedingung;
        private Label LabelPreisliste;
        private Label LabelRechnungsart;
        private Label LabelSprache;
        private Label LabelVerkaufsgebiet;
        private Label LabelVerrechningskontoFIBU;
        private Label LabelVersandart;
        private Label LabelVertreter1;
        private Label LabelVertreter2;
        private Label LabelWährung;
        private Label LabelZahlungsbedingung;
        private Label LabelUID;
        private ComboBoxKonstante ComboBoxBranche;
        private ComboBoxKonstante ComboBoxKundengruppe;
        private ComboBoxKonstante ComboBoxLieferbedingung;
        private ComboBoxKonstante ComboBoxPreisliste;
        private ComboBoxKonstante ComboBoxRechnungsart;
        private ComboBoxKonstante ComboBoxSprache;
        private ComboBoxKonstante ComboBoxVerkaufsgebiet;
        private ComboBoxKonstante ComboBoxVersandart;
        private ComboBoxKonstante ComboBoxWährung;
        private ComboBoxKonstante ComboBoxZahlungsbedingung;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlAngebote;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlAuftragsbestätigungen;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlLieferscheine;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxAnzahlRechnungen;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxBLZ;
        private TextBox TextBoxKontonummer;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxKreditlimit;
        private TextBox TextBoxUID;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxVerrechnungskontoFIBU;
        private TextBoxKontakt TextBoxVertreter1;
        private TextBoxKontakt TextBoxVertreter2;
        /// <summary>
        /// Die Kontakte Klasse in der diese Klasse gehostet wird.
        /// </summary>
        private KontakteControl _KontakteControl = null;
        private Label LabelUmsatzsteuergruppe;
        private Label LabelErlöskontogruppe;
        private Label LabelAnzahlAsudrucke;
        private Label LabelKonditionen;
        private Label LabelStatistik;
        private Label LabelBankverbindung;
        private Label LabelAllgemeineDaten;
        private Label LabelBankverbindungstext;
        private ComboBoxKonstante ComboBoxErlöskontogruppe;
        private ComboBoxKonstante ComboBoxBVT;
        private ComboBoxKonstante ComboBoxUmsatzsteuergruppe;
        private ComboBoxKonstante ComboBoxUmsatzsteuerbefreiungstext;
        /// <summary>
        /// The warning shown by UpdateView and TextBoxUID_TextChanged when a non-empty UID fails
        /// UID.Check; the designer starts it hidden.
        /// </summary>
        private Teslab.BlinkLabel.BlinkLabel LabelUngültigeUIDNummer;
        private Teslab.AutoScalePanel.AutoScalePanel Panel;
        private Label LabelUmsatzsteuerbefreiungstext;
        private Teslab.YesNoControl.YesNoControl YesNoPfandBerechnen;
        private Label LabelPfandBerechnen;
        private Label LabelHogastGLN;
        private TextBox TextBoxHogastGLN;
        private Label LabelHogastMNR;
        private Teslab.DoubleTextBox.DoubleTextBox TextBoxHogastMNR;
		private Label LabelHogast;
		private Label LabelBruttoNetto;
		private Teslab.YesNoControl.YesNoControl YesNoBruttoNetto;
		private TextBox TextBoxFASteuernummer;
		private Label LabelVollmacht;
		private TextBox TextBoxVollmacht;
		private TextBox TextBoxAbgabenKonto;
		/// <summary>
		/// A panel that starts hidden; setBrachenControls shows it and moves it below PanelHogast,
		/// or up into PanelHogast's slot.
		/// </summary>
		private Panel PanelSpedition;
		private System.Windows.Forms.Label LabelFASteuernummer;
		private System.Windows.Forms.Label LabelSpedition;
		private System.Windows.Forms.Panel PanelHogast;
        private Label LabelAbgabenkonto;
        #endregion
        #region - Konstruktor( en ) -
        /// <summary>
        /// Builds the controls only and leaves _KontakteControl null; InitViewLists (outside
        /// DesignMode), BindToData, UpdateView and setBrachenControls all read the host, which only
        /// the other constructor sets.
        /// </summary>
        public KontaktKundenzusatzdatenControl()
        {
            InitializeComponent();

        }
        public KontaktKundenzusatzdatenControl(KontakteControl _KontakteControl)
        {
            this._KontakteControl = _KontakteControl;

            MergeMenu(_KontakteControl);
            InitializeComponent();

            // This must run after InitializeComponent, because it uses PanelHogast and
            // PanelSpedition, which are still null before then.
            setBrachenControls();
        }
        #endregion

        #region - Public : Überschriebene Methoden -
        /// <summary>
        /// Fills the choices for each ComboBoxKonstante and the two Vertreter boxes from the host's
        /// company data; these choices are independent of the contact being shown.
        /// </summary>
        public override void InitViewLists()
        {
            // In the designer no host is set, so reading _KontakteControl below would fail.
            if (DesignMode) return;

            FirmenDaten FirmenDaten = _KontakteControl._FirmenDaten;
            Konstanten Konstanten = FirmenDaten.Konstanten;
            
            ComboBoxBranche.Konstanten = Konstanten.Branche;
            ComboBoxKundengruppe.Konstanten = Konstanten.Kundengruppe;
            ComboBoxLieferbedingung.Konstanten = Konstanten.Lieferbedingung;
            ComboBoxPreisliste.Konstanten = Konstanten.Preisliste;
            ComboBoxRechnungsart.Konstanten = Konstanten.Rechnungsart;
            ComboBoxSprache.Konstanten = Konstanten.Sprache;
            ComboBoxVerkaufsgebiet.Konstanten = Konstanten.Verkaufsgebiet;
            ComboBoxVersandart.Konstanten = Konstanten.Versandart;
            ComboBoxWährung.Konstanten = Konstanten.Währung;
            ComboBoxZahlungsbedingung.Konstanten = Konstanten.Zahlungsbedingung;
            ComboBoxErlöskontogruppe.Konstanten = Konstanten.Erlöskontogruppe;
            ComboBoxBVT.Konstanten = Konstanten.Bankverbindungstext;
            ComboBoxUmsatzsteuergruppe.Konstanten = Konstanten.Umsatzsteuergruppe;
            ComboBoxUmsatzsteuerbefreiungstext.Konstanten = Konstanten.Umsatzsteuerbefreiungstext;

            // With no representative chosen, both boxes fall back to
            // KontakteItemView.KeineAdresse.
            TextBoxVertreter1.DefaultValue = KontakteItemView.KeineAdresse;
            TextBoxVertreter2.DefaultValue = KontakteItemView.KeineAdresse;
            // Both Vertreter boxes search the same list instance taken from the company data.
            KontakteViewList _KontaktViewList = FirmenDaten.VertreterViewList;
            TextBoxVertreter1.KontakteViewList = _KontaktViewList;
            TextBoxVertreter2.KontakteViewList = _KontaktViewList;
        }
        /// <summary>
        /// Binds each editor to a named property of the current contact's item. Call it once per
        /// control instance: a second call adds a second binding for the same control property, and
        /// Windows Forms rejects that with an ArgumentException. Always returns true.
        /// </summary>
        public override bool BindToData()
        {
            KundenzusatzdatenItem KundenzusatzdatenItem = _KontakteControl._AktuellerKontakt.Kundenzusatzdaten;
            ComboBoxPreisliste.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Preisliste");
            ComboBoxBranche.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Branche");
            ComboBoxKundengruppe.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Kundengruppe");
            ComboBoxVersandart.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Versandart");
            ComboBoxLieferbedingung.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Lieferbedingung");
            ComboBoxZahlungsbedingung.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Zahlungsbedingung");
            ComboBoxWährung.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Währung");
            ComboBoxSprache.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Sprache");
            ComboBoxVerkaufsgebiet.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Verkaufsgebiet");
            ComboBoxRechnungsart.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Rechnungsart");
            ComboBoxErlöskontogruppe.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Erlöskontogruppe");
            ComboBoxBVT.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Bankverbindungstext");
            ComboBoxUmsatzsteuergruppe.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Umsatzsteuergruppe");
            ComboBoxUmsatzsteuerbefreiungstext.DataBindings.Add("SelectedKonstante", KundenzusatzdatenItem, "Umsatzsteuerbefreiungstext");

            // The numeric boxes bind through Value; the designer sets zero decimals and no
            // negatives, so counts such as Anzahl_Rechnungen can only hold whole non-negative
            // numbers.
            TextBoxAnzahlRechnungen.DataBindings.Add("Value", KundenzusatzdatenItem, "Anzahl_Rechnungen");
            TextBoxAnzahlAuftragsbestätigungen.DataBindings.Add("Value", KundenzusatzdatenItem, "Anzahl_Auftragsbest");
            TextBoxAnzahlLieferscheine.DataBindings.Add("Value", KundenzusatzdatenItem, "Anzahl_Lieferscheine");
            TextBoxAnzahlAngebote.DataBindings.Add("Value", KundenzusatzdatenItem, "Anzahl_Angebote");
            TextBoxVerrechnungskontoFIBU.DataBindings.Add("Value", KundenzusatzdatenItem, "VerrechnungskontoFIBU");
            // UID_NR binds through Text. With the default OnValidation update mode the item
            // changes only when the box loses focus, which is why TextBoxUID_TextChanged checks
            // the box text itself.
            TextBoxUID.DataBindings.Add("Text", KundenzusatzdatenItem, "UID_NR");
            TextBoxBLZ.DataBindings.Add("Value", KundenzusatzdatenItem, "BLZ");
            TextBoxKontonummer.DataBindings.Add("Text", KundenzusatzdatenItem, "Konto");
            TextBoxKreditlimit.DataBindings.Add("Value", KundenzusatzdatenItem, "Kreditlimit");

            #region - Databindings der Kontakte -
            TextBoxVertreter1.DataBindings.Add("KontaktView", KundenzusatzdatenItem, "Vertreter1");
            TextBoxVertreter2.DataBindings.Add("KontaktView", KundenzusatzdatenItem, "Vertreter2");
            #endregion
            YesNoPfandBerechnen.DataBindings.Add("Value", KundenzusatzdatenItem, "PfandBerechnen");

            TextBoxHogastMNR.DataBindings.Add("Value", KundenzusatzdatenItem, "HogastMNR");
            TextBoxHogastGLN.DataBindings.Add("Text", KundenzusatzdatenItem, "HogastGLN");
			YesNoBruttoNetto.DataBindings.Add("Value", KundenzusatzdatenItem, "BN_Preis");
            TextBoxFASteuernummer.DataBindings.Add("Text", KundenzusatzdatenItem, "FASteuernummer");
			TextBoxAbgabenKonto.DataBindings.Add("Text", KundenzusatzdatenItem, "Abgabenkonto");
			TextBoxVollmacht.DataBindings.Add("Text", KundenzusatzdatenItem, "Vollmacht");

            // The display is set here as well as in UpdateView, so it is filled right after
            // binding, before any Changed event has fired.
            ZahlungsbedingungKunden.Zahlungsbedingung = new ZahlungsbedingungenItemView(KundenzusatzdatenItem.Zahlungsbedingung);

            // Each call adds another handler to the item, and the handler stays attached for as
            // long as the item references this page.
            KundenzusatzdatenItem.Changed += new EventHandler(Aktualisieren);

            return true;
        }
        /// <summary>
        /// Aktualisiert den Sichtbarkeitszustand der Controls innerhalb dieser Seite.
        /// </summary>
        public void Aktualisieren(object sender, EventArgs e)
        {
            // Also wired to ComboBoxZahlungsbedingung.SelectedIndexChanged, so picking a payment
            // condition refreshes the display at once.
            UpdateView();            
        }

        /// <summary>
        /// Setzt die Felder der Brachen.
        /// </summary>
        private void setBrachenControls()
        {
            // Each flag is a case-sensitive substring test on the switch text, so the marker may
            // appear anywhere in a longer value.
            bool HogastZeigen = _KontakteControl._FirmenDaten.Projektschalter(ProjektschalterID.Ladeliste).IndexOf("HOGAST") != -1;
            bool SpeditionZeigen = _KontakteControl._FirmenDaten.Projektschalter(ProjektschalterID.AuftragsDispo).IndexOf("SPEDITION") != -1;
            // 434 is PanelHogast's designer Y position. With Hogast shown, Spedition goes to 434 +
            // 54 = 488; with Hogast hidden it moves up to 434 and fills the gap.
            int Offset = 434;
            this.PanelHogast.Visible = HogastZeigen;
            if (HogastZeigen) Offset += this.PanelHogast.Size.Height;
            this.PanelSpedition.Visible = SpeditionZeigen;
            // When Spedition is hidden its location is left unchanged, since it cannot be seen
            // anyway.
            if (SpeditionZeigen)
                this.PanelSpedition.Location = new System.Drawing.Point(0, Offset);
        }
        /// <summary>
        /// Recomputes the visibility and display state from the project switch and the current
        /// item. It runs on each Changed event and on each payment-condition selection.
        /// </summary>
        public override void UpdateView()
        {
            // The Pfand label and its Ja/Nein control are shown only when the AuftragsDispo switch
            // contains GETRÄNKE.
            bool PfandAnzeigen = _KontakteControl._FirmenDaten.Projektschalter(ProjektschalterID.AuftragsDispo).IndexOf("GETRÄNKE") != -1;
            LabelPfandBerechnen.Visible = PfandAnzeigen;
            YesNoPfandBerechnen.Visible = PfandAnzeigen;
            
            KundenzusatzdatenItem KundenzusatzdatenItem = _KontakteControl._AktuellerKontakt.Kundenzusatzdaten;
            // An empty UID never shows the warning; a non-empty one shows it only when UID.Check
            // returns false.
            LabelUngültigeUIDNummer.Visible = KundenzusatzdatenItem.UID_NR != "" && !UID.Check(KundenzusatzdatenItem.UID_NR);

            // A new view object is built on every call, so the display always wraps the item's
            // current Zahlungsbedingung.
            ZahlungsbedingungKunden.Zahlungsbedingung = new ZahlungsbedingungenItemView(KundenzusatzdatenItem.Zahlungsbedingung);
        }

        #region - InitializeComponent -
        /// <summary>
        /// Layout for the page. Panel fills the 872 x 568 control. Only
        /// ComboBoxZahlungsbedingung.SelectedIndexChanged and TextBoxUID.TextChanged get handlers
        /// here, and PanelHogast, PanelSpedition and the UID warning start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelAnzahlAngebote = new System.Windows.Forms.Label();
            this.LabelAnzahlAuftragsbestätigungen = new System.Windows.Forms.Label();
            this.LabelAnzahlLieferscheine = new System.Windows.Forms.Label();
            this.LabelAnzahlRechnungen = new System.Windows.Forms.Label();
            this.LabelBLZ = new System.Windows.Forms.Label();
            this.LabelBranche = new System.Windows.Forms.Label();
            this.LabelKontonummer = new System.Windows.Forms.Label();
            this.LabelKreditlimit = new System.Windows.Forms.Label();
            this.LabelKundengruppe = new System.Windows.Forms.Label();
            this.LabelLieferbedingung = new System.Windows.Forms.Label();
            this.LabelPreisliste = new System.Windows.Forms.Label();
            this.LabelRechnungsart = new System.Windows.Forms.Label();
            this.LabelSprache = new System.Windows.Forms.Label();
            this.LabelVerkaufsgebiet = new System.Windows.Forms.Label();
            this.LabelVerrechningskontoFIBU = new System.Windows.Forms.Label();
            this.LabelVersandart = new System.Windows.Forms.Label();
            this.LabelVertreter1 = new System.Windows.Forms.Label();
            this.LabelVertreter2 = new System.Windows.Forms.Label();
            this.LabelWährung = new System.Windows.Forms.Label();
            this.LabelZahlungsbedingung = new System.Windows.Forms.Label();
            this.LabelUID = new System.Windows.Forms.Label();
            this.TextBoxAnzahlAngebote = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxAnzahlAuftragsbestätigungen = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxAnzahlLieferscheine = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxAnzahlRechnungen = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxBLZ = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxKontonummer = new System.Windows.Forms.TextBox();
            this.TextBoxKreditlimit = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxUID = new System.Windows.Forms.TextBox();
            this.TextBoxVerrechnungskontoFIBU = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelUmsatzsteuergruppe = new System.Windows.Forms.Label();
            this.LabelErlöskontogruppe = new System.Windows.Forms.Label();
            this.LabelAnzahlAsudrucke = new System.Windows.Forms.Label();
            this.LabelKonditionen = new System.Windows.Forms.Label();
            this.LabelStatistik = new System.Windows.Forms.Label();
            this.LabelBankverbindung = new System.Windows.Forms.Label();
            this.LabelAllgemeineDaten = new System.Windows.Forms.Label();
            this.LabelBankverbindungstext = new System.Windows.Forms.Label();
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.PanelHogast = new System.Windows.Forms.Panel();
            this.TextBoxHogastMNR = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelHogast = new System.Windows.Forms.Label();
            this.LabelHogastMNR = new System.Windows.Forms.Label();
            this.TextBoxHogastGLN = new System.Windows.Forms.TextBox();
            this.LabelHogastGLN = new System.Windows.Forms.Label();
            this.PanelSpedition = new System.Windows.Forms.Panel();
            this.LabelAbgabenkonto = new System.Windows.Forms.Label();
            this.LabelFASteuernummer = new System.Windows.Forms.Label();
            this.LabelVollmacht = new System.Windows.Forms.Label();
            this.LabelSpedition = new System.Windows.Forms.Label();
            this.TextBoxAbgabenKonto = new System.Windows.Forms.TextBox();
            this.TextBoxVollmacht = new System.Windows.Forms.TextBox();
            this.TextBoxFASteuernummer = new System.Windows.Forms.TextBox();
            this.LabelBruttoNetto = new System.Windows.Forms.Label();
            this.YesNoBruttoNetto = new Teslab.YesNoControl.YesNoControl();
            this.YesNoPfandBerechnen = new Teslab.YesNoControl.YesNoControl();
            this.LabelPfandBerechnen = new System.Windows.Forms.Label();
            this.LabelUmsatzsteuerbefreiungstext = new System.Windows.Forms.Label();
            this.LabelUngültigeUIDNummer = new Teslab.BlinkLabel.BlinkLabel();
            this.ComboBoxUmsatzsteuerbefreiungstext = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxErlöskontogruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxVertreter1 = new TextBoxKontakt();
            this.ComboBoxKundengruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxBVT = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxWährung = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxVersandart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxBranche = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxVerkaufsgebiet = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxSprache = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxRechnungsart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxLieferbedingung = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxZahlungsbedingung = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxUmsatzsteuergruppe = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxVertreter2 = new TextBoxKontakt();
            this.ZahlungsbedingungKunden = new DAL.Konstante.Forms.ZahlungsbedingungControl();
            this.Panel.SuspendLayout();
            this.PanelHogast.SuspendLayout();
            this.PanelSpedition.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelAnzahlAngebote
            // 
            this.LabelAnzahlAngebote.Location = new System.Drawing.Point(16, 216);
            this.LabelAnzahlAngebote.Name = "LabelAnzahlAngebote";
            this.LabelAnzahlAngebote.Size = new System.Drawing.Size(138, 21);
            this.LabelAnzahlAngebote.TabIndex = 17;
            this.LabelAnzahlAngebote.Text = "Angebote";
            // 
            // LabelAnzahlAuftragsbestätigungen
            // 
            this.LabelAnzahlAuftragsbestätigungen.Location = new System.Drawing.Point(16, 240);
            this.LabelAnzahlAuftragsbestätigungen.Name = "LabelAnzahlAuftragsbestätigungen";
            this.LabelAnzahlAuftragsbestätigungen.Size = new System.Drawing.Size(138, 24);
            this.LabelAnzahlAuftragsbestätigungen.TabIndex = 17;
            this.LabelAnzahlAuftragsbestätigungen.Text = "Auftragsbestätigungen";
            // 
            // LabelAnzahlLieferscheine
            // 
            this.LabelAnzahlLieferscheine.Location = new System.Drawing.Point(16, 264);
            this.LabelAnzahlLieferscheine.Name = "LabelAnzahlLieferscheine";
            this.LabelAnzahlLieferscheine.Size = new System.Drawing.Size(138, 21);
            this.LabelAnzahlLieferscheine.TabIndex = 17;
            this.LabelAnzahlLieferscheine.Text = "Lieferscheine";
            // 
            // LabelAnzahlRechnungen
            // 
            this.LabelAnzahlRechnungen.Location = new System.Drawing.Point(16, 288);
            this.LabelAnzahlRechnungen.Name = "LabelAnzahlRechnungen";
            this.LabelAnzahlRechnungen.Size = new System.Drawing.Size(138, 21);
            this.LabelAnzahlRechnungen.TabIndex = 17;
            this.LabelAnzahlRechnungen.Text = "Rechnungen";
            // 
            // LabelBLZ
            // 
            this.LabelBLZ.Location = new System.Drawing.Point(472, 360);
            this.LabelBLZ.Name = "LabelBLZ";
            this.LabelBLZ.Size = new System.Drawing.Size(178, 21);
            this.LabelBLZ.TabIndex = 65;
            this.LabelBLZ.Text = "BLZ";
            // 
            // LabelBranche
            // 
            this.LabelBranche.Location = new System.Drawing.Point(16, 360);
            this.LabelBranche.Name = "LabelBranche";
            this.LabelBranche.Size = new System.Drawing.Size(138, 21);
            this.LabelBranche.TabIndex = 19;
            this.LabelBranche.Text = "Branche";
            // 
            // LabelKontonummer
            // 
            this.LabelKontonummer.Location = new System.Drawing.Point(472, 384);
            this.LabelKontonummer.Name = "LabelKontonummer";
            this.LabelKontonummer.Size = new System.Drawing.Size(178, 21);
            this.LabelKontonummer.TabIndex = 65;
            this.LabelKontonummer.Text = "Kontonummer";
            // 
            // LabelKreditlimit
            // 
            this.LabelKreditlimit.Location = new System.Drawing.Point(472, 312);
            this.LabelKreditlimit.Name = "LabelKreditlimit";
            this.LabelKreditlimit.Size = new System.Drawing.Size(168, 21);
            this.LabelKreditlimit.TabIndex = 65;
            this.LabelKreditlimit.Text = "Kreditlimit";
            // 
            // LabelKundengruppe
            // 
            this.LabelKundengruppe.Location = new System.Drawing.Point(16, 384);
            this.LabelKundengruppe.Name = "LabelKundengruppe";
            this.LabelKundengruppe.Size = new System.Drawing.Size(138, 21);
            this.LabelKundengruppe.TabIndex = 21;
            this.LabelKundengruppe.Text = "Kundengruppe";
            // 
            // LabelLieferbedingung
            // 
            this.LabelLieferbedingung.Location = new System.Drawing.Point(472, 240);
            this.LabelLieferbedingung.Name = "LabelLieferbedingung";
            this.LabelLieferbedingung.Size = new System.Drawing.Size(178, 21);
            this.LabelLieferbedingung.TabIndex = 11;
            this.LabelLieferbedingung.Text = "Lieferbedingung";
            // 
            // LabelPreisliste
            // 
            this.LabelPreisliste.Location = new System.Drawing.Point(16, 72);
            this.LabelPreisliste.Name = "LabelPreisliste";
            this.LabelPreisliste.Size = new System.Drawing.Size(138, 21);
            this.LabelPreisliste.TabIndex = 14;
            this.LabelPreisliste.Text = "Preisliste";
            // 
            // LabelRechnungsart
            // 
            this.LabelRechnungsart.Location = new System.Drawing.Point(16, 312);
            this.LabelRechnungsart.Name = "LabelRechnungsart";
            this.LabelRechnungsart.Size = new System.Drawing.Size(138, 21);
            this.LabelRechnungsart.TabIndex = 17;
            this.LabelRechnungsart.Text = "Rechnungsart";
            // 
            // LabelSprache
            // 
            this.LabelSprache.Location = new System.Drawing.Point(472, 120);
            this.LabelSprache.Name = "LabelSprache";
            this.LabelSprache.Size = new System.Drawing.Size(178, 21);
            this.LabelSprache.TabIndex = 65;
            this.LabelSprache.Text = "Sprache";
            // 
            // LabelVerkaufsgebiet
            // 
            this.LabelVerkaufsgebiet.Location = new System.Drawing.Point(16, 408);
            this.LabelVerkaufsgebiet.Name = "LabelVerkaufsgebiet";
            this.LabelVerkaufsgebiet.Size = new System.Drawing.Size(138, 21);
            this.LabelVerkaufsgebiet.TabIndex = 21;
            this.LabelVerkaufsgebiet.Text = "Verkaufsgebiet";
            // 
            // LabelVerrechningskontoFIBU
            // 
            this.LabelVerrechningskontoFIBU.Location = new System.Drawing.Point(472, 48);
            this.LabelVerrechningskontoFIBU.Name = "LabelVerrechningskontoFIBU";
            this.LabelVerrechningskontoFIBU.Size = new System.Drawing.Size(178, 21);
            this.LabelVerrechningskontoFIBU.TabIndex = 18;
            this.LabelVerrechningskontoFIBU.Text = "Verrechnungskonto FIBU";
            // 
            // LabelVersandart
            // 
            this.LabelVersandart.Location = new System.Drawing.Point(472, 216);
            this.LabelVersandart.Name = "LabelVersandart";
            this.LabelVersandart.Size = new System.Drawing.Size(178, 21);
            this.LabelVersandart.TabIndex = 13;
            this.LabelVersandart.Text = "Versandart";
            // 
            // LabelVertreter1
            // 
            this.LabelVertreter1.Location = new System.Drawing.Point(472, 72);
            this.LabelVertreter1.Name = "LabelVertreter1";
            this.LabelVertreter1.Size = new System.Drawing.Size(178, 21);
            this.LabelVertreter1.TabIndex = 17;
            this.LabelVertreter1.Text = "Vertreter 1";
            // 
            // LabelVertreter2
            // 
            this.LabelVertreter2.Location = new System.Drawing.Point(472, 96);
            this.LabelVertreter2.Name = "LabelVertreter2";
            this.LabelVertreter2.Size = new System.Drawing.Size(178, 21);
            this.LabelVertreter2.TabIndex = 22;
            this.LabelVertreter2.Text = "Vertreter 2";
            // 
            // LabelWährung
            // 
            this.LabelWährung.Location = new System.Drawing.Point(16, 24);
            this.LabelWährung.Name = "LabelWährung";
            this.LabelWährung.Size = new System.Drawing.Size(138, 21);
            this.LabelWährung.TabIndex = 17;
            this.LabelWährung.Text = "Währung";
            // 
            // LabelZahlungsbedingung
            // 
            this.LabelZahlungsbedingung.Location = new System.Drawing.Point(472, 264);
            this.LabelZahlungsbedingung.Name = "LabelZahlungsbedingung";
            this.LabelZahlungsbedingung.Size = new System.Drawing.Size(178, 21);
            this.LabelZahlungsbedingung.TabIndex = 16;
            this.LabelZahlungsbedingung.Text = "Zahlungsbedingung";
            // 
            // LabelUID
            // 
            this.LabelUID.Location = new System.Drawing.Point(16, 96);
            this.LabelUID.Name = "LabelUID";
            this.LabelUID.Size = new System.Drawing.Size(138, 21);
            this.LabelUID.TabIndex = 65;
            this.LabelUID.Text = "UID - Nummer";
            // 
            // TextBoxAnzahlAngebote
            // 
            this.TextBoxAnzahlAngebote.AllowNegativeNumbers = false;
            this.TextBoxAnzahlAngebote.Decimal = 0;
            this.TextBoxAnzahlAngebote.Location = new System.Drawing.Point(160, 216);
            this.TextBoxAnzahlAngebote.Name = "TextBoxAnzahlAngebote";
            this.TextBoxAnzahlAngebote.Size = new System.Drawing.Size(264, 20);
            this.TextBoxAnzahlAngebote.TabIndex = 21;
            this.TextBoxAnzahlAngebote.Text = "0";
            this.TextBoxAnzahlAngebote.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAnzahlAngebote.Value = ((double)(0D));
            // 
            // TextBoxAnzahlAuftragsbestätigungen
            // 
            this.TextBoxAnzahlAuftragsbestätigungen.AllowNegativeNumbers = false;
            this.TextBoxAnzahlAuftragsbestätigungen.Decimal = 0;
            this.TextBoxAnzahlAuftragsbestätigungen.Location = new System.Drawing.Point(160, 240);
            this.TextBoxAnzahlAuftragsbestätigungen.Name = "TextBoxAnzahlAuftragsbestätigungen";
            this.TextBoxAnzahlAuftragsbestätigungen.Size = new System.Drawing.Size(264, 20);
            this.TextBoxAnzahlAuftragsbestätigungen.TabIndex = 22;
            this.TextBoxAnzahlAuftragsbestätigungen.Text = "0";
            this.TextBoxAnzahlAuftragsbestätigungen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAnzahlAuftragsbestätigungen.Value = ((double)(0D));
            // 
            // TextBoxAnzahlLieferscheine
            // 
            this.TextBoxAnzahlLieferscheine.AllowNegativeNumbers = false;
            this.TextBoxAnzahlLieferscheine.Decimal = 0;
            this.TextBoxAnzahlLieferscheine.Location = new System.Drawing.Point(160, 264);
            this.TextBoxAnzahlLieferscheine.Name = "TextBoxAnzahlLieferscheine";
            this.TextBoxAnzahlLieferscheine.Size = new System.Drawing.Size(264, 20);
            this.TextBoxAnzahlLieferscheine.TabIndex = 23;
            this.TextBoxAnzahlLieferscheine.Text = "0";
            this.TextBoxAnzahlLieferscheine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAnzahlLieferscheine.Value = ((double)(0D));
            // 
            // TextBoxAnzahlRechnungen
            // 
            this.TextBoxAnzahlRechnungen.AllowNegativeNumbers = false;
            this.TextBoxAnzahlRechnungen.Decimal = 0;
            this.TextBoxAnzahlRechnungen.Location = new System.Drawing.Point(160, 288);
            this.TextBoxAnzahlRechnungen.Name = "TextBoxAnzahlRechnungen";
            this.TextBoxAnzahlRechnungen.Size = new System.Drawing.Size(264, 20);
            this.TextBoxAnzahlRechnungen.TabIndex = 24;
            this.TextBoxAnzahlRechnungen.Text = "0";
            this.TextBoxAnzahlRechnungen.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxAnzahlRechnungen.Value = ((double)(0D));
            // 
            // TextBoxBLZ
            // 
            this.TextBoxBLZ.AllowNegativeNumbers = false;
            this.TextBoxBLZ.Decimal = 0;
            this.TextBoxBLZ.Location = new System.Drawing.Point(656, 360);
            this.TextBoxBLZ.Name = "TextBoxBLZ";
            this.TextBoxBLZ.Size = new System.Drawing.Size(192, 20);
            this.TextBoxBLZ.TabIndex = 51;
            this.TextBoxBLZ.Text = "0";
            this.TextBoxBLZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBLZ.Value = ((double)(0D));
            // 
            // TextBoxKontonummer
            // 
            this.TextBoxKontonummer.Location = new System.Drawing.Point(656, 384);
            this.TextBoxKontonummer.Name = "TextBoxKontonummer";
            this.TextBoxKontonummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxKontonummer.TabIndex = 52;
            // 
            // TextBoxKreditlimit
            // 
            this.TextBoxKreditlimit.AllowNegativeNumbers = false;
            this.TextBoxKreditlimit.Decimal = 0;
            this.TextBoxKreditlimit.Location = new System.Drawing.Point(656, 312);
            this.TextBoxKreditlimit.Name = "TextBoxKreditlimit";
            this.TextBoxKreditlimit.Size = new System.Drawing.Size(192, 20);
            this.TextBoxKreditlimit.TabIndex = 34;
            this.TextBoxKreditlimit.Text = "0";
            this.TextBoxKreditlimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxKreditlimit.Value = ((double)(0D));
            // 
            // TextBoxUID
            // 
            this.TextBoxUID.Location = new System.Drawing.Point(160, 96);
            this.TextBoxUID.Name = "TextBoxUID";
            this.TextBoxUID.Size = new System.Drawing.Size(264, 20);
            this.TextBoxUID.TabIndex = 4;
            this.TextBoxUID.TextChanged += new System.EventHandler(this.TextBoxUID_TextChanged);
            // 
            // TextBoxVerrechnungskontoFIBU
            // 
            this.TextBoxVerrechnungskontoFIBU.AllowNegativeNumbers = false;
            this.TextBoxVerrechnungskontoFIBU.Decimal = 0;
            this.TextBoxVerrechnungskontoFIBU.Location = new System.Drawing.Point(656, 48);
            this.TextBoxVerrechnungskontoFIBU.Name = "TextBoxVerrechnungskontoFIBU";
            this.TextBoxVerrechnungskontoFIBU.Size = new System.Drawing.Size(192, 20);
            this.TextBoxVerrechnungskontoFIBU.TabIndex = 12;
            this.TextBoxVerrechnungskontoFIBU.Text = "0";
            this.TextBoxVerrechnungskontoFIBU.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVerrechnungskontoFIBU.Value = ((double)(0D));
            // 
            // LabelUmsatzsteuergruppe
            // 
            this.LabelUmsatzsteuergruppe.Location = new System.Drawing.Point(16, 120);
            this.LabelUmsatzsteuergruppe.Name = "LabelUmsatzsteuergruppe";
            this.LabelUmsatzsteuergruppe.Size = new System.Drawing.Size(138, 21);
            this.LabelUmsatzsteuergruppe.TabIndex = 65;
            this.LabelUmsatzsteuergruppe.Text = "UST - Gruppe";
            // 
            // LabelErlöskontogruppe
            // 
            this.LabelErlöskontogruppe.Location = new System.Drawing.Point(472, 24);
            this.LabelErlöskontogruppe.Name = "LabelErlöskontogruppe";
            this.LabelErlöskontogruppe.Size = new System.Drawing.Size(178, 21);
            this.LabelErlöskontogruppe.TabIndex = 65;
            this.LabelErlöskontogruppe.Text = "Erlöskontogruppe";
            // 
            // LabelAnzahlAsudrucke
            // 
            this.LabelAnzahlAsudrucke.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAnzahlAsudrucke.Location = new System.Drawing.Point(16, 192);
            this.LabelAnzahlAsudrucke.Name = "LabelAnzahlAsudrucke";
            this.LabelAnzahlAsudrucke.Size = new System.Drawing.Size(360, 21);
            this.LabelAnzahlAsudrucke.TabIndex = 17;
            this.LabelAnzahlAsudrucke.Text = "Anzahl Ausdrucke";
            // 
            // LabelKonditionen
            // 
            this.LabelKonditionen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelKonditionen.Location = new System.Drawing.Point(472, 192);
            this.LabelKonditionen.Name = "LabelKonditionen";
            this.LabelKonditionen.Size = new System.Drawing.Size(376, 21);
            this.LabelKonditionen.TabIndex = 17;
            this.LabelKonditionen.Text = "Konditionen";
            // 
            // LabelStatistik
            // 
            this.LabelStatistik.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelStatistik.Location = new System.Drawing.Point(16, 336);
            this.LabelStatistik.Name = "LabelStatistik";
            this.LabelStatistik.Size = new System.Drawing.Size(376, 21);
            this.LabelStatistik.TabIndex = 17;
            this.LabelStatistik.Text = "Statistik";
            // 
            // LabelBankverbindung
            // 
            this.LabelBankverbindung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBankverbindung.Location = new System.Drawing.Point(472, 336);
            this.LabelBankverbindung.Name = "LabelBankverbindung";
            this.LabelBankverbindung.Size = new System.Drawing.Size(376, 21);
            this.LabelBankverbindung.TabIndex = 17;
            this.LabelBankverbindung.Text = "Bankverbindung";
            // 
            // LabelAllgemeineDaten
            // 
            this.LabelAllgemeineDaten.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAllgemeineDaten.Location = new System.Drawing.Point(16, 0);
            this.LabelAllgemeineDaten.Name = "LabelAllgemeineDaten";
            this.LabelAllgemeineDaten.Size = new System.Drawing.Size(416, 21);
            this.LabelAllgemeineDaten.TabIndex = 17;
            this.LabelAllgemeineDaten.Text = "Allgemeine Daten";
            // 
            // LabelBankverbindungstext
            // 
            this.LabelBankverbindungstext.Location = new System.Drawing.Point(472, 408);
            this.LabelBankverbindungstext.Name = "LabelBankverbindungstext";
            this.LabelBankverbindungstext.Size = new System.Drawing.Size(178, 21);
            this.LabelBankverbindungstext.TabIndex = 65;
            this.LabelBankverbindungstext.Text = "Bankverbindungstext";
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.PanelHogast);
            this.Panel.Controls.Add(this.PanelSpedition);
			this.Panel.Controls.Add(this.LabelBruttoNetto);
			this.Panel.Controls.Add(this.YesNoBruttoNetto);
            this.Panel.Controls.Add(this.YesNoPfandBerechnen);
            this.Panel.Controls.Add(this.LabelPfandBerechnen);
            this.Panel.Controls.Add(this.ComboBoxUmsatzsteuerbefreiungstext);
            this.Panel.Controls.Add(this.TextBoxVerrechnungskontoFIBU);
            this.Panel.Controls.Add(this.TextBoxBLZ);
            this.Panel.Controls.Add(this.ComboBoxErlöskontogruppe);
            this.Panel.Controls.Add(this.TextBoxVertreter1);
            this.Panel.Controls.Add(this.TextBoxUID);
            this.Panel.Controls.Add(this.ComboBoxKundengruppe);
            this.Panel.Controls.Add(this.ComboBoxBVT);
            this.Panel.Controls.Add(this.ComboBoxPreisliste);
            this.Panel.Controls.Add(this.TextBoxKreditlimit);
            this.Panel.Controls.Add(this.TextBoxAnzahlAuftragsbestätigungen);
            this.Panel.Controls.Add(this.TextBoxAnzahlLieferscheine);
            this.Panel.Controls.Add(this.ComboBoxWährung);
            this.Panel.Controls.Add(this.ComboBoxVersandart);
            this.Panel.Controls.Add(this.ComboBoxBranche);
            this.Panel.Controls.Add(this.ComboBoxVerkaufsgebiet);
            this.Panel.Controls.Add(this.ComboBoxSprache);
            this.Panel.Controls.Add(this.LabelAllgemeineDaten);
            this.Panel.Controls.Add(this.TextBoxKontonummer);
            this.Panel.Controls.Add(this.ComboBoxRechnungsart);
            this.Panel.Controls.Add(this.ComboBoxLieferbedingung);
            this.Panel.Controls.Add(this.ComboBoxZahlungsbedingung);
            this.Panel.Controls.Add(this.ComboBoxUmsatzsteuergruppe);
            this.Panel.Controls.Add(this.LabelRechnungsart);
            this.Panel.Controls.Add(this.TextBoxVertreter2);
            this.Panel.Controls.Add(this.TextBoxAnzahlAngebote);
            this.Panel.Controls.Add(this.TextBoxAnzahlRechnungen);
            this.Panel.Controls.Add(this.LabelAnzahlRechnungen);
            this.Panel.Controls.Add(this.LabelWährung);
            this.Panel.Controls.Add(this.LabelUID);
            this.Panel.Controls.Add(this.LabelUmsatzsteuergruppe);
            this.Panel.Controls.Add(this.LabelAnzahlLieferscheine);
            this.Panel.Controls.Add(this.LabelStatistik);
            this.Panel.Controls.Add(this.LabelVerkaufsgebiet);
            this.Panel.Controls.Add(this.LabelKundengruppe);
            this.Panel.Controls.Add(this.LabelAnzahlAngebote);
            this.Panel.Controls.Add(this.LabelAnzahlAuftragsbestätigungen);
            this.Panel.Controls.Add(this.LabelBranche);
            this.Panel.Controls.Add(this.LabelKreditlimit);
            this.Panel.Controls.Add(this.LabelPreisliste);
            this.Panel.Controls.Add(this.LabelAnzahlAsudrucke);
            this.Panel.Controls.Add(this.LabelBankverbindungstext);
            this.Panel.Controls.Add(this.LabelZahlungsbedingung);
            this.Panel.Controls.Add(this.LabelErlöskontogruppe);
            this.Panel.Controls.Add(this.LabelVertreter1);
            this.Panel.Controls.Add(this.LabelVersandart);
            this.Panel.Controls.Add(this.LabelKonditionen);
            this.Panel.Controls.Add(this.LabelVertreter2);
            this.Panel.Controls.Add(this.LabelSprache);
            this.Panel.Controls.Add(this.ZahlungsbedingungKunden);
            this.Panel.Controls.Add(this.LabelBLZ);
            this.Panel.Controls.Add(this.LabelLieferbedingung);
            this.Panel.Controls.Add(this.LabelKontonummer);
            this.Panel.Controls.Add(this.LabelBankverbindung);
            this.Panel.Controls.Add(this.LabelVerrechningskontoFIBU);
            this.Panel.Controls.Add(this.LabelUmsatzsteuerbefreiungstext);
            this.Panel.Controls.Add(this.LabelUngültigeUIDNummer);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(872, 568);
            this.Panel.TabIndex = 67;
            // 
            // PanelHogast
            // 
            this.PanelHogast.Controls.Add(this.TextBoxHogastMNR);
            this.PanelHogast.Controls.Add(this.LabelHogast);
            this.PanelHogast.Controls.Add(this.LabelHogastMNR);
            this.PanelHogast.Controls.Add(this.TextBoxHogastGLN);
            this.PanelHogast.Controls.Add(this.LabelHogastGLN);
            this.PanelHogast.Location = new System.Drawing.Point(0, 434);
            this.PanelHogast.Name = "PanelHogast";
            this.PanelHogast.Size = new System.Drawing.Size(872, 54);
            this.PanelHogast.TabIndex = 103;
            this.PanelHogast.Visible = false;
            // 
            // TextBoxHogastMNR
            // 
            this.TextBoxHogastMNR.AllowNegativeNumbers = false;
            this.TextBoxHogastMNR.Decimal = 0;
            this.TextBoxHogastMNR.Location = new System.Drawing.Point(160, 32);
            this.TextBoxHogastMNR.Name = "TextBoxHogastMNR";
            this.TextBoxHogastMNR.Size = new System.Drawing.Size(264, 20);
            this.TextBoxHogastMNR.TabIndex = 61;
            this.TextBoxHogastMNR.Text = "0";
            this.TextBoxHogastMNR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxHogastMNR.Value = ((double)(0D));
            // 
            // LabelHogast
            // 
            this.LabelHogast.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHogast.Location = new System.Drawing.Point(16, 8);
            this.LabelHogast.Name = "LabelHogast";
            this.LabelHogast.Size = new System.Drawing.Size(138, 21);
            this.LabelHogast.TabIndex = 95;
            this.LabelHogast.Text = "Hogast";
            // 
            // LabelHogastMNR
            // 
            this.LabelHogastMNR.Location = new System.Drawing.Point(16, 32);
            this.LabelHogastMNR.Name = "LabelHogastMNR";
            this.LabelHogastMNR.Size = new System.Drawing.Size(138, 21);
            this.LabelHogastMNR.TabIndex = 97;
            this.LabelHogastMNR.Text = "Hogast MNR";
            // 
            // TextBoxHogastGLN
            // 
            this.TextBoxHogastGLN.Location = new System.Drawing.Point(656, 32);
            this.TextBoxHogastGLN.Name = "TextBoxHogastGLN";
            this.TextBoxHogastGLN.Size = new System.Drawing.Size(192, 20);
            this.TextBoxHogastGLN.TabIndex = 62;
            // 
            // LabelHogastGLN
            // 
            this.LabelHogastGLN.Location = new System.Drawing.Point(472, 32);
            this.LabelHogastGLN.Name = "LabelHogastGLN";
            this.LabelHogastGLN.Size = new System.Drawing.Size(138, 21);
            this.LabelHogastGLN.TabIndex = 98;
            this.LabelHogastGLN.Text = "Hogast GLN";
            // 
            // PanelSpedition
            // 
            this.PanelSpedition.Controls.Add(this.LabelAbgabenkonto);
            this.PanelSpedition.Controls.Add(this.LabelFASteuernummer);
            this.PanelSpedition.Controls.Add(this.LabelVollmacht);
            this.PanelSpedition.Controls.Add(this.LabelSpedition);
            this.PanelSpedition.Controls.Add(this.TextBoxAbgabenKonto);
            this.PanelSpedition.Controls.Add(this.TextBoxVollmacht);
            this.PanelSpedition.Controls.Add(this.TextBoxFASteuernummer);
            this.PanelSpedition.Location = new System.Drawing.Point(0, 488);
            this.PanelSpedition.Name = "PanelSpedition";
            this.PanelSpedition.Size = new System.Drawing.Size(872, 78);
            this.PanelSpedition.TabIndex = 102;
            this.PanelSpedition.Visible = false;
            // 
            // LabelAbgabenkonto
            // 
            this.LabelAbgabenkonto.Location = new System.Drawing.Point(472, 32);
            this.LabelAbgabenkonto.Name = "LabelAbgabenkonto";
            this.LabelAbgabenkonto.Size = new System.Drawing.Size(138, 21);
            this.LabelAbgabenkonto.TabIndex = 103;
            this.LabelAbgabenkonto.Text = "Abgabenkonto";
            // 
            // LabelFASteuernummer
            // 
            this.LabelFASteuernummer.Location = new System.Drawing.Point(16, 32);
            this.LabelFASteuernummer.Name = "LabelFASteuernummer";
            this.LabelFASteuernummer.Size = new System.Drawing.Size(138, 21);
            this.LabelFASteuernummer.TabIndex = 103;
            this.LabelFASteuernummer.Text = "FA Steuernummer";
            // 
            // LabelVollmacht
            // 
            this.LabelVollmacht.Location = new System.Drawing.Point(16, 56);
            this.LabelVollmacht.Name = "LabelVollmacht";
            this.LabelVollmacht.Size = new System.Drawing.Size(138, 21);
            this.LabelVollmacht.TabIndex = 101;
            this.LabelVollmacht.Text = "Vollmacht";
            // 
            // LabelSpedition
            // 
            this.LabelSpedition.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSpedition.Location = new System.Drawing.Point(16, 8);
            this.LabelSpedition.Name = "LabelSpedition";
            this.LabelSpedition.Size = new System.Drawing.Size(138, 21);
            this.LabelSpedition.TabIndex = 103;
            this.LabelSpedition.Text = "Spedition";
            // 
            // TextBoxAbgabenKonto
            // 
            this.TextBoxAbgabenKonto.Location = new System.Drawing.Point(656, 32);
            this.TextBoxAbgabenKonto.Name = "TextBoxAbgabenKonto";
            this.TextBoxAbgabenKonto.Size = new System.Drawing.Size(192, 20);
            this.TextBoxAbgabenKonto.TabIndex = 64;
            // 
            // TextBoxVollmacht
            // 
            this.TextBoxVollmacht.Location = new System.Drawing.Point(160, 56);
            this.TextBoxVollmacht.Name = "TextBoxVollmacht";
            this.TextBoxVollmacht.Size = new System.Drawing.Size(264, 20);
            this.TextBoxVollmacht.TabIndex = 65;
            // 
            // TextBoxFASteuernummer
            // 
            this.TextBoxFASteuernummer.Location = new System.Drawing.Point(160, 32);
            this.TextBoxFASteuernummer.Name = "TextBoxFASteuernummer";
            this.TextBoxFASteuernummer.Size = new System.Drawing.Size(264, 20);
            this.TextBoxFASteuernummer.TabIndex = 63;
            // 
            // LabelBruttoNetto
            // 
            this.LabelBruttoNetto.Location = new System.Drawing.Point(16, 48);
            this.LabelBruttoNetto.Name = "LabelBruttoNetto";
            this.LabelBruttoNetto.Size = new System.Drawing.Size(138, 21);
            this.LabelBruttoNetto.TabIndex = 100;
            this.LabelBruttoNetto.Text = "Preise";
            // 
            // YesNoBruttoNetto
            // 
            this.YesNoBruttoNetto.Auswahl1 = "&Brutto";
            this.YesNoBruttoNetto.Auswahl2 = "&Netto";
            this.YesNoBruttoNetto.Location = new System.Drawing.Point(160, 48);
            this.YesNoBruttoNetto.Name = "YesNoBruttoNetto";
            this.YesNoBruttoNetto.Size = new System.Drawing.Size(184, 24);
            this.YesNoBruttoNetto.TabIndex = 2;
            this.YesNoBruttoNetto.Value = true;
            // 
            // YesNoPfandBerechnen
            // 
            this.YesNoPfandBerechnen.Auswahl1 = "&Ja";
            this.YesNoPfandBerechnen.Auswahl2 = "&Nein";
            this.YesNoPfandBerechnen.Location = new System.Drawing.Point(656, 144);
            this.YesNoPfandBerechnen.Name = "YesNoPfandBerechnen";
            this.YesNoPfandBerechnen.Size = new System.Drawing.Size(184, 24);
            this.YesNoPfandBerechnen.TabIndex = 16;
            this.YesNoPfandBerechnen.Value = true;
            // 
            // LabelPfandBerechnen
            // 
            this.LabelPfandBerechnen.Location = new System.Drawing.Point(472, 144);
            this.LabelPfandBerechnen.Name = "LabelPfandBerechnen";
            this.LabelPfandBerechnen.Size = new System.Drawing.Size(136, 20);
            this.LabelPfandBerechnen.TabIndex = 93;
            this.LabelPfandBerechnen.Text = "Pfand berechnen";
            this.LabelPfandBerechnen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelUmsatzsteuerbefreiungstext
            // 
            this.LabelUmsatzsteuerbefreiungstext.Location = new System.Drawing.Point(16, 144);
            this.LabelUmsatzsteuerbefreiungstext.Name = "LabelUmsatzsteuerbefreiungstext";
            this.LabelUmsatzsteuerbefreiungstext.Size = new System.Drawing.Size(138, 21);
            this.LabelUmsatzsteuerbefreiungstext.TabIndex = 65;
            this.LabelUmsatzsteuerbefreiungstext.Text = "UST - Befreiungstext";
            // 
            // LabelUngültigeUIDNummer
            // 
            this.LabelUngültigeUIDNummer.Blinken = true;
            this.LabelUngültigeUIDNummer.BlinkFarbe = System.Drawing.Color.Red;
            this.LabelUngültigeUIDNummer.ForeColor = System.Drawing.SystemColors.Control;
            this.LabelUngültigeUIDNummer.Location = new System.Drawing.Point(16, 168);
            this.LabelUngültigeUIDNummer.Name = "LabelUngültigeUIDNummer";
            this.LabelUngültigeUIDNummer.Size = new System.Drawing.Size(408, 21);
            this.LabelUngültigeUIDNummer.TabIndex = 65;
            this.LabelUngültigeUIDNummer.Text = "Die eingegebene UID Nr. ist ungültig!";
            this.LabelUngültigeUIDNummer.Visible = false;
            // 
            // ComboBoxUmsatzsteuerbefreiungstext
            // 
            this.ComboBoxUmsatzsteuerbefreiungstext.DefaultValue = null;
            this.ComboBoxUmsatzsteuerbefreiungstext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUmsatzsteuerbefreiungstext.Konstanten = null;
            this.ComboBoxUmsatzsteuerbefreiungstext.Location = new System.Drawing.Point(160, 144);
            this.ComboBoxUmsatzsteuerbefreiungstext.Name = "ComboBoxUmsatzsteuerbefreiungstext";
            this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstante = null;
            this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstanteNummer = -1;
            this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstanteWert = "";
            this.ComboBoxUmsatzsteuerbefreiungstext.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxUmsatzsteuerbefreiungstext.TabIndex = 6;
            // 
            // ComboBoxErlöskontogruppe
            // 
            this.ComboBoxErlöskontogruppe.DefaultValue = null;
            this.ComboBoxErlöskontogruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxErlöskontogruppe.Konstanten = null;
            this.ComboBoxErlöskontogruppe.Location = new System.Drawing.Point(656, 24);
            this.ComboBoxErlöskontogruppe.Name = "ComboBoxErlöskontogruppe";
            this.ComboBoxErlöskontogruppe.SelectedKonstante = null;
            this.ComboBoxErlöskontogruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxErlöskontogruppe.SelectedKonstanteWert = "";
            this.ComboBoxErlöskontogruppe.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxErlöskontogruppe.TabIndex = 11;
            // 
            // TextBoxVertreter1
            // 
            this.TextBoxVertreter1.DefaultValue = null;
            this.TextBoxVertreter1.KontaktView = null;
            this.TextBoxVertreter1.Location = new System.Drawing.Point(656, 72);
            this.TextBoxVertreter1.MaxLength = 35;
            this.TextBoxVertreter1.Name = "TextBoxVertreter1";
            this.TextBoxVertreter1.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Name;
            this.TextBoxVertreter1.Size = new System.Drawing.Size(192, 20);
            this.TextBoxVertreter1.TabIndex = 13;
            // 
            // ComboBoxKundengruppe
            // 
            this.ComboBoxKundengruppe.DefaultValue = null;
            this.ComboBoxKundengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxKundengruppe.Konstanten = null;
            this.ComboBoxKundengruppe.Location = new System.Drawing.Point(160, 384);
            this.ComboBoxKundengruppe.Name = "ComboBoxKundengruppe";
            this.ComboBoxKundengruppe.SelectedKonstante = null;
            this.ComboBoxKundengruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxKundengruppe.SelectedKonstanteWert = "";
            this.ComboBoxKundengruppe.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxKundengruppe.TabIndex = 42;
            // 
            // ComboBoxBVT
            // 
            this.ComboBoxBVT.DefaultValue = null;
            this.ComboBoxBVT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBVT.Konstanten = null;
            this.ComboBoxBVT.Location = new System.Drawing.Point(656, 408);
            this.ComboBoxBVT.Name = "ComboBoxBVT";
            this.ComboBoxBVT.SelectedKonstante = null;
            this.ComboBoxBVT.SelectedKonstanteNummer = -1;
            this.ComboBoxBVT.SelectedKonstanteWert = "";
            this.ComboBoxBVT.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxBVT.TabIndex = 53;
            // 
            // ComboBoxPreisliste
            // 
            this.ComboBoxPreisliste.DefaultValue = null;
            this.ComboBoxPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPreisliste.Konstanten = null;
            this.ComboBoxPreisliste.Location = new System.Drawing.Point(160, 72);
            this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
            this.ComboBoxPreisliste.SelectedKonstante = null;
            this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
            this.ComboBoxPreisliste.SelectedKonstanteWert = "";
            this.ComboBoxPreisliste.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxPreisliste.TabIndex = 3;
            // 
            // ComboBoxWährung
            // 
            this.ComboBoxWährung.DefaultValue = null;
            this.ComboBoxWährung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWährung.Konstanten = null;
            this.ComboBoxWährung.Location = new System.Drawing.Point(160, 24);
            this.ComboBoxWährung.Name = "ComboBoxWährung";
            this.ComboBoxWährung.SelectedKonstante = null;
            this.ComboBoxWährung.SelectedKonstanteNummer = -1;
            this.ComboBoxWährung.SelectedKonstanteWert = "";
            this.ComboBoxWährung.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxWährung.TabIndex = 1;
            // 
            // ComboBoxVersandart
            // 
            this.ComboBoxVersandart.DefaultValue = null;
            this.ComboBoxVersandart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVersandart.Konstanten = null;
            this.ComboBoxVersandart.Location = new System.Drawing.Point(656, 216);
            this.ComboBoxVersandart.Name = "ComboBoxVersandart";
            this.ComboBoxVersandart.SelectedKonstante = null;
            this.ComboBoxVersandart.SelectedKonstanteNummer = -1;
            this.ComboBoxVersandart.SelectedKonstanteWert = "";
            this.ComboBoxVersandart.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxVersandart.TabIndex = 31;
            // 
            // ComboBoxBranche
            // 
            this.ComboBoxBranche.DefaultValue = null;
            this.ComboBoxBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBranche.Konstanten = null;
            this.ComboBoxBranche.Location = new System.Drawing.Point(160, 360);
            this.ComboBoxBranche.Name = "ComboBoxBranche";
            this.ComboBoxBranche.SelectedKonstante = null;
            this.ComboBoxBranche.SelectedKonstanteNummer = -1;
            this.ComboBoxBranche.SelectedKonstanteWert = "";
            this.ComboBoxBranche.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxBranche.TabIndex = 41;
            // 
            // ComboBoxVerkaufsgebiet
            // 
            this.ComboBoxVerkaufsgebiet.DefaultValue = null;
            this.ComboBoxVerkaufsgebiet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerkaufsgebiet.Konstanten = null;
            this.ComboBoxVerkaufsgebiet.Location = new System.Drawing.Point(160, 408);
            this.ComboBoxVerkaufsgebiet.Name = "ComboBoxVerkaufsgebiet";
            this.ComboBoxVerkaufsgebiet.SelectedKonstante = null;
            this.ComboBoxVerkaufsgebiet.SelectedKonstanteNummer = -1;
            this.ComboBoxVerkaufsgebiet.SelectedKonstanteWert = "";
            this.ComboBoxVerkaufsgebiet.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxVerkaufsgebiet.TabIndex = 43;
            // 
            // ComboBoxSprache
            // 
            this.ComboBoxSprache.DefaultValue = null;
            this.ComboBoxSprache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSprache.Konstanten = null;
            this.ComboBoxSprache.Location = new System.Drawing.Point(656, 120);
            this.ComboBoxSprache.Name = "ComboBoxSprache";
            this.ComboBoxSprache.SelectedKonstante = null;
            this.ComboBoxSprache.SelectedKonstanteNummer = -1;
            this.ComboBoxSprache.SelectedKonstanteWert = "";
            this.ComboBoxSprache.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxSprache.TabIndex = 15;
            // 
            // ComboBoxRechnungsart
            // 
            this.ComboBoxRechnungsart.DefaultValue = null;
            this.ComboBoxRechnungsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxRechnungsart.Konstanten = null;
            this.ComboBoxRechnungsart.Location = new System.Drawing.Point(160, 312);
            this.ComboBoxRechnungsart.Name = "ComboBoxRechnungsart";
            this.ComboBoxRechnungsart.SelectedKonstante = null;
            this.ComboBoxRechnungsart.SelectedKonstanteNummer = -1;
            this.ComboBoxRechnungsart.SelectedKonstanteWert = "";
            this.ComboBoxRechnungsart.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxRechnungsart.TabIndex = 25;
            // 
            // ComboBoxLieferbedingung
            // 
            this.ComboBoxLieferbedingung.DefaultValue = null;
            this.ComboBoxLieferbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxLieferbedingung.Konstanten = null;
            this.ComboBoxLieferbedingung.Location = new System.Drawing.Point(656, 240);
            this.ComboBoxLieferbedingung.Name = "ComboBoxLieferbedingung";
            this.ComboBoxLieferbedingung.SelectedKonstante = null;
            this.ComboBoxLieferbedingung.SelectedKonstanteNummer = -1;
            this.ComboBoxLieferbedingung.SelectedKonstanteWert = "";
            this.ComboBoxLieferbedingung.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxLieferbedingung.TabIndex = 32;
            // 
            // ComboBoxZahlungsbedingung
            // 
            this.ComboBoxZahlungsbedingung.DefaultValue = null;
            this.ComboBoxZahlungsbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxZahlungsbedingung.Konstanten = null;
            this.ComboBoxZahlungsbedingung.Location = new System.Drawing.Point(656, 264);
            this.ComboBoxZahlungsbedingung.Name = "ComboBoxZahlungsbedingung";
            this.ComboBoxZahlungsbedingung.SelectedKonstante = null;
            this.ComboBoxZahlungsbedingung.SelectedKonstanteNummer = -1;
            this.ComboBoxZahlungsbedingung.SelectedKonstanteWert = "";
            this.ComboBoxZahlungsbedingung.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxZahlungsbedingung.TabIndex = 33;
            this.ComboBoxZahlungsbedingung.SelectedIndexChanged += new System.EventHandler(this.Aktualisieren);
            // 
            // ComboBoxUmsatzsteuergruppe
            // 
            this.ComboBoxUmsatzsteuergruppe.DefaultValue = null;
            this.ComboBoxUmsatzsteuergruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUmsatzsteuergruppe.Konstanten = null;
            this.ComboBoxUmsatzsteuergruppe.Location = new System.Drawing.Point(160, 120);
            this.ComboBoxUmsatzsteuergruppe.Name = "ComboBoxUmsatzsteuergruppe";
            this.ComboBoxUmsatzsteuergruppe.SelectedKonstante = null;
            this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteNummer = -1;
            this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteWert = "";
            this.ComboBoxUmsatzsteuergruppe.Size = new System.Drawing.Size(264, 21);
            this.ComboBoxUmsatzsteuergruppe.TabIndex = 5;
            // 
            // TextBoxVertreter2
            // 
            this.TextBoxVertreter2.DefaultValue = null;
            this.TextBoxVertreter2.KontaktView = null;
            this.TextBoxVertreter2.Location = new System.Drawing.Point(656, 96);
            this.TextBoxVertreter2.MaxLength = 35;
            this.TextBoxVertreter2.Name = "TextBoxVertreter2";
            this.TextBoxVertreter2.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Name;
            this.TextBoxVertreter2.Size = new System.Drawing.Size(192, 20);
            this.TextBoxVertreter2.TabIndex = 14;
            // 
            // ZahlungsbedingungKunden
            // 
            this.ZahlungsbedingungKunden.Enabled = false;
            this.ZahlungsbedingungKunden.Location = new System.Drawing.Point(472, 288);
            this.ZahlungsbedingungKunden.Name = "ZahlungsbedingungKunden";
            this.ZahlungsbedingungKunden.Size = new System.Drawing.Size(376, 24);
            this.ZahlungsbedingungKunden.TabIndex = 66;
            this.ZahlungsbedingungKunden.Text = "keine Angabe";
            this.ZahlungsbedingungKunden.Zahlungsbedingung = null;
            // 
            // KontaktKundenzusatzdatenControl
            // 
            this.Controls.Add(this.Panel);
            this.Name = "KontaktKundenzusatzdatenControl";
            this.Size = new System.Drawing.Size(872, 568);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.PanelHogast.ResumeLayout(false);
            this.PanelHogast.PerformLayout();
            this.PanelSpedition.ResumeLayout(false);
            this.PanelSpedition.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region - Events -
        /// <summary>
        /// Runs on every keystroke and reads the box text rather than the item, so the warning
        /// follows typing before the binding has written UID_NR back. Empty text hides the warning.
        /// </summary>
        private void TextBoxUID_TextChanged(object sender, EventArgs e)
        {
            LabelUngültigeUIDNummer.Visible = TextBoxUID.Text != "" && !UID.Check(TextBoxUID.Text);
        }
        #endregion
        #endregion
    }
    #endregion

}
