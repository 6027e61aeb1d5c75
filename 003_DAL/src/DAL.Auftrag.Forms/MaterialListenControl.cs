/*
 * Builds a criteria form for material slips and prints or previews them. Reports reads the form
 * and either returns one overall report, or queries the matching slip heads, builds a
 * Materialliste for each and records it with its head in Köpfe. Print then walks that list,
 * printing each report and updating the positions of each Materialliste's head in $POSITIONEN$.
 * This depends on Köpfe having been filled by the same Reports call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag.Reports;
using DAL.Auftrag.Reports.DBAL;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Materialscheine drucken (A6): die Materialscheine in den Bereichen von Nummer und Kundennummer als
	/// Liste gesamt oder je Materialschein seine Positionen (Preis nach Verkaufs-, Einstands- oder Nettopreis,
	/// Warengruppen bzw. gleiche Positionen zusammengefasst, nur die noch nicht gedruckten). Der Druck merkt
	/// die Positionen als gedruckt.
	/// </summary>
	public class MaterialListenControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxNummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxNummerBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxKundennummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundennummerBis=ListenKriterien.Zahlfeld(999999999);
		/// <summary>
		/// Index 0 builds one Materialliste per slip; index 1 builds a single overall report.
		/// </summary>
		private ComboBox ComboBoxListe=ListenKriterien.Auswahl("Je Materialschein","Gesamt");
		/// <summary>
		/// SelectedIndex is cast directly to MateriallistenPreisgrundlage, so the order of these
		/// entries has to match that enum's values.
		/// </summary>
		private ComboBox ComboBoxPreisgrundlage=ListenKriterien.Auswahl("Verkaufspreis","Einstandspreis","Nettopreis");
		private CheckBox CheckBoxWarengruppen=new CheckBox();
		private CheckBox CheckBoxPositionen=new CheckBox();
		private CheckBox CheckBoxNurÄnderungen=new CheckBox();

		public MaterialListenControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Materialschein von",TextBoxNummerVon,TextBoxNummerBis);
			k.Zeile("Kundennummer von",TextBoxKundennummerVon,TextBoxKundennummerBis);
			k.Zeile("Liste",ComboBoxListe,null);
			k.Zeile("Preis",ComboBoxPreisgrundlage,null);
			k.Zeile("Warengruppen zusammenfassen",CheckBoxWarengruppen,null);
			k.Zeile("Positionen zusammenfassen",CheckBoxPositionen,null);
			k.Zeile("nur Änderungen",CheckBoxNurÄnderungen,null);
			HeaderText="Materialscheine drucken";
			ProgID="A310:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		private void Print(object sender, EventArgs e)
		{
			// Reports is read once here. Each report is printed before its positions are updated,
			// and only reports that are a Materialliste get the update.
			foreach(MLReport report in Reports)
			{
				report.Print();
				Materialliste liste=report as Materialliste;
				if(liste==null)
					continue;
				// Sets LKZ to 21 on every position whose KopfzeileID is the head's ID. The ID goes
				// in as a parameter, and one command runs per printed list.
				SqlCommand cmd=_FirmenDaten.Tabellennamen.Command(_FirmenDaten.Database.ServerConnection,"UPDATE $POSITIONEN$ SET LKZ = 21 WHERE KopfzeileID = @ID");
				cmd.Parameters.Add(new SqlParameter("@ID",Köpfe[liste].ID));
				cmd.ExecuteNonQuery();
			}
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			foreach(MLReport report in Reports)
				MLReportPreview.Show(report);
		}

		/// <summary>
		/// Maps each built Materialliste to its head so that Print can find the ID. Every per-slip
		/// Reports call clears and refills it, including calls made by the preview.
		/// </summary>
		private Dictionary<Materialliste,MateriallistenKopfZeile> Köpfe=new Dictionary<Materialliste,MateriallistenKopfZeile>();

		/// <summary>
		/// Die Liste gesamt bzw. je Materialschein mit Positionen eine Materialliste
		/// </summary>
		private List<MLReport> Reports
		{
			get
			{
				int von=ListenKriterien.Zahl(TextBoxNummerVon,0);
				int bis=ListenKriterien.Zahl(TextBoxNummerBis,int.MaxValue);
				int kvon=ListenKriterien.Zahl(TextBoxKundennummerVon,0);
				int kbis=ListenKriterien.Zahl(TextBoxKundennummerBis,int.MaxValue);
				List<MLReport> reports=new List<MLReport>();
				// Overall mode returns before the heads are read, so Köpfe keeps whatever it held
				// before.
				if(ComboBoxListe.SelectedIndex==1)
				{
					reports.Add(new MateriallisteGesamt(_FirmenDaten,von,bis,kvon,kbis));
					return reports;
				}
				List<MateriallistenKopfZeile> köpfe=new List<MateriallistenKopfZeile>();
				// All heads are read and the reader is disposed before any Materialliste is built,
				// so no reader is open on the connection while the lists are made.
				using(IDataReader rd=new MateriallisteSQLCommand(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen,von,bis,kvon,kbis).ExecuteReader())
					while(rd.Read())
						köpfe.Add(new MateriallistenKopfZeile(rd));
				Köpfe.Clear();
				foreach(MateriallistenKopfZeile kopf in köpfe)
				{
					Materialliste liste=new Materialliste(_FirmenDaten,kopf,CheckBoxWarengruppen.Checked,CheckBoxPositionen.Checked,
						CheckBoxNurÄnderungen.Checked,(MateriallistenPreisgrundlage)ComboBoxPreisgrundlage.SelectedIndex);
					// A slip whose list has no positions gets neither a report nor an entry in
					// Köpfe, so Print sends no update for it.
					if(liste.Positionen.Count==0)
						continue;
					Köpfe[liste]=kopf;
					reports.Add(liste);
				}
				return reports;
			}
		}
	}
}
