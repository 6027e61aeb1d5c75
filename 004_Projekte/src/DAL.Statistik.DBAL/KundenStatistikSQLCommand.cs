/*
 * Builds the customer statistics query from KundenReportRestrictions. The embedded KundenStatistik
 * script is loaded, optionally cut at UNION ALL and optionally given a direct customer join, and
 * then one ORDER BY is always appended. The compaction mode chooses the columns after the customer
 * key, and Sortierkriterium chooses the leading grouping. Table names are substituted last, and
 * the customer, representative, group, branch, area and date ranges are bound.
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
    /// Stellt das SQL-Kommando für die Kundenstatistikliste bereit
    /// </summary>
    public class KundenStatistikSQLCommand: SqlCommand
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public KundenStatistikSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, KundenReportRestrictions restrictions)
        {
            DateTime VJahrVon, VJahrBis;
            // Any DatumVon in year N yields January 1 of year N-1, so the bound range starts at
            // the beginning of the previous year and runs to DatumBis.
            VJahrVon = new DateTime (restrictions.DatumVon.AddYears(-1).Year , 1, 1);
            VJahrBis = restrictions.DatumBis;

            this.Connection = DBConnection;
            // A resource name that does not match an embedded script yields a null stream, and the
            // StreamReader constructor throws.
            this.CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Reports.SqlScripts.KundenStatistik.Reader.sql"), System.Text.Encoding.Default).ReadToEnd();

            // Only the text before the first UNION ALL is kept. If the script lacked that text,
            // IndexOf would return -1 and Substring would throw.
            if (restrictions.InklAktuelleAuftraege == false)
            {
                // Das aktuelle Jahr aus dem Reader entfernen:
                this.CommandText = this.CommandText.Substring(0, this.CommandText.IndexOf("UNION ALL"));
            }

            // This is an exact-text replacement, including whitespace, the $ADRESSEN$ placeholder
            // and the umlaut, which also depends on the script decoding correctly. If nothing
            // matches, the CASE-based join stays in place.
            if (restrictions.WarenEmpfaenger)
            {
                this.CommandText = this.CommandText.Replace("JOIN $ADRESSEN$ kd ON (case when ak.Rechnungsempfänger = '00000000-0000-0000-0000-000000000000' then ak.KundenID else ra.AnschriftID end) = kd.ID", "JOIN $ADRESSEN$ kd ON ak.KundenID = kd.ID");
            }

            // ArtikelnummerVerdichten is checked before RechnungVerdichten, so with both set the
            // article ordering wins, and with neither set the product-group ordering is used.
            // Within each mode an unknown Sortierkriterium falls back to the "Kunde" ordering, so
            // an ORDER BY is always added.
            if (restrictions.ArtikelnummerVerdichten)
            {
                if (restrictions.Sortierkriterium == "Kunde")
                    this.CommandText += " ORDER BY kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Vertreter")
                    this.CommandText += " ORDER BY vert1.Nummer, kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Branche")
                    this.CommandText += " ORDER BY branche.Nummer, kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kundengruppe")
                    this.CommandText += " ORDER BY kgrp.Nummer, kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Verkaufsgebiet")
                    this.CommandText += " ORDER BY verkgeb.Nummer, kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else
                    this.CommandText += " ORDER BY kd.Nummer, art.Artikelnummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
            }
            else if (restrictions.RechnungVerdichten)
            {
                // Invoice compaction leaves out the article and product-group columns. For
                // example, "Vertreter" orders by vert1.Nummer, kd.Nummer, then invoice number and
                // date.
                if (restrictions.Sortierkriterium == "Kunde")
                    this.CommandText += " ORDER BY kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Vertreter")
                    this.CommandText += " ORDER BY vert1.Nummer, kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Branche")
                    this.CommandText += " ORDER BY branche.Nummer, kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kundengruppe")
                    this.CommandText += " ORDER BY kgrp.Nummer, kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Verkaufsgebiet")
                    this.CommandText += " ORDER BY verkgeb.Nummer, kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else
                    this.CommandText += " ORDER BY kd.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
            }
            else
            {
                // nach Warengruppe sortiert

                if (restrictions.Sortierkriterium == "Kunde")
                    this.CommandText += " ORDER BY kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Vertreter")
                    this.CommandText += " ORDER BY vert1.Nummer, kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Branche")
                    this.CommandText += " ORDER BY branche.Nummer, kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Kundengruppe")
                    this.CommandText += " ORDER BY kgrp.Nummer, kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else if (restrictions.Sortierkriterium == "Verkaufsgebiet")
                    this.CommandText += " ORDER BY verkgeb.Nummer, kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
                else
                    this.CommandText += " ORDER BY kd.Nummer, wgrp.Nummer, ak.Rechnungsnummer, ak.Rechnungsdatum";
            }

            // This runs after every text edit, on the complete statement including the ORDER BY.
            CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            // Clearing first leaves exactly these twelve parameters. Unlike the article
            // statistics, no postcode, product-group or article ranges are bound.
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
            // @DATUMVON carries the widened previous-year start, not restrictions.DatumVon.
            this.Parameters.Add(new SqlParameter("@DATUMVON", VJahrVon));
            this.Parameters.Add(new SqlParameter("@DATUMBIS", VJahrBis));
        }
    }
}
