/*
 * Screen that sets one devaluation percentage on the stored inventory rows of the chosen key date
 * within the screen's ranges for Lager, Warengruppe, Lagerplatz and Artikel, and reports how many
 * rows it changed.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;
using Teslab.DoubleTextBox;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Inventurabwertung (I4): Abwertung in Prozent für die Zeilen der Inventur in den Bereichen
	/// </summary>
	public class InventurAbwertungControl : InventurKriterienControl
	{
		protected DoubleTextBox TextBoxAbwertung;

		public InventurAbwertungControl(FirmenDaten fd) : base(fd)
		{
			Bereichszeilen();
			TextBoxAbwertung=new DoubleTextBox();
			Zeile("Abwertung in %",TextBoxAbwertung,null);
			HeaderText="Inventurabwertung";
			AddMenuItem("Abwerten",new EventHandler(Abwerten_Click),Shortcut.F6);
		}

		private void Abwerten_Click(object sender, EventArgs e)
		{
			// The percentage replaces any earlier value on the matched rows; it is not added to
			// it.
			int n=Inventur.Abwerten(LagerVon.Nummer,LagerBis.Nummer,WarengruppeVon.Nummer,WarengruppeBis.Nummer,
				TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,ArtikelVon,ArtikelBis,TextBoxAbwertung.Value);
			MessageBox.Show(n+" Zeilen der Inventur vom "+Stichtag+" um "+TextBoxAbwertung.Value+" % abgewertet.","Inventurabwertung");
		}
	}
}
