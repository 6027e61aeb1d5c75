/*
 * Builds the query for the material list report. The embedded Materialliste script is loaded, its
 * table names are substituted via Tabellennamen, and four integer bounds for Verwaltungsnummer and
 * Kontaktnummer are bound.
 */
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Auftrag.Reports.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für den Report "Materialliste" bereit
    /// </summary>
    public class MateriallisteSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MateriallisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, int VerwaltungsnummerVon, int VerwaltungsnummerBis, int KontaktnummerVon, int KontaktnummerBis)
        {
            this.Connection = DBConnection;

            // When the script has no byte order mark it is decoded with Encoding.Default, so its
            // file encoding must agree with that setting for non-ASCII characters to survive.
            this.CommandText = new System.IO.StreamReader (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.Materialliste.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerVon", VerwaltungsnummerVon));
            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerBis", VerwaltungsnummerBis));
            this.Parameters.Add(new SqlParameter("@KontaktnummerVon", KontaktnummerVon));
            this.Parameters.Add(new SqlParameter("@KontaktnummerBis", KontaktnummerBis));
        }
    }
}
