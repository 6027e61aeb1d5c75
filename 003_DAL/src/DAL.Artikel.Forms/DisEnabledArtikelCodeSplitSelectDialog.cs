/*
 * Article selection dialog built on DisEnabledArtikelListViewCodeSplit, whose columns split the
 * article code into number, size and color. List and selection are forwarded by casting
 * DALItemListView to that type, which matches the type handed to the base.
 */
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary> Wenn der Artikeldialog gebraucht wird, kann dieser aufgerufen werden</summary>
	public class DisEnabledArtikelCodeSplitSelectDialog : DALItemViewSelectDialog 
	{
		public DisEnabledArtikelCodeSplitSelectDialog()
			: base(typeof(DisEnabledArtikelListViewCodeSplit)) {}

		public ArtikelViewList ArtikelViewList {
            get { return ((DisEnabledArtikelListViewCodeSplit)DALItemListView).ArtikelViewList; }
            set { ((DisEnabledArtikelListViewCodeSplit)DALItemListView).ArtikelViewList = value; }
        }
        public ArtikelItemView SelectedArtikelView {
            get { return ((DisEnabledArtikelListViewCodeSplit)DALItemListView).SelectedArtikelView; }
        }
	}
}
