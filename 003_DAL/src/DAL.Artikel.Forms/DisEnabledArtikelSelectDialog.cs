/*
 * Article selection dialog for DisEnabledArtikelListView: the type goes to the base constructor,
 * and ArtikelViewList and SelectedArtikelView forward to that list view by casting
 * DALItemListView, which works only while both types match.
 */
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary> Wenn der Artikeldialog gebraucht wird, kann dieser aufgerufen werden</summary>
	public class DisEnabledArtikelSelectDialog : DALItemViewSelectDialog 
	{
		public DisEnabledArtikelSelectDialog() : base(typeof(DisEnabledArtikelListView)) {}

		public ArtikelViewList ArtikelViewList {
            get { return ((DisEnabledArtikelListView)DALItemListView).ArtikelViewList; }
            set { ((DisEnabledArtikelListView)DALItemListView).ArtikelViewList = value; }
        }
        public ArtikelItemView SelectedArtikelView {
            get { return ((DisEnabledArtikelListView)DALItemListView).SelectedArtikelView; }
        }
    }
}
