/*
 * Holds one row of the stock movement table and loads, creates, inserts, updates and deletes it.
 * Refresh(View) reads a row by ID through a SELECT that joins three constants, and New starts a
 * fresh row with defaults taken from the article. Public setters call Geändert(), while Refresh
 * and New write the fields directly and then set Zustand themselves. InsertRow, UpdateRow and
 * DeleteRow are the DALItem overrides; the first two write all fields through the shared Parameter
 * method. Every command is built by Command on the Stammdaten server connection.
 */
using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Eine Lagerbewegung (Zeile von $LAGERBEWEGUNGEN$): Menge eines Artikels, die auf einem Lager
	/// zu- (positiv) oder abgeht (negativ); der Bestand ist die Summe der Mengen. Satzart ist eine
	/// Konstante LAGERBEW (1 Zugang, 2 Abgang, 3 Inventur, 4 Lieferschein/Rechnung), Auftragsart eine
	/// Konstante AUFTRAGART (ohne Beleg die mit der Nummer 0); Bewegungen aus Belegen tragen die ID des
	/// Belegs als VerwaltungsID.
	/// </summary>
	public class Lagerbewegung : DALItem
	{
		/// <summary>
		/// Column order matters. Refresh reads columns 0–17 by index, then three blocks of five
		/// constant columns (ID, Kennung, Nummer, Bezeichnung, Wert) starting at 18, 23 and 28.
		/// Inserting a column shifts all of these offsets.
		/// </summary>
		private const string Select=
			"SELECT lb.ID, lb.ArtikelID, lb.Artikelbezeichnung, lb.Menge, lb.Verrechnungsmenge, lb.EK_Preis, lb.VK_Preis, lb.ES_Preis, "+
			"lb.Konditionenrabatt, lb.Sonderrabatt, lb.Zuschlag, lb.Auftragsnummer, lb.Belegnummer, lb.Datum, lb.Lagerplatz, "+
			"lb.ProduktionsID, lb.VerwaltungsID, lb.LieferantID, "+
			"s.ID, s.Kennung, s.Nummer, s.Bezeichnung, s.Wert, l.ID, l.Kennung, l.Nummer, l.Bezeichnung, l.Wert, "+
			"a.ID, a.Kennung, a.Nummer, a.Bezeichnung, a.Wert FROM $LAGERBEWEGUNGEN$ lb "+
			"LEFT JOIN $KONSTANTEN$ s ON s.ID = lb.Satzart LEFT JOIN $KONSTANTEN$ l ON l.ID = lb.Lager "+
			"LEFT JOIN $KONSTANTEN$ a ON a.ID = lb.Auftragsart WHERE lb.ID = @ID";

		private FirmenStammdaten _FirmenStammdaten;
		/// <summary>
		/// A cached article that the Artikel getter reloads only when the ID changes.
		/// </summary>
		private DAL.Artikel.Artikel _Artikel;
		private Guid _ID;
		private Guid _ArtikelID;
		private string _ArtikelBezeichnung="";
		private double _Menge;
		private double _Verrechnungsmenge;
		private double _Einkaufspreis;
		private double _VK_Preis;
		private double _ES_Preis;
		private double _Konditionenrabatt;
		private double _Sonderrabatt;
		private double _Zuschlag;
		private int _Auftragsnummer;
		private int _Belegnummer;
		private DateTime _Datum;
		private KonstantenItemView _Satzart;
		private KonstantenItemView _Lager;
		private string _Lagerplatz="";
		private KonstantenItemView _Auftragsart;
		private string _ProduktionsID="";
		private Guid _VerwaltungsID;
		private Guid _LieferantID;

		public Lagerbewegung(FirmenStammdaten FirmenStammdaten)
		{
			_FirmenStammdaten=FirmenStammdaten;
			_Artikel=new DAL.Artikel.Artikel(FirmenStammdaten);
		}

		public Guid ID
		{
			get { return _ID; }
		}

		/// <summary>
		/// Der Artikel der Bewegung, beim ersten Zugriff geladen
		/// </summary>
		public DAL.Artikel.Artikel Artikel
		{
			get
			{
				// Loads only when the cached article belongs to a different ID. After New sets
				// _ArtikelID, the first access loads it, and repeated accesses reuse it.
				if(_Artikel.ID!=_ArtikelID)
					_Artikel.Refresh(_ArtikelID);
				return _Artikel;
			}
		}

		/// <summary>
		/// Null is stored as "", so Parameter never sends a null string for the text columns.
		/// </summary>
		public string ArtikelBezeichnung { get { return _ArtikelBezeichnung; } set { _ArtikelBezeichnung=value==null ? "" : value; Geändert(); } }
		public double Menge { get { return _Menge; } set { _Menge=value; Geändert(); } }
		public double Verrechnungsmenge { get { return _Verrechnungsmenge; } set { _Verrechnungsmenge=value; Geändert(); } }
		/// <summary>
		/// Einkaufspreis (Spalte EK_Preis)
		/// </summary>
		public double Einkaufspreis { get { return _Einkaufspreis; } set { _Einkaufspreis=value; Geändert(); } }
		public double VK_Preis { get { return _VK_Preis; } set { _VK_Preis=value; Geändert(); } }
		public double ES_Preis { get { return _ES_Preis; } set { _ES_Preis=value; Geändert(); } }
		public double Konditionenrabatt { get { return _Konditionenrabatt; } set { _Konditionenrabatt=value; Geändert(); } }
		public double Sonderrabatt { get { return _Sonderrabatt; } set { _Sonderrabatt=value; Geändert(); } }
		public double Zuschlag { get { return _Zuschlag; } set { _Zuschlag=value; Geändert(); } }
		public int Auftragsnummer { get { return _Auftragsnummer; } set { _Auftragsnummer=value; Geändert(); } }
		public int Belegnummer { get { return _Belegnummer; } set { _Belegnummer=value; Geändert(); } }
		public DateTime Datum { get { return _Datum; } set { _Datum=value; Geändert(); } }
		public KonstantenItemView Satzart { get { return _Satzart; } set { _Satzart=value; Geändert(); } }
		public KonstantenItemView Lager { get { return _Lager; } set { _Lager=value; Geändert(); } }
		public string Lagerplatz { get { return _Lagerplatz; } set { _Lagerplatz=value==null ? "" : value; Geändert(); } }
		public KonstantenItemView Auftragsart { get { return _Auftragsart; } set { _Auftragsart=value; Geändert(); } }
		public string ProduktionsID { get { return _ProduktionsID; } set { _ProduktionsID=value==null ? "" : value; Geändert(); } }
		/// <summary>
		/// ID des Belegs, aus dem die Bewegung gebucht wurde; Guid.Empty bei einer erfassten
		/// </summary>
		public Guid VerwaltungsID { get { return _VerwaltungsID; } set { _VerwaltungsID=value; Geändert(); } }
		public Guid LieferantID { get { return _LieferantID; } set { _LieferantID=value; Geändert(); } }

		/// <summary>
		/// Lädt die Lagerbewegung der Listenzeile
		/// </summary>
		public void Refresh(LagerbewegungItemView View)
		{
			// Clear runs first. When no row matches, the method returns before Zustand is set to
			// Unchanged.
			Clear();
			SqlCommand cmd=Command(Select);
			cmd.Parameters.Add(new SqlParameter("@ID",View.ID));
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return;
				_ID=r.GetGuid(0);
				// NULL columns map to the same defaults that ClearFields sets: Guid.Empty, "", 0
				// and DateTime.MinValue.
				_ArtikelID=r.IsDBNull(1) ? Guid.Empty : r.GetGuid(1);
				_ArtikelBezeichnung=r.IsDBNull(2) ? "" : r.GetString(2);
				_Menge=Zahl(r,3);
				_Verrechnungsmenge=Zahl(r,4);
				_Einkaufspreis=Zahl(r,5);
				_VK_Preis=Zahl(r,6);
				_ES_Preis=Zahl(r,7);
				_Konditionenrabatt=Zahl(r,8);
				_Sonderrabatt=Zahl(r,9);
				_Zuschlag=Zahl(r,10);
				_Auftragsnummer=r.IsDBNull(11) ? 0 : r.GetInt32(11);
				_Belegnummer=r.IsDBNull(12) ? 0 : r.GetInt32(12);
				_Datum=r.IsDBNull(13) ? DateTime.MinValue : r.GetDateTime(13);
				_Lagerplatz=r.IsDBNull(14) ? "" : r.GetString(14);
				_ProduktionsID=r.IsDBNull(15) ? "" : r.GetString(15);
				_VerwaltungsID=r.IsDBNull(16) ? Guid.Empty : r.GetGuid(16);
				_LieferantID=r.IsDBNull(17) ? Guid.Empty : r.GetGuid(17);
				// Tests the constant's ID column. A LEFT JOIN without a match yields NULL there,
				// which gives a null constant.
				_Satzart=r.IsDBNull(18) ? null : new KonstantenItemView(r,18);
				_Lager=r.IsDBNull(23) ? null : new KonstantenItemView(r,23);
				_Auftragsart=r.IsDBNull(28) ? null : new KonstantenItemView(r,28);
			}
			// Fields were written directly, not through the setters, so the state is set here to
			// mark the row as loaded and unchanged.
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Beginnt eine neue Bewegung des Artikels von heute mit der Satzart (Nummer der Konstante
		/// LAGERBEW), der Auftragsart 0, Bezeichnung, Verrechnungsmenge, Einkaufspreis, Lager (ohne
		/// eins das Lager 0) und Lagerplatz des Artikels
		/// </summary>
		public void New(Guid ArtikelID, int Satzart)
		{
			Clear();
			_ID=Guid.NewGuid();
			_ArtikelID=ArtikelID;
			_Datum=DateTime.Today;
			// Konstante returns null for an unknown number. Parameter then sends Guid.Empty for
			// it, which Verweis passes without a value.
			_Satzart=Konstante("LAGERBEW",Satzart);
			_Auftragsart=Konstante("AUFTRAGART",0);
			DAL.Artikel.Artikel a=Artikel;
			_ArtikelBezeichnung=a.Bezeichnung;
			_Verrechnungsmenge=a.Verrechnungsmenge;
			_Einkaufspreis=((DAL.Artikel.ArtikelItem)a).Einkaufspreis;
			// When the article has no Lager, the Lagernummer default from Standardwerte is used.
			_Lager=a.Lager!=null ? a.Lager : _FirmenStammdaten.Standardwerte[KonstantenKennung.Lagernummer];
			_Lagerplatz=a.Lagerplatz;
			// The defaults above were set directly, so the row is marked New only at the end.
			Zustand=DALItemState.New;
		}

		protected override void ClearFields()
		{
			// Resets to the same defaults that Refresh uses for NULL columns.
			_ID=_ArtikelID=_VerwaltungsID=_LieferantID=Guid.Empty;
			_ArtikelBezeichnung=_Lagerplatz=_ProduktionsID="";
			_Menge=_Verrechnungsmenge=_Einkaufspreis=_VK_Preis=_ES_Preis=_Konditionenrabatt=_Sonderrabatt=_Zuschlag=0;
			_Auftragsnummer=_Belegnummer=0;
			_Datum=DateTime.MinValue;
			_Satzart=_Lager=_Auftragsart=null;
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=Command("INSERT INTO $LAGERBEWEGUNGEN$ (ID, ArtikelID, Artikelbezeichnung, Menge, Verrechnungsmenge, EK_Preis, VK_Preis, ES_Preis, "+
				"Konditionenrabatt, Sonderrabatt, Zuschlag, Auftragsnummer, Belegnummer, Datum, Satzart, Lager, Lagerplatz, Auftragsart, ProduktionsID, VerwaltungsID, LieferantID) "+
				"VALUES (@ID, @ArtikelID, @Artikelbezeichnung, @Menge, @Verrechnungsmenge, @EK_Preis, @VK_Preis, @ES_Preis, @Konditionenrabatt, @Sonderrabatt, @Zuschlag, "+
				"@Auftragsnummer, @Belegnummer, @Datum, @Satzart, @Lager, @Lagerplatz, @Auftragsart, @ProduktionsID, @VerwaltungsID, @LieferantID)");
			// The same Parameter set serves the insert and the update, which use identical
			// parameter names. DeleteRow needs only @ID.
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=Command("UPDATE $LAGERBEWEGUNGEN$ SET ArtikelID = @ArtikelID, Artikelbezeichnung = @Artikelbezeichnung, Menge = @Menge, "+
				"Verrechnungsmenge = @Verrechnungsmenge, EK_Preis = @EK_Preis, VK_Preis = @VK_Preis, ES_Preis = @ES_Preis, Konditionenrabatt = @Konditionenrabatt, "+
				"Sonderrabatt = @Sonderrabatt, Zuschlag = @Zuschlag, Auftragsnummer = @Auftragsnummer, Belegnummer = @Belegnummer, Datum = @Datum, Satzart = @Satzart, "+
				"Lager = @Lager, Lagerplatz = @Lagerplatz, Auftragsart = @Auftragsart, ProduktionsID = @ProduktionsID, VerwaltungsID = @VerwaltungsID, "+
				"LieferantID = @LieferantID WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=Command("DELETE FROM $LAGERBEWEGUNGEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			// Reference columns go through Verweis, so Guid.Empty is passed as a parameter without
			// a value rather than as a Guid.
			cmd.Parameters.Add(Verweis("@ArtikelID",_ArtikelID));
			cmd.Parameters.Add(new SqlParameter("@Artikelbezeichnung",_ArtikelBezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Menge",_Menge));
			cmd.Parameters.Add(new SqlParameter("@Verrechnungsmenge",_Verrechnungsmenge));
			cmd.Parameters.Add(new SqlParameter("@EK_Preis",_Einkaufspreis));
			cmd.Parameters.Add(new SqlParameter("@VK_Preis",_VK_Preis));
			cmd.Parameters.Add(new SqlParameter("@ES_Preis",_ES_Preis));
			cmd.Parameters.Add(new SqlParameter("@Konditionenrabatt",_Konditionenrabatt));
			cmd.Parameters.Add(new SqlParameter("@Sonderrabatt",_Sonderrabatt));
			cmd.Parameters.Add(new SqlParameter("@Zuschlag",_Zuschlag));
			cmd.Parameters.Add(new SqlParameter("@Auftragsnummer",_Auftragsnummer));
			cmd.Parameters.Add(new SqlParameter("@Belegnummer",_Belegnummer));
			cmd.Parameters.Add(new SqlParameter("@Datum",_Datum));
			// A missing constant becomes Guid.Empty and is then treated like any other empty
			// reference.
			cmd.Parameters.Add(Verweis("@Satzart",_Satzart==null ? Guid.Empty : _Satzart.ID));
			cmd.Parameters.Add(Verweis("@Lager",_Lager==null ? Guid.Empty : _Lager.ID));
			cmd.Parameters.Add(new SqlParameter("@Lagerplatz",_Lagerplatz));
			cmd.Parameters.Add(Verweis("@Auftragsart",_Auftragsart==null ? Guid.Empty : _Auftragsart.ID));
			cmd.Parameters.Add(new SqlParameter("@ProduktionsID",_ProduktionsID));
			cmd.Parameters.Add(Verweis("@VerwaltungsID",_VerwaltungsID));
			cmd.Parameters.Add(Verweis("@LieferantID",_LieferantID));
		}

		/// <summary>
		/// Die Konstante der Kennung mit der Nummer; null, wenn es sie nicht gibt
		/// </summary>
		private KonstantenItemView Konstante(string Kennung, int Nummer)
		{
			// Looks up the constant by Kennung and Nummer. Only the first row read is used.
			SqlCommand cmd=Command("SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $KONSTANTEN$ WHERE Kennung = @Kennung AND Nummer = @Nummer");
			cmd.Parameters.Add(new SqlParameter("@Kennung",Kennung));
			cmd.Parameters.Add(new SqlParameter("@Nummer",Nummer));
			using(IDataReader r=cmd.ExecuteReader())
				return r.Read() ? new KonstantenItemView(r) : null;
		}

		private SqlCommand Command(string Query)
		{
			// Every query in this class, including the table name placeholders, goes through
			// Tabellennamen.Command on the Stammdaten connection.
			return _FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
		}

		private static double Zahl(IDataRecord r, int i)
		{
			return r.IsDBNull(i) ? 0 : Convert.ToDouble(r.GetValue(i));
		}

		/// <summary>
		/// Verweis auf eine Zeile; leere ID = NULL
		/// </summary>
		private static SqlParameter Verweis(string Name, Guid ID)
		{
			// The parameter is typed UniqueIdentifier, so it has a type even when no value is set.
			SqlParameter p=new SqlParameter(Name,SqlDbType.UniqueIdentifier);
			if(ID!=Guid.Empty)
				p.Value=ID;
			return p;
		}
	}
}
