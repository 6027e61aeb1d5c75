/*
 * Holds the name and unit texts of one article in one language and maps them to and from a row of
 * $ARTIKELFREMDSPRACHE$, with the language stored as a KonstantenItemView. _Spalten, Werte and
 * Lesen line up by position, and Lesen reads index i from ordinal i+1. Setters call Geändert,
 * while Lesen does not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Artikel
{
	/// <summary>
	/// Bezeichnung und Mengeneinheiten eines Artikels in einer Sprache (Konstante SPRACHE)
	/// </summary>
	public class FremdSpracheItem : ArtikelDatenItem
	{
		private static readonly string[] _Spalten={"Sprache", "Bezeichnung", "VerpackungsmengeEinheit", "VerrechnungsmengeEinheit"};

		private KonstantenItemView _Sprache=null;
		private string _Bezeichnung="";
		private string _VerpackungsmengeEinheit="";
		private string _VerrechnungsmengeEinheit="";

		internal FremdSpracheItem(Artikel Artikel) : base(Artikel)
		{
		}

		/// <summary>
		/// Sprache stores null unchanged, unlike the text setters, which store "" for null.
		/// </summary>
		public KonstantenItemView Sprache { get { return _Sprache; } set { _Sprache=value; Geändert(); } }
		public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung=value==null ? "" : value; Geändert(); } }
		public string VerpackungsmengeEinheit { get { return _VerpackungsmengeEinheit; } set { _VerpackungsmengeEinheit=value==null ? "" : value; Geändert(); } }
		public string VerrechnungsmengeEinheit { get { return _VerrechnungsmengeEinheit; } set { _VerrechnungsmengeEinheit=value==null ? "" : value; Geändert(); } }

		protected override string Tabelle
		{
			get { return "$ARTIKELFREMDSPRACHE$"; }
		}

		protected override string[] Spalten
		{
			get { return _Spalten; }
		}

		protected override object[] Werte()
		{
			return new object[] {_Sprache, _Bezeichnung, _VerpackungsmengeEinheit, _VerrechnungsmengeEinheit};
		}

		protected override void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			// Sprache, at index 0, comes from ordinal 1 and is resolved through Konstanten; the
			// three texts follow at ordinals 2 to 4.
			_Sprache=Artikel.Konstante(r,1,Konstanten);
			_Bezeichnung=Artikel.Text(r,2);
			_VerpackungsmengeEinheit=Artikel.Text(r,3);
			_VerrechnungsmengeEinheit=Artikel.Text(r,4);
		}
	}
}
