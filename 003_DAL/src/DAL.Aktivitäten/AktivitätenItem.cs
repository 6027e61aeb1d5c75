/*
 * Holds one activity row of a contact, either created new with a fresh Guid and today's dates or
 * read from a Select row, and writes it back through InsertRow, UpdateRow or DeleteRow. Each
 * setter swaps null for a sentinel or empty string before calling Geändert, so Parameter reads the
 * IDs of Erfasser, Verantwortlicher and Status without checks. Links to addresses and status are
 * stored as Guids, and Verweis turns Guid.Empty into a parameter without value.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Aktivitäten.DBAL;
using DAL.Konstante;
using DAL.Kontakte;
using Teslab.DateTimeKWPicker;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Eine Aktivität zu einem Kontakt (Zeile von $AKTIVITAETEN$): wann und von wem erfasst, wer
	/// verantwortlich ist, Beschreibung, Bemerkung, Termin (Wiedervorlage) und Status. Ohne Erfasser
	/// oder Verantwortlichen steht dort KontakteItemView.KeineAdresse, ohne Status ein leerer Status.
	/// </summary>
	public class AktivitätenItem : DALItem
	{
		/// <summary>
		/// One shared placeholder for a missing status; the field initializer, ClearFields and the
		/// Status setter all fall back to this same instance.
		/// </summary>
		private static readonly KonstantenItemView KeinStatus=new KonstantenItemView("","",0);

		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;
		private Guid _ID;
		private Guid _Kontakt;
		private DateTime _ErfassungsDatum;
		private KontakteItemView _Erfasser=KontakteItemView.KeineAdresse;
		private KontakteItemView _Verantwortlicher=KontakteItemView.KeineAdresse;
		private KonstantenItemView _Status=KeinStatus;
		private string _Beschreibung="";
		private string _Bemerkung="";
		private DateTime _Termin;
		/// <summary>
		/// Internal so AktivitätenList.Add can clear it; true for items from the first constructor
		/// until they are added, false for items read from the database.
		/// </summary>
		internal bool _Detached=true;

		/// <summary>
		/// Die gelesenen Spalten in ihrer Reihenfolge, danach KontakteItemView.Spalten für Erfasser
		/// (Alias e) und Verantwortlichen (Alias v)
		/// </summary>
		internal static readonly string Select=
			"SELECT a.ID, a.Kontakt, a.ErfassungsDatum, a.Beschreibung, a.Bemerkung, a.Termin, "+
			"s.ID, s.Kennung, s.Nummer, s.Bezeichnung, s.Wert, "+KontakteItemView.Spalten("e")+", "+KontakteItemView.Spalten("v")+" "+
			"FROM $AKTIVITAETEN$ a LEFT JOIN $KONSTANTEN$ s ON s.ID = a.Status "+
			"LEFT JOIN $ADRESSEN$ e ON e.ID = a.Erfasser LEFT JOIN $ADRESSEN$ v ON v.ID = a.Verantwortlicher";

		/// <summary>
		/// Neue Aktivität für den Kontakt, erfasst und fällig heute
		/// </summary>
		internal AktivitätenItem(ServerConnection Connection, Tabellennamen Tabellennamen, Guid Kontakt)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			_ID=Guid.NewGuid();
			_Kontakt=Kontakt;
			_ErfassungsDatum=DateTime.Today;
			_Termin=DateTime.Today;
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Zeile aus Select
		/// </summary>
		internal AktivitätenItem(ServerConnection Connection, Tabellennamen Tabellennamen, IDataRecord r)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			_ID=r.GetGuid(0);
			_Kontakt=r.GetGuid(1);
			_ErfassungsDatum=r.IsDBNull(2) ? DateTime.Today : r.GetDateTime(2);
			_Beschreibung=r.IsDBNull(3) ? "" : r.GetString(3);
			_Bemerkung=r.GetString(4);
			_Termin=r.IsDBNull(5) ? DateTime.Today : r.GetDateTime(5);
			// Columns 6 to 10 are the status block (ID, Kennung, Nummer, Bezeichnung, Wert); a
			// NULL status ID, as the LEFT JOIN gives without a match, keeps KeinStatus.
			if(!r.IsDBNull(6))
				_Status=new KonstantenItemView(r,6);
			// n is the column count of one address block, found by splitting the column list at
			// commas, so it holds only while no column expression contains a comma. With n = 4 the
			// Erfasser block starts at 11 and the Verantwortlicher block at 15.
			int n=KontakteItemView.Spalten("").Split(',').Length;
			if(!r.IsDBNull(11))
				_Erfasser=new KontakteItemView(r,11);
			if(!r.IsDBNull(11+n))
				_Verantwortlicher=new KontakteItemView(r,11+n);
			// Read items count as attached and match the stored row, hence Unchanged rather than
			// New.
			_Detached=false;
			Zustand=DALItemState.Unchanged;
		}

		public Guid ID
		{
			get { return _ID; }
		}

		/// <summary>
		/// true, solange die Aktivität in keiner AktivitätenList steht
		/// </summary>
		public bool Detached
		{
			get { return _Detached; }
		}

		public DateTime ErfassungsDatum
		{
			get { return _ErfassungsDatum; }
			set { _ErfassungsDatum=value; Geändert(); }
		}

		public KontakteItemView Erfasser
		{
			get { return _Erfasser; }
			set { _Erfasser=value==null ? KontakteItemView.KeineAdresse : value; Geändert(); }
		}

		public KontakteItemView Verantwortlicher
		{
			get { return _Verantwortlicher; }
			set { _Verantwortlicher=value==null ? KontakteItemView.KeineAdresse : value; Geändert(); }
		}

		/// <summary>
		/// Status (Konstante AKTSTATUS)
		/// </summary>
		public KonstantenItemView Status
		{
			get { return _Status; }
			set { _Status=value==null ? KeinStatus : value; Geändert(); }
		}

		public string Beschreibung
		{
			get { return _Beschreibung; }
			set { _Beschreibung=value==null ? "" : value; Geändert(); }
		}

		public string Bemerkung
		{
			get { return _Bemerkung; }
			set { _Bemerkung=value==null ? "" : value; Geändert(); }
		}

		/// <summary>
		/// Termin der Wiedervorlage
		/// </summary>
		public DateTime Termin
		{
			get { return _Termin; }
			set { _Termin=value; Geändert(); }
		}

		public int TerminKalenderWoche
		{
			get { return DateTimeKWPicker.KalenderWoche(_Termin); }
		}

		protected override void ClearFields()
		{
			// _Kontakt is not reset, so a cleared item keeps its contact while its ID becomes
			// Guid.Empty.
			_ID=Guid.Empty;
			_ErfassungsDatum=DateTime.Today;
			_Erfasser=KontakteItemView.KeineAdresse;
			_Verantwortlicher=KontakteItemView.KeineAdresse;
			_Status=KeinStatus;
			_Beschreibung="";
			_Bemerkung="";
			_Termin=DateTime.Today;
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $AKTIVITAETEN$ (ID, Kontakt, ErfassungsDatum, Erfasser, Verantwortlicher, Status, Beschreibung, Bemerkung, Termin) "+
				"VALUES (@ID, @Kontakt, @ErfassungsDatum, @Erfasser, @Verantwortlicher, @Status, @Beschreibung, @Bemerkung, @Termin)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $AKTIVITAETEN$ SET Kontakt = @Kontakt, ErfassungsDatum = @ErfassungsDatum, Erfasser = @Erfasser, "+
				"Verantwortlicher = @Verantwortlicher, Status = @Status, Beschreibung = @Beschreibung, Bemerkung = @Bemerkung, Termin = @Termin WHERE ID = @ID");
			// The @ID supplied by Parameter only selects the row in the WHERE clause; the ID
			// itself is never rewritten.
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			// Deletion goes through DeleteAktivitätenCommand with the item's ID instead of a
			// statement built here.
			new DeleteAktivitätenCommand(_Connection,_Tabellennamen).Delete(_ID);
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@Kontakt",_Kontakt));
			cmd.Parameters.Add(new SqlParameter("@ErfassungsDatum",_ErfassungsDatum));
			// Erfasser, Verantwortlicher and Status are written through Verweis, so any of them
			// whose ID is Guid.Empty reaches the command without a value.
			cmd.Parameters.Add(Verweis("@Erfasser",_Erfasser.ID));
			cmd.Parameters.Add(Verweis("@Verantwortlicher",_Verantwortlicher.ID));
			cmd.Parameters.Add(Verweis("@Status",_Status.ID));
			cmd.Parameters.Add(new SqlParameter("@Beschreibung",_Beschreibung));
			cmd.Parameters.Add(new SqlParameter("@Bemerkung",_Bemerkung));
			cmd.Parameters.Add(new SqlParameter("@Termin",_Termin));
		}

		/// <summary>
		/// Verweis auf eine Zeile; leere ID = NULL
		/// </summary>
		private static SqlParameter Verweis(string Name, Guid ID)
		{
			// Created with an explicit UniqueIdentifier type; Value is assigned only for a
			// non-empty ID, so Guid.Empty leaves it unset.
			SqlParameter p=new SqlParameter(Name,SqlDbType.UniqueIdentifier);
			if(ID!=Guid.Empty)
				p.Value=ID;
			return p;
		}
	}
}
