/*
 * Holds the additional master data of one article (stock limits, weights, costs, material and
 * codes) and maps it to and from one row of $ARTIKELZUSATZDATEN$. _Spalten, Werte and Lesen agree
 * by position: the value at index i of Werte belongs to column i, and Lesen reads that field from
 * ordinal i+1. Fields of type KonstantenItemView are resolved in Lesen through the Konstanten
 * dictionary passed in by the caller. Setters call Geändert after storing, while Lesen fills the
 * backing fields directly without it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Artikel
{
	/// <summary>
	/// Zusatzdaten eines Artikels (eine Zeile von $ARTIKELZUSATZDATEN$ je Artikel)
	/// </summary>
	public class ArtikelzusatzdatenItem : ArtikelDatenItem
	{
		/// <summary>
		/// The twenty-four column names here form the contract with Werte and Lesen. Inserting a
		/// column means shifting every later ordinal in Lesen by one.
		/// </summary>
		private static readonly string[] _Spalten={"Mindestbestand", "Höchstbestand", "Gewicht", "Gewichteinheit", "Gewichtmengeneinheit", "Bestellrhytmus", "EAN_Nummer", "Tarifnummer", "Kalkulationszeit", "VAR_Kosten", "Vollkosten", "Nettopreis", "Breite", "Materialzusammensetzung1", "Materialzusammensetzung2", "Ursprung", "TextcaAndrucken", "Bonus", "GiftKlasse", "Oberflaeche", "Materialart", "Abriebgruppe", "Frostbestaendig", "DrarodorWarengruppe"};

		private double _Mindestbestand=0;
		private double _Höchstbestand=0;
		private double _Gewicht=0;
		/// <summary>
		/// Constant references start as null, and their setters store null unchanged. Code that
		/// reads Gewichteinheit, Gewichtmengeneinheit, Oberflaeche, Materialart or Abriebgruppe has
		/// to allow for null.
		/// </summary>
		private KonstantenItemView _Gewichteinheit=null;
		private KonstantenItemView _Gewichtmengeneinheit=null;
		private double _Bestellrhytmus=0;
		/// <summary>
		/// Text fields start as empty strings, and their setters turn null into "", so the setters
		/// never store null.
		/// </summary>
		private string _EAN_Nummer="";
		private string _Tarifnummer="";
		private double _Kalkulationszeit=0;
		private double _VAR_Kosten=0;
		private double _Vollkosten=0;
		private double _Nettopreis=0;
		private double _Breite=0;
		private string _Materialzusammensetzung1="";
		private string _Materialzusammensetzung2="";
		private string _Ursprung="";
		private bool _TextcaAndrucken=false;
		private bool _Bonus=false;
		private string _GiftKlasse="";
		private KonstantenItemView _Oberflaeche=null;
		private KonstantenItemView _Materialart=null;
		private KonstantenItemView _Abriebgruppe=null;
		private bool _Frostbestaendig=false;
		private double _DrarodorWarengruppe=0;

		internal ArtikelzusatzdatenItem(Artikel Artikel) : base(Artikel)
		{
		}

		public double Mindestbestand { get { return _Mindestbestand; } set { _Mindestbestand=value; Geändert(); } }
		public double Höchstbestand { get { return _Höchstbestand; } set { _Höchstbestand=value; Geändert(); } }
		public double Gewicht { get { return _Gewicht; } set { _Gewicht=value; Geändert(); } }
		public KonstantenItemView Gewichteinheit { get { return _Gewichteinheit; } set { _Gewichteinheit=value; Geändert(); } }
		public KonstantenItemView Gewichtmengeneinheit { get { return _Gewichtmengeneinheit; } set { _Gewichtmengeneinheit=value; Geändert(); } }
		public double Bestellrhytmus { get { return _Bestellrhytmus; } set { _Bestellrhytmus=value; Geändert(); } }
		public string EAN_Nummer { get { return _EAN_Nummer; } set { _EAN_Nummer=value==null ? "" : value; Geändert(); } }
		public string Tarifnummer { get { return _Tarifnummer; } set { _Tarifnummer=value==null ? "" : value; Geändert(); } }
		public double Kalkulationszeit { get { return _Kalkulationszeit; } set { _Kalkulationszeit=value; Geändert(); } }
		public double VAR_Kosten { get { return _VAR_Kosten; } set { _VAR_Kosten=value; Geändert(); } }
		public double Vollkosten { get { return _Vollkosten; } set { _Vollkosten=value; Geändert(); } }
		public double Nettopreis { get { return _Nettopreis; } set { _Nettopreis=value; Geändert(); } }
		public double Breite { get { return _Breite; } set { _Breite=value; Geändert(); } }
		public string Materialzusammensetzung1 { get { return _Materialzusammensetzung1; } set { _Materialzusammensetzung1=value==null ? "" : value; Geändert(); } }
		public string Materialzusammensetzung2 { get { return _Materialzusammensetzung2; } set { _Materialzusammensetzung2=value==null ? "" : value; Geändert(); } }
		public string Ursprung { get { return _Ursprung; } set { _Ursprung=value==null ? "" : value; Geändert(); } }
		public bool TextcaAndrucken { get { return _TextcaAndrucken; } set { _TextcaAndrucken=value; Geändert(); } }
		public bool Bonus { get { return _Bonus; } set { _Bonus=value; Geändert(); } }
		public string GiftKlasse { get { return _GiftKlasse; } set { _GiftKlasse=value==null ? "" : value; Geändert(); } }
		public KonstantenItemView Oberflaeche { get { return _Oberflaeche; } set { _Oberflaeche=value; Geändert(); } }
		public KonstantenItemView Materialart { get { return _Materialart; } set { _Materialart=value; Geändert(); } }
		public KonstantenItemView Abriebgruppe { get { return _Abriebgruppe; } set { _Abriebgruppe=value; Geändert(); } }
		public bool Frostbestaendig { get { return _Frostbestaendig; } set { _Frostbestaendig=value; Geändert(); } }
		public double DrarodorWarengruppe { get { return _DrarodorWarengruppe; } set { _DrarodorWarengruppe=value; Geändert(); } }

		protected override string Tabelle
		{
			get { return "$ARTIKELZUSATZDATEN$"; }
		}

		protected override string[] Spalten
		{
			get { return _Spalten; }
		}

		protected override object[] Werte()
		{
			// Same order as _Spalten; for example index 3 is _Gewichteinheit under the column
			// Gewichteinheit. The array holds the KonstantenItemView objects themselves, not keys.
			return new object[] {_Mindestbestand, _Höchstbestand, _Gewicht, _Gewichteinheit, _Gewichtmengeneinheit, _Bestellrhytmus, _EAN_Nummer, _Tarifnummer, _Kalkulationszeit, _VAR_Kosten, _Vollkosten, _Nettopreis, _Breite, _Materialzusammensetzung1, _Materialzusammensetzung2, _Ursprung, _TextcaAndrucken, _Bonus, _GiftKlasse, _Oberflaeche, _Materialart, _Abriebgruppe, _Frostbestaendig, _DrarodorWarengruppe};
		}

		/// <summary>
		/// Each ordinal is the _Spalten index plus one: Mindestbestand at index 0 is ordinal 1, and
		/// DrarodorWarengruppe at index 23 is ordinal 24. Numbers go through Artikel.Zahl, text
		/// through Artikel.Text, and constants through Artikel.Konstante with the Konstanten
		/// lookup.
		/// </summary>
		protected override void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_Mindestbestand=Artikel.Zahl(r,1);
			_Höchstbestand=Artikel.Zahl(r,2);
			_Gewicht=Artikel.Zahl(r,3);
			_Gewichteinheit=Artikel.Konstante(r,4,Konstanten);
			_Gewichtmengeneinheit=Artikel.Konstante(r,5,Konstanten);
			_Bestellrhytmus=Artikel.Zahl(r,6);
			_EAN_Nummer=Artikel.Text(r,7);
			_Tarifnummer=Artikel.Text(r,8);
			_Kalkulationszeit=Artikel.Zahl(r,9);
			_VAR_Kosten=Artikel.Zahl(r,10);
			_Vollkosten=Artikel.Zahl(r,11);
			_Nettopreis=Artikel.Zahl(r,12);
			_Breite=Artikel.Zahl(r,13);
			_Materialzusammensetzung1=Artikel.Text(r,14);
			_Materialzusammensetzung2=Artikel.Text(r,15);
			_Ursprung=Artikel.Text(r,16);
			// The three flags pass the raw value to Convert.ToBoolean instead of a helper. A bool
			// passes through and a non-zero number becomes true. DBNull cannot be converted and
			// raises InvalidCastException, so these columns are expected to hold a value.
			_TextcaAndrucken=Convert.ToBoolean(r.GetValue(17));
			_Bonus=Convert.ToBoolean(r.GetValue(18));
			_GiftKlasse=Artikel.Text(r,19);
			_Oberflaeche=Artikel.Konstante(r,20,Konstanten);
			_Materialart=Artikel.Konstante(r,21,Konstanten);
			_Abriebgruppe=Artikel.Konstante(r,22,Konstanten);
			_Frostbestaendig=Convert.ToBoolean(r.GetValue(23));
			_DrarodorWarengruppe=Artikel.Zahl(r,24);
		}
	}
}
