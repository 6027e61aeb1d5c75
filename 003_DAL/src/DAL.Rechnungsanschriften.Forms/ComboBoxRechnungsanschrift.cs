/*
 * Combo box for picking a billing address. It gives typed access to the list and the selection
 * that the ComboBoxDALItemView base class stores as general DAL view items.
 */
using System.Windows.Forms;
using DAL.Common.Forms;


namespace DAL.Rechnungsanschriften.Forms
{
	/////////////////////////////////////////////////////////////	
	// Class: ComboBoxRechnungsanschrift
	/////////////////////////////////////////////////////////////
	//
	public class ComboBoxRechnungsanschrift : ComboBoxDALItemView
	{
		//////////////////////////////////////////////////////////////
		// Properties: RechnungsanschriftenViewList
		//////////////////////////////////////////////////////////////
		//
		public virtual RechnungsanschriftenViewList RechnungsanschriftenViewList
		{
			// The explicit cast lets null through. It throws if a list of another type was
			// assigned through the base DALItemViewList property.
			get { return (RechnungsanschriftenViewList)DALItemViewList; }
			set { DALItemViewList = value; }
		}

		//////////////////////////////////////////////////////////////
		// Properties: SelectedRechnungsanschrift
		//////////////////////////////////////////////////////////////
		//
		public RechnungsanschriftenItemView SelectedRechnungsanschrift
		{
			// Uses as, so a selected item of another type reads as null instead of throwing.
			get { return SelectedDALItemView as RechnungsanschriftenItemView; }
			set { SelectedDALItemView = value; }
		}
	}
}
