using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.DateTimeKWPicker
{
	/// <summary>
	/// Datumsauswahl, die neben dem Datum die Kalenderwoche zeigt. Über DataBindings an "Value" bindbar.
	/// </summary>
	public class DateTimeKWPicker : UserControl
	{
		private DateTimePicker DateTimePickerDatum;
		private Label LabelKW;

		/// <summary>Wird ausgelöst, wenn sich Value ändert.</summary>
		public event EventHandler ValueChanged;

		public DateTimeKWPicker()
		{
			DateTimePickerDatum=new DateTimePicker();
			LabelKW=new Label();

			DateTimePickerDatum.Dock=DockStyle.Fill;
			DateTimePickerDatum.ValueChanged+=new EventHandler(DateTimePickerDatum_ValueChanged);
			LabelKW.Dock=DockStyle.Right;
			LabelKW.Width=56;
			LabelKW.TextAlign=ContentAlignment.MiddleRight;

			Controls.Add(DateTimePickerDatum);
			Controls.Add(LabelKW);
			Size=new Size(288, 24);
			AnzeigeKW();
		}

		/// <summary>
		/// Kalenderwoche nach DIN 1355 / ISO 8601: Woche ab Montag, die erste Woche hat vier Tage im neuen Jahr
		/// </summary>
		public static int KalenderWoche(DateTime Datum)
		{
			// Donnerstag derselben Woche liegt immer im Jahr der Kalenderwoche
			DateTime donnerstag=Datum.Date.AddDays(3-((int)Datum.DayOfWeek+6)%7);
			return (donnerstag.DayOfYear-1)/7+1;
		}

		[Bindable(true)]
		public DateTime Value
		{
			get { return DateTimePickerDatum.Value; }
			set { DateTimePickerDatum.Value=value; }
		}

		private void DateTimePickerDatum_ValueChanged(object sender, EventArgs e)
		{
			AnzeigeKW();
			if(ValueChanged!=null) ValueChanged(this, e);
		}

		private void AnzeigeKW()
		{
			LabelKW.Text="KW "+KalenderWoche(DateTimePickerDatum.Value);
		}
	}
}
