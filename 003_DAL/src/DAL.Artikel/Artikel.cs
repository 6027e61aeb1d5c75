using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Artikel
{
	/// <summary>
	/// Ein Artikel zum Bearbeiten: laden (nach Artikelnummer, auch blätternd), neu, kopieren,
	/// speichern, löschen. Gelöschte Artikel bleiben mit Gelöscht = 1 stehen (Belege und
	/// Lagerbewegungen verweisen auf sie) und werden nicht mehr gelesen.
	/// </summary>
	public class Artikel : ArtikelItem
	{
		private const string Spalten="ID, Artikelnummer, Artikelcode, "+
			"MatchCode, Bezeichnung, Warengruppe, Nachkommastellen, Rabatt, Internetartikel, EinzelstückVerwaltung, Verkaufspreis,"+
			"Verkaufspreisdatum, Verrechnungsmenge, VerrechnungsmengeEinheit, Biersteuer, Litermenge, Umsatzsteuerschlüssel, Erlöskonto, Wareneinkaufskonto,"+
			"Währung, Preiscode, Statistik, Aktiv, BN_Einkaufspreis, BN_Verkaufspreis, Etikettendruck, Hersteller,"+
			"Lagerartikel, Rückstand, Seriennummer, Teillieferung, Etikettenformular, Verpackungsmenge, VerpackungsmengeEinheit, Lager,"+
			"Lagerplatz, Garantiepreis, Einstandspreis, Einkaufspreis, Batchnummer, WichtigeBemerkung, Bemerkung";

		private FirmenStammdaten _FirmenStammdaten;

		public Artikel(FirmenStammdaten FirmenStammdaten)
		{
			_FirmenStammdaten=FirmenStammdaten;
		}

		/// <summary>
		/// Lädt den Artikel mit der ID (auch einen gelöschten); leer, wenn es ihn nicht gibt
		/// </summary>
		public void Refresh(Guid ID)
		{
			SqlCommand cmd=Command("SELECT "+Spalten+" FROM $ARTIKEL$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			Lesen(cmd);
		}

		/// <summary>
		/// Blättert ab dem aktuellen Artikel
		/// </summary>
		public void Refresh(FetchDirection Richtung)
		{
			Refresh(_ArtikelnummerDB,Richtung);
		}

		/// <summary>
		/// Lädt den Artikel mit der Artikelnummer (Exact) oder den nächsten bzw. vorigen nach
		/// Artikelnummer. Gibt es in der Richtung keinen, bleibt der aktuelle Artikel; ist keiner
		/// geladen, gilt die andere Richtung (nach dem Löschen des ersten Artikels der neue erste).
		/// </summary>
		public void Refresh(string ArtikelnummerDB, FetchDirection Richtung)
		{
			Guid aktuell=_ID;
			bool leer=Empty;
			if(Lesen(ArtikelnummerDB,Richtung) || Richtung==FetchDirection.Exact)
				return;
			if(!leer)
				Refresh(aktuell);
			else
				Lesen(ArtikelnummerDB,Richtung==FetchDirection.Previous ? FetchDirection.Next : FetchDirection.Previous);
		}

		/// <summary>
		/// Beginnt einen neuen Artikel ohne Artikelnummer mit den Vorgaben der Firma
		/// </summary>
		public void New(Standardwerte Standardwerte)
		{
			New("",Standardwerte);
		}

		/// <summary>
		/// Beginnt einen neuen, aktiven Artikel mit der Artikelnummer und den Vorgaben der Firma
		/// </summary>
		public void New(string ArtikelnummerDB, Standardwerte Standardwerte)
		{
			Clear();
			_ID=Guid.NewGuid();
			_ArtikelnummerDB=ArtikelnummerDB;
			_Aktiv=true;
			_Verrechnungsmenge=1;
			_Verpackungsmenge=1;
			_Verkaufspreisdatum=DateTime.Today;
			_Warengruppe=Standardwerte[KonstantenKennung.Warengruppe];
			_Währung=Standardwerte[KonstantenKennung.Währung];
			_VerrechnungsmengeEinheit=Standardwerte[KonstantenKennung.Mengeneinheit];
			_VerpackungsmengeEinheit=_VerrechnungsmengeEinheit;
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Macht aus dem aktuellen Artikel einen neuen mit denselben Werten
		/// </summary>
		public void Copy()
		{
			if(Empty)
				return;
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=Command("INSERT INTO $ARTIKEL$ (ID, Artikelnummer, Artikelcode, "+
			"MatchCode, Bezeichnung, Warengruppe, Nachkommastellen, Rabatt, Internetartikel, EinzelstückVerwaltung, Verkaufspreis,"+
			"Verkaufspreisdatum, Verrechnungsmenge, VerrechnungsmengeEinheit, Biersteuer, Litermenge, Umsatzsteuerschlüssel, Erlöskonto, Wareneinkaufskonto,"+
			"Währung, Preiscode, Statistik, Aktiv, BN_Einkaufspreis, BN_Verkaufspreis, Etikettendruck, Hersteller,"+
			"Lagerartikel, Rückstand, Seriennummer, Teillieferung, Etikettenformular, Verpackungsmenge, VerpackungsmengeEinheit, Lager,"+
			"Lagerplatz, Garantiepreis, Einstandspreis, Einkaufspreis, Batchnummer, WichtigeBemerkung, Bemerkung) VALUES (@ID, @Artikelnummer, @Artikelcode, "+
			"@MatchCode, @Bezeichnung, @Warengruppe, @Nachkommastellen, @Rabatt, @Internetartikel, @EinzelstückVerwaltung, @Verkaufspreis,"+
			"@Verkaufspreisdatum, @Verrechnungsmenge, @VerrechnungsmengeEinheit, @Biersteuer, @Litermenge, @Umsatzsteuerschlüssel, @Erlöskonto, @Wareneinkaufskonto,"+
			"@Währung, @Preiscode, @Statistik, @Aktiv, @BN_Einkaufspreis, @BN_Verkaufspreis, @Etikettendruck, @Hersteller,"+
			"@Lagerartikel, @Rückstand, @Seriennummer, @Teillieferung, @Etikettenformular, @Verpackungsmenge, @VerpackungsmengeEinheit, @Lager,"+
			"@Lagerplatz, @Garantiepreis, @Einstandspreis, @Einkaufspreis, @Batchnummer, @WichtigeBemerkung, @Bemerkung)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=Command("UPDATE $ARTIKEL$ SET Artikelnummer = @Artikelnummer, Artikelcode = @Artikelcode, "+
			"MatchCode = @MatchCode, Bezeichnung = @Bezeichnung, Warengruppe = @Warengruppe, Nachkommastellen = @Nachkommastellen, Rabatt = @Rabatt,"+
			"Internetartikel = @Internetartikel, EinzelstückVerwaltung = @EinzelstückVerwaltung, Verkaufspreis = @Verkaufspreis, Verkaufspreisdatum = @Verkaufspreisdatum, Verrechnungsmenge = @Verrechnungsmenge,"+
			"VerrechnungsmengeEinheit = @VerrechnungsmengeEinheit, Biersteuer = @Biersteuer, Litermenge = @Litermenge, Umsatzsteuerschlüssel = @Umsatzsteuerschlüssel, Erlöskonto = @Erlöskonto,"+
			"Wareneinkaufskonto = @Wareneinkaufskonto, Währung = @Währung, Preiscode = @Preiscode, Statistik = @Statistik, Aktiv = @Aktiv,"+
			"BN_Einkaufspreis = @BN_Einkaufspreis, BN_Verkaufspreis = @BN_Verkaufspreis, Etikettendruck = @Etikettendruck, Hersteller = @Hersteller, Lagerartikel = @Lagerartikel,"+
			"Rückstand = @Rückstand, Seriennummer = @Seriennummer, Teillieferung = @Teillieferung, Etikettenformular = @Etikettenformular, Verpackungsmenge = @Verpackungsmenge,"+
			"VerpackungsmengeEinheit = @VerpackungsmengeEinheit, Lager = @Lager, Lagerplatz = @Lagerplatz, Garantiepreis = @Garantiepreis, Einstandspreis = @Einstandspreis,"+
			"Einkaufspreis = @Einkaufspreis, Batchnummer = @Batchnummer, WichtigeBemerkung = @WichtigeBemerkung, Bemerkung = @Bemerkung WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=Command("UPDATE $ARTIKEL$ SET Gelöscht = 1 WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private bool Lesen(string ArtikelnummerDB, FetchDirection Richtung)
		{
			string bedingung="Artikelnummer = @Artikelnummer";
			string reihenfolge="";
			if(Richtung==FetchDirection.Next)
			{
				bedingung="Artikelnummer > @Artikelnummer";
				reihenfolge=" ORDER BY Artikelnummer LIMIT 1";
			}
			else if(Richtung==FetchDirection.Previous)
			{
				bedingung="Artikelnummer < @Artikelnummer";
				reihenfolge=" ORDER BY Artikelnummer DESC LIMIT 1";
			}
			SqlCommand cmd=Command("SELECT "+Spalten+" FROM $ARTIKEL$ WHERE Gelöscht = 0 AND "+bedingung+reihenfolge);
			cmd.Parameters.Add(new SqlParameter("@Artikelnummer",ArtikelnummerDB==null ? "" : ArtikelnummerDB));
			return Lesen(cmd);
		}

		/// <summary>
		/// Liest die erste Zeile des Kommandos; false und leer ohne
		/// </summary>
		private bool Lesen(SqlCommand cmd)
		{
			Clear();
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return false;
				Dictionary<Guid,KonstantenItemView> k=new Dictionary<Guid,KonstantenItemView>();
				foreach(KonstantenItemView view in _FirmenStammdaten.Konstanten.Alle)
					k[view.ID]=view;
				_ID=r.GetGuid(0);
				_ArtikelnummerDB=Text(r,1);
				_ArtikelCode=Text(r,2);
				_MatchCode=Text(r,3);
				_Bezeichnung=Text(r,4);
				_Warengruppe=Konstante(r,5,k);
				_Nachkommastellen=r.IsDBNull(6) ? 0 : r.GetInt32(6);
				_Rabatt=Convert.ToBoolean(r.GetValue(7));
				_Internetartikel=Convert.ToBoolean(r.GetValue(8));
				_EinzelstückVerwaltung=Convert.ToBoolean(r.GetValue(9));
				_Verkaufspreis=Zahl(r,10);
				_Verkaufspreisdatum=r.IsDBNull(11) ? DateTime.MinValue : r.GetDateTime(11);
				_Verrechnungsmenge=Zahl(r,12);
				_VerrechnungsmengeEinheit=Konstante(r,13,k);
				_Biersteuer=Zahl(r,14);
				_Litermenge=Zahl(r,15);
				_Umsatzsteuerschlüssel=Konstante(r,16,k);
				_Erlöskonto=Konstante(r,17,k);
				_Wareneinkaufskonto=Konstante(r,18,k);
				_Währung=Konstante(r,19,k);
				_Preiscode=Konstante(r,20,k);
				_Statistik=Konstante(r,21,k);
				_Aktiv=Convert.ToBoolean(r.GetValue(22));
				_BN_Einkaufspreis=Convert.ToBoolean(r.GetValue(23));
				_BN_Verkaufspreis=Convert.ToBoolean(r.GetValue(24));
				_Etikettendruck=Convert.ToBoolean(r.GetValue(25));
				_Hersteller=Convert.ToBoolean(r.GetValue(26));
				_Lagerartikel=Convert.ToBoolean(r.GetValue(27));
				_Rückstand=Convert.ToBoolean(r.GetValue(28));
				_Seriennummer=Convert.ToBoolean(r.GetValue(29));
				_Teillieferung=Convert.ToBoolean(r.GetValue(30));
				_Etikettenformular=Konstante(r,31,k);
				_Verpackungsmenge=Zahl(r,32);
				_VerpackungsmengeEinheit=Konstante(r,33,k);
				_Lager=Konstante(r,34,k);
				_Lagerplatz=Text(r,35);
				_Garantiepreis=Zahl(r,36);
				_Einstandspreis=Zahl(r,37);
				_Einkaufspreis=Zahl(r,38);
				_Batchnummer=Text(r,39);
				_WichtigeBemerkung=Convert.ToBoolean(r.GetValue(40));
				_Bemerkung=Text(r,41);
			}
			Zustand=DALItemState.Unchanged;
			return true;
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Artikelnummer",_ArtikelnummerDB));
			cmd.Parameters.Add(new SqlParameter("@Artikelcode",_ArtikelCode));
			cmd.Parameters.Add(new SqlParameter("@MatchCode",_MatchCode));
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Warengruppe",KonstantenID(_Warengruppe)));
			cmd.Parameters.Add(new SqlParameter("@Nachkommastellen",_Nachkommastellen));
			cmd.Parameters.Add(new SqlParameter("@Rabatt",_Rabatt));
			cmd.Parameters.Add(new SqlParameter("@Internetartikel",_Internetartikel));
			cmd.Parameters.Add(new SqlParameter("@EinzelstückVerwaltung",_EinzelstückVerwaltung));
			cmd.Parameters.Add(new SqlParameter("@Verkaufspreis",_Verkaufspreis));
			cmd.Parameters.Add(new SqlParameter("@Verkaufspreisdatum",_Verkaufspreisdatum));
			cmd.Parameters.Add(new SqlParameter("@Verrechnungsmenge",_Verrechnungsmenge));
			cmd.Parameters.Add(new SqlParameter("@VerrechnungsmengeEinheit",KonstantenID(_VerrechnungsmengeEinheit)));
			cmd.Parameters.Add(new SqlParameter("@Biersteuer",_Biersteuer));
			cmd.Parameters.Add(new SqlParameter("@Litermenge",_Litermenge));
			cmd.Parameters.Add(new SqlParameter("@Umsatzsteuerschlüssel",KonstantenID(_Umsatzsteuerschlüssel)));
			cmd.Parameters.Add(new SqlParameter("@Erlöskonto",KonstantenID(_Erlöskonto)));
			cmd.Parameters.Add(new SqlParameter("@Wareneinkaufskonto",KonstantenID(_Wareneinkaufskonto)));
			cmd.Parameters.Add(new SqlParameter("@Währung",KonstantenID(_Währung)));
			cmd.Parameters.Add(new SqlParameter("@Preiscode",KonstantenID(_Preiscode)));
			cmd.Parameters.Add(new SqlParameter("@Statistik",KonstantenID(_Statistik)));
			cmd.Parameters.Add(new SqlParameter("@Aktiv",_Aktiv));
			cmd.Parameters.Add(new SqlParameter("@BN_Einkaufspreis",_BN_Einkaufspreis));
			cmd.Parameters.Add(new SqlParameter("@BN_Verkaufspreis",_BN_Verkaufspreis));
			cmd.Parameters.Add(new SqlParameter("@Etikettendruck",_Etikettendruck));
			cmd.Parameters.Add(new SqlParameter("@Hersteller",_Hersteller));
			cmd.Parameters.Add(new SqlParameter("@Lagerartikel",_Lagerartikel));
			cmd.Parameters.Add(new SqlParameter("@Rückstand",_Rückstand));
			cmd.Parameters.Add(new SqlParameter("@Seriennummer",_Seriennummer));
			cmd.Parameters.Add(new SqlParameter("@Teillieferung",_Teillieferung));
			cmd.Parameters.Add(new SqlParameter("@Etikettenformular",KonstantenID(_Etikettenformular)));
			cmd.Parameters.Add(new SqlParameter("@Verpackungsmenge",_Verpackungsmenge));
			cmd.Parameters.Add(new SqlParameter("@VerpackungsmengeEinheit",KonstantenID(_VerpackungsmengeEinheit)));
			cmd.Parameters.Add(new SqlParameter("@Lager",KonstantenID(_Lager)));
			cmd.Parameters.Add(new SqlParameter("@Lagerplatz",_Lagerplatz));
			cmd.Parameters.Add(new SqlParameter("@Garantiepreis",_Garantiepreis));
			cmd.Parameters.Add(new SqlParameter("@Einstandspreis",_Einstandspreis));
			cmd.Parameters.Add(new SqlParameter("@Einkaufspreis",_Einkaufspreis));
			cmd.Parameters.Add(new SqlParameter("@Batchnummer",_Batchnummer));
			cmd.Parameters.Add(new SqlParameter("@WichtigeBemerkung",_WichtigeBemerkung));
			cmd.Parameters.Add(new SqlParameter("@Bemerkung",_Bemerkung));
		}

		private SqlCommand Command(string Query)
		{
			return _FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
		}

		private static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		private static double Zahl(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? 0 : Convert.ToDouble(r.GetValue(i));
		}

		private static KonstantenItemView Konstante(IDataRecord r, int i, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			KonstantenItemView view;
			if(r.IsDBNull(i) || !Konstanten.TryGetValue(r.GetGuid(i),out view))
				return null;
			return view;
		}

		private static object KonstantenID(KonstantenItemView Konstante)
		{
			return Konstante==null || Konstante.ID==Guid.Empty ? (object)DBNull.Value : Konstante.ID;
		}
	}
}
