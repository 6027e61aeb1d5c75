/*
 * Shows the selection for the list of open deliveries and prints or previews it. Both menu actions
 * read the Report property. That property builds a new OffeneLieferungRestrictions from the
 * current inputs, runs OffeneLieferungItemView.Lesen and wraps the rows in the report, so each
 * action queries the database again.
 */
using System;
using System.Windows.Forms;
using DAL.Auftrag.Forms;
using DAL.Bestellwesen.Reports;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Forms
{
	/// <summary>
	/// Bestelllisten (A8): die noch offenen Lieferungen der Bestellungen im Bereich des Lieferdatums,
	/// nach Lieferdatum, Lieferant oder Artikelnummer; Vorschau und Druck
	/// </summary>
	public class BestellListenControl : ControlBaseFirmenDaten
	{
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		/// <summary>
		/// These three texts must match the Sortierkriterium values that
		/// OffeneLieferungItemView.Lesen tests; any other text sorts by delivery date.
		/// </summary>
		private ComboBox ComboBoxSortierung=ListenKriterien.Auswahl("Lieferdatum","Lieferant","Artikelnummer");

		public BestellListenControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Lieferdatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Sortierung",ComboBoxSortierung,null);
			// The default window runs from one year before today to one year after.
			DateTimePickerDatumVon.Value=DateTime.Today.AddYears(-1);
			DateTimePickerDatumBis.Value=DateTime.Today.AddYears(1);
			HeaderText="Offene Bestellungen";
			ProgID="A340:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		private void Print(object sender, EventArgs e)
		{
			Report.Print();
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(Report);
		}

		private OffeneLieferungenReport Report
		{
			get
			{
				OffeneLieferungRestrictions k=new OffeneLieferungRestrictions();
				// Only the date parts are passed on; Lesen stretches the upper bound to the end of
				// that day.
				k.DatumVon=DateTimePickerDatumVon.Value.Date;
				k.DatumBis=DateTimePickerDatumBis.Value.Date;
				k.Sortierkriterium=ComboBoxSortierung.Text;
				return new OffeneLieferungenReport(_FirmenDaten,OffeneLieferungItemView.Lesen(_FirmenDaten,k),k);
			}
		}
	}
}
