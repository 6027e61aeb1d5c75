/*
 * Shows sales conditions in a list built on a shared list-view base. A static column table
 * supplies five columns, each pairing a header, width and sort key with a member of the item view
 * type. The constructor passes that table to the base. Two properties add typed access to the
 * base's bound list and selected item.
 */
using System.Windows.Forms;
using DAL.Common.Forms;

namespace DAL.Verkaufskonditionen.Forms
{
    public class VerkaufskonditionenListView : DALItemListView
    {
        /// <summary>
        /// Static, so every instance shares one column array; only the two number-like columns pass
        /// a right alignment.
        /// </summary>
        private static DALItemListViewColumn [] VerkaufskonditionListViewColumns =
            new DALItemListViewColumn[]
        {
            new DALItemListViewColumn("Preisliste", 125, VerkaufskonditionenViewListSortColumns.Preisliste, typeof(VerkaufskonditionenItemView), "Preisliste"),
            new DALItemListViewColumn("Warengruppe", 125, VerkaufskonditionenViewListSortColumns.Warengruppe, typeof(VerkaufskonditionenItemView), "Warengruppe"),
            new DALItemListViewColumn("Artikelnummer", 100, VerkaufskonditionenViewListSortColumns.Nummer, HorizontalAlignment.Right, typeof(VerkaufskonditionenItemView), "Artikelnummer"),
            new DALItemListViewColumn("Artikelbezeichnung", 200, VerkaufskonditionenViewListSortColumns.Bezeichnung, typeof(VerkaufskonditionenItemView), "Artikelbezeichnung"),
            new DALItemListViewColumn("Artikelcode", 125, VerkaufskonditionenViewListSortColumns.Artikelcode, HorizontalAlignment.Right, typeof(VerkaufskonditionenItemView), "Artikelcode")
        };


        public VerkaufskonditionenListView()
            : base(VerkaufskonditionListViewColumns)
        {
        }

        public VerkaufskonditionenViewList VerkaufskonditionenViewList
        {
            get
            {
                // A direct cast throws if the base holds a list of another type.
                return (VerkaufskonditionenViewList) DALItemViewList;
            }
            set
            {
                DALItemViewList = value;
            }
        }

        public VerkaufskonditionenItemView SelectedVerkaufskonditionView
        {
            get
            {
                // The 'as' cast returns null when the selection is null or of another type.
                return SelectedDALItemView as VerkaufskonditionenItemView;
            }
        }
    }
}
