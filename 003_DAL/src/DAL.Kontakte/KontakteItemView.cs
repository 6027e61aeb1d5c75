using System;
using System.Data;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Sicht auf eine Adresse (Zeile ID, Nummer, MatchCode, Zuname, Vorname aus $ADRESSEN$)
	/// </summary>
	public class KontakteItemView : DALItemView
	{
		private int _Nummer;
		private string _MatchCode="";
		private string _Zuname="";
		private string _Vorname="";

		public KontakteItemView(IDataRecord r) : this(r,0)
		{
		}

		/// <summary>
		/// Die Spalten ab Erste (ID, Nummer, MatchCode, Zuname, Vorname)
		/// </summary>
		internal KontakteItemView(IDataRecord r, int Erste)
		{
			_ID=r.GetGuid(Erste);
			_Nummer=r.IsDBNull(Erste+1) ? 0 : r.GetInt32(Erste+1);
			_MatchCode=r.IsDBNull(Erste+2) ? "" : r.GetString(Erste+2);
			_Zuname=r.IsDBNull(Erste+3) ? "" : r.GetString(Erste+3);
			_Vorname=r.IsDBNull(Erste+4) ? "" : r.GetString(Erste+4);
		}

		public int Nummer { get { return _Nummer; } }
		public string MatchCode { get { return _MatchCode; } }
		public string Zuname { get { return _Zuname; } }
		public string Vorname { get { return _Vorname; } }

		public override string ToString()
		{
			return (_Zuname+" "+_Vorname).Trim();
		}
	}
}
