/*
 * Shows ArtikelItemView objects in a four-column list built on DALItemListView. A static column
 * table goes to the base constructor, the typed properties cast the base's list and selection, and
 * a double click is raised again with ArtikelChangedEventArgs for the selected item. The Columns
 * constants are shared by the other Artikel list views in this namespace.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;

namespace DAL.Artikel.Forms {
    /// <summary>Spalten der <see cref="ArtikelListView"/></summary>
    internal static class Columns {
        /// <summary>
        /// Each constant is passed as the last column argument and names the ArtikelItemView member
        /// that column reads. ArtikelCode and its three parts are used only by the DisEnabled
        /// lists, and Verkaufspreis and Bestand only by those lists too.
        /// </summary>
        internal const string ArtikelnummerView = "ArtikelnummerView";
        internal const string MatchCode = "MatchCode";
        internal const string Bezeichnung = "Bezeichnung";
        internal const string Verkaufspreis = "Verkaufspreis";
        internal const string Bestand = "Bestand";
        internal const string Warengruppe = "Warengruppe";
        internal const string ArtikelCode = "ArtikelCode";
        internal const string ArtikelCodeNummer = "ArtikelCodeNummer";
        internal const string ArtikelCodeSize = "ArtikelCodeSize";
        internal const string ArtikelCodeColorit = "ArtikelCodeColorit";
    }
    /// <summary>spezielle Anzeigeliste von <see cref="ArtikelItemView"/>-Objekten</summary>
	public class ArtikelListView : DALItemListView {
        /// <summary>
        /// Static, so one array serves every instance. Only the Nummer column sets an alignment
        /// (right); the other three use the overload without one.
        /// </summary>
        static DALItemListViewColumn[] ArtikelListViewColumns = {
			new DALItemListViewColumn("Nummer", 75,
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
			new DALItemListViewColumn("Warengruppe", 150,
                                      ArtikelViewListSortColumns.Warengruppe,
                                      typeof(ArtikelItemView), Columns.Warengruppe)
		};

		public ArtikelListView() : base(ArtikelListViewColumns) {}

        /// <summary>Anzeigeliste von  <see cref="ArtikelItemView"/>-Objekten</summary>
		public ArtikelViewList ArtikelViewList {
			// The explicit cast throws InvalidCastException if the base holds another list type,
			// whereas SelectedArtikelView uses as and yields null instead.
			get { return (ArtikelViewList) DALItemViewList; }
			set { DALItemViewList = value; }
		}
        public ArtikelItemView SelectedArtikelView {
            get { return SelectedDALItemView as ArtikelItemView; }
        }
		/// <summary>
		/// Ignores e and passes new args carrying the selected ArtikelItemView and its
		/// ArtikelnummerView to the base.
		/// </summary>
		public override void FireDALItemDblClick(EventArgs e) {
			base.FireDALItemDblClick(new ArtikelChangedEventArgs(SelectedArtikelView));
		}
    }
}
