/*
 * Hosts the address maintenance screen: a header with number and matchcode boxes and a tab strip,
 * and one docked mask control per tab, all working on the single Kontakt object _AktuellerKontakt.
 * Menu commands, PageUp/PageDown and the header boxes change the contact through the same
 * sequence: cancel or end the edit, clear bindings, reload or create the contact, rebind, call
 * UpdateView, then SwitchTo a mask. UpdateView decides which tabs are visible from the address
 * type, and SwitchTo picks the mask control that matches the tab and that type. Edit and binding
 * calls are passed on to whichever mask is current.
 */
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Teslab.TabControl;
using DAL.Aktivitäten;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Steuerelement zur Pflege der Adressen.
	/// </summary>
	public class KontakteControl : ControlBaseFirmenDaten
	{
		
		#region Steuerelemente des Kopfbereichs

		private TextBoxKontakt TextBoxKontaktnummer;
		private TextBoxKontakt TextBoxMatchCode;
		private System.Windows.Forms.Label LabelMachCode;
		private System.Windows.Forms.Label LabelKontaktnummer;
		private Teslab.TabControl.TabCtl TabCtlKontaktdaten;
		private System.Windows.Forms.Panel PanelHeader;
		private System.Windows.Forms.Label LabelAdressInfo;

		#endregion

		#region Untersteuerelemente deklarieren

		// Kontaktdaten
		public KontaktdatenControl	KontaktdatenControl;

		// Kundenzusatzdaten
		public KontaktKundenzusatzdatenControl KundenzusatzdatenControl;

		// Lieferantenzusatzdaten
		public KontaktLieferantenzusatzdatenControl LieferantenzusatzdatenControl;

		// Mitarbeiterzusatzdaten
		public KontaktMitarbeiterzusatzdatenControl MitarbeiterzusatzdatenControl;

		// Aktivitäten
		public KontaktAktivitätenControl AktivitätenControl;

		// Kontaktbemerkungen
		public KontaktBemerkungenControl KontaktbemerkungenControl;

		// Kundeninfo
		public KundeninfoControl KundeninfoControl;

		#endregion

		public Kontakt _AktuellerKontakt = null;

		/// <summary>
		/// Mask control currently in front; null until the first SwitchTo, so the edit and binding
		/// overrides skip it until then.
		/// </summary>
		private ControlBase CurrentMaskeControl = null;

		// Die derzeit geöffnete Maske
		private KontakteControlMaske CurrentMaske = KontakteControlMaske.Kontaktdaten;

		#region Konstruktoren

		// Konstruktoren
		public KontakteControl() : base(null)
		{
			// Builds only the layout; no menu items, tabs or contact object are created on this
			// path.
			InitializeComponent();
		}
		

		public KontakteControl(FirmenDaten fd) : base(fd)
		{

			// Menüpunkte anlegen
			AddMenuItem("Neue Adresse",			new EventHandler(NewContact_Click),		Shortcut.F2);
			// Each shortcut calls the same handler as its menu item; PageUp and PageDown reach the
			// navigation handlers through ProcessDialogKey instead.
			AddMenuItem("Adresse kopieren",		new EventHandler(CopyContact_Click),	Shortcut.AltF2);
			AddMenuItem("Rückwärts",			new EventHandler(BackwardContact_Click),Shortcut.F3);
			AddMenuItem("Vorwärts",				new EventHandler(ForwardContact_Click), Shortcut.F4);
			AddMenuItem("Speichern",			new EventHandler(SaveContact_Click),	Shortcut.F6);
			AddMenuItem("Löschen",				new EventHandler(DeleteContact_Click),	Shortcut.F7);

			InitializeComponent();

			// Tabs anlegen
			TabCtlKontaktdaten.Tabs.Add(new Tab("Adressdaten"));
			// Tab order must match the integer values of KontakteControlMaske, because ActiveTab
			// is set from the enum and TabChange maps indices 0 to 4 back to it.
			TabCtlKontaktdaten.Tabs.Add(new Tab("Zusatzdaten"));
			TabCtlKontaktdaten.Tabs.Add(new Tab("Aktivitäten"));
			TabCtlKontaktdaten.Tabs.Add(new Tab("Bemerkungen"));
			TabCtlKontaktdaten.Tabs.Add(new Tab("Kundeninfo"));
			TabCtlKontaktdaten.ActiveTab = (int) KontakteControlMaske.Kontaktdaten;

			// Aktuellen Kontakt erstellen
			_AktuellerKontakt = new Kontakt((FirmenStammdaten) _FirmenDaten);

			// Event-Handler hinzufügen
			TextBoxKontaktnummer.TextChanged += new EventHandler(this.KontaktnummerChanged);
		}

		/// <summary>
		/// Runs once the window handle exists, so the first contact is loaded and bound only after
		/// the base class has set up the control.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Kontextmenü für den Header setzen
			PanelHeader.ContextMenu = this.ContextMenu;

			// Erste Adresse suchen
			_AktuellerKontakt.Refresh(0, DAL.Common.DBAL.FetchDirection.forward);
			// Loads by searching forward from number 0, then gives the same object to the base
			// class as its state item.
			_AktuellesDALStateItem = _AktuellerKontakt;
			
			// Datenbindungen setzen
			SetupDataBindings();

			// Ansicht aktualisieren
			UpdateView();

			// Kontaktdatenmaske öffnen
			SwitchTo(KontakteControlMaske.Kontaktdaten);

			// Kontaktnummerbox editierbar machen
			TextBoxKontaktnummer.AllowNewKontaktnummer = true;
		}

		#endregion

		/// <summary>
		/// Both header boxes search the same company contact list, one by number and one by
		/// matchcode; each sub-mask then loads its own lists.
		/// </summary>
		public override void InitViewLists()
		{
			// Unter-Controls
			TextBoxKontaktnummer.KontakteViewList = ((FirmenStammdaten) _FirmenDaten).KontakteViewList;
			TextBoxMatchCode.KontakteViewList = ((FirmenStammdaten) _FirmenDaten).KontakteViewList;

			this.KontaktdatenControl.InitViewLists();
			KundenzusatzdatenControl.InitViewLists();
			LieferantenzusatzdatenControl.InitViewLists();
			MitarbeiterzusatzdatenControl.InitViewLists();
			AktivitätenControl.InitViewLists();
			KontaktbemerkungenControl.InitViewLists();
			this.KundeninfoControl.InitViewLists();
		}

		#region Vom Anwender geschriebener Code

		/// <summary>
		/// Der Anwender muss die Prozedur InitializeComponent explizit aufrufen,
		/// nachdem der Konstruktor die Komponente initialisiert hat.
		/// </summary>
		private void InitializeComponent()
		{
			// Instanzierungen
			TextBoxKontaktnummer = new TextBoxKontakt();
			LabelMachCode = new System.Windows.Forms.Label();
			TextBoxMatchCode = new TextBoxKontakt();
			LabelKontaktnummer = new System.Windows.Forms.Label();
			TabCtlKontaktdaten = new Teslab.TabControl.TabCtl();
			PanelHeader = new System.Windows.Forms.Panel();
			LabelAdressInfo = new System.Windows.Forms.Label();

			// Kundenzusatzdaten
			KundenzusatzdatenControl = new KontaktKundenzusatzdatenControl(this);
			
			// Lieferantenzusatzdaten
			LieferantenzusatzdatenControl = new KontaktLieferantenzusatzdatenControl(this);
			
			// Mitarbeiterzusatzdaten
			MitarbeiterzusatzdatenControl = new KontaktMitarbeiterzusatzdatenControl(this);

			// Aktivitaeten
			AktivitätenControl = new KontaktAktivitätenControl(this);

			// Bemerkungen
			KontaktbemerkungenControl = new KontaktBemerkungenControl(this);

			// Kontaktdaten
			this.KontaktdatenControl = new KontaktdatenControl(this);

			// Kundeninfo
			this.KundeninfoControl = new KundeninfoControl(this);

			PanelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxKontaktnummer
			// 
			this.TextBoxKontaktnummer.DefaultValue = null;
			this.TextBoxKontaktnummer.KontaktView = null;
			this.TextBoxKontaktnummer.Location = new System.Drawing.Point(168, 8);
			this.TextBoxKontaktnummer.MaxLength = 6;
			this.TextBoxKontaktnummer.Name = "TextBoxKontaktnummer";
			this.TextBoxKontaktnummer.SearchColumn = KontakteViewListSortColumns.ByNummer;
			this.TextBoxKontaktnummer.TabIndex = 0;
			this.TextBoxKontaktnummer.Text = "";
			this.TextBoxKontaktnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxKontaktnummer.KontaktChanged += new System.EventHandler(this.ChangeKontakt);
			// 
			// LabelMachCode
			//
			this.LabelMachCode.Location = new System.Drawing.Point(304, 8);
			this.LabelMachCode.Name = "LabelMachCode";
			this.LabelMachCode.Size = new System.Drawing.Size(120, 23);
			this.LabelMachCode.TabIndex = 0;
			this.LabelMachCode.Text = "Matchcode";
			// 
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.KontaktView = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(424, 8);
			this.TextBoxMatchCode.MaxLength = 10;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = KontakteViewListSortColumns.ByMatch;
			this.TextBoxMatchCode.Size = new System.Drawing.Size(120, 22);
			this.TextBoxMatchCode.TabIndex = 1;
			this.TextBoxMatchCode.Text = "";
			this.TextBoxMatchCode.KontaktChanged += new System.EventHandler(this.ChangeKontakt);
			// 
			// LabelKontaktnummer
			// 
			this.LabelKontaktnummer.Location = new System.Drawing.Point(8, 8);
			this.LabelKontaktnummer.Name = "LabelKontaktnummer";
			this.LabelKontaktnummer.Size = new System.Drawing.Size(136, 23);
			this.LabelKontaktnummer.TabIndex = 58;
			this.LabelKontaktnummer.Text = "Adressnummer";
			// 
			// TabCtlKontaktdaten
			// 
			this.TabCtlKontaktdaten.BackColor = System.Drawing.Color.FromArgb(
				247, 243, 233);
			this.TabCtlKontaktdaten.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
			this.TabCtlKontaktdaten.BottomMargin = 0;
			this.TabCtlKontaktdaten.Direction = ((Teslab.TabControl.TabDirection)(1));
			this.TabCtlKontaktdaten.HorLineColor = System.Drawing.SystemColors.Control;
			this.TabCtlKontaktdaten.HorLineWidth = 3;
			this.TabCtlKontaktdaten.HotTabCursor = System.Windows.Forms.Cursors.Hand;
			this.TabCtlKontaktdaten.LastVisibleTab = 0;
			this.TabCtlKontaktdaten.Location = new System.Drawing.Point(0, 96);
			this.TabCtlKontaktdaten.Name = "TabCtlKontaktdaten";
			this.TabCtlKontaktdaten.SBActiveBorderStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.TabCtlKontaktdaten.SBBackColor = System.Drawing.SystemColors.Control;
			this.TabCtlKontaktdaten.SBDisableBackColor = System.Drawing.SystemColors.Control;
			this.TabCtlKontaktdaten.SBDisableForeColor = System.Drawing.Color.DarkGray;
			this.TabCtlKontaktdaten.SBForeColor = System.Drawing.Color.Black;
			this.TabCtlKontaktdaten.SBHotBackColor = System.Drawing.SystemColors.Control;
			this.TabCtlKontaktdaten.SBHotBorderStyle = System.Windows.Forms.Border3DStyle.Flat;
			this.TabCtlKontaktdaten.SBHotForeColor = System.Drawing.Color.Blue;
			this.TabCtlKontaktdaten.SBPosition = Teslab.TabControl.SBPos.RIGHT;
			this.TabCtlKontaktdaten.SBVisible = Teslab.TabControl.SB.NORMAL;
			this.TabCtlKontaktdaten.SBWidth = ((System.Int16)(16));
			this.TabCtlKontaktdaten.SeparatorColor = System.Drawing.Color.DarkGray;
			this.TabCtlKontaktdaten.Size = new System.Drawing.Size(300, 21);
			this.TabCtlKontaktdaten.TabIndex = 59;
			this.TabCtlKontaktdaten.TabStop = false;
			this.TabCtlKontaktdaten.Text = "TabCtlKontaktdaten";
			this.TabCtlKontaktdaten.TopMargin = 3;
			this.TabCtlKontaktdaten.TabChange += new Teslab.TabControl.TabChangeEventHandler(this.TabCtlKontaktdaten_TabChange);
			// 
			// PanelHeader
			// 
			this.PanelHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.LabelAdressInfo,
																					   this.TabCtlKontaktdaten,
																					   this.LabelMachCode,
																					   this.TextBoxKontaktnummer,
																					   this.TextBoxMatchCode,
																					   this.LabelKontaktnummer});
			this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelHeader.Name = "PanelHeader";
			this.PanelHeader.Size = new System.Drawing.Size(760, 128);
			this.PanelHeader.TabIndex = 62;
			//
			// LabelAdressInfo
			//
			this.LabelAdressInfo.Location = new Point(8, 40);
			this.LabelAdressInfo.Name = "LabelAdressInfo";
			this.LabelAdressInfo.Size = new Size(256, 40);
			this.LabelAdressInfo.TabIndex = 70;
			// 
			// KundenzusatzdatenControl
			//
			this.KundenzusatzdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KundenzusatzdatenControl.HeaderText = "";
			this.KundenzusatzdatenControl.Location = new System.Drawing.Point(0, 128);
			this.KundenzusatzdatenControl.Name = "KundenzusatzdatenControl";
			this.KundenzusatzdatenControl.ProgID = "";
			this.KundenzusatzdatenControl.Size = new System.Drawing.Size(760, 496);
			this.KundenzusatzdatenControl.TabIndex = 3;
			// 
			// LieferantenzusatzdatenControl
			//
			this.LieferantenzusatzdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LieferantenzusatzdatenControl.HeaderText = "";
			this.LieferantenzusatzdatenControl.Location = new System.Drawing.Point(0, 128);
			this.LieferantenzusatzdatenControl.Name = "LieferantenzusatzdatenControl";
			this.LieferantenzusatzdatenControl.ProgID = "";
			this.LieferantenzusatzdatenControl.Size = new System.Drawing.Size(760, 496);
			this.LieferantenzusatzdatenControl.TabIndex = 4;
			// 
			// MitarbeiterzusatzdatenControl
			//
			this.MitarbeiterzusatzdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MitarbeiterzusatzdatenControl.HeaderText = "";
			this.MitarbeiterzusatzdatenControl.Location = new System.Drawing.Point(0, 128);
			this.MitarbeiterzusatzdatenControl.Name = "MitarbeiterzusatzdatenControl";
			this.MitarbeiterzusatzdatenControl.ProgID = "";
			this.MitarbeiterzusatzdatenControl.Size = new System.Drawing.Size(760, 496);
			this.MitarbeiterzusatzdatenControl.TabIndex = 5;
			// 
			// AktivitaetenControl
			//
			this.AktivitätenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AktivitätenControl.HeaderText = "";
			this.AktivitätenControl.Location = new System.Drawing.Point(0, 128);
			this.AktivitätenControl.Name = "AktivitätenControl";
			this.AktivitätenControl.ProgID = "";
			this.AktivitätenControl.Size = new System.Drawing.Size(760, 496);
			this.AktivitätenControl.TabIndex = 6;
			// 
			// KontaktbemerkungenControl
			//
			this.KontaktbemerkungenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KontaktbemerkungenControl.HeaderText = "";
			this.KontaktbemerkungenControl.Location = new System.Drawing.Point(0, 128);
			this.KontaktbemerkungenControl.Name = "KontaktbemerkungenControl";
			this.KontaktbemerkungenControl.ProgID = "";
			this.KontaktbemerkungenControl.Size = new System.Drawing.Size(760, 496);
			this.KontaktbemerkungenControl.TabIndex = 8;
			// 
			// KontaktdatenControl
			//
			this.KontaktdatenControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KontaktdatenControl.HeaderText = "";
			this.KontaktdatenControl.Location = new System.Drawing.Point(0, 128);
			this.KontaktdatenControl.Name = "KontaktdatenControl";
			this.KontaktdatenControl.ProgID = "";
			this.KontaktdatenControl.Size = new System.Drawing.Size(760, 496);
			this.KontaktdatenControl.TabIndex = 2;
			// 
			// KundeninfoControl
			//
			this.KundeninfoControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KundeninfoControl.HeaderText = "";
			this.KundeninfoControl.Location = new System.Drawing.Point(0, 128);
			this.KundeninfoControl.Name = "KundeninfoControl";
			this.KundeninfoControl.ProgID = "";
			this.KundeninfoControl.Size = new System.Drawing.Size(760, 496);
			this.KundeninfoControl.TabIndex = 8;
			//
			// Control Template
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.KontaktdatenControl,
																		  this.KundeninfoControl,
																		  this.KontaktbemerkungenControl,
																		  this.AktivitätenControl,
																		  this.MitarbeiterzusatzdatenControl,
																		  this.LieferantenzusatzdatenControl,
																		  this.KundenzusatzdatenControl,
																		  this.PanelHeader});
			this.HeaderText = "Adressen";
			this.Name = "KontakteControl";
			this.ProgID = "S120:";
			this.Size = new System.Drawing.Size(760, 624);
			this.PanelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Vorgefertigter Code

		// Datenbindung setzen
		public override bool BindToData()
		{			
			// Label text is set before the emptiness checks, so it is cleared or refreshed even
			// when no bindings follow.
			KontakteItem	 AktKontakt = (KontakteItem) _AktuellerKontakt;

			LabelAdressInfo.Text = 
				(AktKontakt != null ? new KontakteItemView(AktKontakt).ToString() : "");

			// Notbremse
			if (_AktuellerKontakt.Empty)
				return false;

			// A contact with number 0 gets no bindings, so the header boxes keep whatever text
			// they had.
			if (AktKontakt.Kontaktnummer == 0)
				return false;

			// Datenbindungen setzen
			TextBoxKontaktnummer.DataBindings.Add("Text", AktKontakt, "Kontaktnummer");
			// KontaktView tells the box which entry it currently shows, so it can tell when the
			// user types a different contact.
			TextBoxKontaktnummer.KontaktView = new KontakteItemView(AktKontakt);
			
			TextBoxMatchCode.DataBindings.Add("Text", AktKontakt, "MatchCode");
			TextBoxMatchCode.KontaktView = new KontakteItemView(AktKontakt);

			return true;
		}		

		// Ansicht aktualisieren, Controls enabeln / disabeln
		public override void UpdateView()
		{			
			// Tab 0 is always visible; tabs 1 to 4 only when a contact is loaded, then narrowed by
			// address type below.
			SuspendLayout();

			// Alle Tabelemente ausblenden, wenn Kontakt leer ist
			TabCtlKontaktdaten.Tabs[1].Visible = !_AktuellerKontakt.Empty;
			TabCtlKontaktdaten.Tabs[2].Visible = !_AktuellerKontakt.Empty;
			TabCtlKontaktdaten.Tabs[3].Visible = !_AktuellerKontakt.Empty;
			TabCtlKontaktdaten.Tabs[4].Visible = !_AktuellerKontakt.Empty;
			
			if (_AktuellerKontakt.Empty)
			{
				// Notbremse
				TextBoxKontaktnummer.KontaktView = null;
				TextBoxMatchCode.KontaktView = null;

				TextBoxKontaktnummer.AllowChange = false;
				TextBoxMatchCode.AllowChange = false;

				// AlteKontaktnummer holds the number shown when the view was refreshed;
				// SaveContact_Click compares the box text against it to detect a renumbering.
				AlteKontaktnummer = 0;
			}
			else
			{
				KontakteItem AktuellerKontakt = (KontakteItem) _AktuellerKontakt;
				AlteKontaktnummer = AktuellerKontakt.Kontaktnummer;

				// Änderungsmöglichkeit 
				TextBoxKontaktnummer.AllowChange = AktuellerKontakt.ItemState == DAL.Common.DALItemState.New;
				// Number and matchcode can only be edited in the header while the contact has not
				// been saved yet.
				TextBoxMatchCode.AllowChange = AktuellerKontakt.ItemState == DAL.Common.DALItemState.New;

				TabCtlKontaktdaten.Tabs[4].Visible = AktuellerKontakt.Adressart == "K";

				// Zusatzdaten (tab 1) exists for types K, L and M; Kundeninfo (tab 4) only for K.
				// For example an "L" contact shows tabs 0 to 3 with tab 4 hidden.
				switch (AktuellerKontakt.Adressart)
				{
					case "K": 
						TabCtlKontaktdaten.Tabs[1].Visible = true; 
						TabCtlKontaktdaten.Tabs[4].Visible = true; 
						break;

					case "L": 
						TabCtlKontaktdaten.Tabs[1].Visible = true; 
						break;

					case "M": 
						TabCtlKontaktdaten.Tabs[1].Visible = true; 
						break;

					default: 
						TabCtlKontaktdaten.Tabs[1].Visible = false; 
						break;
				}
			}

			ResumeLayout();
		}

		// Überschreiben von ProcessDialogKey
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Returning true marks PageUp/PageDown as handled so they don't also go on to the
			// focused control.
			bool Result = true;

			switch (keyData)
			{
				case Keys.Prior     : BackwardContact_Click(null, null); break;
				case Keys.Next      : ForwardContact_Click(null, null); break;
				default				: Result = base.ProcessDialogKey(keyData); break;
			}

			return Result;
		}

		// Datenbindunge löschen
		public override void ClearDataBindings()
		{
			// The base class clears its own bindings first, then the current mask clears its own.
			base.ClearDataBindings ();			

			if (CurrentMaskeControl != null)
				CurrentMaskeControl.ClearDataBindings();
		}

		// Editierung sicher beenden
		public override void EndCurrentEdit()
		{
			base.EndCurrentEdit ();

			if (CurrentMaskeControl != null)
				CurrentMaskeControl.EndCurrentEdit();
		}

		// Editierung abbrechen
		public override void CancelCurrentEdit()
		{
			base.CancelCurrentEdit ();

			if (CurrentMaskeControl != null)
				CurrentMaskeControl.CancelCurrentEdit();
		}
		
		// Neue Adresse erstellen
		private void NewContact_Click(object sender, System.EventArgs e)
		{
			// Pending edits are discarded, not saved, before the blank contact replaces the
			// current one.
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellerKontakt.New();
			SetupDataBindings();
			UpdateView();
			SwitchTo(KontakteControlMaske.Kontaktdaten);
			TextBoxKontaktnummer.Focus();
		}

		// Adresse kopieren
		private void CopyContact_Click(object sender, System.EventArgs e)
		{
			// Unlike the other commands this ends the edit, so unsaved changes are pushed into the
			// item before it is copied.
			EndCurrentEdit();			
			ClearDataBindings();
			_AktuellerKontakt.Copy();
			SetupDataBindings();
			UpdateView();
			SwitchTo(KontakteControlMaske.Kontaktdaten);			
			TextBoxKontaktnummer.Focus();
		}

		// Adressenstack vorwärts scrollen
		private void ForwardContact_Click(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			// Bindings are cleared before Refresh replaces the record, and the current mask is
			// kept, unlike New, Copy and Delete, which return to Kontaktdaten.
			_AktuellerKontakt.Refresh(DAL.Common.DBAL.FetchDirection.forward);			
			SetupDataBindings();
			UpdateView();
			SwitchTo(CurrentMaske);
			TextBoxKontaktnummer.SelectAll();
			TextBoxKontaktnummer.Focus();
		}

		// Adressenstack rückwärts scrollen
		private void BackwardContact_Click(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellerKontakt.Refresh(DAL.Common.DBAL.FetchDirection.backward);
			SetupDataBindings();
			UpdateView();			
			SwitchTo(CurrentMaske);
			TextBoxKontaktnummer.SelectAll();
			TextBoxKontaktnummer.Focus();
		}
		/// <summary>
		/// Number of the contact at the last UpdateView, 0 when none was loaded; used to restore
		/// the box text when a save is refused.
		/// </summary>
		public int AlteKontaktnummer = 0;

		// Änderungen an der Adresse speichern
		private void SaveContact_Click(object sender, System.EventArgs e)
		{
			// Empty or zero numbers are refused; the box is reset to the last valid number when
			// there was one.
			if (TextBoxKontaktnummer.Text.Trim() == "" || Convert.ToInt32(TextBoxKontaktnummer.Text.Trim()) == 0)
			{
				MessageBox.Show("Die angegebene Adressnummer ist ungültig.", "Fehler");
				if (AlteKontaktnummer != 0)
					TextBoxKontaktnummer.Text = AlteKontaktnummer.ToString();
				return;
			}
			
			bool AllowChange = false;

			// Sicherheitsabfrage
			if (AlteKontaktnummer.ToString() != TextBoxKontaktnummer.Text.Trim())
				if (MessageBox.Show("Adressnummer wirklich ändern?", "Sicherheitsabfrage", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)				
					AllowChange = true;
				else
					TextBoxKontaktnummer.Text = AlteKontaktnummer.ToString();

			try
			{	
				// New oder Geänderte Adresse
				if (_AktuellerKontakt.ItemState == DAL.Common.DALItemState.New | AllowChange)
				{				
					Kontakt Kont = new Kontakt((FirmenStammdaten) _FirmenDaten);
					Kont.Refresh(Convert.ToInt32(TextBoxKontaktnummer.Text), DAL.Common.DBAL.FetchDirection.equals);
					if (!Kont.Empty)
					{
						MessageBox.Show("Die angegebene Adressnummer existiert bereits.", "Fehler");
						if (AlteKontaktnummer != 0)
							TextBoxKontaktnummer.Text = AlteKontaktnummer.ToString();
						return;
					}
				}

				// EndCurrentEdit copies the bound box values into the item before Update writes
				// it; on an exception the message is shown and UpdateView is skipped.
				EndCurrentEdit();			
				_AktuellerKontakt.Update();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Fehler");
				return;
			}
			UpdateView();
		}
		// Kontakt löschen
		private void DeleteContact_Click(object sender, System.EventArgs e)
		{			
			// Notbremse
			if (_AktuellerKontakt.Empty) return;

			// Number is read before Delete so the refresh afterwards can search backward from it
			// and show the neighbouring contact.
			int	LastKontaktnummer = ((KontakteItem) _AktuellerKontakt).Kontaktnummer;

			// Sicherheitsabfrage bei bestehendem Datensatz
			if (_AktuellerKontakt.ItemState != DAL.Common.DALItemState.New)
			{
				System.Windows.Forms.DialogResult RetVal = 
                    System.Windows.Forms.MessageBox.Show(null, "Soll der aktuelle Datensatz tatsächlich gelöscht werden?", "Sicherheitsabfrage", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2 );		
				if (RetVal == DialogResult.No)
					return;			
			}

			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellerKontakt.Delete();
			_AktuellerKontakt.Refresh(LastKontaktnummer, DAL.Common.DBAL.FetchDirection.backward);
			SetupDataBindings();
			UpdateView();			
			SwitchTo(KontakteControlMaske.Kontaktdaten);
		}

		// Wenn nach der Kundennummer der Debitor für die Buchhaltung erstellt wird
		private void KontaktnummerChanged(object sender, System.EventArgs e)
		{
			// Notbremse
			if (_AktuellerKontakt.Empty) return;
			// Only unsaved contacts copy their typed number into the accounting field
			// VerrechnungskontoFIBU; text that int.Parse rejects, such as "" or "12a", leaves the
			// old value.
			if (_AktuellerKontakt.ItemState != DAL.Common.DALItemState.New) return;			

			try
			{			
				int BuchhaltungsNummer = int.Parse(TextBoxKontaktnummer.Text);
				_AktuellerKontakt.Kundenzusatzdaten.VerrechnungskontoFIBU = BuchhaltungsNummer;
			}
			catch {}

		}

		// Wenn TextBoxKontaktnummer oder TextBoxMatchCode den Kontakt wechselt
		private void ChangeKontakt(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// The event from TextBoxKontakt carries KontaktChangedEventArgs under a plain
			// EventArgs signature, hence the cast through object.
			KontaktChangedEventArgs EA = ((KontaktChangedEventArgs) (object) e);		
		
			// A null view means the typed number matched no list entry: an unsaved contact is just
			// renumbered, otherwise a new contact with that number is started. A found entry is
			// loaded by exact number.
			if (EA.KontaktView == null)
			{
				if (!_AktuellerKontakt.Empty && _AktuellerKontakt.ItemState == DALItemState.New)
					((KontakteItem) _AktuellerKontakt).Kontaktnummer = EA.KontaktNummer;
				else
					_AktuellerKontakt.New(EA.KontaktNummer);
			}
			else
				_AktuellerKontakt.Refresh(EA.KontaktNummer, DAL.Common.DBAL.FetchDirection.equals);
	
			SetupDataBindings();
			UpdateView();
			SwitchTo(KontakteControlMaske.Kontaktdaten);
			TextBoxKontaktnummer.SelectAll();
			TextBoxKontaktnummer.Select();
		}

		// Von außen eine Kundenansicht auswählen
		public void SwitchToContact(KontakteItemView Kontakt)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			// Loads by exact number, so only the Nummer of the passed view is used.
			_AktuellerKontakt.Refresh(Kontakt.Nummer, DAL.Common.DBAL.FetchDirection.equals);
			SetupDataBindings();
			UpdateView();
			SwitchTo(KontakteControlMaske.Kontaktdaten);			
		}

		// Wenn der aktive Tab wechselt wird, wird die sichtbare Maske upgedatet
		private void TabCtlKontaktdaten_TabChange(object sender, Teslab.TabControl.TabChangeEventArgs e)
		{
			// Indices outside 0 to 4 are ignored and the current mask stays.
			switch (e.Tab.Index)
			{
				case 0: SwitchTo(KontakteControlMaske.Kontaktdaten); break;
				case 1: SwitchTo(KontakteControlMaske.Zusatzdaten); break;
				case 2: SwitchTo(KontakteControlMaske.Aktivitäten); break;
				case 3: SwitchTo(KontakteControlMaske.Bemerkungen); break;
				case 4: SwitchTo(KontakteControlMaske.Kundeninfo); break;
			}
		}

		// In den Aktivitätenteil des Kontaktes wird gewechselt und die ausgewählte Aktivität eingestellt
		public void AktivitätSelected(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// A sender that is not an activity view ends the call after the bindings were already
			// cleared.
			AktivitätenItemView Akt = (sender as AktivitätenItemView);

			if (Akt == null) return;

			_AktuellerKontakt.Refresh(Akt.Kontaktnummer, DAL.Common.DBAL.FetchDirection.equals);		
	
			SetupDataBindings();
			UpdateView();
			SwitchTo(KontakteControlMaske.Aktivitäten);		
			// Set after SwitchTo, because SwitchTo refreshes the list and clears the current
			// activity.
			AktivitätenControl.ListViewActivities.SelectedAktivitätView = Akt;
		}

		// Die Maske des aktuellen Kunden umschalten
		public void SwitchTo(KontakteControlMaske Maske)
		{
			// The current mask is ended and unbound before another is chosen, so its edits reach
			// the item first.
			KontakteItem AktuellerKontakt = (KontakteItem) _AktuellerKontakt;

			// Aktuelle Maske deinitialisieren
			if (CurrentMaskeControl != null)
			{
				CurrentMaskeControl.EndCurrentEdit();	
				CurrentMaskeControl.ClearDataBindings();
			}	
	
			// Wenn der Kunde leer ist, wird zur Kundendatenmaske umgeschaltet
			if (_AktuellerKontakt.Empty)
				Maske = KontakteControlMaske.Kontaktdaten;	

			// Checks the mask being left, not the one requested: leaving Kundeninfo for a non-K
			// contact always lands on Kontaktdaten.
			if (!_AktuellerKontakt.Empty)
				if (AktuellerKontakt.Adressart != "K" && CurrentMaskeControl == this.KundeninfoControl)
					Maske = KontakteControlMaske.Kontaktdaten;

			// Neue Maske Initialisieren
			switch (Maske)
			{
				case KontakteControlMaske.Kontaktdaten:

					CurrentMaskeControl = this.KontaktdatenControl;

					break;
				
				case KontakteControlMaske.Zusatzdaten:

					// Zusatzdaten resolves to a different control per address type; any other type
					// falls back to Kontaktdaten, and Maske is changed too so the active tab
					// matches.
					switch (AktuellerKontakt.Adressart)
					{
						case "K":

							CurrentMaskeControl = KundenzusatzdatenControl;	break;

						case "L":
							CurrentMaskeControl = LieferantenzusatzdatenControl; break;

						case "M":

							CurrentMaskeControl = MitarbeiterzusatzdatenControl; break;

						default: 
							CurrentMaskeControl = this.KontaktdatenControl;
							Maske = KontakteControlMaske.Kontaktdaten;
							break;
					}
					break;

				case KontakteControlMaske.Aktivitäten:

					CurrentMaskeControl = AktivitätenControl; 
					// The activity list is reloaded for the new contact and the selection is
					// reset, so no activity is bound on entry.
					AktivitätenControl.UpdateListViewActivities(); 
					AktivitätenControl._AktuelleAktivität = null;
					AktivitätenControl.ClearDataBindings();
					
                    break;

				case KontakteControlMaske.Bemerkungen:
					CurrentMaskeControl = KontaktbemerkungenControl; break;

				case KontakteControlMaske.Kundeninfo:
					CurrentMaskeControl = this.KundeninfoControl; break;
			}

			// Derzeitige Maske eintragen
			CurrentMaske = Maske;

			// Neue Maske bei Betätigung des Reiters umschalten
			TabCtlKontaktdaten.ActiveTab = (int) CurrentMaske;

			// Neue Maske darstellen
			CurrentMaskeControl.SetupDataBindings();
			// All masks are docked Fill in the same area, so BringToFront is what makes the chosen
			// one visible.
			CurrentMaskeControl.UpdateView();
			CurrentMaskeControl.BringToFront();
			CurrentMaskeControl.Select();
			CurrentMaskeControl.Focus();
		}

		#endregion

		// Kunden-Steuerelement portiert sich beim size change
		protected override void OnSizeChanged(EventArgs e)
		{
			// The tab strip always spans the full control width.
			TabCtlKontaktdaten.Width = this.Width;
			base.OnSizeChanged (e);
		}
	}
}
