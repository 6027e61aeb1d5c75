/*
 * Prints or previews the stock list of a stored inventory. Each command builds a new
 * Artikelbestand report from the current ranges, sorting and Zählliste box, so changes made on the
 * form between print and preview take effect.
 */
using System;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Inventur.Reports;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Artikelbestandsliste (I6): der abgespeicherte Bestand oder, als Zählliste, Zeilen zum Eintragen
	/// der gezählten Mengen
	/// </summary>
	public class ArtikelbestandlisteControl : InventurKriterienControl, ControlPrint
	{
		protected CheckBox CheckBoxZählliste;

		public ArtikelbestandlisteControl(FirmenDaten fd) : base(fd)
		{
			Bereichszeilen();
			SortierungZeile();
			// The box has no text of its own; the row label Zählliste describes it.
			CheckBoxZählliste=Ankreuzfeld("");
			Zeile("Zählliste",CheckBoxZählliste,null);
			HeaderText="Artikelbestandsliste";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		public void Print(object sender, EventArgs e)
		{
			Report().Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(Report());
		}

		private Artikelbestand Report()
		{
			// Value.Date drops the time of day, so the report gets only the Stichtag date.
			return new Artikelbestand(_FirmenDaten,LagerVon,LagerBis,WarengruppeVon,WarengruppeBis,TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,
				ArtikelVon,ArtikelBis,DatumStichtag.Value.Date,SortColumn,CheckBoxZählliste.Checked);
		}
	}
}
