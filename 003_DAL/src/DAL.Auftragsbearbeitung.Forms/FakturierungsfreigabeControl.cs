/*
 * Turns delivery notes into invoices. The F8 menu item walks every Lieferschein Kopfzeile whose
 * number lies in the entered range. For each one still without an invoice number, it calls
 * Rechnung and collects the resulting numbers for the result label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konfiguration;

namespace DAL.Auftragsbearbeitung.Forms
{
	/// <summary>
	/// Fakturierungsfreigabe (A7): gibt die Lieferscheine im Nummernbereich, die noch keine Rechnung haben,
	/// zur Fakturierung frei: jeder Auftrag bekommt seine Rechnung (verrechnet wird die gelieferte Menge)
	/// </summary>
	public class FakturierungsfreigabeControl : ControlBaseFirmenDaten
	{
		/// <summary>
		/// The range defaults to 0 through 999999999, which covers every delivery note number
		/// unless the user narrows it.
		/// </summary>
		private TextBox TextBoxLieferscheinVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxLieferscheinBis=ListenKriterien.Zahlfeld(999999999);
		private Label LabelErgebnis=new Label();

		public FakturierungsfreigabeControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Lieferschein von",TextBoxLieferscheinVon,TextBoxLieferscheinBis);
			k.Zeile("",LabelErgebnis,null);
			LabelErgebnis.Size=new Size(500,60);
			HeaderText="Fakturierungsfreigabe";
			ProgID="A265:";
			AddMenuItem("Freigeben",new EventHandler(Freigeben_Click),Shortcut.F8);
		}

		private void Freigeben_Click(object sender, EventArgs e)
		{
			string rechnungen="";
			// The bounds come from the two text fields, with 0 and int.MaxValue passed as the
			// defaults to ListenKriterien.Zahl.
			foreach(Kopfzeile k in Belegfolge.Belege(_FirmenDaten,Belegart.Lieferschein,
				ListenKriterien.Zahl(TextBoxLieferscheinVon,0),ListenKriterien.Zahl(TextBoxLieferscheinBis,int.MaxValue)))
				if(k.Rechnungsnummer==0)
				{
					// Reached only when Rechnungsnummer is 0, meaning the note has no invoice yet,
					// so a second run skips notes already invoiced.
					k.Rechnung();
					// Rechnung has assigned the number to k by this point. Each number is appended
					// with a leading space, so invoices 101 and 102 give " 101 102".
					rechnungen+=" "+k.Rechnungsnummer;
				}
			// An empty collection means no note in the range needed an invoice.
			LabelErgebnis.Text=rechnungen=="" ? "Keine Lieferscheine freizugeben." : "Freigegeben, Rechnungen:"+rechnungen;
		}
	}
}
