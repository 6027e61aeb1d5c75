/*
 * Screen for entering counted quantities. It lists every inventory row of the key date and copies
 * the selected row's count and remark into the input fields. On save it hands them to
 * Inventur.Zählen, which books the difference as a stock movement and stores the count. The list
 * is then read again and the next row is selected, so counts can be typed in row after row.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;
using Teslab.DoubleTextBox;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Inventurmengenerfassung (I2): zu jeder Zeile der Inventur des Stichtags die gezählte Menge;
	/// der Unterschied wird als Lagerbewegung gebucht
	/// </summary>
	public class InventurControl : InventurKriterienControl
	{
		protected DoubleTextBox TextBoxInventurmenge;
		protected TextBox TextBoxBemerkung;
		protected ListView ListViewInventur;
		/// <summary>
		/// Holds the rows in the same order as the ListView items, because a selected ListView
		/// index is used directly as an index here; Lesen must fill both together.
		/// </summary>
		private InventurViewList _Zeilen;

		public InventurControl(FirmenDaten fd) : base(fd)
		{
			DatumStichtag.ValueChanged+=new EventHandler(Stichtag_Changed);
			TextBoxInventurmenge=new DoubleTextBox();
			TextBoxInventurmenge.AllowNegativeNumbers=true;
			Zeile("Gezählte Menge",TextBoxInventurmenge,null);
			TextBoxBemerkung=new TextBox();
			TextBoxBemerkung.Width=410;
			Zeile("Bemerkung",TextBoxBemerkung,null);
			ListViewInventur=new ListView();
			ListViewInventur.View=View.Details;
			ListViewInventur.FullRowSelect=true;
			ListViewInventur.MultiSelect=false;
			ListViewInventur.HideSelection=false;
			foreach(string spalte in new string[] {"Lagerplatz", "Artikel", "Bezeichnung", "Prod-ID", "Bestand", "Gezählt", "Bemerkung"})
				ListViewInventur.Columns.Add(spalte,spalte=="Bezeichnung" ? 200 : 80,HorizontalAlignment.Left);
			ListViewInventur.SetBounds(8,86,700,400);
			ListViewInventur.Anchor=AnchorStyles.Top|AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Bottom;
			ListViewInventur.SelectedIndexChanged+=new EventHandler(Zeile_Selected);
			Panel.Controls.Add(ListViewInventur);
			HeaderText="Inventurmengenerfassung";
			AddMenuItem("Speichern",new EventHandler(Speichern_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			base.InitViewLists();
			Lesen(0);
		}

		/// <summary>
		/// Liest die Inventur des Stichtags nach Lagerplatz und Artikelnummer und wählt die Zeile
		/// </summary>
		private void Lesen(int Zeile)
		{
			// Reads with the widest int bounds for Lager and Warengruppe and fixed string bounds,
			// not with range fields of the screen.
			_Zeilen=new InventurViewList(_FirmenDaten,int.MinValue,int.MaxValue,int.MinValue,int.MaxValue,"","ZZZZZZZZZZZZZZZZZZZZ","","99999999999999999999",DatumStichtag.Value.Date);
			ListViewInventur.Items.Clear();
			for(int i=0;i<_Zeilen.Count;i++)
			{
				InventurItemView z=_Zeilen[i];
				ListViewInventur.Items.Add(new ListViewItem(new string[] {z.Lagerplatz, z.Artikelnummer, z.Bezeichnung, z.ProduktionsID,
					z.Bestand.ToString("#,##0.00"), z.Inventurbestand.ToString("#,##0.00"), z.Bemerkung}));
			}
			if(Zeile<ListViewInventur.Items.Count)
				ListViewInventur.Items[Zeile].Selected=true;
		}

		private void Stichtag_Changed(object sender, EventArgs e)
		{
			// Null until the first Lesen. Setting the key date in base.InitViewLists fires this
			// handler before that, and the first read then follows in InitViewLists itself.
			if(_Zeilen!=null)
				Lesen(0);
		}

		private void Zeile_Selected(object sender, EventArgs e)
		{
			if(ListViewInventur.SelectedIndices.Count==0)
				return;
			InventurItemView z=_Zeilen[ListViewInventur.SelectedIndices[0]];
			TextBoxInventurmenge.Value=z.Inventurbestand;
			TextBoxBemerkung.Text=z.Bemerkung;
			TextBoxInventurmenge.Focus();
			TextBoxInventurmenge.SelectAll();
		}

		private void Speichern_Click(object sender, EventArgs e)
		{
			if(ListViewInventur.SelectedIndices.Count==0)
				return;
			int zeile=ListViewInventur.SelectedIndices[0];
			Inventur.Zählen(_Zeilen[zeile],TextBoxInventurmenge.Value,TextBoxBemerkung.Text);
			// Selects the following row. After the last row the index is past the end, so nothing
			// is selected.
			Lesen(zeile+1);
		}
	}
}
