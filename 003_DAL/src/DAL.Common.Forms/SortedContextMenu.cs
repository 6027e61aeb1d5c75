using System;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Kontextmenü, dessen Einträge nach ihrem Text sortiert sind; es übernimmt (als Kopien) die
	/// Einträge des Kontextmenüs, auf dem es aufbaut, z.B. dem des übergeordneten Controls.
	/// </summary>
	public class SortedContextMenu : ContextMenu
	{
		/// <summary>
		/// Mit den Einträgen des Kontextmenüs des Controls (keine ohne Control oder Menü)
		/// </summary>
		public SortedContextMenu(Control Control)
			: this(Control==null ? null : Control.ContextMenu)
		{
		}

		/// <summary>
		/// Mit den Einträgen des Kontextmenüs (keine ohne)
		/// </summary>
		public SortedContextMenu(ContextMenu ContextMenu)
		{
			if(ContextMenu==null)
				return;
			foreach(MenuItem item in ContextMenu.MenuItems)
				AddMenuItem(item.CloneMenu());
		}

		/// <summary>
		/// Fügt den Eintrag an der Stelle seines Textes ein
		/// </summary>
		public void AddMenuItem(MenuItem Item)
		{
			int i=0;
			while(i<MenuItems.Count && string.Compare(Sortiertext(MenuItems[i]),Sortiertext(Item),StringComparison.CurrentCultureIgnoreCase)<=0)
				i++;
			MenuItems.Add(i,Item);
		}

		/// <summary>
		/// Das Kontextmenü mit den sortierten Einträgen
		/// </summary>
		public ContextMenu CreateContextMenu()
		{
			return this;
		}

		private static string Sortiertext(MenuItem Item)
		{
			return Item.Text.Replace("&","");
		}
	}
}
