/*
 * Builds two SQL commands for a sales price list report. The first reads a query from an embedded
 * script, appends an ORDER BY picked by the sort criterion, substitutes table placeholders and
 * binds ten parameters from the restrictions. The second selects the single price entry for one
 * article and price list that is newest while valid today. Both pass their text through
 * Tabellennamen.ReplaceTablenames before binding parameters.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DAL.Statistik.Reports;
using DBAL.SQL.Client;

namespace DAL.Statistik.DBAL
{
    public class VerkaufspreislisteSQLCommand : SqlCommand
    {
        public VerkaufspreislisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, VerkaufspreislisteReportRestrictions restrictions)
        {
            Connection = DBConnection;
            // If no embedded resource has this exact name, GetManifestResourceStream returns null
            // and the StreamReader constructor throws ArgumentNullException.
            var scriptResourceName = "Reports.SqlScripts.Verkaufspreisliste.Reader.sql";
            // The script is decoded with the platform's default encoding.
            CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(scriptResourceName),
                Encoding.Default).ReadToEnd();

            // Matching is exact and case-sensitive. Any other value, including null, appends no
            // ORDER BY, so the row order is left to the database. The fragments assume the
            // script's query ends where an ORDER BY may follow and uses the aliases a and wgrp.
            if (restrictions.Sortierkriterium == "Artikelnummer")
                CommandText += " ORDER BY a.Artikelnummer, wgrp.Nummer";
            else if (restrictions.Sortierkriterium == "Warengruppe/Artikelnummer")
                CommandText += " ORDER BY wgrp.Nummer, a.Artikelnummer";
            else if (restrictions.Sortierkriterium == "Warengruppe/Artikelcode")
                CommandText += " ORDER BY wgrp.Nummer, a.Artikelcode";
            else if (restrictions.Sortierkriterium == "Matchcode")
                CommandText += " ORDER BY a.Matchcode, a.Artikelnummer";
            else if (restrictions.Sortierkriterium == "Warengruppe/Bezeichnung")
                CommandText += " ORDER BY wgrp.Nummer, a.Bezeichnung, a.Artikelnummer";
            else if (restrictions.Sortierkriterium == "Artikelcode")
                CommandText += " ORDER BY a.Artikelcode, wgrp.Nummer";

            CommandText = Tabellennamen.ReplaceTablenames(CommandText);

            Parameters.Clear();
            Parameters.Add(new SqlParameter("@WARENGRUPPEVON", restrictions.WarengruppeVon));
            Parameters.Add(new SqlParameter("@WARENGRUPPEBIS", restrictions.WarengruppeBis));
            Parameters.Add(new SqlParameter("@ARTIKELVON", restrictions.ArtikelVon));
            Parameters.Add(new SqlParameter("@ARTIKELBIS", restrictions.ArtikelBis));
            Parameters.Add(new SqlParameter("@MATCHCODEVON", restrictions.MatchcodeVon));
            Parameters.Add(new SqlParameter("@MATCHCODEBIS", restrictions.MatchcodeBis));
            Parameters.Add(new SqlParameter("@ARTIKELBEZEICHNUNGVON", restrictions.ArtikelbezeichnungVon));
            Parameters.Add(new SqlParameter("@ARTIKELBEZEICHNUNGBIS", restrictions.ArtikelbezeichnungBis));
            Parameters.Add(new SqlParameter("@ARTIKELCODEVON", restrictions.ArtikelcodeVon));
            Parameters.Add(new SqlParameter("@ARTIKELCODEBIS", restrictions.ArtikelcodeBis));
        }
    }

    public class VerkaufspreislistePreislisteLesenSQLCommand : SqlCommand
    {
        public VerkaufspreislistePreislisteLesenSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, string ArtikelID, string Preisliste)
        {
            Connection = DBConnection;
            // The date is formatted invariantly as yyyyMMdd plus 23:59:59, so entries starting any
            // time today count. With entries starting yesterday and next week, DESC with TOP 1
            // returns yesterday's. The inner join drops entries whose unit has no MENGENEINH
            // constant.
            CommandText = "SELECT TOP 1 preisliste.Verkaufspreis as Verkaufspreis, preisliste.Verrechnungsmenge as Menge," +
                          " vrme.Wert as VRMengeeinheit" +
                          " FROM $PREISLISTEN$ preisliste" +
                          " JOIN $KONSTANTEN$ vrme ON vrme.Kennung = 'MENGENEINH' AND preisliste.VerrechnungsmengeEinheit = vrme.ID" +
                          " WHERE ArtikelID = @ARTIKELID" +
                          " AND preisliste.Preisliste = @PREISLISTE" +
                          " AND GültikkeitAb <= '" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + " 23:59:59'" +
                          " ORDER BY GültikkeitAb DESC";
            CommandText = Tabellennamen.ReplaceTablenames(CommandText);

            Parameters.Clear();
            // A null argument is sent as DBNull, and an equality test against NULL matches no
            // rows, so the reader returns nothing.
            Parameters.Add(new SqlParameter("@ARTIKELID", (object)ArtikelID ?? DBNull.Value));
            Parameters.Add(new SqlParameter("@PREISLISTE", (object)Preisliste ?? DBNull.Value));
        }
    }
}
