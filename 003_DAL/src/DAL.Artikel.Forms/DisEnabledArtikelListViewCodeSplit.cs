/*
 * Article list with the columns of DisEnabledArtikelListView, except that the single ArtikelCode
 * column is replaced by three columns for the code's number, size and color parts, each with its
 * own sort key. The column table, the typed list and selection properties and the double-click
 * handling work as in the other Artikel list views.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;

namespace DAL.Artikel.Forms {
	public class DisEnabledArtikelListViewCodeSplit : ArtikelItemListView
	{	
		/// <summary>
		/// The first header reads Artikelnummer here, while Nummer labels the code-number column
		/// further down. The three code-part columns are right-aligned and read
		/// Columns.ArtikelCodeNummer, ArtikelCodeSize and ArtikelCodeColorit. Bestand again passes
		/// a typed null as its sort key.
		/// </summary>
		static DALItemListViewColumn[] ArtikelListViewColumns = {
			new DALItemListViewColumn("Artikelnummer", 75,
			                          ArtikelViewListSortColumns.Artikelnummer,
                                      HorizontalAlignment.Right,
                                      typeof(ArtikelItemView),
                                      Columns.ArtikelnummerView),
			new DALItemListViewColumn("MatchCode", 100,
			                          ArtikelViewListSortColumns.MatchCode,
                                      typeof(ArtikelItemView), Columns.MatchCode),
			new DALItemListViewColumn("Bezeichnung", 300,
			                          ArtikelViewListSortColumns.Bezeichnung,
                                      typeof(ArtikelItemView), Columns.Bezeichnung),
			new DALItemListViewColumn("VK-Preis", 75,
			                          ArtikelViewListSortColumns.Verkaufspreis, HorizontalAlignment.Right,
                                      typeof(ArtikelItemView), Columns.Verkaufspreis),
			new DALItemListViewColumn("Bestand", 75,
                                      (ArtikelViewListSortColumns?)null,
			                          HorizontalAlignment.Right,
                                      typeof(ArtikelItemView), Columns.Bestand),
			new DALItemListViewColumn("Warengruppe", 150,
                                      ArtikelViewListSortColumns.Warengruppe,
                                      typeof(ArtikelItemView), Columns.Warengruppe),
			new DALItemListViewColumn("Nummer", 100,
			                          ArtikelViewListSortColumns.Nummer, HorizontalAlignment.Right,
                                      typeof(ArtikelItemView), Columns.ArtikelCodeNummer),
			new DALItemListViewColumn("Size", 50,
			                          ArtikelViewListSortColumns.Size, HorizontalAlignment.Right,
                                      typeof(ArtikelItemView), Columns.ArtikelCodeSize),
			new DALItemListViewColumn("Color", 50,
			                          ArtikelViewListSortColumns.Colorit, HorizontalAlignment.Right,
                                      typeof(ArtikelItemView), Columns.ArtikelCodeColorit)
		};
        
		public DisEnabledArtikelListViewCodeSplit() : base(ArtikelListViewColumns) {}

        /// <summary>Anzeigeliste von  <see cref="ArtikelItemView"/>-Objekten</summary>
		public ArtikelViewList ArtikelViewList {
			// The explicit cast throws if the base holds another list type; SelectedArtikelView
			// below uses as and returns null for anything that is not an ArtikelItemView.
			get { return (ArtikelViewList) DALItemViewList; }
			set { DALItemViewList = value; }
		}
        public ArtikelItemView SelectedArtikelView {
            get { return SelectedDALItemView as ArtikelItemView; }
        }
		/// <summary>
		/// Replaces e with ArtikelChangedEventArgs built from the selected item, so handlers
		/// receive its ArtikelnummerView.
		/// </summary>
		public override void FireDALItemDblClick(EventArgs e) {
			base.FireDALItemDblClick(new ArtikelChangedEventArgs(SelectedArtikelView));
		}
    }
}
