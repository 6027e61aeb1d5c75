/*
 * Builds the query for the order list without archive. It loads an embedded SQL script, applies
 * Tabellennamen table-name substitution, binds the number, postcode and date ranges, and finally
 * fills two placeholders that choose the sort columns. The two boolean flags decide which date
 * column receives the caller's date range and which columns the placeholders name.
 */
using System;
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Auftrag.Reports.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für den Report "AuftragslisteOhneArchiv" bereit
    /// </summary>
    public class AuftragslisteOhneArchivSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public AuftragslisteOhneArchivSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, int VerwaltungsnummerVon, int VerwaltungsnummerBis, int KontaktnummerVon, int KontaktnummerBis, int PLZVon, int PLZBis, DateTime DatumVon, DateTime DatumBis, bool bSortiertNachLieferdatum, bool bSortiertNachPLZ)
        {
            this.Connection = DBConnection;

            this.CommandText = new System.IO.StreamReader (System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.AuftragslisteOhneArchiv.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerVon", VerwaltungsnummerVon));
            this.Parameters.Add(new SqlParameter("@VerwaltungsnummerBis", VerwaltungsnummerBis));
            
            this.Parameters.Add(new SqlParameter("@KontaktnummerVon", KontaktnummerVon));
            this.Parameters.Add(new SqlParameter("@KontaktnummerBis", KontaktnummerBis));
            // Postcodes arrive as int but are bound as string parameters, so 80331 is sent as
            // "80331".
            this.Parameters.Add(new SqlParameter("@PLZVon", PLZVon.ToString()));
            this.Parameters.Add(new SqlParameter("@PLZBis", PLZBis.ToString()));

            DateTime V1, B1, V2, B2;
            // The caller's range goes only to the date column being sorted by, and the other
            // column gets the fixed span from 2000 to 2999. With bSortiertNachLieferdatum true,
            // @LieferdatumVon/Bis carry DatumVon/DatumBis and @AuftragsdatumVon/Bis carry the
            // fixed span.
            V1 = bSortiertNachLieferdatum ? new DateTime(2000, 1, 1) : DatumVon;
            B1 = bSortiertNachLieferdatum ? new DateTime(2999, 1, 1) : DatumBis;
            V2 = bSortiertNachLieferdatum ? DatumVon : new DateTime(2000, 1, 1);
            B2 = bSortiertNachLieferdatum ? DatumBis : new DateTime(2999, 1, 1);

            this.Parameters.Add(new SqlParameter("@AuftragsdatumVon", V1));
            this.Parameters.Add(new SqlParameter("@AuftragsdatumBis", B1));
            this.Parameters.Add(new SqlParameter("@LieferdatumVon", V2));
            this.Parameters.Add(new SqlParameter("@LieferdatumBis", B2));

            // Für den konkreten Bericht noch die richtigen Spaltennamen eintragen

            this.CommandText = this.CommandText.Replace("$SORTIERDATUM$", bSortiertNachLieferdatum ? "Lieferdatum" : "Auftragsdatum");
            // With bSortiertNachPLZ false, Verwaltungsnummer is inserted instead of PLZ. As with
            // $SORTIERDATUM$, a placeholder absent from the script is left as it is without error,
            // because Replace finds nothing to change.
            this.CommandText = this.CommandText.Replace("$SORTIERSPALTE2$", bSortiertNachPLZ ? "PLZ" : "Verwaltungsnummer");
        }
    }
}
