using System;
using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Liste von Artikeln, in der nicht aktive Artikel ausgegraut stehen
	/// </summary>
	public class ArtikelItemListView : DALItemListView
	{
		protected ArtikelItemListView(DALItemListViewColumn[] Columns) : base(Columns)
		{
		}

		public override void GetItemText(uint iItem, out string[] Texts, out int Image, out bool Enabled)
		{
			GetItemText(iItem,out Texts,out Image);
			ArtikelItemView view=DALItemView(iItem) as ArtikelItemView;
			Enabled=view==null || view.Aktiv;
		}
	}
}
