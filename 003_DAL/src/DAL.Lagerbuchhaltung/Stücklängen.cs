/*
 * Loads the piece lengths of one article into a dictionary keyed by production ID when
 * constructed, and answers every read from that dictionary without going back to the database.
 * Setting a length writes it to the table at once with an insert-or-update, then mirrors it in the
 * dictionary. Command gives every query the article ID parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL.SQL.Client;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Die Längen der Einzelstücke (ProduktionsID) eines Artikels ($STUECKLAENGEN$)
	/// </summary>
	public class Stücklängen
	{
		private FirmenStammdaten _FirmenStammdaten;
		private Guid _ArtikelID;
		/// <summary>
		/// Filled once by the constructor and changed afterwards only by the indexer's setter.
		/// </summary>
		private Dictionary<string,double> _Längen=new Dictionary<string,double>();

		public Stücklängen(FirmenStammdaten FirmenStammdaten, Guid ArtikelID)
		{
			_FirmenStammdaten=FirmenStammdaten;
			_ArtikelID=ArtikelID;
			SqlCommand cmd=Command("SELECT ProduktionsID, Länge FROM $STUECKLAENGEN$ WHERE ArtikelID = @ArtikelID");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Längen[r.GetString(0)]=r.GetDouble(1);
		}

		/// <summary>
		/// Länge des Stücks, 0 ohne Eintrag; gesetzt wird sie gleich gespeichert
		/// </summary>
		public double this[string ProduktionsID]
		{
			get
			{
				double länge;
				// Callers cannot tell a stored length of 0 from a production ID that has no row.
				return _Längen.TryGetValue(ProduktionsID,out länge) ? länge : 0;
			}
			set
			{
				// The conflict on (ArtikelID, ProduktionsID) turns a second write for the same
				// piece into an update, so one row with the last length remains.
				SqlCommand cmd=Command("INSERT INTO $STUECKLAENGEN$ (ArtikelID, ProduktionsID, Länge) VALUES (@ArtikelID, @ProduktionsID, @Laenge) "+
					"ON CONFLICT (ArtikelID, ProduktionsID) DO UPDATE SET Länge = EXCLUDED.Länge");
				cmd.Parameters.Add(new SqlParameter("@ProduktionsID",ProduktionsID));
				cmd.Parameters.Add(new SqlParameter("@Laenge",value));
				cmd.ExecuteNonQuery();
				// The cache changes only after ExecuteNonQuery returns; if the statement throws,
				// the dictionary keeps the old value.
				_Längen[ProduktionsID]=value;
			}
		}

		private SqlCommand Command(string Query)
		{
			SqlCommand cmd=_FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@ArtikelID",_ArtikelID));
			return cmd;
		}
	}
}
