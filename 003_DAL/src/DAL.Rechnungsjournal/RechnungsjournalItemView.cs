/*
 * Holds one invoice row of the journal as read-only values. The constructor reads the record by
 * position, so the column order of the query in RechnungsjournalViewList must match: ID, number,
 * date, customer number, surname, first name, currency, gross value, tax, type name, type ID,
 * payment, paid date.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Eine Rechnung des Rechnungsjournals: Kunde, Bruttowert und Umsatzsteuer, Rechnungsart (Auftragsart)
	/// und die Zahlung aus den Offenen Posten
	/// </summary>
	public class RechnungsjournalItemView : DALItemView
	{
		private int _Rechnungsnummer;
		private DateTime _Rechnungsdatum;
		private int _Kundennummer;
		private string _Zuname;
		private string _Vorname;
		private string _Währung;
		private double _Bruttowert;
		private double _USTBetrag;
		private string _Rechnungsart;
		private Guid _RechnungsartID;
		private double _Zahlung;
		private DateTime _BezahltAm;

		/// <summary>
		/// Aus einer Zeile von RechnungsjournalViewList
		/// </summary>
		public RechnungsjournalItemView(IDataRecord r)
		{
			// Columns 3 to 6 and 9 arrive non-null through COALESCE in the query; columns 10 and
			// 12 are checked here instead.
			_ID=r.GetGuid(0);
			_Rechnungsnummer=r.GetInt32(1);
			_Rechnungsdatum=r.GetDateTime(2);
			_Kundennummer=r.GetInt32(3);
			_Zuname=r.GetString(4);
			_Vorname=r.GetString(5);
			_Währung=r.GetString(6);
			_Bruttowert=r.GetDouble(7);
			_USTBetrag=r.GetDouble(8);
			_Rechnungsart=r.GetString(9);
			// An invoice without a type gives Guid.Empty.
			_RechnungsartID=r.IsDBNull(10) ? Guid.Empty : r.GetGuid(10);
			_Zahlung=r.GetDouble(11);
			// DateTime.MinValue marks a row without a payment date, so callers must test for it
			// before showing the date.
			_BezahltAm=r.IsDBNull(12) ? DateTime.MinValue : r.GetDateTime(12);
		}

		public int Rechnungsnummer { get { return _Rechnungsnummer; } }
		public DateTime Rechnungsdatum { get { return _Rechnungsdatum; } }
		public int Kundennummer { get { return _Kundennummer; } }
		public string Zuname { get { return _Zuname; } }
		public string Vorname { get { return _Vorname; } }
		public string Währung { get { return _Währung; } }
		public double Bruttowert { get { return _Bruttowert; } }
		public double USTBetrag { get { return _USTBetrag; } }
		public string Rechnungsart { get { return _Rechnungsart; } }
		public Guid RechnungsartID { get { return _RechnungsartID; } }
		public double Zahlung { get { return _Zahlung; } }
		public DateTime BezahltAm { get { return _BezahltAm; } }
	}
}
