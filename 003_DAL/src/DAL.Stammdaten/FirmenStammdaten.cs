using System;
using DBAL;
using DBAL.SQL.Client;
using DAL.Artikel;
using DAL.Common;
using DAL.Berechtigungen;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Kontakte.DBAL;
using DAL.Masterdaten;
using DAL.Textbausteine;
using DAL.Postleitzahlen;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Die Stammdaten einer Firma: ihre Datenbank und Tabellennamen, Konstanten,
	/// Konfigurationen, Berechtigungen und Adressen
	/// </summary>
	public class FirmenStammdaten
	{
		private Database _Database;
		private FirmaItemView _Firma;
		private Tabellennamen _Tabellennamen;
		private MasterDaten _MasterDaten;
		private Konstanten _Konstanten;
		private Konfigurationen _Konfigurationen;

		public FirmenStammdaten(Database Database, FirmaItemView Firma, Tabellennamen Tabellennamen, MasterDaten MasterDaten)
		{
			_Database=Database;
			_Firma=Firma;
			_Tabellennamen=Tabellennamen;
			_MasterDaten=MasterDaten;
			_Konstanten=new Konstanten(Database.ServerConnection,Tabellennamen);
		}

		public Database Database
		{
			get { return _Database; }
		}

		public Tabellennamen Tabellennamen
		{
			get { return _Tabellennamen; }
		}

		public MasterDaten MasterDaten
		{
			get { return _MasterDaten; }
		}

		/// <summary>
		/// Bezeichnung der Firma
		/// </summary>
		public string Bezeichnung
		{
			get { return _Firma.Bezeichnung; }
		}

		public Konstanten Konstanten
		{
			get { return _Konstanten; }
		}

		/// <summary>
		/// Die Konfigurationen, beim ersten Zugriff gelesen
		/// </summary>
		public Konfigurationen Konfigurationen
		{
			get
			{
				if(_Konfigurationen==null)
					_Konfigurationen=new Konfigurationen(_Database.ServerConnection,_Tabellennamen);
				return _Konfigurationen;
			}
		}

		/// <summary>
		/// Datei des Firmenlogos im Kopf der Belege (Belegdruck); "" ohne
		/// </summary>
		public string FirmenLogoDatei
		{
			get { return Konfigurationen.FirmenLogo.Wert.Trim(); }
		}

		/// <summary>
		/// Datei des Firmenlogos im Fuß der Belege; "" ohne
		/// </summary>
		public string FirmenLogo2Datei
		{
			get { return Konfigurationen.FirmenLogo2.Wert.Trim(); }
		}

		/// <summary>
		/// Liest die Konfigurationen nach einer Änderung neu
		/// </summary>
		public void RefreshKonfigurationen()
		{
			Konfigurationen.Refresh();
		}

		public BerechtigungenViewList Berechtigungen
		{
			get { return new BerechtigungenViewList(_Database.ServerConnection,_Tabellennamen); }
		}

		public KontakteViewList KontakteViewList
		{
			get { return new KontakteViewList(_Database.ServerConnection,_Tabellennamen); }
		}

		public TextbausteineViewList Textbausteine
		{
			get { return new TextbausteineViewList(_Database.ServerConnection,_Tabellennamen); }
		}

		public Standardwerte Standardwerte
		{
			get { return new Standardwerte(_Konstanten); }
		}

		/// <summary>
		/// Die nicht gelöschten Artikel nach Artikelnummer
		/// </summary>
		public ArtikelViewList ArtikelViewList()
		{
			return new ArtikelViewList(_Database.ServerConnection,_Tabellennamen);
		}

		/// <summary>
		/// Die Adressen der Adressart K
		/// </summary>
		public KontakteViewList KundenViewList
		{
			get { return AdressenDerArt(Adressart.Kunde); }
		}

		/// <summary>
		/// Die Adressen der Adressart L
		/// </summary>
		public KontakteViewList LieferantenViewList
		{
			get { return AdressenDerArt(Adressart.Lieferant); }
		}

		/// <summary>
		/// Nachkommastellen, mit denen Verrechnungs- und Verpackungsmengen erfasst werden
		/// </summary>
		public byte VerrechnungsmengeNachkommastellen
		{
			get { return 2; }
		}

		public byte VerpackungsmengeNachkommastellen
		{
			get { return 2; }
		}

		/// <summary>
		/// Die Adressen der Adressart M
		/// </summary>
		public KontakteViewList MitarbeiterViewList
		{
			get { return AdressenDerArt(Adressart.Mitarbeiter); }
		}

		/// <summary>
		/// Die Adressen der Adressart V
		/// </summary>
		public KontakteViewList VertreterViewList
		{
			get { return AdressenDerArt(Adressart.Vertreter); }
		}

		private KontakteViewList AdressenDerArt(Adressart Art)
		{
			return new KontakteViewList(new KontakteViewDataAdapter(_Database.ServerConnection,_Tabellennamen,null,null),Art);
		}

		/// <summary>
		/// Die Rechnungspositionen des Kunden
		/// </summary>
		public KundeninfoViewList Kundeninformationen(KontakteItemView Kunde)
		{
			return new KundeninfoViewList(_Database.ServerConnection,_Tabellennamen,Kunde);
		}

		/// <summary>
		/// Die Orte je Postleitzahl
		/// </summary>
		public PLZViewList Postleitzahlen
		{
			get { return new PLZViewList(_Database.ServerConnection,_Tabellennamen); }
		}

		public Programmsteuerkonstanten Programmsteuerkonstanten
		{
			get { return new Programmsteuerkonstanten(_Konstanten); }
		}

		/// <summary>
		/// Wert des Projektschalters (Konstante PRJSCHALTER mit der Nummer), "" wenn es ihn nicht gibt
		/// </summary>
		public string Projektschalter(ProjektschalterID ID)
		{
			SqlCommand cmd=_Tabellennamen.Command(_Database.ServerConnection,"SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PRJSCHALTER' AND Nummer = @Nummer");
			cmd.Parameters.Add(new SqlParameter("@Nummer",(int)ID));
			object wert=cmd.ExecuteScalar();
			return wert==null ? "" : (string)wert;
		}
	}
}
