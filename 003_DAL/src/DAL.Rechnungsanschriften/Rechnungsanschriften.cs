/*
 * Edits one billing address row: it pages through the table in a fixed order, loads a row by the
 * ID of a list view, starts a new one, and writes the fields back through the InsertRow, UpdateRow
 * and DeleteRow overrides. Every read goes through Select, which joins the customer address and
 * the optional source address, and Lesen, which copies the first row into the inherited fields and
 * marks the item unchanged. Paging compares the tuple (customer number, address number, ID) with
 * the current row, so the order stays stable even when numbers repeat or are missing.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Kontakte;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Eine Rechnungsanschrift zum Bearbeiten: blättern (nach Kundennummer, dann Nummer der
	/// Anschrift), laden, neu, speichern, löschen
	/// </summary>
	public class Rechnungsanschriften : RechnungsanschriftenItem
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		/// <summary>
		/// Schlüssel und Reihenfolge beim Blättern
		/// </summary>
		private const string Schlüssel="(COALESCE(k.Nummer, 0), COALESCE(an.Nummer, 0), r.ID)";
		/// <summary>
		/// Both orders sort on exactly the tuple in Schlüssel, ascending or descending, so the
		/// WHERE comparison and the ORDER BY agree; LIMIT 1 keeps only the neighbour.
		/// </summary>
		private const string Vorwärts=" ORDER BY COALESCE(k.Nummer, 0), COALESCE(an.Nummer, 0), r.ID LIMIT 1";
		private const string Rückwärts=" ORDER BY COALESCE(k.Nummer, 0) DESC, COALESCE(an.Nummer, 0) DESC, r.ID DESC LIMIT 1";

		public Rechnungsanschriften(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		/// <summary>
		/// Lädt die nächste (Next) bzw. vorige (Previous) Rechnungsanschrift; ohne aktuelle die
		/// erste bzw. letzte. Gibt es keine, bleibt die aktuelle.
		/// </summary>
		public void Refresh(FetchDirection Direction)
		{
			// Any direction other than Previous pages forward.
			bool vor=Direction!=FetchDirection.Previous;
			// The row comparison goes element by element: from current (5, 0, A) a forward step
			// finds (5, 0, B) with B greater than A first, then (5, 1, any), and only then
			// customer 6.
			string where=Empty ? "" : " WHERE "+Schlüssel+(vor ? " > " : " < ")+"(@KundeNummer, @AnschriftNummer, @ID)";
			SqlCommand cmd=Select(where+(vor ? Vorwärts : Rückwärts));
			if(!Empty)
			{
				// _Anschrift is never null here because the base class falls back to
				// KontakteItemView.KeineAdresse.
				cmd.Parameters.Add(new SqlParameter("@KundeNummer",_Kunde.Nummer));
				cmd.Parameters.Add(new SqlParameter("@AnschriftNummer",_Anschrift.Nummer));
				cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			}
			// When no row lies beyond the current one, Lesen changes nothing and the current item
			// stays loaded.
			Lesen(cmd);
		}

		/// <summary>
		/// Lädt die Rechnungsanschrift der Sicht
		/// </summary>
		public void Refresh(RechnungsanschriftenItemView View)
		{
			// Loads by primary key; an ID that no longer exists leaves the current item unchanged.
			SqlCommand cmd=Select(" WHERE r.ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",View.ID));
			Lesen(cmd);
		}

		/// <summary>
		/// Beginnt eine neue Rechnungsanschrift des Kunden mit seiner UID-Nummer
		/// </summary>
		public void New(KontakteItemView Kunde, string UID_Nr)
		{
			// Clear comes first so that the values set below are not reset by it.
			Clear();
			// The ID is created on the client, so InsertRow writes it as it stands.
			_ID=Guid.NewGuid();
			_Kunde=Kunde;
			// A null UID number becomes "", like every other text field.
			_UID_Nr=UID_Nr==null ? "" : UID_Nr;
			Zustand=DALItemState.New;
		}

		private SqlCommand Select(string Rest)
		{
			// The inner JOIN needs the customer address, while the LEFT JOIN keeps rows without a
			// source address, whose columns come back NULL. Columns 0 to 10 are the billing
			// fields, followed by the customer columns and then the same columns for the source
			// address.
			return _Tabellennamen.Command(_Connection,"SELECT r.ID, r.Anrede, r.Zuname, r.Vorname, r.Name2, r.Name3, r.Strasse, r.Land, r.PLZ, r.Ort, r.UID_Nr, "+
				KontakteItemView.Spalten("k")+", "+KontakteItemView.Spalten("an")+" FROM $RECHNUNGSANSCHRIFTEN$ r "+
				"JOIN $ADRESSEN$ k ON k.ID = r.KundenID LEFT JOIN $ADRESSEN$ an ON an.ID = r.AnschriftID"+Rest);
		}

		/// <summary>
		/// Übernimmt die erste Zeile; ohne Zeile bleibt alles, wie es ist
		/// </summary>
		private void Lesen(SqlCommand cmd)
		{
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					Clear();
					_ID=r.GetGuid(0);
					_Anrede=Text(r,1);
					_Zuname=Text(r,2);
					_Vorname=Text(r,3);
					_Name2=Text(r,4);
					_Name3=Text(r,5);
					_Strasse=Text(r,6);
					_Land=Text(r,7);
					_PLZ=Text(r,8);
					_Ort=Text(r,9);
					_UID_Nr=Text(r,10);
					_Kunde=new KontakteItemView(r,11);
					// The source address starts right after the customer columns: if Spalten lists
					// n columns, the customer uses 11 to 10+n and the address starts at 11+n, so n
					// = 6 gives 17.
					int anschrift=11+KontakteItemView.Spalten("").Split(',').Length;
					// Its first column is NULL when the LEFT JOIN found no address; _Anschrift
					// then stays as Clear left it.
					if(!r.IsDBNull(anschrift))
						_Anschrift=new KontakteItemView(r,anschrift);
					Zustand=DALItemState.Unchanged;
				}
		}

		private static string Text(IDataRecord r, int i)
		{
			// NULL text columns are read as "", keeping the rule that the text fields are never
			// null.
			return r.IsDBNull(i) ? "" : r.GetString(i);
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, AnschriftID, Anrede, Zuname, Vorname, Name2, Name3, Strasse, Land, PLZ, Ort, UID_Nr) "+
				"VALUES (@ID, @KundenID, @AnschriftID, @Anrede, @Zuname, @Vorname, @Name2, @Name3, @Strasse, @Land, @PLZ, @Ort, @UID_Nr)");
			// Insert and update share Parameter, so both statements bind the same names from the
			// same fields.
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"UPDATE $RECHNUNGSANSCHRIFTEN$ SET KundenID = @KundenID, AnschriftID = @AnschriftID, Anrede = @Anrede, Zuname = @Zuname, "+
				"Vorname = @Vorname, Name2 = @Name2, Name3 = @Name3, Strasse = @Strasse, Land = @Land, PLZ = @PLZ, Ort = @Ort, UID_Nr = @UID_Nr WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Tabellennamen.Command(_Connection,"DELETE FROM $RECHNUNGSANSCHRIFTEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			// Only the ID is bound, since it alone identifies the row.
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.Parameters.Add(new SqlParameter("@KundenID",_Kunde.ID));
			// The type is given up front so the parameter exists even without a value; when the
			// address ID is Guid.Empty no value is assigned.
			SqlParameter anschrift=new SqlParameter("@AnschriftID",SqlDbType.UniqueIdentifier);
			if(_Anschrift.ID!=Guid.Empty)
				anschrift.Value=_Anschrift.ID;
			cmd.Parameters.Add(anschrift);
			cmd.Parameters.Add(new SqlParameter("@Anrede",_Anrede));
			cmd.Parameters.Add(new SqlParameter("@Zuname",_Zuname));
			cmd.Parameters.Add(new SqlParameter("@Vorname",_Vorname));
			cmd.Parameters.Add(new SqlParameter("@Name2",_Name2));
			cmd.Parameters.Add(new SqlParameter("@Name3",_Name3));
			cmd.Parameters.Add(new SqlParameter("@Strasse",_Strasse));
			cmd.Parameters.Add(new SqlParameter("@Land",_Land));
			cmd.Parameters.Add(new SqlParameter("@PLZ",_PLZ));
			cmd.Parameters.Add(new SqlParameter("@Ort",_Ort));
			cmd.Parameters.Add(new SqlParameter("@UID_Nr",_UID_Nr));
		}
	}
}
