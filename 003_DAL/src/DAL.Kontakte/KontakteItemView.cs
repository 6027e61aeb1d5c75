/*
 * Holds one read-only address taken from the $ADRESSEN$ table in 23 fixed columns. Spalten builds
 * the select list, and the IDataRecord constructor reads the same columns by position from Erste
 * onward, so the two must stay in step. Besides reading a query row, a view can be copied from a
 * KontakteItem being edited, or it can be one of two static placeholder entries that carry only a
 * Zuname. Name, Adresse and ToString build display text from the stored fields.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Sicht auf eine Adresse (die Spalten von KontakteItemView.Spalten aus $ADRESSEN$)
	/// </summary>
	public class KontakteItemView : DALItemView
	{
		/// <summary>
		/// Stays 0 when the column is NULL and for the two placeholder entries.
		/// </summary>
		private int _Nummer;
		/// <summary>
		/// The string fields start as "", so the Zuname-only constructor yields empty text instead
		/// of null for every other field.
		/// </summary>
		private string _MatchCode="";
		private string _Zuname="";
		private string _Vorname="";
		private string _Adressgruppe="";
		private string _Adressart="";
		private string _Strasse="";
		private string _PLZ="";
		private string _Ort="";
		private string _Telefon="";
		private string _eMail="";
		/// <summary>
		/// Only the IDataRecord constructor sets this; the other constructors leave it false.
		/// </summary>
		private bool _Gelöscht;
		private string _Anrede="";
		private string _Titel="";
		private string _Name2="";
		private string _Name3="";
		private string _Land="";
		private string _Telefon2="";
		private string _Mobiltelefon="";
		private string _Fax="";
		private string _Homepage="";
		private string _PersönlicheAnrede="";

		/// <summary>
		/// Die gelesenen Spalten von $ADRESSEN$ in ihrer Reihenfolge; Alias = Tabellenalias der Abfrage oder ""
		/// </summary>
		public static string Spalten(string Alias)
		{
			// Alias must not be null. Example: Alias "a" gives "a.ID, a.Nummer, …", and "" gives
			// the bare column names.
			string a=Alias.Length==0 ? "" : Alias+".";
			// Column i of this list is read at Erste+i below, so adding, removing or moving a
			// column means changing both places.
			return a+"ID, "+a+"Nummer, "+a+"MatchCode, "+a+"Zuname, "+a+"Vorname, "+a+"Adressgruppe, "+a+"Adressart, "+
				a+"Strasse, "+a+"PLZ, "+a+"Ort, "+a+"Telefon, "+a+"eMail, "+a+"Gelöscht, "+a+"Anrede, "+a+"Titel, "+
				a+"Name2, "+a+"Name3, "+a+"Land, "+a+"Telefon2, "+a+"Mobiltelefon, "+a+"Fax, "+a+"Homepage, "+a+"PersönlicheAnrede";
		}

		/// <summary>
		/// Reads from column 0, which fits a query whose select list starts with Spalten.
		/// </summary>
		public KontakteItemView(IDataRecord r) : this(r,0)
		{
		}

		/// <summary>
		/// Die Spalten von Spalten() ab Erste
		/// </summary>
		internal KontakteItemView(IDataRecord r, int Erste)
		{
			// Example: Erste=5 when five other columns come before the address columns, so ID is
			// read at 5 and PersönlicheAnrede at 27. ID is read without a NULL check.
			_ID=r.GetGuid(Erste);
			_Nummer=r.IsDBNull(Erste+1) ? 0 : r.GetInt32(Erste+1);
			_MatchCode=Text(r,Erste+2);
			_Zuname=Text(r,Erste+3);
			_Vorname=Text(r,Erste+4);
			_Adressgruppe=Text(r,Erste+5);
			_Adressart=Text(r,Erste+6);
			_Strasse=Text(r,Erste+7);
			_PLZ=Text(r,Erste+8);
			_Ort=Text(r,Erste+9);
			_Telefon=Text(r,Erste+10);
			_eMail=Text(r,Erste+11);
			// A NULL counts as not deleted; otherwise the value is converted to bool whatever its
			// column type.
			_Gelöscht=!r.IsDBNull(Erste+12) && Convert.ToBoolean(r.GetValue(Erste+12));
			_Anrede=Text(r,Erste+13);
			_Titel=Text(r,Erste+14);
			_Name2=Text(r,Erste+15);
			_Name3=Text(r,Erste+16);
			_Land=Text(r,Erste+17);
			_Telefon2=Text(r,Erste+18);
			_Mobiltelefon=Text(r,Erste+19);
			_Fax=Text(r,Erste+20);
			_Homepage=Text(r,Erste+21);
			_PersönlicheAnrede=Text(r,Erste+22);
		}

		/// <summary>
		/// Sicht auf die Adresse, wie sie gerade bearbeitet wird
		/// </summary>
		public KontakteItemView(KontakteItem Item)
		{
			// Copies the item's current values, so the view shows unsaved edits; Gelöscht stays
			// false.
			_ID=Item.ID;
			_Nummer=Item.Kontaktnummer;
			_MatchCode=Item.MatchCode;
			_Zuname=Item.Zuname;
			_Vorname=Item.Vorname;
			_Adressgruppe=Item.Adressgruppe;
			_Adressart=Item.Adressart;
			_Strasse=Item.Strasse;
			_PLZ=Item.PLZ;
			_Ort=Item.Ort;
			_Telefon=Item.Telefon;
			_eMail=Item.eMail;
			_Anrede=Item.Anrede;
			_Titel=Item.Titel;
			_Name2=Item.Name2;
			_Name3=Item.Name3;
			_Land=Item.Land;
			_Telefon2=Item.Telefon2;
			_Mobiltelefon=Item.Mobiltelefon;
			_Fax=Item.Fax;
			_Homepage=Item.Homepage;
			_PersönlicheAnrede=Item.PersönlicheAnrede;
		}

		/// <summary>
		/// Eintrag ohne Datensatz (Nummer 0) mit diesem Namen
		/// </summary>
		private KontakteItemView(string Zuname)
		{
			// ID is not assigned here, and Nummer stays 0.
			_Zuname=Zuname;
		}

		/// <summary>
		/// Auswahl "alle Adressen" (z.B. als Filter der Aktivitäten)
		/// </summary>
		public static readonly KontakteItemView AlleAdressen=new KontakteItemView("Alle Adressen");

		/// <summary>
		/// Auswahl "keine Adresse" (Vorgabe eines leeren Adressfeldes)
		/// </summary>
		public static readonly KontakteItemView KeineAdresse=new KontakteItemView("");

		/// <summary>
		/// Turns NULL into "" so that the text properties never hand NULL on to callers.
		/// </summary>
		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		public int Nummer { get { return _Nummer; } }
		public string MatchCode { get { return _MatchCode; } }
		public string Zuname { get { return _Zuname; } }
		public string Vorname { get { return _Vorname; } }
		public string Adressgruppe { get { return _Adressgruppe; } }
		public string Adressart { get { return _Adressart; } }
		public string Strasse { get { return _Strasse; } }
		public string PLZ { get { return _PLZ; } }
		public string Ort { get { return _Ort; } }
		public string Telefon { get { return _Telefon; } }
		public string eMail { get { return _eMail; } }
		public bool Gelöscht { get { return _Gelöscht; } }
		public string Anrede { get { return _Anrede; } }
		public string Titel { get { return _Titel; } }
		public string Name2 { get { return _Name2; } }
		public string Name3 { get { return _Name3; } }
		public string Land { get { return _Land; } }
		public string Telefon2 { get { return _Telefon2; } }
		public string Mobiltelefon { get { return _Mobiltelefon; } }
		public string Fax { get { return _Fax; } }
		public string Homepage { get { return _Homepage; } }
		public string PersönlicheAnrede { get { return _PersönlicheAnrede; } }

		/// <summary>
		/// Zuname Vorname
		/// </summary>
		public string Name
		{
			// Trim removes the space when one part is empty. Example: Zuname "X" with Vorname ""
			// gives "X", and KeineAdresse gives "".
			get { return (_Zuname+" "+_Vorname).Trim(); }
		}

		/// <summary>
		/// Strasse, PLZ Ort
		/// </summary>
		public string Adresse
		{
			get
			{
				// Example: PLZ "" and Ort "Graz" give "Graz". With Strasse "Hauptplatz 1" the
				// result is "Hauptplatz 1, Graz". With no street, no PLZ and no Ort the result is
				// "".
				string ort=(_PLZ+" "+_Ort).Trim();
				if(_Strasse.Length==0) return ort;
				if(ort.Length==0) return _Strasse;
				return _Strasse+", "+ort;
			}
		}

		public override string ToString()
		{
			// Same text as Name, so a list showing AlleAdressen displays "Alle Adressen".
			return (_Zuname+" "+_Vorname).Trim();
		}
	}
}
