/*
 * Screen that asks a yes/no question and then deletes all inventory rows of the chosen key date
 * and reports their count; stock movements already booked by counting stay in place.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Inventur löschen (I5): die Inventur eines Stichtags; die gebuchten Lagerbewegungen bleiben
	/// </summary>
	public class InventurLöschenControl : InventurKriterienControl
	{
		public InventurLöschenControl(FirmenDaten fd) : base(fd)
		{
			HeaderText="Inventur löschen";
			AddMenuItem("Löschen",new EventHandler(Löschen_Click),Shortcut.F7);
		}

		private void Löschen_Click(object sender, EventArgs e)
		{
			if(MessageBox.Show("Die Inventur vom "+Stichtag+" löschen?","Inventur löschen",MessageBoxButtons.YesNo)!=DialogResult.Yes)
				return;
			// Returns 0 when no row exists for the key date.
			int n=Inventur.Löschen();
			MessageBox.Show(n+" Zeilen der Inventur vom "+Stichtag+" gelöscht.","Inventur löschen");
		}
	}
}
