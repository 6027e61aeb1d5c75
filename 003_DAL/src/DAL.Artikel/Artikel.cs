using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Stammdaten;
using DAL.Textbausteine;
using DAL.Verkaufskonditionen;

namespace DAL.Artikel
{
	/// <summary>
	/// Ein Artikel zum Bearbeiten: laden (nach Artikelnummer, auch blätternd), neu, kopieren,
	/// speichern, löschen. Gelöschte Artikel bleiben mit Gelöscht = 1 stehen (Belege und
	/// Lagerbewegungen verweisen auf sie) und werden nicht mehr gelesen.
	/// </summary>
	public class Artikel : ArtikelItem
	{
		/// <summary>
		/// Column order is fixed: Lesen reads by index, so a change here must be matched there. The
		/// subselect at index 5 is Bestand and yields NULL without movements, which Zahl turns into
		/// 0. It refers to $ARTIKEL$.ID, so the FROM must not alias the article table.
		/// </summary>
		private const string Spalten="ID, Artikelnummer, Artikelcode, Rückstand_Menge, InBe_Menge, "+
			"(SELECT SUM(lb.Menge) FROM $LAGERBEWEGUNGEN$ lb WHERE lb.ArtikelID = $ARTIKEL$.ID), "+
			"MatchCode, Bezeichnung, Warengruppe, Nachkommastellen, Rabatt, Internetartikel, EinzelstückVerwaltung, Verkaufspreis,"+
			"Verkaufspreisdatum, Verrechnungsmenge, VerrechnungsmengeEinheit, Biersteuer, Litermenge, Umsatzsteuerschlüssel, Erlöskonto, Wareneinkaufskonto,"+
			"Währung, Preiscode, Statistik, Aktiv, BN_Einkaufspreis, BN_Verkaufspreis, Etikettendruck, Hersteller,"+
			"Lagerartikel, Rückstand, Seriennummer, Teillieferung, Etikettenformular, Verpackungsmenge, VerpackungsmengeEinheit, Lager,"+
			"Lagerplatz, Garantiepreis, Einstandspreis, Einkaufspreis, Batchnummer, WichtigeBemerkung, Bemerkung, Text";

		private FirmenStammdaten _FirmenStammdaten;
		private double _Bestand;
		private double _Rückstand_Menge;
		private double _InBe_Menge;
		private ArtikelzusatzdatenItem _Artikelzusatzdaten;
		private ArtikelstaffelpreiseItem _Artikelstaffelpreise;
		private PreislisteList _Preislisten;
		private FremdSpracheList _FremdSprachen;
		private EinkaufspreiseList _Einkaufspreise;
		private VerkaufskonditionenItem _AktuelleVerkaufskondition;
		private PreislisteItem _AktuellePreisliste;

		public Artikel(FirmenStammdaten FirmenStammdaten)
		{
			// Creates the child data so the properties are never null, even before loading.
			_FirmenStammdaten=FirmenStammdaten;
			NeueDaten();
		}

		/// <summary>
		/// Bestand: Summe der Mengen der Lagerbewegungen
		/// </summary>
		public double Bestand
		{
			get { return _Bestand; }
		}

		/// <summary>
		/// Menge, die Kunden bestellt und noch nicht geliefert bekommen haben (führt die Auftragsbearbeitung)
		/// </summary>
		public double Rückstand_Menge
		{
			get { return _Rückstand_Menge; }
		}

		/// <summary>
		/// Menge, die bei Lieferanten bestellt und noch nicht eingegangen ist (führt das Bestellwesen)
		/// </summary>
		public double InBe_Menge
		{
			get { return _InBe_Menge; }
		}

		public ArtikelzusatzdatenItem Artikelzusatzdaten
		{
			get { return _Artikelzusatzdaten; }
		}

		public ArtikelstaffelpreiseItem Artikelstaffelpreise
		{
			get { return _Artikelstaffelpreise; }
		}

		public PreislisteList Preislisten
		{
			get { return _Preislisten; }
		}

		public FremdSpracheList FremdSprachen
		{
			get { return _FremdSprachen; }
		}

		public EinkaufspreiseList Einkaufspreise
		{
			get { return _Einkaufspreise; }
		}

