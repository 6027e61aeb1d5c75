/*
 * Lists LagermengenItemView entries in three columns, for stock number, production ID and
 * quantity, each with a LagermengenViewListSortColumns key. Unlike the Artikel lists, it names the
 * shown members with string literals and does not override the double-click handling.
 */
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL;
using DAL.Lagerbuchhaltung;

namespace DAL.Artikel.Forms {
	public class LagermengenListView : DALItemListView {
		static DALItemListViewColumn[] LagermengenListViewColumns = {
			new DALItemListViewColumn("Lagernummer", 100,
                                      LagermengenViewListSortColumns
                                          .Lagernummer,
			                          HorizontalAlignment.Right,
                                      typeof(LagermengenItemView),
                                      "Lagernummer"),
			new DALItemListViewColumn("Produktions ID", 100,
                                      LagermengenViewListSortColumns
                                          .ProduktionsID,
                                      HorizontalAlignment.Left,
                                      typeof(LagermengenItemView),
                                      "ProduktionsID"),
			new DALItemListViewColumn("Bestand", 100,
                                      LagermengenViewListSortColumns.Bestand,
			                          HorizontalAlignment.Right,
                                      typeof(LagermengenItemView),
                                      "Bestand")
		};
        
		public LagermengenListView() : base(LagermengenListViewColumns) {}

		public LagermengenViewList LagermengenViewList {
			// The explicit cast throws InvalidCastException for any other list type;
			// SelectedLagermengenView uses as and returns null when the selection is not a
			// LagermengenItemView.
			get { return (LagermengenViewList) DALItemViewList; }
			set { DALItemViewList = value; }
		}
        public LagermengenItemView SelectedLagermengenView {
            get { return SelectedDALItemView as LagermengenItemView; }
        }
    }
}
