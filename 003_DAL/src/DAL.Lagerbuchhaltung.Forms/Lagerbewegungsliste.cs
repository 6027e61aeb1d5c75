/*
 * Builds the criteria form for the stock movement list report and prints or previews it. The date
 * range starts on the first of the current month and ends on the picker's default date.
 * InitViewLists lets the base prepare its lists first and then fills the Satzart from/to pair.
 * Report() copies every field into LagerbewegungslisteRestrictions, and Print and PrintPreview
 * both use a freshly built report.
 */
using System;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Lagerbuchhaltung.Reports;
using Teslab.DoubleTextBox;

namespace DAL.Lagerbuchhaltung.Forms
{
	/// <summary>
	/// Lagerbewegungsliste (L4): die Lagerbewegungen eines Zeitraums je Artikel
	/// </summary>
	public class Lagerbewegungsliste : KriterienControl, ControlPrint
	{
		protected DateTimePicker DatumVon;
		protected DateTimePicker DatumBis;
		protected ComboBoxKonstante ComboBoxSatzartVon;
		protected ComboBoxKonstante ComboBoxSatzartBis;
		protected DoubleTextBox TextBoxAbgängeGrösser;
		protected ComboBox ComboBoxSortierung;
		protected CheckBox CheckBoxKopfblatt;

		public Lagerbewegungsliste(FirmenDaten fd) : base(fd)
		{
			DatumVon=new DateTimePicker();
			DatumVon.Format=DateTimePickerFormat.Short;
			DatumVon.Width=120;
			// First day of the current month. For example, if today is 17.05 the range starts on
			// 01.05.
			DatumVon.Value=new DateTime(DateTime.Today.Year,DateTime.Today.Month,1);
			DatumBis=new DateTimePicker();
			DatumBis.Format=DateTimePickerFormat.Short;
			DatumBis.Width=120;
			Zeile("Datum von",DatumVon,DatumBis);
			ComboBoxSatzartVon=Auswahl();
			ComboBoxSatzartBis=Auswahl();
			Zeile("Satzart von",ComboBoxSatzartVon,ComboBoxSatzartBis);
			LagerZeile();
			ArtikelZeile();
			LagerplatzZeile();
			TextBoxAbgängeGrösser=new DoubleTextBox();
			Zeile("Mengen grösser",TextBoxAbgängeGrösser,null);
			ComboBoxSortierung=new ComboBox();
			ComboBoxSortierung.DropDownStyle=ComboBoxStyle.DropDownList;
			ComboBoxSortierung.Width=184;
			ComboBoxSortierung.Items.AddRange(new object[] {"Artikelnummer", "Datum"});
			ComboBoxSortierung.SelectedIndex=0;
			Zeile("Sortierung",ComboBoxSortierung,null);
			CheckBoxKopfblatt=Ankreuzfeld("");
			Zeile("Kopfblatt drucken",CheckBoxKopfblatt,null);
			HeaderText="Lagerbewegungsliste";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		public override void InitViewLists()
		{
			base.InitViewLists();
			// The Satzart pair is filled from the Lagerbewegungsart constants, which are the same
			// ones the entry form uses.
			Füllen(ComboBoxSatzartVon,ComboBoxSatzartBis,_FirmenDaten.Konstanten.Lagerbewegungsart);
		}

		public void Print(object sender, EventArgs e)
		{
			Report().Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(Report());
		}

		private DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste Report()
		{
			LagerbewegungslisteRestrictions k=new LagerbewegungslisteRestrictions();
			k.DatumVon=DatumVon.Value.Date;
			// Extends the end to the last tick of the day, so movements stamped with a time on
			// that day are included. For example, 31.05 00:00 plus one day minus one tick gives
			// 31.05 23:59:59.9999999.
			k.DatumBis=DatumBis.Value.Date.AddDays(1).AddTicks(-1);
			k.SatzartVon=Gewählt(ComboBoxSatzartVon,0);
			k.SatzartBis=Gewählt(ComboBoxSatzartBis,0);
			k.LagerVon=LagerVon;
			k.LagerBis=LagerBis;
			// Article numbers are trimmed here, while the Lagerplatz bounds below are passed
			// untrimmed.
			k.ArtikelVon=TextBoxArtikelnummerVon.Text.Trim();
			k.ArtikelBis=TextBoxArtikelnummerBis.Text.Trim();
			k.LagerplatzVon=TextBoxLagerplatzVon.Text;
			k.LagerplatzBis=TextBoxLagerplatzBis.Text;
			k.Abgänge_grösser=TextBoxAbgängeGrösser.Value;
			// The list is DropDownList with only "Artikelnummer" and "Datum", so the text is
			// always one of these two names.
			k.Sortierkriterium=ComboBoxSortierung.Text;
			k.Kopfblatt=CheckBoxKopfblatt.Checked;
			return new DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste(_FirmenDaten,k);
		}
	}
}