		/// <summary>
		/// Die mit RefreshVerkauf gefundene Verkaufskondition; null ohne eine
		/// </summary>
		public VerkaufskonditionenItem AktuelleVerkaufskondition
		{
			get { return _AktuelleVerkaufskondition; }
		}

		/// <summary>
		/// Der mit RefreshVerkauf gefundene Eintrag der Preisliste; null ohne einen
		/// </summary>
		public PreislisteItem AktuellePreisliste
		{
			get { return _AktuellePreisliste; }
		}

		/// <summary>
		/// Die Batchnummern des Artikels
		/// </summary>
		public ArtikelBatchnummerViewList Artikelbatchnummern
		{
			// A new list on every access.
			get { return new ArtikelBatchnummerViewList(_FirmenStammdaten.Database.ServerConnection,_FirmenStammdaten.Tabellennamen,_ID); }
		}

		/// <summary>
		/// Der neueste Eintrag der Preisliste; ohne einen ein neuer (Detached) mit dem Preis und der
		/// Verrechnungsmenge des Artikels. null ohne Preisliste.
		/// </summary>
		public PreislisteItem Preisliste(KonstantenItemView Preisliste)
		{
			// Newest by GültikkeitAb regardless of date, unlike RefreshVerkauf. The new entry is
			// not added to Preislisten.
			if(Preisliste==null)
				return null;
			PreislisteItem neueste=null;
			foreach(PreislisteItem item in _Preislisten)
				if(item.Preisliste!=null && item.Preisliste.ID==Preisliste.ID && (neueste==null || item.GültikkeitAb>neueste.GültikkeitAb))
					neueste=item;
			if(neueste!=null)
				return neueste;
			PreislisteItem neu=new PreislisteItem(this);
			neu.Neu();
			neu.Preisliste=Preisliste;
			neu.GültikkeitAb=DateTime.Today;
			neu.Verkaufspreis=_Verkaufspreis;
			neu.Verrechnungsmenge=_Verrechnungsmenge;
			neu.VerrechnungsmengeEinheit=_VerrechnungsmengeEinheit;
			return neu;
		}

		/// <summary>
		/// Bezeichnungen in der Sprache; ohne Eintrag ein neuer (Detached). null ohne Sprache.
		/// </summary>
		public FremdSpracheItem FremdSprache(KonstantenItemView Sprache)
		{
			if(Sprache==null)
				return null;
			// The new entry is not added to FremdSprachen.
			foreach(FremdSpracheItem item in _FremdSprachen)
				if(item.Sprache!=null && item.Sprache.ID==Sprache.ID)
					return item;
			FremdSpracheItem neu=new FremdSpracheItem(this);
			neu.Neu();
			neu.Sprache=Sprache;
			return neu;
		}

