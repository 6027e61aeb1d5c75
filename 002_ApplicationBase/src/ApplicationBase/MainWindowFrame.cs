using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DBAL;
using DAL.Common.Forms;
using DAL.Masterdaten;
using Teslab.Outlookbar;
using Teslab.VSNetToolBar;

namespace ApplicationBase
{
	/// <summary>
	/// Rahmen des Hauptfensters: Menü- und Symbolleiste aus MenuXML, links die Navigationsleiste
	/// (OutlookBar, ein Band je Firma), darunter die Befehle des Bildschirms mit dem Fokus (Statusleiste),
	/// rechts der angezeigte Bildschirm. Die abgeleitete Klasse legt die Bildschirme je Firma an
	/// (InitializeApplicationControls) und ordnet die Menü-IDs ihnen zu (MenuItem_Click).
	/// </summary>
	public abstract class MainWindowFrame : Form
	{
		protected Database _Database;
		protected MasterDaten _MasterDaten;
		protected BenutzerItemView _BenutzerItemView;

		/// <summary>
		/// Die Bildschirme der Firma, deren Band gewählt ist
		/// </summary>
		protected ApplicationControls _AktuelleControls;

		/// <summary>
		/// ApplicationControls je Firmenbezeichnung, in der Reihenfolge der Firmen
		/// </summary>
		protected OrderedDictionary FirmenControls=new OrderedDictionary();

		protected XmlDocument MenuXML=new XmlDocument();
		protected XmlDocument OutlookBarXML=new XmlDocument();
		protected ResourceManager IconResourceManager;
		protected VSNetToolBar MainMenuToolBar=new VSNetToolBar();
		protected OutlookBar OutlookBar=new OutlookBar();

		private ToolBar _StatusToolBar=new ToolBar();
		private Panel _Arbeitsbereich=new Panel();
		private ControlBase _AngezeigtesControl;
		private bool _KnotenSoebenGewählt=false;

		protected MainWindowFrame()
		{
			Size=new Size(1024,768);
			StartPosition=FormStartPosition.CenterScreen;
			Text="GalleLin";

			_Arbeitsbereich.Dock=DockStyle.Fill;
			Splitter splitter=new Splitter();
			splitter.Dock=DockStyle.Left;
			OutlookBar.Dock=DockStyle.Left;
			OutlookBar.Width=220;
			_StatusToolBar.Appearance=ToolBarAppearance.Flat;
			_StatusToolBar.TextAlign=ToolBarTextAlign.Right;
			_StatusToolBar.ButtonClick+=new ToolBarButtonClickEventHandler(StatusToolBar_ButtonClick);
			Controls.AddRange(new Control[] { _Arbeitsbereich, splitter, OutlookBar, _StatusToolBar, MainMenuToolBar });
			Application.Idle+=new EventHandler(SchaltflächenPrüfen);
		}

		/// <summary>
		/// Die Schaltflächen der Statusleiste folgen ihren Menüpunkten, die der Bildschirm je nach Datensatz schaltet
		/// </summary>
		private void SchaltflächenPrüfen(object sender, EventArgs e)
		{
			foreach(ToolBarButton button in _StatusToolBar.Buttons)
				button.Enabled=((MenuItem)button.Tag).Enabled;
		}

		protected override void Dispose(bool disposing)
		{
			Application.Idle-=new EventHandler(SchaltflächenPrüfen);
			base.Dispose(disposing);
		}

		protected MainWindowFrame(Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) : this()
		{
			_Database=Database;
			_MasterDaten=MasterDaten;
			_BenutzerItemView=BenutzerItemView;
		}

		/// <summary>
		/// Baut das Menü, legt die Bildschirme jeder Firma an, ein Band je Firma, und zeigt die erste Firma.
		/// Ohne eine Firma, auf die der Benutzer Zugriff hat, geht es zurück zur Anmeldung.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MenuReader.CreateMenuItems(MainMenuToolBar.MainMenu,MenuXML.DocumentElement,MainMenuToolBar,IconResourceManager,new EventHandler(MenuItem_Click));
			Menu=MainMenuToolBar.MainMenu;

			foreach(FirmaItemView f in _MasterDaten.Firmen)
				InitializeApplicationControls(f);
			if(FirmenControls.Count==0)
			{
				MessageBox.Show("Der Benutzer "+_BenutzerItemView.Benutzername+" hat auf keine Firma Zugriff.","Anmeldung",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				DialogResult=DialogResult.Retry;
				return;
			}

			InitializeOutlookbar();
			OutlookBar.SetCurrentBand(0);
			MenuItem_Click("MainWindow.Load",e);
		}

		/// <summary>
		/// Legt die Bildschirme der Firma an und trägt sie in FirmenControls ein
		/// </summary>
		protected abstract void InitializeApplicationControls(FirmaItemView f);

		/// <summary>
		/// Die Benutzerrolle, mit der Menü und Navigationsleiste der Bildschirme gezeigt werden
		/// </summary>
		protected abstract string GetSecurity(ApplicationControls ac);

		/// <summary>
		/// Stellt das Menü auf den angezeigten Bildschirm ein (z.B. Drucken nur für druckbare)
		/// </summary>
		protected abstract void UpdateMenuBarView(ControlBase CurrentActiveControl);

		/// <summary>
		/// Das Band mit dem Namen wurde gewählt
		/// </summary>
		protected abstract void OutlookbarChanged(string BandName);

