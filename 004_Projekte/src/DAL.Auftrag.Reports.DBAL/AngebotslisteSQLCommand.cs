/*
 * Builds the query for the offer list report. The constructor loads an embedded SQL script, lets
 * Tabellennamen rewrite its table names, and binds the range limits for Verwaltungsnummer,
 * Kontaktnummer and offer date, so the command is ready to run once constructed.
 */
using System;
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Auftrag.Reports.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für den Report "Angebotsliste" bereit
    /// </summary>
    public class AngebotslisteSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public AngebotslisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, int VerwaltungsnummerVon, int VerwaltungsnummerBis, int KontaktnummerVon, int KontaktnummerBis, DateTime AngebotsDatumVon, DateTime AngebotsDatumBis)
        {
            this.Connection = DBConnection;

            // GetManifestResourceStream returns null for a resource name that is not embedded, and
            // the StreamReader constructor then throws, so this name must match the embedded
            // script exactly.
            this.CommandText = new System.IO.StreamReader (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.Angebotsliste.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerVon", VerwaltungsnummerVon));
            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerBis", VerwaltungsnummerBis));
            this.Parameters.Add(new SqlParameter("@KontaktnummerVon", KontaktnummerVon));
            this.Parameters.Add(new SqlParameter("@KontaktnummerBis", KontaktnummerBis));
            // Both offer-date bounds are bound exactly as received, including any time of day.
            this.Parameters.Add(new SqlParameter("@AngebotsdatumVon", AngebotsDatumVon));
            this.Parameters.Add(new SqlParameter("@AngebotsdatumBis", AngebotsDatumBis));
        }
    }
}
