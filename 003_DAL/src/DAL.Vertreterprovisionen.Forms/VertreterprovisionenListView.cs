/*
 * A list view for Vertreterprovisionen items: it builds one shared six-column definition, hands it
 * to the base list view for every instance, and adds typed access to the base's item list and
 * selected item.
 */
using DAL.Common.Forms;
using System.Windows.Forms;

namespace DAL.Vertreterprovisionen.Forms
{
    public class VertreterprovisionenListView : DALItemListView
    {
        /// <summary>
        /// All instances get this same array object, built once.
        /// </summary>
        private static DAL.Common.Forms.DALItemListViewColumn[] VertreterprovisionenListViewColumns;

        /// <summary>
        /// Runs before the first instance is created, so the array is filled before the constructor
        /// below passes it to the base.
        /// </summary>
        static VertreterprovisionenListView()
        {
            VertreterprovisionenListViewColumns = new DAL.Common.Forms.DALItemListViewColumn[6];
            VertreterprovisionenListViewColumns[0] = new DAL.Common.Forms.DALItemListViewColumn("Kunde", 100, VertreterprovisionenViewListSortColumns.Kunde, typeof(VertreterprovisionenItemView), "Kunde");
            VertreterprovisionenListViewColumns[1] = new DAL.Common.Forms.DALItemListViewColumn("Preisliste", 100, VertreterprovisionenViewListSortColumns.Preisliste, typeof(VertreterprovisionenItemView), "Preisliste");
            VertreterprovisionenListViewColumns[2] = new DAL.Common.Forms.DALItemListViewColumn("Warengruppe", 125, VertreterprovisionenViewListSortColumns.Warengruppe, typeof(VertreterprovisionenItemView), "Warengruppe");
            // Artikelnummer and Artikelcode pass HorizontalAlignment.Right; the other four columns
            // use the overload without an alignment.
            VertreterprovisionenListViewColumns[3] = new DAL.Common.Forms.DALItemListViewColumn("Artikelnummer", 125, VertreterprovisionenViewListSortColumns.Artikelnummer, HorizontalAlignment.Right, typeof(VertreterprovisionenItemView), "Artikelnummer");
            VertreterprovisionenListViewColumns[4] = new DAL.Common.Forms.DALItemListViewColumn("Artikelbezeichnung", 125, VertreterprovisionenViewListSortColumns.Artikelbezeichnung, typeof(VertreterprovisionenItemView), "Artikelbezeichnung");
            VertreterprovisionenListViewColumns[5] = new DAL.Common.Forms.DALItemListViewColumn("Artikelcode", 125, VertreterprovisionenViewListSortColumns.Artikelcode, HorizontalAlignment.Right, typeof(VertreterprovisionenItemView), "Artikelcode");
        }

        public VertreterprovisionenListView() : base(VertreterprovisionenListViewColumns)
        {
        }

        public VertreterprovisionenViewList VertreterprovisionenViewList
        {
            get
            {
                // A direct cast: null passes through, but a list of another type throws
                // InvalidCastException.
                return (VertreterprovisionenViewList)this.DALItemViewList;
            }
            set
            {
                this.DALItemViewList = value;
            }
        }

        /// <summary>
        /// Uses "as", so this is null when the base selection is null or not a
        /// VertreterprovisionenItemView.
        /// </summary>
        public VertreterprovisionenItemView SelectedVertreterprovisionView => base.SelectedDALItemView as VertreterprovisionenItemView;
    }
}
