/*
 * Offers two menu commands on a small screen: F6 writes the whole database to a .sql file picked
 * in a save dialog, and F7 replaces it from a chosen file after a Yes/No question. Both dialogs
 * start in the Datensicherung folder beside the program. The wait cursor shows only while the
 * Database call runs. Only a restore that succeeds clears the MasterDaten object and updates the
 * label.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DBAL;
using DAL.Masterdaten;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Datenbanksicherung: sichert die ganze Datenbank (alle Firmen) in eine Datei und spielt
	/// eine Sicherung wieder ein. Danach liest das Programm Benutzer und Firmen neu.
	/// </summary>
	public class SicherungControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private Database _Database;
		private MasterDaten _MasterDaten;
		private Label LabelDatenbank;
		private Label LabelLetzteDatei;

		public SicherungControl(Database Database, MasterDaten MasterDaten)
		{
			_Database=Database;
			_MasterDaten=MasterDaten;
			InitializeComponent();
			// The label exists only after InitializeComponent, so the database name can be set
			// only here.
			LabelDatenbank.Text="Datenbank: "+_Database.Name;
			AddMenuItem("Datenbank sichern",new EventHandler(Sichern),Shortcut.F6);
			AddMenuItem("Datenbank wiederherstellen",new EventHandler(Wiederherstellen),Shortcut.F7);
		}

		private void InitializeComponent()
		{
			LabelDatenbank=new Label();
			LabelLetzteDatei=new Label();
			SuspendLayout();
			LabelDatenbank.Location=new System.Drawing.Point(8,8);
			LabelDatenbank.Size=new System.Drawing.Size(560,23);
			LabelLetzteDatei.Location=new System.Drawing.Point(8,40);
			LabelLetzteDatei.Size=new System.Drawing.Size(560,46);
			LabelLetzteDatei.Text="Sichern (F6) schreibt die Datenbank in eine Datei, Wiederherstellen (F7) ersetzt sie durch eine Sicherung.";
			Controls.Add(LabelDatenbank);
			Controls.Add(LabelLetzteDatei);
			HeaderText="Datenbanksicherung";
			Name="SicherungControl";
			Size=new System.Drawing.Size(576,96);
			ResumeLayout(false);
		}

		/// <summary>
		/// Das Verzeichnis Datensicherung neben dem Programm, in das auch das Datenbankupdate sichert
		/// </summary>
		private static string Verzeichnis
		{
			get
			{
				string verzeichnis=Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Datensicherung");
				// CreateDirectory does nothing if the folder exists, so each read of the property
				// makes sure the folder is there before a dialog opens it.
				Directory.CreateDirectory(verzeichnis);
				return verzeichnis;
			}
		}

		private void Sichern(object sender, EventArgs e)
		{
			SaveFileDialog sfd=new SaveFileDialog();
			sfd.Filter="Datensicherung (*.sql)|*.sql";
			sfd.InitialDirectory=Verzeichnis;
			// The yyyyMMdd_HHmmss stamp makes the proposed names sort by time and differ for each
			// second.
			sfd.FileName=_Database.Name+"_"+DateTime.Now.ToString("yyyyMMdd_HHmmss")+".sql";
			if(sfd.ShowDialog()!=DialogResult.OK)
				return;

			Cursor=Cursors.WaitCursor;
			try
			{
				_Database.Sichern(sfd.FileName);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Datenbanksicherung",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Leaving here skips the success label and message; the finally block still resets
				// the cursor.
				return;
			}
			finally
			{
				Cursor=Cursors.Default;
			}
			LabelLetzteDatei.Text="Gesichert in "+sfd.FileName;
			MessageBox.Show("Die Datenbank wurde gesichert.","Datenbanksicherung",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void Wiederherstellen(object sender, EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Filter="Datensicherung (*.sql)|*.sql";
			ofd.InitialDirectory=Verzeichnis;
			if(ofd.ShowDialog()!=DialogResult.OK)
				return;
			// Only an explicit Yes goes on; No or closing the box returns before anything is
			// changed.
			if(MessageBox.Show("Die Datenbank "+_Database.Name+" wird durch die Sicherung ersetzt. Alle Änderungen seit der Sicherung gehen verloren. Fortfahren?",
				"Datenbank wiederherstellen",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)!=DialogResult.Yes)
				return;

			Cursor=Cursors.WaitCursor;
			try
			{
				_Database.Wiederherstellen(ofd.FileName);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message,"Datenbank wiederherstellen",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			finally
			{
				Cursor=Cursors.Default;
			}
			// Reached only when Wiederherstellen did not throw, so a failed restore leaves
			// MasterDaten untouched.
			_MasterDaten.Clear();
			LabelLetzteDatei.Text="Wiederhergestellt aus "+ofd.FileName;
			MessageBox.Show("Die Datenbank wurde wiederhergestellt.","Datenbank wiederherstellen",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
