/*
 * Holds every field of one article row in memory for derived classes that read and write it. Each
 * setter stores the value and then calls the base's Geändert, including when the value is the same
 * as before. Text setters turn null into "", so the string fields are never null. Constant
 * references are either a KonstantenItemView or null. ClearFields writes every field directly,
 * without Geändert, back to the same value as its declaration.
 */
using System;
using DAL.Common;
using DAL.Konstante;
using DAL.Statistik.Reports;
using DAL.Textbausteine;

namespace DAL.Artikel
{
	/// <summary>
	/// Felder eines Artikels (Zeile der Tabelle $ARTIKEL$); Konstanten als KonstantenItemView.
	/// Die Artikelnummer steht in der Datenbank mit Nullen auf 20 Stellen aufgefüllt
	/// (ArtikelnummerDB), angezeigt ohne sie (ArtikelnummerView).
	/// </summary>
	public abstract class ArtikelItem : DALItem
	{
		/// <summary>
		/// This class has no setter for the ID, so only derived code assigns it; it stays
		/// Guid.Empty until then.
		/// </summary>
		protected Guid _ID=Guid.Empty;
		/// <summary>
		/// Holds the stored form of the number. The View property below converts to and from it.
		/// </summary>
		protected string _ArtikelnummerDB="";
		protected string _ArtikelCode="";
		protected string _MatchCode="";
		protected string _Bezeichnung="";
		/// <summary>
		/// Every KonstantenItemView field starts as null, meaning no constant is chosen, and
		/// ClearFields restores that.
		/// </summary>
		protected KonstantenItemView _Warengruppe=null;
		protected int _Nachkommastellen=0;
		protected bool _Rabatt=false;
		protected bool _Internetartikel=false;
		protected bool _EinzelstückVerwaltung=false;
		protected double _Verkaufspreis=0;
		/// <summary>
		/// Starts at DateTime.MinValue. The Verkaufspreis setter moves it to today when the price
		/// actually changes.
		/// </summary>
		protected DateTime _Verkaufspreisdatum=DateTime.MinValue;
		protected double _Verrechnungsmenge=0;
		protected KonstantenItemView _VerrechnungsmengeEinheit=null;
		protected double _Biersteuer=0;
		protected double _Litermenge=0;
		protected KonstantenItemView _Umsatzsteuerschlüssel=null;
		protected KonstantenItemView _Erlöskonto=null;
		protected KonstantenItemView _Wareneinkaufskonto=null;
		protected KonstantenItemView _Währung=null;
		protected KonstantenItemView _Preiscode=null;
		protected KonstantenItemView _Statistik=null;
		/// <summary>
		/// Aktiv starts false here, while ArtikelItemView starts with true.
		/// </summary>
		protected bool _Aktiv=false;
		protected bool _BN_Einkaufspreis=false;
		protected bool _BN_Verkaufspreis=false;
		protected bool _Etikettendruck=false;
		protected bool _Hersteller=false;
		protected bool _Lagerartikel=false;
		protected bool _Rückstand=false;
		protected bool _Seriennummer=false;
		protected bool _Teillieferung=false;
		protected KonstantenItemView _Etikettenformular=null;
		protected double _Verpackungsmenge=0;
		protected KonstantenItemView _VerpackungsmengeEinheit=null;
		protected KonstantenItemView _Lager=null;
		protected string _Lagerplatz="";
		protected double _Garantiepreis=0;
		protected double _Einstandspreis=0;
		protected double _Einkaufspreis=0;
		protected string _Batchnummer="";
		protected bool _WichtigeBemerkung=false;
		protected string _Bemerkung="";
		protected TextbausteineItemView _Text=null;

		public Guid ID
		{
			get { return _ID; }
		}

		public DALItemState ItemState
		{
			get { return State; }
		}

		public string ArtikelnummerDB
		{
			get { return _ArtikelnummerDB; }
			// A null value is stored as "", so comparisons and padding in ArtikelItemView never
			// see null.
			set { _ArtikelnummerDB=value==null ? "" : value; Geändert(); }
		}

