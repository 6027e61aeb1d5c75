/*
 * Builds dunning letters for customers in a number range. Mahnungen reads every item that is still
 * open, groups the items by customer, and raises the Mahnzahl of each item due before the
 * Mahndatum. It then creates one Mahnung per customer that has at least one such item. Drucken
 * passes Buchen true, so the raised levels are saved; Vorschau passes false, so the levels change
 * only in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag.Forms;
using DAL.Auftragsbearbeitung.Reports;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Auftragsbearbeitung.Forms
{
	/// <summary>
	/// Mahnungsdruck (A7): je Kunde im Nummernbereich mit Posten, die am Mahndatum fällig und offen sind,
	/// eine Mahnung der nächsten Mahnstufe; der Druck (nicht die Vorschau) setzt die Mahnstufe der Posten
	/// </summary>
	public class MahnungDruckControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxKundennummerVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxKundennummerBis=ListenKriterien.Zahlfeld(999999999);
		private DateTimePicker DateTimePickerMahndatum=new DateTimePicker();
		private CheckBox CheckBoxMahnspesen=new CheckBox();

		public MahnungDruckControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Kundennummer von",TextBoxKundennummerVon,TextBoxKundennummerBis);
			k.Zeile("Mahndatum",DateTimePickerMahndatum,null);
			k.Zeile("Mahnspesen",CheckBoxMahnspesen,null);
			CheckBoxMahnspesen.Checked=true;
			HeaderText="Mahnungsdruck";
			ProgID="A260:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		private void Print(object sender, EventArgs e)
		{
			// Printing builds the letters with Buchen true, which saves the raised Mahnzahl; each
			// call reads the items again from the database.
			foreach(MLReport report in Mahnungen(true))
				report.Print();
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			// Preview passes false, so Mahnzahl is raised only on freshly read in-memory items and
			// repeated previews show the same level.
			foreach(MLReport report in Mahnungen(false))
				MLReportPreview.Show(report);
		}

		/// <summary>
		/// Die Mahnungen; jeder fällige Posten steigt um eine Mahnstufe, gespeichert nur mit Buchen
		/// </summary>
		private List<Mahnung> Mahnungen(bool Buchen)
		{
			DateTime mahndatum=DateTimePickerMahndatum.Value.Date;
			// Only items with at least half a cent still open count. The customer range is applied
			// through each customer's Nummer in $ADRESSEN$.
			List<OffenePostenItem> offen=OffenePostenItem.Lesen(_FirmenDaten,
				"KundenID IN (SELECT ID FROM $ADRESSEN$ WHERE Nummer BETWEEN @Von AND @Bis) AND abs(Auftragswert - Zahlung) >= 0.005",
				new SqlParameter("@Von",ListenKriterien.Zahl(TextBoxKundennummerVon,0)),
				new SqlParameter("@Bis",ListenKriterien.Zahl(TextBoxKundennummerBis,int.MaxValue)));
			KontakteViewList kunden=_FirmenDaten.KundenViewList;
			KonstantenViewList konstanten=_FirmenDaten.Konstanten.Alle;
			List<Mahnung> mahnungen=new List<Mahnung>();
			// i advances only in the inner loop, which consumes one run of consecutive items with
			// the same KundenID. Grouping therefore depends on Lesen returning a customer's items
			// next to each other.
			for(int i=0;i<offen.Count;)
			{
				Guid kunde=offen[i].KundenID;
				ArrayList fällig=new ArrayList();
				double saldo=0;
				for(;i<offen.Count && offen[i].KundenID==kunde;i++)
				{
					// The balance includes every open item of the customer, including those not
					// yet due.
					saldo+=offen[i].Offen;
					// Items due on or after the Mahndatum are not overdue. With Mahndatum 15.3.,
					// an item due 10.3. is dunned and an item due 15.3. is not.
					if(offen[i].Fällig>=mahndatum)
						continue;
					// Mahnzahl 1 becomes 2 here, so the letter shows the next dunning level.
					offen[i].Mahnzahl++;
					if(Buchen)
						offen[i].Update();
					fällig.Add(offen[i]);
				}
				int k=kunden.IndexOf(kunde);
				// A customer gets no letter when no item is overdue or when the customer is
				// missing from KundenViewList.
				if(fällig.Count==0 || k<0)
					continue;
				// The currency name is taken from the first overdue item of the group.
				KonstantenItemView währung=konstanten[((OffenePostenItem)fällig[0]).Währung];
				mahnungen.Add(new Mahnung(kunden[k],mahndatum,fällig,saldo,_FirmenDaten,CheckBoxMahnspesen.Checked,währung==null ? "" : währung.Bezeichnung));
			}
			return mahnungen;
		}
	}
}
