/*
 * One inventory row read from a data record, with derived values computed from the stored
 * quantity, counted quantity, price and devaluation percentage. Example: Bestand 10,
 * Inventurbestand 8, InventurPreis 2.50 and Abwertung 20 give WertAlt 25, Inventurwert 20,
 * Differenzmenge -2, Differenzwert -5 and Abwertungwert 4.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Statistik.Reports;

namespace DAL.Inventur
{
	/// <summary>
	/// Eine Zeile der Inventur (Reports.SqlScripts.Inventurliste.Reader.sql): abgespeicherter Bestand,
	/// gezählte Menge (ungezählt der Bestand), Inventurpreis und Abwertung in Prozent; die Werte sind
	/// Mengen mal Inventurpreis
	/// </summary>
	public class InventurItemView : DALItemView
	{
		private string _ArtikelnummerDB;
		private string _Bezeichnung;
		private string _Matchcode;
		private int _Warengruppe;
		private string _Lagerplatz;
		private string _ProduktionsID;
		private string _Bemerkung;
		private double _Bestand;
		private double _Inventurbestand;
		private double _InventurPreis;
		private double _Abwertung;

		public InventurItemView(IDataRecord r)
		{
			// The record must contain every column read below, and the casts expect non-null
			// values of these types.
			_ID=(Guid)r["ID"];
			_ArtikelnummerDB=(string)r["Artikelnummer"];
			_Bezeichnung=(string)r["Bezeichnung"];
			_Matchcode=(string)r["Matchcode"];
			_Warengruppe=Convert.ToInt32(r["Warengruppe"]);
			_Lagerplatz=(string)r["Lagerplatz"];
			_ProduktionsID=(string)r["ProduktionsID"];
			_Bemerkung=(string)r["Bemerkung"];
			_Bestand=Convert.ToDouble(r["Bestand"]);
			_Inventurbestand=Convert.ToDouble(r["Inventurbestand"]);
			_InventurPreis=Convert.ToDouble(r["InventurPreis"]);
			_Abwertung=Convert.ToDouble(r["Abwertung"]);
		}

		/// <summary>
		/// Display form of the article number; sorting in InventurViewList uses the database form
		/// ArtikelnummerDB instead.
		/// </summary>
		public string Artikelnummer { get { return ArtikelnummerConverter.ToView(_ArtikelnummerDB); } }
		internal string ArtikelnummerDB { get { return _ArtikelnummerDB; } }
		internal string Matchcode { get { return _Matchcode; } }
		public string Bezeichnung { get { return _Bezeichnung; } }
		public int Warengruppe { get { return _Warengruppe; } }
		public string Lagerplatz { get { return _Lagerplatz; } }
		public string ProduktionsID { get { return _ProduktionsID; } }
		public string Bemerkung { get { return _Bemerkung; } }
		/// <summary>
		/// Bestand am Stichtag, als der Artikelbestand abgespeichert wurde
		/// </summary>
		public double Bestand { get { return _Bestand; } }
		/// <summary>
		/// Gezählte Menge; ungezählt der Bestand
		/// </summary>
		public double Inventurbestand { get { return _Inventurbestand; } }
		public double InventurPreis { get { return _InventurPreis; } }
		/// <summary>
		/// Abwertung in Prozent
		/// </summary>
		public double Abwertung { get { return _Abwertung; } }
		public double WertAlt { get { return _Bestand*_InventurPreis; } }
		public double Inventurwert { get { return _Inventurbestand*_InventurPreis; } }
		/// <summary>
		/// Positive when more was counted than stored, negative when less.
		/// </summary>
		public double Differenzmenge { get { return _Inventurbestand-_Bestand; } }
		public double Differenzwert { get { return Differenzmenge*_InventurPreis; } }
		/// <summary>
		/// Based on the counted value, not on the stored stock value, so a row counted as 0 has no
		/// devaluation value.
		/// </summary>
		public double Abwertungwert { get { return Inventurwert*_Abwertung/100; } }
	}
}
