using System;
using System.Data;
using DAL.Common;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Ein Bestellvorschlag: ein Lagerartikel, dessen verfügbare Menge (Bestand + bestellt - in offenen Aufträgen)
	/// unter dem Mindestbestand liegt, mit der Menge bis zum Höchstbestand und seinem Lieferanten (der letzte
	/// Einkaufspreis des Artikels)
	/// </summary>
	public class BestellvorschlagItemView : DALItemView
	{
		private int _Nummer;
		private string _Artikelnummer;
		private string _Bezeichnung;
		private string _Mengeneinheit;
		private double _Höchstbestand;
		private double _Bestand;
		private double _InBeMenge;
		private double _Auf_Menge;
		private double _Vorschlagsmenge;
		private Guid _LieferantID;
		private int _LieferantNummer;
		private string _Lieferant_Zuname;
		private string _Lieferant_Vorname;
		private string _EinkaufspreisMitWährung;

		/// <summary>
		/// Aus einer Zeile von BestellvorschlagViewList (ID = Artikel) mit der laufenden Nummer und der Vorschlagsmenge
		/// </summary>
		internal BestellvorschlagItemView(IDataRecord r, int Nummer, double Vorschlagsmenge)
		{
			_ID=r.GetGuid(0);
			_Nummer=Nummer;
			_Artikelnummer=DAL.Statistik.Reports.ArtikelnummerConverter.ToView(r.GetString(1));
			_Bezeichnung=r.GetString(2);
			_Mengeneinheit=r.GetString(3);
			_Höchstbestand=r.GetDouble(5);
			_Bestand=r.GetDouble(6);
			_InBeMenge=r.GetDouble(7);
			_Auf_Menge=r.GetDouble(8);
			_Vorschlagsmenge=Vorschlagsmenge;
			_LieferantID=r.IsDBNull(9) ? Guid.Empty : r.GetGuid(9);
			_LieferantNummer=r.IsDBNull(10) ? 0 : r.GetInt32(10);
			_Lieferant_Zuname=r.GetString(11);
			_Lieferant_Vorname=r.GetString(12);
			_EinkaufspreisMitWährung=(r.GetDouble(13).ToString("N2")+" "+r.GetString(14)).Trim();
		}

		public int Nummer { get { return _Nummer; } }
		public string Artikelnummer { get { return _Artikelnummer; } }
		public string Bezeichnung { get { return _Bezeichnung; } }
		public string Mengeneinheit { get { return _Mengeneinheit; } }
		public double Höchstbestand { get { return _Höchstbestand; } }
		public double Bestand { get { return _Bestand; } }
		public double InBeMenge { get { return _InBeMenge; } }
		public double Auf_Menge { get { return _Auf_Menge; } }
		public double Vorschlagsmenge { get { return _Vorschlagsmenge; } }
		public Guid LieferantID { get { return _LieferantID; } }
		public int LieferantNummer { get { return _LieferantNummer; } }
		public string Lieferant_Zuname { get { return _Lieferant_Zuname; } }
		public string Lieferant_Vorname { get { return _Lieferant_Vorname; } }
		public string EinkaufspreisMitWährung { get { return _EinkaufspreisMitWährung; } }
	}
}
