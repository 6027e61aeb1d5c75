/*
 * Two full order lists that differ only in title and in the SQL command class they run. Both turn
 * bSortiertNachLieferdatum into the sort date and extend the selection text. They then execute the
 * command and load its rows through ReadKopfzeilen, so the database is queried in the constructor
 * and the data is complete before Print is called.
 */
using System;

using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Auftrag.Reports
{
    public class AuftragslisteGesamt : AUAGListeGesamt
    {
        public AuftragslisteGesamt(
                FirmenDaten fd,
                int VerwaltungsnummerVon,
                int VerwaltungsnummerBis,
                int KontaktnummerVon,
                int KontaktnummerBis,
                int PLZVon,
                int PLZBis,
                DateTime DatumVon,
                DateTime DatumBis,
                bool bSortiertNachLieferdatum,
                bool bSortiertNachPLZ)
			: base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, (bSortiertNachLieferdatum ? Sortierdatum.Lieferdatum : Sortierdatum.Auftragsdatum))
        {
            // Set here because the base constructor sets Überschrift only for Angebotsdatum, which
            // these lists never use.
            Überschrift = "Auftragsliste gesamt inkl. Archiv vom " + System.DateTime.Today.ToShortDateString();
            // The PLZ flag only adds the description line; the PLZ range is passed to the command
            // either way.
            if (bSortiertNachPLZ)
                Listenbeschreibung += "\nPLZ von " + PLZVon.ToString() + " bis " + PLZBis.ToString();
            if (bSortiertNachLieferdatum)
                Listenbeschreibung += "\nsortiert nach Lieferdatum";
            else
                Listenbeschreibung += "\nsortiert nach Auftragsdatum";

            // fd must be a FirmenStammdaten, or the cast throws InvalidCastException. The
            // connection and table names come from it.
            AuftragslisteSQLCommand auc = new AuftragslisteSQLCommand(
                ((FirmenStammdaten)fd).Database.ServerConnection,
                ((FirmenStammdaten)fd).Tabellennamen,
                VerwaltungsnummerVon,
                VerwaltungsnummerBis,
                KontaktnummerVon,
                KontaktnummerBis,
                PLZVon,
                PLZBis,
                DatumVon,
                DatumBis,
                bSortiertNachLieferdatum,
                false);

            // ReadKopfzeilen closes the reader in its finally block, even if reading fails.
            ReadKopfzeilen(auc.ExecuteReader());

        }
    }

    /// <summary>
    /// Identical in flow to AuftragslisteGesamt except for its title and its use of
    /// AuftragslisteOhneArchivSQLCommand.
    /// </summary>
    public class AuftragslisteOhneArchivGesamt : AUAGListeGesamt
    {
        public AuftragslisteOhneArchivGesamt(
                FirmenDaten fd,
                int VerwaltungsnummerVon,
                int VerwaltungsnummerBis,
                int KontaktnummerVon,
                int KontaktnummerBis,
                int PLZVon,
                int PLZBis,
                DateTime DatumVon,
                DateTime DatumBis,
                bool bSortiertNachLieferdatum,
                bool bSortiertNachPLZ)
			: base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, (bSortiertNachLieferdatum ? Sortierdatum.Lieferdatum : Sortierdatum.Auftragsdatum))
        {
            Überschrift = "Auftragsliste gesamt vom " + System.DateTime.Today.ToShortDateString();
            if (bSortiertNachPLZ)
                Listenbeschreibung += "\nPLZ von " + PLZVon.ToString() + " bis " + PLZBis.ToString();
            if (bSortiertNachLieferdatum)
                Listenbeschreibung += "\nsortiert nach Lieferdatum";
            else
                Listenbeschreibung += "\nsortiert nach Auftragsdatum";
            // Receives the same arguments as the other list's command, including the trailing
            // false.
            AuftragslisteOhneArchivSQLCommand auc = new AuftragslisteOhneArchivSQLCommand(
                ((FirmenStammdaten)fd).Database.ServerConnection,
                ((FirmenStammdaten)fd).Tabellennamen,
                VerwaltungsnummerVon,
                VerwaltungsnummerBis,
                KontaktnummerVon,
                KontaktnummerBis,
                PLZVon,
                PLZBis,
                DatumVon,
                DatumBis,
                bSortiertNachLieferdatum,
                false);

            ReadKopfzeilen(auc.ExecuteReader());
        }
    }
}
