/*
 * Writes every invoice position with an article in a date range, taken from both current and
 * archived invoices, to a semicolon-separated file. Exportieren_Click takes the file name from the
 * mask, calls Exportieren and reports the returned row count in a message box. Exportieren runs
 * one SQL query, computes value and cost value for each row, fills a CsvExport row by column name
 * and writes the file only after the reader is done.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Statistik.Reports;

namespace DAL.Statistik.Forms
{
	/// <summary>
	/// Statistikdaten exportieren (T3): die Positionen der Rechnungen (auch im Archiv) im Zeitraum, die die
	/// Statistiken auswerten, als CSV-Datei (Trennzeichen ;, Kopfzeile) mit Kunde, Vertreter, Artikel,
	/// Warengruppe, Menge, Wert und Einstandswert; Gutschriften negativ
	/// </summary>
	public class CSVExportControl : ControlBaseFirmenDaten
	{
		private DateTimePicker DateTimePickerDatumVon=new DateTimePicker();
		private DateTimePicker DateTimePickerDatumBis=new DateTimePicker();
		private TextBox TextBoxDatei=new TextBox();

		public CSVExportControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Rechnungsdatum von",DateTimePickerDatumVon,DateTimePickerDatumBis);
			k.Zeile("Datei",TextBoxDatei,null);
			TextBoxDatei.Width=400;
			// The default target is Statistikdaten.csv in the user's Personal folder.
			TextBoxDatei.Text=Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),"Statistikdaten.csv");
			DateTimePickerDatumVon.Value=new DateTime(DateTime.Today.Year,1,1);
			HeaderText="Statistikdaten exportieren";
			ProgID="S040:";
			AddMenuItem("Exportieren",new EventHandler(Exportieren_Click),Shortcut.F8);
		}

		private void Exportieren_Click(object sender, EventArgs e)
		{
			// The path is trimmed the same way for the export and the message, so the message
			// names the file that was written.
			int n=Exportieren(TextBoxDatei.Text.Trim());
			MessageBox.Show(n+" Positionen nach "+TextBoxDatei.Text.Trim()+" exportiert.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Schreibt die Positionen in die Datei; gibt ihre Anzahl zurück
		/// </summary>
		private int Exportieren(string Datei)
		{
			FirmenDaten fd=_FirmenDaten;
			// Archive and current header and position tables are combined with UNION ALL, so both
			// feed the export. Only positions with an ArtikelID and headers with Kopfzeilenart 3
			// and a positive Rechnungsnummer are read. COALESCE turns a missing customer,
			// representative, product group or order type into 0 or "". The reader below addresses
			// columns by position 0 to 17, so changing the SELECT list order means changing those
			// indexes.
			SqlCommand cmd=fd.Tabellennamen.Command(fd.Database.ServerConnection,
				"SELECT ak.Rechnungsnummer, ak.Rechnungsdatum, COALESCE(kd.Nummer, 0), TRIM(COALESCE(kd.Vorname, '') || ' ' || COALESCE(kd.Zuname, '')), "+
				"COALESCE(ak.PLZ, ''), COALESCE(ak.Ort, ''), COALESCE(vert1.Nummer, 0), p.Artikelnummer, p.Bezeichnung, COALESCE(wgrp.Nummer, 0), "+
				"p.Liefermenge, p.Preis, p.Verrechnungsmenge, p.Konditionenrabatt, p.Sonderrabatt, p.Biersteuer, p.Einstandspreis, COALESCE(aa.Nummer, 0) "+
				"FROM (SELECT * FROM $KOPFZEILENARCHIV$ UNION ALL SELECT * FROM $KOPFZEILEN$) ak "+
				"JOIN (SELECT * FROM $POSITIONENARCHIV$ UNION ALL SELECT * FROM $POSITIONEN$) p ON p.KopfzeileID = ak.ID AND p.ArtikelID IS NOT NULL "+
				"LEFT JOIN $ADRESSEN$ kd ON kd.ID = ak.KundenID LEFT JOIN $ADRESSEN$ vert1 ON vert1.ID = ak.Vertreter1 "+
				"LEFT JOIN $KONSTANTEN$ wgrp ON wgrp.ID = p.Warengruppe LEFT JOIN $KONSTANTEN$ aa ON aa.ID = ak.Auftragsart "+
				"WHERE ak.Kopfzeilenart = 3 AND ak.Rechnungsnummer > 0 AND ak.Rechnungsdatum >= @Von AND ak.Rechnungsdatum < @Bis "+
				"ORDER BY ak.Rechnungsnummer, p.Positionsnummer");
			cmd.Parameters.Add(new SqlParameter("@Von",DateTimePickerDatumVon.Value.Date));
			// Bis is the start of the day after the chosen date and the query compares with <, so
			// the whole last day is included.
			cmd.Parameters.Add(new SqlParameter("@Bis",DateTimePickerDatumBis.Value.Date.AddDays(1)));
			CsvExport csv=new CsvExport(";",false,true);
			int n=0;
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					double menge=r.GetDouble(10);
					// A Verrechnungsmenge of 0 is treated as 1 so that the divisions below and in
					// Positionswert stay defined. Example: Menge 10, Einstandspreis 2.5,
					// Verrechnungsmenge 0 gives 10*2.5/1 = 25; with Verrechnungsmenge 100 it gives
					// 0.25.
					double verrechnungsmenge=r.GetDouble(12)==0 ? 1 : r.GetDouble(12);
					double wert=Position.Positionswert(r.GetDouble(11),menge,verrechnungsmenge,r.GetDouble(13),r.GetDouble(14),r.GetDouble(15));
					double einstandswert=menge*r.GetDouble(16)/verrechnungsmenge;
					// An Auftragsart number above 10 flips the sign of quantity, value and cost
					// value; a missing Auftragsart arrives as 0 and stays positive.
					int vorzeichen=r.GetInt32(17)>10 ? -1 : 1;
					csv.AddRow();
					csv["Rechnungsnummer"]=r.GetInt32(0).ToString();
					csv["Rechnungsdatum"]=r.GetDateTime(1).ToShortDateString();
					csv["Kundennummer"]=r.GetInt32(2).ToString();
					csv["Name"]=r.GetString(3);
					csv["PLZ"]=r.GetString(4);
					csv["Ort"]=r.GetString(5);
					csv["Vertreter"]=r.GetInt32(6).ToString();
					// The stored article number is converted back to its display form.
					csv["Artikelnummer"]=ArtikelnummerConverter.ToView(r.GetString(7));
					csv["Bezeichnung"]=r.GetString(8);
					csv["Warengruppe"]=r.GetInt32(9).ToString();
					// "0.###" keeps up to three decimals (12.5 gives "12.5"); the decimal
					// separator follows the current culture.
					csv["Menge"]=(vorzeichen*menge).ToString("0.###");
					csv["Wert"]=(vorzeichen*wert).ToString("0.00");
					csv["Einstandswert"]=(vorzeichen*einstandswert).ToString("0.00");
					n++;
				}
			// The file is written in Encoding.Default, the system's default encoding.
			csv.ExportToFile(Datei,Encoding.Default);
			return n;
		}
	}
}
