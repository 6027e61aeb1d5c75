/*
 * Builds a criteria form for order lists and turns its input into one MLReport for printing or
 * preview. ListenKriterien lays out the ranges and options in the constructor, and F8 and F9 go to
 * Print and PrintPreview. Both call Report, which reads every field anew and picks one of eight
 * report classes. The archive box chooses between the classes with and without OhneArchiv, and the
 * list type and the PLZ box decide the rest.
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
	/// Auftragslisten (A6): die Aufträge (mit oder ohne Archiv) in den Bereichen von Auftrags-, Kundennummer,
	/// PLZ und Auftrags- bzw. Lieferdatum, sortiert nach dem Datum (und auf Wunsch nach der PLZ), gesamt,
	/// mit Tagessummen, mit Einzelpositionen oder als Einzelblätter; Vorschau und Druck
	/// </summary>
	public class AuftragsListenControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxAuftragsnummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxAuftragsnummerBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxKundennummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundennummerBis=ListenKriterien.Zahlfeld(999999999);
		/// <summary>
		/// The PLZ range defaults to 0 to 99999, and Report falls back to the same bounds for text
		/// that is not a whole number.
		/// </summary>
		private TextBox TextBoxPLZVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxPLZBis=ListenKriterien.Zahlfeld(99999);
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		/// <summary>
		/// Index 0 filters by order date and index 1 by delivery date; Report turns this into the
		/// lieferdatum flag.
		/// </summary>
		private ComboBox ComboBoxSortierung=ListenKriterien.Auswahl("Auftragsdatum","Lieferdatum");
		private CheckBox CheckBoxNachPLZ=new CheckBox();
		private CheckBox CheckBoxArchiv=new CheckBox();
		private ComboBox ComboBoxListe=ListenKriterien.Auswahl("Gesamt","Tagessummen","Einzelpositionen","Einzelblätter");

		public AuftragsListenControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Auftragsnummer von",TextBoxAuftragsnummerVon,TextBoxAuftragsnummerBis);
			k.Zeile("Kundennummer von",TextBoxKundennummerVon,TextBoxKundennummerBis);
			k.Zeile("PLZ von",TextBoxPLZVon,TextBoxPLZBis);
			k.Zeile("Datum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Datum ist",ComboBoxSortierung,null);
			k.Zeile("nach PLZ sortiert",CheckBoxNachPLZ,null);
			k.Zeile("inkl. Archiv",CheckBoxArchiv,null);
			k.Zeile("Liste",ComboBoxListe,null);
			// The archive is included unless the user clears this box.
			CheckBoxArchiv.Checked=true;
			// The start date is the first of the current month: on the 9th, AddDays(1 - 9) goes
			// back 8 days. The end date stays at the picker's default, today.
			DateTimePickerDatumVon.Value=DateTime.Today.AddDays(1-DateTime.Today.Day);
			HeaderText="Auftragslisten";
			ProgID="A062:";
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
				int von=ListenKriterien.Zahl(TextBoxAuftragsnummerVon,0);
				int bis=ListenKriterien.Zahl(TextBoxAuftragsnummerBis,int.MaxValue);
				int kvon=ListenKriterien.Zahl(TextBoxKundennummerVon,0);
				int kbis=ListenKriterien.Zahl(TextBoxKundennummerBis,int.MaxValue);
				int pvon=ListenKriterien.Zahl(TextBoxPLZVon,0);
				int pbis=ListenKriterien.Zahl(TextBoxPLZBis,99999);
				DateTime dvon=DateTimePickerDatumVon.Value.Date;
				DateTime dbis=DateTimePickerDatumBis.Value.Date;
				// Only index 1 sets lieferdatum; index 0 leaves it false.
				bool lieferdatum=ComboBoxSortierung.SelectedIndex==1;
				bool plz=CheckBoxNachPLZ.Checked;
				bool archiv=CheckBoxArchiv.Checked;
				// Each branch casts its first operand to MLReport so the conditional operator has
				// a common type for the two report classes.
				switch(ComboBoxListe.SelectedIndex)
				{
					case 1:
						// Tagessummen with PLZ sorting uses the PLZ report with its last flag set
						// to true. The default branch uses the same class with false for the
						// overall list.
						if(plz)
							return archiv ? (MLReport)new AuftragslisteGesamtPLZ(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,true)
								: new AuftragslisteOhneArchivGesamtPLZ(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,true);
						return archiv ? (MLReport)new AuftragslisteGesamtTagessummen(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false)
							: new AuftragslisteOhneArchivGesamtTagessummen(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false);
					// Einzelpositionen and Einzelblätter share one class and are told apart by
					// einzelblätter. Here plz is passed through as a flag rather than choosing a
					// separate class.
					case 2:
					case 3:
						bool einzelblätter=ComboBoxListe.SelectedIndex==3;
						return archiv ? (MLReport)new AuftragslisteEinzelposition(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,plz,einzelblätter)
							: new AuftragslisteOhneArchivEinzelposition(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,plz,einzelblätter);
					// Index 0, or any other index, gives the PLZ report with false when sorting by
					// PLZ, and the plain overall list otherwise.
					default:
						if(plz)
							return archiv ? (MLReport)new AuftragslisteGesamtPLZ(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false)
								: new AuftragslisteOhneArchivGesamtPLZ(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false);
						return archiv ? (MLReport)new AuftragslisteGesamt(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false)
							: new AuftragslisteOhneArchivGesamt(_FirmenDaten,von,bis,kvon,kbis,pvon,pbis,dvon,dbis,lieferdatum,false);
				}
			}
		}
	}
}
