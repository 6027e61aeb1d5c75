/*
 * Lists purchase-condition entries in a DALItemListView with five fixed columns: Preisliste,
 * Warengruppe, Artikelnummer, Artikelbezeichnung and Artikelcode. A static constructor builds the
 * column definitions once. Every instance passes that same array to the base class. Two properties
 * expose the base list and the base selection under their specific types.
 */
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;


namespace DAL.Einkaufskonditionen.Forms
{
    public class EinkaufskonditionenListView : DALItemListView
    {
        /// <summary>
        /// Shared by all instances and filled once by the static constructor, before the first
        /// instance is created.
        /// </summary>
        static DALItemListViewColumn[] EinkaufskonditionListViewColumns;

        static EinkaufskonditionenListView()
        {
            EinkaufskonditionListViewColumns = new DALItemListViewColumn[5];
            // Each entry gives the header text, the width, the sort key, an optional alignment
            // (Artikelnummer and Artikelcode are right-aligned), the item view type and a member
            // name.
            EinkaufskonditionListViewColumns[0] = new DALItemListViewColumn("Preisliste", 125, EinkaufskonditionenViewListSortColumns.Preislist, typeof(EinkaufskonditionenItemView), "Preisliste");
            EinkaufskonditionListViewColumns[1] = new DALItemListViewColumn("Warengruppe", 125, EinkaufskonditionenViewListSortColumns.Warengruppe, typeof(EinkaufskonditionenItemView), "Warengruppe");
            EinkaufskonditionListViewColumns[2] = new DALItemListViewColumn("Artikelnummer", 100, EinkaufskonditionenViewListSortColumns.Artikelnummer, HorizontalAlignment.Right, typeof(EinkaufskonditionenItemView), "Artikelnummer");
            EinkaufskonditionListViewColumns[3] = new DALItemListViewColumn("Artikelbezeichnung", 200, EinkaufskonditionenViewListSortColumns.Artikelbezeichnung, typeof(EinkaufskonditionenItemView), "Artikelbezeichnung");
            EinkaufskonditionListViewColumns[4] = new DALItemListViewColumn("Artikelcode", 125, EinkaufskonditionenViewListSortColumns.Artikelcode, HorizontalAlignment.Right, typeof(EinkaufskonditionenItemView), "Artikelcode");
        }

        public EinkaufskonditionenListView()
            : base( EinkaufskonditionListViewColumns)
        {
            
        }

        public  EinkaufskonditionenViewList EinkaufskonditionenViewList
        {
            get
            {
                // Direct cast, so a null list comes back as null, but a list of any other type
                // throws InvalidCastException.
                return (EinkaufskonditionenViewList)base.DALItemViewList;
            }
            set
            {
                base.DALItemViewList = value;
            }
        }


        public  EinkaufskonditionenItemView SelectedEinkaufskonditionView
        {
            get
            {
                // Because of `as`, this yields null both when the base selection is null and when
                // it is not an EinkaufskonditionenItemView.
                return this.SelectedDALItemView as EinkaufskonditionenItemView;
            }
        }
    }
}
