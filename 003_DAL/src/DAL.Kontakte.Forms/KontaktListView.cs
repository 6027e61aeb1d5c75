/*
 * Sets up a DALItemListView for KontakteItemView rows. A static constructor builds one shared
 * array of nine column definitions, and every instance passes that array to the base. Typed
 * properties cast the base's list and selection. A double-click is raised again with
 * KontaktChangedEventArgs wrapping the current selection.
 */
using System;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Kontakte.Forms
{
	public class KontaktListView : DALItemListView
	{
		static DALItemListViewColumn[] KontaktListViewColumns;

		static KontaktListView()
		{
			// The array length must match the nine assignments below, since any slot left unfilled
			// would stay null.
			KontaktListViewColumns = new DALItemListViewColumn[9];

			// Each column gives a header, a width, a sort key, the item type and the
			// KontakteItemView member it reads. The EMail column reads the member named eMail, and
			// only the Nummer column sets an alignment.
			KontaktListViewColumns[0] = new DALItemListViewColumn("Adressart", 25, KontakteViewListSortColumns.ByAdressart, typeof(KontakteItemView), "Adressart");
			KontaktListViewColumns[1] = new DALItemListViewColumn("Nummer", 75, KontakteViewListSortColumns.ByNummer, HorizontalAlignment.Right, typeof(KontakteItemView), "Nummer");
			KontaktListViewColumns[2] = new DALItemListViewColumn("MatchCode", 100, KontakteViewListSortColumns.ByMatchCode, typeof(KontakteItemView), "MatchCode");
			KontaktListViewColumns[3] = new DALItemListViewColumn("Adressgruppe", 100, KontakteViewListSortColumns.ByAdressgruppe, typeof(KontakteItemView), "Adressgruppe");
			KontaktListViewColumns[4] = new DALItemListViewColumn("Zuname", 100, KontakteViewListSortColumns.ByZuname, typeof(KontakteItemView), "Zuname");
			KontaktListViewColumns[5] = new DALItemListViewColumn("Vorname", 100, KontakteViewListSortColumns.ByVorname, typeof(KontakteItemView), "Vorname");
			KontaktListViewColumns[6] = new DALItemListViewColumn("Adresse", 150, KontakteViewListSortColumns.ByAdresse, typeof(KontakteItemView), "Adresse");
			KontaktListViewColumns[7] = new DALItemListViewColumn("Telefon", 150, KontakteViewListSortColumns.ByTelefon, typeof(KontakteItemView), "Telefon");
			KontaktListViewColumns[8] = new DALItemListViewColumn("EMail", 150, KontakteViewListSortColumns.ByEMail, typeof(KontakteItemView), "eMail");
		}

		public KontaktListView()
			: base(KontaktListViewColumns)
		{
		}

		public KontakteViewList KontakteViewList
		{
			// This is a direct cast, so it throws if the base holds a list of another type.
			get { return (KontakteViewList)DALItemViewList; }
			set { DALItemViewList = value; }
		}

		public KontakteItemView SelectedKontaktView
		{
			get
			{
				// The as operator yields null when nothing is selected or the selection is not a
				// KontakteItemView.
				return SelectedDALItemView as KontakteItemView;
			}
		}

		public override void FireDALItemDblClick(EventArgs e)
		{
			// The incoming args are ignored, and handlers get the selection, which may be null.
			base.FireDALItemDblClick(new KontaktChangedEventArgs(SelectedKontaktView));
		}
	}
}
