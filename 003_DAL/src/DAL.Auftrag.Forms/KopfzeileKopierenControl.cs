using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using Teslab.DoubleTextBox;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Kopiert einen Beleg der Kopfzeilenart (Angebot, Auftrag) in einen neuen mit der nächsten
	/// Nummer, dem heutigen Datum und denselben Positionen, auf Wunsch für einen anderen Kunden.
	/// Die Auftragserstellung aus Angebot bzw. Materialschein kopiert ebenso in einen Auftrag.
	/// </summary>
	public class KopfzeileKopierenControl : ControlBaseFirmenDaten
	{
		private Kopfzeilenart _Quellart;
		private Kopfzeilenart _Zielart;

		private Panel Panel;
		private DoubleTextBox TxtNummer;
		private TextBoxKontakt TxtKunde;

		public KopfzeileKopierenControl(FirmenDaten fd, Kopfzeilenart Kopfzeilenart) : this(fd,Kopfzeilenart,Kopfzeilenart)
		{
			HeaderText=Belegfolge.Name(Kopfzeilenart)+" kopieren";
			ProgID=Kopfzeilenart==Kopfzeilenart.Angebot ? "A120:" : "A220:";
		}

		/// <summary>
		/// Kopiert Belege der Quellart in Belege der Zielart
		/// </summary>
		protected KopfzeileKopierenControl(FirmenDaten fd, Kopfzeilenart Quellart, Kopfzeilenart Zielart) : base(fd)
		{
			_Quellart=Quellart;
			_Zielart=Zielart;
			InitializeComponent();
			AddMenuItem(Quellart==Zielart ? "Kopieren" : "Auftrag erstellen",new EventHandler(Kopieren_Click),Shortcut.F8);
		}

		private FirmenStammdaten Firma
		{
			get { return (FirmenStammdaten)_FirmenDaten; }
		}

		private void InitializeComponent()
		{
			Panel=new Panel();
			Panel.Dock=DockStyle.Top;
			Panel.Height=70;
			TxtNummer=Belegfolge.Feld<DoubleTextBox>(Panel,Belegfolge.Name(_Quellart)+" Nr.",8);
			TxtNummer.Decimal=0;
			if(_Quellart==_Zielart)
				TxtKunde=Belegfolge.Feld<TextBoxKontakt>(Panel,"für Kunde",32);
			Controls.Add(Panel);
			Name="KopfzeileKopierenControl";
			Size=new Size(600,400);
		}

		public override void InitViewLists()
		{
			if(TxtKunde!=null)
				TxtKunde.KontakteViewList=Firma.KundenViewList;
		}

		private void Kopieren_Click(object sender, EventArgs e)
		{
			Kopfzeile quelle=new Kopfzeile(Firma,_Quellart);
			quelle.Refresh((int)TxtNummer.Value,FetchDirection.Exact);
			if(quelle.Empty)
			{
				MessageBox.Show(Belegfolge.Name(_Quellart)+" Nr. "+TxtNummer.Value+" gibt es nicht.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			Kopfzeile kopie=Kopieren(quelle,_Zielart,TxtKunde!=null ? TxtKunde.KontaktView : null);
			string quellname=Belegfolge.Name(_Quellart)+" Nr. "+quelle.Verwaltungsnummer;
			string text=quellname+" wurde als "+Belegfolge.Name(_Zielart)+" Nr. "+kopie.Verwaltungsnummer+" kopiert.";
			if(_Quellart!=_Zielart)
				text="Aus "+quellname+" wurde "+Belegfolge.Name(_Zielart)+" Nr. "+kopie.Verwaltungsnummer+" erstellt.";
			if(_Quellart==Kopfzeilenart.Materialerfassung)
			{
				KopfzeileArchivierenControl.Verschieben(Firma,_Quellart,quelle.Verwaltungsnummer,quelle.Verwaltungsnummer,true);
				text+=" Der Materialschein ist archiviert.";
			}
			MessageBox.Show(text,HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Legt einen Beleg der Zielart an mit Kopf und Positionen der Quelle (ohne Lieferungen und
		/// Rechnung), mit der Anschrift des Kunden (null: die der Quelle), und speichert ihn. Ein Auftrag
		/// aus einem Angebot merkt sich dessen Nummer und Datum.
		/// </summary>
		internal static Kopfzeile Kopieren(Kopfzeile Quelle, Kopfzeilenart Zielart, KontakteItemView Kunde)
		{
			Kopfzeile k=new Kopfzeile(Quelle.FirmenStammdaten,Zielart);
			k.New();
			if(Kunde!=null)
				k.Kunde=Kunde;
			else
			{
				k.Kunde=Quelle.Kunde;
				k.Rechnungsempfänger=Quelle.Rechnungsempfänger;
				k.Anrede=Quelle.Anrede;
				k.Zuname=Quelle.Zuname;
				k.Vorname=Quelle.Vorname;
				k.Name2=Quelle.Name2;
				k.Name3=Quelle.Name3;
				k.Strasse=Quelle.Strasse;
				k.Land=Quelle.Land;
				k.PLZ=Quelle.PLZ;
				k.Ort=Quelle.Ort;
				k.UID_NR=Quelle.UID_NR;
				k.Preisliste=Quelle.Preisliste;
				k.Währung=Quelle.Währung;
				k.Zahlungsbedingung=Quelle.Zahlungsbedingung;
				k.Lieferbedingung=Quelle.Lieferbedingung;
				k.Versandart=Quelle.Versandart;
				k.Sprache=Quelle.Sprache;
				k.Rechnungsart=Quelle.Rechnungsart;
				k.Umsatzsteuerbefreiungstext=Quelle.Umsatzsteuerbefreiungstext;
				k.Vertreter1=Quelle.Vertreter1;
				k.BN_Preis=Quelle.BN_Preis;
			}
			if(Quelle.Auftragsart!=null)
				k.Auftragsart=Quelle.Auftragsart;
			k.Bezeichnung=Quelle.Bezeichnung;
			k.Bestellzeichen=Quelle.Bestellzeichen;
			k.Auftragsrabatt=Quelle.Auftragsrabatt;
			k.Einleitungstext=Quelle.Einleitungstext;
			k.Zusatztext=Quelle.Zusatztext;
			if(Quelle.Kopfzeilenart==Kopfzeilenart.Angebot && Zielart==Kopfzeilenart.Auftrag)
			{
				k.Angebotsnummer=Quelle.Verwaltungsnummer;
				k.Angebotsdatum=Quelle.Angebotsdatum;
			}
			foreach(Position q in Quelle.Positionen)
			{
				Position p=k.NeuePosition();
				p.ArtikelID=q.ArtikelID;
				p.Artikelnummer=q.Artikelnummer;
				p.Artikelcode=q.Artikelcode;
				p.Bezeichnung=q.Bezeichnung;
				p.Zusatztext=q.Zusatztext;
				p.Bestellmenge=q.Bestellmenge;
				p.Nachkommastellen=q.Nachkommastellen;
				p.Mengeneinheit=q.Mengeneinheit;
				p.Preis=q.Preis;
				p.Verrechnungsmenge=q.Verrechnungsmenge;
				p.Konditionenrabatt=q.Konditionenrabatt;
				p.Sonderrabatt=q.Sonderrabatt;
				p.Biersteuer=q.Biersteuer;
				p.Einstandspreis=q.Einstandspreis;
				p.Umsatzsteuer=q.Umsatzsteuer;
				p.Warengruppe=q.Warengruppe;
			}
			k.Update();
			return k;
		}
	}
}
