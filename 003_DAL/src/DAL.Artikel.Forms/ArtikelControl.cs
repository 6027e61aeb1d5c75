/*
 * Provides the WinForms screen for browsing, creating, copying, saving and deleting one article
 * record, which is held in _AktuellerArtikel. A header panel holds the number, matchcode and code
 * search boxes and the description, and all three search boxes route their selection to
 * ChangeArtikel. Nine detail controls are each built with this control as owner, are all docked
 * Fill in the same area, and only the one picked by SwitchTo is brought to front and bound. Each
 * record-changing action follows the same order: end or cancel pending edits, clear bindings,
 * change the record, SetupDataBindings, UpdateView, then SwitchTo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teslab.TabControl;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Statistik.Reports;


namespace DAL.Artikel.Forms
{
    /// <summary>
    /// Every method that reads firm settings casts _FirmenDaten to FirmenStammdaten, so this
    /// control only works when the base was given a FirmenStammdaten instance.
    /// </summary>
    public class ArtikelControl : ControlBaseFirmenDaten
    {
        private TabCtl TabCtlArtikeldaten;

        /// <summary>
        /// Only the constructor and OnCreateControl assign a new instance here; navigation, New,
        /// Copy and Delete all call methods on this same object, and the code casts it to
        /// ArtikelItem to read the current record's fields.
        /// </summary>
        public Artikel _AktuellerArtikel = null;

        // Grundsätzliches
        private TextBoxArtikel TextBoxArtikelnummer;
        private Label LabelMachCode;
        private TextBoxArtikel TextBoxMatchCode;
        private Label LabelArtikelnummer;
        private TextBox TxtBezeichnung;
        private Label LblBezeichnung;
        private Panel PanelHeader;
        /// <summary>
        /// Stays null until the first SwitchTo, which is why UpdateView and the edit-forwarding
        /// overrides check it before calling.
        /// </summary>
        private ControlBase CurrentMaskeControl = null;


        private ArtikeldatenControl ArtikeldatenControl;
        private ArtikelzusatzdatenControl ArtikelzusatzdatenControl;
        private ArtikelDiverseKennzeichenControl ArtikelDiverseKennzeichenControl;
        private ArtikelBemerkungenControl ArtikelBemerkungenControl;
        private ArtikelPreislisteControl ArtikelPreislisteControl;
        private ArtikelEinkaufspreisControl ArtikelEinkaufspreisControl;
        private ArtikelstaffelpreiseControl ArtikelstaffelpreiseControl;
        private ArtikelFremdSpracheControl ArtikelFremdSpracheControl;
        private ArtikelindividuellezusatzdatenControl ArtikelIndividuelleZusatzdatenControl;
        private Label LabelArtikelcode;
        private TextBoxArtikelCode TextBoxArtikelCode;

        /// <summary>
        /// SwitchTo sets ActiveTab to (int)CurrentMaske, so the enum's numeric values must follow
        /// the tab order used in TabCtlArtikeldaten_TabChange (Artikeldaten 0 through Bemerkungen
        /// 8).
        /// </summary>
        private ArtikelControlControlMaske CurrentMaske = ArtikelControlControlMaske.Artikeldaten;
        /// <summary>
        /// Holds the number last shown by UpdateView, and "0" means there is no earlier number to
        /// restore; SaveArtikel_Click compares the typed number against it and writes it back when
        /// a save is refused.
        /// </summary>
        public string AlteArtikelnummer = "0";

        /// <summary>
        /// Builds only the layout, with no menu items and no tabs; UpdateView and SwitchTo index
        /// Tabs[1] to Tabs[8] and need the nine tabs that only the other constructor adds.
        /// </summary>
        public ArtikelControl() : base((FirmenDaten)null)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu items carry the keyboard shortcuts F2, Alt+F2, F3, F4, F6 and F7 for the
        /// handlers below.
        /// </summary>
        public ArtikelControl(FirmenDaten fd) : base(fd)
        {
            AddMenuItem(new MenuItem("Neuer Artikel", 
                        new System.EventHandler(NewArtikel_Click), Shortcut.F2));
            AddMenuItem(new MenuItem("Artikel kopieren",
                        new System.EventHandler(CopyArtikel_Click), Shortcut.AltF2));
            AddMenuItem(new MenuItem("Rückwärts", 
                        new System.EventHandler(BackwardArtikel_Click), Shortcut.F3));
            AddMenuItem(new MenuItem("Vorwärts", 
                        new System.EventHandler(ForwardArtikel_Click), Shortcut.F4));
            AddMenuItem(new MenuItem("Speichern", 
                        new System.EventHandler(SaveArtikel_Click), Shortcut.F6));
            AddMenuItem(new MenuItem("Löschen", 
                        new System.EventHandler(DeleteArtikel_Click), Shortcut.F7));

            InitializeComponent();

            // The tabs are added in this order, which fixes the indices used by UpdateView,
            // TabCtlArtikeldaten_TabChange and the ActiveTab assignment in SwitchTo.
            TabCtlArtikeldaten.Tabs.Add(new Tab("Artikeldaten"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Zusatzdaten"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Preisliste"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Staffelpreise"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Einkaufspreise"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Diverse Kennzeichen"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Fremdsprachen"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Individuelle Zusatzdaten"));
            TabCtlArtikeldaten.Tabs.Add(new Tab("Bemerkungen"));
            TabCtlArtikeldaten.ActiveTab = 0;

            // Gives the field a usable object as soon as the control is constructed;
            // OnCreateControl replaces it and loads the first record.
            _AktuellerArtikel = new Artikel((FirmenStammdaten)_FirmenDaten);
        }

        /// <summary>
        /// The record is loaded here rather than in the constructor, and the base state item is
        /// pointed at the same object. The method then binds, updates the view and opens the
        /// Artikeldaten mask.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl ();

            PanelHeader.ContextMenu = ContextMenu;

            _AktuellerArtikel = new Artikel((FirmenStammdaten)_FirmenDaten);
            // Asks for the record that follows an empty key.
            _AktuellerArtikel.Refresh("", FetchDirection.Next);
            _AktuellesDALStateItem = _AktuellerArtikel;

            SetupDataBindings();
            UpdateView();
            SwitchTo(ArtikelControlControlMaske.Artikeldaten);
        }

        /// <summary>
        /// Keeps the tab strip as wide as the control before the base handles the resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            TabCtlArtikeldaten.Width = Width;
            base.OnSizeChanged (e);
        }

        /// <summary>
        /// One view list is fetched and shared by the three header search boxes, and then each
        /// detail control fills its own lists.
        /// </summary>
        public override void InitViewLists()
        {
            ArtikelViewList busArtViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

            TextBoxArtikelnummer.ArtikelViewList = busArtViewList;
            TextBoxMatchCode.ArtikelViewList = busArtViewList;
			
			TextBoxArtikelCode.ArtikelViewList = busArtViewList;
            TextBoxArtikelCode.FirmenDaten = _FirmenDaten;
            // The code box gets the firm data and has ArtikelSuchen switched off.
            TextBoxArtikelCode.ArtikelSuchen = false;


            ArtikeldatenControl.InitViewLists();
            ArtikelzusatzdatenControl.InitViewLists();
            ArtikelDiverseKennzeichenControl.InitViewLists();
            ArtikelBemerkungenControl.InitViewLists();
            ArtikelPreislisteControl.InitViewLists();
            ArtikelEinkaufspreisControl.InitViewLists();
            ArtikelstaffelpreiseControl.InitViewLists();
            ArtikelFremdSpracheControl.InitViewLists();
            this.ArtikelIndividuelleZusatzdatenControl.InitViewLists();
        }

        /// <summary>
        /// Sets up the layout. PanelHeader is docked Top at 152 pixels high and holds the tab strip
        /// at y 120. The number box allows 9 characters and is right-aligned, and the matchcode box
        /// forces upper case with a 45-character limit. All three search boxes raise ArtikelChanged
        /// into ChangeArtikel.
        /// </summary>
        private void InitializeComponent()
        {
            this.TabCtlArtikeldaten = new Teslab.TabControl.TabCtl();			
			this.TextBoxArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelMachCode = new System.Windows.Forms.Label();
			this.TextBoxMatchCode = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelArtikelnummer = new System.Windows.Forms.Label();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.LblBezeichnung = new System.Windows.Forms.Label();
			this.PanelHeader = new System.Windows.Forms.Panel();
			this.TextBoxArtikelCode = new DAL.Artikel.Forms.TextBoxArtikelCode();
			this.LabelArtikelcode = new System.Windows.Forms.Label();
			this.ArtikeldatenControl = new DAL.Artikel.Forms.ArtikeldatenControl(this);
			this.ArtikelzusatzdatenControl = new DAL.Artikel.Forms.ArtikelzusatzdatenControl(this);
			this.ArtikelDiverseKennzeichenControl = new DAL.Artikel.Forms.ArtikelDiverseKennzeichenControl(this);
			this.ArtikelBemerkungenControl = new DAL.Artikel.Forms.ArtikelBemerkungenControl(this);
			this.ArtikelPreislisteControl = new DAL.Artikel.Forms.ArtikelPreislisteControl(this);
			this.ArtikelEinkaufspreisControl = new DAL.Artikel.Forms.ArtikelEinkaufspreisControl(this);
			this.ArtikelstaffelpreiseControl = new DAL.Artikel.Forms.ArtikelstaffelpreiseControl(this);
			this.ArtikelFremdSpracheControl = new DAL.Artikel.Forms.ArtikelFremdSpracheControl(this);
			this.ArtikelIndividuelleZusatzdatenControl = new DAL.Artikel.Forms.ArtikelindividuellezusatzdatenControl(this);
			this.PanelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabCtlArtikeldaten
            // 
            this.TabCtlArtikeldaten.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(243)), ((System.Byte)(233)));
            this.TabCtlArtikeldaten.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.TabCtlArtikeldaten.BottomMargin = 0;
            this.TabCtlArtikeldaten.Direction = Teslab.TabControl.TabDirection.Left;
            this.TabCtlArtikeldaten.HorLineColor = System.Drawing.SystemColors.Control;
            this.TabCtlArtikeldaten.HorLineWidth = 3;
            this.TabCtlArtikeldaten.HotTabCursor = System.Windows.Forms.Cursors.Hand;
            this.TabCtlArtikeldaten.LastVisibleTab = 0;
            this.TabCtlArtikeldaten.Location = new System.Drawing.Point(0, 120);
            this.TabCtlArtikeldaten.Name = "TabCtlArtikeldaten";
            this.TabCtlArtikeldaten.SBActiveBorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.TabCtlArtikeldaten.SBBackColor = System.Drawing.SystemColors.Control;
            this.TabCtlArtikeldaten.SBDisableBackColor = System.Drawing.SystemColors.Control;
            this.TabCtlArtikeldaten.SBDisableForeColor = System.Drawing.Color.DarkGray;
            this.TabCtlArtikeldaten.SBForeColor = System.Drawing.Color.Black;
            this.TabCtlArtikeldaten.SBHotBackColor = System.Drawing.SystemColors.Control;
            this.TabCtlArtikeldaten.SBHotBorderStyle = System.Windows.Forms.Border3DStyle.Flat;
            this.TabCtlArtikeldaten.SBHotForeColor = System.Drawing.Color.Blue;
            this.TabCtlArtikeldaten.SBPosition = Teslab.TabControl.SBPos.Left;
            this.TabCtlArtikeldaten.SBVisible = Teslab.TabControl.SB.Always;
            this.TabCtlArtikeldaten.SBWidth = ((System.Int16)(16));
            this.TabCtlArtikeldaten.SeparatorColor = System.Drawing.Color.DarkGray;
            this.TabCtlArtikeldaten.Size = new System.Drawing.Size(300, 21);
            this.TabCtlArtikeldaten.TabIndex = 64;
            this.TabCtlArtikeldaten.Text = "TabCtlArtikeldaten";
            this.TabCtlArtikeldaten.TopMargin = 3;
            this.TabCtlArtikeldaten.TabChange += new Teslab.TabControl.TabChangeEventHandler(this.TabCtlArtikeldaten_TabChange);
            // 
            // TextBoxArtikelnummer
            // 
            this.TextBoxArtikelnummer.ArtikelItemView = null;
            this.TextBoxArtikelnummer.DefaultValue = null;
            this.TextBoxArtikelnummer.Location = new System.Drawing.Point(88, 8);
            this.TextBoxArtikelnummer.MaxLength = 9;
            this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
            this.TextBoxArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelnummerDB;
            this.TextBoxArtikelnummer.TabIndex = 56;
            this.TextBoxArtikelnummer.Text = "";
            this.TextBoxArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxArtikelnummer.ArtikelChanged += new System.EventHandler(this.ChangeArtikel);
            // 
            // LabelMachCode
            // 
            this.LabelMachCode.Location = new System.Drawing.Point(200, 8);
            this.LabelMachCode.Name = "LabelMachCode";
            this.LabelMachCode.Size = new System.Drawing.Size(64, 23);
            this.LabelMachCode.TabIndex = 61;
            this.LabelMachCode.Text = "Matchcode";
            // 
            // TextBoxMatchCode
            // 
            this.TextBoxMatchCode.ArtikelItemView = null;
            this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxMatchCode.DefaultValue = null;
            this.TextBoxMatchCode.Location = new System.Drawing.Point(264, 8);
            this.TextBoxMatchCode.MaxLength = 45;
            this.TextBoxMatchCode.Name = "TextBoxMatchCode";
            this.TextBoxMatchCode.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.MatchCode;
            this.TextBoxMatchCode.Size = new System.Drawing.Size(128, 20);
            this.TextBoxMatchCode.TabIndex = 57;
            this.TextBoxMatchCode.Text = "";
            this.TextBoxMatchCode.ArtikelChanged += new System.EventHandler(this.ChangeArtikel);
            // 
            // LabelArtikelnummer
            // 
            this.LabelArtikelnummer.Location = new System.Drawing.Point(16, 8);
            this.LabelArtikelnummer.Name = "LabelArtikelnummer";
            this.LabelArtikelnummer.Size = new System.Drawing.Size(80, 23);
            this.LabelArtikelnummer.TabIndex = 60;
            this.LabelArtikelnummer.Text = "Artikelnummer";
            // 
            // TxtBezeichnung
            // 
            this.TxtBezeichnung.Location = new System.Drawing.Point(88, 32);
            this.TxtBezeichnung.MaxLength = 1000;
            this.TxtBezeichnung.Multiline = true;
            this.TxtBezeichnung.Name = "TxtBezeichnung";
            this.TxtBezeichnung.Size = new System.Drawing.Size(416, 80);
            this.TxtBezeichnung.TabIndex = 59;
            this.TxtBezeichnung.Text = "";
            // 
            // LblBezeichnung
            // 
            this.LblBezeichnung.Location = new System.Drawing.Point(16, 32);
            this.LblBezeichnung.Name = "LblBezeichnung";
            this.LblBezeichnung.Size = new System.Drawing.Size(80, 21);
            this.LblBezeichnung.TabIndex = 63;
            this.LblBezeichnung.Text = "Bezeichnung";
            // 
            // PanelHeader
            // 
            this.PanelHeader.Controls.Add(this.TextBoxArtikelCode);
            this.PanelHeader.Controls.Add(this.TextBoxMatchCode);
            this.PanelHeader.Controls.Add(this.TxtBezeichnung);
            this.PanelHeader.Controls.Add(this.TextBoxArtikelnummer);
            this.PanelHeader.Controls.Add(this.LblBezeichnung);
            this.PanelHeader.Controls.Add(this.LabelArtikelnummer);
            this.PanelHeader.Controls.Add(this.LabelMachCode);
            this.PanelHeader.Controls.Add(this.TabCtlArtikeldaten);
            this.PanelHeader.Controls.Add(this.LabelArtikelcode);
            this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelHeader.Location = new System.Drawing.Point(0, 0);
            this.PanelHeader.Name = "PanelHeader";
            this.PanelHeader.Size = new System.Drawing.Size(896, 152);
            this.PanelHeader.TabIndex = 65;
            // 
            // TextBoxArtikelCode
            // 
            this.TextBoxArtikelCode.AllowNewArtikelnummer = false;
            this.TextBoxArtikelCode.ArtikelItemView = null;
            this.TextBoxArtikelCode.ArtikelViewList = null;
            this.TextBoxArtikelCode.DefaultValue = null;
            this.TextBoxArtikelCode.FilteredArtikelViewList = null;
            this.TextBoxArtikelCode.FirmenDaten = null;
            this.TextBoxArtikelCode.Location = new System.Drawing.Point(464, 8);
            this.TextBoxArtikelCode.Name = "TextBoxArtikelCode";
            this.TextBoxArtikelCode.Size = new System.Drawing.Size(256, 20);
            this.TextBoxArtikelCode.TabIndex = 58;
            this.TextBoxArtikelCode.ArtikelChanged += new System.EventHandler(this.ChangeArtikel);
            // 
            // LabelArtikelcode
            // 
            this.LabelArtikelcode.Location = new System.Drawing.Point(400, 8);
            this.LabelArtikelcode.Name = "LabelArtikelcode";
            this.LabelArtikelcode.Size = new System.Drawing.Size(72, 23);
            this.LabelArtikelcode.TabIndex = 62;
            this.LabelArtikelcode.Text = "Artikelcode";
            // 
            // ArtikeldatenControl
            // 
            this.ArtikeldatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikeldatenControl.HeaderText = "";
            this.ArtikeldatenControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikeldatenControl.Name = "ArtikeldatenControl";
            this.ArtikeldatenControl.ProgID = "";
            this.ArtikeldatenControl.Size = new System.Drawing.Size(896, 504);
            this.ArtikeldatenControl.TabIndex = 67;
            // 
            // ArtikelzusatzdatenControl
            // 
            this.ArtikelzusatzdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelzusatzdatenControl.HeaderText = "";
            this.ArtikelzusatzdatenControl.Location = new System.Drawing.Point(0, 0);
            this.ArtikelzusatzdatenControl.Name = "ArtikelzusatzdatenControl";
            this.ArtikelzusatzdatenControl.ProgID = "";
            this.ArtikelzusatzdatenControl.Size = new System.Drawing.Size(896, 656);
            this.ArtikelzusatzdatenControl.TabIndex = 68;
            // 
            // ArtikelDiverseKennzeichenControl
            // 
            this.ArtikelDiverseKennzeichenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelDiverseKennzeichenControl.HeaderText = "";
            this.ArtikelDiverseKennzeichenControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelDiverseKennzeichenControl.Name = "ArtikelDiverseKennzeichenControl";
            this.ArtikelDiverseKennzeichenControl.ProgID = "";
            this.ArtikelDiverseKennzeichenControl.Size = new System.Drawing.Size(896, 504);
            this.ArtikelDiverseKennzeichenControl.TabIndex = 71;
            // 
            // ArtikelBemerkungenControl
            // 
            this.ArtikelBemerkungenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelBemerkungenControl.HeaderText = "";
            this.ArtikelBemerkungenControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelBemerkungenControl.Name = "ArtikelBemerkungenControl";
            this.ArtikelBemerkungenControl.ProgID = "";
            this.ArtikelBemerkungenControl.Size = new System.Drawing.Size(896, 504);
            this.ArtikelBemerkungenControl.TabIndex = 72;
            // 
            // ArtikelPreislisteControl
            // 
            this.ArtikelPreislisteControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelPreislisteControl.HeaderText = "";
            this.ArtikelPreislisteControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelPreislisteControl.Name = "ArtikelPreislisteControl";
            this.ArtikelPreislisteControl.ProgID = "";
            this.ArtikelPreislisteControl.Size = new System.Drawing.Size(896, 504);
            this.ArtikelPreislisteControl.TabIndex = 69;
            // 
            // ArtikelEinkaufspreisControl
            // 
            this.ArtikelEinkaufspreisControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelEinkaufspreisControl.HeaderText = "";
            this.ArtikelEinkaufspreisControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelEinkaufspreisControl.Name = "ArtikelEinkaufspreisControl";
            this.ArtikelEinkaufspreisControl.ProgID = "";
            this.ArtikelEinkaufspreisControl.Size = new System.Drawing.Size(896, 504);
            this.ArtikelEinkaufspreisControl.TabIndex = 70;
            // 
            // ArtikelstaffelpreiseControl
            // 
            this.ArtikelstaffelpreiseControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelstaffelpreiseControl.HeaderText = "";
            this.ArtikelstaffelpreiseControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelstaffelpreiseControl.Name = "ArtikelstaffelpreiseControl";
            this.ArtikelstaffelpreiseControl.ProgID = "";
            this.ArtikelstaffelpreiseControl.Size = new System.Drawing.Size(896, 656);
            this.ArtikelstaffelpreiseControl.TabIndex = 73;
            // 
            // ArtikelFremdSpracheControl
            // 
            this.ArtikelFremdSpracheControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelFremdSpracheControl.HeaderText = "";
            this.ArtikelFremdSpracheControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelFremdSpracheControl.Name = "ArtikelFremdspracheControl";
            this.ArtikelFremdSpracheControl.ProgID = "";
            this.ArtikelFremdSpracheControl.Size = new System.Drawing.Size(896, 656);
            this.ArtikelFremdSpracheControl.TabIndex = 74;
            // 
            // ArtikelIndividuelleZusatzdatenControl
            // 
            this.ArtikelIndividuelleZusatzdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ArtikelIndividuelleZusatzdatenControl.HeaderText = "";
            this.ArtikelIndividuelleZusatzdatenControl.Location = new System.Drawing.Point(0, 152);
            this.ArtikelIndividuelleZusatzdatenControl.Name = "ArtikelIndividuelleZusatzdatenControl";
            this.ArtikelIndividuelleZusatzdatenControl.ProgID = "";
            this.ArtikelIndividuelleZusatzdatenControl.Size = new System.Drawing.Size(896, 656);
            this.ArtikelIndividuelleZusatzdatenControl.TabIndex = 75;
            // 
            // ArtikelControl
            // 
            this.Controls.Add(this.ArtikelEinkaufspreisControl);
            this.Controls.Add(this.ArtikelPreislisteControl);
            this.Controls.Add(this.ArtikelBemerkungenControl);
            this.Controls.Add(this.ArtikelDiverseKennzeichenControl);
            this.Controls.Add(this.ArtikeldatenControl);
            this.Controls.Add(this.PanelHeader);
            this.Controls.Add(this.ArtikelzusatzdatenControl);
            this.Controls.Add(this.ArtikelstaffelpreiseControl);
            this.Controls.Add(this.ArtikelFremdSpracheControl);
            this.Controls.Add(this.ArtikelIndividuelleZusatzdatenControl);
            this.HeaderText = "Artikel";
            this.Name = "ArtikelControl";
            this.ProgID = "S130:";
            this.Size = new System.Drawing.Size(896, 656);
            this.PanelHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns false without binding when no record is loaded or the record's ArtikelnummerDB
        /// is an empty string. Otherwise it binds the header boxes to the record and gives each
        /// search box its own new ArtikelItemView over it. WinForms throws when a second binding is
        /// added for the same property, so bindings must be cleared before this runs again.
        /// </summary>
        public override bool BindToData()
        {
            if (_AktuellerArtikel.Empty) return false;
            ArtikelItem Artikel = (ArtikelItem)_AktuellerArtikel;
            if (Artikel.ArtikelnummerDB == "") return false;

            TextBoxArtikelnummer.DataBindings.Add("Text", Artikel, "ArtikelnummerView");
            TextBoxArtikelnummer.ArtikelItemView = new ArtikelItemView(Artikel);

            TextBoxMatchCode.DataBindings.Add("Text", Artikel, "MatchCode");
            TextBoxMatchCode.ArtikelItemView = new ArtikelItemView(Artikel);

            TextBoxArtikelCode.AddDataBinding(Artikel);
            TextBoxArtikelCode.ArtikelItemView = new ArtikelItemView(Artikel);

            TxtBezeichnung.DataBindings.Add("Text", Artikel, "Bezeichnung");

            return true;
        }

        /// <summary>
        /// With no record loaded, only tab 0 (Artikeldaten) stays visible, because tab 7 can only
        /// show when a record is loaded as well.
        /// </summary>
        public override void UpdateView()
        {
            SuspendLayout ();

            TabCtlArtikeldaten.Tabs[1].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[4].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[2].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[5].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[8].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[3].Visible = !_AktuellerArtikel.Empty;
            TabCtlArtikeldaten.Tabs[6].Visible = !_AktuellerArtikel.Empty;
            
            // Tab 7 is shown only when one of these project switch strings contains the given
            // text, tested as a substring with IndexOf, and even then only for a loaded record.
            if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.projVelnolorFlieger).IndexOf("VELNOLOR")!=-1 ||
                ((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.projGroupSize).IndexOf("FLIESEN")!=-1 ||
                ((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.projVelnolorFlieger).IndexOf("DRARODOR")!=-1)
            TabCtlArtikeldaten.Tabs[7].Visible = !_AktuellerArtikel.Empty;
            else
            TabCtlArtikeldaten.Tabs[7].Visible = false;

            // Disables the description for an empty record; for a loaded record the line below
            // narrows this further to records whose ArtikelnummerDB is not empty.
            TxtBezeichnung.Enabled = !_AktuellerArtikel.Empty;

            if (_AktuellerArtikel.Empty)
            {
                TextBoxArtikelnummer.ArtikelItemView = null;
                TextBoxMatchCode.ArtikelItemView = null;
                TextBoxArtikelCode.ArtikelItemView = null;
                
                TextBoxArtikelnummer.AllowNewArtikelnummer = false;
                TextBoxMatchCode.AllowNewArtikelnummer = false;
                TextBoxArtikelCode.AllowNewArtikelnummer = false;

                
                TxtBezeichnung.Text = "";
                // Resets to "0" so a later refused save has no number to put back.
                AlteArtikelnummer = "0";
            }
            else
            {
                ArtikelItem Artikel = (ArtikelItem)_AktuellerArtikel;
                TxtBezeichnung.Enabled = (Artikel.ArtikelnummerDB != "");

                // New numbers may be typed into the search boxes only while the record is still in
                // the New state.
                TextBoxArtikelnummer.AllowNewArtikelnummer = (Artikel.ItemState == DALItemState.New);
                TextBoxMatchCode.AllowNewArtikelnummer = (Artikel.ItemState == DALItemState.New);
                TextBoxArtikelCode.AllowNewArtikelnummer = (Artikel.ItemState == DALItemState.New);


                // Remembers the displayed number so SaveArtikel_Click can tell whether the user
                // changed it.
                AlteArtikelnummer = Artikel.ArtikelnummerView;
            }
            
            if (CurrentMaskeControl != null) CurrentMaskeControl.UpdateView();

            ResumeLayout ();
        }

        /// <summary>
        /// The header bindings are handled by the base first, and then the visible mask is told the
        /// same; EndCurrentEdit and CancelCurrentEdit below follow the same pattern.
        /// </summary>
        public override void ClearDataBindings()
        {
            base.ClearDataBindings ();
            if (CurrentMaskeControl != null) CurrentMaskeControl.ClearDataBindings();
        }

        public override void EndCurrentEdit()
        {
            base.EndCurrentEdit ();
            if (CurrentMaskeControl != null) CurrentMaskeControl.EndCurrentEdit();
        }

        public override void CancelCurrentEdit()
        {
            base.CancelCurrentEdit ();
            if (CurrentMaskeControl != null) CurrentMaskeControl.CancelCurrentEdit();
        }

        /// <summary>
        /// Cancels rather than ends the pending edits, so unsaved changes to the previous record
        /// are dropped before the new record is started with the firm's default values.
        /// </summary>
        private void NewArtikel_Click(object sender, System.EventArgs e)
        {
            CancelCurrentEdit();
            ClearDataBindings();
            
            CreateNewArtikel("");
            
            SetupDataBindings();
            UpdateView();
            SwitchTo(ArtikelControlControlMaske.Artikeldaten);
            TextBoxArtikelnummer.Focus();
        }

        /// <summary>
        /// Ends the pending edits first so that they are committed into the record before Copy and
        /// carried into the copy; nothing is written until Save.
        /// </summary>
        private void CopyArtikel_Click(object sender, System.EventArgs e)
        {
            EndCurrentEdit();
            ClearDataBindings();

            _AktuellerArtikel.Copy ();
            
            SetupDataBindings();
            UpdateView();
            SwitchTo(ArtikelControlControlMaske.Artikeldaten);
            TextBoxArtikelnummer.Focus();
        }

        /// <summary>
        /// An empty number starts a record without a number; any other value is passed to New as
        /// the new record's number.
        /// </summary>
        private void CreateNewArtikel(string Artikelnummer)
        {
            if (Artikelnummer == "")
                _AktuellerArtikel.New(((FirmenStammdaten)_FirmenDaten).Standardwerte);
            else
                _AktuellerArtikel.New(Artikelnummer, ((FirmenStammdaten)_FirmenDaten).Standardwerte);
        }

        /// <summary>
        /// Drops unsaved edits, moves to the next record and stays on the current mask. SwitchTo
        /// falls back to Artikeldaten if no record comes back.
        /// </summary>
        private void ForwardArtikel_Click(object sender, System.EventArgs e)
        {
            CancelCurrentEdit();
            ClearDataBindings();
            _AktuellerArtikel.Refresh(FetchDirection.Next);
            SetupDataBindings();
            UpdateView();
            SwitchTo(CurrentMaske);
        }

        /// <summary>
        /// Same as ForwardArtikel_Click, but moves to the previous record.
        /// </summary>
        private void BackwardArtikel_Click(object sender, System.EventArgs e)
        {
            CancelCurrentEdit();
            ClearDataBindings();
            _AktuellerArtikel.Refresh(FetchDirection.Previous);
            SetupDataBindings();
            UpdateView();
            SwitchTo(CurrentMaske);
        }

        /// <summary>
        /// Text that is blank or converts to 0 (for example "000") is refused, and the last shown
        /// number is put back if there was one. Text that is not an integer makes Convert.ToInt32
        /// throw a FormatException before any message is shown.
        /// </summary>
        public void SaveArtikel_Click(object sender, System.EventArgs e)
        {
            if ((TextBoxArtikelnummer.Text.Trim() == "")||(Convert.ToInt32(TextBoxArtikelnummer.Text.Trim()) == 0))
            {
                MessageBox.Show("Die angegebene Artikelnummer ist ungültig.","Fehler");
                if (AlteArtikelnummer != "0") TextBoxArtikelnummer.Text=AlteArtikelnummer;
                return;
            }
            
            bool ArtikelnummerGeandert = false;

            // An empty remembered number is treated like "0", meaning no earlier number.
            if (AlteArtikelnummer == "") AlteArtikelnummer = "0";
            // The comparison is on the text, so "0123" against a remembered "123" counts as a
            // change and prompts. On No with no earlier number, the save stops; otherwise the old
            // number is restored and the save continues.
            if (AlteArtikelnummer != TextBoxArtikelnummer.Text.Trim())
            if (MessageBox.Show("Artikelnummer wirklich ändern?","Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) 
                                == DialogResult.Yes)
                ArtikelnummerGeandert = true;
            else
            {
                if (AlteArtikelnummer == "0") return;
                TextBoxArtikelnummer.Text=AlteArtikelnummer;
            }


            // Duplicates are checked only for new or renumbered records. The check uses a separate
            // Artikel object with an exact fetch, so the current record is left untouched; any hit
            // stops the save.
            if ((_AktuellerArtikel.ItemState == DALItemState.New)|(ArtikelnummerGeandert))
            {
                Artikel ExistingArt = new Artikel((FirmenStammdaten)_FirmenDaten);
                ExistingArt.Refresh(ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummer.Text),FetchDirection.Exact);
                if (!ExistingArt.Empty)
                {
                    MessageBox.Show("Die angegebene Artikelnummer existiert bereits.","Fehler");
                    if (AlteArtikelnummer != "0") TextBoxArtikelnummer.Text=AlteArtikelnummer;
                    return;
                }
            }

            // Pending edits must be committed into the record before Update writes it.
            EndCurrentEdit ();
            _AktuellerArtikel.Update ();

            // Only these three masks show list views that need a reload after a save; they are
            // refreshed only when they are the visible mask.
            if (CurrentMaske == ArtikelControlControlMaske.Preislisten) ArtikelPreislisteControl.UpdatePreislisteViewList(true);
            if (CurrentMaske == ArtikelControlControlMaske.Einkaufspreise) ArtikelEinkaufspreisControl.UpdateEinkaufspreisListView(true);
            if (CurrentMaske == ArtikelControlControlMaske.Fremdsprachen) ArtikelFremdSpracheControl.UpdateFremdSprachenViewList(true);
            UpdateView ();
        }

        /// <summary>
        /// The confirmation defaults to No. After the delete, the control loads the record before
        /// the deleted number and reopens Artikeldaten.
        /// </summary>
        private void DeleteArtikel_Click(object sender, System.EventArgs e)
        {
            DialogResult Result;
            Result = MessageBox.Show(null, "Soll der aktuelle Datensatz tatsächlich gelöscht werden?","Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (Result == DialogResult.No) return;

            EndCurrentEdit ();
            ClearDataBindings ();

            ArtikelItem SavedItem = (ArtikelItem)_AktuellerArtikel;
            _AktuellerArtikel.Delete ();
            _AktuellerArtikel.Refresh(SavedItem.ArtikelnummerDB, FetchDirection.Previous);

            SetupDataBindings ();
            UpdateView ();
            SwitchTo(ArtikelControlControlMaske.Artikeldaten);
        }

        /// <summary>
        /// PageUp and PageDown browse backward and forward and report the key as handled; every
        /// other key goes to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) 
        { 
            bool Answer=true;

            switch (keyData) 
            { 
              case Keys.PageUp:
                BackwardArtikel_Click(null, null);
                break; 
              case Keys.PageDown:
                ForwardArtikel_Click(null, null);
                break; 

              default:
                Answer = base.ProcessDialogKey(keyData);
                break;
            }

            return Answer;
        }

        /// <summary>
        /// The event arguments must be an ArtikelChangedEventArgs. A null ArtikelView means the
        /// typed number matched no record: a loaded New record just takes that number, keeping what
        /// was entered, and otherwise a new record is started with it. A match loads that exact
        /// record.
        /// </summary>
        private void ChangeArtikel(object sender, System.EventArgs e)
        {
            CancelCurrentEdit ();
            ClearDataBindings ();

            ArtikelChangedEventArgs ArtikelEventArgs = (ArtikelChangedEventArgs)e;
            if (ArtikelEventArgs.ArtikelView == null)
            {
                if (!_AktuellerArtikel.Empty && _AktuellerArtikel.ItemState == DALItemState.New)
                {
                    ((ArtikelItem)_AktuellerArtikel).ArtikelnummerDB = ArtikelnummerConverter.ToDBValue(ArtikelEventArgs.ArtikelnummerView);
                }
                else CreateNewArtikel(ArtikelnummerConverter.ToDBValue(ArtikelEventArgs.ArtikelnummerView));
            }
            else
                _AktuellerArtikel.Refresh(ArtikelnummerConverter.ToDBValue(ArtikelEventArgs.ArtikelnummerView), FetchDirection.Exact);

            SetupDataBindings ();
            UpdateView ();
            SwitchTo(ArtikelControlControlMaske.Artikeldaten);
            // Selects the number text so the next keystroke replaces it.
            TextBoxArtikelnummer.SelectAll();
            TextBoxArtikelnummer.Select();            
        }

        
        /// <summary>
        /// Maps tab index to mask in the order the constructor added the tabs.
        /// </summary>
        private void TabCtlArtikeldaten_TabChange(object sender, Teslab.TabControl.TabChangeEventArgs e)
        {
            switch (e.Tab.Index)
            {
                case 0: SwitchTo(ArtikelControlControlMaske.Artikeldaten); break;
                case 1: SwitchTo(ArtikelControlControlMaske.Zusatzdaten); break;
                case 2: SwitchTo(ArtikelControlControlMaske.Preislisten); break;
                case 3: SwitchTo(ArtikelControlControlMaske.Staffelpreise); break;
                case 4: SwitchTo(ArtikelControlControlMaske.Einkaufspreise); break;
                case 5: SwitchTo(ArtikelControlControlMaske.DiverseKennzeichen); break;
                case 6: SwitchTo(ArtikelControlControlMaske.Fremdsprachen); break;
                case 7: SwitchTo(ArtikelControlControlMaske.IndividuelleZusatzdaten); break;
                case 8: SwitchTo(ArtikelControlControlMaske.Bemerkungen); break;
            }
        }

        /// <summary>
        /// The previous mask's edits are committed, not cancelled, before its bindings are removed.
        /// An empty record always forces Artikeldaten, so switching to Preislisten with nothing
        /// loaded opens Artikeldaten.
        /// </summary>
        public void SwitchTo(ArtikelControlControlMaske Maske)
        {
            ArtikelItem Artikel = (ArtikelItem)_AktuellerArtikel;

            if (CurrentMaskeControl != null)
            {
                CurrentMaskeControl.EndCurrentEdit();
                CurrentMaskeControl.ClearDataBindings();
            }

            if (_AktuellerArtikel.Empty) Maske = ArtikelControlControlMaske.Artikeldaten;

            switch(Maske)
            {
                case ArtikelControlControlMaske.Artikeldaten:
                    CurrentMaskeControl = ArtikeldatenControl;
                    break;
                case ArtikelControlControlMaske.Zusatzdaten:
                    CurrentMaskeControl = ArtikelzusatzdatenControl;
                    break;
                case ArtikelControlControlMaske.IndividuelleZusatzdaten:
                    CurrentMaskeControl = ArtikelIndividuelleZusatzdatenControl;
                    break;
                case ArtikelControlControlMaske.Preislisten:
                    CurrentMaskeControl = ArtikelPreislisteControl;
                    ArtikelPreislisteControl.UpdatePreislisteViewList(true);
                    // The list is reloaded first and the bindings cleared after it, so
                    // SetupDataBindings below starts with no bindings on this mask; the
                    // Einkaufspreise and Fremdsprachen cases follow the same order.
                    ArtikelPreislisteControl.ClearDataBindings();
                    break;
                case ArtikelControlControlMaske.Einkaufspreise:
                    CurrentMaskeControl = ArtikelEinkaufspreisControl;
                    ArtikelEinkaufspreisControl.UpdateEinkaufspreisListView(true);
                    ArtikelEinkaufspreisControl.ClearDataBindings();
                    break;
                case ArtikelControlControlMaske.Fremdsprachen:
                    CurrentMaskeControl = ArtikelFremdSpracheControl;
                    ArtikelFremdSpracheControl.UpdateFremdSprachenViewList(true);
                    ArtikelFremdSpracheControl.ClearDataBindings();
                    break;
                case ArtikelControlControlMaske.DiverseKennzeichen:
                    CurrentMaskeControl = ArtikelDiverseKennzeichenControl;
                    break;
                case ArtikelControlControlMaske.Bemerkungen:
                    CurrentMaskeControl = ArtikelBemerkungenControl;
                    break;
                case ArtikelControlControlMaske.Staffelpreise:
                    CurrentMaskeControl = ArtikelstaffelpreiseControl;
                    break;
            }

            CurrentMaske = Maske;
            TabCtlArtikeldaten.ActiveTab = (int)CurrentMaske;

            CurrentMaskeControl.SetupDataBindings();
            CurrentMaskeControl.UpdateView();

            // All masks share the same Fill area, so bringing this one to front is what makes it
            // the visible one.
            CurrentMaskeControl.BringToFront();
            CurrentMaskeControl.Select();
            CurrentMaskeControl.Focus();
        }
    }
}
