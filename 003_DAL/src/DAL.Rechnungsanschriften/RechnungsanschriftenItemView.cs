using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Sicht auf eine Rechnungsanschrift in der Liste der Anschriften eines Kunden
	/// </summary>
	public class RechnungsanschriftenItemView : DALItemView
	{
		private int _Anschriftnummer;
		private string _Zuname;
		private string _Vorname;
		private string _Adresse;

		/// <summary>
		/// Zeile ID, Nummer der Anschrift, Zuname, Vorname, Strasse, PLZ, Ort
		/// </summary>
		public RechnungsanschriftenItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Anschriftnummer=r.IsDBNull(1) ? 0 : r.GetInt32(1);
			_Zuname=Text(r,2);
			_Vorname=Text(r,3);
			string strasse=Text(r,4);
			string ort=(Text(r,5)+" "+Text(r,6)).Trim();
			_Adresse=strasse.Length==0 || ort.Length==0 ? strasse+ort : strasse+", "+ort;
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		/// <summary>
		/// Nummer der Adresse, aus der die Anschrift stammt (0 = keine)
		/// </summary>
		public int Anschriftnummer { get { return _Anschriftnummer; } }
		public string Zuname { get { return _Zuname; } }
		public string Vorname { get { return _Vorname; } }

		/// <summary>
		/// Strasse, PLZ Ort
		/// </summary>
		public string Adresse { get { return _Adresse; } }

		public override string ToString()
		{
			return ((_Zuname+" "+_Vorname).Trim()+", "+_Adresse).Trim(',',' ');
		}
	}
}
