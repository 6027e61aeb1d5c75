/*
 * Holds the editable fields of one address row. Each string setter maps null to "" and calls
 * Geändert(), and no setter trims its value. Textspalten, Texte and TexteSetzen share one index
 * order, so callers can build column lists and parameter or reader arrays by position. Adding a
 * text column means extending Textspalten, Texte, TexteSetzen and ClearFields in the same
 * position. ClearFields returns every field to its start value.
 */
using System;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Felder einer Adresse (Zeile der Tabelle $ADRESSEN$); Kontaktnummer ist die Spalte Nummer
	/// </summary>
	public abstract class KontakteItem : DALItem
	{
		/// <summary>
		/// Has no public setter; only derived classes assign it.
		/// </summary>
		protected Guid _ID=Guid.Empty;
		protected int _Kontaktnummer=0;
		protected string _MatchCode="";
		protected string _Anrede="";
		protected string _Titel="";
		protected string _Vorname="";
		protected string _Zuname="";
		protected string _Name2="";
		protected string _Name3="";
		protected string _Strasse="";
		protected string _Land="";
		protected string _PLZ="";
		protected string _Ort="";
		protected string _Telefon="";
		protected string _Telefon2="";
		protected string _Mobiltelefon="";
		protected string _Fax="";
		protected string _eMail="";
		protected string _Homepage="";
		protected string _PersönlicheAnrede="";
		protected string _Adressgruppe="";
		/// <summary>
		/// Holds a short code string; Kontakt.Update picks the extra data to write by the values
		/// "K", "L" and "M".
		/// </summary>
		protected string _Adressart="";
		/// <summary>
		/// Holds numbers separated by spaces; the export selection searches it for " number " with
		/// a LIKE pattern.
		/// </summary>
		protected string _WerbeCodes="";
		protected string _Bemerkung="";
		protected bool _WichtigeBemerkung=false;

		/// <summary>
		/// Die Textspalten in der Reihenfolge, in der Kontakt sie liest und schreibt
		/// </summary>
		protected static readonly string[] Textspalten={"MatchCode", "Anrede", "Titel", "Vorname", "Zuname", "Name2", "Name3", "Strasse", "Land", "PLZ", "Ort", "Telefon", "Telefon2", "Mobiltelefon", "Fax", "eMail", "Homepage", "PersönlicheAnrede", "Adressgruppe", "Adressart", "WerbeCodes", "Bemerkung"};

		public Guid ID
		{
			get { return _ID; }
		}

		/// <summary>
		/// Exposes the base class State read-only.
		/// </summary>
		public DALItemState ItemState
		{
			get { return State; }
		}

		public int Kontaktnummer
		{
			get { return _Kontaktnummer; }
			// Kontakt.Update writes nothing for a new address while this is still 0.
			set { _Kontaktnummer=value; Geändert(); }
		}

		public string MatchCode
		{
			get { return _MatchCode; }
			set { _MatchCode=value==null ? "" : value; Geändert(); }
		}

		public string Anrede
		{
			get { return _Anrede; }
			set { _Anrede=value==null ? "" : value; Geändert(); }
		}

		public string Titel
		{
			get { return _Titel; }
			set { _Titel=value==null ? "" : value; Geändert(); }
		}

		public string Vorname
		{
			get { return _Vorname; }
			set { _Vorname=value==null ? "" : value; Geändert(); }
		}

		public string Zuname
		{
			get { return _Zuname; }
			set { _Zuname=value==null ? "" : value; Geändert(); }
		}

		public string Name2
		{
			get { return _Name2; }
			set { _Name2=value==null ? "" : value; Geändert(); }
		}

		public string Name3
		{
			get { return _Name3; }
			set { _Name3=value==null ? "" : value; Geändert(); }
		}

		public string Strasse
		{
			get { return _Strasse; }
			set { _Strasse=value==null ? "" : value; Geändert(); }
		}

		public string Land
		{
			get { return _Land; }
			set { _Land=value==null ? "" : value; Geändert(); }
		}

		public string PLZ
		{
			get { return _PLZ; }
			set { _PLZ=value==null ? "" : value; Geändert(); }
		}

		public string Ort
		{
			get { return _Ort; }
			set { _Ort=value==null ? "" : value; Geändert(); }
		}

		public string Telefon
		{
			get { return _Telefon; }
			set { _Telefon=value==null ? "" : value; Geändert(); }
		}

		public string Telefon2
		{
			get { return _Telefon2; }
			set { _Telefon2=value==null ? "" : value; Geändert(); }
		}

		public string Mobiltelefon
		{
			get { return _Mobiltelefon; }
			set { _Mobiltelefon=value==null ? "" : value; Geändert(); }
		}

		public string Fax
		{
			get { return _Fax; }
			set { _Fax=value==null ? "" : value; Geändert(); }
		}

		public string eMail
		{
			get { return _eMail; }
			set { _eMail=value==null ? "" : value; Geändert(); }
		}

		public string Homepage
		{
			get { return _Homepage; }
			set { _Homepage=value==null ? "" : value; Geändert(); }
		}

		public string PersönlicheAnrede
		{
			get { return _PersönlicheAnrede; }
			set { _PersönlicheAnrede=value==null ? "" : value; Geändert(); }
		}

		public string Adressgruppe
		{
			get { return _Adressgruppe; }
			set { _Adressgruppe=value==null ? "" : value; Geändert(); }
		}

		public string Adressart
		{
			get { return _Adressart; }
			set { _Adressart=value==null ? "" : value; Geändert(); }
		}

		public string WerbeCodes
		{
			get { return _WerbeCodes; }
			set { _WerbeCodes=value==null ? "" : value; Geändert(); }
		}

		public string Bemerkung
		{
			get { return _Bemerkung; }
			set { _Bemerkung=value==null ? "" : value; Geändert(); }
		}

		/// <summary>
		/// Bemerkung als Hinweis in der Auftragsbearbeitung zeigen
		/// </summary>
		public bool WichtigeBemerkung
		{
			get { return _WichtigeBemerkung; }
			set { _WichtigeBemerkung=value; Geändert(); }
		}

		/// <summary>
		/// Werte der Textspalten in ihrer Reihenfolge
		/// </summary>
		protected string[] Texte()
		{
			// This holds 22 entries in exactly the order of Textspalten. Kontakt binds entry i to
			// parameter "@" plus Textspalten[i], so swapping two entries writes values into the
			// wrong columns.
			return new string[] {_MatchCode, _Anrede, _Titel, _Vorname, _Zuname, _Name2, _Name3, _Strasse, _Land, _PLZ, _Ort, _Telefon, _Telefon2, _Mobiltelefon, _Fax, _eMail, _Homepage, _PersönlicheAnrede, _Adressgruppe, _Adressart, _WerbeCodes, _Bemerkung};
		}

		/// <summary>
		/// Setzt die Textspalten aus Werten in ihrer Reihenfolge
		/// </summary>
		protected void TexteSetzen(string[] Werte)
		{
			// Werte must hold at least 22 entries, or an IndexOutOfRangeException is thrown.
			// Values are taken as given, with no null check, so a caller reading the database
			// passes "" for DBNull. No Geändert() call is made here, so loading does not mark the
			// item as changed.
			_MatchCode=Werte[0];
			_Anrede=Werte[1];
			_Titel=Werte[2];
			_Vorname=Werte[3];
			_Zuname=Werte[4];
			_Name2=Werte[5];
			_Name3=Werte[6];
			_Strasse=Werte[7];
			_Land=Werte[8];
			_PLZ=Werte[9];
			_Ort=Werte[10];
			_Telefon=Werte[11];
			_Telefon2=Werte[12];
			_Mobiltelefon=Werte[13];
			_Fax=Werte[14];
			_eMail=Werte[15];
			_Homepage=Werte[16];
			_PersönlicheAnrede=Werte[17];
			_Adressgruppe=Werte[18];
			// Index 19 matches "Adressart" in Textspalten.
			_Adressart=Werte[19];
			_WerbeCodes=Werte[20];
			_Bemerkung=Werte[21];
		}

		protected override void ClearFields()
		{
			// Kontakt.ClearFields calls this first and then clears its extra data, contact persons
			// and activities.
			_ID=Guid.Empty;
			_Kontaktnummer=0;
			_MatchCode="";
			_Anrede="";
			_Titel="";
			_Vorname="";
			_Zuname="";
			_Name2="";
			_Name3="";
			_Strasse="";
			_Land="";
			_PLZ="";
			_Ort="";
			_Telefon="";
			_Telefon2="";
			_Mobiltelefon="";
			_Fax="";
			_eMail="";
			_Homepage="";
			_PersönlicheAnrede="";
			_Adressgruppe="";
			_Adressart="";
			_WerbeCodes="";
			_Bemerkung="";
			_WichtigeBemerkung=false;
		}
	}
}
