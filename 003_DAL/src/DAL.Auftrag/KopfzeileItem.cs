using System;
using DAL.Common;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Auftrag
{
	/// <summary>
	/// Felder einer Kopfzeile (Zeile der Tabelle $KOPFZEILEN$): Nummern und Daten des Belegs und
	/// seiner Auftragsbestätigung, seines Lieferscheins und seiner Rechnung, die Anschrift beim
	/// Erfassen und die Konstanten aus den Zusatzdaten des Kunden bzw. Lieferanten
	/// </summary>
	public abstract class KopfzeileItem : DALItem
	{
		protected Guid _ID=Guid.Empty;
		protected Kopfzeilenart _Kopfzeilenart;
		protected int _Verwaltungsnummer=0;
		protected KontakteItemView _Kunde=null;
		protected Guid _Rechnungsempfänger=Guid.Empty;
		protected string _Anrede="";
		protected string _Zuname="";
		protected string _Vorname="";
		protected string _Name2="";
		protected string _Name3="";
		protected string _Strasse="";
		protected string _Land="";
		protected string _PLZ="";
		protected string _Ort="";
		protected string _UID_NR="";
		protected KonstantenItemView _Auftragsart=null;
		protected string _Bezeichnung="";
		protected string _Bestellzeichen="";
		protected DateTime _Angebotsdatum=DateTime.MinValue;
		protected DateTime _Auftragsdatum=DateTime.MinValue;
		protected DateTime _Lieferdatum=DateTime.MinValue;
		protected int _Angebotsnummer=0;
		protected int _Auftragsbestätigungsnummer=0;
		protected DateTime _Auftragsbestätigungsdatum=DateTime.MinValue;
		protected int _Lieferscheinnummer=0;
		protected DateTime _Lieferscheindatum=DateTime.MinValue;
		protected int _Rechnungsnummer=0;
		protected DateTime _Rechnungsdatum=DateTime.MinValue;
		protected KonstantenItemView _Preisliste=null;
		protected KonstantenItemView _Währung=null;
		protected KonstantenItemView _Zahlungsbedingung=null;
		protected KonstantenItemView _Lieferbedingung=null;
		protected KonstantenItemView _Versandart=null;
		protected KonstantenItemView _Sprache=null;
		protected KonstantenItemView _Rechnungsart=null;
		protected KonstantenItemView _Umsatzsteuerbefreiungstext=null;
		protected KontakteItemView _Vertreter1=null;
		protected bool _BN_Preis=false;
		protected double _Auftragsrabatt=0;
		protected string _Einleitungstext="";
		protected string _Zusatztext="";
		protected int _Gedruckt=0;

		public Guid ID { get { return _ID; } }
		public Kopfzeilenart Kopfzeilenart { get { return _Kopfzeilenart; } }
		public int Verwaltungsnummer { get { return _Verwaltungsnummer; } }
		public Guid Rechnungsempfänger { get { return _Rechnungsempfänger; } set { _Rechnungsempfänger=value; Geändert(); } }
		public string Anrede { get { return _Anrede; } set { _Anrede=Text(value); Geändert(); } }
		public string Zuname { get { return _Zuname; } set { _Zuname=Text(value); Geändert(); } }
		public string Vorname { get { return _Vorname; } set { _Vorname=Text(value); Geändert(); } }
		public string Name2 { get { return _Name2; } set { _Name2=Text(value); Geändert(); } }
		public string Name3 { get { return _Name3; } set { _Name3=Text(value); Geändert(); } }
		public string Strasse { get { return _Strasse; } set { _Strasse=Text(value); Geändert(); } }
		public string Land { get { return _Land; } set { _Land=Text(value); Geändert(); } }
		public string PLZ { get { return _PLZ; } set { _PLZ=Text(value); Geändert(); } }
		public string Ort { get { return _Ort; } set { _Ort=Text(value); Geändert(); } }
		public string UID_NR { get { return _UID_NR; } set { _UID_NR=Text(value); Geändert(); } }
		public KonstantenItemView Auftragsart { get { return _Auftragsart; } set { _Auftragsart=value; Geändert(); } }
		public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung=Text(value); Geändert(); } }
		public string Bestellzeichen { get { return _Bestellzeichen; } set { _Bestellzeichen=Text(value); Geändert(); } }
		public DateTime Angebotsdatum { get { return _Angebotsdatum; } set { _Angebotsdatum=value; Geändert(); } }
		public DateTime Auftragsdatum { get { return _Auftragsdatum; } set { _Auftragsdatum=value; Geändert(); } }
		public DateTime Lieferdatum { get { return _Lieferdatum; } set { _Lieferdatum=value; Geändert(); } }
		public int Angebotsnummer { get { return _Angebotsnummer; } set { _Angebotsnummer=value; Geändert(); } }
		public int Auftragsbestätigungsnummer { get { return _Auftragsbestätigungsnummer; } }
		public DateTime Auftragsbestätigungsdatum { get { return _Auftragsbestätigungsdatum; } }
		public int Lieferscheinnummer { get { return _Lieferscheinnummer; } }
		public DateTime Lieferscheindatum { get { return _Lieferscheindatum; } }
		public int Rechnungsnummer { get { return _Rechnungsnummer; } }
		public DateTime Rechnungsdatum { get { return _Rechnungsdatum; } }
		public KonstantenItemView Preisliste { get { return _Preisliste; } set { _Preisliste=value; Geändert(); } }
		public KonstantenItemView Währung { get { return _Währung; } set { _Währung=value; Geändert(); } }
		public KonstantenItemView Zahlungsbedingung { get { return _Zahlungsbedingung; } set { _Zahlungsbedingung=value; Geändert(); } }
		public KonstantenItemView Lieferbedingung { get { return _Lieferbedingung; } set { _Lieferbedingung=value; Geändert(); } }
		public KonstantenItemView Versandart { get { return _Versandart; } set { _Versandart=value; Geändert(); } }
		public KonstantenItemView Sprache { get { return _Sprache; } set { _Sprache=value; Geändert(); } }
		public KonstantenItemView Rechnungsart { get { return _Rechnungsart; } set { _Rechnungsart=value; Geändert(); } }
		public KonstantenItemView Umsatzsteuerbefreiungstext { get { return _Umsatzsteuerbefreiungstext; } set { _Umsatzsteuerbefreiungstext=value; Geändert(); } }
		public KontakteItemView Vertreter1 { get { return _Vertreter1; } set { _Vertreter1=value; Geändert(); } }
		public bool BN_Preis { get { return _BN_Preis; } set { _BN_Preis=value; Geändert(); } }

		/// <summary>
		/// Rabatt auf den ganzen Beleg: kleiner 0 in Prozent, größer 0 als Betrag
		/// </summary>
		public double Auftragsrabatt { get { return _Auftragsrabatt; } set { _Auftragsrabatt=value; Geändert(); } }
		public string Einleitungstext { get { return _Einleitungstext; } set { _Einleitungstext=Text(value); Geändert(); } }
		public string Zusatztext { get { return _Zusatztext; } set { _Zusatztext=Text(value); Geändert(); } }

		/// <summary>
		/// Wie oft der Beleg gedruckt wurde
		/// </summary>
		public int Gedruckt { get { return _Gedruckt; } }

		private static string Text(string Wert)
		{
			return Wert==null ? "" : Wert;
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			_Verwaltungsnummer=0;
			_Kunde=null;
			_Rechnungsempfänger=Guid.Empty;
			_Anrede=_Zuname=_Vorname=_Name2=_Name3=_Strasse=_Land=_PLZ=_Ort=_UID_NR="";
			_Auftragsart=null;
			_Bezeichnung=_Bestellzeichen="";
			_Angebotsdatum=_Auftragsdatum=_Lieferdatum=DateTime.MinValue;
			_Angebotsnummer=_Auftragsbestätigungsnummer=_Lieferscheinnummer=_Rechnungsnummer=0;
			_Auftragsbestätigungsdatum=_Lieferscheindatum=_Rechnungsdatum=DateTime.MinValue;
			_Preisliste=_Währung=_Zahlungsbedingung=_Lieferbedingung=_Versandart=_Sprache=_Rechnungsart=_Umsatzsteuerbefreiungstext=null;
			_Vertreter1=null;
			_BN_Preis=false;
			_Auftragsrabatt=0;
			_Einleitungstext=_Zusatztext="";
			_Gedruckt=0;
		}
	}
}
