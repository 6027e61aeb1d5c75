/*
 * Builds a criteria form for offer lists and turns its input into one MLReport for printing or
 * preview. The constructor lays out the fields with ListenKriterien and binds F8 and F9 to Print
 * and PrintPreview. Both handlers go through the Report property, which reads the current field
 * values and creates a new report object on every access.
 */
using System;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Auftrag.Reports;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Angebotslisten (A6): die Angebote in den Bereichen von Angebots-, Kundennummer und Angebotsdatum
	/// gesamt, mit Tagessummen, mit Einzelpositionen oder als Einzelblätter; Vorschau und Druck
	/// </summary>
	public class AngebotsListenControl : ControlBaseFirmenDaten
	{
		/// <summary>
		/// The prefilled bounds cover 0 to 999999999. A field cleared by the user falls back in
		/// Report to 0 or int.MaxValue.
		/// </summary>
		private TextBox TextBoxAngebotsnummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxAngebotsnummerBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxKundennummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundennummerBis=ListenKriterien.Zahlfeld(999999999);
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		private ComboBox ComboBoxListe=ListenKriterien.Auswahl("Gesamt","Tagessummen","Einzelpositionen","Einzelblätter");

		public AngebotsListenControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Angebotsnummer von",TextBoxAngebotsnummerVon,TextBoxAngebotsnummerBis);
			k.Zeile("Kundennummer von",TextBoxKundennummerVon,TextBoxKundennummerBis);
			k.Zeile("Angebotsdatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Liste",ComboBoxListe,null);
			// The start date becomes the first of the current month: on the 17th, AddDays(1 - 17)
			// goes back 16 days. The end date keeps the picker's default, the current day.
			DateTimePickerDatumVon.Value=DateTime.Today.AddDays(1-DateTime.Today.Day);
			HeaderText="Angebotslisten";
			ProgID="A061:";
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

		/// <summary>
		/// Die gewählte Liste über die Bereiche der Maske
		/// </summary>
		private MLReport Report
		{
			get
			{
				// Text that is empty or not a whole number falls back: a bad lower bound becomes 0
				// and a bad upper bound int.MaxValue, which leaves the range without an upper
				// limit.
				int von=ListenKriterien.Zahl(TextBoxAngebotsnummerVon,0);
				int bis=ListenKriterien.Zahl(TextBoxAngebotsnummerBis,int.MaxValue);
				int kvon=ListenKriterien.Zahl(TextBoxKundennummerVon,0);
				int kbis=ListenKriterien.Zahl(TextBoxKundennummerBis,int.MaxValue);
				// Date drops the time part the pickers carry, so the report receives whole days.
				DateTime dvon=DateTimePickerDatumVon.Value.Date;
				DateTime dbis=DateTimePickerDatumBis.Value.Date;
				// Index 1 is Tagessummen. Indexes 2 and 3 share AngebotslisteEinzelposition and
				// differ only in the last flag, which is true for Einzelblätter. Index 0, or any
				// other index, yields the overall list.
				switch(ComboBoxListe.SelectedIndex)
				{
					case 1:
						return new AngebotslisteGesamtTagessummen(_FirmenDaten,von,bis,kvon,kbis,dvon,dbis);
					case 2:
						return new AngebotslisteEinzelposition(_FirmenDaten,von,bis,kvon,kbis,dvon,dbis,false);
					case 3:
						return new AngebotslisteEinzelposition(_FirmenDaten,von,bis,kvon,kbis,dvon,dbis,true);
					default:
						return new AngebotslisteGesamt(_FirmenDaten,von,bis,kvon,kbis,dvon,dbis);
				}
			}
		}
	}
}
