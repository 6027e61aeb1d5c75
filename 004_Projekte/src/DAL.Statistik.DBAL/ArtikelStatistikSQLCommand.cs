/*
 * Builds the article statistics query from an ArtikelReportRestrictions object. The embedded
 * ArtikelStatistik script is loaded when either compaction flag is set. The text is then
 * optionally cut at its UNION ALL, its customer join is optionally rewritten, and an ORDER BY
 * chosen from Sortierkriterium is appended. Afterwards the article-number placeholder is filled,
 * table names are substituted, and all range parameters are bound. The date range passed to SQL
 * starts at January 1 of the year before DatumVon.
 */
using System;
using System.Text;
using System.Data;

using DBAL.SQL.Client;

using DAL.Common;

using DAL.Statistik.Reports;

namespace DAL.Statistik.DBAL
{
    /// <summary>
    /// Stellt das SQL-Kommando für die Artikelstatistikliste bereit
    /// </summary>
    public class ArtikelStatistikSQLCommand : SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ArtikelStatistikSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, ArtikelReportRestrictions restrictions)
        {
            DateTime VJahrVon, VJahrBis;
            // The lower date bound is widened to the start of the previous calendar year, so any
            // DatumVon in year N gives January 1 of year N-1. The upper bound stays DatumBis.
            VJahrVon = new DateTime(restrictions.DatumVon.AddYears(-1).Year, 1, 1);
            VJahrBis = restrictions.DatumBis;

            this.Connection = DBConnection;

            // Both compaction blocks load the same script and differ only in the order of the
            // ORDER BY columns: article number first here, product group first below. If both
            // flags are set, the second block reloads the script, and its edits and ordering
            // replace the ones made here.
            if (restrictions.ArtikelnummerVerdichten)
            {
                string res = "Reports.SqlScripts.ArtikelStatistik.Reader.sql";
                this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(res), System.Text.Encoding.Default).ReadToEnd();
                // The cut keeps only the text before the first UNION ALL. The script must contain
                // that exact, case-sensitive text, because otherwise IndexOf returns -1 and
                // Substring throws ArgumentOutOfRangeException.
                if (restrictions.InklAktuelleAuftraege == false)
                {
                    // Das aktuelle Jahr aus dem Reader entfernen:
                    this.CommandText = this.CommandText.Substring(0, this.CommandText.IndexOf("UNION ALL"));
                }

                if (restrictions.WarenEmpfaenger)
                {
                    // The search string must match the script character for character, including
                    // whitespace, the $ADRESSEN$ placeholder and the umlaut in Rechnungsempfänger.
                    // If it does not match, Replace changes nothing and the CASE-based join stays.
                    // A match swaps it for a direct join on ak.KundenID.
                    this.CommandText = this.CommandText.Replace("JOIN $ADRESSEN$ kd ON (case when ak.Rechnungsempfänger = '00000000-0000-0000-0000-000000000000' then ak.KundenID else ra.AnschriftID end) = kd.ID", "JOIN $ADRESSEN$ kd ON ak.KundenID = kd.ID");
                }

                // The ORDER BY is appended after any UNION ALL cut, so it ends whichever statement
                // remains. Matching is exact and case-sensitive, and a Sortierkriterium outside
                // these seven strings appends no ORDER BY.
                if (restrictions.Sortierkriterium == "Artikelnummer")
                    this.CommandText += " ORDER BY art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kunde")
                    this.CommandText += " ORDER BY kd.Nummer, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Vertreter")
                    this.CommandText += " ORDER BY vert1.Nummer, kd.Nummer, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Branche")
                    this.CommandText += " ORDER BY branche.Nummer, kd.Nummer, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kundengruppe")
                    this.CommandText += " ORDER BY kgrp.Nummer, kd.Nummer, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Verkaufsgebiet")
                    this.CommandText += " ORDER BY verkgeb.Nummer, kd.Nummer, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Postleitzahl")
                    this.CommandText += " ORDER BY ak.PLZ, art.Artikelnummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
            }

            // This block repeats the loading, cut and join rewrite from above, and only its ORDER
            // BY leads with wgrp.Nummer. For example, "Kunde" sorts by customer, then product
            // group, then article number, then invoice.
            if (restrictions.WarengruppeVerdichten)
            {
                string res = "Reports.SqlScripts.ArtikelStatistik.Reader.sql";
                this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(res), System.Text.Encoding.Default).ReadToEnd();
                if (restrictions.InklAktuelleAuftraege == false)
                {
                    // Das aktuelle Jahr aus dem Reader entfernen:
                    this.CommandText = this.CommandText.Substring(0, this.CommandText.IndexOf("UNION ALL"));
                }
                if (restrictions.WarenEmpfaenger)
                {
                    this.CommandText = this.CommandText.Replace("JOIN $ADRESSEN$ kd ON (case when ak.Rechnungsempfänger = '00000000-0000-0000-0000-000000000000' then ak.KundenID else ra.AnschriftID end) = kd.ID", "JOIN $ADRESSEN$ kd ON ak.KundenID = kd.ID");
                }

                if (restrictions.Sortierkriterium == "Artikelnummer")
                    this.CommandText += " ORDER BY wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kunde")
                    this.CommandText += " ORDER BY kd.Nummer, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Vertreter")
                    this.CommandText += " ORDER BY vert1.Nummer, kd.Nummer, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Branche")
                    this.CommandText += " ORDER BY branche.Nummer, kd.Nummer, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kundengruppe")
                    this.CommandText += " ORDER BY kgrp.Nummer, kd.Nummer, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Verkaufsgebiet")
                    this.CommandText += " ORDER BY verkgeb.Nummer, kd.Nummer, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Postleitzahl")
                    this.CommandText += " ORDER BY ak.PLZ, wgrp.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
            }

            // An empty Artikelnummerliste removes the placeholder, which leaves no article filter.
            // Otherwise an AND ... IN (...) condition is inserted using the text of
            // ArtikelnummerlisteDB. The length check reads Artikelnummerliste, while the inserted
            // text comes from ArtikelnummerlisteDB.
            if (restrictions.Artikelnummerliste.Length == 0)
            {
                this.CommandText = this.CommandText.Replace("$ARTIKELNUMMERNLISTE$", "");
            }
            else
            {
                this.CommandText = this.CommandText.Replace("$ARTIKELNUMMERNLISTE$", "AND art.Artikelnummer in (" + restrictions.ArtikelnummerlisteDB + ")");
            }

            // Table names are substituted only after every text edit, so the edits above work on
            // the unsubstituted script.
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            // Clearing first leaves exactly the parameters added below on the command.
            this.Parameters.Clear();
            this.Parameters.Add(new SqlParameter("@KDVON", restrictions.KundeVon));
            this.Parameters.Add(new SqlParameter("@KDBIS", restrictions.KundeBis));
            this.Parameters.Add(new SqlParameter("@VERTVON", restrictions.VertreterVon));
            this.Parameters.Add(new SqlParameter("@VERTBIS", restrictions.VertreterBis));
            this.Parameters.Add(new SqlParameter("@KGRPVON", restrictions.KundengruppeVon));
            this.Parameters.Add(new SqlParameter("@KGRPBIS", restrictions.KundengruppeBis));
            this.Parameters.Add(new SqlParameter("@BRANCHEVON", restrictions.BrancheVon));
            this.Parameters.Add(new SqlParameter("@BRANCHEBIS", restrictions.BrancheBis));
            this.Parameters.Add(new SqlParameter("@VERKGEBVON", restrictions.VerkaufsgebietVon));
            this.Parameters.Add(new SqlParameter("@VERKGEBBIS", restrictions.VerkaufsgebietBis));
            this.Parameters.Add(new SqlParameter("@PLZVON", restrictions.PLZVon));
            this.Parameters.Add(new SqlParameter("@PLZBIS", restrictions.PLZBis));
            // @DATUMVON receives the widened VJahrVon, not restrictions.DatumVon.
            this.Parameters.Add(new SqlParameter("@DATUMVON", VJahrVon));
            this.Parameters.Add(new SqlParameter("@DATUMBIS", VJahrBis));

            // abhängig von "Warengruppe verwenden als..." Warengruppe oder Sortiment an Stellen der Parameter :
            this.Parameters.Add(new SqlParameter("@WARENGRUPPEVON", restrictions.WarengruppeVon));
            this.Parameters.Add(new SqlParameter("@WARENGRUPPEBIS", restrictions.WarengruppeBis));
            // The article range bounds are bound whichever compaction flag chose the ordering.
            this.Parameters.Add(new SqlParameter("@ARTIKELVON", restrictions.ArtikelVon));
            this.Parameters.Add(new SqlParameter("@ARTIKELBIS", restrictions.ArtikelBis));
        }
    }
}
