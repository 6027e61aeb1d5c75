/*
 * Selection dialog for articles: passes typeof(ArtikelListView) to the base and exposes that list
 * view's article list and selection by casting DALItemListView. These casts hold only if the
 * base's list view is of that type.
 */
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary> Wenn der Artikeldialog gebraucht wird, kann dieser aufgerufen werden</summary>
	public class ArtikelSelectDialog : DALItemViewSelectDialog 
	{
		public ArtikelSelectDialog() : base(typeof(ArtikelListView)) {}

		public ArtikelViewList ArtikelViewList {
            get { return ((ArtikelListView)DALItemListView).ArtikelViewList; }
            set { ((ArtikelListView)DALItemListView).ArtikelViewList = value; }
        }
        public ArtikelItemView SelectedArtikelView {
            get { return ((ArtikelListView)DALItemListView).SelectedArtikelView; }
        }
	}
}
