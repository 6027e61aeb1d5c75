/*
 * Builds the full offer list without day subtotals. It uses the same AngebotslisteSQLCommand and
 * ranges as the day-sum variant but derives from AUAGListeGesamt, which supplies the layout and
 * paging. The title carries today's date, and the offer date is used for sorting.
 */
using System;

using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Reports;

namespace DAL.Auftrag.Reports
{
    /// <summary>
    /// Angebotsliste gesamt
    /// </summary>
    public class AngebotslisteGesamt : AUAGListeGesamt
    {
        public AngebotslisteGesamt(FirmenDaten fd, int VerwaltungsnummerVon, int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            DateTime DatumVon, DateTime DatumBis)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, Sortierdatum.Angebotsdatum)
        {
            Überschrift = "Angebotsliste gesamt vom " + DateTime.Today.ToShortDateString();
            AngebotslisteSQLCommand cmd = new AngebotslisteSQLCommand(fd.Database.ServerConnection, 
                                            fd.Tabellennamen,
                                            VerwaltungsnummerVon,
                                            VerwaltungsnummerBis,
                                            KontaktnummerVon,
                                            KontaktnummerBis,
                                            DatumVon, DatumBis);
            // ExecuteReader runs at construction, so the rows reflect the data as it stood when
            // the report object was created.
            ReadKopfzeilen(cmd.ExecuteReader());
        }
    }
}
