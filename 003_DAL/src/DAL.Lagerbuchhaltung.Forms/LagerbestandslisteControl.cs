/*
 * Builds the criteria form for the stock list report and prints or previews it. The constructor
 * adds the base range rows, then the price and cover-sheet checkboxes, then the F8 and F9 menu
 * items. Print and PrintPreview each call Report(), which builds a new report from what the form
 * shows at that moment. The sort order is fixed to Warengruppe.
 */
using System;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Lagerbuchhaltung.Reports;

namespace DAL.Lagerbuchhaltung.Forms
{
	/// <summary>
	/// Lagerbestandsliste (L3): Bestände je Artikel nach Warengruppen, mit Summen je Warengruppe
	/// </summary>
	public class LagerbestandslisteControl : KriterienControl, ControlPrint
	{
		protected CheckBox CheckBoxMitPreis;
		protected CheckBox CheckBoxKopfblatt;

		public LagerbestandslisteControl(FirmenDaten fd) : base(fd)
		{
			Bereichszeilen();
			CheckBoxMitPreis=Ankreuzfeld("Menge, Preis und Betrag statt Verpackungsmenge");
			CheckBoxMitPreis.Width=300;
			Zeile("Mit Preis",CheckBoxMitPreis,null);
			CheckBoxKopfblatt=Ankreuzfeld("");
			Zeile("Kopfblatt drucken",CheckBoxKopfblatt,null);
			HeaderText="Lagerbestandsliste";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		public void Print(object sender, EventArgs e)
		{
			// A new report is built on every call, so criteria changed since the last print are
			// used.
			Report().Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(Report());
		}

		private Lagerbestandsliste Report()
		{
			LagerbestandslisteRestrictions k=new LagerbestandslisteRestrictions();
			k.LagerVon=LagerVon.Nummer;
			k.LagerBis=LagerBis.Nummer;
			k.WarengruppeVon=WarengruppeVon.Nummer;
			k.WarengruppeBis=WarengruppeBis.Nummer;
			k.LagerplatzVon=TextBoxLagerplatzVon.Text;
			k.LagerplatzBis=TextBoxLagerplatzBis.Text;
			k.ArtikelVon=ArtikelVon;
			k.ArtikelBis=ArtikelBis;
			// Fixed value; this form offers no sort choice.
			k.Sortierkriterium="nach Warengruppe";
			k.MitPreis=CheckBoxMitPreis.Checked;
			k.Kopfblatt=CheckBoxKopfblatt.Checked;
			return new Lagerbestandsliste(_FirmenDaten,k);
		}
	}
}
