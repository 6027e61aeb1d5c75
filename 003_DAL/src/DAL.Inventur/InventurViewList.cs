/*
 * Loads the inventory rows of a key date for the given ranges once, in the constructor. SortColumn
 * can then re-sort them in memory without querying the database again.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Inventur.DBAL;
using DAL.Stammdaten;

namespace DAL.Inventur
{
	/// <summary>
	/// Die Zeilen der Inventur eines Stichtags in den Bereichen (Lager- und Warengruppennummern,
	/// Lagerplätze, Artikelnummern in der Schreibweise der Datenbank)
	/// </summary>
	public class InventurViewList : DALItemViewList
	{
		/// <summary>
		/// Initial order passed to the query; the rows keep the order in which the command returns
		/// them until SortColumn is set.
		/// </summary>
		private InventurViewListSortColumns _SortColumn=InventurViewListSortColumns.ArtikelnummerProLagerplatzNachWarengruppe;

		public InventurViewList(FirmenStammdaten FirmenStammdaten, int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis, DateTime Stichtag)
		{
			InventurlisteSQLCommand cmd=new InventurlisteSQLCommand(FirmenStammdaten.Database.ServerConnection,FirmenStammdaten.Tabellennamen,
				LagerVon,LagerBis,WarengruppeVon,WarengruppeBis,LagerplatzVon,LagerplatzBis,ArtikelnummerVon,ArtikelnummerBis,Stichtag,0,_SortColumn);
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new InventurItemView(r));
		}

		/// <summary>
		/// Hides the base indexer to return the typed row. The cast holds because the constructor
		/// adds only InventurItemView objects.
		/// </summary>
		public new InventurItemView this[int Index]
		{
			get { return (InventurItemView)_Views[Index]; }
		}

		/// <summary>
		/// Sortiert nach Lagerplatz oder Warengruppe, darin nach Artikelnummer oder Matchcode
		/// </summary>
		public InventurViewListSortColumns SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn=value;
				bool nachWarengruppe=value==InventurViewListSortColumns.ArtikelnummerProWarengruppeNachLagerplatz || value==InventurViewListSortColumns.MatchcodeProWarengruppeNachLagerplatz;
				bool nachMatchcode=value==InventurViewListSortColumns.MatchcodeProLagerplatzNachWarengruppe || value==InventurViewListSortColumns.MatchcodeProWarengruppeNachLagerplatz;
				_Views.Sort(delegate(DALItemView a, DALItemView b)
				{
					InventurItemView x=(InventurItemView)a;
					InventurItemView y=(InventurItemView)b;
					// Primary key is either the Warengruppe number or the Lagerplatz, compared by
					// ordinal character codes.
					int c=nachWarengruppe ? x.Warengruppe.CompareTo(y.Warengruppe) : string.CompareOrdinal(x.Lagerplatz,y.Lagerplatz);
					// Tie-break is either the Matchcode, compared case-insensitively in the
					// current culture, or the stored article number, compared ordinally. Example
					// sorting by Warengruppe and Matchcode: rows (3,"abc"), (5,"Aaa"), (3,"ABD")
					// sort as (3,"abc"), (3,"ABD"), (5,"Aaa").
					if(c==0) c=nachMatchcode ? string.Compare(x.Matchcode,y.Matchcode,StringComparison.CurrentCultureIgnoreCase) : string.CompareOrdinal(x.ArtikelnummerDB,y.ArtikelnummerDB);
					return c;
				});
			}
		}
	}
}
