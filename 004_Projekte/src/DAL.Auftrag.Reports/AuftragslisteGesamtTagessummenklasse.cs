/*
 * Builds the order list with day subtotals (its title says the archive is included), using the
 * layout and paging of AUAGListeTagessummen. The sort flag selects Lieferdatum or Auftragsdatum
 * for the base and the description, and the rows come from AuftragslisteSQLCommand, read in the
 * constructor.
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
    public class AuftragslisteGesamtTagessummen : AUAGListeTagessummen
    {
        public AuftragslisteGesamtTagessummen(FirmenDaten fd, int VerwaltungsnummerVon, int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            int PLZVon, int PLZBis,
                                            DateTime DatumVon, DateTime DatumBis, bool bSortiertNachLieferdatum, bool bSortiertNachPLZ)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, (Sortierdatum)(bSortiertNachLieferdatum ? (int)Sortierdatum.Lieferdatum : (int)Sortierdatum.Auftragsdatum))
        {
            Überschrift = "Auftragsliste gesamt mit Tagessummen inkl. Archiv vom " + DateTime.Today.ToShortDateString();
            // bSortiertNachPLZ only adds the PLZ range to the description; the query gets PLZVon
            // and PLZBis regardless, and false as its last argument.
            if (bSortiertNachPLZ)
                Listenbeschreibung += "\nPLZ von " + PLZVon.ToString() + " bis " + PLZBis.ToString();
            if (bSortiertNachLieferdatum)
                Listenbeschreibung += "\nsortiert nach Lieferdatum";
            else
                Listenbeschreibung += "\nsortiert nach Auftragsdatum";
            AuftragslisteSQLCommand cmd;
            cmd = new AuftragslisteSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen,
                                            VerwaltungsnummerVon,
                                            VerwaltungsnummerBis,
                                            KontaktnummerVon,
                                            KontaktnummerBis,
                                            PLZVon, PLZBis, DatumVon, DatumBis, bSortiertNachLieferdatum, false);
            // Rows are read here once; printing then works only on the loaded list.
            ReadKopfzeilen(cmd.ExecuteReader());
        }
    }
}
