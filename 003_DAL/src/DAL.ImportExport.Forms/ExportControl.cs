using System;
using System.Data;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Export Stammdaten: schreibt die gewählten Stammdatentabellen der Firma (Adressen, Artikel,
	/// Konstanten, Textbausteine) mit allen Spalten und ihrem Schema in eine XML-Datei, die
	/// Import Stammdaten (ImportControl) in diese oder eine andere Firma einliest.
	/// </summary>
	public class ExportControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		/// <summary>
		/// Platzhalter der Stammdatentabellen; sie sind zugleich die Tabellennamen in der Datei
		/// </summary>
		internal static readonly string[] Stammdatentabellen={"ADRESSEN","ARTIKEL","KONSTANTEN","TEXTBAUSTEINE"};
		internal static readonly string[] Bezeichnungen={"Adressen","Artikel","Konstanten","Textbausteine"};

		private CheckedListBox ListBoxTabellen;
		private Label LabelErgebnis;

		public ExportControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent(ListBoxTabellen=new CheckedListBox(),LabelErgebnis=new Label(),this,"Export Stammdaten");
			AddMenuItem("Stammdaten exportieren",new EventHandler(Exportieren),Shortcut.F6);
		}

		/// <summary>
		/// Tabellenauswahl (alle angehakt) und Ergebniszeile, für Export und Import gleich
		/// </summary>
		internal static void InitializeComponent(CheckedListBox Tabellen, Label Ergebnis, DAL.Common.Forms.ControlBase Control, string Überschrift)
		{
			Control.SuspendLayout();
			Tabellen.Location=new System.Drawing.Point(8,8);
			Tabellen.Size=new System.Drawing.Size(232,80);
			Tabellen.CheckOnClick=true;
			foreach(string b in Bezeichnungen)
				Tabellen.Items.Add(b,true);
			Ergebnis.Location=new System.Drawing.Point(8,96);
			Ergebnis.Size=new System.Drawing.Size(560,46);
			Control.Controls.Add(Tabellen);
			Control.Controls.Add(Ergebnis);
			Control.HeaderText=Überschrift;
			Control.Size=new System.Drawing.Size(576,150);
			Control.ResumeLayout(false);
		}

		private void Exportieren(object sender, EventArgs e)
		{
			if(ListBoxTabellen.CheckedIndices.Count==0)
				return;
			SaveFileDialog sfd=new SaveFileDialog();
			sfd.Filter="Stammdaten (*.xml)|*.xml";
			sfd.FileName="Stammdaten.xml";
			sfd.RestoreDirectory=true;
			if(sfd.ShowDialog()!=DialogResult.OK)
				return;

			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			DataSet stammdaten=new DataSet("Stammdaten");
			string ergebnis="";
			foreach(int i in ListBoxTabellen.CheckedIndices)
			{
				DataTable tabelle=new DataTable(Stammdatentabellen[i]);
				using(IDataReader r=fs.Tabellennamen.Command(fs.Database.ServerConnection,"SELECT * FROM $"+Stammdatentabellen[i]+"$").ExecuteReader())
					tabelle.Load(r);
				stammdaten.Tables.Add(tabelle);
				ergebnis+=Bezeichnungen[i]+": "+tabelle.Rows.Count+"  ";
			}
			stammdaten.WriteXml(sfd.FileName,XmlWriteMode.WriteSchema);
			LabelErgebnis.Text="Exportiert in "+sfd.FileName+"\n"+ergebnis;
		}
	}
}
