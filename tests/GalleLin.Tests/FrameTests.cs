/*
 * Checks the main window's menu and navigation tree, both built from XML resources embedded in the
 * GalleLin assembly. One test cross-checks the item IDs of both resources against the IDs that
 * MainWindow.cs handles, read from its source text. The other applies roles and checks which items
 * stay visible.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using ApplicationBase;
using Teslab.VSNetToolBar;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Menü und Navigationsbaum des Hauptfensters aus den Ressourcen von GalleLin
	/// </summary>
	public class FrameTests
	{
		private static readonly Assembly GalleLin=Assembly.Load("GalleLin");

		private static XmlDocument Ressource(string Name)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(GalleLin.GetManifestResourceStream(Name));
			return doc;
		}

		private static VSNetToolBar Hauptmenü()
		{
			VSNetToolBar toolbar=new VSNetToolBar();
			// The menu is built from ML_Soft.MainMenu.xml with icons from ML_Soft.MenuIcons; the
			// empty delegate makes clicks do nothing.
			MenuReader.CreateMenuItems(toolbar.MainMenu,Ressource("ML_Soft.MainMenu.xml").DocumentElement,toolbar,
				new ResourceManager("ML_Soft.MenuIcons",GalleLin),delegate {});
			return toolbar;
		}

		/// <summary>
		/// Die IDs, die MainWindow.cs behandelt (case) und sucht (FindItem)
		/// </summary>
		private static ArrayList IDsVonMainWindow()
		{
			string dir=Path.GetDirectoryName(typeof(FrameTests).Assembly.Location);
			// Climbs from the test binaries' folder until the folder holding MainWindow.cs is
			// found. At the file system root GetDirectoryName returns null, and Path.Combine then
			// throws.
			while(!File.Exists(Path.Combine(dir,"001_GalleLin/src/GalleLin/MainWindow.cs")))
				dir=Path.GetDirectoryName(dir);
			string code=File.ReadAllText(Path.Combine(dir,"001_GalleLin/src/GalleLin/MainWindow.cs"));
			ArrayList ids=new ArrayList();
			// Group 2 is the quoted text after case or FindItem(; each ID is kept only once.
			foreach(Match m in Regex.Matches(code,"(case |FindItem\\()\"([^\"]+)\""))
				if(!ids.Contains(m.Groups[2].Value))
					ids.Add(m.Groups[2].Value);
			return ids;
		}

		[Fact]
		public void JedeIDVonMainWindowStehtImMenüUndJedeIDDerMenüsWirdBehandelt()
		{
			VSNetToolBar menü=Hauptmenü();
			ArrayList ids=IDsVonMainWindow();
			// Guards against the regex finding too few IDs.
			Assert.True(ids.Count>90);
			foreach(string id in ids)
				if(id!="MainWindow.Load")	// schickt das Hauptfenster beim Laden
					Assert.True(menü.FindItem(id)!=null,id+" fehlt in ML_Soft.MainMenu.xml");

			// umgekehrt: jede ID aus Menü und Navigationsbaum führt zu einem Bildschirm oder einer Aktion
			ids.Add("Datei.Abmelden");
			ids.Add("Datei.Beenden");
			// Datei.Abmelden and Datei.Beenden, added just above, count as handled although the
			// regex does not collect them.
			foreach(string datei in new string[] { "ML_Soft.MainMenu.xml", "ML_Soft.Outlookbar.xml" })
				foreach(XmlElement e in Ressource(datei).SelectNodes("//Item[@ID]"))
					Assert.True(ids.Contains(e.GetAttribute("ID")),e.GetAttribute("ID")+" aus "+datei+" wird nicht behandelt");
		}

		[Fact]
		public void MenüUndNavigationsbaumZeigenDieÜbersichtNurDerRolleD()
		{
			VSNetToolBar menü=Hauptmenü();
			// With no role, Übersicht.Inventur is hidden while ordinary entries stay visible; role
			// D shows it.
			menü.ApplySecurity("");
			Assert.False(menü.FindItem("Übersicht.Inventur").Visible);
			Assert.True(menü.FindItem("Stammdaten.Adressen").Visible);
			menü.ApplySecurity("D");
			Assert.True(menü.FindItem("Übersicht.Inventur").Visible);

			XmlElement outlookbar=Ressource("ML_Soft.Outlookbar.xml").DocumentElement;
			TreeNode[] baum=MenuReader.CreateTreeViewItems(new TreeNode("GALLELIN"),outlookbar,"");
			// The tree has a single root whose first child is Stammdaten. Übersicht appears only
			// for role D.
			TreeNode stammdaten=Assert.Single(baum).Nodes[0];
			Assert.Equal("Stammdaten",stammdaten.Text);
			Assert.Equal("Stammdaten.Adressen",stammdaten.Nodes[0].Tag);
			Assert.DoesNotContain(baum[0].Nodes.Cast<TreeNode>(),n => n.Text=="Übersicht");
			baum=MenuReader.CreateTreeViewItems(new TreeNode("GALLELIN"),outlookbar,"D");
			Assert.Contains(baum[0].Nodes.Cast<TreeNode>(),n => n.Text=="Übersicht");
		}
	}
}
