using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Artikel.Forms;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using DAL.Statistik.Reports;
using DAL.Textbaustein.Forms;
using Teslab.DoubleTextBox;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Bearbeitung eines Belegs der Kopfzeilenart (Angebot, Auftrag, Materialschein, Bestellung):
	/// Kopf mit Kunde bzw. Lieferant, Auftragsart und Daten, Positionen mit Artikel oder Textbaustein,
	/// Menge, Preis und Rabatten; speichern, blättern, drucken über die ABRELI-Belege. Ein Auftrag
	/// bekommt Auftragsbestätigung, Lieferschein und Rechnung mit Nummern aus den Belegnummern.
	/// </summary>
	public class AuftragControl : ControlBaseFirmenDaten
	{
		protected Kopfzeilenart _Kopfzeilenart;
		protected Kopfzeile _Kopfzeile;
		protected Position _Position;

		private Panel PanelKopf;
		private TextBox TxtNummer;
		private TextBoxKontakt TxtKunde;
		private TextBox TxtZuname;
		private TextBox TxtVorname;
		private TextBox TxtStrasse;
		private TextBox TxtPLZ;
		private TextBox TxtOrt;
		private ComboBoxKonstante ComboBoxAuftragsart;
		private DateTimePicker DatumBeleg;
		private DateTimePicker DatumLieferung;
		private TextBox TxtBezeichnung;
		private TextBox TxtBestellzeichen;
		private DoubleTextBox TxtAuftragsrabatt;
		private Label LblBelege;
		private Panel PanelPosition;
		private TextBoxArtikel TxtArtikel;
		private ComboBoxTextbaustein ComboBoxText;
		private TextBox TxtText;
		private DoubleTextBox TxtMenge;
		private DoubleTextBox TxtLiefermenge;
		private DoubleTextBox TxtPreis;
		private DoubleTextBox TxtKonditionenrabatt;
		private DoubleTextBox TxtSonderrabatt;
		private ListView ListViewPositionen;
		private Label LblSummen;

		private MenuItem MenuAuftragsbestätigung;
		private MenuItem MenuLieferschein;
		private MenuItem MenuRechnung;

		public AuftragControl(FirmenDaten fd, Kopfzeilenart Kopfzeilenart) : base(fd)
		{
			_Kopfzeilenart=Kopfzeilenart;
			InitializeComponent();
			AddMenuItem("Neuer Beleg",new EventHandler(Neu_Click),Shortcut.F2);
			AddMenuItem("Rückwärts",new EventHandler(Rückwärts_Click),Shortcut.F3);
			AddMenuItem("Vorwärts",new EventHandler(Vorwärts_Click),Shortcut.F4);
			AddMenuItem("Neue Position",new EventHandler(NeuePosition_Click),Shortcut.F5);
			AddMenuItem("Speichern",new EventHandler(Speichern_Click),Shortcut.F6);
			AddMenuItem("Löschen",new EventHandler(Löschen_Click),Shortcut.F7);
			AddMenuItem("Position löschen",new EventHandler(PositionLöschen_Click),Shortcut.ShiftF7);
			AddMenuItem("Drucken",new EventHandler(Drucken_Click),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(Druckvorschau_Click),Shortcut.F9);
			if(Kopfzeilenart==Kopfzeilenart.Auftrag)
			{
				MenuAuftragsbestätigung=new MenuItem("Auftragsbestätigung",new EventHandler(Auftragsbestätigung_Click),Shortcut.CtrlB);
				MenuLieferschein=new MenuItem("Lieferschein",new EventHandler(Lieferschein_Click),Shortcut.CtrlL);
				MenuRechnung=new MenuItem("Rechnung",new EventHandler(Rechnung_Click),Shortcut.CtrlR);
				AddMenuItem(MenuAuftragsbestätigung);
				AddMenuItem(MenuLieferschein);
				AddMenuItem(MenuRechnung);
			}
		}

		protected FirmenStammdaten Firma
		{
			get { return (FirmenStammdaten)_FirmenDaten; }
		}

		protected override void OnCreateControl()
		{
			_Kopfzeile=new Kopfzeile(Firma,_Kopfzeilenart);
			_AktuellesDALStateItem=_Kopfzeile;
			base.OnCreateControl();
			SetupDataBindings();
			UpdateView();
		}

		#region Aufbau
		private void InitializeComponent()
		{
			string kunde=_Kopfzeilenart==Kopfzeilenart.Bestellung ? "Lieferant" : "Kunde";
			switch(_Kopfzeilenart)
			{
				case Kopfzeilenart.Angebot: HeaderText="Angebote bearbeiten"; ProgID="A110:"; break;
				case Kopfzeilenart.Auftrag: HeaderText="Aufträge bearbeiten"; ProgID="A210:"; break;
				case Kopfzeilenart.Materialerfassung: HeaderText="Materialerfassung bearbeiten"; ProgID="A310:"; break;
				default: HeaderText="Bestellungen bearbeiten"; ProgID="A410:"; break;
			}
			Name="AuftragControl";
			Size=new Size(760,560);

			PanelKopf=new Panel();
			PanelKopf.Dock=DockStyle.Top;
			PanelKopf.Height=150;
			TxtNummer=Feld<TextBox>(PanelKopf,"Nummer",8,8,80);
			TxtNummer.KeyDown+=new KeyEventHandler(TxtNummer_KeyDown);
			TxtKunde=Feld<TextBoxKontakt>(PanelKopf,kunde,8,32,80);
			TxtKunde.KontaktChanged+=new EventHandler(TxtKunde_KontaktChanged);
			TxtZuname=Feld<TextBox>(PanelKopf,"Name",8,56,200);
			TxtVorname=Feld<TextBox>(PanelKopf,"Vorname",8,80,200);
			TxtStrasse=Feld<TextBox>(PanelKopf,"Strasse",8,104,200);
			TxtPLZ=Feld<TextBox>(PanelKopf,"PLZ / Ort",8,128,50);
			TxtOrt=new TextBox();
			TxtOrt.SetBounds(148,128,146,20);
			PanelKopf.Controls.Add(TxtOrt);
			ComboBoxAuftragsart=Feld<ComboBoxKonstante>(PanelKopf,_Kopfzeilenart==Kopfzeilenart.Bestellung ? "Bestellart" : "Auftragsart",320,8,160);
			ComboBoxAuftragsart.DropDownStyle=ComboBoxStyle.DropDownList;
			DatumBeleg=Feld<DateTimePicker>(PanelKopf,"Datum",320,32,110);
			DatumBeleg.Format=DateTimePickerFormat.Short;
			DatumLieferung=Feld<DateTimePicker>(PanelKopf,"Lieferdatum",320,56,110);
			DatumLieferung.Format=DateTimePickerFormat.Short;
			DatumLieferung.ShowCheckBox=true;
			TxtBezeichnung=Feld<TextBox>(PanelKopf,"Bezeichnung",320,80,250);
			TxtBestellzeichen=Feld<TextBox>(PanelKopf,"Ihr Zeichen",320,104,250);
			TxtAuftragsrabatt=Feld<DoubleTextBox>(PanelKopf,"Rabatt (-%/Betrag)",320,128,80);
			LblBelege=new Label();
			LblBelege.SetBounds(590,8,240,130);
			PanelKopf.Controls.Add(LblBelege);

			PanelPosition=new Panel();
			PanelPosition.Dock=DockStyle.Top;
			PanelPosition.Height=104;
			TxtArtikel=Feld<TextBoxArtikel>(PanelPosition,"Artikel",8,8,120);
			TxtArtikel.ArtikelChanged+=new EventHandler(TxtArtikel_ArtikelChanged);
			Label text=new Label();
			text.Text="Textbaustein";
			text.SetBounds(250,11,80,16);
			PanelPosition.Controls.Add(text);
			ComboBoxText=new ComboBoxTextbaustein();
			ComboBoxText.SetBounds(330,4,300,24);
			ComboBoxText.TextbausteinChanged+=new EventHandler(ComboBoxText_TextbausteinChanged);
			PanelPosition.Controls.Add(ComboBoxText);
			TxtText=Feld<TextBox>(PanelPosition,"Text",8,32,500);
			TxtText.Multiline=true;
			TxtText.Height=40;
			TxtMenge=Feld<DoubleTextBox>(PanelPosition,"Menge",8,76,60,50);
			TxtLiefermenge=Feld<DoubleTextBox>(PanelPosition,"geliefert",130,76,60,55);
			TxtPreis=Feld<DoubleTextBox>(PanelPosition,"Preis",260,76,80,40);
			TxtKonditionenrabatt=Feld<DoubleTextBox>(PanelPosition,"Rabatt %",395,76,50,55);
			TxtSonderrabatt=Feld<DoubleTextBox>(PanelPosition,"Sonderrabatt %",515,76,50,95);
			foreach(Control c in new Control[] {TxtText,TxtMenge,TxtLiefermenge,TxtPreis,TxtKonditionenrabatt,TxtSonderrabatt})
				c.Validated+=new EventHandler(Position_Validated);

			ListViewPositionen=new ListView();
			ListViewPositionen.Dock=DockStyle.Fill;
			ListViewPositionen.View=View.Details;
			ListViewPositionen.FullRowSelect=true;
			ListViewPositionen.HideSelection=false;
			ListViewPositionen.MultiSelect=false;
			foreach(string spalte in new string[] {"Pos","Artikel","Text","Menge","ME","Preis","Rabatt %","Betrag","USt %","Lieferschein"})
				ListViewPositionen.Columns.Add(spalte,spalte=="Text" ? 240 : 64,spalte=="Artikel" || spalte=="Text" || spalte=="ME" ? HorizontalAlignment.Left : HorizontalAlignment.Right);
			ListViewPositionen.SelectedIndexChanged+=new EventHandler(ListViewPositionen_SelectedIndexChanged);

			LblSummen=new Label();
			LblSummen.Dock=DockStyle.Bottom;
			LblSummen.Height=22;
			LblSummen.TextAlign=ContentAlignment.MiddleRight;

			Controls.Add(ListViewPositionen);
			Controls.Add(LblSummen);
			Controls.Add(PanelPosition);
			Controls.Add(PanelKopf);
		}

		/// <summary>
		/// Ein Eingabefeld mit Beschriftung links davon
		/// </summary>
		private static T Feld<T>(Panel Panel, string Beschriftung, int X, int Y, int Breite) where T : Control, new()
		{
			return Feld<T>(Panel,Beschriftung,X,Y,Breite,X>300 ? 110 : 80);
		}

		private static T Feld<T>(Panel Panel, string Beschriftung, int X, int Y, int Breite, int Beschriftungsbreite) where T : Control, new()
		{
			Label l=new Label();
			l.Text=Beschriftung;
			l.SetBounds(X,Y+3,Beschriftungsbreite,16);
			T feld=new T();
			feld.SetBounds(X+Beschriftungsbreite,Y,Breite,20);
			Panel.Controls.Add(l);
			Panel.Controls.Add(feld);
			return feld;
		}
		#endregion

		#region ControlBase
		public override void InitViewLists()
		{
			TxtKunde.KontakteViewList=_Kopfzeilenart==Kopfzeilenart.Bestellung ? Firma.LieferantenViewList : Firma.KundenViewList;
			TxtArtikel.ArtikelViewList=Firma.ArtikelViewList();
			ComboBoxText.Textbausteine=Firma.Textbausteine;
			ComboBoxAuftragsart.Konstanten=_Kopfzeilenart==Kopfzeilenart.Bestellung ? Firma.Konstanten.Bestellart : Firma.Konstanten.Auftragsart;
		}

		public override bool BindToData()
		{
			if(_Kopfzeile==null || _Kopfzeile.Empty)
				return false;
			TxtZuname.DataBindings.Add("Text",_Kopfzeile,"Zuname");
			TxtVorname.DataBindings.Add("Text",_Kopfzeile,"Vorname");
			TxtStrasse.DataBindings.Add("Text",_Kopfzeile,"Strasse");
			TxtPLZ.DataBindings.Add("Text",_Kopfzeile,"PLZ");
			TxtOrt.DataBindings.Add("Text",_Kopfzeile,"Ort");
			TxtBezeichnung.DataBindings.Add("Text",_Kopfzeile,"Bezeichnung");
			TxtBestellzeichen.DataBindings.Add("Text",_Kopfzeile,"Bestellzeichen");
			TxtAuftragsrabatt.DataBindings.Add("Value",_Kopfzeile,"Auftragsrabatt");
			ComboBoxAuftragsart.DataBindings.Add("SelectedKonstante",_Kopfzeile,"Auftragsart");
			DatumBeleg.DataBindings.Add("Value",_Kopfzeile,_Kopfzeilenart==Kopfzeilenart.Angebot ? "Angebotsdatum" : "Auftragsdatum");
			DatumLieferung.Checked=_Kopfzeile.Lieferdatum!=DateTime.MinValue;
			DatumLieferung.Value=DatumLieferung.Checked ? _Kopfzeile.Lieferdatum : DateTime.Today;
			TxtKunde.KontaktView=_Kopfzeile.Kunde;
			PositionZeigen();
			return true;
		}

		/// <summary>
		/// Zeigt die aktuelle Position. Ihre Felder sind nicht gebunden: eine Bindung bliebe unter Mono nach
		/// DataBindings.Clear() am Feld hängen und schriebe die Werte der nächsten Position in diese.
		/// </summary>
		private void PositionZeigen()
		{
			Position p=_Position!=null ? _Position : new Position(_Kopfzeile);
			TxtText.Text=p.Bezeichnung;
			TxtMenge.Value=p.Bestellmenge;
			TxtLiefermenge.Value=p.Liefermenge;
			TxtPreis.Value=p.Preis;
			TxtKonditionenrabatt.Value=p.Konditionenrabatt;
			TxtSonderrabatt.Value=p.Sonderrabatt;
			TxtArtikel.ArtikelItemView=null;
			TxtArtikel.Text=ArtikelnummerConverter.ToView(p.Artikelnummer);
		}

		public override void EndCurrentEdit()
		{
			base.EndCurrentEdit();
			if(_Kopfzeile!=null && !_Kopfzeile.Empty)
			{
				DateTime lieferdatum=DatumLieferung.Checked ? DatumLieferung.Value.Date : DateTime.MinValue;
				if(lieferdatum!=_Kopfzeile.Lieferdatum)
					_Kopfzeile.Lieferdatum=lieferdatum;
			}
			if(_Position==null)
				return;
			if(TxtText.Text!=_Position.Bezeichnung)
				_Position.Bezeichnung=TxtText.Text;
			if(TxtMenge.Value!=_Position.Bestellmenge)
				_Position.Bestellmenge=TxtMenge.Value;
			if(TxtLiefermenge.Value!=_Position.Liefermenge)
				_Position.Liefermenge=TxtLiefermenge.Value;
			if(TxtPreis.Value!=_Position.Preis)
				_Position.Preis=TxtPreis.Value;
			if(TxtKonditionenrabatt.Value!=_Position.Konditionenrabatt)
				_Position.Konditionenrabatt=TxtKonditionenrabatt.Value;
			if(TxtSonderrabatt.Value!=_Position.Sonderrabatt)
				_Position.Sonderrabatt=TxtSonderrabatt.Value;
		}

		public override void UpdateView()
		{
			bool beleg=_Kopfzeile!=null && !_Kopfzeile.Empty;
			bool änderbar=beleg && (_Kopfzeile.Rechnungsnummer==0 || JaNein(Firma.Konfigurationen.GedruckteRechnungÄnderbar(Auftragsart)));
			TxtNummer.Enabled=true;
			foreach(Control c in PanelKopf.Controls)
				if(c!=TxtNummer)
					c.Enabled=änderbar;
			PanelPosition.Enabled=änderbar && _Position!=null;
			TxtLiefermenge.Enabled=_Kopfzeilenart==Kopfzeilenart.Auftrag;
			TxtNummer.Text=beleg && _Kopfzeile.Verwaltungsnummer!=0 ? _Kopfzeile.Verwaltungsnummer.ToString() : "";
			if(!beleg)
				foreach(Control c in new Control[] {TxtZuname,TxtVorname,TxtStrasse,TxtPLZ,TxtOrt,TxtBezeichnung,TxtBestellzeichen,TxtText,TxtKunde,TxtArtikel})
					c.Text="";
			if(!beleg || _Position==null)
				TxtText.Text="";
			if(_Kopfzeilenart==Kopfzeilenart.Auftrag)
			{
				BelegeKonfigurationItem belege=new BelegeKonfigurationItem(Neu(Firma.Konfigurationen.Belege(Auftragsart)));
				MenuAuftragsbestätigung.Enabled=beleg && belege.Auftragsbestätigung;
				MenuLieferschein.Enabled=beleg && belege.Lieferschein;
				MenuRechnung.Enabled=beleg && belege.Rechnung;
			}
			LblBelege.Text=beleg ? Belegnummern() : "";
			PositionenAnzeigen();
		}
		#endregion

		#region Anzeige
		private string Belegnummern()
		{
			string s="";
			if(_Kopfzeile.Angebotsnummer!=0)
				s+="Angebot "+_Kopfzeile.Angebotsnummer+"\n";
			if(_Kopfzeile.Auftragsbestätigungsnummer!=0)
				s+="Auftragsbestätigung "+_Kopfzeile.Auftragsbestätigungsnummer+" vom "+_Kopfzeile.Auftragsbestätigungsdatum.ToString("dd.MM.yyyy")+"\n";
			if(_Kopfzeile.Lieferscheinnummer!=0)
				s+="Lieferschein "+_Kopfzeile.Lieferscheinnummer+" vom "+_Kopfzeile.Lieferscheindatum.ToString("dd.MM.yyyy")+"\n";
			if(_Kopfzeile.Rechnungsnummer!=0)
				s+="Rechnung "+_Kopfzeile.Rechnungsnummer+" vom "+_Kopfzeile.Rechnungsdatum.ToString("dd.MM.yyyy")+"\n";
			return s;
		}

		/// <summary>
		/// Zeigt die Positionen und die Summen; die aktuelle Position bleibt gewählt
		/// </summary>
		private void PositionenAnzeigen()
		{
			ListViewPositionen.SelectedIndexChanged-=new EventHandler(ListViewPositionen_SelectedIndexChanged);
			ListViewPositionen.BeginUpdate();
			ListViewPositionen.Items.Clear();
			if(_Kopfzeile!=null && !_Kopfzeile.Empty)
				for(int i=0;i<_Kopfzeile.Positionen.Count;i++)
				{
					Position p=_Kopfzeile.Positionen[i];
					ListViewItem item=new ListViewItem(new string[] {(i+1).ToString(),ArtikelnummerConverter.ToView(p.Artikelnummer),p.Bezeichnung.Replace("\r\n"," "),
						MLReport.MengenString(p.Bestellmenge,p.Nachkommastellen),p.Mengeneinheit!=null ? p.Mengeneinheit.Wert : "",p.Preis.ToString("#,##0.00"),
						p.Konditionenrabatt!=0 || p.Sonderrabatt!=0 ? p.Konditionenrabatt.ToString("0.##")+(p.Sonderrabatt!=0 ? " + "+p.Sonderrabatt.ToString("0.##") : "") : "",
						p.Nettowert.ToString("#,##0.00"),p.Umsatzsteuer.ToString("0.##"),p.Lieferscheinnummer!=0 ? p.Lieferscheinnummer.ToString() : ""});
					item.Tag=p;
					ListViewPositionen.Items.Add(item);
					if(p==_Position)
						item.Selected=true;
				}
			ListViewPositionen.EndUpdate();
			ListViewPositionen.SelectedIndexChanged+=new EventHandler(ListViewPositionen_SelectedIndexChanged);
			LblSummen.Text=_Kopfzeile!=null && !_Kopfzeile.Empty ?
				"Netto "+_Kopfzeile.Nettobetrag.ToString("#,##0.00")+"   USt "+_Kopfzeile.Umsatzsteuerbetrag.ToString("#,##0.00")+"   Brutto "+_Kopfzeile.Bruttobetrag.ToString("#,##0.00") : "";
		}

		protected KonstantenItemView Auftragsart
		{
			get { return _Kopfzeile.Auftragsart!=null ? _Kopfzeile.Auftragsart : new KonstantenItemView("","",0); }
		}

		private DAL.Konfiguration.Konfiguration Neu(KonfigurationItemView Vorlage)
		{
			DAL.Konfiguration.Konfiguration k=new DAL.Konfiguration.Konfiguration(Firma.Database.ServerConnection,Firma.Tabellennamen);
			k.New(Vorlage,Vorlage.Nummer);
			return k;
		}

		protected bool JaNein(KonfigurationItemView Konfiguration)
		{
			return new JaNeinKonfigurationItem(Neu(Konfiguration)).Value;
		}

		/// <summary>
		/// Bindet die Felder neu an Beleg und Position und zeigt sie
		/// </summary>
		protected void Anzeigen()
		{
			SetupDataBindings();
			UpdateView();
		}
		#endregion

		#region Beleg
		protected virtual void Neu_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.New();
			if(_Kopfzeilenart==Kopfzeilenart.Auftrag && JaNein(Firma.Konfigurationen.DatumAlsLieferdatumVorschlagen(Auftragsart)))
				_Kopfzeile.Lieferdatum=DateTime.Today;
			_Position=_Kopfzeile.NeuePosition();
			Anzeigen();
			TxtKunde.Focus();
		}

		private void Blättern(FetchDirection Richtung)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.Refresh(Richtung);
			ErstePosition();
			Anzeigen();
		}

		private void ErstePosition()
		{
			_Position=_Kopfzeile.Positionen.Count>0 ? _Kopfzeile.Positionen[0] : null;
		}

		private void Rückwärts_Click(object sender, EventArgs e)
		{
			Blättern(FetchDirection.Previous);
		}

		private void Vorwärts_Click(object sender, EventArgs e)
		{
			Blättern(FetchDirection.Next);
		}

		private void TxtNummer_KeyDown(object sender, KeyEventArgs e)
		{
			int nummer;
			if(e.KeyCode!=Keys.Enter || !int.TryParse(TxtNummer.Text,out nummer))
				return;
			CancelCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.Refresh(nummer,FetchDirection.Exact);
			ErstePosition();
			Anzeigen();
		}

		/// <summary>
		/// Speichert den Beleg; ohne Positionen wird er nicht gespeichert. false, wenn nicht gespeichert.
		/// </summary>
		protected bool Speichern()
		{
			if(_Kopfzeile.Empty)
				return false;
			EndCurrentEdit();
			foreach(Position p in _Kopfzeile.Positionen.ToArray())
				if(p.ArtikelID==Guid.Empty && p.Bezeichnung.Trim().Length==0)
					_Kopfzeile.PositionLöschen(p);
			if(_Kopfzeile.Positionen.Count==0)
			{
				MessageBox.Show("Ein Beleg ohne Positionen wird nicht gespeichert.","Keine Positionen",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				if(_Position!=null && !_Kopfzeile.Positionen.Contains(_Position))
					_Position=_Kopfzeile.NeuePosition();
				Anzeigen();
				return false;
			}
			if(!_Kopfzeile.Positionen.Contains(_Position))
				ErstePosition();
			_Kopfzeile.Update();
			Anzeigen();
			return true;
		}

		protected virtual void Speichern_Click(object sender, EventArgs e)
		{
			Speichern();
		}

		private void Löschen_Click(object sender, EventArgs e)
		{
			if(_Kopfzeile.Empty)
				return;
			if(MessageBox.Show("Beleg "+_Kopfzeile.Verwaltungsnummer+" löschen?",HeaderText,MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)
				return;
			CancelCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.Delete();
			_Position=null;
			Anzeigen();
		}

		private void TxtKunde_KontaktChanged(object sender, EventArgs e)
		{
			KontaktChangedEventArgs k=e as KontaktChangedEventArgs;
			if(_Kopfzeile.Empty || k==null || k.KontaktView==null)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.Kunde=k.KontaktView;
			Anzeigen();
		}
		#endregion

		#region Positionen
		private void NeuePosition_Click(object sender, EventArgs e)
		{
			if(_Kopfzeile.Empty)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			_Position=_Kopfzeile.NeuePosition();
			Anzeigen();
			TxtArtikel.Focus();
		}

		private void PositionLöschen_Click(object sender, EventArgs e)
		{
			if(_Position==null)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			_Kopfzeile.PositionLöschen(_Position);
			ErstePosition();
			Anzeigen();
		}

		private void ListViewPositionen_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(ListViewPositionen.SelectedItems.Count==0)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			_Position=(Position)ListViewPositionen.SelectedItems[0].Tag;
			Anzeigen();
		}

		private void TxtArtikel_ArtikelChanged(object sender, EventArgs e)
		{
			ArtikelChangedEventArgs a=e as ArtikelChangedEventArgs;
			if(_Position==null || a==null || a.ArtikelView==null || a.ArtikelView.ID==Guid.Empty)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			DAL.Artikel.Artikel artikel=new DAL.Artikel.Artikel(Firma);
			artikel.Refresh(a.ArtikelView.ID);
			_Position.ArtikelÜbernehmen(artikel);
			Anzeigen();
			TxtArtikel.ArtikelItemView=a.ArtikelView;
			TxtMenge.Focus();
		}

		private void ComboBoxText_TextbausteinChanged(object sender, EventArgs e)
		{
			if(_Position==null || ComboBoxText.SelectedTextbaustein==null || ComboBoxText.SelectedTextbaustein.ID==Guid.Empty)
				return;
			EndCurrentEdit();
			ClearDataBindings();
			_Position.Bezeichnung=(_Position.Bezeichnung.Trim()+"\r\n"+ComboBoxText.SelectedTextbaustein.Text).Trim();
			Anzeigen();
		}

		private void Position_Validated(object sender, EventArgs e)
		{
			EndCurrentEdit();
			PositionenAnzeigen();
		}
		#endregion

		#region Belege und Druck
		/// <summary>
		/// Der Beleg, den der Ausdruck gerade zeigt: Angebot, Bestellung, Materialschein; beim Auftrag
		/// die Rechnung, sonst der Lieferschein, sonst die Auftragsbestätigung
		/// </summary>
		protected Belegart AktuelleBelegart
		{
			get
			{
				switch(_Kopfzeilenart)
				{
					case Kopfzeilenart.Angebot: return Belegart.Angebot;
					case Kopfzeilenart.Bestellung: return Belegart.Bestellung;
					case Kopfzeilenart.Materialerfassung: return Belegart.Material;
				}
				if(_Kopfzeile.Rechnungsnummer!=0)
					return Belegart.Rechnung;
				if(_Kopfzeile.Lieferscheinnummer!=0)
					return Belegart.Lieferschein;
				return Belegart.Bestätigung;
			}
		}

		/// <summary>
		/// Der Beleg als ABRELI-Bericht (Variante nach dem Projektschalter der Firma)
		/// </summary>
		protected MLReport Bericht(Belegart Belegart)
		{
			return DAL.Auftrag.Reports.ABRELI.Create(_FirmenDaten,_Kopfzeile.BelegDataSet(Belegart),Belegart,Drucker.Auftragsdruck,Firma.Projektschalter(ProjektschalterID.Kunde));
		}

		/// <summary>
		/// Anzahl der Ausdrucke der Belegart: beim Kunden eingetragen, sonst die Vorgabe (Belegnummern)
		/// </summary>
		private int Beleganzahl(Belegart Belegart)
		{
			BeleganzahlKonfigurationItem vorgabe=new BeleganzahlKonfigurationItem(Neu(Firma.Konfigurationen.Beleganzahl()));
			double anzahl=0;
			KundenzusatzdatenItem kunde=null;
			if(_Kopfzeile.Kunde!=null && _Kopfzeilenart!=Kopfzeilenart.Bestellung)
			{
				Kontakt k=new Kontakt(Firma);
				k.Refresh(_Kopfzeile.Kunde.Nummer,FetchDirection.Exact);
				kunde=k.Kundenzusatzdaten;
			}
			switch(Belegart)
			{
				case Belegart.Angebot: anzahl=kunde!=null ? kunde.Anzahl_Angebote : 0; return anzahl>0 ? (int)anzahl : vorgabe.Angebote;
				case Belegart.Bestätigung: anzahl=kunde!=null ? kunde.Anzahl_Auftragsbest : 0; return anzahl>0 ? (int)anzahl : vorgabe.Auftragsbestätigungen;
				case Belegart.Lieferschein: anzahl=kunde!=null ? kunde.Anzahl_Lieferscheine : 0; return anzahl>0 ? (int)anzahl : vorgabe.Lieferscheine;
				case Belegart.Rechnung: anzahl=kunde!=null ? kunde.Anzahl_Rechnungen : 0; return anzahl>0 ? (int)anzahl : vorgabe.Rechnungen;
				case Belegart.Bestellung: return vorgabe.Bestellungen;
			}
			return 1;
		}

		/// <summary>
		/// Druckt den Beleg auf den Auftragsdrucker (Anzahl aus Beleganzahl) bzw. zeigt ihn in der Seitenansicht
		/// </summary>
		protected void Drucken(Belegart Belegart, bool Vorschau)
		{
			MLReport bericht=Bericht(Belegart);
			if(Vorschau)
				MLReportPreview.Show(bericht);
			else
			{
				bericht.PrintToPrinter(Beleganzahl(Belegart));
				_Kopfzeile.GedrucktZählen();
			}
		}

		/// <summary>
		/// Druckt den Beleg eines Arbeitsschritts: sofort, wenn die Auftragsart Sofortdruck hat, sonst in der Seitenansicht
		/// </summary>
		protected void Schrittdruck(Belegart Belegart)
		{
			Drucken(Belegart,!JaNein(Firma.Konfigurationen.Sofortdruck(Auftragsart)));
		}

		private void Drucken_Click(object sender, EventArgs e)
		{
			if(Speichern())
				Drucken(AktuelleBelegart,false);
		}

		private void Druckvorschau_Click(object sender, EventArgs e)
		{
			if(Speichern())
				Drucken(AktuelleBelegart,true);
		}

		private void Auftragsbestätigung_Click(object sender, EventArgs e)
		{
			if(!Speichern())
				return;
			_Kopfzeile.Auftragsbestätigung();
			Anzeigen();
			Schrittdruck(Belegart.Bestätigung);
		}

		private void Lieferschein_Click(object sender, EventArgs e)
		{
			if(!Speichern())
				return;
			if(!_Kopfzeile.Lieferschein())
			{
				MessageBox.Show("Alle Positionen sind geliefert.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
			Anzeigen();
			Schrittdruck(Belegart.Lieferschein);
		}

		protected void Rechnung_Click(object sender, EventArgs e)
		{
			if(!Speichern())
				return;
			_Kopfzeile.Rechnung();
			Anzeigen();
			Schrittdruck(Belegart.Rechnung);
		}
		#endregion
	}
}
