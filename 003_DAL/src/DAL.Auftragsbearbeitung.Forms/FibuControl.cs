/*
 * Exports unposted invoices from the open-items table to a semicolon-separated text file and flags
 * each exported item so the next run leaves it out. Übergeben_Click reads the items through
 * OffenePostenItem.Lesen. It writes one line per item, looking up customer and currency names in
 * the cached lists, then sets Fibu and saves the item.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Auftragsbearbeitung.Forms
{
	/// <summary>
	/// Fibu-Übergabe (A7): schreibt die abgeschlossenen Rechnungen (Offene Posten) im Datumsbereich, die noch
	/// nicht übergeben sind, als Datei für die Buchhaltung (je Zeile durch ";" getrennt: Rechnungsnummer,
	/// Rechnungsdatum, Kundennummer, Name, Netto, Umsatzsteuer, Brutto, Währung, Fällig) und merkt sie als übergeben
	/// </summary>
	public class FibuControl : ControlBaseFirmenDaten
	{
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		private TextBox TextBoxDatei=new TextBox();
		private Label LabelErgebnis=new Label();

		public FibuControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Rechnungsdatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Datei",TextBoxDatei,null);
			k.Zeile("",LabelErgebnis,null);
			TextBoxDatei.Size=new Size(325,20);
			LabelErgebnis.Size=new Size(500,60);
			// The default file is Fibu.csv in the user's documents folder; the field can be edited
			// before export.
			TextBoxDatei.Text=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Fibu.csv");
			HeaderText="Fibu-Übergabe";
			ProgID="A275:";
			AddMenuItem("Übergeben",new EventHandler(Übergeben_Click),Shortcut.F8);
		}

		private void Übergeben_Click(object sender, EventArgs e)
		{
			KontakteViewList kunden=_FirmenDaten.KundenViewList;
			KonstantenViewList konstanten=_FirmenDaten.Konstanten.Alle;
			int n=0;
			// Passing false for append overwrites an existing file on each run, and
			// Encoding.Default writes in the system's ANSI code page. NOT Fibu keeps already
			// exported items out. The upper bound is the day after Bis, compared with <, so
			// invoices dated anywhere on the Bis day are included: Bis 31.3. gives Beleg_Datum <
			// 1.4.
			using(StreamWriter w=new StreamWriter(TextBoxDatei.Text,false,Encoding.Default))
				foreach(OffenePostenItem op in OffenePostenItem.Lesen(_FirmenDaten,"NOT Fibu AND Beleg_Datum >= @Von AND Beleg_Datum < @Bis",
					new SqlParameter("@Von",DateTimePickerDatumVon.Value.Date),new SqlParameter("@Bis",DateTimePickerDatumBis.Value.Date.AddDays(1))))
				{
					// An unknown customer (index -1) still gets a line, with empty number and name
					// fields; a missing currency likewise gives an empty field.
					int k=kunden.IndexOf(op.KundenID);
					KonstantenItemView währung=konstanten[op.Währung];
					// Net is derived as Auftragswert minus USTBetrag, so 119.00 and 19.00 give
					// 100.00. F2 formats with the current culture's decimal separator. Trim drops
					// the trailing space when Vorname is empty.
					w.WriteLine(string.Join(";",new string[] {op.Beleg_Nummer.ToString(),op.Beleg_Datum.ToShortDateString(),
						k<0 ? "" : kunden[k].Nummer.ToString(),k<0 ? "" : (kunden[k].Zuname+" "+kunden[k].Vorname).Trim(),
						(op.Auftragswert-op.USTBetrag).ToString("F2"),op.USTBetrag.ToString("F2"),op.Auftragswert.ToString("F2"),
						währung==null ? "" : währung.Bezeichnung,op.Fällig.ToShortDateString()}));
					// Each item is flagged and saved right after its line is written. An exception
					// midway therefore leaves the earlier items flagged and the later ones
					// untouched.
					op.Fibu=true;
					op.Update();
					n++;
				}
			LabelErgebnis.Text=n+" Rechnungen übergeben.";
		}
	}
}
