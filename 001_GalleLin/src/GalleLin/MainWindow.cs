/*
 * Specializes MainWindowFrame for a program that serves several companies at once. The constructor
 * loads the main menu and outlook bar XML from embedded resources. InitializeApplicationControls
 * then builds one FirmaControls set per company, keyed by FirmaControl values, and stores it in
 * FirmenControls under the company name. InitializeOutlookbar turns each stored set into a
 * navigation band whose tree is filtered by that company's user role. ChangeFirma makes one set
 * current in _AktuelleControls, which MenuItem_Click, GetHeaderText and UpdateMenuBarView cast to
 * FirmaControls. It also publishes report globals, applies menu security and keeps the selected
 * outlook band in step with the active company.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Teslab.Outlookbar;
using Teslab.VSNetToolBar;

using DAL.Masterdaten;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Common.Forms;
using DAL.Konfiguration.Forms;
using DAL.Stammdaten.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Auftragsbearbeitung.Forms;
using DAL.Auftrag.Forms;
using DAL.Bestellwesen.Forms;
using DAL.Lagerbuchhaltung.Forms;
using DAL.Inventur.Forms;
using DAL.Statistik.Forms;
using DAL.Rechnungsjournal.Forms;
using DAL.Diverses.Forms;
using DAL.ImportExport.Forms;
using DAL.Berechtigungen.Forms;
using DAL.Konstante.Forms;
using DAL.Artikel.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte.Forms;
using DAL.Textbausteine.Forms;
using DAL.Einkaufskonditionen.Forms;
using DAL.Verkaufskonditionen.Forms;
using DAL.Vertreterprovisionen.Forms;
using DAL.Rechnungsanschriften.Forms;
using DAL.Aktivitäten.Forms;
using DAL.Kontakte;
using DAL.Konstante;
using ApplicationBase;
using DAL.Firmendaten.Forms;

namespace GalleLin
{
	/// <summary>
	/// Main window that supplies the frame with company-specific controls, the menu and outlook bar
	/// definitions, and the rules for role-based visibility of menu entries.
	/// </summary>
	public class MainWindow : MainWindowFrame
	{
		#region Init Code
		
		/// <summary>
		/// Only calls the base constructor. It loads no menu XML, outlook bar XML or icon
		/// resources, which InitializeOutlookbar needs in OutlookBarXML.
		/// </summary>
		public MainWindow() : base()
		{
		}

		/// <summary>
		/// Hands the database, master data and logged-in user to the base frame, then loads the
		/// resources that later menu and outlook bar building reads.
		/// </summary>
		public MainWindow(DBAL.Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) : base(Database, MasterDaten, BenutzerItemView)
		{
			// For the two named accounts only, shows the user view's string form in a message box
			// before any resource is loaded; other users skip it.
			if (BenutzerItemView.Benutzername == "Programmentwicklung" || BenutzerItemView.Benutzername == "DEBUG")
				MessageBox.Show("Benutzer " + BenutzerItemView);
			// The two XML names are looked up as manifest resource streams, while resIcons is the
			// base name for a ResourceManager, so it carries no file extension.
			string resMenu = "ML_Soft.MainMenu.xml";
			string resOutlookBar = "ML_Soft.Outlookbar.xml";
			string resIcons = "ML_Soft.MenuIcons";
			
			// The icons come from the entry assembly and the XML streams from the executing
			// assembly. These are different assemblies when this class is loaded by another
			// executable, so each resource must be embedded where it is looked up.
			IconResourceManager = new System.Resources.ResourceManager(resIcons, System.Reflection.Assembly.GetEntryAssembly());
			// MenuXML and OutlookBarXML must be filled here, because InitializeOutlookbar reads
			// OutlookBarXML.DocumentElement to build every band.
			MenuXML.Load(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resMenu));
			OutlookBarXML.Load(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resOutlookBar));
		}

		#endregion

		#region Virtual Functions

		/// <summary>
		/// Returns the role string of the company's user, which filters the outlook tree in
		/// InitializeOutlookbar and is handed to ApplySecurity in ChangeFirma. The argument must be
		/// a FirmaControls, or the cast throws InvalidCastException.
		/// </summary>
		protected override string GetSecurity(ApplicationControls ac)
		{
			// Explicit cast: any ApplicationControls that is not a FirmaControls fails here
			// instead of yielding a default role.
			FirmaControls ctrl = (FirmaControls) ac;
			
			return ctrl.FirmenDaten.Benutzerrolle;
		}

		/// <summary>
		/// Builds the window caption as base text, " - ", company name, a space and the license
		/// text. For example, base "GalleLin", company "Muster" and license text "Demo" give
		/// "GalleLin - Muster Demo". With an empty license text the caption ends in a space.
		/// </summary>
		protected override string GetHeaderText(ControlBase c)
		{
			// The company part comes from _AktuelleControls, not from c, so it reflects whichever
			// company ChangeFirma made current last.
			FirmaControls ctrl = (FirmaControls) _AktuelleControls;
			string s = base.GetHeaderText(c) + " - " + ctrl.FirmenDaten.Bezeichnung;
			Lizenz l = ctrl.FirmenDaten.Lizenz;
			s += " " + l.LizenzText;
			return s;
		}

		/// <summary>
		/// Builds every control for one company, sets Kontakte as its starting control, runs
		/// SetupControl on each one and wires the activity events. Only then is the finished set
		/// registered in FirmenControls under the company name.
		/// </summary>
		protected override void InitializeApplicationControls(FirmaItemView f)
		{
			FirmaControls fc = new FirmaControls();
			// The table prefix and the address, article, constant and text-block table names of
			// the company view are bundled here. FirmenDaten receives them, so every control below
			// works on that company's own tables.
			Tabellennamen tn = new Tabellennamen(f.TabellenPräfix, f.Adresstabelle, f.Artikeltabelle, f.Konstantentabelle, f.Textbausteintabelle);
			fc.FirmenDaten = new FirmenDaten(_Database, f, tn, _MasterDaten, _BenutzerItemView.Benutzername);
			
			// A role of "*" leaves before any control is created and before the set is registered.
			// Such a company gets no outlook band, and ChangeFirma never finds it.
			if (fc.FirmenDaten.Benutzerrolle == "*")
				return;
			
			// Konfiguration
			fc[FirmaControl.Berechtigungen] = new BerechtigungenControl(fc.FirmenDaten);
			// Each key gets its own instance. Several types (AuftragControl,
			// KopfzeileKopierenControl, KopfzeileArchivierenControl, StapeldruckControl,
			// WiederholungsdruckControl) appear under more than one key, so their instances keep
			// separate state.
			fc[FirmaControl.Konstanten] = new KonstanteControl(fc.FirmenDaten);
			fc[FirmaControl.AuftragsbearbeitungEinstellungen] = new Auftragsbearbeitung(fc.FirmenDaten);
			fc[FirmaControl.BelegnummernEinstellungen] = new Belegnummern(fc.FirmenDaten);
			fc[FirmaControl.BelegdruckEinstellungen] = new Belegdruck(fc.FirmenDaten);
			fc[FirmaControl.FormulartexteEinstellungen] = new FormulartexteControl(fc.FirmenDaten);
			fc[FirmaControl.FremdsprachenFormulartexteEinstellungen] = new FremdSprachenFormularTexteControl(fc.FirmenDaten);
			// Two different TagesabschlussControl types exist, one here and one in
			// DAL.Auftrag.Forms. Both namespaces are imported, so each one must be written with
			// its full name.
			fc[FirmaControl.TagesabschlussEinstellungen] = new DAL.Konfiguration.Forms.TagesabschlussControl(fc.FirmenDaten);
			// Stammdaten
			fc[FirmaControl.Kontakte] = new KontakteControl(fc.FirmenDaten);
			fc[FirmaControl.Artikel] = new ArtikelControl(fc.FirmenDaten);
			fc[FirmaControl.Textbausteine] = new TextbausteineControl(fc.FirmenDaten);
			fc[FirmaControl.Einkaufskonditionen] = new EinkaufskonditionenControl(fc.FirmenDaten);
			fc[FirmaControl.Verkaufskonditionen] = new VerkaufskonditionenControl(fc.FirmenDaten);
			fc[FirmaControl.Vertreterprovisionen] = new VertreterprovisionenControl(fc.FirmenDaten);
			fc[FirmaControl.Rechnungsanschriften] = new RechnungsanschriftenControl(fc.FirmenDaten);
			fc[FirmaControl.ArtikelPreisAenderung] = new ArtikelPreisAenderung(fc.FirmenDaten);
			fc[FirmaControl.ArtikelEtiketten] = new Etikettendrucken(fc.FirmenDaten);
			fc[FirmaControl.Artikelliste] = new Artikelliste(fc.FirmenDaten);
			fc[FirmaControl.ArtikelVerkaufspreisliste] = new Verkaufspreisliste(fc.FirmenDaten);
			fc[FirmaControl.Konstantenliste] = new KonstanteDruckControl(fc.FirmenDaten);
			// Aktivitäten
			fc[FirmaControl.Aktivitäten] = new AktivitätenControl(fc.FirmenDaten);
			// Angebotsbearbeitung
			fc[FirmaControl.Angebotsbearbeitung] = new AuftragControl(fc.FirmenDaten, Kopfzeilenart.Angebot);
			// AuftragControl serves quotes, orders, material entry and purchase orders. Only the
			// Kopfzeilenart passed at construction tells the instances apart.
			fc[FirmaControl.AngebotSchnellerfassung] = new AngebotSchnellerfassungControl(fc.FirmenDaten);
			fc[FirmaControl.Angebotkopieren] = new KopfzeileKopierenControl(fc.FirmenDaten, Kopfzeilenart.Angebot);
			fc[FirmaControl.AngebotArchivieren] = new KopfzeileArchivierenControl(fc.FirmenDaten, Kopfzeilenart.Angebot);
			fc[FirmaControl.Auftragserstellung] = new AngebotAuftragserstellungControl(fc.FirmenDaten);
			fc[FirmaControl.Angebotslisten] = new AngebotsListenControl(fc.FirmenDaten);
			fc[FirmaControl.AngeboteStapeldruck] = new StapeldruckControl(fc.FirmenDaten);
			// WiederholungsdruckControl is built without a document type. MenuItem_Click supplies
			// the type through a WiederholungsdruckEventArg each time one of its three keys is
			// opened.
			fc[FirmaControl.AngeboteWiederholungsdruck] = new WiederholungsdruckControl(fc.FirmenDaten);
			// Auftragsbearbeitung
			fc[FirmaControl.Auftragsbearbeitung] = new AuftragControl(fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.RESchnellerfassung] = new RESchnellerfassungControl(fc.FirmenDaten);
			fc[FirmaControl.Auftragkopieren] = new KopfzeileKopierenControl(fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.AuftragArchivieren] = new KopfzeileArchivierenControl(fc.FirmenDaten, Kopfzeilenart.Auftrag);
			fc[FirmaControl.OffenePosten] = new OffenePostenControl(fc.FirmenDaten);
			fc[FirmaControl.Mahnungsdruck] = new MahnungDruckControl(fc.FirmenDaten);
			fc[FirmaControl.Fakturierungsfreigabe] = new FakturierungsfreigabeControl(fc.FirmenDaten);
			fc[FirmaControl.Tagesabschluss] = new DAL.Auftrag.Forms.TagesabschlussControl(fc.FirmenDaten);
			fc[FirmaControl.Fibu] = new FibuControl(fc.FirmenDaten);
			fc[FirmaControl.Auftragslisten] = new AuftragsListenControl(fc.FirmenDaten);
			fc[FirmaControl.AuftragsStapeldruck] = new StapeldruckControl(fc.FirmenDaten);
			fc[FirmaControl.AuftragWiederholungsdruck] = new WiederholungsdruckControl(fc.FirmenDaten);
			fc[FirmaControl.Rechnungsjournal] = new RechnungsjournalControl(fc.FirmenDaten);
			fc[FirmaControl.ZusammenfassendeRechnungDrucken] = new ZusammenfassendeRechnungDruckControl(fc.FirmenDaten);
			// Materialerfassungsbearbeitung
			fc[FirmaControl.MaterialerfassungBearbeiten] = new AuftragControl(fc.FirmenDaten, Kopfzeilenart.Materialerfassung);
			fc[FirmaControl.MaterialerfassungPreiseAktualisieren] = new MaterialPreiseAktualisierenControl(fc.FirmenDaten);
			fc[FirmaControl.MaterialerfassungAuftragserstellung] = new MaterialscheinAuftragserstellungControl(fc.FirmenDaten);
			fc[FirmaControl.MaterialscheineDrucken] = new MaterialListenControl(fc.FirmenDaten);
			// Bestellwesen
			fc[FirmaControl.Bestellinformationen] = new ArtikelinfoControl(fc.FirmenDaten);
			fc[FirmaControl.Bestellvorschlag] = new BestellvorschlagControl(fc.FirmenDaten);
			// A fourth AuftragControl instance, with Kopfzeilenart.Bestellung for purchase orders.
			fc[FirmaControl.Bestellbearbeitung] = new AuftragControl(fc.FirmenDaten, Kopfzeilenart.Bestellung);
			fc[FirmaControl.Bestelllisten] = new BestellListenControl(fc.FirmenDaten);
			fc[FirmaControl.BestellungWiederholungsdruck] = new WiederholungsdruckControl(fc.FirmenDaten);
			// Lagerbuchhaltung			
			fc[FirmaControl.Lagerbewegungen] = new LagerbewegungsControl(fc.FirmenDaten);
			fc[FirmaControl.Stücklängen] = new StücklängenControl(fc.FirmenDaten);
			fc[FirmaControl.Lagerbestandsliste] = new LagerbestandslisteControl(fc.FirmenDaten);
			fc[FirmaControl.Lagerbewegungsliste] = new Lagerbewegungsliste(fc.FirmenDaten);
			// Inventur
			fc[FirmaControl.InventurArtikelbestand] = new ArtikelbestandControl(fc.FirmenDaten);
			fc[FirmaControl.InventurErfassung] = new InventurControl(fc.FirmenDaten);
			fc[FirmaControl.InventurNegativBestandNull] = new NegativBestandNullControl(fc.FirmenDaten);
			fc[FirmaControl.InventurAbwertung] = new InventurAbwertungControl(fc.FirmenDaten);
			fc[FirmaControl.InventurLöschen] = new InventurLöschenControl(fc.FirmenDaten);
			fc[FirmaControl.InventurArtikelbestandliste] = new ArtikelbestandlisteControl(fc.FirmenDaten);
			fc[FirmaControl.InventurInventurliste] = new InventurlisteControl(fc.FirmenDaten);
			// Statistik
			fc[FirmaControl.Artikelstatistik] = new Artikelstatistik(fc.FirmenDaten);
			fc[FirmaControl.Kundenstatistik] = new Kundenstatistik(fc.FirmenDaten);
			fc[FirmaControl.Provisionsabrechnung] = new ProvisionsabrechnungControl(fc.FirmenDaten);
			fc[FirmaControl.Statistik_Export] = new CSVExportControl(fc.FirmenDaten);
			// Diverses
			fc[FirmaControl.Diverses_DatenbankSicherung] = new SicherungControl(fc.FirmenDaten.Database, fc.FirmenDaten.MasterDaten);
			fc[FirmaControl.Diverses_CheckDatabase] = new CheckDatabaseControl(fc.FirmenDaten);
			fc[FirmaControl.Diverses_DatabaseTools] = new DatabaseTools(fc.FirmenDaten);
			fc[FirmaControl.Diverses_ImportStammdaten] = new ImportControl(fc.FirmenDaten);
			// The importer, the barcode reader and the beverage statistics export are created for
			// every company. UpdateMenuBarView decides whether their menu entries are visible.
			fc[FirmaControl.Diverses_ValdarelExcelVerarbeitung] = new ValdarelExcelVerarbeitung(fc.FirmenDaten);
			fc[FirmaControl.Diverses_BarcodeCS1504Einlesen] = new BarcodeCS1504Einlesen(fc.FirmenDaten);
			fc[FirmaControl.Diverses_CocaColaStatistik] = new CocaColaStatistik(fc.FirmenDaten);
			fc[FirmaControl.Diverses_ExportStammdaten] = new ExportControl(fc.FirmenDaten);
			fc[FirmaControl.Diverses_ExportSerienbriefdatei] = new ExportSerienbriefControl(fc.FirmenDaten);
			fc[FirmaControl.Diverses_ExportAdressendatei] = new ExportAdressendateiControl(fc.FirmenDaten);
			fc[FirmaControl.Diverses_ExportScannerArtikeldatei] = new ExportScannerArtikelstammControl(fc.FirmenDaten);
			// Übersicht
			fc[FirmaControl.ÜbersichtRechnungsjournal] = new RechnungsjournalÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtKundenkonten] = new KundenkontenÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtOffenePosten] = new OffenePostenÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtProvisionen] = new ProvisionenÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtLagerbewegungen] = new LagerbewegungenÜbersichtControl(fc.FirmenDaten);
			fc[FirmaControl.ÜbersichtInventur] = new InventurÜbersichtControl(fc.FirmenDaten);
			
			// Ausgangscontrol einstellen
			fc.CurrentActiveControlKey = FirmaControl.Kontakte;
			
			// Startmethode ausführen
			foreach (ControlBase c in fc.AllControls)
      			SetupControl(c);
			
			// Ereignishandler für Aktivitäten einrichten
			AktivitätenControl actCtrl = (AktivitätenControl)fc[FirmaControl.Aktivitäten];
			// These casts rely on the types assigned to the Aktivitäten and Kontakte keys above.
			// The wiring has to follow SetupControl and the creation of both controls.
			KontakteControl kontCtrl = (KontakteControl)fc[FirmaControl.Kontakte];
			// Links the two controls both ways. Selecting an activity in the activity manager
			// informs the contacts control, while the forward and backward events of the activity
			// list embedded in the contacts control step the activity manager.
			actCtrl.AktivitätSelected += new EventHandler(kontCtrl.AktivitätSelected);
			kontCtrl.AktivitätenControl.ForwardActivity += new EventHandler(actCtrl.ExternForwardActivity_Click);
			kontCtrl.AktivitätenControl.BackwardActivity += new EventHandler(actCtrl.ExternBackwardActivity_Click);
			
			// Registration happens last, so only fully built sets are reachable. ChangeFirma and
			// the band names match on FirmenDaten.Bezeichnung, which must agree with this key for
			// a switch to succeed.
			FirmenControls[f.Bezeichnung] = fc;
		}

		/// <summary>
		/// Adds one band per registered company after the base bands. Every band is built from the
		/// same outlook XML but filtered by that company's role, so companies can show different
		/// trees.
		/// </summary>
		protected override void InitializeOutlookbar()
		{
			base.InitializeOutlookbar();
			EventHandler ClickHandler = new EventHandler(base.MenuItem_Click);
			
			foreach (FirmaControls fc in FirmenControls.Values)
			{
				// A new TreeView per company, since one control cannot be the child of several
				// bands. It fills the band without a border.
				TreeView TreeView = new System.Windows.Forms.TreeView();
				TreeView.ImageIndex = -1;
				TreeView.SelectedImageIndex = -1;
				TreeView.Size = new System.Drawing.Size(292, 266);
				TreeView.TabIndex = 0;
				TreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
				TreeView.Dock = System.Windows.Forms.DockStyle.Fill;
				TreeView.Name = "TreeView";

				// The fixed root node is handed to MenuReader as the parent. The nodes it returns
				// are what the tree actually receives.
				TreeNode Base = new System.Windows.Forms.TreeNode("GALLELIN");
				
				// The role decides which XML entries become tree nodes. The same value is given to
				// the band below.
				string security = GetSecurity(fc);
				TreeNode[] TreeNodes = MenuReader.CreateTreeViewItems(Base, OutlookBarXML.DocumentElement, security);
				TreeView.Nodes.AddRange(TreeNodes);

				// Selecting and clicking tree nodes is handled by the base frame, which turns them
				// into navigation.
				TreeView.AfterSelect += new TreeViewEventHandler(base.TreeViewTreeViewAfterSelectHandler);
				TreeView.Click += new EventHandler(base.TreeViewClickHandler);
				TreeView.ImageIndex = 0;
				TreeView.SelectedImageIndex = 0;
				// Image indices are set to 0 only after the nodes are added, and the tree is
				// collapsed so each band opens showing the top level only.
				TreeView.CollapseAll();

				// The band is named after the company. ChangeFirma finds bands by comparing Name
				// with the company name, and OutlookbarChanged passes the band name back as that
				// name.
				OutlookBarBand Band = new OutlookBarBand(fc.FirmenDaten.Bezeichnung, security, TreeView);
				OutlookBar.Bands.Add(Band);
			}
		}

		/// <summary>
		/// Maps menu IDs to keys of the current company's controls and hands them to SwitchTo with
		/// the original event arguments. A few IDs act directly instead, and unknown IDs fall
		/// through to the base handler.
		/// </summary>
		protected override void MenuItem_Click(string ID, EventArgs e)
		{
			switch (ID)
			{
				// Opening the window shows the contacts control of the current company.
				case "MainWindow.Load":
					SwitchTo(_AktuelleControls, FirmaControl.Kontakte, e);
					break;
				case "Datei.Drucken":
					// The Printable check guards the cast. A control reporting Printable must
					// derive from ControlPrint, or the cast throws.
					if (_AktuelleControls.CurrentActiveControl.Printable)
					    ((ControlPrint) _AktuelleControls.CurrentActiveControl).Print(this, null);
					break;
				case "Datei.Seitenansicht":
					if (_AktuelleControls.CurrentActiveControl.Printable)
						((ControlPrint) _AktuelleControls.CurrentActiveControl).PrintPreview(this, null);
					break;
				case "Datei.Druckereinstellungen":
					// The printer dialog is keyed by the company name only, while the local
					// settings dialog receives the full FirmenDaten.
					new PrinterSelectDialog(((FirmaControls)_AktuelleControls).FirmenDaten.Bezeichnung).ShowDialog();
					break;
				case "Datei.LokaleEinstellungen":
					new LocalSettingsDialog(((FirmaControls)_AktuelleControls).FirmenDaten).ShowDialog();
					break;
				// Toggles the menu check mark. When it is checked, Benutzerfilter becomes
				// KontakteItemView.AlleAdressen. When it is unchecked, the filter narrows to the
				// current user, fd.Benutzer. Only the current company's FirmenDaten changes.
				case "Ansicht.Aktivitäten":
					MenuItem AktivitätenMenuItem = (MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem(ID);
					AktivitätenMenuItem.Checked = !AktivitätenMenuItem.Checked;
					FirmenDaten fd = ((FirmaControls)_AktuelleControls).FirmenDaten;
					fd.Benutzerfilter = AktivitätenMenuItem.Checked ? KontakteItemView.AlleAdressen : fd.Benutzer;
					break;
				// Toggles the check mark and shows or hides the whole outlook bar to match it.
				case "Ansicht.Navigationsleiste":
					MenuItem NavigationsleisteMenuItem = (MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem(ID);
					NavigationsleisteMenuItem.Checked = !NavigationsleisteMenuItem.Checked;
					OutlookBar.Visible = NavigationsleisteMenuItem.Checked;
					break;

				// Stammdatenmenü
				// Konfiguration
				case "Stammdaten.Konfiguration.Berechtigungen":
					SwitchTo(_AktuelleControls, FirmaControl.Berechtigungen, e);
					break;
				case "Stammdaten.Konfiguration.Konstanten":
					SwitchTo(_AktuelleControls, FirmaControl.Konstanten, e);
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.Auftragsbearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.AuftragsbearbeitungEinstellungen, e);				
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.Belegnummern":
					SwitchTo(_AktuelleControls, FirmaControl.BelegnummernEinstellungen, e);
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.Belegdruck":
					SwitchTo(_AktuelleControls, FirmaControl.BelegdruckEinstellungen, e);
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.Formulartexte":
					SwitchTo(_AktuelleControls, FirmaControl.FormulartexteEinstellungen, e);
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.FremdSprachenFormulartexte":
					SwitchTo(_AktuelleControls, FirmaControl.FremdsprachenFormulartexteEinstellungen, e);
					break;
				case "Stammdaten.Konfiguration.Programmeinstellungen.Tagesabschluss":
					SwitchTo(_AktuelleControls, FirmaControl.TagesabschlussEinstellungen, e);
					break;
				// Stammdaten
				case "Stammdaten.Adressen":
					SwitchTo(_AktuelleControls, FirmaControl.Kontakte, e);
					break;
				case "Stammdaten.Artikel":
					SwitchTo(_AktuelleControls, FirmaControl.Artikel, e);
					break;
				case "Stammdaten.Textbausteine":
					SwitchTo(_AktuelleControls, FirmaControl.Textbausteine, e);
					break;
				case "Stammdaten.Einkaufskonditionen":
					SwitchTo(_AktuelleControls, FirmaControl.Einkaufskonditionen, e);
					break;
				case "Stammdaten.Verkaufskonditionen":
					SwitchTo(_AktuelleControls, FirmaControl.Verkaufskonditionen, e);
					break;
				case "Stammdaten.Vertreterprovisionen":
					SwitchTo(_AktuelleControls, FirmaControl.Vertreterprovisionen, e);
					break;
				case "Stammdaten.Rechnungsanschriften":
					SwitchTo(_AktuelleControls, FirmaControl.Rechnungsanschriften, e);
					break;
				case "Stammdaten.ArtikelPreisAenderung":
					SwitchTo(_AktuelleControls, FirmaControl.ArtikelPreisAenderung, e);
					break;
				case "Stammdaten.Drucken.ArtikelEtiketten":
					SwitchTo(_AktuelleControls, FirmaControl.ArtikelEtiketten, e);
					break;
				case "Stammdaten.Drucken.Artikelliste":
					SwitchTo(_AktuelleControls, FirmaControl.Artikelliste, e);
					break;
				case "Stammdaten.Drucken.Artikelverkaufspreisliste":
					SwitchTo(_AktuelleControls, FirmaControl.ArtikelVerkaufspreisliste, e);
					break;
				case "Stammdaten.Drucken.Konstantenliste":
					SwitchTo(_AktuelleControls, FirmaControl.Konstantenliste, e);
					break;
				// Aktivitäten
				case "Aktivitätenverwaltung":
					SwitchTo(_AktuelleControls, FirmaControl.Aktivitäten, e);
					break;
				// Angebote
				case "Angebote":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotsbearbeitung, e);
					break;
				case "Angebote.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotsbearbeitung, e);
					break;
				case "Angebote.Schnellerfassung.Angebote":
					SwitchTo(_AktuelleControls, FirmaControl.AngebotSchnellerfassung, e);
					break;
				case "Angebote.Kopieren":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotkopieren, e);
					break;
				case "Angebote.Archivverwaltung":
					SwitchTo(_AktuelleControls, FirmaControl.AngebotArchivieren, e);
					break;
				case "Angebote.Auftragserstellung":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragserstellung, e);
					break;
				case "Angebote.Angebotslisten":
					SwitchTo(_AktuelleControls, FirmaControl.Angebotslisten, e);
					break;
				case "Angebote.AngeboteStapeldruck":
					SwitchTo(_AktuelleControls, FirmaControl.AngeboteStapeldruck, e);
					break;
				case "Angebote.AngeboteWiederholungsdruck":
					// The incoming e is replaced by a WiederholungsdruckEventArg carrying
					// Belegart.Angebot. This is how the shared reprint control learns which
					// document type to list.
					SwitchTo(_AktuelleControls, FirmaControl.AngeboteWiederholungsdruck, new WiederholungsdruckEventArg(DAL.Konfiguration.Belegart.Angebot));
					break;
				// Aufträge
				case "Aufträge":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragsbearbeitung, e);
					break;
				case "Aufträge.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragsbearbeitung, e);
					break;
				case "Aufträge.Schnellerfassung.Rechnung":
					SwitchTo(_AktuelleControls, FirmaControl.RESchnellerfassung, e);
					break;
				case "Aufträge.Kopieren":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragkopieren, e);
					break;
				case "Aufträge.Archivverwaltung":
					SwitchTo(_AktuelleControls, FirmaControl.AuftragArchivieren, e);
					break;
				case "Aufträge.OffenePosten":
					SwitchTo(_AktuelleControls, FirmaControl.OffenePosten, e);
					break;
				case "Aufträge.Mahnungsdruck":
					SwitchTo(_AktuelleControls, FirmaControl.Mahnungsdruck, e);
					break;
				case "Aufträge.Fakturierungsfreigabe":
					SwitchTo(_AktuelleControls, FirmaControl.Fakturierungsfreigabe, e);
					break;
				case "Aufträge.Tagesabschluss":
					SwitchTo(_AktuelleControls, FirmaControl.Tagesabschluss, e);
					break;
				case "Aufträge.Fibu":
					SwitchTo(_AktuelleControls, FirmaControl.Fibu, e);
					break;
				case "Aufträge.Auftragslisten":
					SwitchTo(_AktuelleControls, FirmaControl.Auftragslisten, e);
					break;
				case "Aufträge.AuftragsStapeldruck":
					SwitchTo(_AktuelleControls, FirmaControl.AuftragsStapeldruck, e);
					break;
				case "Aufträge.AuftragWiederholungsdruck":
					// The same reprint pattern, with Belegart.Auftrag.
					SwitchTo(_AktuelleControls, FirmaControl.AuftragWiederholungsdruck, new WiederholungsdruckEventArg(DAL.Konfiguration.Belegart.Auftrag));
					break;
				case "Aufträge.Rechnungsjournal":
					SwitchTo(_AktuelleControls, FirmaControl.Rechnungsjournal, e);
					break;
				case "Aufträge.ZusammenfassendeRechnungdruck":
					SwitchTo(_AktuelleControls, FirmaControl.ZusammenfassendeRechnungDrucken, e);
					break;
				// Materialerfassungsbearbeitung
				case "Materialerfassung.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.MaterialerfassungBearbeiten, e);
					break;
				case "Materialerfassung.PreiseAktualisieren":
					SwitchTo(_AktuelleControls, FirmaControl.MaterialerfassungPreiseAktualisieren, e);
					break;
				case "Materialerfassung.Auftragserstellung":
					SwitchTo(_AktuelleControls, FirmaControl.MaterialerfassungAuftragserstellung, e);
					break;				
				case "Materialerfassung.Drucken.Materialscheine":
					SwitchTo(_AktuelleControls, FirmaControl.MaterialscheineDrucken, e);
					break;
				// Bestellwesen
				case "Bestellwesen.ArtikelBestellInformationen":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellinformationen, e);
					break;
				case "Bestellwesen.Bestellvorschlag":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellvorschlag, e);
					break;
				case "Bestellwesen.Bearbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Bestellbearbeitung, e);
					break;
				case "Bestellwesen.Drucken.OffeneBestellungen":
					SwitchTo(_AktuelleControls, FirmaControl.Bestelllisten, e);
					break;
				case "Bestellwesen.BestellungWiederholungsdruck":
					// The same reprint pattern, with Belegart.Bestellung.
					SwitchTo(_AktuelleControls, FirmaControl.BestellungWiederholungsdruck, new WiederholungsdruckEventArg(DAL.Konfiguration.Belegart.Bestellung));
					break;
				// Lagerbuchhaltung
				case "Lagerbuchhaltung.Erfassen":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerbewegungen, e);
					break;
				case "Lagerbuchhaltung.Bearbeitung.Stücklängen":
					SwitchTo(_AktuelleControls, FirmaControl.Stücklängen, e);
					break;
				case "Lagerbuchhaltung.Lagerbestandsliste":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerbestandsliste, e);
					break;
				case "Lagerbuchhaltung.Lagerbewegungsliste":
					SwitchTo(_AktuelleControls, FirmaControl.Lagerbewegungsliste, e);
					break;
				// Inventur
				case "Inventur.AbspeichernArtikelbestand":
					SwitchTo(_AktuelleControls, FirmaControl.InventurArtikelbestand, e);
					break;
				case "Inventur.Inventurmengenerfassung":
					SwitchTo(_AktuelleControls, FirmaControl.InventurErfassung, e);
					break;
				case "Inventur.MinusBestandNull":
					SwitchTo(_AktuelleControls, FirmaControl.InventurNegativBestandNull, e);
					break;
				case "Inventur.Inventurabwertung":
					SwitchTo(_AktuelleControls, FirmaControl.InventurAbwertung, e);
					break;
				case "Inventur.Löschen":
					SwitchTo(_AktuelleControls, FirmaControl.InventurLöschen, e);
					break;
				case "Inventur.Drucken.Artikelbestand":
					SwitchTo(_AktuelleControls, FirmaControl.InventurArtikelbestandliste, e);
					break;
				case "Inventur.Drucken.Inventurliste":
					SwitchTo(_AktuelleControls, FirmaControl.InventurInventurliste, e);
					break;
				// Statistik
				case "Statistik.ArtikelStatistik":
					SwitchTo(_AktuelleControls, FirmaControl.Artikelstatistik, e);
					break;
				case "Statistik.KundenStatistik":
					SwitchTo(_AktuelleControls, FirmaControl.Kundenstatistik, e);
					break;
				case "Statistik.Provisionsabrechnung":
					SwitchTo(_AktuelleControls, FirmaControl.Provisionsabrechnung, e);
					break;
				case "Statistik.Statistikdaten.exportieren":
					SwitchTo(_AktuelleControls, FirmaControl.Statistik_Export, e);
					break;
				// Diverses
				case "Diverses.DatenbankSicherung":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_DatenbankSicherung, e);
					break;
				case "Diverses.CheckDatabase":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_CheckDatabase, e);
					break;
				case "Diverses.DatabaseTools":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_DatabaseTools, e);
					break;
				case "Diverses.DatenImport.Stammdaten":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ImportStammdaten, e);
					break;
				case "Diverses.DatenImport.ValdarelExcelVerarbeitung":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ValdarelExcelVerarbeitung, e);
					break;
				case "Diverses.DatenImport.BarcodeCS1504Einlesen":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_BarcodeCS1504Einlesen, e);
					break;
				case "Diverses.DatenExport.Stammdaten":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ExportStammdaten, e);
					break;				
				case "Diverses.DatenExport.Serienbriefdatei":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ExportSerienbriefdatei, e);
					break;				
				case "Diverses.DatenExport.Adressendatei":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ExportAdressendatei, e);
					break;				
				case "Diverses.DatenExport.ScannerArtikeldatei":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_ExportScannerArtikeldatei, e);
					break;				
				case "Diverses.DatenExport.CocaColaStatistik":
					SwitchTo(_AktuelleControls, FirmaControl.Diverses_CocaColaStatistik, e);
					break;
				// Übersicht
				case "Übersicht.Rechnungsjournal":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtRechnungsjournal, e);
					break;
				case "Übersicht.Kundenkonten":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtKundenkonten, e);
					break;
				case "Übersicht.OffenePosten":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtOffenePosten, e);
					break;
				case "Übersicht.Provisionen":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtProvisionen, e);
					break;
				case "Übersicht.Lagerbewegungen":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtLagerbewegungen, e);
					break;
				case "Übersicht.Inventur":
					SwitchTo(_AktuelleControls, FirmaControl.ÜbersichtInventur, e);
					break;
				// IDs not handled above, including those of the base menus, go to the frame's own
				// handler.
				default:
					base.MenuItem_Click(ID, e);
					break;
			}
		}

		/// <summary>
		/// Selecting an outlook band switches the active company whose name matches the band name.
		/// </summary>
		protected override void OutlookbarChanged(string BandName)
		{
			ChangeFirma(BandName);
		}

		/// <summary>
		/// Handles a company chosen in a ComboBox, whose selected item's string form is taken as
		/// the company name. Any other sender is ignored.
		/// </summary>
		private void ChangeFirma(object sender, EventArgs e)
		{
			ComboBox cb = sender as ComboBox;
			if (cb == null)
				return;
			ChangeFirma(cb.SelectedItem.ToString());
		}

		/// <summary>
		/// Activates the registered company whose FirmenDaten.Bezeichnung equals the given name. A
		/// name with no match changes nothing. The order below matters, because _AktuelleControls
		/// is read by GetSecurity and SwitchTo right after it is assigned.
		/// </summary>
		public void ChangeFirma(string Bezeichnung)
		{
			foreach (FirmaControls fc in FirmenControls.Values)
			{
				if (fc.FirmenDaten.Bezeichnung != Bezeichnung)
					continue;
				
				// Static report settings take the company name and license state, so all reports
				// printed afterwards carry this company's data.
				MLReport.Firmenbezeichnung = fc.FirmenDaten.Bezeichnung;
				MLReport.Lizenznehmer = fc.FirmenDaten.Lizenz.Lizenznehmer;
                MLReport.Lizenziert = fc.FirmenDaten.Lizenz.Lizenziert;
                
                // Sets the shared lower date bound for reading data to this company's configured
                // value.
                DatenEinlesenBegrenzung.Datum.Ab = fc.FirmenDaten.DatenEinlesenAbAnzeigen;

				_AktuelleControls = fc;
				
                Lizenz l = fc.FirmenDaten.Lizenz;
				// The license notice appears on every activation of a company with a non-empty
				// license text, not only the first.
				if (l.LizenzText != "")
				{
					string s = l.Firmenbezeichnung + "\n" + l.LizenzText;
					MessageBox.Show(s, "Lizenzinformation", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				((VSNetToolBar)MainMenuToolBar).ApplySecurity(GetSecurity(_AktuelleControls));
				// Restores the control this company had open last. On a first activation this is
				// Kontakte, set in InitializeApplicationControls.
				SwitchTo(_AktuelleControls, _AktuelleControls.CurrentActiveControlKey, null);
				
				// When the switch came from the outlook bar, the current band already carries this
				// name, so the method returns without touching the bands.
				if (OutlookBar.Bands[OutlookBar.GetCurrentBand()].Name == Bezeichnung)
					return;
				
				// Otherwise selects the first band with this name. If none matches, the band
				// selection stays as it is.
				for (int i = 0; i < OutlookBar.Bands.Count; i++)
				{
					if (OutlookBar.Bands[i].Name == Bezeichnung)
					{
						OutlookBar.SetCurrentBand(i);
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Brings the menu in line with a newly active control. The print entries follow Printable,
		/// and some special entries depend on the current company's role and project switches.
		/// </summary>
		protected override void UpdateMenuBarView(ControlBase CurrentActiveControl)
		{
			((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Datei.Drucken")).Enabled = CurrentActiveControl.Printable;
			((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Datei.Seitenansicht")).Enabled = CurrentActiveControl.Printable;
			
			FirmenDaten fd = ((FirmaControls)_AktuelleControls).FirmenDaten;
			
			// Role "D" shows every special import, export and overview entry. All other roles get
			// only the four special entries below, each decided by a project switch.
			if (fd.Benutzerrolle == "D")
			{
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.ValdarelExcelVerarbeitung")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.BarcodeCS1504Einlesen")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.ScannerArtikeldatei")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.CocaColaStatistik")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.Rechnungsjournal")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.Kundenkonten")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.OffenePosten")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.Provisionen")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.Lagerbewegungen")).Visible = true;
				((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Übersicht.Inventur")).Visible = true;
			}
			else
			{
				// Project switches are plain strings searched with a case-sensitive IndexOf. For
				// example, a value of "CS1504;VALDAREL" shows both the barcode import and the
				// importer entry below.
				if (fd.Projektschalter(ProjektschalterID.MenuesFunktionenAktivieren).IndexOf("CS1504") != -1)
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.BarcodeCS1504Einlesen")).Visible = true;
				else
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.BarcodeCS1504Einlesen")).Visible = false;
				// This export depends on the Branche switch containing "GETRÄNKE", not on the
				// MenuesFunktionenAktivieren switch.
				if (fd.Projektschalter(ProjektschalterID.Branche).IndexOf("GETRÄNKE") != -1)
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.CocaColaStatistik")).Visible = true;
				else
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.CocaColaStatistik")).Visible = false;
                if (fd.Projektschalter(ProjektschalterID.MenuesFunktionenAktivieren).IndexOf("VALDAREL") != -1)
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.ValdarelExcelVerarbeitung")).Visible = true;
				else
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenImport.ValdarelExcelVerarbeitung")).Visible = false;
				// The scanner article export also depends on Branche, which must contain
				// "SCANNER".
				if (fd.Projektschalter(ProjektschalterID.Branche).IndexOf("SCANNER") != -1)
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.ScannerArtikeldatei")).Visible = true;
				else
				    ((MenuItem)((VSNetToolBar)MainMenuToolBar).FindItem("Diverses.DatenExport.ScannerArtikeldatei")).Visible = false;
			}
		}

		/// <summary>
		/// Walks from the sender up through its parents to the first control that has a
		/// ContextMenu. That menu, or null if none is found, is given to the current band's child
		/// tree before the base handler runs.
		/// </summary>
		protected override void UpdateStatusToolBar(object sender, EventArgs e)
		{
			Control x = sender as Control;
			ContextMenu cm = null;
			// Stops at the nearest context menu, so an inner control's menu wins over one set on
			// an outer container.
			while(cm == null && x != null)
			{
				cm = x.ContextMenu;
				x = x.Parent;
			}
			// A null cm clears any context menu left on the tree by an earlier call.
			OutlookBar.Bands[OutlookBar.CurrentBand].ChildControl.ContextMenu = cm;
			base.UpdateStatusToolBar(sender, e);
		}

		#endregion
	}
}