		/// <summary>
		/// Der Fenstertitel zum Bildschirm
		/// </summary>
		protected virtual string GetHeaderText(ControlBase c)
		{
			return "GalleLin - "+c.HeaderText;
		}

		/// <summary>
		/// Die Bänder fügt die abgeleitete Klasse an; ein Wechsel des Bandes geht an OutlookbarChanged.
		/// </summary>
		protected virtual void InitializeOutlookbar()
		{
			OutlookBar.BandChanged+=new EventHandler(OutlookBar_BandChanged);
		}

		private void OutlookBar_BandChanged(object sender, EventArgs e)
		{
			OutlookbarChanged(OutlookBar.Bands[OutlookBar.CurrentBand].Name);
		}

		/// <summary>
		/// Bereitet einen Bildschirm vor: im Arbeitsbereich verborgen, seine Menüpunkte als Kontextmenü,
		/// und jeder Fokuswechsel in ihm stellt die Statusleiste ein.
		/// </summary>
		protected void SetupControl(ControlBase c)
		{
			c.Visible=false;
			c.Dock=DockStyle.Fill;
			c.ContextMenu=new ContextMenu(c.MenuItems);
			_Arbeitsbereich.Controls.Add(c);
			FokusVerfolgen(c);
		}

		private void FokusVerfolgen(Control c)
		{
			c.Enter+=new EventHandler(UpdateStatusToolBar);
			c.ControlAdded+=new ControlEventHandler(Control_ControlAdded);
			foreach(Control child in c.Controls)
				FokusVerfolgen(child);
		}

		private void Control_ControlAdded(object sender, ControlEventArgs e)
		{
			FokusVerfolgen(e.Control);
		}

		/// <summary>
		/// Zeigt den Bildschirm mit dem Schlüssel; e geht an seine Methode Aktivieren.
		/// </summary>
		protected void SwitchTo(ApplicationControls ac, FirmaControl Key, EventArgs e)
		{
			ac.CurrentActiveControlKey=Key;
			ControlBase c=ac.CurrentActiveControl;
			if(_AngezeigtesControl!=c)
			{
				if(_AngezeigtesControl!=null)
					_AngezeigtesControl.Visible=false;
				_AngezeigtesControl=c;
				c.Visible=true;
			}
			Text=GetHeaderText(c);
			UpdateMenuBarView(c);
			MainMenuToolBar.SchaltflächenAktualisieren();
			c.Aktivieren(e);
			c.Focus();
			UpdateStatusToolBar(c,EventArgs.Empty);
		}

		/// <summary>
		/// Die Statusleiste zeigt die Befehle (Menüpunkte) des Bildschirms, in dem sender liegt.
		/// </summary>
		protected virtual void UpdateStatusToolBar(object sender, EventArgs e)
		{
			Control x=sender as Control;
			while(x!=null && !(x is ControlBase))
				x=x.Parent;
			// Mono: nach Buttons.Clear bleiben die alten Knöpfe angelegt und klickbar; RemoveAt legt die Leiste neu an
			while(_StatusToolBar.Buttons.Count>0)
				_StatusToolBar.Buttons.RemoveAt(0);
			if(x==null)
				return;
			foreach(MenuItem item in ((ControlBase)x).MenuItems)
			{
				string text=item.Text.Replace("&","");
				if(item.Shortcut!=Shortcut.None)
					text+=" ("+item.Shortcut+")";
				ToolBarButton button=new ToolBarButton(text);
				button.Tag=item;
				button.Enabled=item.Enabled;
				_StatusToolBar.Buttons.Add(button);
			}
		}

		private void StatusToolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			((MenuItem)e.Button.Tag).PerformClick();
		}

		/// <summary>
		/// Click der Menüpunkte: gibt ihre ID an MenuItem_Click(string, EventArgs)
		/// </summary>
		protected void MenuItem_Click(object sender, EventArgs e)
		{
			MenuItem_Click((string)((MenuItem)sender).Tag,e);
		}

		/// <summary>
		/// Was die abgeleitete Klasse nicht kennt: Abmelden (zurück zur Anmeldung) und Beenden
		/// </summary>
		protected virtual void MenuItem_Click(string ID, EventArgs e)
		{
			switch(ID)
			{
				case "Datei.Abmelden":
					DialogResult=DialogResult.Retry;
					break;
				case "Datei.Beenden":
					DialogResult=DialogResult.Cancel;
					break;
			}
		}

		/// <summary>
		/// Auswahl im Navigationsbaum: der Knoten mit ID wie sein Menüpunkt
		/// </summary>
		protected void TreeViewTreeViewAfterSelectHandler(object sender, TreeViewEventArgs e)
		{
			_KnotenSoebenGewählt=true;
			if(e.Node.Tag!=null)
				MenuItem_Click((string)e.Node.Tag,e);
		}

		/// <summary>
		/// Ein Klick auf den schon gewählten Knoten ruft ihn nochmals auf
		/// </summary>
		protected void TreeViewClickHandler(object sender, EventArgs e)
		{
			if(_KnotenSoebenGewählt)
			{
				_KnotenSoebenGewählt=false;
				return;
			}
			TreeView tree=(TreeView)sender;
			TreeNode node=tree.GetNodeAt(tree.PointToClient(Cursor.Position));
			if(node!=null && node==tree.SelectedNode && node.Tag!=null)
				MenuItem_Click((string)node.Tag,e);
		}
	}
}
