using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Teslab.VSNetToolBar;

namespace ApplicationBase
{
	/// <summary>
	/// Baut Menü und Navigationsbaum aus den Menüdateien (ML_Soft.MainMenu.xml, ML_Soft.Outlookbar.xml):
	/// verschachtelte &lt;Item&gt; mit Text, ID (die Kennung für MenuItem_Click), Security (Benutzerrollen,
	/// durch Komma getrennt, die den Eintrag sehen; ohne alle), im Menü dazu Icon, Shortcut und Checked.
	/// </summary>
	public class MenuReader
	{
		/// <summary>
		/// Die Einträge unter Element als Knoten unter Base, nur die, die die Benutzerrolle Security sehen darf;
		/// das Tag eines Knotens ist seine ID.
		/// </summary>
		public static TreeNode[] CreateTreeViewItems(TreeNode Base, XmlElement Element, string Security)
		{
			foreach(XmlElement e in Element.SelectNodes("Item"))
			{
				if(!VSNetToolBar.SecurityErlaubt(e.GetAttribute("Security"),Security))
					continue;
				TreeNode node=new TreeNode(e.GetAttribute("Text"));
				if(e.GetAttribute("ID")!="")
					node.Tag=e.GetAttribute("ID");
				CreateTreeViewItems(node,e,Security);
				Base.Nodes.Add(node);
			}
			return new TreeNode[] { Base };
		}

		/// <summary>
		/// Hängt die Einträge unter Element als Menüpunkte an Parent; Click erhält jeden Punkt mit ID.
		/// </summary>
		public static void CreateMenuItems(Menu Parent, XmlElement Element, VSNetToolBar ToolBar, ResourceManager Icons, EventHandler Click)
		{
			foreach(XmlElement e in Element.SelectNodes("Item"))
			{
				MenuItem item=new MenuItem(e.GetAttribute("Text"));
				string id=e.GetAttribute("ID");
				if(id!="")
					item.Click+=Click;
				if(e.GetAttribute("Shortcut")!="")
					item.Shortcut=(Shortcut)Enum.Parse(typeof(Shortcut),e.GetAttribute("Shortcut"));
				item.Checked=e.GetAttribute("Checked")=="true";
				Image symbol=e.GetAttribute("Icon")=="" ? null : (Image)Icons.GetObject(e.GetAttribute("Icon"));
				ToolBar.AddItem(Parent,item,id,e.GetAttribute("Security"),symbol);
				CreateMenuItems(item,e,ToolBar,Icons,Click);
			}
		}
	}
}
