/*
 * Gives a DALItemViewSelectDialog whose base builds a KontaktListView, then exposes that view's
 * contact list and current selection by casting DALItemListView back to KontaktListView.
 */
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Common;

namespace DAL.Kontakte.Forms
{
	public class KontaktSelectDialog : DALItemViewSelectDialog
	{
		public KontaktSelectDialog()
			: base(typeof(KontaktListView))
		{
		}

		public KontakteViewList KontakteViewList
		{
			get { return ((KontaktListView)this.DALItemListView).KontakteViewList; }
			set { ((KontaktListView)this.DALItemListView).KontakteViewList = value; }
		}

		public KontakteItemView SelectedKontaktView
		{
			get
			{
				return ((KontaktListView)this.DALItemListView).SelectedKontaktView;
			}
		}
	}
}
