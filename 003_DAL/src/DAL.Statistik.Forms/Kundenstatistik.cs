/*
 * Collects the filter ranges, sort order, condensing choice and print options for a customer
 * statistic, and turns them into a KundenStatistik report. The constructor lays the controls out
 * in labelled rows through ListenKriterien, sets the defaults and hooks up the print and preview
 * menu entries. Both handlers build a fresh report from the current control values through Report,
 * so nothing is cached between prints. Unlike the article statistic, there are no article, product
 * group or postcode filters.
 */
using System;
using System.Windows.Forms;
using DAL.Auftrag.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Statistik.Reports;

namespace DAL.Statistik.Forms
{
	/// <summary>
	/// Kundenstatistik (T2): Umsatz der Rechnungen je Kunde (auf Kundennummer, Warengruppe, Artikelnummer oder
	/// Rechnung verdichtet) im letzten Monat, im Zeitraum und im Vorjahr, in den Bereichen von Kunde, Vertreter,
	/// Branche, Kundengruppe und Verkaufsgebiet, sortiert nach dem Sortierkriterium; Vorschau und Druck
	/// </summary>
	public class Kundenstatistik : ControlBaseFirmenDaten, ControlPrint
	{
		/// <summary>
		/// The Von date is set to 1 January of the current year in the constructor; the Bis picker
		/// keeps its initial value.
		/// </summary>
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		/// <summary>
		/// Number fields start with the value passed to Zahlfeld (0 or 999999999 / 999999), while
		/// Report passes 0 and int.MaxValue to Zahl for the same fields.
		/// </summary>
		private TextBox TextBoxKundeVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundeBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxVertreterVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxVertreterBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxBrancheVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxBrancheBis=ListenKriterien.Zahlfeld(999999);
		private TextBox TextBoxKundengruppeVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundengruppeBis=ListenKriterien.Zahlfeld(999999);
		private TextBox TextBoxVerkaufsgebietVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxVerkaufsgebietBis=ListenKriterien.Zahlfeld(999999);
		/// <summary>
		/// Report passes the selected label text as the sort criterion, so renaming an item changes
		/// what the report receives.
		/// </summary>
		private ComboBox ComboBoxSortierung=ListenKriterien.Auswahl("Kunde","Vertreter","Branche","Kundengruppe","Verkaufsgebiet","Wert/Umsatz");
		/// <summary>
		/// Read by SelectedIndex: 0 customer number, 1 product group, 2 article number, 3 invoice;
		/// reordering the items changes which flag is set.
		/// </summary>
		private ComboBox ComboBoxVerdichtung=ListenKriterien.Auswahl("Kundennummer","Warengruppe","Artikelnummer","Rechnung");
		/// <summary>
		/// Each checkbox maps to exactly one flag of the restrictions; only
		/// CheckBoxAktuelleAufträge starts checked.
		/// </summary>
		private CheckBox CheckBoxAktuelleAufträge=new CheckBox();
		private CheckBox CheckBoxWarenempfänger=new CheckBox();
		private CheckBox CheckBoxRohaufschlag=new CheckBox();
		private CheckBox CheckBoxKopfblatt=new CheckBox();

		public Kundenstatistik(FirmenDaten fd) : base(fd)
		{
			// Each Zeile call pairs a label with a Von control and an optional Bis control; null
			// marks rows with a single control.
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Zeitraum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Kundennummer von",TextBoxKundeVon,TextBoxKundeBis);
			k.Zeile("Vertreter von",TextBoxVertreterVon,TextBoxVertreterBis);
			k.Zeile("Branche von",TextBoxBrancheVon,TextBoxBrancheBis);
			k.Zeile("Kundengruppe von",TextBoxKundengruppeVon,TextBoxKundengruppeBis);
			k.Zeile("Verkaufsgebiet von",TextBoxVerkaufsgebietVon,TextBoxVerkaufsgebietBis);
			k.Zeile("Sortierung",ComboBoxSortierung,null);
			k.Zeile("verdichten auf",ComboBoxVerdichtung,null);
			k.Zeile("inkl. aktuelle Aufträge",CheckBoxAktuelleAufträge,null);
			k.Zeile("nach Warenempfänger",CheckBoxWarenempfänger,null);
			k.Zeile("Rohaufschlag drucken",CheckBoxRohaufschlag,null);
			k.Zeile("Kopfblatt drucken",CheckBoxKopfblatt,null);
			CheckBoxAktuelleAufträge.Checked=true;
			DateTimePickerDatumVon.Value=new DateTime(DateTime.Today.Year,1,1);
			HeaderText="Kundenstatistik";
			ProgID="S020:";
			// F8 prints directly and F9 opens the preview; both go through Report.
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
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
		/// Die Statistik über die Bereiche der Maske; der Zeitraum reicht bis zum Ende des Bis-Tages
		/// </summary>
		private KundenStatistik Report()
		{
			// Builds the restrictions from the current control values and hands them, together
			// with the company data, to the report.
			KundenReportRestrictions r=new KundenReportRestrictions();
			r.DatumVon=DateTimePickerDatumVon.Value.Date;
			// The Bis date is stretched to the last second of the chosen day: day D at 00:00, plus
			// one day, minus one second, gives D 23:59:59, so invoices from any time on that day
			// are included.
			r.DatumBis=DateTimePickerDatumBis.Value.Date.AddDays(1).AddSeconds(-1);
			// 0 and int.MaxValue are passed to Zahl for the lower and upper end of every numeric
			// range.
			r.KundeVon=ListenKriterien.Zahl(TextBoxKundeVon,0);
			r.KundeBis=ListenKriterien.Zahl(TextBoxKundeBis,int.MaxValue);
			r.VertreterVon=ListenKriterien.Zahl(TextBoxVertreterVon,0);
			r.VertreterBis=ListenKriterien.Zahl(TextBoxVertreterBis,int.MaxValue);
			r.BrancheVon=ListenKriterien.Zahl(TextBoxBrancheVon,0);
			r.BrancheBis=ListenKriterien.Zahl(TextBoxBrancheBis,int.MaxValue);
			r.KundengruppeVon=ListenKriterien.Zahl(TextBoxKundengruppeVon,0);
			r.KundengruppeBis=ListenKriterien.Zahl(TextBoxKundengruppeBis,int.MaxValue);
			r.VerkaufsgebietVon=ListenKriterien.Zahl(TextBoxVerkaufsgebietVon,0);
			r.VerkaufsgebietBis=ListenKriterien.Zahl(TextBoxVerkaufsgebietBis,int.MaxValue);
			r.Sortierkriterium=ComboBoxSortierung.Text;
			// Exactly one of the four flags is true for a selected item; with no selection (index
			// -1) all four stay false.
			r.KundennummerVerdichten=ComboBoxVerdichtung.SelectedIndex==0;
			r.WarengruppeVerdichten=ComboBoxVerdichtung.SelectedIndex==1;
			r.ArtikelnummerVerdichten=ComboBoxVerdichtung.SelectedIndex==2;
			r.RechnungVerdichten=ComboBoxVerdichtung.SelectedIndex==3;
			r.InklAktuelleAuftraege=CheckBoxAktuelleAufträge.Checked;
			r.WarenEmpfaenger=CheckBoxWarenempfänger.Checked;
			r.Rohaufschlag=CheckBoxRohaufschlag.Checked;
			r.KopfblattDrucken=CheckBoxKopfblatt.Checked;
			return new KundenStatistik(_FirmenDaten,r);
		}
	}
}
