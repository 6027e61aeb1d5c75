/*
 * Edits order-processing settings for the order type chosen in a combo box: which documents to
 * print, immediate printing and several yes/no defaults. Each setting lives in its own
 * Konfiguration object, and all of them share the company's server connection and table names.
 * Changing the order type discards pending edits and removes the bindings. It then reloads every
 * object, fills empty ones from company defaults and binds again. The Speichern menu item (F6)
 * commits the edits, writes each object back and tells the company data to reload its
 * configurations.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DAL;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Konstante.Forms;
using Teslab.AutoScalePanel;
using Teslab.YesNoControl;

namespace DAL.Konfiguration.Forms
{
    public class Auftragsbearbeitung : ControlBaseFirmenDaten
    {
        #region private Felder
        private Label LabelBelege;
        private Label LabelSofortdruck;
        private YesNoControl YesNoAuftragsbestätigung;     
        private Label LabelAuftragsbestätigung;
        private Label LabelLieferschein;
        private Label LabelRechnung;
        private YesNoControl YesNoLieferschein;
        private YesNoControl YesNoRechnung;
        private YesNoControl YesNoSofortdruck;
        private Label LabelAuftragsart;
        private ComboBoxKonstante ComboBoxAuftragsart;
        private Label LabelDatumAlsLieferdatumVorschlagen;
        private YesNoControl YesNoDatumAlsLieferdatumVorschlagen;
        private YesNoControl YesNoGedruckteRechnungÄnderbar;
        private Label LabelGedruckteRechnungÄnderbar;
        private Label LabelWeitereStandardeinstellungen;
        private AutoScalePanel Panel;
        private Label LabelValutadatum;
        private YesNoControl YesNoControlValutadatum;
        private YesNoControl YesNoControlLagerabbuchungbeiLSDruck;
        private Label LabelLagerabbuchungbeiLSDruck;
        private Label LabelEinzelstückverwaltung;
        private YesNoControl YesNoEinzelstückverwaltung;
        /// <summary>
        /// One Konfiguration per setting, each loaded, bound and saved on its own; _Belege alone
        /// feeds three controls.
        /// </summary>
        private Konfiguration _Belege;
        private Konfiguration _Sofortdruck;
        private Konfiguration _DatAlsLiDat;
        private Konfiguration _GedruckteRechÄnderbar;
        private Konfiguration _Valutadatum;
        private Konfiguration _Einzelstückverwaltung;
        private Konfiguration _LagerabbuchungbeiLSDruck;
        private YesNoControl ynPreisPositionAnfang;
        private Label LabelPreisPositionAnfang;
        private Konfiguration _PreisAnfangPos;
        private YesNoControl YesNoControlVertreterAndrucken;
        private Label LabelVertreterAndrucken;
        private Konfiguration _VertreterAndrucken;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Builds only the controls; the Konfiguration fields and the save menu item stay unset,
        /// because the base gets no company data.
        /// </summary>
        public Auftragsbearbeitung() : base(null)
        {
            InitializeComponent();
        }

        public Auftragsbearbeitung(FirmenDaten fd) : base(fd)
        {
            InitializeComponent();

            // F6 triggers the same save as the menu entry.
            AddMenuItem("Speichern", new EventHandler(Save_Click), Shortcut.F6);

            // The nine objects share connection and table names but each holds a separate record,
            // loaded later under its own key.
            _Belege               = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _Sofortdruck          = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _DatAlsLiDat          = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _GedruckteRechÄnderbar= new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _Valutadatum          = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _VertreterAndrucken   = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _Einzelstückverwaltung= new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _LagerabbuchungbeiLSDruck= new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
            _PreisAnfangPos= new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
        }

        #endregion

        protected override void OnCreateControl()
        {
            base.OnCreateControl ();

            // Stops here in the designer, because the change handler reads _FirmenDaten and the
            // database.
            if (DesignMode) return;

            // Runs the change handler once so the controls show and bind the stored values for the
            // preselected order type; the handler ignores its arguments, so null is enough.
            this.ComboBoxAuftragsart_SelectedIndexChanged(this, null);
        }

        public override void InitViewLists()
        {
            Konstanten konstanten = _FirmenDaten.Konstanten;

            ComboBoxAuftragsart.Konstanten    = konstanten.Auftragsart;
            // Shown when no constant matches, as "Standard" with number 0.
            ComboBoxAuftragsart.DefaultValue  = new KonstantenItemView("Standard", "", 0);
            // Preselects order type number 1, which the change handler then loads.
            ComboBoxAuftragsart.SelectedKonstanteNummer = 1;

        }
        #region Vom Komponenten-Designer generierter Code
        private void InitializeComponent()
        {
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.LabelVertreterAndrucken = new System.Windows.Forms.Label();
            this.YesNoControlVertreterAndrucken = new Teslab.YesNoControl.YesNoControl();
            this.ynPreisPositionAnfang = new Teslab.YesNoControl.YesNoControl();
            this.LabelPreisPositionAnfang = new System.Windows.Forms.Label();
            this.LabelAuftragsart = new System.Windows.Forms.Label();
            this.ComboBoxAuftragsart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.YesNoAuftragsbestätigung = new Teslab.YesNoControl.YesNoControl();
            this.LabelBelege = new System.Windows.Forms.Label();
            this.LabelSofortdruck = new System.Windows.Forms.Label();
            this.LabelAuftragsbestätigung = new System.Windows.Forms.Label();
            this.LabelLieferschein = new System.Windows.Forms.Label();
            this.LabelRechnung = new System.Windows.Forms.Label();
            this.YesNoLieferschein = new Teslab.YesNoControl.YesNoControl();
            this.YesNoRechnung = new Teslab.YesNoControl.YesNoControl();
            this.YesNoSofortdruck = new Teslab.YesNoControl.YesNoControl();
            this.LabelDatumAlsLieferdatumVorschlagen = new System.Windows.Forms.Label();
            this.YesNoDatumAlsLieferdatumVorschlagen = new Teslab.YesNoControl.YesNoControl();
            this.YesNoGedruckteRechnungÄnderbar = new Teslab.YesNoControl.YesNoControl();
            this.LabelGedruckteRechnungÄnderbar = new System.Windows.Forms.Label();
            this.LabelWeitereStandardeinstellungen = new System.Windows.Forms.Label();
            this.LabelValutadatum = new System.Windows.Forms.Label();
            this.YesNoControlValutadatum = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlLagerabbuchungbeiLSDruck = new Teslab.YesNoControl.YesNoControl();
            this.LabelLagerabbuchungbeiLSDruck = new System.Windows.Forms.Label();
            this.LabelEinzelstückverwaltung = new System.Windows.Forms.Label();
            this.YesNoEinzelstückverwaltung = new Teslab.YesNoControl.YesNoControl();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.LabelVertreterAndrucken);
            this.Panel.Controls.Add(this.YesNoControlVertreterAndrucken);
            this.Panel.Controls.Add(this.ynPreisPositionAnfang);
            this.Panel.Controls.Add(this.LabelPreisPositionAnfang);
            this.Panel.Controls.Add(this.LabelAuftragsart);
            this.Panel.Controls.Add(this.ComboBoxAuftragsart);
            this.Panel.Controls.Add(this.YesNoAuftragsbestätigung);
            this.Panel.Controls.Add(this.LabelBelege);
            this.Panel.Controls.Add(this.LabelSofortdruck);
            this.Panel.Controls.Add(this.LabelAuftragsbestätigung);
            this.Panel.Controls.Add(this.LabelLieferschein);
            this.Panel.Controls.Add(this.LabelRechnung);
            this.Panel.Controls.Add(this.YesNoLieferschein);
            this.Panel.Controls.Add(this.YesNoRechnung);
            this.Panel.Controls.Add(this.YesNoSofortdruck);
            this.Panel.Controls.Add(this.LabelDatumAlsLieferdatumVorschlagen);
            this.Panel.Controls.Add(this.YesNoDatumAlsLieferdatumVorschlagen);
            this.Panel.Controls.Add(this.YesNoGedruckteRechnungÄnderbar);
            this.Panel.Controls.Add(this.LabelGedruckteRechnungÄnderbar);
            this.Panel.Controls.Add(this.LabelWeitereStandardeinstellungen);
            this.Panel.Controls.Add(this.LabelValutadatum);
            this.Panel.Controls.Add(this.YesNoControlValutadatum);
            this.Panel.Controls.Add(this.YesNoControlLagerabbuchungbeiLSDruck);
            this.Panel.Controls.Add(this.LabelLagerabbuchungbeiLSDruck);
            this.Panel.Controls.Add(this.LabelEinzelstückverwaltung);
            this.Panel.Controls.Add(this.YesNoEinzelstückverwaltung);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(440, 440);
            this.Panel.TabIndex = 60;
            // 
            // LabelVertreterAndrucken
            // 
            this.LabelVertreterAndrucken.Location = new System.Drawing.Point(8, 312);
            this.LabelVertreterAndrucken.Name = "LabelVertreterAndrucken";
            this.LabelVertreterAndrucken.Size = new System.Drawing.Size(248, 23);
            this.LabelVertreterAndrucken.TabIndex = 110;
            this.LabelVertreterAndrucken.Text = "Vertreter andrucken";
            // 
            // YesNoControlVertreterAndrucken
            // 
            this.YesNoControlVertreterAndrucken.Auswahl1 = "&Ja";
            this.YesNoControlVertreterAndrucken.Auswahl2 = "&Nein";
            this.YesNoControlVertreterAndrucken.Location = new System.Drawing.Point(280, 312);
            this.YesNoControlVertreterAndrucken.Name = "YesNoControlVertreterAndrucken";
            this.YesNoControlVertreterAndrucken.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlVertreterAndrucken.TabIndex = 104;
            this.YesNoControlVertreterAndrucken.Value = true;
            // 
            // ynPreisPositionAnfang
            // 
            this.ynPreisPositionAnfang.Auswahl1 = "&Ja";
            this.ynPreisPositionAnfang.Auswahl2 = "&Nein";
            this.ynPreisPositionAnfang.Location = new System.Drawing.Point(280, 408);
            this.ynPreisPositionAnfang.Name = "ynPreisPositionAnfang";
            this.ynPreisPositionAnfang.Size = new System.Drawing.Size(160, 24);
            this.ynPreisPositionAnfang.TabIndex = 108;
            this.ynPreisPositionAnfang.Value = true;
            // 
            // LabelPreisPositionAnfang
            // 
            this.LabelPreisPositionAnfang.Location = new System.Drawing.Point(8, 408);
            this.LabelPreisPositionAnfang.Name = "LabelPreisPositionAnfang";
            this.LabelPreisPositionAnfang.Size = new System.Drawing.Size(248, 23);
            this.LabelPreisPositionAnfang.TabIndex = 107;
            this.LabelPreisPositionAnfang.Text = "Preis/Betrag Anfang der Position drucken";
            // 
            // LabelAuftragsart
            // 
            this.LabelAuftragsart.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAuftragsart.Location = new System.Drawing.Point(8, 8);
            this.LabelAuftragsart.Name = "LabelAuftragsart";
            this.LabelAuftragsart.Size = new System.Drawing.Size(112, 23);
            this.LabelAuftragsart.TabIndex = 106;
            this.LabelAuftragsart.Text = "Auftragsart";
            // 
            // ComboBoxAuftragsart
            // 
            this.ComboBoxAuftragsart.DefaultValue = null;
            this.ComboBoxAuftragsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAuftragsart.Konstanten = null;
            this.ComboBoxAuftragsart.Location = new System.Drawing.Point(120, 8);
            this.ComboBoxAuftragsart.Name = "ComboBoxAuftragsart";
            this.ComboBoxAuftragsart.SelectedKonstante = null;
            this.ComboBoxAuftragsart.SelectedKonstanteNummer = -1;
            this.ComboBoxAuftragsart.SelectedKonstanteWert = "";
            this.ComboBoxAuftragsart.Size = new System.Drawing.Size(224, 21);
            this.ComboBoxAuftragsart.TabIndex = 105;
            this.ComboBoxAuftragsart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
            // 
            // YesNoAuftragsbestätigung
            // 
            this.YesNoAuftragsbestätigung.Auswahl1 = "&Ja";
            this.YesNoAuftragsbestätigung.Auswahl2 = "&Nein";
            this.YesNoAuftragsbestätigung.Location = new System.Drawing.Point(280, 80);
            this.YesNoAuftragsbestätigung.Name = "YesNoAuftragsbestätigung";
            this.YesNoAuftragsbestätigung.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsbestätigung.TabIndex = 104;
            this.YesNoAuftragsbestätigung.Value = true;
            // 
            // LabelBelege
            // 
            this.LabelBelege.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBelege.Location = new System.Drawing.Point(8, 56);
            this.LabelBelege.Name = "LabelBelege";
            this.LabelBelege.Size = new System.Drawing.Size(360, 23);
            this.LabelBelege.TabIndex = 102;
            this.LabelBelege.Text = "Zu druckende Belege:";
            // 
            // LabelSofortdruck
            // 
            this.LabelSofortdruck.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSofortdruck.Location = new System.Drawing.Point(8, 168);
            this.LabelSofortdruck.Name = "LabelSofortdruck";
            this.LabelSofortdruck.Size = new System.Drawing.Size(112, 23);
            this.LabelSofortdruck.TabIndex = 102;
            this.LabelSofortdruck.Text = "Sofortdruck";
            // 
            // LabelAuftragsbestätigung
            // 
            this.LabelAuftragsbestätigung.Location = new System.Drawing.Point(40, 80);
            this.LabelAuftragsbestätigung.Name = "LabelAuftragsbestätigung";
            this.LabelAuftragsbestätigung.Size = new System.Drawing.Size(168, 23);
            this.LabelAuftragsbestätigung.TabIndex = 102;
            this.LabelAuftragsbestätigung.Text = "Auftragsbestätigung";
            // 
            // LabelLieferschein
            // 
            this.LabelLieferschein.Location = new System.Drawing.Point(40, 104);
            this.LabelLieferschein.Name = "LabelLieferschein";
            this.LabelLieferschein.Size = new System.Drawing.Size(168, 23);
            this.LabelLieferschein.TabIndex = 102;
            this.LabelLieferschein.Text = "Lieferschein";
            // 
            // LabelRechnung
            // 
            this.LabelRechnung.Location = new System.Drawing.Point(40, 128);
            this.LabelRechnung.Name = "LabelRechnung";
            this.LabelRechnung.Size = new System.Drawing.Size(168, 23);
            this.LabelRechnung.TabIndex = 102;
            this.LabelRechnung.Text = "Rechnung";
            // 
            // YesNoLieferschein
            // 
            this.YesNoLieferschein.Auswahl1 = "&Ja";
            this.YesNoLieferschein.Auswahl2 = "&Nein";
            this.YesNoLieferschein.Location = new System.Drawing.Point(280, 104);
            this.YesNoLieferschein.Name = "YesNoLieferschein";
            this.YesNoLieferschein.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferschein.TabIndex = 104;
            this.YesNoLieferschein.Value = true;
            // 
            // YesNoRechnung
            // 
            this.YesNoRechnung.Auswahl1 = "&Ja";
            this.YesNoRechnung.Auswahl2 = "&Nein";
            this.YesNoRechnung.Location = new System.Drawing.Point(280, 128);
            this.YesNoRechnung.Name = "YesNoRechnung";
            this.YesNoRechnung.Size = new System.Drawing.Size(160, 24);
            this.YesNoRechnung.TabIndex = 104;
            this.YesNoRechnung.Value = true;
            // 
            // YesNoSofortdruck
            // 
            this.YesNoSofortdruck.Auswahl1 = "&Ja";
            this.YesNoSofortdruck.Auswahl2 = "&Nein";
            this.YesNoSofortdruck.Location = new System.Drawing.Point(280, 168);
            this.YesNoSofortdruck.Name = "YesNoSofortdruck";
            this.YesNoSofortdruck.Size = new System.Drawing.Size(160, 24);
            this.YesNoSofortdruck.TabIndex = 104;
            this.YesNoSofortdruck.Value = true;
            // 
            // LabelDatumAlsLieferdatumVorschlagen
            // 
            this.LabelDatumAlsLieferdatumVorschlagen.Location = new System.Drawing.Point(8, 240);
            this.LabelDatumAlsLieferdatumVorschlagen.Name = "LabelDatumAlsLieferdatumVorschlagen";
            this.LabelDatumAlsLieferdatumVorschlagen.Size = new System.Drawing.Size(248, 23);
            this.LabelDatumAlsLieferdatumVorschlagen.TabIndex = 102;
            this.LabelDatumAlsLieferdatumVorschlagen.Text = "Datum als Lieferdatum vorschlagen";
            // 
            // YesNoDatumAlsLieferdatumVorschlagen
            // 
            this.YesNoDatumAlsLieferdatumVorschlagen.Auswahl1 = "&Ja";
            this.YesNoDatumAlsLieferdatumVorschlagen.Auswahl2 = "&Nein";
            this.YesNoDatumAlsLieferdatumVorschlagen.Location = new System.Drawing.Point(280, 240);
            this.YesNoDatumAlsLieferdatumVorschlagen.Name = "YesNoDatumAlsLieferdatumVorschlagen";
            this.YesNoDatumAlsLieferdatumVorschlagen.Size = new System.Drawing.Size(160, 24);
            this.YesNoDatumAlsLieferdatumVorschlagen.TabIndex = 104;
            this.YesNoDatumAlsLieferdatumVorschlagen.Value = true;
            // 
            // YesNoGedruckteRechnungÄnderbar
            // 
            this.YesNoGedruckteRechnungÄnderbar.Auswahl1 = "&Ja";
            this.YesNoGedruckteRechnungÄnderbar.Auswahl2 = "&Nein";
            this.YesNoGedruckteRechnungÄnderbar.Location = new System.Drawing.Point(280, 264);
            this.YesNoGedruckteRechnungÄnderbar.Name = "YesNoGedruckteRechnungÄnderbar";
            this.YesNoGedruckteRechnungÄnderbar.Size = new System.Drawing.Size(160, 24);
            this.YesNoGedruckteRechnungÄnderbar.TabIndex = 104;
            this.YesNoGedruckteRechnungÄnderbar.Value = true;
            // 
            // LabelGedruckteRechnungÄnderbar
            // 
            this.LabelGedruckteRechnungÄnderbar.Location = new System.Drawing.Point(8, 264);
            this.LabelGedruckteRechnungÄnderbar.Name = "LabelGedruckteRechnungÄnderbar";
            this.LabelGedruckteRechnungÄnderbar.Size = new System.Drawing.Size(248, 23);
            this.LabelGedruckteRechnungÄnderbar.TabIndex = 102;
            this.LabelGedruckteRechnungÄnderbar.Text = "Gedruckte Rechnung änderbar";
            // 
            // LabelWeitereStandardeinstellungen
            // 
            this.LabelWeitereStandardeinstellungen.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWeitereStandardeinstellungen.Location = new System.Drawing.Point(8, 208);
            this.LabelWeitereStandardeinstellungen.Name = "LabelWeitereStandardeinstellungen";
            this.LabelWeitereStandardeinstellungen.Size = new System.Drawing.Size(248, 23);
            this.LabelWeitereStandardeinstellungen.TabIndex = 102;
            this.LabelWeitereStandardeinstellungen.Text = "Weitere Standardeinstellungen";
            // 
            // LabelValutadatum
            // 
            this.LabelValutadatum.Location = new System.Drawing.Point(8, 288);
            this.LabelValutadatum.Name = "LabelValutadatum";
            this.LabelValutadatum.Size = new System.Drawing.Size(248, 23);
            this.LabelValutadatum.TabIndex = 102;
            this.LabelValutadatum.Text = "Valutadatum";
            // 
            // YesNoControlValutadatum
            // 
            this.YesNoControlValutadatum.Auswahl1 = "&Ja";
            this.YesNoControlValutadatum.Auswahl2 = "&Nein";
            this.YesNoControlValutadatum.Location = new System.Drawing.Point(280, 288);
            this.YesNoControlValutadatum.Name = "YesNoControlValutadatum";
            this.YesNoControlValutadatum.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlValutadatum.TabIndex = 104;
            this.YesNoControlValutadatum.Value = true;
            // 
            // YesNoControlLagerabbuchungbeiLSDruck
            // 
            this.YesNoControlLagerabbuchungbeiLSDruck.Auswahl1 = "&Ja";
            this.YesNoControlLagerabbuchungbeiLSDruck.Auswahl2 = "&Nein";
            this.YesNoControlLagerabbuchungbeiLSDruck.Location = new System.Drawing.Point(280, 384);
            this.YesNoControlLagerabbuchungbeiLSDruck.Name = "YesNoControlLagerabbuchungbeiLSDruck";
            this.YesNoControlLagerabbuchungbeiLSDruck.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlLagerabbuchungbeiLSDruck.TabIndex = 104;
            this.YesNoControlLagerabbuchungbeiLSDruck.Value = true;
            // 
            // LabelLagerabbuchungbeiLSDruck
            // 
            this.LabelLagerabbuchungbeiLSDruck.Location = new System.Drawing.Point(8, 384);
            this.LabelLagerabbuchungbeiLSDruck.Name = "LabelLagerabbuchungbeiLSDruck";
            this.LabelLagerabbuchungbeiLSDruck.Size = new System.Drawing.Size(248, 23);
            this.LabelLagerabbuchungbeiLSDruck.TabIndex = 102;
            this.LabelLagerabbuchungbeiLSDruck.Text = "Lagerabbuchung bei LS Druck";
            // 
            // LabelEinzelstückverwaltung
            // 
            this.LabelEinzelstückverwaltung.Location = new System.Drawing.Point(8, 360);
            this.LabelEinzelstückverwaltung.Name = "LabelEinzelstückverwaltung";
            this.LabelEinzelstückverwaltung.Size = new System.Drawing.Size(248, 23);
            this.LabelEinzelstückverwaltung.TabIndex = 102;
            this.LabelEinzelstückverwaltung.Text = "Stücklängen für Einzelstücke";
            // 
            // YesNoEinzelstückverwaltung
            // 
            this.YesNoEinzelstückverwaltung.Auswahl1 = "&Ja";
            this.YesNoEinzelstückverwaltung.Auswahl2 = "&Nein";
            this.YesNoEinzelstückverwaltung.Location = new System.Drawing.Point(280, 360);
            this.YesNoEinzelstückverwaltung.Name = "YesNoEinzelstückverwaltung";
            this.YesNoEinzelstückverwaltung.Size = new System.Drawing.Size(160, 24);
            this.YesNoEinzelstückverwaltung.TabIndex = 104;
            this.YesNoEinzelstückverwaltung.Value = true;
            // 
            // Auftragsbearbeitung
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Konfiguration - Auftragsbearbeitung";
            this.Name = "Auftragsbearbeitung";
            this.ProgID = "S113:";
            this.Size = new System.Drawing.Size(440, 440);
            this.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Wraps each Konfiguration in an adapter and binds its properties to the Value of a yes/no
        /// control. BelegeKonfigurationItem exposes three properties from one record, and the other
        /// adapters expose a single Value.
        /// </summary>
        public override bool BindToData()
        {
            BelegeKonfigurationItem belege = new BelegeKonfigurationItem(_Belege);
            JaNeinKonfigurationItem sodruck = new JaNeinKonfigurationItem(_Sofortdruck);
            JaNeinKonfigurationItem datalsli = new JaNeinKonfigurationItem(_DatAlsLiDat);
            JaNeinKonfigurationItem gedrucktänderbar = new JaNeinKonfigurationItem(_GedruckteRechÄnderbar);
            JaNeinKonfigurationItem valutadatum = new JaNeinKonfigurationItem(_Valutadatum); 
            JaNeinKonfigurationItem lagerabbuchungLSDruck = new JaNeinKonfigurationItem(_LagerabbuchungbeiLSDruck);
            JaNeinKonfigurationItem einzelstückverwaltung = new JaNeinKonfigurationItem(_Einzelstückverwaltung);
            JaNeinKonfigurationItem preispositionanfang = new JaNeinKonfigurationItem(_PreisAnfangPos);
            JaNeinKonfigurationItem vertreterandrucken = new JaNeinKonfigurationItem(_VertreterAndrucken);
          
            YesNoAuftragsbestätigung.DataBindings.Add("Value", belege,  "Auftragsbestätigung");
            YesNoLieferschein.DataBindings.Add("Value", belege, "Lieferschein");
            YesNoRechnung.DataBindings.Add("Value", belege, "Rechnung");
            YesNoSofortdruck.DataBindings.Add("Value", sodruck, "Value");
            YesNoDatumAlsLieferdatumVorschlagen.DataBindings.Add("Value", datalsli, "Value");
            YesNoGedruckteRechnungÄnderbar.DataBindings.Add("Value", gedrucktänderbar, "Value");
            YesNoControlValutadatum.DataBindings.Add("Value", valutadatum, "Value");
            YesNoControlVertreterAndrucken.DataBindings.Add("Value", vertreterandrucken, "Value");
            YesNoControlLagerabbuchungbeiLSDruck.DataBindings.Add("Value", lagerabbuchungLSDruck, "Value");
            YesNoEinzelstückverwaltung.DataBindings.Add("Value", einzelstückverwaltung, "Value");
            ynPreisPositionAnfang.DataBindings.Add("Value", preispositionanfang, "Value");
            
            return true;
        }

        /// <summary>
        /// Only forces a layout pass; values arrive through the data bindings.
        /// </summary>
        public override void UpdateView()
        {
            SuspendLayout();
            ResumeLayout();
        }
        #region Eventhandler
        private void Save_Click(object sender, EventArgs e)
        {
            // Pushes values still held in the controls into the bound items, so that Update writes
            // what the user last chose.
            EndCurrentEdit();



            _Belege.Update();
            _Sofortdruck.Update();
            _GedruckteRechÄnderbar.Update();
            _DatAlsLiDat.Update();
            _Valutadatum.Update();
            _LagerabbuchungbeiLSDruck.Update();
            _Einzelstückverwaltung.Update();
            _PreisAnfangPos.Update();
            _VertreterAndrucken.Update();
            // Reloads the company-wide configuration cache so the rest of the program sees the
            // saved values.
            _FirmenDaten.RefreshKonfigurationen();
        }


        private void ComboBoxAuftragsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Unsaved changes for the previous order type are dropped here, so switching types
            // without F6 loses them.
            CancelCurrentEdit();
            // The old bindings are removed first, so that SetupDataBindings can bind the same
            // Value properties again without duplicates.
            ClearDataBindings();

            // Every per-type lookup below depends on this selection, so the combo box must already
            // hold a selected constant.
            KonstantenItemView kw = ComboBoxAuftragsart.SelectedKonstante;

            // Per-type settings are keyed by the constant's number; choosing the type with Nummer
            // 1 loads each record stored under 1.
            this._Belege.Refresh(KonfigurationKennung.Belege, kw.Nummer);
            this._Sofortdruck.Refresh(KonfigurationKennung.Sofortdruck, kw.Nummer);
            this._DatAlsLiDat.Refresh(KonfigurationKennung.DatumAlsLieferdatum, kw.Nummer);
            this._GedruckteRechÄnderbar.Refresh(KonfigurationKennung.GedruckteRechnungÄnderbar, kw.Nummer);
            this._Valutadatum.Refresh(KonfigurationKennung.Valutadatum, kw.Nummer);
            // These four settings are keyed by 0 whatever the order type, so they are the same for
            // all types.
            this._LagerabbuchungbeiLSDruck.Refresh(KonfigurationKennung.LagerabbuchungBeiLSDruck,0);
            this._Einzelstückverwaltung.Refresh(KonfigurationKennung.Einzelstückverwaltung, 0);
            this._PreisAnfangPos.Refresh(KonfigurationKennung.PreisAnfangPos,0);
            this._VertreterAndrucken.Refresh(KonfigurationKennung.VertreterAndrucken, 0);

            // If nothing is stored for this key, a record is created from the company default for
            // the selected type.
            if (_Belege.Empty)
                _Belege.New(_FirmenDaten.Konfigurationen.Belege(kw), kw.Nummer);

            if (_Sofortdruck.Empty)
                _Sofortdruck.New(_FirmenDaten.Konfigurationen.Sofortdruck(kw), kw.Nummer);

            if (_DatAlsLiDat.Empty)
                _DatAlsLiDat.New(_FirmenDaten.Konfigurationen.DatumAlsLieferdatumVorschlagen(kw), kw.Nummer);

            if (_GedruckteRechÄnderbar.Empty)
                _GedruckteRechÄnderbar.New(_FirmenDaten.Konfigurationen.GedruckteRechnungÄnderbar(kw), kw.Nummer);

            if (_Valutadatum.Empty)
                _Valutadatum.New(_FirmenDaten.Konfigurationen.Valutadatum(kw), kw.Nummer);

            // Global settings take their defaults as properties, without the order type.
            if (_LagerabbuchungbeiLSDruck.Empty)
                _LagerabbuchungbeiLSDruck.New(_FirmenDaten.Konfigurationen.LagerabbuchungBeiLSDruck, 0);

            if (_Einzelstückverwaltung.Empty)
                _Einzelstückverwaltung.New(_FirmenDaten.Konfigurationen.Einzelstückverwaltung, 0);

            if (_PreisAnfangPos.Empty)
                _PreisAnfangPos.New(_FirmenDaten.Konfigurationen.PreisAnfangPos, 0);

            // The default depends on the selected type, but the record is still created under 0
            // like the other global settings.
            if (_VertreterAndrucken.Empty)
                _VertreterAndrucken.New(_FirmenDaten.Konfigurationen.VertreterAndrucken(kw), 0);

            // Binds again after all nine objects hold a record, so every control has a source.
            SetupDataBindings();
        }
        #endregion
    }
}
