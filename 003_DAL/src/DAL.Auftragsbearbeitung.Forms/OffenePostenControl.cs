/*
 * Lists open items for a customer number range and books payments against them. Anzeigen_Click
 * loads the items into Posten and fills ListViewPosten in the same order, so a list row index is
 * also an index into Posten. Zahlung_Click relies on that to find the selected item, saves the
 * payment and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;

namespace DAL.Auftragsbearbeitung.Forms
{
	/// <summary>
	/// Offene Posten (A7): die noch nicht bezahlten Rechnungen der Kunden im Nummernbereich; eine Zahlung
	/// wird auf den gewählten Posten gebucht
	/// </summary>
	public class OffenePostenControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxKundennummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundennummerBis=ListenKriterien.Zahlfeld(999999999);
		private TextBox TextBoxZahlung=new TextBox();
		private DateTimePicker DateTimePickerBezahltAm=new DateTimePicker();
		private ListView ListViewPosten=new ListView();
		/// <summary>
		/// Kept in step with the ListView rows; it is replaced on each Anzeigen and stays empty
		/// until the first one.
		/// </summary>
		private List<OffenePostenItem> Posten=new List<OffenePostenItem>();

		public OffenePostenControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Kundennummer von",TextBoxKundennummerVon,TextBoxKundennummerBis);
			k.Zeile("Zahlung",TextBoxZahlung,null);
			k.Zeile("bezahlt am",DateTimePickerBezahltAm,null);
			k.Zeile("",ListViewPosten,null);
			ListViewPosten.View=View.Details;
			ListViewPosten.FullRowSelect=true;
			ListViewPosten.MultiSelect=false;
			ListViewPosten.Size=new System.Drawing.Size(640,300);
			// Every column is right-aligned; Kunde is 120 pixels wide and the others are 70.
			foreach(string spalte in new string[] {"Kunde","Rechnung","Datum","Fällig","Betrag","Zahlung","offen","Mahnstufe"})
				ListViewPosten.Columns.Add(spalte,spalte=="Kunde" ? 120 : 70,HorizontalAlignment.Right);
			HeaderText="Offene Posten";
			ProgID="A250:";
			AddMenuItem("Anzeigen",new EventHandler(Anzeigen_Click),Shortcut.F5);
			AddMenuItem("Zahlung buchen",new EventHandler(Zahlung_Click),Shortcut.F8);
		}

		private void Anzeigen_Click(object sender, EventArgs e)
		{
			// Uses the same filter as dunning: items with at least half a cent open, for customers
			// whose Nummer lies in the range.
			Posten=OffenePostenItem.Lesen(_FirmenDaten,
				"KundenID IN (SELECT ID FROM $ADRESSEN$ WHERE Nummer BETWEEN @Von AND @Bis) AND abs(Auftragswert - Zahlung) >= 0.005",
				new SqlParameter("@Von",ListenKriterien.Zahl(TextBoxKundennummerVon,0)),
				new SqlParameter("@Bis",ListenKriterien.Zahl(TextBoxKundennummerBis,int.MaxValue)));
			ListViewPosten.Items.Clear();
			KontakteViewList kunden=_FirmenDaten.KundenViewList;
			foreach(OffenePostenItem op in Posten)
			{
				int k=kunden.IndexOf(op.KundenID);
				ListViewPosten.Items.Add(new ListViewItem(new string[] {k<0 ? "" : kunden[k].Nummer+" "+kunden[k].Zuname,op.Beleg_Nummer.ToString(),op.Beleg_Datum.ToShortDateString(),
					op.Fällig.ToShortDateString(),op.Auftragswert.ToString("N2"),op.Zahlung.ToString("N2"),op.Offen.ToString("N2"),op.Mahnzahl.ToString()}));
			}
		}

		/// <summary>
		/// Bucht den Betrag im Feld Zahlung auf den gewählten Posten
		/// </summary>
		private void Zahlung_Click(object sender, EventArgs e)
		{
			double betrag;
			// Nothing happens when no row is selected or when double.TryParse, which uses the
			// current culture, cannot read the amount.
			if(ListViewPosten.SelectedIndices.Count==0 || !double.TryParse(TextBoxZahlung.Text,out betrag))
				return;
			OffenePostenItem op=Posten[ListViewPosten.SelectedIndices[0]];
			// The amount is added to what was paid before. For Auftragswert 119.00 with 50 already
			// paid, 69.00 stays open; paying the 69 brings the open amount under half a cent, so
			// the item drops out on reload. BezahltAm always takes the date of the latest payment.
			op.Zahlung+=betrag;
			op.BezahltAm=DateTimePickerBezahltAm.Value.Date;
			op.Update();
			TextBoxZahlung.Text="";
			// Reloading also refreshes Posten, so the row indices match again for the next
			// payment.
			Anzeigen_Click(sender,e);
		}
	}
}
