/*
 * Builds the commission statement query for one sales representative over a date span. The
 * embedded Provisionsabrechnung script is loaded, table names are substituted, and the
 * representative's Guid plus the two dates are bound unchanged.
 */
using System;
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Statistik.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für die Provisionsabrechnung bereit
    /// </summary>
    public class ProvisionsabrechnungSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ProvisionsabrechnungSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, Guid VertreterID, DateTime DatumVon, DateTime DatumBis)
        {
            this.Connection = DBConnection;
            string resource = "Reports.SqlScripts.Provisionsabrechnung.Reader.sql";
            // A wrong resource name yields a null stream, and the StreamReader constructor throws.
            this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resource), System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);
            this.Parameters.Add(new SqlParameter("@VertreterID", VertreterID));
            // Unlike the statistics commands, the dates are passed exactly as given, without
            // widening the lower bound.
            this.Parameters.Add(new SqlParameter("@DatumVon", DatumVon));
            this.Parameters.Add(new SqlParameter("@DatumBis", DatumBis));
        }
    }
}
