/*
 * Builds the selection form for the invoice journal: a date range, an invoice number range and a
 * target file, laid out in rows through ListenKriterien. Print, preview and save each read the
 * Report property, which builds a new journal list and report from the current field values on
 * every call. A change to the criteria therefore takes effect at the next command without any
 * refresh.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DAL.Auftrag.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Rechnungsjournal.Forms
{
	/// <summary>
	/// Rechnungsjournal (A7): die abgeschlossenen Rechnungen im Bereich von Rechnungsdatum und -nummer mit
	/// Summen je Währung und Rechnungsart; Vorschau, Druck und als Datei (";" getrennt)
	/// </summary>
	public class RechnungsjournalControl : ControlBaseFirmenDaten
	{
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		private TextBox TextBoxRechnungsnummerVon=ListenKriterien.Zahlfeld(0);
		/// <summary>
		/// The upper number field starts at 999999999, so it covers every invoice number up to that
		/// value.
		/// </summary>
		private TextBox TextBoxRechnungsnummerBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxDatei=new TextBox();

		public RechnungsjournalControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Rechnungsdatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Rechnungsnummer von",TextBoxRechnungsnummerVon,TextBoxRechnungsnummerBis);
			k.Zeile("Datei",TextBoxDatei,null);
			TextBoxDatei.Size=new Size(325,20);
			// The default file lies in the user's Personal folder.
			TextBoxDatei.Text=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Rechnungsjournal.csv");
			// AddDays(1 - Day) moves today back to the first of the month: on the 17th it adds -16
			// days; the upper picker keeps its default of today.
			DateTimePickerDatumVon.Value=DateTime.Today.AddDays(1-DateTime.Today.Day);
			HeaderText="Rechnungsjournal";
			ProgID="A290:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
			AddMenuItem("Speichern",new EventHandler(Speichern),Shortcut.CtrlS);
		}

		private void Print(object sender, EventArgs e)
		{
			Report.Print();
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(Report);
		}

		private void Speichern(object sender, EventArgs e)
		{
			Report.Save(TextBoxDatei.Text);
		}

		private DAL.Rechnungsjournal.Reports.Rechnungsjournal Report
		{
			get
			{
				// Only the date part of each picker is passed; 0 and int.MaxValue, the widest
				// bounds on each side, are passed as the second arguments for the lower and upper
				// number.
				return new DAL.Rechnungsjournal.Reports.Rechnungsjournal(_FirmenDaten,new RechnungsjournalViewList(_FirmenDaten,
					DateTimePickerDatumVon.Value.Date,DateTimePickerDatumBis.Value.Date,
					ListenKriterien.Zahl(TextBoxRechnungsnummerVon,0),ListenKriterien.Zahl(TextBoxRechnungsnummerBis,int.MaxValue)));
			}
		}
	}
}
