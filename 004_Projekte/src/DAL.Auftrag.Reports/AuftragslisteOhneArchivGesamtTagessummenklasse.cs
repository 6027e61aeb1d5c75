/*
 * Builds the order list with day subtotals, without the archive note in its title, using the
 * layout and paging of AUAGListeTagessummen. The sort flag chooses Lieferdatum or Auftragsdatum
 * for the base and the description. Rows come from AuftragslisteOhneArchivSQLCommand, executed in
 * the constructor and read by ReadKopfzeilen.
 */
using System;

using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Reports;

namespace DAL.Auftrag.Reports
{
    /// <summary>
    /// Auftragsliste gesamt ohne Archiv mit Tagessummen
    /// </summary>
    public class AuftragslisteOhneArchivGesamtTagessummen : AUAGListeTagessummen
    {
        public AuftragslisteOhneArchivGesamtTagessummen(FirmenDaten fd, int VerwaltungsnummerVon,
                                            int VerwaltungsnummerBis,
                                            int KontaktnummerVon, int KontaktnummerBis,
                                            int PLZVon, int PLZBis,
                                            DateTime DatumVon, DateTime DatumBis,
                                            bool bSortiertNachLieferdatum, bool bSortiertNachPLZ)
            : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, (Sortierdatum)(bSortiertNachLieferdatum ? (int)Sortierdatum.Lieferdatum : (int)Sortierdatum.Auftragsdatum))
        {
            Überschrift = "Auftragsliste gesamt mit Tagessummen vom " + DateTime.Today.ToShortDateString();
            // The PLZ flag only extends the description; the query gets the PLZ range in either
            // case, with false as its last argument.
            if (bSortiertNachPLZ)
                Listenbeschreibung += "\nPLZ von " + PLZVon.ToString() + " bis " + PLZBis.ToString();
            if (bSortiertNachLieferdatum)
                Listenbeschreibung += "\nsortiert nach Lieferdatum";
            else
                Listenbeschreibung += "\nsortiert nach Auftragsdatum";
            AuftragslisteOhneArchivSQLCommand cmd;
            cmd = new AuftragslisteOhneArchivSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen,
                                            VerwaltungsnummerVon,
                                            VerwaltungsnummerBis,
                                            KontaktnummerVon,
                                            KontaktnummerBis,
                                            PLZVon, PLZBis, DatumVon, DatumBis, bSortiertNachLieferdatum, false);
            // Reading happens once at construction; Print then pages through the loaded rows.
            ReadKopfzeilen(cmd.ExecuteReader());
        }
    }
}
