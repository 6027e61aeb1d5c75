using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.VSNetToolBar
{
	/// <summary>
	/// Menüleiste mit Symbolleiste: hält das Hauptmenü (MainMenu) und zeigt die Menüpunkte mit Symbol
	/// zusätzlich als Schaltflächen. Jeder Menüpunkt hat eine ID und die Benutzerrollen, die ihn sehen (Security).
	/// </summary>
	public class VSNetToolBar : ToolBar
	{
		private MainMenu _MainMenu=new MainMenu();
		private Hashtable _Items=new Hashtable();
		private Hashtable _Security=new Hashtable();
		private Hashtable _Buttons=new Hashtable();

		public VSNetToolBar()
		{
			Appearance=ToolBarAppearance.Flat;
			TextAlign=ToolBarTextAlign.Right;
			ImageList=new ImageList();
			ButtonClick+=new ToolBarButtonClickEventHandler(VSNetToolBar_ButtonClick);
		}

		public MainMenu MainMenu
		{
			get { return _MainMenu; }
		}

		/// <summary>
		/// Hängt den Menüpunkt an Parent; mit Symbol erhält er auch eine Schaltfläche.
		/// </summary>
		/// <param name="Security">Benutzerrollen, durch Komma getrennt, die den Punkt sehen; "" alle</param>
		public void AddItem(Menu Parent, MenuItem Item, string ID, string Security, Image Symbol)
		{
			Parent.MenuItems.Add(Item);
			if(ID!="")
			{
				Item.Tag=ID;
				_Items[ID]=Item;
			}
			_Security[Item]=Security;
			if(Symbol==null)
				return;
			ImageList.Images.Add(Symbol);
			ToolBarButton button=new ToolBarButton(Item.Text.Replace("&",""));
			button.ImageIndex=ImageList.Images.Count-1;
			button.Tag=Item;
			Buttons.Add(button);
			_Buttons[Item]=button;
		}

		/// <summary>
		/// Der Menüpunkt mit der ID, sonst null
		/// </summary>
		public MenuItem FindItem(string ID)
		{
			return (MenuItem)_Items[ID];
		}

		/// <summary>
		/// Zeigt nur die Menüpunkte, die die Benutzerrolle sehen darf
		/// </summary>
		public void ApplySecurity(string Benutzerrolle)
		{
			foreach(DictionaryEntry e in _Security)
				((MenuItem)e.Key).Visible=SecurityErlaubt((string)e.Value,Benutzerrolle);
			SchaltflächenAktualisieren();
		}

		/// <summary>
		/// Ob ein Eintrag mit Security die Benutzerrolle zulässt: ohne Security jede, sonst die genannten
		/// </summary>
		public static bool SecurityErlaubt(string Security, string Benutzerrolle)
		{
			return Security=="" || Array.IndexOf(Security.Split(','),Benutzerrolle)!=-1;
		}

		/// <summary>
		/// Die Schaltflächen folgen Visible und Enabled ihres Menüpunkts
		/// </summary>
		public void SchaltflächenAktualisieren()
		{
			foreach(DictionaryEntry e in _Buttons)
			{
				MenuItem item=(MenuItem)e.Key;
				ToolBarButton button=(ToolBarButton)e.Value;
				button.Visible=item.Visible;
				button.Enabled=item.Enabled;
			}
		}

		private void VSNetToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			((MenuItem)e.Button.Tag).PerformClick();
		}
	}
}
