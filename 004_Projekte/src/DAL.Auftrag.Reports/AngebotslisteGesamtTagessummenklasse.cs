/*
 * Builds the offer list with day subtotals. It passes Sortierdatum.Angebotsdatum to the base,
 * titles the report with today's date, and loads its rows by running an AngebotslisteSQLCommand
 * over the given number and date ranges and passing its reader to ReadKopfzeilen. Columns and
 * paging come entirely from AUAGListeTagessummen.
 */
using System;


using DAL.Common;
using DAL.Stammdaten;
using DAL.Auftrag.Reports.DBAL;
using DAL.Auftrag.Reports;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Auftrag.Reports
{
    public class AngebotslisteGesamtTagessummen : AUAGListeTagessummen
    {
        public AngebotslisteGesamtTagessummen(FirmenDaten fd, int VerwaltungsnummerVon, int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            DateTime DatumVon, DateTime DatumBis)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, Sortierdatum.Angebotsdatum)
        {
            Überschrift = "Angebotsliste gesamt mit Tagessummen vom " + DateTime.Today.ToShortDateString();
            AngebotslisteSQLCommand cmd = new AngebotslisteSQLCommand(fd.Database.ServerConnection,
                                            fd.Tabellennamen,
                                            VerwaltungsnummerVon,
                                            VerwaltungsnummerBis,
                                            KontaktnummerVon,
                                            KontaktnummerBis,
                                            DatumVon, DatumBis);
            // Rows are loaded here in the constructor, so the data is read once before any page is
            // printed.
            ReadKopfzeilen(cmd.ExecuteReader());
        }
    }
}
