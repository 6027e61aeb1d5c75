/*
 * Collects the filter ranges, sort order, condensing choice and print options for an article
 * statistic, and turns them into an ArtikelStatistik report. The constructor lays the controls out
 * in labelled rows through ListenKriterien, sets the defaults and hooks up the print and preview
 * menu entries. Both handlers rebuild the report from the current control values through Report,
 * so every print or preview reflects the mask as it stands at that moment. Between calls the
 * controls hold all the state.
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
	/// Artikelstatistik (T1): Menge und Wert der Rechnungspositionen je Artikel bzw. Warengruppe im letzten Monat,
	/// im Zeitraum und im Vorjahreszeitraum, in den Bereichen von Artikel, Warengruppe, Kunde, Vertreter, Branche,
	/// Kundengruppe, Verkaufsgebiet und PLZ, sortiert und mit Zwischensummen nach dem Sortierkriterium; Vorschau und Druck
	/// </summary>
	public class Artikelstatistik : ControlBaseFirmenDaten, ControlPrint
	{
		/// <summary>
		/// The Von date is set to 1 January of the current year in the constructor; the Bis picker
		/// keeps its initial value.
		/// </summary>
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		/// <summary>
		/// Number fields are created with the value passed to Zahlfeld, so the upper bounds start
		/// at 999999999 or 999999 while Report later hands int.MaxValue to Zahl for the same
		/// fields.
		/// </summary>
		private TextBox TextBoxArtikelnummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxArtikelnummerBis=ListenKriterien.Zahlfeld(999999999);
		/// <summary>
		/// Free input of single article numbers, separated by commas; Report turns it into a quoted
		/// list.
		/// </summary>
		private TextBox TextBoxArtikelnummern=new TextBox();
		private TextBox TextBoxWarengruppeVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxWarengruppeBis=ListenKriterien.Zahlfeld(999999);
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
		/// Unlike the other bounds, the postcode bounds are plain text boxes and are passed on as
		/// trimmed text, not through Zahl; Bis is prefilled with "99999" in the constructor.
		/// </summary>
		private TextBox TextBoxPLZVon=new TextBox();
		private TextBox TextBoxPLZBis=new TextBox();
		/// <summary>
		/// Report passes ComboBoxSortierung.Text, so these labels themselves are the sort criterion
		/// the report receives. ComboBoxVerdichtung is read by SelectedIndex, so reordering its
		/// items changes which flag is set.
		/// </summary>
		private ComboBox ComboBoxSortierung=ListenKriterien.Auswahl("Artikelnummer","Kunde","Vertreter","Branche","Kundengruppe","Verkaufsgebiet","Postleitzahl");
		private ComboBox ComboBoxVerdichtung=ListenKriterien.Auswahl("Artikelnummer","Warengruppe");
		/// <summary>
		/// Each checkbox maps to exactly one flag of the restrictions; only
		/// CheckBoxAktuelleAufträge starts checked.
		/// </summary>
		private CheckBox CheckBoxAktuelleAufträge=new CheckBox();
		private CheckBox CheckBoxWarenempfänger=new CheckBox();
		private CheckBox CheckBoxRohaufschlag=new CheckBox();
		private CheckBox CheckBoxKopfblatt=new CheckBox();

		public Artikelstatistik(FirmenDaten fd) : base(fd)
		{
			// Each Zeile call pairs a label with a Von control and an optional Bis control; null
			// marks rows with a single control.
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Zeitraum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Artikelnummer von",TextBoxArtikelnummerVon,TextBoxArtikelnummerBis);
			k.Zeile("Artikelnummern (1,2,…)",TextBoxArtikelnummern,null);
			k.Zeile("Warengruppe von",TextBoxWarengruppeVon,TextBoxWarengruppeBis);
			k.Zeile("Kundennummer von",TextBoxKundeVon,TextBoxKundeBis);
			k.Zeile("Vertreter von",TextBoxVertreterVon,TextBoxVertreterBis);
			k.Zeile("Branche von",TextBoxBrancheVon,TextBoxBrancheBis);
			k.Zeile("Kundengruppe von",TextBoxKundengruppeVon,TextBoxKundengruppeBis);
			k.Zeile("Verkaufsgebiet von",TextBoxVerkaufsgebietVon,TextBoxVerkaufsgebietBis);
			k.Zeile("Postleitzahl von",TextBoxPLZVon,TextBoxPLZBis);
			k.Zeile("Sortierung",ComboBoxSortierung,null);
			k.Zeile("verdichten auf",ComboBoxVerdichtung,null);
			k.Zeile("inkl. aktuelle Aufträge",CheckBoxAktuelleAufträge,null);
			k.Zeile("nach Warenempfänger",CheckBoxWarenempfänger,null);
			k.Zeile("Rohaufschlag drucken",CheckBoxRohaufschlag,null);
			k.Zeile("Kopfblatt drucken",CheckBoxKopfblatt,null);
			// Defaults are set after the rows are built.
			TextBoxPLZBis.Text="99999";
			CheckBoxAktuelleAufträge.Checked=true;
			DateTimePickerDatumVon.Value=new DateTime(DateTime.Today.Year,1,1);
			HeaderText="Artikelstatistik";
			ProgID="S010:";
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
		private ArtikelStatistik Report()
		{
			// Builds the restrictions from the current control values and hands them, together
			// with the company data, to the report.
			ArtikelReportRestrictions r=new ArtikelReportRestrictions();
			r.DatumVon=DateTimePickerDatumVon.Value.Date;
			// The Bis date is stretched to the last second of the chosen day: day D at 00:00, plus
			// one day, minus one second, gives D 23:59:59, so invoices from any time on that day
			// are included.
			r.DatumBis=DateTimePickerDatumBis.Value.Date.AddDays(1).AddSeconds(-1);
			// Both bounds are converted with ArtikelnummerConverter.ToDBValue, so they are
			// compared in the stored format, not the displayed one.
			r.ArtikelVon=ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerVon.Text.Trim());
			r.ArtikelBis=ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerBis.Text.Trim());
			r.Artikelnummerliste=TextBoxArtikelnummern.Text.Trim();
			r.ArtikelnummerlisteDB="";
			// Builds a comma-separated list of quoted, converted numbers: input "12, ,7" splits
			// into "12", " " and "7"; the blank entry is skipped, giving
			// "'"+ToDBValue("12")+"','"+ToDBValue("7")+"'". Single quotes are removed from each
			// entry before conversion, and empty input leaves ArtikelnummerlisteDB as "".
			foreach(string nummer in r.Artikelnummerliste.Split(','))
				if(nummer.Trim()!="")
					r.ArtikelnummerlisteDB+=(r.ArtikelnummerlisteDB=="" ? "'" : ",'")+ArtikelnummerConverter.ToDBValue(nummer.Trim().Replace("'",""))+"'";
			// 0 and int.MaxValue are passed to Zahl for the lower and upper end of every numeric
			// range.
			r.WarengruppeVon=ListenKriterien.Zahl(TextBoxWarengruppeVon,0);
			r.WarengruppeBis=ListenKriterien.Zahl(TextBoxWarengruppeBis,int.MaxValue);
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
			r.PLZVon=TextBoxPLZVon.Text.Trim();
			r.PLZBis=TextBoxPLZBis.Text.Trim();
			r.Sortierkriterium=ComboBoxSortierung.Text;
			// Index 0 sets the article flag and index 1 the product group flag; with no selection
			// (index -1) both stay false.
			r.ArtikelnummerVerdichten=ComboBoxVerdichtung.SelectedIndex==0;
			r.WarengruppeVerdichten=ComboBoxVerdichtung.SelectedIndex==1;
			r.InklAktuelleAuftraege=CheckBoxAktuelleAufträge.Checked;
			r.WarenEmpfaenger=CheckBoxWarenempfänger.Checked;
			r.Rohaufschlag=CheckBoxRohaufschlag.Checked;
			r.KopfblattDrucken=CheckBoxKopfblatt.Checked;
			return new ArtikelStatistik(_FirmenDaten,r);
		}
	}
}
