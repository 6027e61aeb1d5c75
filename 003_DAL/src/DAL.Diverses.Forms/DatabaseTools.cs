/*
 * Runs the entered SQL on the company's connection after replacing table placeholders. Returned
 * rows appear in the grid, otherwise the number of affected rows is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Datenbank-Werkzeuge: führt eine SQL-Anweisung auf der Datenbank aus und zeigt ihr Ergebnis.
	/// Tabellen der Firma lassen sich mit ihren Platzhaltern nennen ($ARTIKEL$, $ADRESSEN$ …).
	/// </summary>
	public class DatabaseTools : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private TextBox TextBoxSQL;
		private DataGridView GridErgebnis;
		private Label LabelErgebnis;

		public DatabaseTools(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("SQL ausführen",new EventHandler(Ausführen),Shortcut.F5);
		}

		private void InitializeComponent()
		{
			TextBoxSQL=new TextBox();
			GridErgebnis=new DataGridView();
			LabelErgebnis=new Label();
			SuspendLayout();
			TextBoxSQL.Multiline=true;
			TextBoxSQL.ScrollBars=ScrollBars.Vertical;
			TextBoxSQL.Dock=DockStyle.Top;
			TextBoxSQL.Height=96;
			TextBoxSQL.Font=new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace,9F);
			LabelErgebnis.Dock=DockStyle.Top;
			LabelErgebnis.Height=23;
			LabelErgebnis.Text="SQL-Anweisung eingeben und mit F5 ausführen.";
			GridErgebnis.Dock=DockStyle.Fill;
			GridErgebnis.ReadOnly=true;
			GridErgebnis.AllowUserToAddRows=false;
			Controls.Add(GridErgebnis);
			Controls.Add(LabelErgebnis);
			Controls.Add(TextBoxSQL);
			HeaderText="Datenbank-Werkzeuge";
			Name="DatabaseTools";
			Size=new System.Drawing.Size(576,400);
			ResumeLayout(false);
		}

		private void Ausführen(object sender, EventArgs e)
		{
			if(TextBoxSQL.Text.Trim()=="")
				return;
			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			DataTable ergebnis=new DataTable();
			try
			{
				using(IDataReader r=fs.Tabellennamen.Command(fs.Database.ServerConnection,TextBoxSQL.Text).ExecuteReader())
				{
					// A result with columns is loaded into the grid. A statement without columns
					// only reports RecordsAffected.
					if(r.FieldCount>0)
					{
						ergebnis.Load(r);
						LabelErgebnis.Text=ergebnis.Rows.Count+" Zeilen";
					}
					else
						LabelErgebnis.Text="Ausgeführt, "+r.RecordsAffected+" Zeilen betroffen";
				}
			}
			catch(Exception ex)
			{
				LabelErgebnis.Text=ex.Message;
			}
			// Runs even after an error, so the grid then shows an empty table instead of the
			// previous result.
			GridErgebnis.DataSource=ergebnis;
		}
	}
}
