/*
 * Configures the activity list grid with seven fixed columns bound to AktivitätenItemView
 * properties and a default sort by status. It also gives typed access to the base class's view
 * list and selection.
 */
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;
using DAL.Kontakte;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Firmendaten;

namespace DAL.Aktivitäten.Forms {
    public class AktivitätenListView : DALItemListView
    {
       	/// <summary>
       	/// Shared by every instance. Each entry gives the header, width, the sort column used for
       	/// that column, an optional alignment, the item type and the property shown. Termin and KW
       	/// both sort by SuchDatum.
       	/// </summary>
       	private static DALItemListViewColumn[] AktivitätenListViewColumns =
        	new DALItemListViewColumn[]{
        		new DALItemListViewColumn(
              		"Termin", 70,
              		AktivitätenViewListSortColumns.SuchDatum,
                  	typeof(AktivitätenItemView), "Termin"),
				new DALItemListViewColumn(
					"KW", 40,
	              	AktivitätenViewListSortColumns.SuchDatum, HorizontalAlignment.Right,
					typeof(AktivitätenItemView), "TerminKalenderWoche"),
				new DALItemListViewColumn(
					"Aktivität", 100, 
	              	AktivitätenViewListSortColumns.SuchAktivität, 
					typeof(AktivitätenItemView), "Beschreibung"),
				new DALItemListViewColumn(
					"Verantwortlicher", 125, 
              		AktivitätenViewListSortColumns.SuchVerantwortlicher, 
					typeof(AktivitätenItemView), "Verantwortlicher"),
				new DALItemListViewColumn(
					"Adresse", 125, 
              		AktivitätenViewListSortColumns.SuchAdresse, 
					typeof(AktivitätenItemView), "Kontakt"),
				new DALItemListViewColumn(
					"Bemerkung", 260, 
              		AktivitätenViewListSortColumns.SuchBemerkung, 
					typeof(AktivitätenItemView), "Bemerkung"),
				new DALItemListViewColumn(
					"Status", 100, 
              		AktivitätenViewListSortColumns.SuchStatus, 
					typeof(AktivitätenItemView), "Status")
			};

		/// <summary>
		/// Status order is the default, matching what AktivitätenControl sets again in
		/// OnCreateControl.
		/// </summary>
		public AktivitätenListView() : base(AktivitätenListViewColumns) {
			SortColumn = AktivitätenViewListSortColumns.SuchStatus;
		}

        /// <summary>
        /// Casts the base list; a base list of another type throws InvalidCastException, while null
        /// passes through as null.
        /// </summary>
        public AktivitätenViewList AktivitätenViewList {
		    get { return (AktivitätenViewList)base.DALItemViewList; }
		    set { base.DALItemViewList = value; }
		}

		/// <summary>
		/// AktivitätenControl tests this for null before every use.
		/// </summary>
		public AktivitätenItemView SelectedAktivitätView {
			get { return (AktivitätenItemView)SelectedDALItemView; }
		}
    }
}
