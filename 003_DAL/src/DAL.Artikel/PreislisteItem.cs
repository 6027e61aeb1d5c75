/*
 * Holds one sales price of an article in one price list and maps it to and from a row of
 * $PREISLISTEN$. The price list and the billing unit are KonstantenItemView objects that Lesen
 * resolves through the Konstanten dictionary; the other values are numbers and a start date.
 * _Spalten, Werte and Lesen agree by position, and only the setters call Geändert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Artikel
{
	/// <summary>
	/// Verkaufspreis eines Artikels in einer Preisliste (Konstante PREISLISTE) ab einem Datum
	/// </summary>
	public class PreislisteItem : ArtikelDatenItem
	{
		/// <summary>
		/// These names must match the table's columns as they stand, and their order fixes the
		/// ordinals used in Lesen.
		/// </summary>
		private static readonly string[] _Spalten={"Preisliste", "Verkaufspreis", "Verrechnungsmenge", "VerrechnungsmengeEinheit", "GültikkeitAb"};

		private KonstantenItemView _Preisliste=null;
		private double _Verkaufspreis=0;
		private double _Verrechnungsmenge=0;
		private KonstantenItemView _VerrechnungsmengeEinheit=null;
		/// <summary>
		/// DateTime.MinValue stands for an unset start date; Lesen maps a NULL GültikkeitAb to it.
		/// </summary>
		private DateTime _GültikkeitAb=DateTime.MinValue;

		internal PreislisteItem(Artikel Artikel) : base(Artikel)
		{
		}

		public KonstantenItemView Preisliste { get { return _Preisliste; } set { _Preisliste=value; Geändert(); } }
		public double Verkaufspreis { get { return _Verkaufspreis; } set { _Verkaufspreis=value; Geändert(); } }
		public double Verrechnungsmenge { get { return _Verrechnungsmenge; } set { _Verrechnungsmenge=value; Geändert(); } }
		public KonstantenItemView VerrechnungsmengeEinheit { get { return _VerrechnungsmengeEinheit; } set { _VerrechnungsmengeEinheit=value; Geändert(); } }
		public DateTime GültikkeitAb { get { return _GültikkeitAb; } set { _GültikkeitAb=value; Geändert(); } }

		protected override string Tabelle
		{
			get { return "$PREISLISTEN$"; }
		}

		protected override string[] Spalten
		{
			get { return _Spalten; }
		}

		protected override object[] Werte()
		{
			return new object[] {_Preisliste, _Verkaufspreis, _Verrechnungsmenge, _VerrechnungsmengeEinheit, _GültikkeitAb};
		}

		/// <summary>
		/// Each ordinal is the _Spalten index plus one: Preisliste is ordinal 1 and GültikkeitAb
		/// ordinal 5.
		/// </summary>
		protected override void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_Preisliste=Artikel.Konstante(r,1,Konstanten);
			_Verkaufspreis=Artikel.Zahl(r,2);
			_Verrechnungsmenge=Artikel.Zahl(r,3);
			_VerrechnungsmengeEinheit=Artikel.Konstante(r,4,Konstanten);
			_GültikkeitAb=r.IsDBNull(5) ? DateTime.MinValue : r.GetDateTime(5);
		}
	}
}
