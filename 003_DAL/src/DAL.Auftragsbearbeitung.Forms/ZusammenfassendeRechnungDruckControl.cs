/*
 * Builds a combined invoice over one customer's delivery notes in a date range. Report finds the
 * customer by number and queries the order headers that have a delivery note in the range. It
 * loads each header and turns it into a ZMRPosition holding the note number, date, gross amount
 * and net per tax rate. Print and PrintPreview both use Report and do nothing when it returns
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Auftragsbearbeitung.Reports;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;

namespace DAL.Auftragsbearbeitung.Forms
{
	/// <summary>
	/// Zusammenfassende Rechnung (A7): fasst die Lieferscheine eines Kunden im Datumsbereich in einer Rechnung
	/// zusammen (je Lieferschein Netto und Umsatzsteuer je Satz und Brutto); Vorschau und Druck
	/// </summary>
	public class ZusammenfassendeRechnungDruckControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxKundennummer=new TextBox();
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		private DateTimePicker DateTimePickerRechnungsdatum=new DateTimePicker();

		public ZusammenfassendeRechnungDruckControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Kundennummer",TextBoxKundennummer,null);
			k.Zeile("Lieferscheindatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Rechnungsdatum",DateTimePickerRechnungsdatum,null);
			// Sets the start to the first day of the current month: on the 17th, AddDays(1-17)
			// goes back 16 days to the 1st.
			DateTimePickerDatumVon.Value=DateTime.Today.AddDays(1-DateTime.Today.Day);
			HeaderText="Zusammenfassende Rechnung";
			ProgID="A285:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		private void Print(object sender, EventArgs e)
		{
			ZusammenfassendeRechnung r=Report;
			if(r!=null)
				r.Print();
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			ZusammenfassendeRechnung r=Report;
			if(r!=null)
				MLReportPreview.Show(r);
		}

		/// <summary>
		/// Die Rechnung über die Lieferscheine; null ohne Kunde
		/// </summary>
		private ZusammenfassendeRechnung Report
		{
			get
			{
				KontakteViewList kunden=_FirmenDaten.KundenViewList;
				// -1 is the default given to ListenKriterien.Zahl. When no customer is found,
				// Report returns null, so Print and PrintPreview do nothing.
				int i=kunden.IndexOf(KontakteViewListSortColumns.Nummer,ListenKriterien.Zahl(TextBoxKundennummer,-1),true);
				if(i<0)
					return null;
				// Selects only order headers with a Lieferscheinnummer other than 0 in the date
				// range, sorted by that number. Bis plus one day, compared with <, includes the
				// whole last day.
				SqlCommand cmd=_FirmenDaten.Tabellennamen.Command(_FirmenDaten.Database.ServerConnection,
					"SELECT ID FROM $KOPFZEILEN$ WHERE Kopfzeilenart = @Art AND KundenID = @Kunde AND Lieferscheinnummer <> 0 "+
					"AND Lieferscheindatum >= @Von AND Lieferscheindatum < @Bis ORDER BY Lieferscheinnummer");
				cmd.Parameters.Add(new SqlParameter("@Art",(int)Kopfzeilenart.Auftrag));
				cmd.Parameters.Add(new SqlParameter("@Kunde",kunden[i].ID));
				cmd.Parameters.Add(new SqlParameter("@Von",DateTimePickerDatumVon.Value.Date));
				cmd.Parameters.Add(new SqlParameter("@Bis",DateTimePickerDatumBis.Value.Date.AddDays(1)));
				// The IDs are collected and the reader is closed before any Kopfzeile is loaded,
				// so each Refresh runs after this query has finished.
				List<Guid> ids=new List<Guid>();
				using(IDataReader r=cmd.ExecuteReader())
					while(r.Read())
						ids.Add(r.GetGuid(0));
				ArrayList lieferscheine=new ArrayList();
				string währung="";
				foreach(Guid id in ids)
				{
					Kopfzeile k=new Kopfzeile(_FirmenDaten,Kopfzeilenart.Auftrag);
					k.Refresh(id);
					ZMRPosition z=new ZMRPosition();
					z.Belegnummer=k.Lieferscheinnummer;
					z.Belegdatum=k.Lieferscheindatum;
					string ust="";
					// Builds the text for SetUSTPositionen by listing, for each pair, the Value
					// and then the Key, all separated by newlines. Pairs 19→100 and 7→50 give
					// "100\n19\n50\n7".
					foreach(KeyValuePair<double,double> satz in k.NettoJeSteuersatz)
						ust+=(ust=="" ? "" : "\n")+satz.Value.ToString()+"\n"+satz.Key.ToString();
					z.SetUSTPositionen(k.Bruttobetrag,ust);
					// The currency of the last delivery note that has one is used for the whole
					// invoice.
					if(k.Währung!=null)
						währung=k.Währung.Bezeichnung;
					lieferscheine.Add(z);
				}
				// Even with no matching notes, the invoice is still built, with an empty list and
				// an empty currency.
				return new ZusammenfassendeRechnung(kunden[i],DateTimePickerRechnungsdatum.Value.Date,lieferscheine,_FirmenDaten,währung,
					DateTimePickerDatumVon.Value.Date,DateTimePickerDatumBis.Value.Date);
			}
		}
	}
}
