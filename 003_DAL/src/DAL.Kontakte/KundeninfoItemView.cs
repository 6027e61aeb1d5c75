/*
 * Holds one invoice line of a customer, read by position from a row whose columns follow the
 * Spalten constant. Text columns become "" and number columns become 0 when NULL. ID,
 * Rechnungsnummer, Rechnungsdatum, Auftragsart and Positionsnummer are read directly, without any
 * NULL handling.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Eine Position einer Rechnung an den Kunden (Zeile von $KUNDENINFO$)
	/// </summary>
	public class KundeninfoItemView : DALItemView
	{
		/// <summary>
		/// Die gelesenen Spalten in ihrer Reihenfolge
		/// </summary>
		public const string Spalten="ID, Rechnungsnummer, Rechnungsdatum, Auftragsart, Positionsnummer, Artikelnummer, ArtikelCode, Bezeichnung, Menge, Preis, Konditionenrabatt, Sonderrabatt, Positionswert, Währung";

		private int _Rechnungsnummer;
		private DateTime _Rechnungsdatum;
		private int _Auftragsart;
		private int _Positionsnummer;
		private string _Artikelnummer;
		private string _ArtikelCode;
		private string _Bezeichnung;
		private double _Menge;
		private double _Preis;
		private double _Konditionenrabatt;
		private double _Sonderrabatt;
		private double _Positionswert;
		private string _Währung;

		public KundeninfoItemView(IDataRecord r)
		{
			// The indices 0 to 13 match the order in Spalten, so changing the constant means
			// changing these indices too.
			_ID=r.GetGuid(0);
			// These typed getters have no IsDBNull check, so the query must deliver values in
			// these columns.
			_Rechnungsnummer=r.GetInt32(1);
			_Rechnungsdatum=r.GetDateTime(2);
			_Auftragsart=r.GetInt32(3);
			_Positionsnummer=r.GetInt32(4);
			_Artikelnummer=Text(r,5);
			_ArtikelCode=Text(r,6);
			_Bezeichnung=Text(r,7);
			// Zahl reads with GetDouble, so these five columns must come back as double. NULL
			// gives 0.
			_Menge=Zahl(r,8);
			_Preis=Zahl(r,9);
			_Konditionenrabatt=Zahl(r,10);
			_Sonderrabatt=Zahl(r,11);
			_Positionswert=Zahl(r,12);
			_Währung=Text(r,13);
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		/// <summary>
		/// Returns 0, not NaN, for NULL. A line with no price therefore shows 0.
		/// </summary>
		private static double Zahl(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? 0 : r.GetDouble(i);
		}

		public int Rechnungsnummer { get { return _Rechnungsnummer; } }
		public DateTime Rechnungsdatum { get { return _Rechnungsdatum; } }
		/// <summary>Nummer der Konstante AUFTRAGART; über 10 Gutschriften</summary>
		public int Auftragsart { get { return _Auftragsart; } }
		public int Positionsnummer { get { return _Positionsnummer; } }
		/// <summary>"" bei Individualtext, "T" bei Textbaustein</summary>
		public string Artikelnummer { get { return _Artikelnummer; } }
		public string ArtikelCode { get { return _ArtikelCode; } }
		public string Bezeichnung { get { return _Bezeichnung; } }
		public double Menge { get { return _Menge; } }
		public double Preis { get { return _Preis; } }
		public double Konditionenrabatt { get { return _Konditionenrabatt; } }
		public double Sonderrabatt { get { return _Sonderrabatt; } }
		public double Positionswert { get { return _Positionswert; } }
		public string Währung { get { return _Währung; } }
	}
}
