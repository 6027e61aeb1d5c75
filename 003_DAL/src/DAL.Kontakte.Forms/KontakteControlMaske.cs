/*
 * Lists the five KontakteControlMaske values, numbered 0 for Kontaktdaten to 4 for Kundeninfo by
 * default.
 */
using System.Windows.Forms;

using Teslab.OwnerDataListView;
using DAL.Common.Forms;
using DAL.Konstante;
using DAL.Stammdaten;
using DAL.Common;
using DAL.Kontakte.DBAL;
using DAL.Firmendaten;

namespace DAL.Kontakte.Forms {
    public enum KontakteControlMaske { Kontaktdaten, Zusatzdaten, Aktivitäten, Bemerkungen, Kundeninfo };
}
