/*
 * Shows text building blocks in a list view with four fixed columns (Kennung, Nummer, Bezeichnung,
 * Text), and offers a selection dialog built on that list view. Both classes add typed access to
 * the bound list and to the selected entry by casting members inherited from their base classes.
 */
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Textbausteine.Forms
{
	/// <summary>
	/// Summary description for TextbausteinListView.
	/// </summary>
	public class TextbausteinListView : DALItemListView
	{
		/// <summary>
		/// Shared by every instance and filled once by the static constructor, which runs before
		/// any instance constructor hands the array to the base class.
		/// </summary>
		private static DALItemListViewColumn[] TextbausteinListViewColumns = new DALItemListViewColumn[4];

		static TextbausteinListView()
			{
			// Each column gives a header, a width in pixels, the item type and the property it
			// reads; only Nummer sets right alignment.
			TextbausteinListViewColumns[0] = new DALItemListViewColumn("Kennung", 100, null, typeof(TextbausteineItemView), "Kennung");
			TextbausteinListViewColumns[1] = new DALItemListViewColumn("Nummer", 70, null, HorizontalAlignment.Right, typeof(TextbausteineItemView), "Nummer");
			TextbausteinListViewColumns[2] = new DALItemListViewColumn("Bezeichnung", 200, null, typeof(TextbausteineItemView), "Bezeichnung");
			TextbausteinListViewColumns[3] = new DALItemListViewColumn("Text", 600, null, typeof(TextbausteineItemView), "Text");
			}

		public TextbausteinListView() : base(TextbausteinListViewColumns)
			{
			}

		public TextbausteineViewList TextbausteineViewList
			{
			// A direct cast, so a bound list of another type throws InvalidCastException.
			get {return (TextbausteineViewList)DALItemViewList;}
			set
				{
				DALItemViewList = value;
				}
			}
		public TextbausteineItemView SelectedTextbausteinView
			{
			// The "as" cast gives null when nothing is selected or when the selection is not a
			// TextbausteineItemView.
			get {return SelectedDALItemView as TextbausteineItemView;}
			}
		}

	public class TextbausteinSelectDialog : DALItemViewSelectDialog
	{
		/// <summary>
		/// The base class gets the list-view type, and the properties below cast its
		/// DALItemListView back to TextbausteinListView.
		/// </summary>
		public TextbausteinSelectDialog() : base(typeof(TextbausteinListView))
			{
			}
		public TextbausteineViewList TextbausteineViewList
			{
			get {return ((TextbausteinListView)DALItemListView).TextbausteineViewList;}
			set { ((TextbausteinListView)DALItemListView).TextbausteineViewList = value;}
			}
		public TextbausteineItemView SelectedTextbausteinView
			{
			get {return ((TextbausteinListView)DALItemListView).SelectedTextbausteinView;}
			}
		}


	}
