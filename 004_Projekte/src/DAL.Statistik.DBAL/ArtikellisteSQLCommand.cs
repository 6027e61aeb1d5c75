/*
 * Builds the article list query from ArtikellisteReportRestrictions. The embedded Artikelliste
 * script is loaded and an ORDER BY picked from Sortierkriterium is appended. Table names are then
 * substituted, and five Von/Bis ranges for product group, article, matchcode, description and
 * article code are bound.
 */
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

using DAL.Statistik.Reports;

namespace DAL.Statistik.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für die Artikelliste bereit
    /// </summary>
    public class ArtikellisteSQLCommand : SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ArtikellisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, ArtikellisteReportRestrictions restrictions)
        {
            this.Connection = DBConnection;

            string restext = "Reports.SqlScripts.Artikelliste.Reader.sql";
            // A resource name that does not match an embedded script yields a null stream, and the
            // StreamReader constructor throws. Without a byte order mark the script is decoded
            // with Encoding.Default.
            this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(restext), System.Text.Encoding.Default).ReadToEnd();

            // Sortierkriterium is compared exactly against six strings, and any other value,
            // including null, appends nothing. For example, "Warengruppe/Bezeichnung" sorts by
            // group number, then description, then article number.
            if (restrictions.Sortierkriterium == "Artikelnummer")
                this.CommandText += " ORDER BY a.Artikelnummer, wgrp.Nummer";

            else if (restrictions.Sortierkriterium == "Warengruppe/Artikelnummer")
                this.CommandText += " ORDER BY wgrp.Nummer, a.Artikelnummer";

            else if (restrictions.Sortierkriterium == "Warengruppe/Artikelcode")
                this.CommandText += " ORDER BY wgrp.Nummer, a.Artikelcode";

            else if (restrictions.Sortierkriterium == "Matchcode")
                this.CommandText += " ORDER BY a.Matchcode, a.Artikelnummer";

            else if (restrictions.Sortierkriterium == "Warengruppe/Bezeichnung")
                this.CommandText += " ORDER BY wgrp.Nummer, a.Bezeichnung, a.Artikelnummer";

            else if (restrictions.Sortierkriterium == "Artikelcode")
                this.CommandText += " ORDER BY a.Artikelcode, wgrp.Nummer";


            // Substitution runs on the complete text, with the appended ORDER BY included.
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            // After Clear, the command holds exactly these ten parameters.
            this.Parameters.Clear();
            this.Parameters.Add(new SqlParameter("@WARENGRUPPEVON", restrictions.WarengruppeVon));
            this.Parameters.Add(new SqlParameter("@WARENGRUPPEBIS", restrictions.WarengruppeBis));
            this.Parameters.Add(new SqlParameter("@ARTIKELVON", restrictions.ArtikelVon));
            this.Parameters.Add(new SqlParameter("@ARTIKELBIS", restrictions.ArtikelBis));
            this.Parameters.Add(new SqlParameter("@MATCHCODEVON", restrictions.MatchcodeVon));
            this.Parameters.Add(new SqlParameter("@MATCHCODEBIS", restrictions.MatchcodeBis));
            this.Parameters.Add(new SqlParameter("@ARTIKELBEZEICHNUNGVON", restrictions.ArtikelbezeichnungVon));
            this.Parameters.Add(new SqlParameter("@ARTIKELBEZEICHNUNGBIS", restrictions.ArtikelbezeichnungBis));
            this.Parameters.Add(new SqlParameter("@ARTIKELCODEVON", restrictions.ArtikelcodeVon));
            this.Parameters.Add(new SqlParameter("@ARTIKELCODEBIS", restrictions.ArtikelcodeBis));
        }
    }
}
