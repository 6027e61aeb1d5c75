using System;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Lagerbuchhaltung.Forms;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Bildschirm der Inventur eines Stichtags; der Stichtag steht auf dem letzten, an dem ein
	/// Artikelbestand abgespeichert wurde
	/// </summary>
	public class InventurKriterienControl : KriterienControl
	{
		protected ComboBox ComboBoxSortierung;

		public InventurKriterienControl(FirmenDaten fd) : base(fd)
		{
			StichtagZeile("Inventurstichtag");
		}

		public override void InitViewLists()
		{
			base.InitViewLists();
			DatumStichtag.Value=Inventur.LetzterStichtag(_FirmenDaten);
		}

		/// <summary>
		/// Auswahl der Sortierung in der Reihenfolge von InventurViewListSortColumns
		/// </summary>
		protected void SortierungZeile()
		{
			ComboBoxSortierung=new ComboBox();
			ComboBoxSortierung.DropDownStyle=ComboBoxStyle.DropDownList;
			ComboBoxSortierung.Width=184;
			ComboBoxSortierung.Items.AddRange(new object[] {"Lagerplatz, Artikelnummer", "Lagerplatz, Matchcode", "Warengruppe, Artikelnummer", "Warengruppe, Matchcode"});
			ComboBoxSortierung.SelectedIndex=0;
			Zeile("Sortierung",ComboBoxSortierung,null);
		}

		protected InventurViewListSortColumns SortColumn
		{
			get { return (InventurViewListSortColumns)ComboBoxSortierung.SelectedIndex; }
		}

		/// <summary>
		/// Die Inventur des gewählten Stichtags
		/// </summary>
		protected Inventur Inventur
		{
			get { return new Inventur(_FirmenDaten,DatumStichtag.Value); }
		}

		/// <summary>
		/// Text der Meldungen: das Datum des Stichtags
		/// </summary>
		protected string Stichtag
		{
			get { return DatumStichtag.Value.ToShortDateString(); }
		}
	}
}
