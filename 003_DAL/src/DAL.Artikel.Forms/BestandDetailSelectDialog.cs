/*
 * Selection dialog for stock entries: gives the base typeof(LagermengenListView) and forwards the
 * LagermengenViewList and the selected LagermengenItemView by casting DALItemListView to that
 * type.
 */
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	public class BestandDetailSelectDialog : DALItemViewSelectDialog 
	{
		public BestandDetailSelectDialog() : base(typeof(LagermengenListView)) {}

		public DAL.Lagerbuchhaltung.LagermengenViewList LagermengenViewList {
            get { return ((LagermengenListView)DALItemListView).LagermengenViewList; }
            set { ((LagermengenListView)DALItemListView).LagermengenViewList = value; }
        }

        public DAL.Lagerbuchhaltung.LagermengenItemView SelectedLagermengenView {
            get { return ((LagermengenListView)DALItemListView).SelectedLagermengenView; }
        }
    }
}
