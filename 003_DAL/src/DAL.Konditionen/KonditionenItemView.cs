/*
 * Reads one condition row, in the column order of Spalten, into display strings. A missing price
 * list, article number or code becomes an empty string, and a missing product group or article
 * becomes the shared "all" name.
 */
using System;
using System.Data;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstante;
using DAL.Statistik.Reports;

namespace DAL.Konditionen
{
	/// <summary>
	/// Zeile einer Konditionenliste: Preisliste, Warengruppe und Artikel der Kondition
	/// </summary>
	public abstract class KonditionenItemView : DALItemView
	{
		/// <summary>
		/// Die gelesenen Spalten: Kondition k, Preisliste p, Warengruppe w, Artikel ar
		/// </summary>
		internal const string Spalten="k.ID, p.Bezeichnung, w.Bezeichnung, k.Artikel, ar.Artikelnummer, ar.Bezeichnung, ar.Artikelcode";

		private string _Preisliste;
		private string _Warengruppe;
		private string _ArtikelnummerDB;
		private string _Artikelbezeichnung;
		private string _Artikelcode;

		protected KonditionenItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Preisliste=Text(r,1);
			// A null product group (column 2) means the condition applies to all product groups,
			// so the shared default name is shown instead.
			_Warengruppe=r.IsDBNull(2) ? Standardwerte.AlleWarengruppen.Bezeichnung : r.GetString(2);
			_ArtikelnummerDB=Text(r,4);
			// The null check is on column 3, the article ID, not on the description. When it is
			// null the condition covers all articles and the default name replaces column 5.
			_Artikelbezeichnung=r.IsDBNull(3) ? ArtikelItemView.AlleArtikel.Bezeichnung : Text(r,5);
			_Artikelcode=Text(r,6);
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		public string Preisliste { get { return _Preisliste; } }
		public string Warengruppe { get { return _Warengruppe; } }
		/// <summary>
		/// The number is stored as read from the database and passed through
		/// ArtikelnummerConverter.ToView on every read.
		/// </summary>
		public string Artikelnummer { get { return ArtikelnummerConverter.ToView(_ArtikelnummerDB); } }
		public string Artikelbezeichnung { get { return _Artikelbezeichnung; } }
		public string Artikelcode { get { return _Artikelcode; } }
	}
}
