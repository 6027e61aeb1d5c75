using System;
using System.Data;
using DAL.Common;
using DAL.Statistik.Reports;

namespace DAL.Artikel
{
	/// <summary>
	/// Eine Batchnummer eines Artikels (Zeile von $ARTIKELBATCHNUMMER$) mit MatchCode und
	/// Bezeichnung des Artikels; ArtikelnummerView ist die Nummer der Batch ohne führende Nullen.
	/// </summary>
	public class ArtikelBatchnummerItemView : DALItemView
	{
		private string _ArtikelnummerDB="";
		private int _Batchnummer;
		private DateTime _ErstelltAm;
		private string _MatchCode="";
		private string _Bezeichnung="";

		/// <summary>
		/// Zeile ID, Artikelnummer, Batchnummer, ErstelltAm, MatchCode, Bezeichnung
		/// </summary>
		public ArtikelBatchnummerItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_ArtikelnummerDB=r.GetString(1);
			_Batchnummer=r.GetInt32(2);
			_ErstelltAm=r.IsDBNull(3) ? DateTime.MinValue : r.GetDateTime(3);
			_MatchCode=r.IsDBNull(4) ? "" : r.GetString(4);
			_Bezeichnung=r.IsDBNull(5) ? "" : r.GetString(5);
		}

		public string ArtikelnummerView { get { return ArtikelnummerConverter.ToView(_ArtikelnummerDB); } }
		public int Batchnummer { get { return _Batchnummer; } }
		public DateTime ErstelltAm { get { return _ErstelltAm; } }
		public string MatchCode { get { return _MatchCode; } }
		public string Bezeichnung { get { return _Bezeichnung; } }

		public override string ToString()
		{
			return _Bezeichnung;
		}
	}
}
