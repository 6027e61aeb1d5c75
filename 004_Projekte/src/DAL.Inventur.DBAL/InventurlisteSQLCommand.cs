/*
 * Builds the database command that reads the inventory list. It loads a SQL script embedded as a
 * manifest resource and swaps in the configured table names. It then splices a fixed ORDER BY
 * column list into the $SORTKRITERIUM$ placeholder and binds the filter ranges, the cutoff date
 * and the difference value as named parameters.
 */
using System;
using System.IO;
using System.Reflection;
using DBAL;
using DBAL.SQL;
using DBAL.SQL.Client;
using DAL.Common;


namespace DAL.Inventur.DBAL
{
	/// <summary>
	/// Der SQL Befehl für den DataReader zum Auslesen der
	/// Inventurliste
	/// </summary>
	public class InventurlisteSQLCommand : global::DBAL.SQL.Client.SqlCommand
	{

		public InventurlisteSQLCommand(System.Data.IDbConnection DBConnection, Tabellennamen Tabellennamen, 
                        int LagerVon, int LagerBis, 
                        int WarengruppeVon, int WarengruppeBis,
                        string LagerplatzVon, string LagerplatzBis,
                        string ArtikelnummerVon, string ArtikelnummerBis, 
                        DateTime InventurStichtag,
                        double Differenzwert,
                        InventurViewListSortColumns SortColumn)
		{
            this.Connection = DBConnection;
            // If the resource name is not found, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException. The script is decoded with
            // Encoding.Default, so its bytes must match that encoding.
            CommandText = new System.IO.StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.Inventurliste.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();
            // Table names are replaced before the sort text is inserted, so only the script's own
            // placeholders are touched at this point.
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);
            string sort;
            // Picks the sort columns from the enum. For example,
            // MatchcodeProWarengruppeNachLagerplatz yields "Warengruppe, Matchcode", and any
            // unlisted value falls back to the same order as the first case.
            switch (SortColumn)
            {
                case InventurViewListSortColumns.ArtikelnummerProLagerplatzNachWarengruppe:
                    sort = "Lagerplatz, Artikelnummer";
                    break;
                case InventurViewListSortColumns.MatchcodeProLagerplatzNachWarengruppe:
                    sort = "Lagerplatz, Matchcode";
                    break;
                case InventurViewListSortColumns.ArtikelnummerProWarengruppeNachLagerplatz:
                    sort = "Warengruppe, Artikelnummer";
                    break;
                case InventurViewListSortColumns.MatchcodeProWarengruppeNachLagerplatz:
                    sort = "Warengruppe, Matchcode";
                    break;
                default:
                    sort = "Lagerplatz, Artikelnummer";
                    break;
            }
            // The sort columns are inserted as text because column names in ORDER BY cannot be
            // bound as parameters. The text comes only from the fixed strings above, and Replace
            // substitutes every occurrence of the placeholder.
            CommandText = CommandText.Replace("$SORTKRITERIUM$", sort);
            Parameters.Add(new SqlParameter("@LagerVon", LagerVon));
            Parameters.Add(new SqlParameter("@LagerBis", LagerBis));
            Parameters.Add(new SqlParameter("@WarengruppeVon", WarengruppeVon));
            Parameters.Add(new SqlParameter("@WarengruppeBis", WarengruppeBis));
            Parameters.Add(new SqlParameter("@LagerplatzVon", LagerplatzVon));
            Parameters.Add(new SqlParameter("@LagerplatzBis", LagerplatzBis));
            Parameters.Add(new SqlParameter("@ArtikelnummerVon", ArtikelnummerVon));
            Parameters.Add(new SqlParameter("@ArtikelnummerBis", ArtikelnummerBis));
            // Only the date part is bound, so a cutoff such as 31.12. 15:30 is passed as midnight
            // of 31.12.
            Parameters.Add(new SqlParameter("@InventurStichtag", InventurStichtag.Date));
            Parameters.Add(new SqlParameter("@Differenzwert", Differenzwert));
		}

	}
}
