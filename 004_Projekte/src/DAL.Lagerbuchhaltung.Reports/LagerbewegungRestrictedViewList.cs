/*
 * Builds the filtered list of stock movements (Lagerbewegungen) that the movement report prints.
 * The data adapter's constructor puts together one parameterized SQL query from a
 * LagerbewegungslisteRestrictions object. The query joins movements to articles and to three
 * lookups in the constants table. It replaces the $...$ table placeholders and binds every bound
 * as a parameter. LagerbewegungRestrictedViewList then wraps that adapter in a reader whose rows
 * are LagerbewegungItemView objects.
 */
using System;
using System.Data;
using System.Collections;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Artikel;
using DAL.Statistik.Reports;

namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	/// List over the restricted adapter, and Description is the title it shows; each row read is
	/// typed as LagerbewegungItemView.
	/// </summary>
	public class LagerbewegungRestrictedViewList: DALItemViewList
	{
		public LagerbewegungRestrictedViewList(LagerbewegungRestrictedViewDataAdapter da):
			base(new DALItemViewReader(da), typeof(LagerbewegungItemView))
		{
			Description		= "Lagerbewegungen - nur gewählte Einträge";
		}
	}

	public class LagerbewegungRestrictedViewDataAdapter:DALItemViewDataAdapter
	{
		/// <summary>
		/// Both lists are keyed by LagerbewegungViewListSortColumns and filled once in the static
		/// constructor; SortColumns goes to the base adapter as its table of sort orders.
		/// </summary>
		public static readonly SortedList ColumnNames;
		public static readonly SortedList SortColumns;
		static LagerbewegungRestrictedViewDataAdapter()
		{
			ColumnNames		= new SortedList();
			SortColumns		= new SortedList();
			ColumnNames.Add(LagerbewegungViewListSortColumns.Artikelnummer, "Artikelnummer");
			ColumnNames.Add(LagerbewegungViewListSortColumns.Datum, "Datum");

			// Each sort key lists its main column first, then tie-breakers, so rows with the same
			// article number fall in date and then document order.
			SortColumns.Add(LagerbewegungViewListSortColumns.Artikelnummer, "Artikelnummer, Datum, Belegnummer");
			SortColumns.Add(LagerbewegungViewListSortColumns.Datum, "Datum, Belegnummer, Artikelnummer");
		}
		/// <summary>
		/// Every Von/Bis pair from Kriterien becomes an inclusive range in the WHERE clause;
		/// Kriterien and its Satzart and Lager objects are dereferenced, so none of them may be
		/// null.
		/// </summary>
		public LagerbewegungRestrictedViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, LagerbewegungslisteRestrictions Kriterien):
			base(DbConnection, Tabellennamen.Lagerbewegungen, SortColumns)
		{
			// convert value, if Artikelnummer was used
			string ArtVon	= Kriterien.ArtikelVon;
			string ArtBis	= Kriterien.ArtikelBis;
			string SortKrit	= "Artikel";

			ArtVon = ArtikelnummerConverter.ToDBValue(ArtVon);
			// An empty upper article bound is replaced by twenty '9' characters before conversion,
			// so the range stays open at the top; "" becomes "99999999999999999999".
			if(ArtBis=="") ArtBis=ArtikelnummerConverter.ToDBValue(ArtBis.PadLeft(20, Convert.ToChar("9"))); else ArtBis=ArtikelnummerConverter.ToDBValue(ArtBis);

			// The quantity test keeps rows whose absolute Menge exceeds @Menge: with @Menge = 5,
			// Menge 7 and -7 pass and 3 does not, while @Menge = 0 drops only zero-quantity rows.
			da.SelectCommand.CommandText	=
				"SELECT lb.ID, a.Artikelnummer, lb.Artikelbezeichnung, lb.Menge, " +
				"lb.EK_Preis, lb.EK_Faktor, lb.VK_Preis, lb.ES_Preis, lb.Konditionenrabatt, " +
				"lb.Sonderrabatt, lb.Nachschlag, lb.Zuschlag, lb.Auftragsnummer, lb.Belegnummer, " +
				"lb.Datum, s.Bezeichnung as Satzart, lb.Währungskurs, aart.Wert as Auftragsart, " +
				"lb.ProduktionsID, lb.VerwaltungsID " +
				"FROM $LAGERBEWEGUNGEN$ as lb, $KONSTANTEN$ as s, " +
				"$KONSTANTEN$ as l, $KONSTANTEN$ as aart, $ARTIKEL$ as a " +
				"WHERE " +
				"lb.Satzart = s.ID " +
				"AND lb.Lager = l.ID " +
				"AND lb.Auftragsart = aart.ID " +
				"AND a.ID = lb.ArtikelID " +
				"AND lb.datum >= @DatumVon " +
				"AND lb.datum <= @DatumBis " +
				"AND (lb.Menge > @Menge OR lb.Menge < -@Menge) " +
				"AND a.artikelnummer >= @ArtVon " +
				"AND a.artikelnummer <= @ArtBis " +
				"AND s.nummer >= @SatzArtVon " +
				"AND s.nummer <= @SatzArtBis " +
				"AND l.nummer >= @LagerVon " +
				"AND l.nummer <= @LagerBis " +
				"AND lb.lagerplatz >= @LagerPlatzVon " +
				"AND lb.lagerplatz  <= @LagerPlatzBis "; 

			// ORDER BY is appended after the whole WHERE clause, before the placeholders are
			// replaced.
			if(SortKrit == "Artikel")
			{
				da.SelectCommand.CommandText= da.SelectCommand.CommandText + " Order By a.artikelnummer";
			}
			else
			{
				da.SelectCommand.CommandText= da.SelectCommand.CommandText + " Order By lb.datum";			
			}
			
			// Placeholder replacement runs on the finished text, so it covers the FROM list and
			// any clause appended above.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);

			// Clearing first keeps the command from holding duplicate parameter names if it
			// already had some.
			da.SelectCommand.Parameters.Clear();

			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@DatumVon", Kriterien.DatumVon));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@DatumBis", Kriterien.DatumBis));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Menge", Kriterien.Abgänge_grösser));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtVon", ArtVon));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtBis", ArtBis));
			// Satzart and Lager bounds are bound by their Nummer, matching s.nummer and l.nummer
			// in the query.
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@SatzArtVon", Kriterien.SatzartVon.Nummer));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@SatzArtBis", Kriterien.SatzartBis.Nummer));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", Kriterien.LagerVon.Nummer));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", Kriterien.LagerBis.Nummer));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerPlatzVon", Kriterien.LagerplatzVon));
			da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerPlatzBis", Kriterien.LagerplatzBis));

		}
	}
}
