/*
 * Holds the ten quantity and price break pairs of one article and maps them to and from one row of
 * $ARTIKELSTAFFELPREIS$. The base class ArtikelDatenItem gets the table name, the column list and
 * the values from this class. _Spalten, Werte and the ordinals read in Lesen line up by position,
 * so all three must keep the same order. Each setter stores its value and then calls Geändert,
 * while Lesen assigns the backing fields directly without that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Artikel
{
	/// <summary>
	/// Staffelpreise eines Artikels: ab Ab_MengeN gilt PreisN (eine Zeile von $ARTIKELSTAFFELPREIS$ je Artikel)
	/// </summary>
	public class ArtikelstaffelpreiseItem : ArtikelDatenItem
	{
		/// <summary>
		/// Even indexes are quantities and odd indexes the price of the same tier, so tier n sits
		/// at indexes 2n-2 and 2n-1. Adding an eleventh tier means extending this array, the
		/// fields, Werte and Lesen together.
		/// </summary>
		private static readonly string[] _Spalten={"Ab_Menge1", "Preis1", "Ab_Menge2", "Preis2", "Ab_Menge3", "Preis3", "Ab_Menge4", "Preis4", "Ab_Menge5", "Preis5", "Ab_Menge6", "Preis6", "Ab_Menge7", "Preis7", "Ab_Menge8", "Preis8", "Ab_Menge9", "Preis9", "Ab_Menge10", "Preis10"};

		/// <summary>
		/// All tiers start at 0, so an item that is never read or set carries zero for every
		/// quantity and price.
		/// </summary>
		private double _Ab_Menge1=0;
		private double _Preis1=0;
		private double _Ab_Menge2=0;
		private double _Preis2=0;
		private double _Ab_Menge3=0;
		private double _Preis3=0;
		private double _Ab_Menge4=0;
		private double _Preis4=0;
		private double _Ab_Menge5=0;
		private double _Preis5=0;
		private double _Ab_Menge6=0;
		private double _Preis6=0;
		private double _Ab_Menge7=0;
		private double _Preis7=0;
		private double _Ab_Menge8=0;
		private double _Preis8=0;
		private double _Ab_Menge9=0;
		private double _Preis9=0;
		private double _Ab_Menge10=0;
		private double _Preis10=0;

		internal ArtikelstaffelpreiseItem(Artikel Artikel) : base(Artikel)
		{
		}

		/// <summary>
		/// Each setter stores the value as given and then calls Geändert; nothing here checks the
		/// order of the tiers or the sign of a price.
		/// </summary>
		public double Ab_Menge1 { get { return _Ab_Menge1; } set { _Ab_Menge1=value; Geändert(); } }
		public double Preis1 { get { return _Preis1; } set { _Preis1=value; Geändert(); } }
		public double Ab_Menge2 { get { return _Ab_Menge2; } set { _Ab_Menge2=value; Geändert(); } }
		public double Preis2 { get { return _Preis2; } set { _Preis2=value; Geändert(); } }
		public double Ab_Menge3 { get { return _Ab_Menge3; } set { _Ab_Menge3=value; Geändert(); } }
		public double Preis3 { get { return _Preis3; } set { _Preis3=value; Geändert(); } }
		public double Ab_Menge4 { get { return _Ab_Menge4; } set { _Ab_Menge4=value; Geändert(); } }
		public double Preis4 { get { return _Preis4; } set { _Preis4=value; Geändert(); } }
		public double Ab_Menge5 { get { return _Ab_Menge5; } set { _Ab_Menge5=value; Geändert(); } }
		public double Preis5 { get { return _Preis5; } set { _Preis5=value; Geändert(); } }
		public double Ab_Menge6 { get { return _Ab_Menge6; } set { _Ab_Menge6=value; Geändert(); } }
		public double Preis6 { get { return _Preis6; } set { _Preis6=value; Geändert(); } }
		public double Ab_Menge7 { get { return _Ab_Menge7; } set { _Ab_Menge7=value; Geändert(); } }
		public double Preis7 { get { return _Preis7; } set { _Preis7=value; Geändert(); } }
		public double Ab_Menge8 { get { return _Ab_Menge8; } set { _Ab_Menge8=value; Geändert(); } }
		public double Preis8 { get { return _Preis8; } set { _Preis8=value; Geändert(); } }
		public double Ab_Menge9 { get { return _Ab_Menge9; } set { _Ab_Menge9=value; Geändert(); } }
		public double Preis9 { get { return _Preis9; } set { _Preis9=value; Geändert(); } }
		public double Ab_Menge10 { get { return _Ab_Menge10; } set { _Ab_Menge10=value; Geändert(); } }
		public double Preis10 { get { return _Preis10; } set { _Preis10=value; Geändert(); } }

		protected override string Tabelle
		{
			get { return "$ARTIKELSTAFFELPREIS$"; }
		}

		protected override string[] Spalten
		{
			get { return _Spalten; }
		}

		/// <summary>
		/// Values by position, matching _Spalten one to one; for example index 5 is _Preis3 and
		/// pairs with the column name Preis3.
		/// </summary>
		protected override object[] Werte()
		{
			return new object[] {_Ab_Menge1, _Preis1, _Ab_Menge2, _Preis2, _Ab_Menge3, _Preis3, _Ab_Menge4, _Preis4, _Ab_Menge5, _Preis5, _Ab_Menge6, _Preis6, _Ab_Menge7, _Preis7, _Ab_Menge8, _Preis8, _Ab_Menge9, _Preis9, _Ab_Menge10, _Preis10};
		}

		/// <summary>
		/// Each field is read from the ordinal one past its _Spalten index, and ordinal 0 is left
		/// untouched: Preis3 at index 5 comes from ordinal 6, and Preis10 at index 19 from ordinal
		/// 20. Every value goes through Artikel.Zahl, and the Konstanten parameter is not used
		/// here.
		/// </summary>
		protected override void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_Ab_Menge1=Artikel.Zahl(r,1);
			_Preis1=Artikel.Zahl(r,2);
			_Ab_Menge2=Artikel.Zahl(r,3);
			_Preis2=Artikel.Zahl(r,4);
			_Ab_Menge3=Artikel.Zahl(r,5);
			_Preis3=Artikel.Zahl(r,6);
			_Ab_Menge4=Artikel.Zahl(r,7);
			_Preis4=Artikel.Zahl(r,8);
			_Ab_Menge5=Artikel.Zahl(r,9);
			_Preis5=Artikel.Zahl(r,10);
			_Ab_Menge6=Artikel.Zahl(r,11);
			_Preis6=Artikel.Zahl(r,12);
			_Ab_Menge7=Artikel.Zahl(r,13);
			_Preis7=Artikel.Zahl(r,14);
			_Ab_Menge8=Artikel.Zahl(r,15);
			_Preis8=Artikel.Zahl(r,16);
			_Ab_Menge9=Artikel.Zahl(r,17);
			_Preis9=Artikel.Zahl(r,18);
			_Ab_Menge10=Artikel.Zahl(r,19);
			_Preis10=Artikel.Zahl(r,20);
		}
	}
}
