/*
 * Builds the query for the material list positions of one order. After the embedded script is
 * loaded and its table names are substituted, it binds the order's Guid and a numeric limit chosen
 * from the NurÄnderungen flag.
 */
using System;
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Auftrag.Reports.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für den Report "Materialliste Positionen" bereit
    /// </summary>
    public class MateriallistePositionenSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public MateriallistePositionenSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, Guid AuftragsID, bool NurÄnderungen)
        {
            this.Connection = DBConnection;

            this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.MateriallistePositionen.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            // @LKZ gets int.MaxValue (2147483647) by default and 20 when NurÄnderungen is true.
            // How that value restricts rows is decided inside the SQL script.
            int limit = int.MaxValue;
            if (NurÄnderungen)
                limit = 20;


            this.Parameters.Add(new SqlParameter("@AuftragID", AuftragsID));
            this.Parameters.Add(new SqlParameter("@LKZ", limit));
        }
    }
}
