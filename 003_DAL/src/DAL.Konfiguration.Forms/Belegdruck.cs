/*
 * Edits the print settings for five document types (Angebot, Auftragsbestätigung, Lieferschein,
 * Rechnung, Bestellung) and two company logo file paths, and stores them as seven Konfiguration
 * records. The Auftragsart combo picks the row for the four sales documents and the Bestellart
 * combo picks the row for the Bestellung record. Both combos call one handler, which refreshes
 * every record, rebuilds missing or wrongly sized ones from defaults, and copies each flag into
 * its Ja/Nein control. Save_Click, bound to the F6 menu entry, reads the controls back through
 * BelegKonfigurationItem wrappers over the same records, updates all seven and then refreshes the
 * company's configurations. The tab handler only swaps which combo is visible, so the Bestellung
 * tab shows Bestellart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Konstante.Forms;

namespace DAL.Konfiguration.Forms
{	
	/// <summary>
	/// Derives from ControlBaseFirmenDaten, which supplies _FirmenDaten, AddMenuItem,
	/// EndCurrentEdit, CancelCurrentEdit and ClearDataBindings used below.
	/// </summary>
	public class Belegdruck: DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private System.Windows.Forms.Label LabelAuftragsart;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// One record per document type, each on the same connection and table names; the selection
		/// handler's Refresh call chooses which stored row it holds, and Update writes it back.
		/// </summary>
		private Konfiguration _Auftragsbestätigung;
		private Konfiguration _Rechnung;
		private Konfiguration _Lieferschein;
		/// <summary>
		/// Logo path records are always refreshed with number 0, so one path applies to every
		/// Auftragsart and Bestellart; their Wert is the path text.
		/// </summary>
		private Konfiguration _Firmenlogo;
        private Konfiguration _Firmenlogo2;
        private Konfiguration _Angebot;
        private Konfiguration _Bestellung;
		/// <summary>
		/// Its selected number keys the Angebot, Auftragsbestätigung, Rechnung and Lieferschein
		/// records together.
		/// </summary>
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxAuftragsart;
		/// <summary>
		/// Shared by both browse buttons; only the chosen file name is copied out of it.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog dlgOpenLogo;
		private System.Windows.Forms.Button ButtonFileView;
		private System.Windows.Forms.TextBox TextBoxFirmenlogoPfad;
		private System.Windows.Forms.TabPage TabPageAB;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenLogo_AB;
		private System.Windows.Forms.Label LabelFirmenlogoAndrucken_AB;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLeerzeilenZwischenPositionen_AB;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsnummer_AB;
		private System.Windows.Forms.Label LabelBankverbindungstextAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoBankverbindungstext_AB;
		private System.Windows.Forms.Label LabelZahlungsbedingungAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoZahlungsbedingung_AB;
		private System.Windows.Forms.Label LabelVersandartAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoVersandart_AB;
		private System.Windows.Forms.Label LabelLieferbedingungAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoLieferbedingung_AB;
		private System.Windows.Forms.Label LabelAuftragsnummerAndrucken_AB;
		private System.Windows.Forms.Label LabelKopieAufZweiterAuftragsbestätigung;
		private System.Windows.Forms.Label LabelMitPreis_AB;
		private Teslab.YesNoControl.YesNoControl YesNoMitPreis_AB;
		private System.Windows.Forms.Label LabelKundennummerAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoKundennummerdruck_AB;
		private System.Windows.Forms.TabPage TabPageLS;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenLogo_LS;
		private System.Windows.Forms.Label LabelFirmenlogoAndrucken_LS;
		private System.Windows.Forms.Label LabelMitPreis_LS;
		private Teslab.YesNoControl.YesNoControl YesNoMitPreis_LS;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLeerzeilenZwischenPositionen_LS;
		private System.Windows.Forms.Label LabelZeilenZwischenPositionen_LS;
		private Teslab.YesNoControl.YesNoControl YesNoBankverbindungstext_LS;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsnummer_LS;
		private System.Windows.Forms.Label LabelZahlungsbedingung_LS;
		private Teslab.YesNoControl.YesNoControl YesNoZahlungsbedingung_LS;
		private Teslab.YesNoControl.YesNoControl YesNoVersandart_LS;
		private System.Windows.Forms.Label LabelAuftragsdatum_LS;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsdatum_LS;
		private System.Windows.Forms.Label LabelVersandart_LS;
		private System.Windows.Forms.Label LabelGegenscheinAufZweitemLieferschein_LS;
		private System.Windows.Forms.Label LabelLieferbedingung_LS;
		private Teslab.YesNoControl.YesNoControl YesNoGegenscheinAufZweitenLieferschein_LS;
		private Teslab.YesNoControl.YesNoControl YesNoLieferbedingung_LS;
		private System.Windows.Forms.Label LabelAuftragsnummeAndrucken_LS;
		private System.Windows.Forms.Label LabelBankverbindungstextAndrucke_LS;
		private Teslab.YesNoControl.YesNoControl YesNoKundennummerdruck_LS;
		private System.Windows.Forms.Label LabelKundennummerAndrucken_LS;
		private System.Windows.Forms.TabPage TabPageRE;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenLogo_RE;
		private System.Windows.Forms.Label LabelFirmenlogoAndrucken_RE;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLLeerzeilenZwischenPositionen_RE;
		private System.Windows.Forms.Label LabelLeerzeilenZwischenPositionen_RE;
		private Teslab.YesNoControl.YesNoControl YesNoLieferdatum_RE;
		/// <summary>
		/// Sits beside the 'Auftragsdatum andrucken' label on the Rechnung tab but is stored under
		/// BestelldatumAndrucken.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoBestelldatum_RE;
		private Teslab.YesNoControl.YesNoControl YesNoLieferbedingung_RE;
		private Teslab.YesNoControl.YesNoControl YesNoZahlungsbedingung_RE;
		private System.Windows.Forms.Label LabelZahlungsbedingung_RE;
		private System.Windows.Forms.Label LabelVersandartAndrucken_RE;
		private System.Windows.Forms.Label KopieAufZeiterRechnungDrucken_RE;
		private Teslab.YesNoControl.YesNoControl YesNoVersandart_RE;
		private Teslab.YesNoControl.YesNoControl YesNoKopieAufZweiteRechnung;
		private System.Windows.Forms.Label LieferbedingungAndrucke_RE;
		private System.Windows.Forms.Label LabelAuftragsdatumAndrucken_RE;
		private System.Windows.Forms.Label LabelBankverbindungstextAndrucken_RE;
		private Teslab.YesNoControl.YesNoControl YesNoBankverbindungstext_RE;
		private System.Windows.Forms.Label LabelLieferdatumAndrucken_RE;
		private Teslab.YesNoControl.YesNoControl YesNoKundennummerdruck_RE;
		private System.Windows.Forms.Label LabelKundennummerAndrucken_RE;
		private System.Windows.Forms.TabPage TabPageAN;		
		private System.Windows.Forms.Label LabelFirmenlogoAndrucken_AN;
		private System.Windows.Forms.Label LabelBankverbindungstextAndrucken_AN;
		private System.Windows.Forms.Label LabelZahlungsbedingungAndrucken_AN;
		private System.Windows.Forms.Label LabelVersandartAndrucken_AN;
		private System.Windows.Forms.Label LabelLieferbedingungAndrucken_AN;
		private System.Windows.Forms.Label LabelAngebotsnummerAndrucken_AN;
		private System.Windows.Forms.Label LabelLeerzeileZwischenPositionen_AN;
		private System.Windows.Forms.Label LabelMitPreis_AN;
		private System.Windows.Forms.Label LabelKundennummerAndrucken_AN;
		private System.Windows.Forms.TabControl TabControlFormulare;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenLogo_AN;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsnummer_AN;
		private Teslab.YesNoControl.YesNoControl YesNoZahlungsbedingung_AN;
		private Teslab.YesNoControl.YesNoControl ynKundennummer_AN;
		private Teslab.YesNoControl.YesNoControl YesNoLieferbedingung_AN;
		private Teslab.YesNoControl.YesNoControl YesNoVersandart_AN;
		private Teslab.YesNoControl.YesNoControl YesNoBankverbindungstext_AN;
		private Teslab.YesNoControl.YesNoControl YesNoPreis_AN;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLeerzeilenZwischenPositionen_AN;

		private Teslab.YesNoControl.YesNoControl YesNoLieferdatum_AB;
		private System.Windows.Forms.Label LabelLieferterminAndrucken_AB;
		private System.Windows.Forms.Label LabelLieferterminAlsDatum_AB;
		private Teslab.YesNoControl.YesNoControl YesNoLieferterminAlsLieferdatum_AB;
		private System.Windows.Forms.Label label27;
		/// <summary>
		/// Labelled by label27 ('Liefertermin als Datum drucken') and stored under
		/// LieferterminAnzeigeAlsDatum, not LieferdatumAndrucken.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoLieferdatumAndrucken_RE;
		/// <summary>
		/// Like the 'KOPIE' switches on the Auftragsbestätigung, Rechnung and Bestellung tabs, this
		/// is stored under KopieAufZweiterRechnungDrucken in its own record.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoKopieAufZweitemAngebot;
		private System.Windows.Forms.Label LabelKopieAufZweitemAngebot;
        private System.Windows.Forms.Label LabelLeerzeileZwischenPositionen_AB;
		private Teslab.YesNoControl.YesNoControl YesNoKopieAufZweiterAB;
		private Teslab.YesNoControl.YesNoControl YesNoTotalGewicht_LS;
		private System.Windows.Forms.Label LabelTotalGewichtAndrucken_LS;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsnummer_RE;
		private System.Windows.Forms.Label LabelAuftragsnummerAndrucken_RE;
		private System.Windows.Forms.TabPage TabPageBE;
		/// <summary>
		/// Hidden until the Bestellung tab is selected; its number keys only the Bestellung record.
		/// </summary>
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxBestellart;
		private Teslab.YesNoControl.YesNoControl YesNoFirmenLogo_BE;
		private System.Windows.Forms.Label LabelFirmenlogoAndrucken_BE;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLeerzeilenZwischenPositionen_BE;
		private System.Windows.Forms.Label LabelLeerzeilenZwischenPositionen_BE;
		private Teslab.YesNoControl.YesNoControl YesNoLieferbedingung_BE;
		private Teslab.YesNoControl.YesNoControl YesNoZahlungsbedingung_BE;
		private System.Windows.Forms.Label LabelZahlungsbedingungAndrucken_BE;
		private System.Windows.Forms.Label LabelVersandartAndrucken_BE;
		private System.Windows.Forms.Label LabelKopieAufZweiteBestellungdrucken_BE;
		private Teslab.YesNoControl.YesNoControl YesNoVersandartAndrucken_BE;
		private Teslab.YesNoControl.YesNoControl YesNoKopieAufZweiteBestellung_BE;
		private System.Windows.Forms.Label LabelLieferbedingungAndrucken_BE;
		private Teslab.YesNoControl.YesNoControl YesNoKundennummerdruck_BE;
		private System.Windows.Forms.Label LabelKundennummerAndrucken_BE;
		private System.Windows.Forms.Label LabelLieferterminAlsDatumDrucken_BE;
		private Teslab.YesNoControl.YesNoControl YesNoLieferterminAlsLDatumDrucken_BE;
		private Teslab.YesNoControl.YesNoControl YesNoLieferdatum_BE;
		private System.Windows.Forms.Label LabelLieferterminAndrucken_BE;
		private System.Windows.Forms.Label LabelKundentelefonnummerAndrucken_AN;
		private Teslab.YesNoControl.YesNoControl YesNoKundentelefonnummer_AN;
		private System.Windows.Forms.Label LabelKundentelefonnummerAndrucken_AB;
		private Teslab.YesNoControl.YesNoControl YesNoKundentelefonnummer_AB;
		private System.Windows.Forms.Label LabelKundentelefonnummerAndrucken_LS;
		private Teslab.YesNoControl.YesNoControl YesNoKundentelefonnummer_LS;
		private System.Windows.Forms.Label LabelKundentelefonnummerAndrucken_RE;
		/// <summary>
		/// Rechnung's customer phone switch, stored under the same Kundentelefonnummer key as on
		/// the other tabs.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoKdTelAufRE;
		private System.Windows.Forms.Label LabelLieferantentelefonnummerAndrucken_BE;
		/// <summary>
		/// Stored under the Kundentelefonnummer key of the Bestellung record.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoLieferantentelefonnummerAndrucken_BE;
		private System.Windows.Forms.Label LabelAuftragsdatumAndruckenAUFB;
		private Teslab.YesNoControl.YesNoControl YesNoAuftragsdatum_AB;
		private System.Windows.Forms.Button ButtonFile2View;
		private System.Windows.Forms.TextBox TextBoxFirmenlogo2Pfad;
		private System.Windows.Forms.Label LabelFirmenlogo2Pfad;
		private System.Windows.Forms.Label LabelFirmenlogoPfad;

        /// <summary>
        /// Passes null to the base and creates none of the seven records, so they stay null;
        /// OnCreateControl returns before loading when in design mode.
        /// </summary>
        public Belegdruck() : base(null)
        {
            InitializeComponent();            
        }
        
        /// <summary>
        /// Each record is a separate instance so each can hold a different row; all must exist
        /// before the first load in OnCreateControl or any F6 save.
        /// </summary>
        public Belegdruck(DAL.Firmendaten.FirmenDaten fd) : base(fd)
		{			
			InitializeComponent();
			base.AddMenuItem("Speichern", new System.EventHandler(Save_Click),System.Windows.Forms.Shortcut.F6);
            _Auftragsbestätigung = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Rechnung = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Lieferschein = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Firmenlogo = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Firmenlogo2 = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Angebot = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			_Bestellung = new Konfiguration(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
		}

		/// <summary>
		/// Runs the first load by calling the selection handler directly with null event args once
		/// the control is created; design mode returns before any record is touched.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			if (DesignMode) return;
			ComboBoxAuftragsart_SelectedIndexChanged(this,null);
		}

		/// <summary>
		/// Fills both combos from the company constants and preselects number 1 in each. The
		/// handlers are detached first so that assigning Konstanten and SelectedKonstanteNummer
		/// cannot start a reload halfway through; removing before adding also keeps a repeated call
		/// from subscribing the handler twice.
		/// </summary>
		public override void InitViewLists()
		{
			DAL.Stammdaten.Konstanten konst = _FirmenDaten.Konstanten;

			ComboBoxAuftragsart.SelectedIndexChanged -= new EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
			ComboBoxBestellart.SelectedIndexChanged -= new EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
            
			ComboBoxAuftragsart.Konstanten = konst.Auftragsart;
			ComboBoxBestellart.Konstanten = konst.Bestellart;

			// An entry named Standard with number 0 is the combo's default item.
			ComboBoxAuftragsart.DefaultValue = new KonstantenItemView("Standard","",0);
            ComboBoxAuftragsart.SelectedKonstanteNummer = 1;
            ComboBoxBestellart.DefaultValue = new KonstantenItemView("Standard", "", 0);
            ComboBoxBestellart.SelectedKonstanteNummer = 1;

			ComboBoxAuftragsart.SelectedIndexChanged += new EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
			ComboBoxBestellart.SelectedIndexChanged += new EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
		}
        
		/// <summary>
		/// Builds the layout with tabs added as Angebot, Auftragsbestätigung, Lieferschein,
		/// Rechnung, Bestellung, which puts Bestellung at index 4 as TabControlFormulare_Selected
		/// expects. Both combos sit at the same spot with ComboBoxBestellart hidden, and both fire
		/// ComboBoxAuftragsart_SelectedIndexChanged. Each blank-line box takes whole non-negative
		/// numbers and starts at 1; the Ja/Nein values set here are overwritten as soon as the
		/// records load.
		/// </summary>
		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.ButtonFile2View = new System.Windows.Forms.Button();
            this.TextBoxFirmenlogo2Pfad = new System.Windows.Forms.TextBox();
            this.LabelFirmenlogo2Pfad = new System.Windows.Forms.Label();
            this.ButtonFileView = new System.Windows.Forms.Button();
            this.TextBoxFirmenlogoPfad = new System.Windows.Forms.TextBox();
            this.LabelFirmenlogoPfad = new System.Windows.Forms.Label();
            this.TabControlFormulare = new System.Windows.Forms.TabControl();
            this.TabPageAN = new System.Windows.Forms.TabPage();
            this.YesNoKundentelefonnummer_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundentelefonnummerAndrucken_AN = new System.Windows.Forms.Label();
            this.YesNoKopieAufZweitemAngebot = new Teslab.YesNoControl.YesNoControl();
            this.LabelKopieAufZweitemAngebot = new System.Windows.Forms.Label();
            this.YesNoFirmenLogo_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelFirmenlogoAndrucken_AN = new System.Windows.Forms.Label();
            this.TextBoxLeerzeilenZwischenPositionen_AN = new Teslab.DoubleTextBox.DoubleTextBox();
            this.YesNoAuftragsnummer_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelBankverbindungstextAndrucken_AN = new System.Windows.Forms.Label();
            this.YesNoBankverbindungstext_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelZahlungsbedingungAndrucken_AN = new System.Windows.Forms.Label();
            this.YesNoZahlungsbedingung_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelVersandartAndrucken_AN = new System.Windows.Forms.Label();
            this.YesNoVersandart_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferbedingungAndrucken_AN = new System.Windows.Forms.Label();
            this.YesNoLieferbedingung_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelAngebotsnummerAndrucken_AN = new System.Windows.Forms.Label();
            this.LabelLeerzeileZwischenPositionen_AN = new System.Windows.Forms.Label();
            this.LabelMitPreis_AN = new System.Windows.Forms.Label();
            this.YesNoPreis_AN = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundennummerAndrucken_AN = new System.Windows.Forms.Label();
            this.ynKundennummer_AN = new Teslab.YesNoControl.YesNoControl();
            this.TabPageAB = new System.Windows.Forms.TabPage();
            this.LabelAuftragsdatumAndruckenAUFB = new System.Windows.Forms.Label();
            this.YesNoAuftragsdatum_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundentelefonnummerAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoKundentelefonnummer_AB = new Teslab.YesNoControl.YesNoControl();
            this.YesNoKopieAufZweiterAB = new Teslab.YesNoControl.YesNoControl();
            this.LabelLeerzeileZwischenPositionen_AB = new System.Windows.Forms.Label();
            this.LabelLieferterminAlsDatum_AB = new System.Windows.Forms.Label();
            this.YesNoLieferterminAlsLieferdatum_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferterminAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoLieferdatum_AB = new Teslab.YesNoControl.YesNoControl();
            this.YesNoFirmenLogo_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelFirmenlogoAndrucken_AB = new System.Windows.Forms.Label();
            this.TextBoxLeerzeilenZwischenPositionen_AB = new Teslab.DoubleTextBox.DoubleTextBox();
            this.YesNoAuftragsnummer_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelBankverbindungstextAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoBankverbindungstext_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelZahlungsbedingungAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoZahlungsbedingung_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelVersandartAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoVersandart_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferbedingungAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoLieferbedingung_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelAuftragsnummerAndrucken_AB = new System.Windows.Forms.Label();
            this.LabelKopieAufZweiterAuftragsbestätigung = new System.Windows.Forms.Label();
            this.LabelMitPreis_AB = new System.Windows.Forms.Label();
            this.YesNoMitPreis_AB = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundennummerAndrucken_AB = new System.Windows.Forms.Label();
            this.YesNoKundennummerdruck_AB = new Teslab.YesNoControl.YesNoControl();
            this.TabPageLS = new System.Windows.Forms.TabPage();
            this.LabelKundentelefonnummerAndrucken_LS = new System.Windows.Forms.Label();
            this.YesNoKundentelefonnummer_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelTotalGewichtAndrucken_LS = new System.Windows.Forms.Label();
            this.YesNoTotalGewicht_LS = new Teslab.YesNoControl.YesNoControl();
            this.YesNoFirmenLogo_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelFirmenlogoAndrucken_LS = new System.Windows.Forms.Label();
            this.LabelMitPreis_LS = new System.Windows.Forms.Label();
            this.YesNoMitPreis_LS = new Teslab.YesNoControl.YesNoControl();
            this.TextBoxLeerzeilenZwischenPositionen_LS = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelZeilenZwischenPositionen_LS = new System.Windows.Forms.Label();
            this.YesNoBankverbindungstext_LS = new Teslab.YesNoControl.YesNoControl();
            this.YesNoAuftragsnummer_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelZahlungsbedingung_LS = new System.Windows.Forms.Label();
            this.YesNoZahlungsbedingung_LS = new Teslab.YesNoControl.YesNoControl();
            this.YesNoVersandart_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelAuftragsdatum_LS = new System.Windows.Forms.Label();
            this.YesNoAuftragsdatum_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelVersandart_LS = new System.Windows.Forms.Label();
            this.LabelGegenscheinAufZweitemLieferschein_LS = new System.Windows.Forms.Label();
            this.LabelLieferbedingung_LS = new System.Windows.Forms.Label();
            this.YesNoGegenscheinAufZweitenLieferschein_LS = new Teslab.YesNoControl.YesNoControl();
            this.YesNoLieferbedingung_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelAuftragsnummeAndrucken_LS = new System.Windows.Forms.Label();
            this.LabelBankverbindungstextAndrucke_LS = new System.Windows.Forms.Label();
            this.YesNoKundennummerdruck_LS = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundennummerAndrucken_LS = new System.Windows.Forms.Label();
            this.TabPageRE = new System.Windows.Forms.TabPage();
            this.LabelKundentelefonnummerAndrucken_RE = new System.Windows.Forms.Label();
            this.YesNoKdTelAufRE = new Teslab.YesNoControl.YesNoControl();
            this.LabelAuftragsnummerAndrucken_RE = new System.Windows.Forms.Label();
            this.YesNoAuftragsnummer_RE = new Teslab.YesNoControl.YesNoControl();
            this.label27 = new System.Windows.Forms.Label();
            this.YesNoLieferdatumAndrucken_RE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoFirmenLogo_RE = new Teslab.YesNoControl.YesNoControl();
            this.LabelFirmenlogoAndrucken_RE = new System.Windows.Forms.Label();
            this.TextBoxLLeerzeilenZwischenPositionen_RE = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelLeerzeilenZwischenPositionen_RE = new System.Windows.Forms.Label();
            this.YesNoLieferdatum_RE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoBestelldatum_RE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoLieferbedingung_RE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoZahlungsbedingung_RE = new Teslab.YesNoControl.YesNoControl();
            this.LabelZahlungsbedingung_RE = new System.Windows.Forms.Label();
            this.LabelVersandartAndrucken_RE = new System.Windows.Forms.Label();
            this.KopieAufZeiterRechnungDrucken_RE = new System.Windows.Forms.Label();
            this.YesNoVersandart_RE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoKopieAufZweiteRechnung = new Teslab.YesNoControl.YesNoControl();
            this.LieferbedingungAndrucke_RE = new System.Windows.Forms.Label();
            this.LabelAuftragsdatumAndrucken_RE = new System.Windows.Forms.Label();
            this.LabelBankverbindungstextAndrucken_RE = new System.Windows.Forms.Label();
            this.YesNoBankverbindungstext_RE = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferdatumAndrucken_RE = new System.Windows.Forms.Label();
            this.YesNoKundennummerdruck_RE = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundennummerAndrucken_RE = new System.Windows.Forms.Label();
            this.TabPageBE = new System.Windows.Forms.TabPage();
            this.LabelLieferantentelefonnummerAndrucken_BE = new System.Windows.Forms.Label();
            this.YesNoLieferantentelefonnummerAndrucken_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferterminAlsDatumDrucken_BE = new System.Windows.Forms.Label();
            this.YesNoLieferterminAlsLDatumDrucken_BE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoLieferdatum_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferterminAndrucken_BE = new System.Windows.Forms.Label();
            this.YesNoFirmenLogo_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelFirmenlogoAndrucken_BE = new System.Windows.Forms.Label();
            this.TextBoxLeerzeilenZwischenPositionen_BE = new Teslab.DoubleTextBox.DoubleTextBox();
            this.LabelLeerzeilenZwischenPositionen_BE = new System.Windows.Forms.Label();
            this.YesNoLieferbedingung_BE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoZahlungsbedingung_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelZahlungsbedingungAndrucken_BE = new System.Windows.Forms.Label();
            this.LabelVersandartAndrucken_BE = new System.Windows.Forms.Label();
            this.LabelKopieAufZweiteBestellungdrucken_BE = new System.Windows.Forms.Label();
            this.YesNoVersandartAndrucken_BE = new Teslab.YesNoControl.YesNoControl();
            this.YesNoKopieAufZweiteBestellung_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelLieferbedingungAndrucken_BE = new System.Windows.Forms.Label();
            this.YesNoKundennummerdruck_BE = new Teslab.YesNoControl.YesNoControl();
            this.LabelKundennummerAndrucken_BE = new System.Windows.Forms.Label();
            this.LabelAuftragsart = new System.Windows.Forms.Label();
            this.dlgOpenLogo = new System.Windows.Forms.OpenFileDialog();
            this.ComboBoxBestellart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.ComboBoxAuftragsart = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.Panel.SuspendLayout();
            this.TabControlFormulare.SuspendLayout();
            this.TabPageAN.SuspendLayout();
            this.TabPageAB.SuspendLayout();
            this.TabPageLS.SuspendLayout();
            this.TabPageRE.SuspendLayout();
            this.TabPageBE.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.ButtonFile2View);
            this.Panel.Controls.Add(this.TextBoxFirmenlogo2Pfad);
            this.Panel.Controls.Add(this.LabelFirmenlogo2Pfad);
            this.Panel.Controls.Add(this.ComboBoxBestellart);
            this.Panel.Controls.Add(this.ButtonFileView);
            this.Panel.Controls.Add(this.TextBoxFirmenlogoPfad);
            this.Panel.Controls.Add(this.LabelFirmenlogoPfad);
            this.Panel.Controls.Add(this.ComboBoxAuftragsart);
            this.Panel.Controls.Add(this.TabControlFormulare);
            this.Panel.Controls.Add(this.LabelAuftragsart);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(680, 476);
            this.Panel.TabIndex = 60;
            // 
            // ButtonFile2View
            // 
            this.ButtonFile2View.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonFile2View.Location = new System.Drawing.Point(374, 58);
            this.ButtonFile2View.Name = "ButtonFile2View";
            this.ButtonFile2View.Size = new System.Drawing.Size(106, 20);
            this.ButtonFile2View.TabIndex = 134;
            this.ButtonFile2View.Text = "Durchsuchen";
            this.ButtonFile2View.Click += new System.EventHandler(this.btnFile2ViewAB_Click_1);
            // 
            // TextBoxFirmenlogo2Pfad
            // 
            this.TextBoxFirmenlogo2Pfad.Location = new System.Drawing.Point(136, 58);
            this.TextBoxFirmenlogo2Pfad.Name = "TextBoxFirmenlogo2Pfad";
            this.TextBoxFirmenlogo2Pfad.Size = new System.Drawing.Size(232, 20);
            this.TextBoxFirmenlogo2Pfad.TabIndex = 133;
            // 
            // LabelFirmenlogo2Pfad
            // 
            this.LabelFirmenlogo2Pfad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.LabelFirmenlogo2Pfad.Location = new System.Drawing.Point(8, 58);
            this.LabelFirmenlogo2Pfad.Name = "LabelFirmenlogo2Pfad";
            this.LabelFirmenlogo2Pfad.Size = new System.Drawing.Size(128, 23);
            this.LabelFirmenlogo2Pfad.TabIndex = 135;
            this.LabelFirmenlogo2Pfad.Text = "Firmenlogo 2 - Datei";
            // 
            // ButtonFileView
            // 
            this.ButtonFileView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ButtonFileView.Location = new System.Drawing.Point(374, 32);
            this.ButtonFileView.Name = "ButtonFileView";
            this.ButtonFileView.Size = new System.Drawing.Size(106, 20);
            this.ButtonFileView.TabIndex = 131;
            this.ButtonFileView.Text = "Durchsuchen";
            this.ButtonFileView.Click += new System.EventHandler(this.btnFileViewAB_Click_1);
            // 
            // TextBoxFirmenlogoPfad
            // 
            this.TextBoxFirmenlogoPfad.Location = new System.Drawing.Point(136, 32);
            this.TextBoxFirmenlogoPfad.Name = "TextBoxFirmenlogoPfad";
            this.TextBoxFirmenlogoPfad.Size = new System.Drawing.Size(232, 20);
            this.TextBoxFirmenlogoPfad.TabIndex = 130;
            // 
            // LabelFirmenlogoPfad
            // 
            this.LabelFirmenlogoPfad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.LabelFirmenlogoPfad.Location = new System.Drawing.Point(8, 32);
            this.LabelFirmenlogoPfad.Name = "LabelFirmenlogoPfad";
            this.LabelFirmenlogoPfad.Size = new System.Drawing.Size(128, 23);
            this.LabelFirmenlogoPfad.TabIndex = 132;
            this.LabelFirmenlogoPfad.Text = "Firmenlogo - Datei";
            // 
            // TabControlFormulare
            // 
            this.TabControlFormulare.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.TabControlFormulare.Controls.Add(this.TabPageAN);
            this.TabControlFormulare.Controls.Add(this.TabPageAB);
            this.TabControlFormulare.Controls.Add(this.TabPageLS);
            this.TabControlFormulare.Controls.Add(this.TabPageRE);
            this.TabControlFormulare.Controls.Add(this.TabPageBE);
            this.TabControlFormulare.ItemSize = new System.Drawing.Size(106, 21);
            this.TabControlFormulare.Location = new System.Drawing.Point(11, 91);
            this.TabControlFormulare.Name = "TabControlFormulare";
            this.TabControlFormulare.SelectedIndex = 0;
            this.TabControlFormulare.Size = new System.Drawing.Size(666, 382);
            this.TabControlFormulare.TabIndex = 129;
            this.TabControlFormulare.Selected += new System.Windows.Forms.TabControlEventHandler(this.TabControlFormulare_Selected);
            // 
            // TabPageAN
            // 
            this.TabPageAN.BackColor = System.Drawing.SystemColors.Info;
            this.TabPageAN.Controls.Add(this.YesNoKundentelefonnummer_AN);
            this.TabPageAN.Controls.Add(this.LabelKundentelefonnummerAndrucken_AN);
            this.TabPageAN.Controls.Add(this.YesNoKopieAufZweitemAngebot);
            this.TabPageAN.Controls.Add(this.LabelKopieAufZweitemAngebot);
            this.TabPageAN.Controls.Add(this.YesNoFirmenLogo_AN);
            this.TabPageAN.Controls.Add(this.LabelFirmenlogoAndrucken_AN);
            this.TabPageAN.Controls.Add(this.TextBoxLeerzeilenZwischenPositionen_AN);
            this.TabPageAN.Controls.Add(this.YesNoAuftragsnummer_AN);
            this.TabPageAN.Controls.Add(this.LabelBankverbindungstextAndrucken_AN);
            this.TabPageAN.Controls.Add(this.YesNoBankverbindungstext_AN);
            this.TabPageAN.Controls.Add(this.LabelZahlungsbedingungAndrucken_AN);
            this.TabPageAN.Controls.Add(this.YesNoZahlungsbedingung_AN);
            this.TabPageAN.Controls.Add(this.LabelVersandartAndrucken_AN);
            this.TabPageAN.Controls.Add(this.YesNoVersandart_AN);
            this.TabPageAN.Controls.Add(this.LabelLieferbedingungAndrucken_AN);
            this.TabPageAN.Controls.Add(this.YesNoLieferbedingung_AN);
            this.TabPageAN.Controls.Add(this.LabelAngebotsnummerAndrucken_AN);
            this.TabPageAN.Controls.Add(this.LabelLeerzeileZwischenPositionen_AN);
            this.TabPageAN.Controls.Add(this.LabelMitPreis_AN);
            this.TabPageAN.Controls.Add(this.YesNoPreis_AN);
            this.TabPageAN.Controls.Add(this.LabelKundennummerAndrucken_AN);
            this.TabPageAN.Controls.Add(this.ynKundennummer_AN);
            this.TabPageAN.Location = new System.Drawing.Point(4, 25);
            this.TabPageAN.Name = "TabPageAN";
            this.TabPageAN.Size = new System.Drawing.Size(658, 353);
            this.TabPageAN.TabIndex = 4;
            this.TabPageAN.Text = "Angebot";
            this.TabPageAN.UseVisualStyleBackColor = true;
            // 
            // YesNoKundentelefonnummer_AN
            // 
            this.YesNoKundentelefonnummer_AN.Auswahl1 = "&Ja";
            this.YesNoKundentelefonnummer_AN.Auswahl2 = "&Nein";
            this.YesNoKundentelefonnummer_AN.Location = new System.Drawing.Point(336, 176);
            this.YesNoKundentelefonnummer_AN.Name = "YesNoKundentelefonnummer_AN";
            this.YesNoKundentelefonnummer_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundentelefonnummer_AN.TabIndex = 8;
            this.YesNoKundentelefonnummer_AN.Value = true;
            // 
            // LabelKundentelefonnummerAndrucken_AN
            // 
            this.LabelKundentelefonnummerAndrucken_AN.Location = new System.Drawing.Point(8, 176);
            this.LabelKundentelefonnummerAndrucken_AN.Name = "LabelKundentelefonnummerAndrucken_AN";
            this.LabelKundentelefonnummerAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelKundentelefonnummerAndrucken_AN.TabIndex = 129;
            this.LabelKundentelefonnummerAndrucken_AN.Text = "Kundentelefonnummer andrucken";
            // 
            // YesNoKopieAufZweitemAngebot
            // 
            this.YesNoKopieAufZweitemAngebot.Auswahl1 = "&Ja";
            this.YesNoKopieAufZweitemAngebot.Auswahl2 = "&Nein";
            this.YesNoKopieAufZweitemAngebot.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoKopieAufZweitemAngebot.Location = new System.Drawing.Point(336, 224);
            this.YesNoKopieAufZweitemAngebot.Name = "YesNoKopieAufZweitemAngebot";
            this.YesNoKopieAufZweitemAngebot.Size = new System.Drawing.Size(160, 24);
            this.YesNoKopieAufZweitemAngebot.TabIndex = 10;
            this.YesNoKopieAufZweitemAngebot.Value = false;
            // 
            // LabelKopieAufZweitemAngebot
            // 
            this.LabelKopieAufZweitemAngebot.Location = new System.Drawing.Point(8, 224);
            this.LabelKopieAufZweitemAngebot.Name = "LabelKopieAufZweitemAngebot";
            this.LabelKopieAufZweitemAngebot.Size = new System.Drawing.Size(304, 23);
            this.LabelKopieAufZweitemAngebot.TabIndex = 128;
            this.LabelKopieAufZweitemAngebot.Text = "\'KOPIE\' auf 2. Angebot drucken";
            // 
            // YesNoFirmenLogo_AN
            // 
            this.YesNoFirmenLogo_AN.Auswahl1 = "&Ja";
            this.YesNoFirmenLogo_AN.Auswahl2 = "&Nein";
            this.YesNoFirmenLogo_AN.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoFirmenLogo_AN.Location = new System.Drawing.Point(336, 8);
            this.YesNoFirmenLogo_AN.Name = "YesNoFirmenLogo_AN";
            this.YesNoFirmenLogo_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoFirmenLogo_AN.TabIndex = 1;
            this.YesNoFirmenLogo_AN.Value = true;
            // 
            // LabelFirmenlogoAndrucken_AN
            // 
            this.LabelFirmenlogoAndrucken_AN.Location = new System.Drawing.Point(8, 8);
            this.LabelFirmenlogoAndrucken_AN.Name = "LabelFirmenlogoAndrucken_AN";
            this.LabelFirmenlogoAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelFirmenlogoAndrucken_AN.TabIndex = 126;
            this.LabelFirmenlogoAndrucken_AN.Text = "Firmenlogo andrucken";
            // 
            // TextBoxLeerzeilenZwischenPositionen_AN
            // 
            this.TextBoxLeerzeilenZwischenPositionen_AN.AllowNegativeNumbers = false;
            this.TextBoxLeerzeilenZwischenPositionen_AN.Decimal = 0;
            this.TextBoxLeerzeilenZwischenPositionen_AN.Location = new System.Drawing.Point(336, 248);
            this.TextBoxLeerzeilenZwischenPositionen_AN.Name = "TextBoxLeerzeilenZwischenPositionen_AN";
            this.TextBoxLeerzeilenZwischenPositionen_AN.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLeerzeilenZwischenPositionen_AN.TabIndex = 11;
            this.TextBoxLeerzeilenZwischenPositionen_AN.Text = "1";
            this.TextBoxLeerzeilenZwischenPositionen_AN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLeerzeilenZwischenPositionen_AN.Value = 1;
            // 
            // YesNoAuftragsnummer_AN
            // 
            this.YesNoAuftragsnummer_AN.Auswahl1 = "&Ja";
            this.YesNoAuftragsnummer_AN.Auswahl2 = "&Nein";
            this.YesNoAuftragsnummer_AN.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoAuftragsnummer_AN.Location = new System.Drawing.Point(336, 32);
            this.YesNoAuftragsnummer_AN.Name = "YesNoAuftragsnummer_AN";
            this.YesNoAuftragsnummer_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsnummer_AN.TabIndex = 2;
            this.YesNoAuftragsnummer_AN.Value = true;
            // 
            // LabelBankverbindungstextAndrucken_AN
            // 
            this.LabelBankverbindungstextAndrucken_AN.Location = new System.Drawing.Point(8, 152);
            this.LabelBankverbindungstextAndrucken_AN.Name = "LabelBankverbindungstextAndrucken_AN";
            this.LabelBankverbindungstextAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelBankverbindungstextAndrucken_AN.TabIndex = 124;
            this.LabelBankverbindungstextAndrucken_AN.Text = "Bankverbindungstext andrucken";
            // 
            // YesNoBankverbindungstext_AN
            // 
            this.YesNoBankverbindungstext_AN.Auswahl1 = "&Ja";
            this.YesNoBankverbindungstext_AN.Auswahl2 = "&Nein";
            this.YesNoBankverbindungstext_AN.Location = new System.Drawing.Point(336, 152);
            this.YesNoBankverbindungstext_AN.Name = "YesNoBankverbindungstext_AN";
            this.YesNoBankverbindungstext_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoBankverbindungstext_AN.TabIndex = 7;
            this.YesNoBankverbindungstext_AN.Value = true;
            // 
            // LabelZahlungsbedingungAndrucken_AN
            // 
            this.LabelZahlungsbedingungAndrucken_AN.Location = new System.Drawing.Point(8, 80);
            this.LabelZahlungsbedingungAndrucken_AN.Name = "LabelZahlungsbedingungAndrucken_AN";
            this.LabelZahlungsbedingungAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelZahlungsbedingungAndrucken_AN.TabIndex = 118;
            this.LabelZahlungsbedingungAndrucken_AN.Text = "Zahlungsbedingung andrucken";
            // 
            // YesNoZahlungsbedingung_AN
            // 
            this.YesNoZahlungsbedingung_AN.Auswahl1 = "&Ja";
            this.YesNoZahlungsbedingung_AN.Auswahl2 = "&Nein";
            this.YesNoZahlungsbedingung_AN.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoZahlungsbedingung_AN.Location = new System.Drawing.Point(336, 80);
            this.YesNoZahlungsbedingung_AN.Name = "YesNoZahlungsbedingung_AN";
            this.YesNoZahlungsbedingung_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoZahlungsbedingung_AN.TabIndex = 4;
            this.YesNoZahlungsbedingung_AN.Value = false;
            // 
            // LabelVersandartAndrucken_AN
            // 
            this.LabelVersandartAndrucken_AN.Location = new System.Drawing.Point(8, 128);
            this.LabelVersandartAndrucken_AN.Name = "LabelVersandartAndrucken_AN";
            this.LabelVersandartAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelVersandartAndrucken_AN.TabIndex = 115;
            this.LabelVersandartAndrucken_AN.Text = "Versandart andrucken";
            // 
            // YesNoVersandart_AN
            // 
            this.YesNoVersandart_AN.Auswahl1 = "&Ja";
            this.YesNoVersandart_AN.Auswahl2 = "&Nein";
            this.YesNoVersandart_AN.Location = new System.Drawing.Point(336, 128);
            this.YesNoVersandart_AN.Name = "YesNoVersandart_AN";
            this.YesNoVersandart_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoVersandart_AN.TabIndex = 6;
            this.YesNoVersandart_AN.Value = true;
            // 
            // LabelLieferbedingungAndrucken_AN
            // 
            this.LabelLieferbedingungAndrucken_AN.Location = new System.Drawing.Point(8, 104);
            this.LabelLieferbedingungAndrucken_AN.Name = "LabelLieferbedingungAndrucken_AN";
            this.LabelLieferbedingungAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelLieferbedingungAndrucken_AN.TabIndex = 116;
            this.LabelLieferbedingungAndrucken_AN.Text = "Lieferbedingung andrucken";
            // 
            // YesNoLieferbedingung_AN
            // 
            this.YesNoLieferbedingung_AN.Auswahl1 = "&Ja";
            this.YesNoLieferbedingung_AN.Auswahl2 = "&Nein";
            this.YesNoLieferbedingung_AN.Location = new System.Drawing.Point(336, 104);
            this.YesNoLieferbedingung_AN.Name = "YesNoLieferbedingung_AN";
            this.YesNoLieferbedingung_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferbedingung_AN.TabIndex = 5;
            this.YesNoLieferbedingung_AN.Value = true;
            // 
            // LabelAngebotsnummerAndrucken_AN
            // 
            this.LabelAngebotsnummerAndrucken_AN.Location = new System.Drawing.Point(8, 32);
            this.LabelAngebotsnummerAndrucken_AN.Name = "LabelAngebotsnummerAndrucken_AN";
            this.LabelAngebotsnummerAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelAngebotsnummerAndrucken_AN.TabIndex = 102;
            this.LabelAngebotsnummerAndrucken_AN.Text = "Angebotsnummer andrucken";
            // 
            // LabelLeerzeileZwischenPositionen_AN
            // 
            this.LabelLeerzeileZwischenPositionen_AN.Location = new System.Drawing.Point(8, 248);
            this.LabelLeerzeileZwischenPositionen_AN.Name = "LabelLeerzeileZwischenPositionen_AN";
            this.LabelLeerzeileZwischenPositionen_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelLeerzeileZwischenPositionen_AN.TabIndex = 124;
            this.LabelLeerzeileZwischenPositionen_AN.Text = "Leerzeilen zwischen Positionen";
            // 
            // LabelMitPreis_AN
            // 
            this.LabelMitPreis_AN.Location = new System.Drawing.Point(8, 200);
            this.LabelMitPreis_AN.Name = "LabelMitPreis_AN";
            this.LabelMitPreis_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelMitPreis_AN.TabIndex = 124;
            this.LabelMitPreis_AN.Text = "Mit Preis";
            // 
            // YesNoPreis_AN
            // 
            this.YesNoPreis_AN.Auswahl1 = "&Ja";
            this.YesNoPreis_AN.Auswahl2 = "&Nein";
            this.YesNoPreis_AN.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoPreis_AN.Location = new System.Drawing.Point(336, 200);
            this.YesNoPreis_AN.Name = "YesNoPreis_AN";
            this.YesNoPreis_AN.Size = new System.Drawing.Size(160, 24);
            this.YesNoPreis_AN.TabIndex = 9;
            this.YesNoPreis_AN.Value = false;
            // 
            // LabelKundennummerAndrucken_AN
            // 
            this.LabelKundennummerAndrucken_AN.Location = new System.Drawing.Point(8, 56);
            this.LabelKundennummerAndrucken_AN.Name = "LabelKundennummerAndrucken_AN";
            this.LabelKundennummerAndrucken_AN.Size = new System.Drawing.Size(312, 23);
            this.LabelKundennummerAndrucken_AN.TabIndex = 127;
            this.LabelKundennummerAndrucken_AN.Text = "Kundennummer andrucken";
            // 
            // ynKundennummer_AN
            // 
            this.ynKundennummer_AN.Auswahl1 = "&Ja";
            this.ynKundennummer_AN.Auswahl2 = "&Nein";
            this.ynKundennummer_AN.BackColor = System.Drawing.SystemColors.Info;
            this.ynKundennummer_AN.Location = new System.Drawing.Point(336, 56);
            this.ynKundennummer_AN.Name = "ynKundennummer_AN";
            this.ynKundennummer_AN.Size = new System.Drawing.Size(160, 24);
            this.ynKundennummer_AN.TabIndex = 3;
            this.ynKundennummer_AN.Value = true;
            // 
            // TabPageAB
            // 
            this.TabPageAB.BackColor = System.Drawing.SystemColors.Info;
            this.TabPageAB.Controls.Add(this.LabelAuftragsdatumAndruckenAUFB);
            this.TabPageAB.Controls.Add(this.YesNoAuftragsdatum_AB);
            this.TabPageAB.Controls.Add(this.LabelKundentelefonnummerAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoKundentelefonnummer_AB);
            this.TabPageAB.Controls.Add(this.YesNoKopieAufZweiterAB);
            this.TabPageAB.Controls.Add(this.LabelLeerzeileZwischenPositionen_AB);
            this.TabPageAB.Controls.Add(this.LabelLieferterminAlsDatum_AB);
            this.TabPageAB.Controls.Add(this.YesNoLieferterminAlsLieferdatum_AB);
            this.TabPageAB.Controls.Add(this.LabelLieferterminAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoLieferdatum_AB);
            this.TabPageAB.Controls.Add(this.YesNoFirmenLogo_AB);
            this.TabPageAB.Controls.Add(this.LabelFirmenlogoAndrucken_AB);
            this.TabPageAB.Controls.Add(this.TextBoxLeerzeilenZwischenPositionen_AB);
            this.TabPageAB.Controls.Add(this.YesNoAuftragsnummer_AB);
            this.TabPageAB.Controls.Add(this.LabelBankverbindungstextAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoBankverbindungstext_AB);
            this.TabPageAB.Controls.Add(this.LabelZahlungsbedingungAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoZahlungsbedingung_AB);
            this.TabPageAB.Controls.Add(this.LabelVersandartAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoVersandart_AB);
            this.TabPageAB.Controls.Add(this.LabelLieferbedingungAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoLieferbedingung_AB);
            this.TabPageAB.Controls.Add(this.LabelAuftragsnummerAndrucken_AB);
            this.TabPageAB.Controls.Add(this.LabelKopieAufZweiterAuftragsbestätigung);
            this.TabPageAB.Controls.Add(this.LabelMitPreis_AB);
            this.TabPageAB.Controls.Add(this.YesNoMitPreis_AB);
            this.TabPageAB.Controls.Add(this.LabelKundennummerAndrucken_AB);
            this.TabPageAB.Controls.Add(this.YesNoKundennummerdruck_AB);
            this.TabPageAB.Location = new System.Drawing.Point(4, 25);
            this.TabPageAB.Name = "TabPageAB";
            this.TabPageAB.Size = new System.Drawing.Size(658, 353);
            this.TabPageAB.TabIndex = 0;
            this.TabPageAB.Text = "Auftragsbestätigung";
            this.TabPageAB.UseVisualStyleBackColor = true;
            // 
            // LabelAuftragsdatumAndruckenAUFB
            // 
            this.LabelAuftragsdatumAndruckenAUFB.Location = new System.Drawing.Point(8, 56);
            this.LabelAuftragsdatumAndruckenAUFB.Name = "LabelAuftragsdatumAndruckenAUFB";
            this.LabelAuftragsdatumAndruckenAUFB.Size = new System.Drawing.Size(312, 23);
            this.LabelAuftragsdatumAndruckenAUFB.TabIndex = 135;
            this.LabelAuftragsdatumAndruckenAUFB.Text = "Auftragsdatum andrucken";
            // 
            // YesNoAuftragsdatum_AB
            // 
            this.YesNoAuftragsdatum_AB.Auswahl1 = "&Ja";
            this.YesNoAuftragsdatum_AB.Auswahl2 = "&Nein";
            this.YesNoAuftragsdatum_AB.Location = new System.Drawing.Point(336, 56);
            this.YesNoAuftragsdatum_AB.Name = "YesNoAuftragsdatum_AB";
            this.YesNoAuftragsdatum_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsdatum_AB.TabIndex = 3;
            this.YesNoAuftragsdatum_AB.Value = true;
            // 
            // LabelKundentelefonnummerAndrucken_AB
            // 
            this.LabelKundentelefonnummerAndrucken_AB.Location = new System.Drawing.Point(8, 248);
            this.LabelKundentelefonnummerAndrucken_AB.Name = "LabelKundentelefonnummerAndrucken_AB";
            this.LabelKundentelefonnummerAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelKundentelefonnummerAndrucken_AB.TabIndex = 133;
            this.LabelKundentelefonnummerAndrucken_AB.Text = "Kundentelefonnummer andrucken";
            // 
            // YesNoKundentelefonnummer_AB
            // 
            this.YesNoKundentelefonnummer_AB.Auswahl1 = "&Ja";
            this.YesNoKundentelefonnummer_AB.Auswahl2 = "&Nein";
            this.YesNoKundentelefonnummer_AB.Location = new System.Drawing.Point(336, 248);
            this.YesNoKundentelefonnummer_AB.Name = "YesNoKundentelefonnummer_AB";
            this.YesNoKundentelefonnummer_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundentelefonnummer_AB.TabIndex = 11;
            this.YesNoKundentelefonnummer_AB.Value = true;
            // 
            // YesNoKopieAufZweiterAB
            // 
            this.YesNoKopieAufZweiterAB.Auswahl1 = "&Ja";
            this.YesNoKopieAufZweiterAB.Auswahl2 = "&Nein";
            this.YesNoKopieAufZweiterAB.Location = new System.Drawing.Point(336, 296);
            this.YesNoKopieAufZweiterAB.Name = "YesNoKopieAufZweiterAB";
            this.YesNoKopieAufZweiterAB.Size = new System.Drawing.Size(160, 24);
            this.YesNoKopieAufZweiterAB.TabIndex = 13;
            this.YesNoKopieAufZweiterAB.Value = true;
            // 
            // LabelLeerzeileZwischenPositionen_AB
            // 
            this.LabelLeerzeileZwischenPositionen_AB.Location = new System.Drawing.Point(8, 320);
            this.LabelLeerzeileZwischenPositionen_AB.Name = "LabelLeerzeileZwischenPositionen_AB";
            this.LabelLeerzeileZwischenPositionen_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelLeerzeileZwischenPositionen_AB.TabIndex = 131;
            this.LabelLeerzeileZwischenPositionen_AB.Text = "Leerzeilen zwischen Positionen";
            // 
            // LabelLieferterminAlsDatum_AB
            // 
            this.LabelLieferterminAlsDatum_AB.Location = new System.Drawing.Point(8, 104);
            this.LabelLieferterminAlsDatum_AB.Name = "LabelLieferterminAlsDatum_AB";
            this.LabelLieferterminAlsDatum_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelLieferterminAlsDatum_AB.TabIndex = 130;
            this.LabelLieferterminAlsDatum_AB.Text = "Liefertermin als Datum drucken";
            // 
            // YesNoLieferterminAlsLieferdatum_AB
            // 
            this.YesNoLieferterminAlsLieferdatum_AB.Auswahl1 = "&Ja";
            this.YesNoLieferterminAlsLieferdatum_AB.Auswahl2 = "&Nein";
            this.YesNoLieferterminAlsLieferdatum_AB.Location = new System.Drawing.Point(336, 104);
            this.YesNoLieferterminAlsLieferdatum_AB.Name = "YesNoLieferterminAlsLieferdatum_AB";
            this.YesNoLieferterminAlsLieferdatum_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferterminAlsLieferdatum_AB.TabIndex = 5;
            this.YesNoLieferterminAlsLieferdatum_AB.Value = true;
            // 
            // LabelLieferterminAndrucken_AB
            // 
            this.LabelLieferterminAndrucken_AB.Location = new System.Drawing.Point(8, 80);
            this.LabelLieferterminAndrucken_AB.Name = "LabelLieferterminAndrucken_AB";
            this.LabelLieferterminAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelLieferterminAndrucken_AB.TabIndex = 128;
            this.LabelLieferterminAndrucken_AB.Text = "Liefertermin andrucken";
            // 
            // YesNoLieferdatum_AB
            // 
            this.YesNoLieferdatum_AB.Auswahl1 = "&Ja";
            this.YesNoLieferdatum_AB.Auswahl2 = "&Nein";
            this.YesNoLieferdatum_AB.Location = new System.Drawing.Point(336, 80);
            this.YesNoLieferdatum_AB.Name = "YesNoLieferdatum_AB";
            this.YesNoLieferdatum_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferdatum_AB.TabIndex = 4;
            this.YesNoLieferdatum_AB.Value = true;
            // 
            // YesNoFirmenLogo_AB
            // 
            this.YesNoFirmenLogo_AB.Auswahl1 = "&Ja";
            this.YesNoFirmenLogo_AB.Auswahl2 = "&Nein";
            this.YesNoFirmenLogo_AB.BackColor = System.Drawing.Color.Azure;
            this.YesNoFirmenLogo_AB.Location = new System.Drawing.Point(336, 8);
            this.YesNoFirmenLogo_AB.Name = "YesNoFirmenLogo_AB";
            this.YesNoFirmenLogo_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoFirmenLogo_AB.TabIndex = 1;
            this.YesNoFirmenLogo_AB.Value = true;
            // 
            // LabelFirmenlogoAndrucken_AB
            // 
            this.LabelFirmenlogoAndrucken_AB.Location = new System.Drawing.Point(8, 8);
            this.LabelFirmenlogoAndrucken_AB.Name = "LabelFirmenlogoAndrucken_AB";
            this.LabelFirmenlogoAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelFirmenlogoAndrucken_AB.TabIndex = 126;
            this.LabelFirmenlogoAndrucken_AB.Text = "Firmenlogo andrucken";
            // 
            // TextBoxLeerzeilenZwischenPositionen_AB
            // 
            this.TextBoxLeerzeilenZwischenPositionen_AB.AllowNegativeNumbers = false;
            this.TextBoxLeerzeilenZwischenPositionen_AB.Decimal = 0;
            this.TextBoxLeerzeilenZwischenPositionen_AB.Location = new System.Drawing.Point(336, 320);
            this.TextBoxLeerzeilenZwischenPositionen_AB.Name = "TextBoxLeerzeilenZwischenPositionen_AB";
            this.TextBoxLeerzeilenZwischenPositionen_AB.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLeerzeilenZwischenPositionen_AB.TabIndex = 14;
            this.TextBoxLeerzeilenZwischenPositionen_AB.Text = "1";
            this.TextBoxLeerzeilenZwischenPositionen_AB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLeerzeilenZwischenPositionen_AB.Value = 1;
            // 
            // YesNoAuftragsnummer_AB
            // 
            this.YesNoAuftragsnummer_AB.Auswahl1 = "&Ja";
            this.YesNoAuftragsnummer_AB.Auswahl2 = "&Nein";
            this.YesNoAuftragsnummer_AB.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoAuftragsnummer_AB.Location = new System.Drawing.Point(336, 32);
            this.YesNoAuftragsnummer_AB.Name = "YesNoAuftragsnummer_AB";
            this.YesNoAuftragsnummer_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsnummer_AB.TabIndex = 2;
            this.YesNoAuftragsnummer_AB.Value = true;
            // 
            // LabelBankverbindungstextAndrucken_AB
            // 
            this.LabelBankverbindungstextAndrucken_AB.Location = new System.Drawing.Point(8, 224);
            this.LabelBankverbindungstextAndrucken_AB.Name = "LabelBankverbindungstextAndrucken_AB";
            this.LabelBankverbindungstextAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelBankverbindungstextAndrucken_AB.TabIndex = 124;
            this.LabelBankverbindungstextAndrucken_AB.Text = "Bankverbindungstext andrucken";
            // 
            // YesNoBankverbindungstext_AB
            // 
            this.YesNoBankverbindungstext_AB.Auswahl1 = "&Ja";
            this.YesNoBankverbindungstext_AB.Auswahl2 = "&Nein";
            this.YesNoBankverbindungstext_AB.Location = new System.Drawing.Point(336, 224);
            this.YesNoBankverbindungstext_AB.Name = "YesNoBankverbindungstext_AB";
            this.YesNoBankverbindungstext_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoBankverbindungstext_AB.TabIndex = 10;
            this.YesNoBankverbindungstext_AB.Value = true;
            // 
            // LabelZahlungsbedingungAndrucken_AB
            // 
            this.LabelZahlungsbedingungAndrucken_AB.Location = new System.Drawing.Point(8, 152);
            this.LabelZahlungsbedingungAndrucken_AB.Name = "LabelZahlungsbedingungAndrucken_AB";
            this.LabelZahlungsbedingungAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelZahlungsbedingungAndrucken_AB.TabIndex = 118;
            this.LabelZahlungsbedingungAndrucken_AB.Text = "Zahlungsbedingung andrucken";
            // 
            // YesNoZahlungsbedingung_AB
            // 
            this.YesNoZahlungsbedingung_AB.Auswahl1 = "&Ja";
            this.YesNoZahlungsbedingung_AB.Auswahl2 = "&Nein";
            this.YesNoZahlungsbedingung_AB.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoZahlungsbedingung_AB.Location = new System.Drawing.Point(336, 152);
            this.YesNoZahlungsbedingung_AB.Name = "YesNoZahlungsbedingung_AB";
            this.YesNoZahlungsbedingung_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoZahlungsbedingung_AB.TabIndex = 7;
            this.YesNoZahlungsbedingung_AB.Value = true;
            // 
            // LabelVersandartAndrucken_AB
            // 
            this.LabelVersandartAndrucken_AB.Location = new System.Drawing.Point(8, 200);
            this.LabelVersandartAndrucken_AB.Name = "LabelVersandartAndrucken_AB";
            this.LabelVersandartAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelVersandartAndrucken_AB.TabIndex = 115;
            this.LabelVersandartAndrucken_AB.Text = "Versandart andrucken";
            // 
            // YesNoVersandart_AB
            // 
            this.YesNoVersandart_AB.Auswahl1 = "&Ja";
            this.YesNoVersandart_AB.Auswahl2 = "&Nein";
            this.YesNoVersandart_AB.Location = new System.Drawing.Point(336, 200);
            this.YesNoVersandart_AB.Name = "YesNoVersandart_AB";
            this.YesNoVersandart_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoVersandart_AB.TabIndex = 9;
            this.YesNoVersandart_AB.Value = true;
            // 
            // LabelLieferbedingungAndrucken_AB
            // 
            this.LabelLieferbedingungAndrucken_AB.Location = new System.Drawing.Point(8, 176);
            this.LabelLieferbedingungAndrucken_AB.Name = "LabelLieferbedingungAndrucken_AB";
            this.LabelLieferbedingungAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelLieferbedingungAndrucken_AB.TabIndex = 116;
            this.LabelLieferbedingungAndrucken_AB.Text = "Lieferbedingung andrucken";
            // 
            // YesNoLieferbedingung_AB
            // 
            this.YesNoLieferbedingung_AB.Auswahl1 = "&Ja";
            this.YesNoLieferbedingung_AB.Auswahl2 = "&Nein";
            this.YesNoLieferbedingung_AB.Location = new System.Drawing.Point(336, 176);
            this.YesNoLieferbedingung_AB.Name = "YesNoLieferbedingung_AB";
            this.YesNoLieferbedingung_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferbedingung_AB.TabIndex = 8;
            this.YesNoLieferbedingung_AB.Value = true;
            // 
            // LabelAuftragsnummerAndrucken_AB
            // 
            this.LabelAuftragsnummerAndrucken_AB.Location = new System.Drawing.Point(8, 32);
            this.LabelAuftragsnummerAndrucken_AB.Name = "LabelAuftragsnummerAndrucken_AB";
            this.LabelAuftragsnummerAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelAuftragsnummerAndrucken_AB.TabIndex = 102;
            this.LabelAuftragsnummerAndrucken_AB.Text = "Auftragsnummer andrucken";
            // 
            // LabelKopieAufZweiterAuftragsbestätigung
            // 
            this.LabelKopieAufZweiterAuftragsbestätigung.Location = new System.Drawing.Point(8, 296);
            this.LabelKopieAufZweiterAuftragsbestätigung.Name = "LabelKopieAufZweiterAuftragsbestätigung";
            this.LabelKopieAufZweiterAuftragsbestätigung.Size = new System.Drawing.Size(312, 23);
            this.LabelKopieAufZweiterAuftragsbestätigung.TabIndex = 124;
            this.LabelKopieAufZweiterAuftragsbestätigung.Text = "\'Kopie\' auf 2. Auftragsbestätigung drucken ";
            // 
            // LabelMitPreis_AB
            // 
            this.LabelMitPreis_AB.Location = new System.Drawing.Point(8, 272);
            this.LabelMitPreis_AB.Name = "LabelMitPreis_AB";
            this.LabelMitPreis_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelMitPreis_AB.TabIndex = 124;
            this.LabelMitPreis_AB.Text = "Mit Preis";
            // 
            // YesNoMitPreis_AB
            // 
            this.YesNoMitPreis_AB.Auswahl1 = "&Ja";
            this.YesNoMitPreis_AB.Auswahl2 = "&Nein";
            this.YesNoMitPreis_AB.Location = new System.Drawing.Point(336, 272);
            this.YesNoMitPreis_AB.Name = "YesNoMitPreis_AB";
            this.YesNoMitPreis_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoMitPreis_AB.TabIndex = 12;
            this.YesNoMitPreis_AB.Value = true;
            // 
            // LabelKundennummerAndrucken_AB
            // 
            this.LabelKundennummerAndrucken_AB.Location = new System.Drawing.Point(8, 128);
            this.LabelKundennummerAndrucken_AB.Name = "LabelKundennummerAndrucken_AB";
            this.LabelKundennummerAndrucken_AB.Size = new System.Drawing.Size(312, 23);
            this.LabelKundennummerAndrucken_AB.TabIndex = 127;
            this.LabelKundennummerAndrucken_AB.Text = "Kundennummer andrucken";
            // 
            // YesNoKundennummerdruck_AB
            // 
            this.YesNoKundennummerdruck_AB.Auswahl1 = "&Ja";
            this.YesNoKundennummerdruck_AB.Auswahl2 = "&Nein";
            this.YesNoKundennummerdruck_AB.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoKundennummerdruck_AB.Location = new System.Drawing.Point(336, 128);
            this.YesNoKundennummerdruck_AB.Name = "YesNoKundennummerdruck_AB";
            this.YesNoKundennummerdruck_AB.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundennummerdruck_AB.TabIndex = 6;
            this.YesNoKundennummerdruck_AB.Value = true;
            // 
            // TabPageLS
            // 
            this.TabPageLS.BackColor = System.Drawing.SystemColors.Info;
            this.TabPageLS.Controls.Add(this.LabelKundentelefonnummerAndrucken_LS);
            this.TabPageLS.Controls.Add(this.YesNoKundentelefonnummer_LS);
            this.TabPageLS.Controls.Add(this.LabelTotalGewichtAndrucken_LS);
            this.TabPageLS.Controls.Add(this.YesNoTotalGewicht_LS);
            this.TabPageLS.Controls.Add(this.YesNoFirmenLogo_LS);
            this.TabPageLS.Controls.Add(this.LabelFirmenlogoAndrucken_LS);
            this.TabPageLS.Controls.Add(this.LabelMitPreis_LS);
            this.TabPageLS.Controls.Add(this.YesNoMitPreis_LS);
            this.TabPageLS.Controls.Add(this.TextBoxLeerzeilenZwischenPositionen_LS);
            this.TabPageLS.Controls.Add(this.LabelZeilenZwischenPositionen_LS);
            this.TabPageLS.Controls.Add(this.YesNoBankverbindungstext_LS);
            this.TabPageLS.Controls.Add(this.YesNoAuftragsnummer_LS);
            this.TabPageLS.Controls.Add(this.LabelZahlungsbedingung_LS);
            this.TabPageLS.Controls.Add(this.YesNoZahlungsbedingung_LS);
            this.TabPageLS.Controls.Add(this.YesNoVersandart_LS);
            this.TabPageLS.Controls.Add(this.LabelAuftragsdatum_LS);
            this.TabPageLS.Controls.Add(this.YesNoAuftragsdatum_LS);
            this.TabPageLS.Controls.Add(this.LabelVersandart_LS);
            this.TabPageLS.Controls.Add(this.LabelGegenscheinAufZweitemLieferschein_LS);
            this.TabPageLS.Controls.Add(this.LabelLieferbedingung_LS);
            this.TabPageLS.Controls.Add(this.YesNoGegenscheinAufZweitenLieferschein_LS);
            this.TabPageLS.Controls.Add(this.YesNoLieferbedingung_LS);
            this.TabPageLS.Controls.Add(this.LabelAuftragsnummeAndrucken_LS);
            this.TabPageLS.Controls.Add(this.LabelBankverbindungstextAndrucke_LS);
            this.TabPageLS.Controls.Add(this.YesNoKundennummerdruck_LS);
            this.TabPageLS.Controls.Add(this.LabelKundennummerAndrucken_LS);
            this.TabPageLS.Location = new System.Drawing.Point(4, 25);
            this.TabPageLS.Name = "TabPageLS";
            this.TabPageLS.Size = new System.Drawing.Size(658, 353);
            this.TabPageLS.TabIndex = 1;
            this.TabPageLS.Text = "Lieferschein";
            this.TabPageLS.UseVisualStyleBackColor = true;
            // 
            // LabelKundentelefonnummerAndrucken_LS
            // 
            this.LabelKundentelefonnummerAndrucken_LS.Location = new System.Drawing.Point(8, 200);
            this.LabelKundentelefonnummerAndrucken_LS.Name = "LabelKundentelefonnummerAndrucken_LS";
            this.LabelKundentelefonnummerAndrucken_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelKundentelefonnummerAndrucken_LS.TabIndex = 138;
            this.LabelKundentelefonnummerAndrucken_LS.Text = "Kundentelefonnummer andrucken";
            // 
            // YesNoKundentelefonnummer_LS
            // 
            this.YesNoKundentelefonnummer_LS.Auswahl1 = "&Ja";
            this.YesNoKundentelefonnummer_LS.Auswahl2 = "&Nein";
            this.YesNoKundentelefonnummer_LS.Location = new System.Drawing.Point(336, 200);
            this.YesNoKundentelefonnummer_LS.Name = "YesNoKundentelefonnummer_LS";
            this.YesNoKundentelefonnummer_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundentelefonnummer_LS.TabIndex = 137;
            this.YesNoKundentelefonnummer_LS.Value = true;
            // 
            // LabelTotalGewichtAndrucken_LS
            // 
            this.LabelTotalGewichtAndrucken_LS.Location = new System.Drawing.Point(8, 272);
            this.LabelTotalGewichtAndrucken_LS.Name = "LabelTotalGewichtAndrucken_LS";
            this.LabelTotalGewichtAndrucken_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelTotalGewichtAndrucken_LS.TabIndex = 136;
            this.LabelTotalGewichtAndrucken_LS.Text = "Total Gewicht andrucken";
            // 
            // YesNoTotalGewicht_LS
            // 
            this.YesNoTotalGewicht_LS.Auswahl1 = "&Ja";
            this.YesNoTotalGewicht_LS.Auswahl2 = "&Nein";
            this.YesNoTotalGewicht_LS.Location = new System.Drawing.Point(336, 272);
            this.YesNoTotalGewicht_LS.Name = "YesNoTotalGewicht_LS";
            this.YesNoTotalGewicht_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoTotalGewicht_LS.TabIndex = 11;
            this.YesNoTotalGewicht_LS.Value = true;
            // 
            // YesNoFirmenLogo_LS
            // 
            this.YesNoFirmenLogo_LS.Auswahl1 = "&Ja";
            this.YesNoFirmenLogo_LS.Auswahl2 = "&Nein";
            this.YesNoFirmenLogo_LS.BackColor = System.Drawing.Color.Azure;
            this.YesNoFirmenLogo_LS.Location = new System.Drawing.Point(336, 8);
            this.YesNoFirmenLogo_LS.Name = "YesNoFirmenLogo_LS";
            this.YesNoFirmenLogo_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoFirmenLogo_LS.TabIndex = 1;
            this.YesNoFirmenLogo_LS.Value = true;
            // 
            // LabelFirmenlogoAndrucken_LS
            // 
            this.LabelFirmenlogoAndrucken_LS.Location = new System.Drawing.Point(8, 8);
            this.LabelFirmenlogoAndrucken_LS.Name = "LabelFirmenlogoAndrucken_LS";
            this.LabelFirmenlogoAndrucken_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelFirmenlogoAndrucken_LS.TabIndex = 133;
            this.LabelFirmenlogoAndrucken_LS.Text = "Firmenlogo andrucken";
            // 
            // LabelMitPreis_LS
            // 
            this.LabelMitPreis_LS.Location = new System.Drawing.Point(8, 224);
            this.LabelMitPreis_LS.Name = "LabelMitPreis_LS";
            this.LabelMitPreis_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelMitPreis_LS.TabIndex = 130;
            this.LabelMitPreis_LS.Text = "Mit Preis";
            // 
            // YesNoMitPreis_LS
            // 
            this.YesNoMitPreis_LS.Auswahl1 = "&Ja";
            this.YesNoMitPreis_LS.Auswahl2 = "&Nein";
            this.YesNoMitPreis_LS.Location = new System.Drawing.Point(336, 224);
            this.YesNoMitPreis_LS.Name = "YesNoMitPreis_LS";
            this.YesNoMitPreis_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoMitPreis_LS.TabIndex = 9;
            this.YesNoMitPreis_LS.Value = true;
            // 
            // TextBoxLeerzeilenZwischenPositionen_LS
            // 
            this.TextBoxLeerzeilenZwischenPositionen_LS.AllowNegativeNumbers = false;
            this.TextBoxLeerzeilenZwischenPositionen_LS.Decimal = 0;
            this.TextBoxLeerzeilenZwischenPositionen_LS.Location = new System.Drawing.Point(336, 296);
            this.TextBoxLeerzeilenZwischenPositionen_LS.Name = "TextBoxLeerzeilenZwischenPositionen_LS";
            this.TextBoxLeerzeilenZwischenPositionen_LS.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLeerzeilenZwischenPositionen_LS.TabIndex = 12;
            this.TextBoxLeerzeilenZwischenPositionen_LS.Text = "1";
            this.TextBoxLeerzeilenZwischenPositionen_LS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLeerzeilenZwischenPositionen_LS.Value = 1;
            // 
            // LabelZeilenZwischenPositionen_LS
            // 
            this.LabelZeilenZwischenPositionen_LS.Location = new System.Drawing.Point(8, 296);
            this.LabelZeilenZwischenPositionen_LS.Name = "LabelZeilenZwischenPositionen_LS";
            this.LabelZeilenZwischenPositionen_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelZeilenZwischenPositionen_LS.TabIndex = 127;
            this.LabelZeilenZwischenPositionen_LS.Text = "Leerzeilen zwischen Positionen";
            // 
            // YesNoBankverbindungstext_LS
            // 
            this.YesNoBankverbindungstext_LS.Auswahl1 = "&Ja";
            this.YesNoBankverbindungstext_LS.Auswahl2 = "&Nein";
            this.YesNoBankverbindungstext_LS.Location = new System.Drawing.Point(336, 176);
            this.YesNoBankverbindungstext_LS.Name = "YesNoBankverbindungstext_LS";
            this.YesNoBankverbindungstext_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoBankverbindungstext_LS.TabIndex = 8;
            this.YesNoBankverbindungstext_LS.Value = true;
            // 
            // YesNoAuftragsnummer_LS
            // 
            this.YesNoAuftragsnummer_LS.Auswahl1 = "&Ja";
            this.YesNoAuftragsnummer_LS.Auswahl2 = "&Nein";
            this.YesNoAuftragsnummer_LS.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoAuftragsnummer_LS.Location = new System.Drawing.Point(336, 32);
            this.YesNoAuftragsnummer_LS.Name = "YesNoAuftragsnummer_LS";
            this.YesNoAuftragsnummer_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsnummer_LS.TabIndex = 2;
            this.YesNoAuftragsnummer_LS.Value = true;
            // 
            // LabelZahlungsbedingung_LS
            // 
            this.LabelZahlungsbedingung_LS.Location = new System.Drawing.Point(8, 104);
            this.LabelZahlungsbedingung_LS.Name = "LabelZahlungsbedingung_LS";
            this.LabelZahlungsbedingung_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelZahlungsbedingung_LS.TabIndex = 120;
            this.LabelZahlungsbedingung_LS.Text = "Zahlungsbedingung andrucken";
            // 
            // YesNoZahlungsbedingung_LS
            // 
            this.YesNoZahlungsbedingung_LS.Auswahl1 = "&Ja";
            this.YesNoZahlungsbedingung_LS.Auswahl2 = "&Nein";
            this.YesNoZahlungsbedingung_LS.Location = new System.Drawing.Point(336, 104);
            this.YesNoZahlungsbedingung_LS.Name = "YesNoZahlungsbedingung_LS";
            this.YesNoZahlungsbedingung_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoZahlungsbedingung_LS.TabIndex = 5;
            this.YesNoZahlungsbedingung_LS.Value = true;
            // 
            // YesNoVersandart_LS
            // 
            this.YesNoVersandart_LS.Auswahl1 = "&Ja";
            this.YesNoVersandart_LS.Auswahl2 = "&Nein";
            this.YesNoVersandart_LS.Location = new System.Drawing.Point(336, 152);
            this.YesNoVersandart_LS.Name = "YesNoVersandart_LS";
            this.YesNoVersandart_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoVersandart_LS.TabIndex = 7;
            this.YesNoVersandart_LS.Value = true;
            // 
            // LabelAuftragsdatum_LS
            // 
            this.LabelAuftragsdatum_LS.Location = new System.Drawing.Point(8, 56);
            this.LabelAuftragsdatum_LS.Name = "LabelAuftragsdatum_LS";
            this.LabelAuftragsdatum_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelAuftragsdatum_LS.TabIndex = 105;
            this.LabelAuftragsdatum_LS.Text = "Auftragsdatum andrucken";
            // 
            // YesNoAuftragsdatum_LS
            // 
            this.YesNoAuftragsdatum_LS.Auswahl1 = "&Ja";
            this.YesNoAuftragsdatum_LS.Auswahl2 = "&Nein";
            this.YesNoAuftragsdatum_LS.Location = new System.Drawing.Point(336, 56);
            this.YesNoAuftragsdatum_LS.Name = "YesNoAuftragsdatum_LS";
            this.YesNoAuftragsdatum_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsdatum_LS.TabIndex = 3;
            this.YesNoAuftragsdatum_LS.Value = true;
            // 
            // LabelVersandart_LS
            // 
            this.LabelVersandart_LS.Location = new System.Drawing.Point(8, 152);
            this.LabelVersandart_LS.Name = "LabelVersandart_LS";
            this.LabelVersandart_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelVersandart_LS.TabIndex = 105;
            this.LabelVersandart_LS.Text = "Versandart andrucken";
            // 
            // LabelGegenscheinAufZweitemLieferschein_LS
            // 
            this.LabelGegenscheinAufZweitemLieferschein_LS.Location = new System.Drawing.Point(8, 248);
            this.LabelGegenscheinAufZweitemLieferschein_LS.Name = "LabelGegenscheinAufZweitemLieferschein_LS";
            this.LabelGegenscheinAufZweitemLieferschein_LS.Size = new System.Drawing.Size(304, 23);
            this.LabelGegenscheinAufZweitemLieferschein_LS.TabIndex = 112;
            this.LabelGegenscheinAufZweitemLieferschein_LS.Text = "\'GEGENSCHEIN\' auf 2. Lieferschein drucken";
            // 
            // LabelLieferbedingung_LS
            // 
            this.LabelLieferbedingung_LS.Location = new System.Drawing.Point(8, 128);
            this.LabelLieferbedingung_LS.Name = "LabelLieferbedingung_LS";
            this.LabelLieferbedingung_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelLieferbedingung_LS.TabIndex = 105;
            this.LabelLieferbedingung_LS.Text = "Lieferbedingung andrucken";
            // 
            // YesNoGegenscheinAufZweitenLieferschein_LS
            // 
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Auswahl1 = "&Ja";
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Auswahl2 = "&Nein";
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Location = new System.Drawing.Point(336, 248);
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Name = "YesNoGegenscheinAufZweitenLieferschein_LS";
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoGegenscheinAufZweitenLieferschein_LS.TabIndex = 10;
            this.YesNoGegenscheinAufZweitenLieferschein_LS.Value = true;
            // 
            // YesNoLieferbedingung_LS
            // 
            this.YesNoLieferbedingung_LS.Auswahl1 = "&Ja";
            this.YesNoLieferbedingung_LS.Auswahl2 = "&Nein";
            this.YesNoLieferbedingung_LS.Location = new System.Drawing.Point(336, 128);
            this.YesNoLieferbedingung_LS.Name = "YesNoLieferbedingung_LS";
            this.YesNoLieferbedingung_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferbedingung_LS.TabIndex = 6;
            this.YesNoLieferbedingung_LS.Value = true;
            // 
            // LabelAuftragsnummeAndrucken_LS
            // 
            this.LabelAuftragsnummeAndrucken_LS.Location = new System.Drawing.Point(8, 32);
            this.LabelAuftragsnummeAndrucken_LS.Name = "LabelAuftragsnummeAndrucken_LS";
            this.LabelAuftragsnummeAndrucken_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelAuftragsnummeAndrucken_LS.TabIndex = 105;
            this.LabelAuftragsnummeAndrucken_LS.Text = "Auftragsnummer andrucken";
            // 
            // LabelBankverbindungstextAndrucke_LS
            // 
            this.LabelBankverbindungstextAndrucke_LS.Location = new System.Drawing.Point(8, 176);
            this.LabelBankverbindungstextAndrucke_LS.Name = "LabelBankverbindungstextAndrucke_LS";
            this.LabelBankverbindungstextAndrucke_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelBankverbindungstextAndrucke_LS.TabIndex = 126;
            this.LabelBankverbindungstextAndrucke_LS.Text = "Bankverbindungstext andrucken";
            // 
            // YesNoKundennummerdruck_LS
            // 
            this.YesNoKundennummerdruck_LS.Auswahl1 = "&Ja";
            this.YesNoKundennummerdruck_LS.Auswahl2 = "&Nein";
            this.YesNoKundennummerdruck_LS.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoKundennummerdruck_LS.Location = new System.Drawing.Point(336, 80);
            this.YesNoKundennummerdruck_LS.Name = "YesNoKundennummerdruck_LS";
            this.YesNoKundennummerdruck_LS.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundennummerdruck_LS.TabIndex = 4;
            this.YesNoKundennummerdruck_LS.Value = true;
            // 
            // LabelKundennummerAndrucken_LS
            // 
            this.LabelKundennummerAndrucken_LS.Location = new System.Drawing.Point(8, 80);
            this.LabelKundennummerAndrucken_LS.Name = "LabelKundennummerAndrucken_LS";
            this.LabelKundennummerAndrucken_LS.Size = new System.Drawing.Size(312, 23);
            this.LabelKundennummerAndrucken_LS.TabIndex = 134;
            this.LabelKundennummerAndrucken_LS.Text = "Kundennummer andrucken";
            // 
            // TabPageRE
            // 
            this.TabPageRE.BackColor = System.Drawing.SystemColors.Info;
            this.TabPageRE.Controls.Add(this.LabelKundentelefonnummerAndrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoKdTelAufRE);
            this.TabPageRE.Controls.Add(this.LabelAuftragsnummerAndrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoAuftragsnummer_RE);
            this.TabPageRE.Controls.Add(this.label27);
            this.TabPageRE.Controls.Add(this.YesNoLieferdatumAndrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoFirmenLogo_RE);
            this.TabPageRE.Controls.Add(this.LabelFirmenlogoAndrucken_RE);
            this.TabPageRE.Controls.Add(this.TextBoxLLeerzeilenZwischenPositionen_RE);
            this.TabPageRE.Controls.Add(this.LabelLeerzeilenZwischenPositionen_RE);
            this.TabPageRE.Controls.Add(this.YesNoLieferdatum_RE);
            this.TabPageRE.Controls.Add(this.YesNoBestelldatum_RE);
            this.TabPageRE.Controls.Add(this.YesNoLieferbedingung_RE);
            this.TabPageRE.Controls.Add(this.YesNoZahlungsbedingung_RE);
            this.TabPageRE.Controls.Add(this.LabelZahlungsbedingung_RE);
            this.TabPageRE.Controls.Add(this.LabelVersandartAndrucken_RE);
            this.TabPageRE.Controls.Add(this.KopieAufZeiterRechnungDrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoVersandart_RE);
            this.TabPageRE.Controls.Add(this.YesNoKopieAufZweiteRechnung);
            this.TabPageRE.Controls.Add(this.LieferbedingungAndrucke_RE);
            this.TabPageRE.Controls.Add(this.LabelAuftragsdatumAndrucken_RE);
            this.TabPageRE.Controls.Add(this.LabelBankverbindungstextAndrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoBankverbindungstext_RE);
            this.TabPageRE.Controls.Add(this.LabelLieferdatumAndrucken_RE);
            this.TabPageRE.Controls.Add(this.YesNoKundennummerdruck_RE);
            this.TabPageRE.Controls.Add(this.LabelKundennummerAndrucken_RE);
            this.TabPageRE.Location = new System.Drawing.Point(4, 25);
            this.TabPageRE.Name = "TabPageRE";
            this.TabPageRE.Size = new System.Drawing.Size(658, 353);
            this.TabPageRE.TabIndex = 2;
            this.TabPageRE.Text = "Rechnung";
            this.TabPageRE.UseVisualStyleBackColor = true;
            // 
            // LabelKundentelefonnummerAndrucken_RE
            // 
            this.LabelKundentelefonnummerAndrucken_RE.Location = new System.Drawing.Point(8, 248);
            this.LabelKundentelefonnummerAndrucken_RE.Name = "LabelKundentelefonnummerAndrucken_RE";
            this.LabelKundentelefonnummerAndrucken_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelKundentelefonnummerAndrucken_RE.TabIndex = 140;
            this.LabelKundentelefonnummerAndrucken_RE.Text = "Kundentelefonnummer andrucken";
            // 
            // YesNoKdTelAufRE
            // 
            this.YesNoKdTelAufRE.Auswahl1 = "&Ja";
            this.YesNoKdTelAufRE.Auswahl2 = "&Nein";
            this.YesNoKdTelAufRE.Location = new System.Drawing.Point(336, 248);
            this.YesNoKdTelAufRE.Name = "YesNoKdTelAufRE";
            this.YesNoKdTelAufRE.Size = new System.Drawing.Size(160, 24);
            this.YesNoKdTelAufRE.TabIndex = 11;
            this.YesNoKdTelAufRE.Value = true;
            // 
            // LabelAuftragsnummerAndrucken_RE
            // 
            this.LabelAuftragsnummerAndrucken_RE.Location = new System.Drawing.Point(8, 32);
            this.LabelAuftragsnummerAndrucken_RE.Name = "LabelAuftragsnummerAndrucken_RE";
            this.LabelAuftragsnummerAndrucken_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelAuftragsnummerAndrucken_RE.TabIndex = 138;
            this.LabelAuftragsnummerAndrucken_RE.Text = "Auftragsnummer andrucken (nur Einzelrechnung)";
            // 
            // YesNoAuftragsnummer_RE
            // 
            this.YesNoAuftragsnummer_RE.Auswahl1 = "&Ja";
            this.YesNoAuftragsnummer_RE.Auswahl2 = "&Nein";
            this.YesNoAuftragsnummer_RE.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoAuftragsnummer_RE.Location = new System.Drawing.Point(336, 32);
            this.YesNoAuftragsnummer_RE.Name = "YesNoAuftragsnummer_RE";
            this.YesNoAuftragsnummer_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoAuftragsnummer_RE.TabIndex = 2;
            this.YesNoAuftragsnummer_RE.Value = true;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 104);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(304, 23);
            this.label27.TabIndex = 136;
            this.label27.Text = "Liefertermin als Datum drucken";
            // 
            // YesNoLieferdatumAndrucken_RE
            // 
            this.YesNoLieferdatumAndrucken_RE.Auswahl1 = "&Ja";
            this.YesNoLieferdatumAndrucken_RE.Auswahl2 = "&Nein";
            this.YesNoLieferdatumAndrucken_RE.Location = new System.Drawing.Point(336, 104);
            this.YesNoLieferdatumAndrucken_RE.Name = "YesNoLieferdatumAndrucken_RE";
            this.YesNoLieferdatumAndrucken_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferdatumAndrucken_RE.TabIndex = 5;
            this.YesNoLieferdatumAndrucken_RE.Value = true;
            // 
            // YesNoFirmenLogo_RE
            // 
            this.YesNoFirmenLogo_RE.Auswahl1 = "&Ja";
            this.YesNoFirmenLogo_RE.Auswahl2 = "&Nein";
            this.YesNoFirmenLogo_RE.BackColor = System.Drawing.Color.Azure;
            this.YesNoFirmenLogo_RE.Location = new System.Drawing.Point(336, 8);
            this.YesNoFirmenLogo_RE.Name = "YesNoFirmenLogo_RE";
            this.YesNoFirmenLogo_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoFirmenLogo_RE.TabIndex = 1;
            this.YesNoFirmenLogo_RE.Value = true;
            // 
            // LabelFirmenlogoAndrucken_RE
            // 
            this.LabelFirmenlogoAndrucken_RE.Location = new System.Drawing.Point(8, 8);
            this.LabelFirmenlogoAndrucken_RE.Name = "LabelFirmenlogoAndrucken_RE";
            this.LabelFirmenlogoAndrucken_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelFirmenlogoAndrucken_RE.TabIndex = 133;
            this.LabelFirmenlogoAndrucken_RE.Text = "Firmenlogo andrucken";
            // 
            // TextBoxLLeerzeilenZwischenPositionen_RE
            // 
            this.TextBoxLLeerzeilenZwischenPositionen_RE.AllowNegativeNumbers = false;
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Decimal = 0;
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Location = new System.Drawing.Point(336, 296);
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Name = "TextBoxLLeerzeilenZwischenPositionen_RE";
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLLeerzeilenZwischenPositionen_RE.TabIndex = 13;
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Text = "1";
            this.TextBoxLLeerzeilenZwischenPositionen_RE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLLeerzeilenZwischenPositionen_RE.Value = 1;
            // 
            // LabelLeerzeilenZwischenPositionen_RE
            // 
            this.LabelLeerzeilenZwischenPositionen_RE.Location = new System.Drawing.Point(8, 296);
            this.LabelLeerzeilenZwischenPositionen_RE.Name = "LabelLeerzeilenZwischenPositionen_RE";
            this.LabelLeerzeilenZwischenPositionen_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelLeerzeilenZwischenPositionen_RE.TabIndex = 129;
            this.LabelLeerzeilenZwischenPositionen_RE.Text = "Leerzeilen zwischen Positionen";
            // 
            // YesNoLieferdatum_RE
            // 
            this.YesNoLieferdatum_RE.Auswahl1 = "&Ja";
            this.YesNoLieferdatum_RE.Auswahl2 = "&Nein";
            this.YesNoLieferdatum_RE.Location = new System.Drawing.Point(336, 80);
            this.YesNoLieferdatum_RE.Name = "YesNoLieferdatum_RE";
            this.YesNoLieferdatum_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferdatum_RE.TabIndex = 4;
            this.YesNoLieferdatum_RE.Value = true;
            // 
            // YesNoBestelldatum_RE
            // 
            this.YesNoBestelldatum_RE.Auswahl1 = "&Ja";
            this.YesNoBestelldatum_RE.Auswahl2 = "&Nein";
            this.YesNoBestelldatum_RE.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoBestelldatum_RE.Location = new System.Drawing.Point(336, 56);
            this.YesNoBestelldatum_RE.Name = "YesNoBestelldatum_RE";
            this.YesNoBestelldatum_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoBestelldatum_RE.TabIndex = 3;
            this.YesNoBestelldatum_RE.Value = true;
            // 
            // YesNoLieferbedingung_RE
            // 
            this.YesNoLieferbedingung_RE.Auswahl1 = "&Ja";
            this.YesNoLieferbedingung_RE.Auswahl2 = "&Nein";
            this.YesNoLieferbedingung_RE.Location = new System.Drawing.Point(336, 176);
            this.YesNoLieferbedingung_RE.Name = "YesNoLieferbedingung_RE";
            this.YesNoLieferbedingung_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferbedingung_RE.TabIndex = 8;
            this.YesNoLieferbedingung_RE.Value = true;
            // 
            // YesNoZahlungsbedingung_RE
            // 
            this.YesNoZahlungsbedingung_RE.Auswahl1 = "&Ja";
            this.YesNoZahlungsbedingung_RE.Auswahl2 = "&Nein";
            this.YesNoZahlungsbedingung_RE.Location = new System.Drawing.Point(336, 152);
            this.YesNoZahlungsbedingung_RE.Name = "YesNoZahlungsbedingung_RE";
            this.YesNoZahlungsbedingung_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoZahlungsbedingung_RE.TabIndex = 7;
            this.YesNoZahlungsbedingung_RE.Value = true;
            // 
            // LabelZahlungsbedingung_RE
            // 
            this.LabelZahlungsbedingung_RE.Location = new System.Drawing.Point(8, 152);
            this.LabelZahlungsbedingung_RE.Name = "LabelZahlungsbedingung_RE";
            this.LabelZahlungsbedingung_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelZahlungsbedingung_RE.TabIndex = 122;
            this.LabelZahlungsbedingung_RE.Text = "Zahlungsbedingung andrucken";
            // 
            // LabelVersandartAndrucken_RE
            // 
            this.LabelVersandartAndrucken_RE.Location = new System.Drawing.Point(8, 200);
            this.LabelVersandartAndrucken_RE.Name = "LabelVersandartAndrucken_RE";
            this.LabelVersandartAndrucken_RE.Size = new System.Drawing.Size(304, 23);
            this.LabelVersandartAndrucken_RE.TabIndex = 107;
            this.LabelVersandartAndrucken_RE.Text = "Versandart andrucken";
            // 
            // KopieAufZeiterRechnungDrucken_RE
            // 
            this.KopieAufZeiterRechnungDrucken_RE.Location = new System.Drawing.Point(8, 272);
            this.KopieAufZeiterRechnungDrucken_RE.Name = "KopieAufZeiterRechnungDrucken_RE";
            this.KopieAufZeiterRechnungDrucken_RE.Size = new System.Drawing.Size(304, 23);
            this.KopieAufZeiterRechnungDrucken_RE.TabIndex = 107;
            this.KopieAufZeiterRechnungDrucken_RE.Text = "\'KOPIE\' auf 2. Rechnung drucken";
            // 
            // YesNoVersandart_RE
            // 
            this.YesNoVersandart_RE.Auswahl1 = "&Ja";
            this.YesNoVersandart_RE.Auswahl2 = "&Nein";
            this.YesNoVersandart_RE.Location = new System.Drawing.Point(336, 200);
            this.YesNoVersandart_RE.Name = "YesNoVersandart_RE";
            this.YesNoVersandart_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoVersandart_RE.TabIndex = 9;
            this.YesNoVersandart_RE.Value = true;
            // 
            // YesNoKopieAufZweiteRechnung
            // 
            this.YesNoKopieAufZweiteRechnung.Auswahl1 = "&Ja";
            this.YesNoKopieAufZweiteRechnung.Auswahl2 = "&Nein";
            this.YesNoKopieAufZweiteRechnung.Location = new System.Drawing.Point(336, 272);
            this.YesNoKopieAufZweiteRechnung.Name = "YesNoKopieAufZweiteRechnung";
            this.YesNoKopieAufZweiteRechnung.Size = new System.Drawing.Size(160, 24);
            this.YesNoKopieAufZweiteRechnung.TabIndex = 12;
            this.YesNoKopieAufZweiteRechnung.Value = true;
            // 
            // LieferbedingungAndrucke_RE
            // 
            this.LieferbedingungAndrucke_RE.Location = new System.Drawing.Point(8, 176);
            this.LieferbedingungAndrucke_RE.Name = "LieferbedingungAndrucke_RE";
            this.LieferbedingungAndrucke_RE.Size = new System.Drawing.Size(304, 23);
            this.LieferbedingungAndrucke_RE.TabIndex = 108;
            this.LieferbedingungAndrucke_RE.Text = "Lieferbedingung andrucken";
            // 
            // LabelAuftragsdatumAndrucken_RE
            // 
            this.LabelAuftragsdatumAndrucken_RE.Location = new System.Drawing.Point(8, 56);
            this.LabelAuftragsdatumAndrucken_RE.Name = "LabelAuftragsdatumAndrucken_RE";
            this.LabelAuftragsdatumAndrucken_RE.Size = new System.Drawing.Size(304, 23);
            this.LabelAuftragsdatumAndrucken_RE.TabIndex = 110;
            this.LabelAuftragsdatumAndrucken_RE.Text = "Auftragsdatum andrucken";
            // 
            // LabelBankverbindungstextAndrucken_RE
            // 
            this.LabelBankverbindungstextAndrucken_RE.Location = new System.Drawing.Point(8, 224);
            this.LabelBankverbindungstextAndrucken_RE.Name = "LabelBankverbindungstextAndrucken_RE";
            this.LabelBankverbindungstextAndrucken_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelBankverbindungstextAndrucken_RE.TabIndex = 128;
            this.LabelBankverbindungstextAndrucken_RE.Text = "Bankverbindungstext andrucken";
            // 
            // YesNoBankverbindungstext_RE
            // 
            this.YesNoBankverbindungstext_RE.Auswahl1 = "&Ja";
            this.YesNoBankverbindungstext_RE.Auswahl2 = "&Nein";
            this.YesNoBankverbindungstext_RE.Location = new System.Drawing.Point(336, 224);
            this.YesNoBankverbindungstext_RE.Name = "YesNoBankverbindungstext_RE";
            this.YesNoBankverbindungstext_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoBankverbindungstext_RE.TabIndex = 10;
            this.YesNoBankverbindungstext_RE.Value = true;
            // 
            // LabelLieferdatumAndrucken_RE
            // 
            this.LabelLieferdatumAndrucken_RE.Location = new System.Drawing.Point(8, 80);
            this.LabelLieferdatumAndrucken_RE.Name = "LabelLieferdatumAndrucken_RE";
            this.LabelLieferdatumAndrucken_RE.Size = new System.Drawing.Size(304, 23);
            this.LabelLieferdatumAndrucken_RE.TabIndex = 109;
            this.LabelLieferdatumAndrucken_RE.Text = "Liefertermin andrucken";
            // 
            // YesNoKundennummerdruck_RE
            // 
            this.YesNoKundennummerdruck_RE.Auswahl1 = "&Ja";
            this.YesNoKundennummerdruck_RE.Auswahl2 = "&Nein";
            this.YesNoKundennummerdruck_RE.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoKundennummerdruck_RE.Location = new System.Drawing.Point(336, 128);
            this.YesNoKundennummerdruck_RE.Name = "YesNoKundennummerdruck_RE";
            this.YesNoKundennummerdruck_RE.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundennummerdruck_RE.TabIndex = 6;
            this.YesNoKundennummerdruck_RE.Value = true;
            // 
            // LabelKundennummerAndrucken_RE
            // 
            this.LabelKundennummerAndrucken_RE.Location = new System.Drawing.Point(8, 128);
            this.LabelKundennummerAndrucken_RE.Name = "LabelKundennummerAndrucken_RE";
            this.LabelKundennummerAndrucken_RE.Size = new System.Drawing.Size(312, 23);
            this.LabelKundennummerAndrucken_RE.TabIndex = 134;
            this.LabelKundennummerAndrucken_RE.Text = "Kundennummer andrucken";
            // 
            // TabPageBE
            // 
            this.TabPageBE.BackColor = System.Drawing.SystemColors.Info;
            this.TabPageBE.Controls.Add(this.LabelLieferantentelefonnummerAndrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoLieferantentelefonnummerAndrucken_BE);
            this.TabPageBE.Controls.Add(this.LabelLieferterminAlsDatumDrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoLieferterminAlsLDatumDrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoLieferdatum_BE);
            this.TabPageBE.Controls.Add(this.LabelLieferterminAndrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoFirmenLogo_BE);
            this.TabPageBE.Controls.Add(this.LabelFirmenlogoAndrucken_BE);
            this.TabPageBE.Controls.Add(this.TextBoxLeerzeilenZwischenPositionen_BE);
            this.TabPageBE.Controls.Add(this.LabelLeerzeilenZwischenPositionen_BE);
            this.TabPageBE.Controls.Add(this.YesNoLieferbedingung_BE);
            this.TabPageBE.Controls.Add(this.YesNoZahlungsbedingung_BE);
            this.TabPageBE.Controls.Add(this.LabelZahlungsbedingungAndrucken_BE);
            this.TabPageBE.Controls.Add(this.LabelVersandartAndrucken_BE);
            this.TabPageBE.Controls.Add(this.LabelKopieAufZweiteBestellungdrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoVersandartAndrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoKopieAufZweiteBestellung_BE);
            this.TabPageBE.Controls.Add(this.LabelLieferbedingungAndrucken_BE);
            this.TabPageBE.Controls.Add(this.YesNoKundennummerdruck_BE);
            this.TabPageBE.Controls.Add(this.LabelKundennummerAndrucken_BE);
            this.TabPageBE.Location = new System.Drawing.Point(4, 25);
            this.TabPageBE.Name = "TabPageBE";
            this.TabPageBE.Size = new System.Drawing.Size(658, 353);
            this.TabPageBE.TabIndex = 5;
            this.TabPageBE.Text = "Bestellung";
            this.TabPageBE.UseVisualStyleBackColor = true;
            // 
            // LabelLieferantentelefonnummerAndrucken_BE
            // 
            this.LabelLieferantentelefonnummerAndrucken_BE.Location = new System.Drawing.Point(8, 176);
            this.LabelLieferantentelefonnummerAndrucken_BE.Name = "LabelLieferantentelefonnummerAndrucken_BE";
            this.LabelLieferantentelefonnummerAndrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelLieferantentelefonnummerAndrucken_BE.TabIndex = 166;
            this.LabelLieferantentelefonnummerAndrucken_BE.Text = "Lieferantentelefonnummer andrucken";
            // 
            // YesNoLieferantentelefonnummerAndrucken_BE
            // 
            this.YesNoLieferantentelefonnummerAndrucken_BE.Auswahl1 = "&Ja";
            this.YesNoLieferantentelefonnummerAndrucken_BE.Auswahl2 = "&Nein";
            this.YesNoLieferantentelefonnummerAndrucken_BE.Location = new System.Drawing.Point(336, 176);
            this.YesNoLieferantentelefonnummerAndrucken_BE.Name = "YesNoLieferantentelefonnummerAndrucken_BE";
            this.YesNoLieferantentelefonnummerAndrucken_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferantentelefonnummerAndrucken_BE.TabIndex = 148;
            this.YesNoLieferantentelefonnummerAndrucken_BE.Value = true;
            // 
            // LabelLieferterminAlsDatumDrucken_BE
            // 
            this.LabelLieferterminAlsDatumDrucken_BE.Location = new System.Drawing.Point(8, 56);
            this.LabelLieferterminAlsDatumDrucken_BE.Name = "LabelLieferterminAlsDatumDrucken_BE";
            this.LabelLieferterminAlsDatumDrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelLieferterminAlsDatumDrucken_BE.TabIndex = 164;
            this.LabelLieferterminAlsDatumDrucken_BE.Text = "Liefertermin als Datum drucken";
            // 
            // YesNoLieferterminAlsLDatumDrucken_BE
            // 
            this.YesNoLieferterminAlsLDatumDrucken_BE.Auswahl1 = "&Ja";
            this.YesNoLieferterminAlsLDatumDrucken_BE.Auswahl2 = "&Nein";
            this.YesNoLieferterminAlsLDatumDrucken_BE.Location = new System.Drawing.Point(336, 56);
            this.YesNoLieferterminAlsLDatumDrucken_BE.Name = "YesNoLieferterminAlsLDatumDrucken_BE";
            this.YesNoLieferterminAlsLDatumDrucken_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferterminAlsLDatumDrucken_BE.TabIndex = 141;
            this.YesNoLieferterminAlsLDatumDrucken_BE.Value = true;
            // 
            // YesNoLieferdatum_BE
            // 
            this.YesNoLieferdatum_BE.Auswahl1 = "&Ja";
            this.YesNoLieferdatum_BE.Auswahl2 = "&Nein";
            this.YesNoLieferdatum_BE.Location = new System.Drawing.Point(336, 32);
            this.YesNoLieferdatum_BE.Name = "YesNoLieferdatum_BE";
            this.YesNoLieferdatum_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferdatum_BE.TabIndex = 140;
            this.YesNoLieferdatum_BE.Value = true;
            // 
            // LabelLieferterminAndrucken_BE
            // 
            this.LabelLieferterminAndrucken_BE.Location = new System.Drawing.Point(8, 32);
            this.LabelLieferterminAndrucken_BE.Name = "LabelLieferterminAndrucken_BE";
            this.LabelLieferterminAndrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelLieferterminAndrucken_BE.TabIndex = 163;
            this.LabelLieferterminAndrucken_BE.Text = "Liefertermin andrucken";
            // 
            // YesNoFirmenLogo_BE
            // 
            this.YesNoFirmenLogo_BE.Auswahl1 = "&Ja";
            this.YesNoFirmenLogo_BE.Auswahl2 = "&Nein";
            this.YesNoFirmenLogo_BE.BackColor = System.Drawing.Color.Azure;
            this.YesNoFirmenLogo_BE.Location = new System.Drawing.Point(336, 8);
            this.YesNoFirmenLogo_BE.Name = "YesNoFirmenLogo_BE";
            this.YesNoFirmenLogo_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoFirmenLogo_BE.TabIndex = 139;
            this.YesNoFirmenLogo_BE.Value = true;
            // 
            // LabelFirmenlogoAndrucken_BE
            // 
            this.LabelFirmenlogoAndrucken_BE.Location = new System.Drawing.Point(8, 8);
            this.LabelFirmenlogoAndrucken_BE.Name = "LabelFirmenlogoAndrucken_BE";
            this.LabelFirmenlogoAndrucken_BE.Size = new System.Drawing.Size(312, 23);
            this.LabelFirmenlogoAndrucken_BE.TabIndex = 159;
            this.LabelFirmenlogoAndrucken_BE.Text = "Firmenlogo andrucken";
            // 
            // TextBoxLeerzeilenZwischenPositionen_BE
            // 
            this.TextBoxLeerzeilenZwischenPositionen_BE.AllowNegativeNumbers = false;
            this.TextBoxLeerzeilenZwischenPositionen_BE.Decimal = 0;
            this.TextBoxLeerzeilenZwischenPositionen_BE.Location = new System.Drawing.Point(336, 224);
            this.TextBoxLeerzeilenZwischenPositionen_BE.Name = "TextBoxLeerzeilenZwischenPositionen_BE";
            this.TextBoxLeerzeilenZwischenPositionen_BE.Size = new System.Drawing.Size(100, 20);
            this.TextBoxLeerzeilenZwischenPositionen_BE.TabIndex = 150;
            this.TextBoxLeerzeilenZwischenPositionen_BE.Text = "1";
            this.TextBoxLeerzeilenZwischenPositionen_BE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxLeerzeilenZwischenPositionen_BE.Value = 1;
            // 
            // LabelLeerzeilenZwischenPositionen_BE
            // 
            this.LabelLeerzeilenZwischenPositionen_BE.Location = new System.Drawing.Point(8, 224);
            this.LabelLeerzeilenZwischenPositionen_BE.Name = "LabelLeerzeilenZwischenPositionen_BE";
            this.LabelLeerzeilenZwischenPositionen_BE.Size = new System.Drawing.Size(312, 23);
            this.LabelLeerzeilenZwischenPositionen_BE.TabIndex = 158;
            this.LabelLeerzeilenZwischenPositionen_BE.Text = "Leerzeilen zwischen Positionen";
            // 
            // YesNoLieferbedingung_BE
            // 
            this.YesNoLieferbedingung_BE.Auswahl1 = "&Ja";
            this.YesNoLieferbedingung_BE.Auswahl2 = "&Nein";
            this.YesNoLieferbedingung_BE.Location = new System.Drawing.Point(336, 128);
            this.YesNoLieferbedingung_BE.Name = "YesNoLieferbedingung_BE";
            this.YesNoLieferbedingung_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoLieferbedingung_BE.TabIndex = 146;
            this.YesNoLieferbedingung_BE.Value = true;
            // 
            // YesNoZahlungsbedingung_BE
            // 
            this.YesNoZahlungsbedingung_BE.Auswahl1 = "&Ja";
            this.YesNoZahlungsbedingung_BE.Auswahl2 = "&Nein";
            this.YesNoZahlungsbedingung_BE.Location = new System.Drawing.Point(336, 104);
            this.YesNoZahlungsbedingung_BE.Name = "YesNoZahlungsbedingung_BE";
            this.YesNoZahlungsbedingung_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoZahlungsbedingung_BE.TabIndex = 145;
            this.YesNoZahlungsbedingung_BE.Value = true;
            // 
            // LabelZahlungsbedingungAndrucken_BE
            // 
            this.LabelZahlungsbedingungAndrucken_BE.Location = new System.Drawing.Point(8, 104);
            this.LabelZahlungsbedingungAndrucken_BE.Name = "LabelZahlungsbedingungAndrucken_BE";
            this.LabelZahlungsbedingungAndrucken_BE.Size = new System.Drawing.Size(312, 23);
            this.LabelZahlungsbedingungAndrucken_BE.TabIndex = 156;
            this.LabelZahlungsbedingungAndrucken_BE.Text = "Zahlungsbedingung andrucken";
            // 
            // LabelVersandartAndrucken_BE
            // 
            this.LabelVersandartAndrucken_BE.Location = new System.Drawing.Point(8, 152);
            this.LabelVersandartAndrucken_BE.Name = "LabelVersandartAndrucken_BE";
            this.LabelVersandartAndrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelVersandartAndrucken_BE.TabIndex = 152;
            this.LabelVersandartAndrucken_BE.Text = "Versandart andrucken";
            // 
            // LabelKopieAufZweiteBestellungdrucken_BE
            // 
            this.LabelKopieAufZweiteBestellungdrucken_BE.Location = new System.Drawing.Point(8, 200);
            this.LabelKopieAufZweiteBestellungdrucken_BE.Name = "LabelKopieAufZweiteBestellungdrucken_BE";
            this.LabelKopieAufZweiteBestellungdrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelKopieAufZweiteBestellungdrucken_BE.TabIndex = 151;
            this.LabelKopieAufZweiteBestellungdrucken_BE.Text = "\'KOPIE\' auf 2. Bestellung drucken";
            // 
            // YesNoVersandartAndrucken_BE
            // 
            this.YesNoVersandartAndrucken_BE.Auswahl1 = "&Ja";
            this.YesNoVersandartAndrucken_BE.Auswahl2 = "&Nein";
            this.YesNoVersandartAndrucken_BE.Location = new System.Drawing.Point(336, 152);
            this.YesNoVersandartAndrucken_BE.Name = "YesNoVersandartAndrucken_BE";
            this.YesNoVersandartAndrucken_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoVersandartAndrucken_BE.TabIndex = 147;
            this.YesNoVersandartAndrucken_BE.Value = true;
            // 
            // YesNoKopieAufZweiteBestellung_BE
            // 
            this.YesNoKopieAufZweiteBestellung_BE.Auswahl1 = "&Ja";
            this.YesNoKopieAufZweiteBestellung_BE.Auswahl2 = "&Nein";
            this.YesNoKopieAufZweiteBestellung_BE.Location = new System.Drawing.Point(336, 200);
            this.YesNoKopieAufZweiteBestellung_BE.Name = "YesNoKopieAufZweiteBestellung_BE";
            this.YesNoKopieAufZweiteBestellung_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoKopieAufZweiteBestellung_BE.TabIndex = 149;
            this.YesNoKopieAufZweiteBestellung_BE.Value = true;
            // 
            // LabelLieferbedingungAndrucken_BE
            // 
            this.LabelLieferbedingungAndrucken_BE.Location = new System.Drawing.Point(8, 128);
            this.LabelLieferbedingungAndrucken_BE.Name = "LabelLieferbedingungAndrucken_BE";
            this.LabelLieferbedingungAndrucken_BE.Size = new System.Drawing.Size(304, 23);
            this.LabelLieferbedingungAndrucken_BE.TabIndex = 153;
            this.LabelLieferbedingungAndrucken_BE.Text = "Lieferbedingung andrucken";
            // 
            // YesNoKundennummerdruck_BE
            // 
            this.YesNoKundennummerdruck_BE.Auswahl1 = "&Ja";
            this.YesNoKundennummerdruck_BE.Auswahl2 = "&Nein";
            this.YesNoKundennummerdruck_BE.BackColor = System.Drawing.SystemColors.Info;
            this.YesNoKundennummerdruck_BE.Location = new System.Drawing.Point(336, 80);
            this.YesNoKundennummerdruck_BE.Name = "YesNoKundennummerdruck_BE";
            this.YesNoKundennummerdruck_BE.Size = new System.Drawing.Size(160, 24);
            this.YesNoKundennummerdruck_BE.TabIndex = 144;
            this.YesNoKundennummerdruck_BE.Value = true;
            // 
            // LabelKundennummerAndrucken_BE
            // 
            this.LabelKundennummerAndrucken_BE.Location = new System.Drawing.Point(8, 80);
            this.LabelKundennummerAndrucken_BE.Name = "LabelKundennummerAndrucken_BE";
            this.LabelKundennummerAndrucken_BE.Size = new System.Drawing.Size(312, 23);
            this.LabelKundennummerAndrucken_BE.TabIndex = 160;
            this.LabelKundennummerAndrucken_BE.Text = "Kundennummer andrucken";
            // 
            // LabelAuftragsart
            // 
            this.LabelAuftragsart.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAuftragsart.Location = new System.Drawing.Point(8, 8);
            this.LabelAuftragsart.Name = "LabelAuftragsart";
            this.LabelAuftragsart.Size = new System.Drawing.Size(112, 23);
            this.LabelAuftragsart.TabIndex = 102;
            this.LabelAuftragsart.Text = "Auftragsart";
            // 
            // dlgOpenLogo
            // 
            this.dlgOpenLogo.Filter = "Alle Bilddateien|*.jpg;*.jpeg;*.gif;*.bmp;*.tif|Alle Datein (*.*)|*.*";
            this.dlgOpenLogo.InitialDirectory = "C:\\";
            // 
            // ComboBoxBestellart
            // 
            this.ComboBoxBestellart.DefaultValue = null;
            this.ComboBoxBestellart.Konstanten = null;
            this.ComboBoxBestellart.Location = new System.Drawing.Point(136, 8);
            this.ComboBoxBestellart.Name = "ComboBoxBestellart";
            this.ComboBoxBestellart.SelectedKonstante = null;
            this.ComboBoxBestellart.SelectedKonstanteNummer = -1;
            this.ComboBoxBestellart.SelectedKonstanteWert = "";
            this.ComboBoxBestellart.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxBestellart.TabIndex = 1;
            this.ComboBoxBestellart.Text = "ComboBox1";
            this.ComboBoxBestellart.Visible = false;
            this.ComboBoxBestellart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
            // 
            // ComboBoxAuftragsart
            // 
            this.ComboBoxAuftragsart.DefaultValue = null;
            this.ComboBoxAuftragsart.Konstanten = null;
            this.ComboBoxAuftragsart.Location = new System.Drawing.Point(136, 8);
            this.ComboBoxAuftragsart.Name = "ComboBoxAuftragsart";
            this.ComboBoxAuftragsart.SelectedKonstante = null;
            this.ComboBoxAuftragsart.SelectedKonstanteNummer = -1;
            this.ComboBoxAuftragsart.SelectedKonstanteWert = "";
            this.ComboBoxAuftragsart.Size = new System.Drawing.Size(192, 21);
            this.ComboBoxAuftragsart.TabIndex = 1;
            this.ComboBoxAuftragsart.Text = "comboBox1";
            this.ComboBoxAuftragsart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuftragsart_SelectedIndexChanged);
            // 
            // Belegdruck
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Konfiguration - Belegdruck";
            this.Name = "Belegdruck";
            this.ProgID = "S115:";
            this.Size = new System.Drawing.Size(680, 476);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.TabControlFormulare.ResumeLayout(false);
            this.TabPageAN.ResumeLayout(false);
            this.TabPageAN.PerformLayout();
            this.TabPageAB.ResumeLayout(false);
            this.TabPageAB.PerformLayout();
            this.TabPageLS.ResumeLayout(false);
            this.TabPageLS.PerformLayout();
            this.TabPageRE.ResumeLayout(false);
            this.TabPageRE.PerformLayout();
            this.TabPageBE.ResumeLayout(false);
            this.TabPageBE.PerformLayout();
            this.ResumeLayout(false);

		}
		#region "Methods"
		/// <summary>
		/// Returns true without binding controls; values reach the controls through
		/// ComboBoxAuftragsart_SelectedIndexChanged.
		/// </summary>
		public override bool BindToData()
		{
			BelegKonfigurationItem kAngebot = new BelegKonfigurationItem(_Angebot as KonfigurationItem);
			BelegKonfigurationItem kAB = new BelegKonfigurationItem(_Auftragsbestätigung as KonfigurationItem);
			BelegKonfigurationItem kLS = new BelegKonfigurationItem(_Lieferschein as KonfigurationItem);
			BelegKonfigurationItem kRE = new BelegKonfigurationItem(_Rechnung as KonfigurationItem);
			BelegKonfigurationItem kBestellung = new BelegKonfigurationItem(_Bestellung as KonfigurationItem);
			return true;
		}
		/// <summary>
		/// Suspending and at once resuming layout forces one layout pass; no values are reloaded.
		/// </summary>
		public override void UpdateView()
		{
			this.SuspendLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// Writes the screen into the records positioned by the last selection handler run, so the
		/// values land on the current Auftragsart and Bestellart rows.
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e)
		{
			// Ends any pending edit before the control values are read.
			EndCurrentEdit();
			KonfigurationItem kLogo = new KonfigurationItem(_Firmenlogo as KonfigurationItem);
            KonfigurationItem kLogo2 = new KonfigurationItem(_Firmenlogo2 as KonfigurationItem);
			BelegKonfigurationItem kAngebot = new BelegKonfigurationItem(_Angebot as KonfigurationItem);
			BelegKonfigurationItem kAB = new BelegKonfigurationItem(_Auftragsbestätigung as KonfigurationItem);
			BelegKonfigurationItem kLS = new BelegKonfigurationItem(_Lieferschein as KonfigurationItem);
			BelegKonfigurationItem kRE = new BelegKonfigurationItem(_Rechnung as KonfigurationItem);
			BelegKonfigurationItem kBestellung = new BelegKonfigurationItem(_Bestellung as KonfigurationItem);

			// Angebot flags; its 'KOPIE' switch uses KopieAufZweiterRechnungDrucken, the key
			// shared by every document's copy switch.
			kAngebot[BelegKonfigId.AuftragsnummerAndrucken] = YesNoAuftragsnummer_AN.Value;
			kAngebot[BelegKonfigId.KundennummerAndrucken] = ynKundennummer_AN.Value;
			kAngebot[BelegKonfigId.Zahlungsbedingung] = YesNoZahlungsbedingung_AN.Value;
            kAngebot[BelegKonfigId.Lieferbedingung] = YesNoLieferbedingung_AN.Value;
			kAngebot[BelegKonfigId.Versandart] = YesNoVersandart_AN.Value;
			kAngebot[BelegKonfigId.Bankverbindungstext] = YesNoBankverbindungstext_AN.Value;
			kAngebot[BelegKonfigId.Kundentelefonnummer] = YesNoKundentelefonnummer_AN.Value;  
			kAngebot[BelegKonfigId.Preis] = YesNoPreis_AN.Value;
			// The box holds a double; the cast drops any fraction, so 2 stays 2, and the box
			// rejects negatives.
			kAngebot.LeerzeilenZwischenPositionen = (int)TextBoxLeerzeilenZwischenPositionen_AN.Value;
			kAngebot[BelegKonfigId.FirmenlogoAndrucken] = YesNoFirmenLogo_AN.Value;
            kAngebot[BelegKonfigId.KopieAufZweiterRechnungDrucken] = YesNoKopieAufZweitemAngebot.Value;
			
			// Auftragsbestätigung adds date, Liefertermin and copy switches to the Angebot set.
			kAB[BelegKonfigId.AuftragsnummerAndrucken] = YesNoAuftragsnummer_AB.Value;
			kAB[BelegKonfigId.AuftragsdatumAndrucken] = YesNoAuftragsdatum_AB.Value;
            kAB[BelegKonfigId.KundennummerAndrucken] = YesNoKundennummerdruck_AB.Value;
			kAB[BelegKonfigId.Zahlungsbedingung] = YesNoZahlungsbedingung_AB.Value;
			kAB[BelegKonfigId.Lieferbedingung] = YesNoLieferbedingung_AB.Value;
			kAB[BelegKonfigId.Versandart] = YesNoVersandart_AB.Value;
			kAB[BelegKonfigId.Bankverbindungstext] = YesNoBankverbindungstext_AB.Value;
			kAB[BelegKonfigId.Kundentelefonnummer] = YesNoKundentelefonnummer_AB.Value;
			kAB[BelegKonfigId.Preis] = YesNoMitPreis_AB.Value;
			kAB.LeerzeilenZwischenPositionen = (int)TextBoxLeerzeilenZwischenPositionen_AB.Value;
			kAB[BelegKonfigId.FirmenlogoAndrucken] = YesNoFirmenLogo_AB.Value;
			kAB[BelegKonfigId.LieferdatumAndrucken] = YesNoLieferdatum_AB.Value;
			kAB[BelegKonfigId.LieferterminAnzeigeAlsDatum] = YesNoLieferterminAlsLieferdatum_AB.Value;
			kAB[BelegKonfigId.KopieAufZweiterRechnungDrucken] = YesNoKopieAufZweiterAB.Value;

			// Lieferschein has the GEGENSCHEIN and total weight switches in place of a KOPIE
			// switch.
			kLS[BelegKonfigId.AuftragsnummerAndrucken] = YesNoAuftragsnummer_LS.Value;
            kLS[BelegKonfigId.KundennummerAndrucken] = YesNoKundennummerdruck_LS.Value;
			kLS[BelegKonfigId.AuftragsdatumAndrucken] = YesNoAuftragsdatum_LS.Value;
			kLS[BelegKonfigId.Zahlungsbedingung] = YesNoZahlungsbedingung_LS.Value;
			kLS[BelegKonfigId.Lieferbedingung] = YesNoLieferbedingung_LS.Value;
			kLS[BelegKonfigId.Versandart] = YesNoVersandart_LS.Value;
			kLS[BelegKonfigId.GegenscheinAufZweitemLieferscheinAndrucken] = YesNoGegenscheinAufZweitenLieferschein_LS.Value;
			kLS[BelegKonfigId.Bankverbindungstext] = YesNoBankverbindungstext_LS.Value;
			kLS[BelegKonfigId.Kundentelefonnummer] = YesNoKundentelefonnummer_LS.Value;
			kLS[BelegKonfigId.Preis] = YesNoMitPreis_LS.Value;
			kLS.LeerzeilenZwischenPositionen = (int)TextBoxLeerzeilenZwischenPositionen_LS.Value;
			kLS[BelegKonfigId.FirmenlogoAndrucken] = YesNoFirmenLogo_LS.Value;
			kLS[BelegKonfigId.TotalGewichtAndrucken] = YesNoTotalGewicht_LS.Value;

			kRE[BelegKonfigId.AuftragsnummerAndrucken] = YesNoAuftragsnummer_RE.Value;
			kRE[BelegKonfigId.BestelldatumAndrucken] = YesNoBestelldatum_RE.Value;
			kRE[BelegKonfigId.LieferdatumAndrucken] = YesNoLieferdatum_RE.Value;
			kRE[BelegKonfigId.KundennummerAndrucken] = YesNoKundennummerdruck_RE.Value;
			kRE[BelegKonfigId.Zahlungsbedingung] = YesNoZahlungsbedingung_RE.Value;
			kRE[BelegKonfigId.Lieferbedingung] = YesNoLieferbedingung_RE.Value;
			kRE[BelegKonfigId.Versandart] = YesNoVersandart_RE.Value;
			kRE[BelegKonfigId.KopieAufZweiterRechnungDrucken] = YesNoKopieAufZweiteRechnung.Value;
			kRE[BelegKonfigId.Bankverbindungstext] = YesNoBankverbindungstext_RE.Value;
			kRE[BelegKonfigId.Kundentelefonnummer] = YesNoKdTelAufRE.Value;
			kRE.LeerzeilenZwischenPositionen = (int)TextBoxLLeerzeilenZwischenPositionen_RE.Value;
			kRE[BelegKonfigId.FirmenlogoAndrucken] = YesNoFirmenLogo_RE.Value;
			// The Rechnung's 'Liefertermin als Datum' value comes from the control named
			// YesNoLieferdatumAndrucken_RE.
			kRE[BelegKonfigId.LieferterminAnzeigeAlsDatum] = YesNoLieferdatumAndrucken_RE.Value;

			kBestellung[BelegKonfigId.KundennummerAndrucken] = YesNoKundennummerdruck_BE.Value;
			kBestellung[BelegKonfigId.LieferdatumAndrucken] = YesNoLieferdatum_BE.Value;
			kBestellung[BelegKonfigId.LieferterminAnzeigeAlsDatum] = YesNoLieferterminAlsLDatumDrucken_BE.Value;
			kBestellung[BelegKonfigId.Zahlungsbedingung] = YesNoZahlungsbedingung_BE.Value;
			kBestellung[BelegKonfigId.Lieferbedingung] = YesNoLieferbedingung_BE.Value;
			kBestellung[BelegKonfigId.Versandart] = YesNoVersandartAndrucken_BE.Value;
			// The supplier phone switch reuses the Kundentelefonnummer key.
			kBestellung[BelegKonfigId.Kundentelefonnummer] = YesNoLieferantentelefonnummerAndrucken_BE.Value;
			kBestellung[BelegKonfigId.KopieAufZweiterRechnungDrucken] = YesNoKopieAufZweiteBestellung_BE.Value;
			kBestellung.LeerzeilenZwischenPositionen = (int)TextBoxLeerzeilenZwischenPositionen_BE.Value;
			kBestellung[BelegKonfigId.FirmenlogoAndrucken] = YesNoFirmenLogo_BE.Value;

            // Path text is stored as typed or picked; nothing checks that the file exists.
            kLogo.Wert = TextBoxFirmenlogoPfad.Text;
            kLogo2.Wert = TextBoxFirmenlogo2Pfad.Text;

			// Updates start only after every wrapper is filled: logos first, then the five
			// document records. RefreshKonfigurationen runs once all seven writes are done.
			_Firmenlogo.Update();
            _Firmenlogo2.Update();
			_Auftragsbestätigung.Update();
			_Lieferschein.Update();
			_Rechnung.Update();
			_Angebot.Update();
            _Bestellung.Update();
            _FirmenDaten.RefreshKonfigurationen();
		}

		/// <summary>
		/// Reloads all seven records for the current selections and writes their values into every
		/// control. Toggles not yet saved on any tab are lost, because each control is reassigned
		/// below.
		/// </summary>
		private void ComboBoxAuftragsart_SelectedIndexChanged(object sender, System.EventArgs e)
		{		
			// Drops pending edits and bindings before the records are refreshed.
			CancelCurrentEdit();
			ClearDataBindings();
			KonstantenItemView itemAuftragsart = ComboBoxAuftragsart.SelectedKonstante;
            KonstantenItemView itemBestellart = ComboBoxBestellart.SelectedKonstante;

			// The four sales documents share the Auftragsart number, so one combo change reloads
			// four tabs.
			_Angebot.Refresh(KonfigurationKennung.BelegkonfigAngebot, itemAuftragsart.Nummer);
			_Auftragsbestätigung.Refresh(KonfigurationKennung.BelegkonfigAuftragsbestätigung, itemAuftragsart.Nummer);
			_Rechnung.Refresh(KonfigurationKennung.BelegkonfigRechnung, itemAuftragsart.Nummer);
			_Lieferschein.Refresh(KonfigurationKennung.BelegkonfigLieferschein, itemAuftragsart.Nummer);
            _Bestellung.Refresh(KonfigurationKennung.BelegkonfigBestellung, itemBestellart.Nummer);
            // Logos use number 0 whatever Auftragsart or Bestellart is selected.
            _Firmenlogo.Refresh(KonfigurationKennung.Firmenlogo,0);
            _Firmenlogo2.Refresh(KonfigurationKennung.Firmenlogo2, 0);
			// Expected Wert length, taken from the standard Auftragsbestätigung configuration; all
			// five document records below are checked against this one value.
			int cnt = ((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.BelegkonfigAuftragsbestätigung]).Wert.Length;
			// A record with no stored row is created from the company default for this
			// Auftragsart.
			if (_Auftragsbestätigung.Empty) _Auftragsbestätigung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Auftragsbestätigung(itemAuftragsart),itemAuftragsart.Nummer);
			else 
			{
				// A stored Wert of another length is deleted, the deletion written, and a default
				// created. For example, with cnt 20 and a stored length of 18, every flag for that
				// Auftragsart reverts to its default. No Update follows New here.
				if (_Auftragsbestätigung.Wert.Length != cnt)
				{
					_Auftragsbestätigung.Delete();
					_Auftragsbestätigung.Update();
					_Auftragsbestätigung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Auftragsbestätigung(itemAuftragsart),itemAuftragsart.Nummer);
				}
			}
			if (_Rechnung.Empty ) _Rechnung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Rechnung(itemAuftragsart),itemAuftragsart.Nummer);
			else 
			{
				if (_Rechnung.Wert.Length != cnt)
				{
					_Rechnung.Delete();
					_Rechnung.Update();
					_Rechnung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Rechnung(itemAuftragsart),itemAuftragsart.Nummer);
				}
			}
			if (_Lieferschein.Empty ) _Lieferschein.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Lieferschein(itemAuftragsart),itemAuftragsart.Nummer);
			else 
			{
				if (_Lieferschein.Wert.Length != cnt)
				{
					_Lieferschein.Delete();
					_Lieferschein.Update();
					_Lieferschein.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Lieferschein(itemAuftragsart),itemAuftragsart.Nummer);
				}
			}
			if (_Angebot.Empty ) _Angebot.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Angebot(itemAuftragsart),itemAuftragsart.Nummer);
			else 
			{
				if (_Angebot.Wert.Length != cnt)
				{
					_Angebot.Delete();
					_Angebot.Update();
					_Angebot.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Angebot(itemAuftragsart),itemAuftragsart.Nummer);
				}
			}
			// Bestellung is keyed by the Bestellart selection and its company default.
			if (_Bestellung.Empty ) _Bestellung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Bestellung(itemBestellart),itemBestellart.Nummer);
			else 
			{
				if (_Bestellung.Wert.Length != cnt)
				{
					_Bestellung.Delete();
					_Bestellung.Update();
					_Bestellung.New((KonfigurationItemView)_FirmenDaten.Konfigurationen.Bestellung(itemBestellart),itemBestellart.Nummer);
				}
			}
            
			// Logo records are only created when empty; their length is never checked.
			if (_Firmenlogo.Empty ) 
			{
				_Firmenlogo.New(_FirmenDaten.Konfigurationen.FirmenLogo,0);
			}
            if (_Firmenlogo2.Empty)
            {
                _Firmenlogo2.New(_FirmenDaten.Konfigurationen.FirmenLogo2, 0);
            }
            
            // The wrappers are built after the repair steps, so they read the refreshed or
            // recreated records.
            BelegKonfigurationItem kAngebot = new BelegKonfigurationItem(_Angebot as KonfigurationItem);
			BelegKonfigurationItem kAB = new BelegKonfigurationItem(_Auftragsbestätigung as KonfigurationItem);
			BelegKonfigurationItem kLS = new BelegKonfigurationItem(_Lieferschein as KonfigurationItem);
			BelegKonfigurationItem kRE = new BelegKonfigurationItem(_Rechnung as KonfigurationItem);
			BelegKonfigurationItem kBestellung = new BelegKonfigurationItem(_Bestellung as KonfigurationItem);

			YesNoFirmenLogo_AN.Value = kAngebot[BelegKonfigId.FirmenlogoAndrucken];
			YesNoAuftragsnummer_AN.Value = kAngebot[BelegKonfigId.AuftragsnummerAndrucken];
			ynKundennummer_AN.Value = kAngebot[BelegKonfigId.KundennummerAndrucken];
			YesNoZahlungsbedingung_AN.Value = kAngebot[BelegKonfigId.Zahlungsbedingung];
			YesNoLieferbedingung_AN.Value = kAngebot[BelegKonfigId.Lieferbedingung];
			YesNoVersandart_AN.Value = kAngebot[BelegKonfigId.Versandart];
            
			YesNoBankverbindungstext_AN.Value = kAngebot[BelegKonfigId.Bankverbindungstext];
			YesNoKundentelefonnummer_AN.Value = kAngebot[BelegKonfigId.Kundentelefonnummer];
			YesNoPreis_AN.Value = kAngebot[BelegKonfigId.Preis];
            YesNoKopieAufZweitemAngebot.Value = kAngebot[BelegKonfigId.KopieAufZweiterRechnungDrucken];
			// Stored as int and widened to double for the box.
			TextBoxLeerzeilenZwischenPositionen_AN.Value = (double)kAngebot.LeerzeilenZwischenPositionen;

			YesNoFirmenLogo_AB.Value = kAB[BelegKonfigId.FirmenlogoAndrucken];
			YesNoAuftragsnummer_AB.Value = kAB[BelegKonfigId.AuftragsnummerAndrucken];
			YesNoAuftragsdatum_AB.Value = kAB[BelegKonfigId.AuftragsdatumAndrucken];            
			YesNoKundennummerdruck_AB.Value = kAB[BelegKonfigId.KundennummerAndrucken];       
			YesNoZahlungsbedingung_AB.Value = kAB[BelegKonfigId.Zahlungsbedingung];
			YesNoLieferbedingung_AB.Value = kAB[BelegKonfigId.Lieferbedingung];
			YesNoVersandart_AB.Value = kAB[BelegKonfigId.Versandart];
			YesNoBankverbindungstext_AB.Value = kAB[BelegKonfigId.Bankverbindungstext];
			YesNoKundentelefonnummer_AB.Value = kAB[BelegKonfigId.Kundentelefonnummer];
			YesNoMitPreis_AB.Value = kAB[BelegKonfigId.Preis];
			TextBoxLeerzeilenZwischenPositionen_AB.Value = (double)kAB.LeerzeilenZwischenPositionen;
			YesNoLieferdatum_AB.Value = kAB[BelegKonfigId.LieferdatumAndrucken];
			YesNoLieferterminAlsLieferdatum_AB.Value = kAB[BelegKonfigId.LieferterminAnzeigeAlsDatum];
			YesNoKopieAufZweiterAB.Value = kAB[BelegKonfigId.KopieAufZweiterRechnungDrucken];

			YesNoFirmenLogo_LS.Value = kLS[BelegKonfigId.FirmenlogoAndrucken];
			YesNoAuftragsnummer_LS.Value = kLS[BelegKonfigId.AuftragsnummerAndrucken];
            YesNoKundennummerdruck_LS.Value = kLS[BelegKonfigId.KundennummerAndrucken];
			YesNoAuftragsdatum_LS.Value = kLS[BelegKonfigId.AuftragsdatumAndrucken];
			YesNoZahlungsbedingung_LS.Value = kLS[BelegKonfigId.Zahlungsbedingung];
			YesNoLieferbedingung_LS.Value = kLS[BelegKonfigId.Lieferbedingung];
			YesNoVersandart_LS.Value = kLS[BelegKonfigId.Versandart];
			YesNoGegenscheinAufZweitenLieferschein_LS.Value = kLS[BelegKonfigId.GegenscheinAufZweitemLieferscheinAndrucken];
			YesNoBankverbindungstext_LS.Value = kLS[BelegKonfigId.Bankverbindungstext];
			YesNoKundentelefonnummer_LS.Value = kLS[BelegKonfigId.Kundentelefonnummer];
			YesNoMitPreis_LS.Value = kLS[BelegKonfigId.Preis];
			TextBoxLeerzeilenZwischenPositionen_LS.Value = (double)kLS.LeerzeilenZwischenPositionen;
			YesNoTotalGewicht_LS.Value = kLS[BelegKonfigId.TotalGewichtAndrucken];

            YesNoFirmenLogo_RE.Value = kRE[BelegKonfigId.FirmenlogoAndrucken];
			YesNoAuftragsnummer_RE.Value = kRE[BelegKonfigId.AuftragsnummerAndrucken];
			YesNoBestelldatum_RE.Value = kRE[BelegKonfigId.BestelldatumAndrucken];
			YesNoLieferdatum_RE.Value = kRE[BelegKonfigId.LieferdatumAndrucken];
			// Loads LieferterminAnzeigeAlsDatum into the control labelled by label27.
			YesNoLieferdatumAndrucken_RE.Value = kRE[BelegKonfigId.LieferterminAnzeigeAlsDatum];
			YesNoKundennummerdruck_RE.Value = kRE[BelegKonfigId.KundennummerAndrucken];
			YesNoZahlungsbedingung_RE.Value = kRE[BelegKonfigId.Zahlungsbedingung];
			YesNoLieferbedingung_RE.Value = kRE[BelegKonfigId.Lieferbedingung];
			YesNoVersandart_RE.Value = kRE[BelegKonfigId.Versandart];
			YesNoKopieAufZweiteRechnung.Value = kRE[BelegKonfigId.KopieAufZweiterRechnungDrucken];
			YesNoBankverbindungstext_RE.Value = kRE[BelegKonfigId.Bankverbindungstext];
			YesNoKdTelAufRE.Value = kRE[BelegKonfigId.Kundentelefonnummer];            
			TextBoxLLeerzeilenZwischenPositionen_RE.Value = (double)kRE.LeerzeilenZwischenPositionen;

			YesNoFirmenLogo_BE.Value = kBestellung[BelegKonfigId.FirmenlogoAndrucken];
			YesNoKundennummerdruck_BE.Value = kBestellung[BelegKonfigId.KundennummerAndrucken];
			YesNoLieferdatum_BE.Value = kBestellung[BelegKonfigId.LieferdatumAndrucken];
			YesNoLieferterminAlsLDatumDrucken_BE.Value = kBestellung[BelegKonfigId.LieferterminAnzeigeAlsDatum];
			YesNoZahlungsbedingung_BE.Value = kBestellung[BelegKonfigId.Zahlungsbedingung];
			YesNoLieferbedingung_BE.Value = kBestellung[BelegKonfigId.Lieferbedingung];
			YesNoVersandartAndrucken_BE.Value = kBestellung[BelegKonfigId.Versandart];
			// The supplier phone control reads the Kundentelefonnummer key, matching Save_Click.
			YesNoLieferantentelefonnummerAndrucken_BE.Value = kBestellung[BelegKonfigId.Kundentelefonnummer];           
			YesNoKopieAufZweiteBestellung_BE.Value = kBestellung[BelegKonfigId.KopieAufZweiterRechnungDrucken];
			TextBoxLeerzeilenZwischenPositionen_BE.Value = (double)kBestellung.LeerzeilenZwischenPositionen;
            
            // The logo paths are shown as stored text.
            KonfigurationItem kLogo = new KonfigurationItem(_Firmenlogo as KonfigurationItem);
            KonfigurationItem kLogo2 = new KonfigurationItem(_Firmenlogo2 as KonfigurationItem);
            TextBoxFirmenlogoPfad.Text = kLogo.Wert;
            TextBoxFirmenlogo2Pfad.Text = kLogo2.Wert;
		}

		/// <summary>
		/// Cancelling the dialog leaves the existing path unchanged.
		/// </summary>
		private void btnFileViewAB_Click_1(object sender, System.EventArgs e)
		{
			if (dlgOpenLogo.ShowDialog() == DialogResult.OK)
			{
				TextBoxFirmenlogoPfad.Text = dlgOpenLogo.FileName;
			}
		}
        /// <summary>
        /// Same as the first browse button, but fills the second logo path; both share one dialog.
        /// </summary>
        private void btnFile2ViewAB_Click_1(object sender, System.EventArgs e)
        {
            if (dlgOpenLogo.ShowDialog() == DialogResult.OK)
            {
                TextBoxFirmenlogo2Pfad.Text = dlgOpenLogo.FileName;
            }
        }

		#endregion
		/// <summary>
		/// Index 4 is the Bestellung tab, the fifth page added in InitializeComponent, so
		/// reordering pages changes which tab shows Bestellart. Only visibility and label text
		/// change here; nothing is reloaded.
		/// </summary>
		private void TabControlFormulare_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			if (e.TabPageIndex == 4)
			{
				ComboBoxAuftragsart.Visible = false;
				LabelAuftragsart.Text = "Bestellart";
				ComboBoxBestellart.Visible = true;
			}
			else
			{
				ComboBoxBestellart.Visible = false;
				LabelAuftragsart.Text = "Auftragsart";
				ComboBoxAuftragsart.Visible = true;
			}
		}
	}
}
