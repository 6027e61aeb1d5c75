/*
 * Compares the live database against the schema scripts and lists the tables and columns that are
 * missing. The scripts are Master.sql plus Firma.sql with this company's table names filled in.
 * Existing columns come from information_schema for the current schema. Table and column names are
 * compared in lower case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Datenbank prüfen: vergleicht die Tabellen und Spalten der Datenbank mit dem Schema des
	/// Programms (Master.sql und Firma.sql für diese Firma) und listet, was fehlt.
	/// </summary>
	public class CheckDatabaseControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		/// <summary>
		/// Group 1 is the table name. Group 2 is the column block from the line after the opening
		/// parenthesis up to a line starting with ");". A table created with LIKE leaves group 2
		/// empty, so none of its columns are checked.
		/// </summary>
		private static readonly Regex Tabelle=new Regex(@"CREATE TABLE IF NOT EXISTS (\S+) \((?:LIKE|\r?\n(.*?)\n\);)",RegexOptions.Singleline|RegexOptions.IgnoreCase);
		/// <summary>
		/// Takes the first word of each indented line in the column block as a column name.
		/// </summary>
		private static readonly Regex Spalte=new Regex(@"^[ \t]+(\w+)\s",RegexOptions.Multiline);
		private static readonly Regex NeueSpalte=new Regex(@"ALTER TABLE (\S+) ADD COLUMN IF NOT EXISTS (\w+)",RegexOptions.IgnoreCase);
		/// <summary>
		/// Indented lines starting with these keywords declare constraints, not columns, so they
		/// are skipped.
		/// </summary>
		private static readonly string[] KeineSpalten={"UNIQUE","PRIMARY","FOREIGN","CONSTRAINT","CHECK"};

		private ListBox ListBoxErgebnis;

		public CheckDatabaseControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Datenbank prüfen",new EventHandler(Prüfen),Shortcut.F6);
		}

		private void InitializeComponent()
		{
			ListBoxErgebnis=new ListBox();
			SuspendLayout();
			ListBoxErgebnis.Dock=DockStyle.Fill;
			ListBoxErgebnis.IntegralHeight=false;
			Controls.Add(ListBoxErgebnis);
			HeaderText="Datenbank prüfen";
			Name="CheckDatabaseControl";
			Size=new System.Drawing.Size(576,300);
			ResumeLayout(false);
		}

		private void Prüfen(object sender, EventArgs e)
		{
			ListBoxErgebnis.Items.Clear();
			foreach(string fehlt in Fehlendes())
				ListBoxErgebnis.Items.Add(fehlt);
			// An empty result means nothing was missing, and this message is shown instead.
			if(ListBoxErgebnis.Items.Count==0)
				ListBoxErgebnis.Items.Add("Die Datenbank entspricht dem Schema des Programms.");
		}

		/// <summary>
		/// Die Tabellen und Spalten des Schemas, die in der Datenbank fehlen
		/// </summary>
		private List<string> Fehlendes()
		{
			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			Dictionary<string,List<string>> vorhanden=new Dictionary<string,List<string>>();
			using(IDataReader r=fs.Tabellennamen.Command(fs.Database.ServerConnection,
				"SELECT table_name, column_name FROM information_schema.columns WHERE table_schema = current_schema()").ExecuteReader())
				while(r.Read())
				{
					string tabelle=r.GetString(0).ToLowerInvariant();
					if(!vorhanden.ContainsKey(tabelle))
						vorhanden.Add(tabelle,new List<string>());
					vorhanden[tabelle].Add(r.GetString(1).ToLowerInvariant());
				}

			List<string> fehlt=new List<string>();
			// Firma.sql placeholders are replaced with this company's names, so its tables are
			// checked under their prefixed names.
			string schema=Skript("Master.sql")+"\n"+fs.Tabellennamen.ReplaceTablenames(Skript("Firma.sql"));
			foreach(Match t in Tabelle.Matches(schema))
			{
				string tabelle=t.Groups[1].Value;
				if(!vorhanden.ContainsKey(tabelle.ToLowerInvariant()))
				{
					fehlt.Add("Tabelle "+tabelle+" fehlt");
					// A missing table is reported once, and its columns are not listed separately.
					continue;
				}
				foreach(Match s in Spalte.Matches(t.Groups[2].Value))
					if(Array.IndexOf(KeineSpalten,s.Groups[1].Value.ToUpperInvariant())<0)
						FehlendeSpalte(vorhanden,tabelle,s.Groups[1].Value,fehlt);
			}
			// Columns added later by ALTER TABLE are checked only for tables that exist, since
			// missing tables are already reported.
			foreach(Match s in NeueSpalte.Matches(schema))
				if(vorhanden.ContainsKey(s.Groups[1].Value.ToLowerInvariant()))
					FehlendeSpalte(vorhanden,s.Groups[1].Value,s.Groups[2].Value,fehlt);
			return fehlt;
		}

		private static void FehlendeSpalte(Dictionary<string,List<string>> Vorhanden, string Tabelle, string Spalte, List<string> Fehlt)
		{
			if(!Vorhanden[Tabelle.ToLowerInvariant()].Contains(Spalte.ToLowerInvariant()))
				Fehlt.Add("Spalte "+Tabelle+"."+Spalte+" fehlt");
		}

		private static string Skript(string Name)
		{
			// Loads the same embedded scripts that DatabaseUpdate runs, from that class's
			// assembly.
			using(StreamReader reader=new StreamReader(typeof(DAL.DatabaseUpdate.DatabaseUpdate).Assembly.GetManifestResourceStream("DAL.DatabaseUpdate.Sql."+Name),Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
