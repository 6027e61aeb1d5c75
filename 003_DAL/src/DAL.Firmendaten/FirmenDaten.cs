using System;
using System.Data;
using System.Globalization;
using DBAL;
using DBAL.SQL.Client;
using DAL.Aktivitäten;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Einkaufskonditionen;
using DAL.Inventur;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Masterdaten;
using DAL.Rechnungsanschriften;
using DAL.Stammdaten;
using DAL.Verkaufskonditionen;
using DAL.Vertreterprovisionen;

namespace DAL.Firmendaten
{
	/// <summary>
	/// Die Daten einer Firma, wie sie der angemeldete Benutzer sieht: seine Rolle und
	/// Adresse aus den Berechtigungen, die Lizenz und die Grenze fürs Einlesen der Daten
	/// </summary>
	public class FirmenDaten : FirmenStammdaten
	{
		private string _Benutzername;
		private Lizenz _Lizenz;
		private KontakteItemView _Benutzerfilter;

		public FirmenDaten(Database Database, FirmaItemView Firma, Tabellennamen Tabellennamen, MasterDaten MasterDaten, string Benutzername)
			: base(Database, Firma, Tabellennamen, MasterDaten)
		{
			_Benutzername=Benutzername;
			_Lizenz=new Lizenz(Firma.Bezeichnung);
			_Benutzerfilter=Benutzer;
		}

		/// <summary>
		/// Rolle des Benutzers in dieser Firma aus den Berechtigungen ("*" = kein Zugriff, "" ohne Berechtigung)
		/// </summary>
		public string Benutzerrolle
		{
			get
			{
				object rolle=Command("SELECT Benutzerrolle FROM $BERECHTIGUNGEN$ WHERE Benutzername = @Benutzername").ExecuteScalar();
				return rolle==null ? "" : (string)rolle;
			}
		}

		/// <summary>
		/// Adresse des Benutzers aus den Berechtigungen; null ohne
		/// </summary>
		public KontakteItemView Benutzer
		{
			get
			{
				SqlCommand cmd=Command("SELECT "+KontakteItemView.Spalten("a")+" FROM $BERECHTIGUNGEN$ b JOIN $ADRESSEN$ a ON a.ID = b.Kontakt WHERE b.Benutzername = @Benutzername");
				using(IDataReader r=cmd.ExecuteReader())
					return r.Read() ? new KontakteItemView(r) : null;
			}
		}

		/// <summary>
		/// Adresse, deren Aktivitäten gezeigt werden
		/// </summary>
		public KontakteItemView Benutzerfilter
		{
			get { return _Benutzerfilter; }
			set
			{
				_Benutzerfilter=value;
				if(BenutzerfilterChanged!=null)
					BenutzerfilterChanged(this,EventArgs.Empty);
			}
		}

		public event EventHandler BenutzerfilterChanged;

		/// <summary>
		/// Die Aktivitäten der Auswahl, mit Benutzerfilter
		/// </summary>
		public AktivitätenViewList AktivitätenViewList(DateTime Von, DateTime Bis, KontakteItemView VerantwortlicherVon, KontakteItemView VerantwortlicherBis,
			KontakteItemView AdresseVon, KontakteItemView AdresseBis, KonstantenItemView StatusVon, KonstantenItemView StatusBis)
		{
			return new AktivitätenViewList(Database.ServerConnection,Tabellennamen,Von,Bis,VerantwortlicherVon,VerantwortlicherBis,
				AdresseVon,AdresseBis,StatusVon,StatusBis,_Benutzerfilter);
		}

		/// <summary>
		/// Die Rechnungsanschriften des Kunden
		/// </summary>
		public RechnungsanschriftenViewList RechnungsanschriftenViewList(KontakteItemView Kunde)
		{
			return new RechnungsanschriftenViewList(Database.ServerConnection,Tabellennamen,Kunde);
		}

		/// <summary>
		/// Die Einkaufskonditionen des Lieferanten, zu dem Richtung von der Lieferantennummer aus führt
		/// </summary>
		public EinkaufskonditionenViewList EinkaufskonditionenViewList(int Lieferantennummer, FetchDirection Richtung)
		{
			return new EinkaufskonditionenViewList(this,Lieferantennummer,Richtung);
		}

		/// <summary>
		/// Die Verkaufskonditionen des Kunden, zu dem Richtung von der Kundennummer aus führt
		/// </summary>
		public VerkaufskonditionenViewList VerkaufskonditionenViewList(int Kundennummer, FetchDirection Richtung)
		{
			return new VerkaufskonditionenViewList(this,Kundennummer,Richtung);
		}

		/// <summary>
		/// Die Vertreterprovisionen des Vertreters, zu dem Richtung von der Vertreternummer aus führt
		/// </summary>
		public VertreterprovisionenViewList VertreterprovisionenViewList(int Vertreternummer, FetchDirection Richtung)
		{
			return new VertreterprovisionenViewList(this,Vertreternummer,Richtung);
		}

		/// <summary>
		/// Die Inventur des Stichtags in den Bereichen (Artikelnummern wie in der Datenbank)
		/// </summary>
		public InventurViewList InventurViewList(KonstantenItemView LagerVon, KonstantenItemView LagerBis, KonstantenItemView WarengruppeVon, KonstantenItemView WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis, DateTime Stichtag)
		{
			return new InventurViewList(this,LagerVon.Nummer,LagerBis.Nummer,WarengruppeVon.Nummer,WarengruppeBis.Nummer,
				LagerplatzVon,LagerplatzBis,ArtikelnummerVon,ArtikelnummerBis,Stichtag);
		}

		public Lizenz Lizenz
		{
			get { return _Lizenz; }
		}

		/// <summary>
		/// Ab diesem Datum werden Daten eingelesen: das Datum, vor dem Belege gelöscht werden
		/// (Konstante PROGSCHALTER 15, "TT.MM.JJJJ"); ohne sie alle
		/// </summary>
		public DateTime DatenEinlesenAbAnzeigen
		{
			get
			{
				SqlCommand cmd=Command("SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PROGSCHALTER' AND Nummer = 15");
				object wert=cmd.ExecuteScalar();
				DateTime ab;
				if(wert!=null && DateTime.TryParseExact(((string)wert).Trim(),"dd.MM.yyyy",CultureInfo.InvariantCulture,DateTimeStyles.None,out ab))
					return ab;
				return DateTime.MinValue;
			}
		}

		/// <summary>
		/// Bezeichnung der Sprache (Konstante SPRACHE) mit der Nummer, sonst die Nummer
		/// </summary>
		public string SprachenText(int Nummer)
		{
			foreach(KonstantenItemView k in Konstanten.Sprache)
				if(k.Nummer==Nummer)
					return k.Bezeichnung;
			return Nummer.ToString();
		}

		private SqlCommand Command(string Query)
		{
			SqlCommand cmd=Tabellennamen.Command(Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@Benutzername",_Benutzername));
			return cmd;
		}
	}
}