		public string ArtikelnummerView
		{
			get { return ArtikelnummerConverter.ToView(_ArtikelnummerDB); }
			// Null, empty or blank input stores "". Any other text is trimmed and converted by
			// ToDBValue, so "  123 " goes in as "123". The write passes through the
			// ArtikelnummerDB setter, which calls Geändert.
			set { ArtikelnummerDB=value==null || value.Trim()=="" ? "" : ArtikelnummerConverter.ToDBValue(value.Trim()); }
		}

		/// <summary>
		/// Artikelcode, rechtsbündig bis 20 Zeichen (Nummer 10, Größe 5, Farbe 5)
		/// </summary>
		public string ArtikelCode
		{
			get { return _ArtikelCode; }
			// The code is stored exactly as given, without padding or trimming. ArtikelItemView
			// pads it later when it splits the code into parts.
			set { _ArtikelCode=value==null ? "" : value; Geändert(); }
		}

		/// <summary>
		/// Mit dem Verkaufspreis ändert sich sein Datum
		/// </summary>
		public double Verkaufspreis
		{
			get { return _Verkaufspreis; }
			set
			{
				// The date moves only on a real change. For example, 9.90 set again to 9.90 keeps
				// the old date, while 9.90 set to 10.50 sets the date to today.
				if(value!=_Verkaufspreis)
					_Verkaufspreisdatum=DateTime.Today;
				// The assignment follows the comparison. Otherwise the comparison would always see
				// the new price as equal.
				_Verkaufspreis=value;
				Geändert();
			}
		}

