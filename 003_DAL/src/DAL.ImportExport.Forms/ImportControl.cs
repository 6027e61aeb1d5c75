using System;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Import Stammdaten: liest eine Datei von Export Stammdaten (ExportControl) in die gewählten
	/// Stammdatentabellen der Firma. Ein Satz ersetzt den Satz mit derselben ID, bei Konstanten und
	/// Textbausteinen auch den mit derselben Kennung und Nummer; die übrigen Sätze bleiben.
	/// </summary>
	public class ImportControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private CheckedListBox ListBoxTabellen;
		private Label LabelErgebnis;

		public ImportControl(FirmenDaten fd) : base(fd)
		{
			ExportControl.InitializeComponent(ListBoxTabellen=new CheckedListBox(),LabelErgebnis=new Label(),this,"Import Stammdaten");
			AddMenuItem("Stammdaten importieren",new EventHandler(Importieren),Shortcut.F6);
		}

		private void Importieren(object sender, EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Filter="Stammdaten (*.xml)|*.xml";
			ofd.RestoreDirectory=true;
			if(ofd.ShowDialog()!=DialogResult.OK)
				return;

			DataSet stammdaten=new DataSet();
			stammdaten.ReadXml(ofd.FileName,XmlReadMode.ReadSchema);
			string ergebnis="";
			foreach(int i in ListBoxTabellen.CheckedIndices)
			{
				DataTable tabelle=stammdaten.Tables[ExportControl.Stammdatentabellen[i]];
				if(tabelle==null)
					continue;
				foreach(DataRow zeile in tabelle.Rows)
					Einfügen(tabelle,zeile);
				ergebnis+=ExportControl.Bezeichnungen[i]+": "+tabelle.Rows.Count+"  ";
			}
			LabelErgebnis.Text="Importiert aus "+ofd.FileName+"\n"+ergebnis;
		}

		/// <summary>
		/// Ersetzt den Satz der Tabelle mit derselben ID (und Kennung/Nummer) durch die Zeile
		/// </summary>
		private void Einfügen(DataTable Tabelle, DataRow Zeile)
		{
			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			string spalten="";
			string werte="";
			for(int s=0;s<Tabelle.Columns.Count;s++)
			{
				spalten+=(s>0 ? ", " : "")+Tabelle.Columns[s].ColumnName;
				werte+=(s>0 ? ", " : "")+"@p"+s;
			}
			string löschen="DELETE FROM $"+Tabelle.TableName+"$ WHERE ID = @p"+Tabelle.Columns.IndexOf("ID");
			if(Tabelle.Columns.Contains("Kennung") && Tabelle.Columns.Contains("Nummer"))
				löschen+=" OR (Kennung = @p"+Tabelle.Columns.IndexOf("Kennung")+" AND Nummer = @p"+Tabelle.Columns.IndexOf("Nummer")+")";

			SqlCommand cmd=fs.Tabellennamen.Command(fs.Database.ServerConnection,
				löschen+"; INSERT INTO $"+Tabelle.TableName+"$ ("+spalten+") VALUES ("+werte+")");
			for(int s=0;s<Tabelle.Columns.Count;s++)
				cmd.Parameters.Add(new SqlParameter("@p"+s,Zeile[s]));
			cmd.ExecuteNonQuery();
		}
	}
}
