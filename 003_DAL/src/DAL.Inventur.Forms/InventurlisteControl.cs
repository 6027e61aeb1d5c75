/*
 * Screen that prints or previews the inventory list of the key date for the chosen ranges and sort
 * order, optionally with the difference to the stored stock and the devaluation.
 */
using System;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Inventur.Reports;
using Teslab.DoubleTextBox;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Inventurliste (I7): gezählte Mengen und Werte, auf Wunsch mit dem Unterschied zum abgespeicherten
	/// Bestand (nur Zeilen ab einem Differenzwert) und der Abwertung
	/// </summary>
	public class InventurlisteControl : InventurKriterienControl, ControlPrint
	{
		protected DoubleTextBox TextBoxDifferenzwert;
		protected CheckBox CheckBoxDifferenzrechnung;
		protected CheckBox CheckBoxAbwertung;

		public InventurlisteControl(FirmenDaten fd) : base(fd)
		{
			Bereichszeilen();
			SortierungZeile();
			TextBoxDifferenzwert=new DoubleTextBox();
			Zeile("Differenzwert ab",TextBoxDifferenzwert,null);
			CheckBoxDifferenzrechnung=Ankreuzfeld("");
			Zeile("Differenzrechnung",CheckBoxDifferenzrechnung,null);
			CheckBoxAbwertung=Ankreuzfeld("");
			Zeile("Abwertung drucken",CheckBoxAbwertung,null);
			HeaderText="Inventurliste";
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

		/// <summary>
		/// Builds a new report from the current field values on each call, so Print and
		/// PrintPreview both use what is on screen at the moment of the click.
		/// </summary>
		private Inventurliste Report()
		{
			// SortColumn casts the combo box index to the enum, so the combo box entries must stay
			// in the enum's order.
			Inventurliste report=new Inventurliste(_FirmenDaten,LagerVon,LagerBis,WarengruppeVon,WarengruppeBis,TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,
				ArtikelVon,ArtikelBis,DatumStichtag.Value.Date,TextBoxDifferenzwert.Value,SortColumn);
			report.Differenzrechnung=CheckBoxDifferenzrechnung.Checked;
			report.AbwertungDrucken=CheckBoxAbwertung.Checked;
			return report;
		}
	}
}
