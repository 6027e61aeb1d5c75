/*
 * Supplies the parts for picking an article batch number from a list: an event-args type carrying
 * either a chosen batch view or a bare number text, a list view with five fixed columns, and a
 * modal select dialog that hosts that list view. The dialog passes its list view type to its base
 * and reaches the data and the selection by casting the base's list view back to that type. A
 * double-click in the list is raised again with batch event args built from the current selection.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;

namespace DAL.Artikel.Forms
{
    #region ArtikelbatchnummerAuswahlDialog Events

    public class ArtikelBatchnummerChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Always filled, either copied from the view or taken from the raw text when there is no
        /// view.
        /// </summary>
        public string ArtikelnummerView;
        public readonly ArtikelBatchnummerItemView ArtikelBatchnummerView;

        /// <summary>
        /// Reads the view's ArtikelnummerView, so the view passed here must not be null.
        /// </summary>
        public ArtikelBatchnummerChangedEventArgs(ArtikelBatchnummerItemView ArtikelBatchnummerView)
        {
            this.ArtikelBatchnummerView = ArtikelBatchnummerView;
            this.ArtikelnummerView = ArtikelBatchnummerView.ArtikelnummerView;
        }

        /// <summary>
        /// Used when only a typed number is known; the view stays null, so handlers must check it
        /// before use.
        /// </summary>
        public ArtikelBatchnummerChangedEventArgs(string ArtikelnummerView)
        {
            this.ArtikelBatchnummerView = null;
            this.ArtikelnummerView = ArtikelnummerView;
        }
    }

    #endregion ArtikelbatchnummerAuswahlDialog Events


    #region ListView

    public class ArtikelBatchnummerItemListView : DALItemListView
    {
        protected ArtikelBatchnummerItemListView(DALItemListViewColumn[] Columns) : base(Columns) { }

        /// <summary>
        /// Every row is reported as enabled; texts and image come from the base's three-argument
        /// overload.
        /// </summary>
        public override void GetItemText(uint iItem, out string[] Texts, out int Image, out bool Enabled)
        {
            Enabled = true;
            GetItemText(iItem, out Texts, out Image);
            ArtikelBatchnummerItemView p = (ArtikelBatchnummerItemView)DALItemView(iItem);
        }
    }

    public class DisEnabledArtikelBatchnummerListView : ArtikelBatchnummerItemListView
    {
        /// <summary>
        /// Static, so all instances share one column array. Each entry gives the header, width,
        /// sort column, an optional alignment, the item type and the name of the property whose
        /// value fills the cell.
        /// </summary>
        private static DALItemListViewColumn[] ArtikelBatchnummerListViewColumns =
            new DALItemListViewColumn[] {
                    new DALItemListViewColumn("Nummer", 75, 
                    ArtikelBatchnummerViewListSortColumns.Batchnummer, HorizontalAlignment.Right, 
                    typeof(ArtikelBatchnummerItemView), "ArtikelnummerView"),
                    new DALItemListViewColumn("MatchCode", 100, ArtikelBatchnummerViewListSortColumns.MatchCode, 
                    typeof(ArtikelBatchnummerItemView), "MatchCode"),
                    new DALItemListViewColumn("Bezeichnung", 300, ArtikelBatchnummerViewListSortColumns.Bezeichnung, 
                    typeof(ArtikelBatchnummerItemView), "Bezeichnung"),
                    new DALItemListViewColumn("Batchnummer", 75, ArtikelBatchnummerViewListSortColumns.Artikelnummer, HorizontalAlignment.Right,
                    typeof(ArtikelBatchnummerItemView), "Batchnummer"),
                    new DALItemListViewColumn("Erstellt am", 75, ArtikelBatchnummerViewListSortColumns.ErstelltAm,
                    typeof(ArtikelBatchnummerItemView), "ErstelltAm")
            };

        public DisEnabledArtikelBatchnummerListView()
            : base(ArtikelBatchnummerListViewColumns) { }
        /// <summary>
        /// Stores into the base's list; the getter's explicit cast throws if a list of another type
        /// was assigned to the base.
        /// </summary>
        public ArtikelBatchnummerViewList ArtikelBatchnummerViewList
        {
            get
            {
                return (ArtikelBatchnummerViewList)DALItemViewList;
            }
            set
            {
                DALItemViewList = value;
            }
        }

        public ArtikelBatchnummerItemView SelectedArtikelBatchnummerView
        {
            get
            {
                // The as-cast yields null when nothing is selected or the selection is of another
                // type.
                return SelectedDALItemView as ArtikelBatchnummerItemView;
            }
        }
        
        /// <summary>
        /// Replaces the incoming args with batch args built from the current selection, so
        /// listeners can cast e to ArtikelBatchnummerChangedEventArgs; that constructor reads the
        /// selection, so something must be selected here.
        /// </summary>
        public override void FireDALItemDblClick(EventArgs e)
        {
            base.FireDALItemDblClick(new ArtikelBatchnummerChangedEventArgs (SelectedArtikelBatchnummerView));
        }
    }

    #endregion ListView

    #region Dialog

    public class DisEnabledArtikelBatchnummerSelectDialog : DALItemViewSelectDialog
    {
        /// <summary>
        /// The base is given the list view type rather than an instance; the properties below cast
        /// DALItemListView to that type.
        /// </summary>
        public DisEnabledArtikelBatchnummerSelectDialog()
            : base(typeof(DisEnabledArtikelBatchnummerListView))
        { }
        /// <summary>
        /// Forwards to the hosted list view so callers can fill the dialog before ShowDialog.
        /// </summary>
        public ArtikelBatchnummerViewList ArtikelBatchnummerViewList
        {
            get
            {
                return ((DisEnabledArtikelBatchnummerListView)DALItemListView).ArtikelBatchnummerViewList;
            }
            set
            {
                ((DisEnabledArtikelBatchnummerListView)DALItemListView).ArtikelBatchnummerViewList = value;
            }
        }
        /// <summary>
        /// Read after the dialog closes to get the chosen row; null when no row is selected.
        /// </summary>
        public ArtikelBatchnummerItemView SelectedArtikelBatchnummerView
        {
            get
            {
                return ((DisEnabledArtikelBatchnummerListView)DALItemListView).SelectedArtikelBatchnummerView;
            }
        }
    }

    #endregion Dialog
}
