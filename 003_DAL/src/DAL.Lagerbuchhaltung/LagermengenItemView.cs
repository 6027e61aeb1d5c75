using System;
using System.Data;
using DAL.Common;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Bestand eines Artikels auf einem Lager (Nummer der Konstante LAGERNR) je ProduktionsID:
	/// die Summe der Mengen seiner Lagerbewegungen
	/// </summary>
	public class LagermengenItemView : DALItemView
	{
		private int _Lagernummer;
		private string _ProduktionsID="";
		private double _Bestand;
		private string _ArtikelBez="";

		/// <summary>
		/// Zeile Lagernummer, ProduktionsID, Bestand, Artikelbezeichnung
		/// </summary>
		public LagermengenItemView(IDataRecord r)
		{
			_Lagernummer=r.IsDBNull(0) ? 0 : r.GetInt32(0);
			_ProduktionsID=r.IsDBNull(1) ? "" : r.GetString(1);
			_Bestand=r.IsDBNull(2) ? 0 : Convert.ToDouble(r.GetValue(2));
			_ArtikelBez=r.IsDBNull(3) ? "" : r.GetString(3);
		}

		public int Lagernummer { get { return _Lagernummer; } }
		public string ProduktionsID { get { return _ProduktionsID; } }
		public double Bestand { get { return _Bestand; } }
		public string ArtikelBez { get { return _ArtikelBez; } }
	}
}
