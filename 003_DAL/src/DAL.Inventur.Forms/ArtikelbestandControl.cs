/*
 * Stores the article stock for the chosen ranges as the inventory of the entered Stichtag. It
 * refuses when that day already has a stored inventory.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Artikelbestand abspeichern (I1): der Bestand am Inventurstichtag wird der Bestand der Inventur
	/// </summary>
	public class ArtikelbestandControl : InventurKriterienControl
	{
		public ArtikelbestandControl(FirmenDaten fd) : base(fd)
		{
			Bereichszeilen();
			HeaderText="Artikelbestand abspeichern";
			AddMenuItem("Abspeichern",new EventHandler(Abspeichern_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			// Stichtag is reset to today each time the lists are set up, after the base has filled
			// the ranges.
			base.InitViewLists();
			DatumStichtag.Value=DateTime.Today;
		}

		private void Abspeichern_Click(object sender, EventArgs e)
		{
			// The property is read once, so the check and the save work on the same object.
			Inventur inventur=Inventur;
			if(inventur.Vorhanden)
			{
				MessageBox.Show("Für den "+Stichtag+" ist schon ein Artikelbestand abgespeichert. Bitte erst diese Inventur löschen.","Artikelbestand abspeichern");
				return;
			}
			int n=inventur.ArtikelbestandAbspeichern(LagerVon.Nummer,LagerBis.Nummer,WarengruppeVon.Nummer,WarengruppeBis.Nummer,
				TextBoxLagerplatzVon.Text,TextBoxLagerplatzBis.Text,ArtikelVon,ArtikelBis);
			// n is the count returned by the save, shown to the user as the number of stored
			// stocks.
			MessageBox.Show(n+" Bestände zum "+Stichtag+" abgespeichert.","Artikelbestand abspeichern");
		}
	}
}
