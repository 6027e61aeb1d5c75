using System;
using System.Windows.Forms;
using DAL.Firmendaten;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Minusbestand auf Null (I3): jeder negative Bestand wird mit einer Lagerbewegung der Satzart
	/// Inventur am Stichtag auf null gebucht
	/// </summary>
	public class NegativBestandNullControl : InventurKriterienControl
	{
		public NegativBestandNullControl(FirmenDaten fd) : base(fd)
		{
			HeaderText="Minusbestand auf Null";
			AddMenuItem("Ausführen",new EventHandler(Ausführen_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			base.InitViewLists();
			DatumStichtag.Value=DateTime.Today;
		}

		private void Ausführen_Click(object sender, EventArgs e)
		{
			int n=Inventur.NegativBestandNull();
			MessageBox.Show(n+" negative Bestände zum "+Stichtag+" auf null gebucht.","Minusbestand auf Null");
		}
	}
}
