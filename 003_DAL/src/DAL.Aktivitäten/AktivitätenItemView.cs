using System;
using System.Data;
using DAL.Common;
using Teslab.DateTimeKWPicker;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Sicht auf eine Aktivität für die Aktivitätenverwaltung. Status ist "Nummer Bezeichnung"
	/// (Nummer dreistellig, so sortiert die Liste nach Nummer; der Report zeigt die Bezeichnung).
	/// </summary>
	public class AktivitätenItemView : DALItemView
	{
		private DateTime _Termin;
		private string _Beschreibung;
		private string _Bemerkung;
		private int _Kontaktnummer;
		private string _Kontakt;
		internal readonly Guid VerantwortlicherID;
		private string _Verantwortlicher;
		internal readonly int StatusNummer=-1;
		private string _Status="    ";

		/// <summary>
		/// Zeile ID, Termin, Beschreibung, Bemerkung, Kontakt: Nummer, Zuname, Vorname,
		/// Verantwortlicher: ID, Zuname, Vorname, Status: Nummer, Bezeichnung
		/// </summary>
		public AktivitätenItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Termin=r.IsDBNull(1) ? DateTime.MinValue : r.GetDateTime(1);
			_Beschreibung=Text(r,2);
			_Bemerkung=Text(r,3);
			_Kontaktnummer=r.IsDBNull(4) ? 0 : r.GetInt32(4);
			_Kontakt=(Text(r,5)+" "+Text(r,6)).Trim();
			VerantwortlicherID=r.IsDBNull(7) ? Guid.Empty : r.GetGuid(7);
			_Verantwortlicher=(Text(r,8)+" "+Text(r,9)).Trim();
			if(!r.IsDBNull(10))
			{
				StatusNummer=r.GetInt32(10);
				_Status=StatusNummer.ToString("000")+" "+Text(r,11);
			}
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		public DateTime Termin { get { return _Termin; } }
		public int TerminKalenderWoche { get { return DateTimeKWPicker.KalenderWoche(_Termin); } }
		public string Beschreibung { get { return _Beschreibung; } }
		public string Bemerkung { get { return _Bemerkung; } }
		public int Kontaktnummer { get { return _Kontaktnummer; } }

		/// <summary>
		/// Name des Kontakts
		/// </summary>
		public string Kontakt { get { return _Kontakt; } }

		/// <summary>
		/// Name des Verantwortlichen
		/// </summary>
		public string Verantwortlicher { get { return _Verantwortlicher; } }

		public string Status { get { return _Status; } }
	}
}