		/// <summary>
		/// Einkaufspreis beim Lieferanten; ohne Eintrag ein neuer (Detached) in der Währung und
		/// Verrechnungsmenge des Artikels, Mengen und Faktoren 1
		/// </summary>
		public EinkaufspreisItem Einkaufspreis(KontakteItemView Lieferant)
		{
			// Lieferant must not be null, and neither may the Lieferant of any entry. The new
			// entry is not added to Einkaufspreise.
			foreach(EinkaufspreisItem item in _Einkaufspreise)
				if(item.Lieferant.ID==Lieferant.ID)
					return item;
			EinkaufspreisItem neu=new EinkaufspreisItem(this);
			neu.Neu();
			neu.Lieferant=Lieferant;
			neu.Währung=_Währung;
			neu.Menge=1;
			neu.Verrechnungsmenge=_Verrechnungsmenge;
			neu.VerrechnungsmengeEinheit=_VerrechnungsmengeEinheit;
			neu.Einkaufsfaktor=1;
			neu.Verkaufsfaktor=1;
			neu.Datum=DateTime.Now;
			return neu;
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
		/// Lädt den Artikel für einen Verkauf am Datum mit der dann gültigen Verkaufskondition und dem
		/// dann gültigen Eintrag der Preisliste (der mit dem spätesten GültikkeitAb bis zum Datum).
		/// Die Kondition gilt für den Kunden oder alle Kunden, die Preisliste, keine (Nummer 0) oder alle
		/// Preislisten, für den Artikel, seine Warengruppe oder alle, von GültigVon bis GültigBis.
		/// Gibt es mehrere, gewinnt die des Kunden vor der für alle Kunden, dann die des Artikels vor der
		/// seiner Warengruppe vor der für alle, dann die der Preisliste, dann die zuletzt begonnene.
		/// </summary>
		/// <param name="Rechnungsempfänger">Rechnungsanschrift des Kunden oder Guid.Empty; ist sie eine
		/// Adresse, gelten wie in der Statistik deren Konditionen statt der des Kunden</param>
		public void RefreshVerkauf(Guid Artikel, Guid Kunde, Guid Rechnungsempfänger, Guid Preisliste, DateTime Datum)
		{
			// Must come first: loading replaces _Preislisten, which the loop below reads.
			Refresh(Artikel);
			// Loading does not touch these two, so without the reset a previous article's result
			// would remain.
			_AktuelleVerkaufskondition=null;
			_AktuellePreisliste=null;
			// The day decides validity, the full timestamp decides which entry is newest; an entry
			// starting later on the same day still counts.
			foreach(PreislisteItem item in _Preislisten)
				if(item.Preisliste!=null && item.Preisliste.ID==Preisliste && item.GültikkeitAb.Date<=Datum.Date &&
					(_AktuellePreisliste==null || item.GültikkeitAb>_AktuellePreisliste.GültikkeitAb))
					_AktuellePreisliste=item;
			// Customer: COALESCE falls back to @Kunde when @Rechnungsempfänger matches no row
			// (e.g. Guid.Empty) or its AnschriftID is NULL. A condition without a price list or
			// with one numbered 0 counts as valid for all lists. In ORDER BY, a false IS NULL
			// sorts before a true one, so specific entries win over general ones in the order
			// listed, then the latest GültigVon.
			SqlCommand cmd=Command("SELECT k.ID FROM $VERKAUFSKONDITIONEN$ k JOIN $ARTIKEL$ a ON a.ID = @Artikel"+
				" LEFT JOIN $KONSTANTEN$ p ON p.ID = k.Preisliste"+
				" WHERE (k.Kunde IS NULL OR k.Kunde = COALESCE((SELECT ra.AnschriftID FROM $RECHNUNGSANSCHRIFTEN$ ra WHERE ra.ID = @Rechnungsempfänger), @Kunde))"+
				" AND (k.Preisliste = @Preisliste OR COALESCE(p.Nummer, 0) = 0)"+
				" AND (k.Artikel IS NULL OR k.Artikel = a.ID) AND (k.Warengruppe IS NULL OR k.Warengruppe = a.Warengruppe)"+
				" AND k.GültigVon < @Bis AND k.GültigBis >= @Von"+
				" ORDER BY k.Kunde IS NULL, k.Artikel IS NULL, k.Warengruppe IS NULL, COALESCE(p.Nummer, 0) = 0, k.GültigVon DESC LIMIT 1");
			cmd.Parameters.Add(new SqlParameter("@Artikel",Artikel));
			cmd.Parameters.Add(new SqlParameter("@Kunde",Kunde));
			cmd.Parameters.Add(new SqlParameter("@Rechnungsempfänger",Rechnungsempfänger));
			cmd.Parameters.Add(new SqlParameter("@Preisliste",Preisliste));
			// Day window: a Datum at 14:30 gives @Von 0:00 that day and @Bis 0:00 the next, so any
			// condition overlapping that day matches, even one starting in the afternoon.
			cmd.Parameters.Add(new SqlParameter("@Von",Datum.Date));
			cmd.Parameters.Add(new SqlParameter("@Bis",Datum.Date.AddDays(1)));
			// ExecuteScalar gives null when no condition matches.
			object id=cmd.ExecuteScalar();
			if(id==null || id is DBNull)
				return;
			// The type shares its name with its namespace, so it is written out in full.
			DAL.Verkaufskonditionen.Verkaufskonditionen kondition=new DAL.Verkaufskonditionen.Verkaufskonditionen(_FirmenStammdaten);
			kondition.Refresh((Guid)id);
			_AktuelleVerkaufskondition=kondition;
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
			// Saved before Lesen clears the object, even when nothing is found.
			Guid aktuell=_ID;
			bool leer=Empty;
			// Exact returns even without a hit and leaves the object empty.
			if(Lesen(ArtikelnummerDB,Richtung) || Richtung==FetchDirection.Exact)
				return;
			// A miss at the end of the list reloads the previous article, so paging past the end
			// keeps it displayed.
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
			// Without an Artikelnummer, Update writes nothing until one is set.
			New("",Standardwerte);
		}

		/// <summary>
		/// Beginnt einen neuen, aktiven Artikel mit der Artikelnummer und den Vorgaben der Firma
		/// </summary>
		public void New(string ArtikelnummerDB, Standardwerte Standardwerte)
		{
			// Clear comes first so nothing from the previous article survives. Unit of packaging
			// defaults to the unit of invoicing.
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
			NeueDaten();
			// Marked new so Update inserts them instead of updating rows that do not exist.
			_Artikelzusatzdaten.Neu();
			_Artikelstaffelpreise.Neu();
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Macht aus dem aktuellen Artikel einen neuen mit denselben Werten
		/// </summary>
		public void Copy()
		{
			// The new ID and Neu on all child data make Update insert a copy instead of changing
			// the original's rows. The Artikelnummer is copied unchanged.
			if(Empty)
				return;
			_ID=Guid.NewGuid();
			_Artikelzusatzdaten.Neu();
			_Artikelstaffelpreise.Neu();
			_Preislisten.Neu();
			_FremdSprachen.Neu();
			_Einkaufspreise.Neu();
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Schreibt den Artikel und seine Daten
		/// </summary>
		public override void Update()
		{
			// ein neuer Artikel bekommt erst mit seiner Artikelnummer einen Satz
			if(Empty || (Zustand==DALItemState.New && _ArtikelnummerDB==""))
				return;
			// The article row is written first so it exists before rows carrying its ID.
			base.Update();
			_Artikelzusatzdaten.Update();
			_Artikelstaffelpreise.Update();
			_Preislisten.Update();
			_FremdSprachen.Update();
			_Einkaufspreise.Update();
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=Command("INSERT INTO $ARTIKEL$ (ID, Artikelnummer, Artikelcode, "+
			"MatchCode, Bezeichnung, Warengruppe, Nachkommastellen, Rabatt, Internetartikel, EinzelstückVerwaltung, Verkaufspreis,"+
			"Verkaufspreisdatum, Verrechnungsmenge, VerrechnungsmengeEinheit, Biersteuer, Litermenge, Umsatzsteuerschlüssel, Erlöskonto, Wareneinkaufskonto,"+
			"Währung, Preiscode, Statistik, Aktiv, BN_Einkaufspreis, BN_Verkaufspreis, Etikettendruck, Hersteller,"+
			"Lagerartikel, Rückstand, Seriennummer, Teillieferung, Etikettenformular, Verpackungsmenge, VerpackungsmengeEinheit, Lager,"+
			"Lagerplatz, Garantiepreis, Einstandspreis, Einkaufspreis, Batchnummer, WichtigeBemerkung, Bemerkung, Text) VALUES (@ID, @Artikelnummer, @Artikelcode, "+
			"@MatchCode, @Bezeichnung, @Warengruppe, @Nachkommastellen, @Rabatt, @Internetartikel, @EinzelstückVerwaltung, @Verkaufspreis,"+
			"@Verkaufspreisdatum, @Verrechnungsmenge, @VerrechnungsmengeEinheit, @Biersteuer, @Litermenge, @Umsatzsteuerschlüssel, @Erlöskonto, @Wareneinkaufskonto,"+
			"@Währung, @Preiscode, @Statistik, @Aktiv, @BN_Einkaufspreis, @BN_Verkaufspreis, @Etikettendruck, @Hersteller,"+
			"@Lagerartikel, @Rückstand, @Seriennummer, @Teillieferung, @Etikettenformular, @Verpackungsmenge, @VerpackungsmengeEinheit, @Lager,"+
			"@Lagerplatz, @Garantiepreis, @Einstandspreis, @Einkaufspreis, @Batchnummer, @WichtigeBemerkung, @Bemerkung, @Text)");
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
			"Einkaufspreis = @Einkaufspreis, Batchnummer = @Batchnummer, WichtigeBemerkung = @WichtigeBemerkung, Bemerkung = @Bemerkung, Text = @Text WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			// Only flagged; the row stays for references and is skipped by paging, but
			// Refresh(Guid) still loads it.
			SqlCommand cmd=Command("UPDATE $ARTIKEL$ SET Gelöscht = 1 WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private bool Lesen(string ArtikelnummerDB, FetchDirection Richtung)
		{
			// A null Artikelnummer is searched as an empty string.
			SqlCommand cmd=Command("SELECT "+Spalten+" FROM $ARTIKEL$ WHERE Gelöscht = 0 AND "+Leserichtung.Bedingung("Artikelnummer","@Artikelnummer",Richtung));
			cmd.Parameters.Add(new SqlParameter("@Artikelnummer",ArtikelnummerDB==null ? "" : ArtikelnummerDB));
			return Lesen(cmd);
		}

		/// <summary>
		/// Liest die erste Zeile des Kommandos; false und leer ohne
		/// </summary>
		private bool Lesen(SqlCommand cmd)
		{
			// Cleared before reading, so a missing row leaves an empty article with empty data,
			// not the previous one.
			Clear();
			_Bestand=_Rückstand_Menge=_InBe_Menge=0;
			NeueDaten();
			Dictionary<Guid,KonstantenItemView> k=new Dictionary<Guid,KonstantenItemView>();
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return false;
				// Constants are collected once and shared with the child data; Konstante gives
				// null for IDs not found here.
				foreach(KonstantenItemView view in _FirmenStammdaten.Konstanten.Alle)
					k[view.ID]=view;
				_ID=r.GetGuid(0);
				_ArtikelnummerDB=Text(r,1);
				_ArtikelCode=Text(r,2);
				_Rückstand_Menge=Zahl(r,3);
				_InBe_Menge=Zahl(r,4);
				_Bestand=Zahl(r,5);
				_MatchCode=Text(r,6);
				_Bezeichnung=Text(r,7);
				_Warengruppe=Konstante(r,8,k);
				// NULL counts as 0 decimal places.
				_Nachkommastellen=r.IsDBNull(9) ? 0 : r.GetInt32(9);
				_Rabatt=Convert.ToBoolean(r.GetValue(10));
				_Internetartikel=Convert.ToBoolean(r.GetValue(11));
				_EinzelstückVerwaltung=Convert.ToBoolean(r.GetValue(12));
				_Verkaufspreis=Zahl(r,13);
				// NULL becomes DateTime.MinValue.
				_Verkaufspreisdatum=r.IsDBNull(14) ? DateTime.MinValue : r.GetDateTime(14);
				_Verrechnungsmenge=Zahl(r,15);
				_VerrechnungsmengeEinheit=Konstante(r,16,k);
				_Biersteuer=Zahl(r,17);
				_Litermenge=Zahl(r,18);
				_Umsatzsteuerschlüssel=Konstante(r,19,k);
				_Erlöskonto=Konstante(r,20,k);
				_Wareneinkaufskonto=Konstante(r,21,k);
				_Währung=Konstante(r,22,k);
				_Preiscode=Konstante(r,23,k);
				_Statistik=Konstante(r,24,k);
				_Aktiv=Convert.ToBoolean(r.GetValue(25));
				_BN_Einkaufspreis=Convert.ToBoolean(r.GetValue(26));
				_BN_Verkaufspreis=Convert.ToBoolean(r.GetValue(27));
				_Etikettendruck=Convert.ToBoolean(r.GetValue(28));
				_Hersteller=Convert.ToBoolean(r.GetValue(29));
				_Lagerartikel=Convert.ToBoolean(r.GetValue(30));
				_Rückstand=Convert.ToBoolean(r.GetValue(31));
				_Seriennummer=Convert.ToBoolean(r.GetValue(32));
				_Teillieferung=Convert.ToBoolean(r.GetValue(33));
				_Etikettenformular=Konstante(r,34,k);
				_Verpackungsmenge=Zahl(r,35);
				_VerpackungsmengeEinheit=Konstante(r,36,k);
				_Lager=Konstante(r,37,k);
				_Lagerplatz=Text(r,38);
				_Garantiepreis=Zahl(r,39);
				_Einstandspreis=Zahl(r,40);
				_Einkaufspreis=Zahl(r,41);
				_Batchnummer=Text(r,42);
				_WichtigeBemerkung=Convert.ToBoolean(r.GetValue(43));
				_Bemerkung=Text(r,44);
				// Text stays unset if the ID is not among the Textbausteine.
				if(!r.IsDBNull(45))
					foreach(TextbausteineItemView text in _FirmenStammdaten.Textbausteine)
						if(text.ID==r.GetGuid(45))
							_Text=text;
			}
			NeueDaten();
			// Marked new before reading: with no stored row they stay new, so Update inserts them.
			_Artikelzusatzdaten.Neu();
			_Artikelstaffelpreise.Neu();
			Daten(_Artikelzusatzdaten,delegate(ArtikelzusatzdatenItem item) { _Artikelzusatzdaten=item; },k);
			Daten(_Artikelstaffelpreise,delegate(ArtikelstaffelpreiseItem item) { _Artikelstaffelpreise=item; },k);
			Daten(new PreislisteItem(this),delegate(PreislisteItem item) { _Preislisten.Add(item); },k);
			Daten(new FremdSpracheItem(this),delegate(FremdSpracheItem item) { _FremdSprachen.Add(item); },k);
			Daten(new EinkaufspreisItem(this),delegate(EinkaufspreisItem item) { _Einkaufspreise.Add(item); },k);
			Zustand=DALItemState.Unchanged;
			return true;
		}

		/// <summary>
		/// Leere Daten für einen neuen oder gelesenen Artikel
		/// </summary>
		private void NeueDaten()
		{
			_Artikelzusatzdaten=new ArtikelzusatzdatenItem(this);
			_Artikelstaffelpreise=new ArtikelstaffelpreiseItem(this);
			_Preislisten=new PreislisteList();
			_FremdSprachen=new FremdSpracheList();
			_Einkaufspreise=new EinkaufspreiseList();
		}

		/// <summary>
		/// Liest die Zeilen der Tabelle von Muster zum Artikel; jede Zeile geht an Gelesen
		/// </summary>
		private void Daten<T>(T Muster, Action<T> Gelesen, Dictionary<Guid,KonstantenItemView> Konstanten) where T : ArtikelDatenItem
		{
			// Muster only supplies the query; Abfrage must use the parameter @ArtikelID.
			SqlCommand cmd=Command(Muster.Abfrage);
			cmd.Parameters.Add(new SqlParameter("@ArtikelID",_ID));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					// Only non-public constructors are searched; the item types need a non-public
					// constructor taking the Artikel, or this throws.
					T item=(T)Activator.CreateInstance(typeof(T),BindingFlags.Instance|BindingFlags.NonPublic,null,new object[] {this},null);
					item.Laden(r,Konstanten);
					Gelesen(item);
				}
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
			// Null or Guid.Empty is stored as NULL.
			cmd.Parameters.Add(new SqlParameter("@Text",_Text==null || _Text.ID==Guid.Empty ? (object)DBNull.Value : _Text.ID));
		}

		internal SqlCommand Command(string Query)
		{
			return _FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
		}

		internal static string Text(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		internal static double Zahl(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? 0 : Convert.ToDouble(r.GetValue(i));
		}

		internal static KonstantenItemView Konstante(IDataRecord r, int i, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			KonstantenItemView view;
			if(r.IsDBNull(i) || !Konstanten.TryGetValue(r.GetGuid(i),out view))
				return null;
			return view;
		}

		private static object KonstantenID(KonstantenItemView Konstante)
		{
			// Null or Guid.Empty is stored as NULL, so the column never holds an empty ID.
			return Konstante==null || Konstante.ID==Guid.Empty ? (object)DBNull.Value : Konstante.ID;
		}
	}
}
