/*
 * Holds one purchase price of an article from one supplier and maps it to and from a row of
 * $EINKAUFSPREISE$. It overrides Abfrage so the supplier's row in $ADRESSEN$ is joined in, which
 * lets Lesen build the supplier as a KontakteItemView from the same record. Werte writes the
 * supplier object under the Lieferant column, while Lesen skips that column and reads the joined
 * address columns instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Artikel
{
	/// <summary>
	/// Einkaufspreis eines Artikels bei einem Lieferanten
	/// </summary>
	public class EinkaufspreisItem : ArtikelDatenItem
	{
		private static readonly string[] _Spalten={"Lieferant", "Lieferant_Artikelnummer", "Lieferant_Bezeichnung", "Produzent", "Lieferant_Bemerkung", "EAN_Nummer", "Einkaufspreis", "Währung", "Menge", "Verrechnungsmenge", "VerrechnungsmengeEinheit", "Einkaufsfaktor", "Verkaufsfaktor", "Datum"};

		/// <summary>
		/// The supplier defaults to KontakteItemView.KeineAdresse, and the setter maps null to it,
		/// so neither construction nor assignment leaves Lieferant null.
		/// </summary>
		private KontakteItemView _Lieferant=KontakteItemView.KeineAdresse;
		private string _Lieferant_Artikelnummer="";
		private string _Lieferant_Bezeichnung="";
		private string _Produzent="";
		private string _Lieferant_Bemerkung="";
		private string _EAN_Nummer="";
		private double _Einkaufspreis=0;
		private KonstantenItemView _Währung=null;
		private double _Menge=0;
		private double _Verrechnungsmenge=0;
		private KonstantenItemView _VerrechnungsmengeEinheit=null;
		private double _Einkaufsfaktor=0;
		private double _Verkaufsfaktor=0;
		/// <summary>
		/// DateTime.MinValue stands for no date; Lesen also maps a NULL Datum to it.
		/// </summary>
		private DateTime _Datum=DateTime.MinValue;

		internal EinkaufspreisItem(Artikel Artikel) : base(Artikel)
		{
		}

		public KontakteItemView Lieferant { get { return _Lieferant; } set { _Lieferant=value==null ? KontakteItemView.KeineAdresse : value; Geändert(); } }
		public string Lieferant_Artikelnummer { get { return _Lieferant_Artikelnummer; } set { _Lieferant_Artikelnummer=value==null ? "" : value; Geändert(); } }
		public string Lieferant_Bezeichnung { get { return _Lieferant_Bezeichnung; } set { _Lieferant_Bezeichnung=value==null ? "" : value; Geändert(); } }
		public string Produzent { get { return _Produzent; } set { _Produzent=value==null ? "" : value; Geändert(); } }
		public string Lieferant_Bemerkung { get { return _Lieferant_Bemerkung; } set { _Lieferant_Bemerkung=value==null ? "" : value; Geändert(); } }
		public string EAN_Nummer { get { return _EAN_Nummer; } set { _EAN_Nummer=value==null ? "" : value; Geändert(); } }
		public double Einkaufspreis { get { return _Einkaufspreis; } set { _Einkaufspreis=value; Geändert(); } }
		public KonstantenItemView Währung { get { return _Währung; } set { _Währung=value; Geändert(); } }
		public double Menge { get { return _Menge; } set { _Menge=value; Geändert(); } }
		public double Verrechnungsmenge { get { return _Verrechnungsmenge; } set { _Verrechnungsmenge=value; Geändert(); } }
		public KonstantenItemView VerrechnungsmengeEinheit { get { return _VerrechnungsmengeEinheit; } set { _VerrechnungsmengeEinheit=value; Geändert(); } }
		public double Einkaufsfaktor { get { return _Einkaufsfaktor; } set { _Einkaufsfaktor=value; Geändert(); } }
		public double Verkaufsfaktor { get { return _Verkaufsfaktor; } set { _Verkaufsfaktor=value; Geändert(); } }
		public DateTime Datum { get { return _Datum; } set { _Datum=value; Geändert(); } }

		protected override string Tabelle
		{
			get { return "$EINKAUFSPREISE$"; }
		}

		protected override string[] Spalten
		{
			get { return _Spalten; }
		}

		/// <summary>
		/// Mit den Spalten des Lieferanten aus $ADRESSEN$
		/// </summary>
		internal override string Abfrage
		{
			// Columns come in this order: ID, then the fourteen e-columns, then the address
			// columns from KontakteItemView.Spalten("a"). The leading "e." prefixes the first name
			// and the Join separator prefixes the rest, giving e.Lieferant,
			// e.Lieferant_Artikelnummer and so on. The inner JOIN drops prices whose Lieferant has
			// no address row, and the newest Datum comes first.
			get { return "SELECT e.ID, e."+string.Join(", e.",_Spalten)+", "+KontakteItemView.Spalten("a")+" FROM $EINKAUFSPREISE$ e JOIN $ADRESSEN$ a ON a.ID = e.Lieferant WHERE e.ArtikelID = @ArtikelID ORDER BY e.Datum DESC"; }
		}

		protected override object[] Werte()
		{
			return new object[] {_Lieferant, _Lieferant_Artikelnummer, _Lieferant_Bezeichnung, _Produzent, _Lieferant_Bemerkung, _EAN_Nummer, _Einkaufspreis, _Währung, _Menge, _Verrechnungsmenge, _VerrechnungsmengeEinheit, _Einkaufsfaktor, _Verkaufsfaktor, _Datum};
		}

		/// <summary>
		/// Ordinal 1 holds e.Lieferant, which is skipped here. Fields start at ordinal 2 and follow
		/// their _Spalten index plus one, up to Datum at ordinal 14.
		/// </summary>
		protected override void Lesen(IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_Lieferant_Artikelnummer=Artikel.Text(r,2);
			_Lieferant_Bezeichnung=Artikel.Text(r,3);
			_Produzent=Artikel.Text(r,4);
			_Lieferant_Bemerkung=Artikel.Text(r,5);
			_EAN_Nummer=Artikel.Text(r,6);
			_Einkaufspreis=Artikel.Zahl(r,7);
			_Währung=Artikel.Konstante(r,8,Konstanten);
			_Menge=Artikel.Zahl(r,9);
			_Verrechnungsmenge=Artikel.Zahl(r,10);
			_VerrechnungsmengeEinheit=Artikel.Konstante(r,11,Konstanten);
			_Einkaufsfaktor=Artikel.Zahl(r,12);
			_Verkaufsfaktor=Artikel.Zahl(r,13);
			_Datum=r.IsDBNull(14) ? DateTime.MinValue : r.GetDateTime(14);
			// The address columns begin after the ID and the fourteen price columns, at ordinal 14
			// + 1 = 15. The offset therefore depends on _Spalten.Length and must stay in step with
			// the SELECT list in Abfrage.
			_Lieferant=new KontakteItemView(r,_Spalten.Length+1);
		}
	}
}
