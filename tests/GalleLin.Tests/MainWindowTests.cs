using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ApplicationBase;
using DAL.Kontakte.Forms;
using System.Xml;
using Teslab.Outlookbar;
using Teslab.VSNetToolBar;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Das Hauptfenster (MainWindow) nach der Anmeldung
	/// </summary>
	public class MainWindowTests
	{
		/// <summary>
		/// Zeigt das Hauptfenster für den Benutzer der Datenbank, führt BeimZeigen aus, sobald es steht, und schließt es;
		/// gibt die Titel der Meldungen zurück, die bis dahin aufgingen (und geschlossen wurden)
		/// </summary>
		internal static string Hauptfenster(TestDatenbank db, Action<global::GalleLin.MainWindow> BeimZeigen)
		{
			global::GalleLin.MainWindow mw=new global::GalleLin.MainWindow(db.Connection.CurrentDatabase,db.MasterDaten,db.MasterDaten.Benutzer[1]);
			// die Symbole liegen in GalleLin.exe, beim Test ist der Testläufer das Programm
			typeof(MainWindowFrame).GetField("IconResourceManager",BindingFlags.NonPublic|BindingFlags.Instance)
				.SetValue(mw,new ResourceManager("ML_Soft.MenuIcons",typeof(global::GalleLin.MainWindow).Assembly));
			string meldungen="";
			string meldungenBeimStart=null;
			mw.Shown+=delegate
			{
				// Messages are snapshotted here, so dialogs raised later by the menu clicks do not
				// count as startup messages.
				meldungenBeimStart=meldungen;
				BeimZeigen(mw);
				// Close is deferred until the Shown handler has returned, which then ends
				// ShowDialog.
				mw.BeginInvoke(new MethodInvoker(mw.Close));
			};
			// schließt die Lizenzinformation, die beim Laden aufgeht
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				// One visible form other than the main window is closed per tick, and its title is
				// recorded.
				foreach(Form f in Application.OpenForms)
					if(f!=mw && f.Visible)
					{
						meldungen+=f.Text+"\n";
						f.Close();
						break;
					}
			};
			timer.Start();
			// ShowDialog blocks until the window closes; the timer ticks run inside its message
			// loop.
			mw.ShowDialog();
			timer.Stop();
			mw.Dispose();
			return meldungenBeimStart;
		}

		[Fact]
		public void HauptfensterZeigtEinBandJeFirmaDieAdressenDieLizenzinformationUndJedenBildschirmSeinesMenüs()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				db.Connection.ExecuteSQLQuery("INSERT INTO Firmen (Bezeichnung, TabellenPräfix, Adresstabelle, Artikeltabelle, Konstantentabelle, Textbausteintabelle) "+
					"VALUES ('Firma 2', 'F2_', 'F2_Adressen', 'F2_Artikel', 'F2_Konstanten', 'F2_Textbausteine')");
				// The update runs after the second company is inserted, so its tables exist and
				// two bands are expected.
				new DAL.DatabaseUpdate.DatabaseUpdate(db.Connection.CurrentDatabase,db.MasterDaten,TestDatenbank.Programm).PerformUpdate(false);

				int bänder=0;
				object angezeigt=null;
				string titel=null;
				string fehler="";
				bool schaltflächeFolgt=false;
				string meldungenBeimStart=Hauptfenster(db,delegate(global::GalleLin.MainWindow mw)
				{
					bänder=TestDatenbank.Feld<OutlookBar>(mw,"OutlookBar").Bands.Count;
					angezeigt=TestDatenbank.Feld<ApplicationControls>(mw,"_AktuelleControls").CurrentActiveControl;
					titel=mw.Text;
					// jeder Menüpunkt außer Datei und Ansicht zeigt einen Bildschirm
					VSNetToolBar menü=TestDatenbank.Feld<VSNetToolBar>(mw,"MainMenuToolBar");
					foreach(XmlElement e in TestDatenbank.Feld<XmlDocument>(mw,"MenuXML").SelectNodes("//Item[@ID]"))
					{
						string id=e.GetAttribute("ID");
						if(id.StartsWith("Datei.") || id.StartsWith("Ansicht."))
							continue;
						try
						{
							menü.FindItem(id).PerformClick();
							// DoEvents lets the screen appear before its visibility is checked.
							Application.DoEvents();
							if(!TestDatenbank.Feld<ApplicationControls>(mw,"_AktuelleControls").CurrentActiveControl.Visible)
								fehler+=id+": nicht angezeigt\n";
						}
						catch(Exception ex)
						{
							// Errors are collected instead of thrown, so every menu item is still
							// tried.
							fehler+=id+": "+ex+"\n";
						}
					}
					// die Schaltflächen der Statusleiste folgen ihren Menüpunkten, die der Bildschirm schaltet
					menü.FindItem("Angebote.Bearbeitung").PerformClick();
					ToolBar leiste=(ToolBar)typeof(MainWindowFrame).GetField("_StatusToolBar",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(mw);
					((MenuItem)leiste.Buttons[0].Tag).Enabled=false;
					// Raising Idle is what makes the status bar button follow its menu item's
					// Enabled state.
					Application.RaiseIdle(EventArgs.Empty);
					schaltflächeFolgt=!leiste.Buttons[0].Enabled;
				});

				Assert.Equal(2,bänder);
				Assert.IsType<KontakteControl>(angezeigt);
				Assert.Contains("Keine gültige Lizenz",titel);
				Assert.Equal("Lizenzinformation\n",meldungenBeimStart);
				Assert.Equal("",fehler);
				Assert.True(schaltflächeFolgt);
			}
		}
	}
}