		/// <summary>
		/// Textbaustein, der mit dem Artikel gedruckt wird
		/// </summary>
		public TextbausteineItemView Text { get { return _Text; } set { _Text=value; Geändert(); } }
		public string MatchCode { get { return _MatchCode; } set { _MatchCode=value==null ? "" : value; Geändert(); } }
		public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung=value==null ? "" : value; Geändert(); } }
		public KonstantenItemView Warengruppe { get { return _Warengruppe; } set { _Warengruppe=value; Geändert(); } }
		/// <summary>
		/// No range check is made here, so a negative count of decimal places is accepted.
		/// </summary>
		public int Nachkommastellen { get { return _Nachkommastellen; } set { _Nachkommastellen=value; Geändert(); } }
		public bool Rabatt { get { return _Rabatt; } set { _Rabatt=value; Geändert(); } }
		public bool Internetartikel { get { return _Internetartikel; } set { _Internetartikel=value; Geändert(); } }
		public bool EinzelstückVerwaltung { get { return _EinzelstückVerwaltung; } set { _EinzelstückVerwaltung=value; Geändert(); } }
		/// <summary>
		/// Setting the date and then a different price overwrites the date with today, so set the
		/// price first when both are restored together.
		/// </summary>
		public DateTime Verkaufspreisdatum { get { return _Verkaufspreisdatum; } set { _Verkaufspreisdatum=value; Geändert(); } }
		public double Verrechnungsmenge { get { return _Verrechnungsmenge; } set { _Verrechnungsmenge=value; Geändert(); } }
		public KonstantenItemView VerrechnungsmengeEinheit { get { return _VerrechnungsmengeEinheit; } set { _VerrechnungsmengeEinheit=value; Geändert(); } }
		public double Biersteuer { get { return _Biersteuer; } set { _Biersteuer=value; Geändert(); } }
		public double Litermenge { get { return _Litermenge; } set { _Litermenge=value; Geändert(); } }
		public KonstantenItemView Umsatzsteuerschlüssel { get { return _Umsatzsteuerschlüssel; } set { _Umsatzsteuerschlüssel=value; Geändert(); } }
		public KonstantenItemView Erlöskonto { get { return _Erlöskonto; } set { _Erlöskonto=value; Geändert(); } }
		public KonstantenItemView Wareneinkaufskonto { get { return _Wareneinkaufskonto; } set { _Wareneinkaufskonto=value; Geändert(); } }
		public KonstantenItemView Währung { get { return _Währung; } set { _Währung=value; Geändert(); } }
		public KonstantenItemView Preiscode { get { return _Preiscode; } set { _Preiscode=value; Geändert(); } }
		public KonstantenItemView Statistik { get { return _Statistik; } set { _Statistik=value; Geändert(); } }
		public bool Aktiv { get { return _Aktiv; } set { _Aktiv=value; Geändert(); } }
		public bool BN_Einkaufspreis { get { return _BN_Einkaufspreis; } set { _BN_Einkaufspreis=value; Geändert(); } }
		public bool BN_Verkaufspreis { get { return _BN_Verkaufspreis; } set { _BN_Verkaufspreis=value; Geändert(); } }
		public bool Etikettendruck { get { return _Etikettendruck; } set { _Etikettendruck=value; Geändert(); } }
		public bool Hersteller { get { return _Hersteller; } set { _Hersteller=value; Geändert(); } }
		public bool Lagerartikel { get { return _Lagerartikel; } set { _Lagerartikel=value; Geändert(); } }
		public bool Rückstand { get { return _Rückstand; } set { _Rückstand=value; Geändert(); } }
		public bool Seriennummer { get { return _Seriennummer; } set { _Seriennummer=value; Geändert(); } }
		public bool Teillieferung { get { return _Teillieferung; } set { _Teillieferung=value; Geändert(); } }
		public KonstantenItemView Etikettenformular { get { return _Etikettenformular; } set { _Etikettenformular=value; Geändert(); } }
		public double Verpackungsmenge { get { return _Verpackungsmenge; } set { _Verpackungsmenge=value; Geändert(); } }
		public KonstantenItemView VerpackungsmengeEinheit { get { return _VerpackungsmengeEinheit; } set { _VerpackungsmengeEinheit=value; Geändert(); } }
		public KonstantenItemView Lager { get { return _Lager; } set { _Lager=value; Geändert(); } }
		public string Lagerplatz { get { return _Lagerplatz; } set { _Lagerplatz=value==null ? "" : value; Geändert(); } }
		public double Garantiepreis { get { return _Garantiepreis; } set { _Garantiepreis=value; Geändert(); } }
		public double Einstandspreis { get { return _Einstandspreis; } set { _Einstandspreis=value; Geändert(); } }
		public double Einkaufspreis { get { return _Einkaufspreis; } set { _Einkaufspreis=value; Geändert(); } }
		public string Batchnummer { get { return _Batchnummer; } set { _Batchnummer=value==null ? "" : value; Geändert(); } }
		public bool WichtigeBemerkung { get { return _WichtigeBemerkung; } set { _WichtigeBemerkung=value; Geändert(); } }
		public string Bemerkung { get { return _Bemerkung; } set { _Bemerkung=value==null ? "" : value; Geändert(); } }

		/// <summary>
		/// Runs without Geändert, because it resets the fields directly instead of through the
		/// setters.
		/// </summary>
		protected override void ClearFields()
		{
			// The ID is cleared as well, so after ClearFields the object no longer refers to any
			// row.
			_ID=Guid.Empty;
			_ArtikelnummerDB="";
			_ArtikelCode="";
			_MatchCode="";
			_Bezeichnung="";
			_Warengruppe=null;
			_Nachkommastellen=0;
			_Rabatt=false;
			_Internetartikel=false;
			_EinzelstückVerwaltung=false;
			_Verkaufspreis=0;
			// MinValue again, matching the declaration, so a cleared article has no price date.
			_Verkaufspreisdatum=DateTime.MinValue;
			_Verrechnungsmenge=0;
			_VerrechnungsmengeEinheit=null;
			_Biersteuer=0;
			_Litermenge=0;
			_Umsatzsteuerschlüssel=null;
			_Erlöskonto=null;
			_Wareneinkaufskonto=null;
			_Währung=null;
			_Preiscode=null;
			_Statistik=null;
			// Aktiv returns to false, not to the true default of the list views.
			_Aktiv=false;
			_BN_Einkaufspreis=false;
			_BN_Verkaufspreis=false;
			_Etikettendruck=false;
			_Hersteller=false;
			_Lagerartikel=false;
			_Rückstand=false;
			_Seriennummer=false;
			_Teillieferung=false;
			_Etikettenformular=null;
			_Verpackungsmenge=0;
			_VerpackungsmengeEinheit=null;
			_Lager=null;
			// Text fields return to "", never to null, which keeps the null-free rule of the
			// setters.
			_Lagerplatz="";
			_Garantiepreis=0;
			_Einstandspreis=0;
			_Einkaufspreis=0;
			_Batchnummer="";
			_WichtigeBemerkung=false;
			_Bemerkung="";
			// The text block is cleared too; ClearFields leaves no field with an earlier value.
			_Text=null;
		}
	}
}
