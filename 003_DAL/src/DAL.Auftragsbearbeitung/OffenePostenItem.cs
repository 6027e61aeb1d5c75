/*
 * Holds one open item of the $OFFENEPOSTEN$ table and moves it between the database and memory.
 * Lesen builds items from a query and marks them Unchanged, while New fills a fresh item from an
 * invoice Kopfzeile and marks it New. The overrides InsertRow, UpdateRow and DeleteRow write the
 * row with SQL commands whose parameters Befehl binds from the current fields. After creation only
 * Zahlung, BezahltAm, Mahnzahl and Fibu can be changed, and only these are written back on update.
 * Missing keys and dates are Guid.Empty and DateTime.MinValue in memory and NULL in the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL.SQL.Client;
using DAL.Auftrag;
using DAL.Common;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Auftragsbearbeitung
{
	/// <summary>
	/// Ein offener Posten (Zeile der Tabelle $OFFENEPOSTEN$): eine Rechnung mit Bruttobetrag, Fälligkeit,
	/// Zahlung und Mahnstufe; der Tagesabschluss legt ihn aus der Rechnung an
	/// </summary>
	public class OffenePostenItem : DALItem
	{
		/// <summary>
		/// Column list shared by the SELECT in Lesen and the INSERT. Its order fixes the reader
		/// indexes 0 to 13 in Lesen and the VALUES order in InsertRow, so all three must change
		/// together.
		/// </summary>
		private const string Spalten="ID, KopfzeileID, KundenID, Beleg_Nummer, Beleg_Datum, Auftragsart, Währung, Auftragswert, USTBetrag, Zahlung, BezahltAm, Fällig, Mahnzahl, Fibu";

		/// <summary>
		/// Supplies the table-name mapping and the connection that Befehl uses for every write.
		/// </summary>
		private FirmenStammdaten _FirmenStammdaten;
		private Guid _ID;
		private Guid _KopfzeileID;
		private Guid _KundenID;
		private int _Beleg_Nummer;
		private DateTime _Beleg_Datum;
		private Guid _Auftragsart;
		private Guid _Währung;
		private double _Auftragswert;
		private double _USTBetrag;
		private double _Zahlung;
		private DateTime _BezahltAm;
		private DateTime _Fällig;
		private int _Mahnzahl;
		private bool _Fibu;

		public OffenePostenItem(FirmenStammdaten FirmenStammdaten)
		{
			_FirmenStammdaten=FirmenStammdaten;
		}

		/// <summary>
		/// Die offenen Posten, die die Bedingung (SQL über die Spalten der Tabelle) erfüllen, nach Kundennummer und Belegnummer
		/// </summary>
		public static List<OffenePostenItem> Lesen(FirmenStammdaten Firma, string Bedingung, params SqlParameter[] Parameter)
		{
			// The Bedingung text goes straight after WHERE and may use the caller's parameter
			// names. Rows sort by the customer's address number, found by a subquery, and then by
			// document number.
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,
				"SELECT "+Spalten+" FROM $OFFENEPOSTEN$ op WHERE "+Bedingung+" ORDER BY (SELECT Nummer FROM $ADRESSEN$ WHERE ID = op.KundenID), Beleg_Nummer");
			foreach(SqlParameter p in Parameter)
				cmd.Parameters.Add(p);
			List<OffenePostenItem> liste=new List<OffenePostenItem>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					OffenePostenItem op=new OffenePostenItem(Firma);
					op._ID=r.GetGuid(0);
					op._KopfzeileID=r.GetGuid(1);
					// Nullable columns become Guid.Empty or DateTime.MinValue, the same markers
					// that Befehl turns back into NULL.
					op._KundenID=r.IsDBNull(2) ? Guid.Empty : r.GetGuid(2);
					op._Beleg_Nummer=r.GetInt32(3);
					op._Beleg_Datum=r.GetDateTime(4);
					op._Auftragsart=r.IsDBNull(5) ? Guid.Empty : r.GetGuid(5);
					op._Währung=r.IsDBNull(6) ? Guid.Empty : r.GetGuid(6);
					op._Auftragswert=r.GetDouble(7);
					op._USTBetrag=r.GetDouble(8);
					op._Zahlung=r.GetDouble(9);
					op._BezahltAm=r.IsDBNull(10) ? DateTime.MinValue : r.GetDateTime(10);
					op._Fällig=r.GetDateTime(11);
					op._Mahnzahl=r.GetInt32(12);
					op._Fibu=r.GetBoolean(13);
					// Set after the fields are filled, so the loaded values count as the row's
					// unchanged state.
					op.Zustand=DALItemState.Unchanged;
					liste.Add(op);
				}
			return liste;
		}

		/// <summary>
		/// Neuer offener Posten aus der Rechnung: Bruttobetrag und Umsatzsteuer, fällig nach den Nettotagen
		/// der Zahlungsbedingung
		/// </summary>
		public void New(Kopfzeile Rechnung)
		{
			// Fields not assigned below (Zahlung, BezahltAm, Mahnzahl, Fibu) keep whatever Clear
			// leaves in them.
			Clear();
			_ID=Guid.NewGuid();
			_KopfzeileID=Rechnung.ID;
			// A missing customer, order type or currency is stored as Guid.Empty and later written
			// as NULL.
			_KundenID=Rechnung.Kunde==null ? Guid.Empty : Rechnung.Kunde.ID;
			_Beleg_Nummer=Rechnung.Rechnungsnummer;
			_Beleg_Datum=Rechnung.Rechnungsdatum;
			_Auftragsart=Rechnung.Auftragsart==null ? Guid.Empty : Rechnung.Auftragsart.ID;
			_Währung=Rechnung.Währung==null ? Guid.Empty : Rechnung.Währung.ID;
			_Auftragswert=Rechnung.Bruttobetrag;
			_USTBetrag=Rechnung.Umsatzsteuerbetrag;
			// The due date is the invoice date plus the Tage3 days of the payment terms view. An
			// invoice dated day 1 with Tage3 = 30 falls due on day 31.
			_Fällig=Rechnung.Rechnungsdatum.AddDays(new ZahlungsbedingungenItemView(Rechnung.Zahlungsbedingung).Tage3);
			Zustand=DALItemState.New;
		}

		public Guid ID { get { return _ID; } }
		public Guid KopfzeileID { get { return _KopfzeileID; } }
		public Guid KundenID { get { return _KundenID; } }
		public int Beleg_Nummer { get { return _Beleg_Nummer; } }
		public DateTime Beleg_Datum { get { return _Beleg_Datum; } }
		public Guid Währung { get { return _Währung; } }
		public double Auftragswert { get { return _Auftragswert; } }
		public double USTBetrag { get { return _USTBetrag; } }
		/// <summary>
		/// Each of the four settable properties calls Geändert after storing its value. They are
		/// exactly the columns that UpdateRow writes.
		/// </summary>
		public double Zahlung { get { return _Zahlung; } set { _Zahlung=value; Geändert(); } }
		public DateTime BezahltAm { get { return _BezahltAm; } set { _BezahltAm=value; Geändert(); } }
		public DateTime Fällig { get { return _Fällig; } }
		public int Mahnzahl { get { return _Mahnzahl; } set { _Mahnzahl=value; Geändert(); } }
		public bool Fibu { get { return _Fibu; } set { _Fibu=value; Geändert(); } }

		/// <summary>
		/// Der noch offene Betrag
		/// </summary>
		public double Offen
		{
			// Gross amount minus payments, rounded by Betrag.Round. For example, 119.00 with 50.00
			// paid gives 69.00. The result is negative when Zahlung exceeds Auftragswert.
			get { return Betrag.Round(_Auftragswert-_Zahlung); }
		}

		protected override void ClearFields()
		{
			_ID=_KopfzeileID=_KundenID=_Auftragsart=_Währung=Guid.Empty;
			_Beleg_Nummer=_Mahnzahl=0;
			_Beleg_Datum=_BezahltAm=_Fällig=DateTime.MinValue;
			_Auftragswert=_USTBetrag=_Zahlung=0;
			_Fibu=false;
		}

		protected override void InsertRow()
		{
			Befehl("INSERT INTO $OFFENEPOSTEN$ ("+Spalten+") VALUES (@ID, @KopfzeileID, @KundenID, @Beleg_Nummer, @Beleg_Datum, "+
				"@Auftragsart, @Waehrung, @Auftragswert, @USTBetrag, @Zahlung, @BezahltAm, @Faellig, @Mahnzahl, @Fibu)").ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			// Only the payment, dunning and Fibu columns change; every other column keeps its
			// inserted value.
			Befehl("UPDATE $OFFENEPOSTEN$ SET Zahlung = @Zahlung, BezahltAm = @BezahltAm, Mahnzahl = @Mahnzahl, Fibu = @Fibu WHERE ID = @ID").ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			Befehl("DELETE FROM $OFFENEPOSTEN$ WHERE ID = @ID").ExecuteNonQuery();
		}

		private SqlCommand Befehl(string Query)
		{
			SqlCommand cmd=_FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@KopfzeileID",_KopfzeileID));
			// Guid.Empty and DateTime.MinValue are sent as DBNull, the reverse of the mapping in
			// Lesen.
			cmd.Parameters.Add(new SqlParameter("@KundenID",_KundenID==Guid.Empty ? (object)DBNull.Value : _KundenID));
			cmd.Parameters.Add(new SqlParameter("@Beleg_Nummer",_Beleg_Nummer));
			cmd.Parameters.Add(new SqlParameter("@Beleg_Datum",_Beleg_Datum));
			cmd.Parameters.Add(new SqlParameter("@Auftragsart",_Auftragsart==Guid.Empty ? (object)DBNull.Value : _Auftragsart));
			cmd.Parameters.Add(new SqlParameter("@Waehrung",_Währung==Guid.Empty ? (object)DBNull.Value : _Währung));
			cmd.Parameters.Add(new SqlParameter("@Auftragswert",_Auftragswert));
			cmd.Parameters.Add(new SqlParameter("@USTBetrag",_USTBetrag));
			cmd.Parameters.Add(new SqlParameter("@Zahlung",_Zahlung));
			cmd.Parameters.Add(new SqlParameter("@BezahltAm",_BezahltAm==DateTime.MinValue ? (object)DBNull.Value : _BezahltAm));
			cmd.Parameters.Add(new SqlParameter("@Faellig",_Fällig));
			cmd.Parameters.Add(new SqlParameter("@Mahnzahl",_Mahnzahl));
			cmd.Parameters.Add(new SqlParameter("@Fibu",_Fibu));
			return cmd;
		}
	}
}
