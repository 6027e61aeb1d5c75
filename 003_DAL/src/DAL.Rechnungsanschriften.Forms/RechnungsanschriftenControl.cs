/*
 * Edits the billing addresses of a customer. The control holds one current record in
 * _AktuelleRechnungsanschrift, creates it when the control is created, and shows the customer's
 * other addresses in the list view below the edit panel. Menu commands and lookup events replace
 * or change that record. Each of them first cancels or ends the pending edit and clears the data
 * bindings, then changes the record, then sets up the bindings again and calls UpdateView.
 * UpdateView turns the fields on or off depending on whether the record is empty. It also copies
 * the town shown in the combo box back into the record.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;


using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.DBAL;

using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Rechnungsanschriften.DBAL;


namespace DAL.Rechnungsanschriften.Forms
{
	//////////////////////////////////////////////////////////////
	// Class: RechnungsanschriftenControl
	//////////////////////////////////////////////////////////////
	//
	public partial class RechnungsanschriftenControl : ControlBaseFirmenDaten
	{
		//////////////////////////////////////////////////////////////	
		// Constructor
		//////////////////////////////////////////////////////////////
		// \brief Editieren
		//
		//
		public RechnungsanschriftenControl() : base( (FirmenDaten)null )
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		//////////////////////////////////////////////////////////////
		// Constructor: RechnungsanschriftenControl
		//////////////////////////////////////////////////////////////
		//
		// Params:
		//					fd	->
		//
		public RechnungsanschriftenControl( FirmenDaten fd ) : base( fd )
		{
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			// Registers the editing commands with their function keys. The parameterless
			// constructor skips this, so a control built that way has no commands.
			AddMenuItem( "Neu", new EventHandler( New_Click ), Shortcut.F2 );
			AddMenuItem( "Zurück", new EventHandler( Back_Click ), Shortcut.F3 );
			AddMenuItem( "Vorwärts", new EventHandler( Next_Click ), Shortcut.F4 );
			AddMenuItem( "Speichern", new EventHandler( Save_Click ), Shortcut.F6 );
			AddMenuItem( "Löschen", new EventHandler( Delete_Click ), Shortcut.F7 );
		}

		//////////////////////////////////////////////////////////////
		// Public Fields
		//////////////////////////////////////////////////////////////
		//
		public Rechnungsanschriften _AktuelleRechnungsanschrift = null;

		//////////////////////////////////////////////////////////////
		// Method: OnCreateControl
		//////////////////////////////////////////////////////////////
		//
		protected override void OnCreateControl()
		{
			// The base runs first; the code below then reads _FirmenDaten as FirmenStammdaten to
			// get the connection and table names.
			base.OnCreateControl();
			/////////////////////////////////////////////////////////
			// Create DAL Items
			/////////////////////////////////////////////////////////
			_AktuelleRechnungsanschrift = new Rechnungsanschriften(
				((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,
				((FirmenStammdaten)_FirmenDaten).Tabellennamen
			);
				
			// Moves the new record object one step forward, so the control opens on a fetched
			// record rather than on a blank one.
			_AktuelleRechnungsanschrift.Refresh( FetchDirection.Next );

			// The inherited _AktuellesDALStateItem now refers to the same object, so both names
			// always point to one record.
			_AktuellesDALStateItem		= _AktuelleRechnungsanschrift;
			


			/////////////////////////////////////////////////////////
			// Setup Event Handlers
			/////////////////////////////////////////////////////////
			TextBoxKundennummer.KontaktChanged += new EventHandler( KundeChanged );
			// The number box and the match-code box both lead to KundeChanged, so a lookup in
			// either one switches the customer.
			TextBoxKundenMatchCode.KontaktChanged += new EventHandler( KundeChanged );
			// Leaving the postcode box refills the town choices for the postcode just typed.
			TextBoxPLZ.Leave += new EventHandler( TextBoxPLZLeaveHandler );
			TextBoxAnschriftNummer.KontaktChanged += new EventHandler( TextBoxAnschriftNummer_KontaktChanged );
			// Picking a row in the list loads that billing address as the current record.
			RechnungsanschriftenListView.SelectedIndexChanged +=new EventHandler( RechnungsanschriftenListView_SelectedIndexChanged );

			/////////////////////////////////////////////////////////
			// Create ListView Ayholds
			/////////////////////////////////////////////////////////
			RechnungsanschriftenItem rea = (RechnungsanschriftenItem)_AktuelleRechnungsanschrift;
			// The list is filled only when the cast yields an item; it then shows the addresses of
			// the loaded record's customer.
			if( rea != null )
				RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( rea.Kunde );

			// Bindings come before UpdateView, because UpdateView reads the bound postcode text
			// and writes the town into the record.
			SetupDataBindings();
			UpdateView();
		}

		//////////////////////////////////////////////////////////////
		// Method: InitViewLists
		//////////////////////////////////////////////////////////////
		//
		public override void InitViewLists()
		{
			/////////////////////////////////////////////////////////
			// Create KundenViewList
			/////////////////////////////////////////////////////////
			KontakteViewList KundenViewList = ((FirmenStammdaten)_FirmenDaten).KundenViewList;
			// All three lookup boxes share one customer list, so an address number is searched
			// among the customers too.
			TextBoxKundennummer.KontakteViewList = KundenViewList;
			TextBoxKundenMatchCode.KontakteViewList = KundenViewList;
			TextBoxAnschriftNummer.KontakteViewList = KundenViewList;

			/////////////////////////////////////////////////////////
			// Create PostleizahlenViewList
			/////////////////////////////////////////////////////////
			ComboBoxOrt.Postleitzahlen = ((FirmenStammdaten)_FirmenDaten).Postleitzahlen;
		}


		//////////////////////////////////////////////////////////////
		// Method: BindToData
		//////////////////////////////////////////////////////////////
		//
		// Returns:
		//					bool	->
		//
		public override bool BindToData()
		{
			// With no record loaded, no bindings are added. The address box shows
			// KontakteItemView.KeineAdresse and the method returns false.
			if( _AktuelleRechnungsanschrift.Empty )
			{
				TextBoxAnschriftNummer.KontaktView = KontakteItemView.KeineAdresse;
				return false;
			}
			RechnungsanschriftenItem rea = (RechnungsanschriftenItem)_AktuelleRechnungsanschrift;
			/////////////////////////////////////////////////////////
			// Setup Kunde
			/////////////////////////////////////////////////////////
			TextBoxKundennummer.KontaktView				= rea.Kunde;
			// The customer boxes get the value directly instead of through a binding, so editing
			// them never writes into the record.
			TextBoxKundenMatchCode.KontaktView			= rea.Kunde;

			/////////////////////////////////////////////////////////
			// Setup RE-Anschrift
			/////////////////////////////////////////////////////////
			TextBoxAnschriftNummer.DataBindings.Add( "KontaktView",
				rea, "Anschrift" );
			// Each Add ties a control property to a named property of rea. WinForms throws when
			// the same control property is bound twice, so these bindings must be removed before
			// this method runs again for another record.
			TextBoxAnrede.DataBindings.Add(	"Text",	rea, "Anrede" );
			TextBoxZuname.DataBindings.Add(	"Text",	rea, "Zuname" );
			TextBoxVorname.DataBindings.Add( "Text", rea, "Vorname" );
			TextBoxName2.DataBindings.Add( "Text", rea, "Name2" );
			TextBoxName3.DataBindings.Add( "Text", rea, "Name3" );
			TextBoxPLZ.DataBindings.Add( "Text", rea, "PLZ" );
			TextBoxLand.DataBindings.Add( "Text", rea, "Land" );
			TextBoxStrasse.DataBindings.Add( "Text", rea, "Strasse" );
			// The town is bound through the combo box's Text, the same value that UpdateView
			// copies into rea.Ort.
			ComboBoxOrt.DataBindings.Add(	"Text",	rea, "Ort" );
			return true;
		}

		//////////////////////////////////////////////////////////////
		// Method: UpdateView
		//////////////////////////////////////////////////////////////
		// \brief TextBox-Inhalte an Datenbankstatus anpassen
		//
		//
		public override void UpdateView()
		{
			// Layout stays suspended while up to eighteen properties change, and resumes at the
			// end.
			SuspendLayout();

			// Only the address fields depend on a record being loaded. The customer boxes stay
			// enabled, so a customer can still be chosen when the record is empty.
			TextBoxAnschriftNummer.Enabled			= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxAnrede.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxZuname.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxVorname.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxName2.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxName3.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxPLZ.Enabled						= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxLand.Enabled						= !( _AktuelleRechnungsanschrift.Empty );
			TextBoxStrasse.Enabled					= !( _AktuelleRechnungsanschrift.Empty );
			ComboBoxOrt.Enabled						= !( _AktuelleRechnungsanschrift.Empty );

			if( _AktuelleRechnungsanschrift.Empty )
			{
				// An empty record leaves the text boxes blank, so no values from the last record
				// stay visible.
				TextBoxAnrede.Text				= "";
				TextBoxZuname.Text				= "";
				TextBoxVorname.Text				= "";
				TextBoxName2.Text				= "";
				TextBoxName3.Text				= "";
				TextBoxPLZ.Text					= "";
				TextBoxLand.Text				= "";
				TextBoxStrasse.Text				= "";
			}
			else
			{
				// Refills the town choices for the current postcode, then stores whatever town the
				// combo box shows in the record. A postcode taken from a contact therefore also
				// fixes the town.
				ComboBoxOrt.UpdateComboBoxOrtItems( TextBoxPLZ.Text );
				RechnungsanschriftenItem rea=(RechnungsanschriftenItem)_AktuelleRechnungsanschrift;
				rea.Ort = ComboBoxOrt.Text;

			}
			ResumeLayout();
		}



		//////////////////////////////////////////////////////////////
		// Event Handler: TextBoxPLZLeaveHandler
		//////////////////////////////////////////////////////////////
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void TextBoxPLZLeaveHandler( object sender, EventArgs e )
		{
			// The edit ends before the postcode text is read for the town lookup.
			EndCurrentEdit();
			ComboBoxOrt.UpdateComboBoxOrtItems( TextBoxPLZ.Text );
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: New_Click
		//////////////////////////////////////////////////////////////
		// \brief Neuen Datensatz erstellen
		//
		// Nach Erstellung des Datensatzes gleich in den Kundennummer-Textbox gehen.
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void New_Click( object sender, EventArgs e )
		{
			KontakteItemView Kunde = TextBoxKundennummer.KontaktView;
			// A new address needs a customer; with none chosen in the number box, the command does
			// nothing.
			if( Kunde == null )
				return;

			// Pending input for the old record is dropped, not saved, before the new record
			// replaces it.
			CancelCurrentEdit();
			ClearDataBindings();

			GetUIDNummerCommand command = new GetUIDNummerCommand(
				((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,
				((FirmenStammdaten)_FirmenDaten).Tabellennamen
			);
			// The UID number is looked up by the customer's ID here. Save looks it up again by the
			// address contact's ID and overwrites it.
			string UID_Nr = command.GetUIDNummer( Kunde.ID );

			_AktuelleRechnungsanschrift.New( Kunde, UID_Nr );
			
			SetupDataBindings();
			UpdateView();

			TextBoxKundennummer.SelectAll();
			// Focus goes back to the customer number with its text selected, ready for typing
			// over.
			TextBoxKundennummer.Select();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: Back_Click
		//////////////////////////////////////////////////////////////
		// \brief vorigen Datensatz holen
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void Back_Click( object sender,EventArgs e )
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// Steps to the previous record in fetch order; Next_Click does the same forward.
			_AktuelleRechnungsanschrift.Refresh( FetchDirection.Previous );

			// The list is reloaded for the customer of the record now loaded, so it follows
			// navigation across customers.
			RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( ((RechnungsanschriftenItem)_AktuelleRechnungsanschrift).Kunde );

			SetupDataBindings();
			UpdateView();

			// After moving, focus returns to the customer number box.
			TextBoxKundennummer.Focus();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: Next_Click
		//////////////////////////////////////////////////////////////
		// \brief nächsten Datensatz holen
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void Next_Click( object sender,EventArgs e )
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// Same steps as Back_Click, but fetching forward.
			_AktuelleRechnungsanschrift.Refresh( FetchDirection.Next );

			// Reloads the list for the customer of the newly fetched record.
			RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( ((RechnungsanschriftenItem)_AktuelleRechnungsanschrift).Kunde );

			SetupDataBindings();
			UpdateView();

			TextBoxKundennummer.Focus();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: Save_Click
		//////////////////////////////////////////////////////////////
		// \brief Änderungen speichern
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void Save_Click( object sender,EventArgs e )
		{
			// Saving an empty record is skipped.
			if( _AktuelleRechnungsanschrift.Empty )
				return;

			// Unlike navigation, this commits the typed values into the record before it is
			// written.
			EndCurrentEdit();

			RechnungsanschriftenItem rea = (RechnungsanschriftenItem)_AktuelleRechnungsanschrift;
			GetUIDNummerCommand command = new GetUIDNummerCommand(
				((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,
				((FirmenStammdaten)_FirmenDaten).Tabellennamen
			);
			// The UID number follows the chosen address contact, not the customer, at the time of
			// saving.
			rea.UID_Nr = command.GetUIDNummer( rea.Anschrift.ID );

			_AktuelleRechnungsanschrift.Update();

			// The list is reloaded so the saved values and any new row appear.
			RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( ((RechnungsanschriftenItem)_AktuelleRechnungsanschrift).Kunde );
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: Delete_Click
		//////////////////////////////////////////////////////////////
		// \brief Datensatz löschen
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void Delete_Click( object sender,EventArgs e )
		{
			// Deleting an empty record is skipped.
			if( _AktuelleRechnungsanschrift.Empty )
				return;

			EndCurrentEdit();
			ClearDataBindings();

			// The customer is taken from the number box and read before Delete, so the list can
			// still be reloaded for that customer afterwards.
			KontakteItemView Kunde = TextBoxKundennummer.KontaktView;

			_AktuelleRechnungsanschrift.Delete();
			
			RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( Kunde );

			// No bindings are set up again after a delete; UpdateView alone refreshes the enabled
			// state and the field texts.
			UpdateView();
			TextBoxKundennummer.SelectAll();
			TextBoxKundenMatchCode.Select();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: KundeChanged
		//////////////////////////////////////////////////////////////
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void KundeChanged( object sender, EventArgs e )
		{
			// The cast requires KontaktChangedEventArgs; the null check is an assertion and runs
			// only in debug builds.
			KontaktChangedEventArgs kcargs = (KontaktChangedEventArgs)e;
			Debug.Assert( kcargs.KontaktView!=null );

			CancelCurrentEdit();
			ClearDataBindings();

			// Emptying the record makes UpdateView disable and blank the address fields until New
			// or a list pick loads a record.
			_AktuelleRechnungsanschrift.Clear();
			TextBoxKundennummer.KontaktView				= kcargs.KontaktView;
			// Both customer boxes are set to the chosen contact, whichever of them raised the
			// event.
			TextBoxKundenMatchCode.KontaktView			= kcargs.KontaktView;

			// The list now shows the billing addresses of the newly chosen customer.
			RechnungsanschriftenListView.RechnungsanschriftenViewList = _FirmenDaten.RechnungsanschriftenViewList( kcargs.KontaktView );

			TextBoxAnschriftNummer.Select();

			UpdateView();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: TextBoxAnschriftNummer_KontaktChanged
		//////////////////////////////////////////////////////////////
		// \brief neue Anschrift aus TextBoxAnschriftNummer übernehmen
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void TextBoxAnschriftNummer_KontaktChanged( object sender, System.EventArgs e )
		{
			// Without a loaded record there is nothing to copy the chosen address into.
			if( _AktuelleRechnungsanschrift.Empty )
				return;

			KontaktChangedEventArgs kcargs = (KontaktChangedEventArgs)e;
			Debug.Assert( kcargs.KontaktView!=null );

			CancelCurrentEdit();
			ClearDataBindings();

			RechnungsanschriftenItem rea = (RechnungsanschriftenItem)_AktuelleRechnungsanschrift;
			// Copies name and address from the chosen contact into the record. The town is not
			// copied; UpdateView sets it from the combo box after refilling it for the new
			// postcode.
			rea.Anschrift = kcargs.KontaktView;
			rea.Anrede = kcargs.KontaktView.Anrede;
			rea.Zuname = kcargs.KontaktView.Zuname;
			rea.Vorname = kcargs.KontaktView.Vorname;
			rea.Name2 = kcargs.KontaktView.Name2;
			rea.Name3 = kcargs.KontaktView.Name3;
			rea.PLZ			= kcargs.KontaktView.PLZ;
			rea.Land	= kcargs.KontaktView.Land;
			rea.Strasse	= kcargs.KontaktView.Strasse;

			// Rebinding pushes the copied values into the text boxes.
			SetupDataBindings();
			UpdateView();

			TextBoxAnschriftNummer.Select();
		}

		//////////////////////////////////////////////////////////////
		// Event Handler: RechnungsanschriftenListView_SelectedIndexChanged
		//////////////////////////////////////////////////////////////
		// \brief aktuelle Rechnungsanschrift ändern
		//
		//
		// Params:
		//					sender	->
		//					e		->
		//
		private void RechnungsanschriftenListView_SelectedIndexChanged( object sender, EventArgs e )
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// When the list has no selection, the record stays as it was, but the bindings are
			// still rebuilt.
			if( RechnungsanschriftenListView.SelectedRechnungsanschriftView != null )
				_AktuelleRechnungsanschrift.Refresh( RechnungsanschriftenListView.SelectedRechnungsanschriftView );

			SetupDataBindings();
			UpdateView();
		}
	}
}
