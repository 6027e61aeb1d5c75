/*
 * A read-only snapshot of one article for lists and choices. It is built either from a data record
 * holding the columns of Spalten, or from an ArtikelItem in memory. Two shared placeholder entries
 * stand for "all articles" and "no article". The number and code parts are derived on each call
 * from the stored strings.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Statistik.Reports;

namespace DAL.Artikel
{
	/// <summary>
	/// Sicht auf einen Artikel (die Spalten von ArtikelItemView.Spalten), mit der Bezeichnung
	/// seiner Warengruppe und seinem Bestand aus den Lagerbewegungen
	/// </summary>
	public class ArtikelItemView : DALItemView
	{
		/// <summary>
		/// These are single shared instances, so callers can test for them by reference. Their
		/// constructor sets only Bezeichnung, so the other fields keep their initializers, and
		/// Aktiv is true.
		/// </summary>
		private static readonly ArtikelItemView _AlleArtikel=new ArtikelItemView("Alle Artikel");
		private static readonly ArtikelItemView _KeinArtikel=new ArtikelItemView("Kein Artikel");

		private string _ArtikelnummerDB="";
		private string _MatchCode="";
		private string _Bezeichnung="";
		private string _ArtikelCode="";
		private double _Verkaufspreis;
		private string _Warengruppe="";
		private double _Bestand;
		/// <summary>
		/// Both data constructors overwrite this value, so the true default applies only to the
		/// placeholders.
		/// </summary>
		private bool _Aktiv=true;

		/// <summary>
		/// Die gelesenen Spalten in ihrer Reihenfolge; Artikel a, Warengruppe w
		/// </summary>
		public const string Spalten="a.ID, a.Artikelnummer, a.MatchCode, a.Bezeichnung, a.Artikelcode, a.Verkaufspreis, w.Bezeichnung, "+
			"(SELECT SUM(lb.Menge) FROM $LAGERBEWEGUNGEN$ lb WHERE lb.ArtikelID = a.ID), a.Aktiv "+
			"FROM $ARTIKEL$ a LEFT JOIN $KONSTANTEN$ w ON w.ID = a.Warengruppe";

		/// <summary>
		/// Field indexes follow the order of Spalten, from 0 for the ID to 8 for Aktiv. Any NULL
		/// text column becomes "".
		/// </summary>
		public ArtikelItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_ArtikelnummerDB=Text(r,1);
			_MatchCode=Text(r,2);
			_Bezeichnung=Text(r,3);
			_ArtikelCode=Text(r,4);
			_Verkaufspreis=r.IsDBNull(5) ? 0 : Convert.ToDouble(r.GetValue(5));
			_Warengruppe=Text(r,6);
			// The SUM subselect gives NULL for an article without stock movements, and that
			// becomes a stock of 0.
			_Bestand=r.IsDBNull(7) ? 0 : Convert.ToDouble(r.GetValue(7));
			// Aktiv is read without a null check, so this column must always hold a value.
			_Aktiv=Convert.ToBoolean(r.GetValue(8));
		}

		/// <summary>
		/// An article in memory has no stock movements, so Bestand stays 0 here. A missing
		/// Warengruppe gives "".
		/// </summary>
		public ArtikelItemView(ArtikelItem Item)
		{
			_ID=Item.ID;
			_ArtikelnummerDB=Item.ArtikelnummerDB;
			_MatchCode=Item.MatchCode;
			_Bezeichnung=Item.Bezeichnung;
			_ArtikelCode=Item.ArtikelCode;
			_Verkaufspreis=Item.Verkaufspreis;
			_Warengruppe=Item.Warengruppe==null ? "" : Item.Warengruppe.Bezeichnung;
			_Aktiv=Item.Aktiv;
		}

		/// <summary>
		/// Eintrag ohne Artikel (ID leer)
		/// </summary>
		private ArtikelItemView(string Bezeichnung)
		{
			_Bezeichnung=Bezeichnung;
		}

		/// <summary>
		/// Auswahl "alle Artikel" (Konditionen ohne bestimmten Artikel)
		/// </summary>
		public static ArtikelItemView AlleArtikel
		{
			get { return _AlleArtikel; }
		}

		public static ArtikelItemView KeinArtikel
		{
			get { return _KeinArtikel; }
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		public string ArtikelnummerDB { get { return _ArtikelnummerDB; } }
		public string ArtikelnummerView { get { return ArtikelnummerConverter.ToView(_ArtikelnummerDB); } }
		public string MatchCode { get { return _MatchCode; } }
		public string Bezeichnung { get { return _Bezeichnung; } }
		public string ArtikelCode { get { return _ArtikelCode; } }
		public double Verkaufspreis { get { return _Verkaufspreis; } }
		public string Warengruppe { get { return _Warengruppe; } }
		public double Bestand { get { return _Bestand; } }
		public bool Aktiv { get { return _Aktiv; } }

		/// <summary>
		/// Teile des Artikelcodes, rechtsbündig auf 20 Zeichen: Nummer 10, Größe 5, Farbe 5 Zeichen
		/// </summary>
		public string ArtikelCodeNummer { get { return _ArtikelCode.PadLeft(20).Substring(0,10).Trim(); } }
		/// <summary>
		/// The code is padded on the left to 20 characters and cut at positions 0, 10 and 15. For
		/// example, "4711   XL  red" becomes "4711", "XL" and "red". A code longer than 20
		/// characters is not shortened by PadLeft, so its characters beyond 20 appear in no part.
		/// </summary>
		public string ArtikelCodeSize { get { return _ArtikelCode.PadLeft(20).Substring(10,5).Trim(); } }
		public string ArtikelCodeColorit { get { return _ArtikelCode.PadLeft(20).Substring(15,5).Trim(); } }

		/// <summary>
		/// Controls that display items through ToString show the name, so the placeholders appear
		/// as "Alle Artikel" and "Kein Artikel".
		/// </summary>
		public override string ToString()
		{
			return _Bezeichnung;
		}
	}
}
