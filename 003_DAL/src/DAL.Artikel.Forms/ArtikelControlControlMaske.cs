/*
 * Lists the nine ArtikelControlControlMaske values in declared order, which by C# default
 * numbering become 0 for Artikeldaten through 8 for Bemerkungen.
 */
using System.Windows.Forms;

using Teslab.OwnerDataListView;
using DAL.Common.Forms;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Artikel.DBAL;
using System.Data.Common;

namespace DAL.Artikel.Forms {
    public enum ArtikelControlControlMaske {
        Artikeldaten,
        Zusatzdaten,
        Preislisten,
        Staffelpreise,
        Einkaufspreise,
        DiverseKennzeichen,
        Fremdsprachen,
        IndividuelleZusatzdaten,
        Bemerkungen
    };
}
