/*
 * List view for a customer's billing addresses, built on DALItemListView. Four fixed columns are
 * passed to the base constructor: address number, surname, first name and address. Each column
 * gives a header, a width, a sort column and the item property to show, and the address number is
 * right aligned. The static column array is set up before the first instance is built, so it
 * exists when the constructor passes it on. RechnungsanschriftenControl fills the list through
 * RechnungsanschriftenViewList and loads the picked row through SelectedRechnungsanschriftView.
 */
using Teslab.OwnerDataListView;

using DAL.Common.Forms;

namespace DAL.Rechnungsanschriften.Forms
{
	//////////////////////////////////////////////////////////////
	// Class: RechnungsanschriftenListView
	/////////////////////////////////////////////////////////////
	//
	public class RechnungsanschriftenListView : DALItemListView
	{
		//////////////////////////////////////////////////////////////
		// Constructor RechnungsanschriftenListView
		//////////////////////////////////////////////////////////////
		//
		public RechnungsanschriftenListView() : base( RechnungsanschriftenListViewColumns )
		{
		}

		//////////////////////////////////////////////////////////////	
		// Constant Fields
		//////////////////////////////////////////////////////////////
		//
		private static DALItemListViewColumn[] RechnungsanschriftenListViewColumns = new DALItemListViewColumn[] {
			new DALItemListViewColumn(
				"Adressnummer", 100, RechnungsanschriftenViewListSortColumns.AnschriftByAnschrift, 
				System.Windows.Forms.HorizontalAlignment.Right, typeof( RechnungsanschriftenItemView ), "Anschriftnummer" ),
			new DALItemListViewColumn(
				"Zuname", 150, RechnungsanschriftenViewListSortColumns.NameByKundennummer, 
				typeof( RechnungsanschriftenItemView ), "Zuname" ),
			new DALItemListViewColumn(
				"Vorname", 150, RechnungsanschriftenViewListSortColumns.VornameByKundennummer, 
				typeof( RechnungsanschriftenItemView ), "Vorname" ),
			new DALItemListViewColumn(
				"Adresse", 250, RechnungsanschriftenViewListSortColumns.OrtByAnschrift, 
				typeof( RechnungsanschriftenItemView ), "Adresse" )
		};

		//////////////////////////////////////////////////////////////
		// Properties: RechnungsanschriftenViewList
		//////////////////////////////////////////////////////////////
		//
		public RechnungsanschriftenViewList RechnungsanschriftenViewList
		{
			// The explicit cast lets null through; a list of another type set through the base
			// property makes this getter throw.
			get { return (RechnungsanschriftenViewList)DALItemViewList; }
			set { DALItemViewList = value; }
		}
		
		//////////////////////////////////////////////////////////////
		// Properties: SelectedRechnungsanschriftView
		//////////////////////////////////////////////////////////////
		//
		public RechnungsanschriftenItemView SelectedRechnungsanschriftView
		{
			// Uses as, so a selection of another type reads as null. The control checks for null
			// before loading the selected record.
			get { return SelectedDALItemView as RechnungsanschriftenItemView; }
		}
	}
}
