/*
 * Exports a CSV of invoiced quantities, litres and net values per customer and article for one
 * Warengruppe and a date range. The SQL joins current and archived headers and positions. Rows
 * with the same customer and article text are summed in memory, and the file keeps the order in
 * which those keys first appear, which is the query's order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftrag;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Auftragsbearbeitung;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// CocaCola-Statistik (Getränkehandel): exportiert, was die Kunden im Zeitraum von den Artikeln einer
	/// Warengruppe (den Coca-Cola-Produkten) verrechnet bekamen, je Kunde und Artikel mit Menge, Litern
	/// (Menge mal Litermenge des Artikels) und Nettowert, aus den Rechnungen samt Archiv in eine CSV-Datei.
	/// </summary>
	public class CocaColaStatistik : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		/// <summary>
		/// Only Auftrag headers with an invoice number above 0 and a Rechnungsdatum in [Von, Bis)
		/// count. Positions without an article are dropped. Litermenge falls back to 0 when the
		/// article row is missing, and the ORDER BY groups rows by customer number, then article
		/// number.
		/// </summary>
		private const string Rechnungspositionen=
			"SELECT a.Nummer, a.Zuname, a.Vorname, a.Strasse, a.PLZ, a.Ort, p.Artikelnummer, p.Bezeichnung, p.Liefermenge, p.Preis, p.Verrechnungsmenge, "+
			"p.Konditionenrabatt, p.Sonderrabatt, p.Biersteuer, COALESCE(ar.Litermenge, 0) "+
			"FROM (SELECT ID, KundenID, Kopfzeilenart, Rechnungsnummer, Rechnungsdatum FROM $KOPFZEILEN$ "+
			"UNION ALL SELECT ID, KundenID, Kopfzeilenart, Rechnungsnummer, Rechnungsdatum FROM $KOPFZEILENARCHIV$) k "+
			"JOIN (SELECT * FROM $POSITIONEN$ UNION ALL SELECT * FROM $POSITIONENARCHIV$) p ON p.KopfzeileID = k.ID "+
			"JOIN $ADRESSEN$ a ON a.ID = k.KundenID LEFT JOIN $ARTIKEL$ ar ON ar.ID = p.ArtikelID "+
			"WHERE k.Kopfzeilenart = @Auftrag AND k.Rechnungsnummer > 0 AND k.Rechnungsdatum >= @Von AND k.Rechnungsdatum < @Bis "+
			"AND p.ArtikelID IS NOT NULL AND p.Warengruppe = @Warengruppe ORDER BY a.Nummer, p.Artikelnummer";

		private Label LabelVon;
		private DateTimePicker DateVon;
		private Label LabelBis;
		private DateTimePicker DateBis;
		private Label LabelWarengruppe;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWarengruppe;
		private Label LabelErgebnis;

		public CocaColaStatistik(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Statistik exportieren",new EventHandler(Exportieren),Shortcut.F6);
		}

		private void InitializeComponent()
		{
			LabelVon=new Label();
			DateVon=new DateTimePicker();
			LabelBis=new Label();
			DateBis=new DateTimePicker();
			LabelWarengruppe=new Label();
			ComboBoxWarengruppe=new DAL.Konstante.Forms.ComboBoxKonstante();
			LabelErgebnis=new Label();
			SuspendLayout();
			LabelVon.Location=new System.Drawing.Point(8,8);
			LabelVon.Size=new System.Drawing.Size(160,21);
			LabelVon.Text="Von Rechnungsdatum";
			DateVon.Format=DateTimePickerFormat.Short;
			DateVon.Location=new System.Drawing.Point(168,8);
			DateVon.Size=new System.Drawing.Size(120,20);
			DateVon.Value=new DateTime(DateTime.Today.Year,DateTime.Today.Month,1).AddMonths(-1);
			LabelBis.Location=new System.Drawing.Point(304,8);
			LabelBis.Size=new System.Drawing.Size(40,21);
			LabelBis.Text="bis";
			DateBis.Format=DateTimePickerFormat.Short;
			DateBis.Location=new System.Drawing.Point(344,8);
			DateBis.Size=new System.Drawing.Size(120,20);
			DateBis.Value=new DateTime(DateTime.Today.Year,DateTime.Today.Month,1).AddDays(-1);
			LabelWarengruppe.Location=new System.Drawing.Point(8,36);
			LabelWarengruppe.Size=new System.Drawing.Size(160,21);
			LabelWarengruppe.Text="Warengruppe";
			ComboBoxWarengruppe.DropDownStyle=ComboBoxStyle.DropDownList;
			ComboBoxWarengruppe.Location=new System.Drawing.Point(168,36);
			ComboBoxWarengruppe.Size=new System.Drawing.Size(296,21);
			LabelErgebnis.Location=new System.Drawing.Point(8,72);
			LabelErgebnis.Size=new System.Drawing.Size(560,46);
			Controls.Add(LabelVon);
			Controls.Add(DateVon);
			Controls.Add(LabelBis);
			Controls.Add(DateBis);
			Controls.Add(LabelWarengruppe);
			Controls.Add(ComboBoxWarengruppe);
			Controls.Add(LabelErgebnis);
			HeaderText="CocaCola-Statistik";
			Name="CocaColaStatistik";
			Size=new System.Drawing.Size(576,128);
			ResumeLayout(false);
		}

		public override void InitViewLists()
		{
			if(DesignMode) return;
			ComboBoxWarengruppe.Konstanten=((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
			if(ComboBoxWarengruppe.Items.Count>0)
				ComboBoxWarengruppe.SelectedIndex=0;
		}

		private void Exportieren(object sender, EventArgs e)
		{
			if(ComboBoxWarengruppe.SelectedKonstante==null)
				return;
			SaveFileDialog sfd=new SaveFileDialog();
			sfd.Filter="CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
			sfd.FileName="CocaCola.csv";
			sfd.RestoreDirectory=true;
			if(sfd.ShowDialog()!=DialogResult.OK)
				return;

			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			SqlCommand cmd=fs.Tabellennamen.Command(fs.Database.ServerConnection,Rechnungspositionen);
			cmd.Parameters.Add(new SqlParameter("@Auftrag",(int)Kopfzeilenart.Auftrag));
			cmd.Parameters.Add(new SqlParameter("@Von",DateVon.Value.Date));
			// One day is added because the query uses Rechnungsdatum < @Bis, so invoices dated on
			// the chosen end day are still included.
			cmd.Parameters.Add(new SqlParameter("@Bis",DateBis.Value.Date.AddDays(1)));
			cmd.Parameters.Add(new SqlParameter("@Warengruppe",ComboBoxWarengruppe.SelectedKonstante.ID));

			// je Kunde und Artikel: Zeilenanfang, Menge, Liter, Nettowert
			List<string> zeilen=new List<string>();
			// Each key is the whole leading text of an output line. Its array holds Menge, Liter
			// and Nettowert in that order.
			Dictionary<string,double[]> summen=new Dictionary<string,double[]>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					// Identical customer and article fields give the same key, so multiple invoice
					// positions merge into a single output row.
					string zeile=r.GetInt32(0)+";"+(Text(r,1)+" "+Text(r,2)).Trim()+";"+Text(r,3)+";"+Text(r,4)+";"+Text(r,5)+";"+DAL.Statistik.Reports.ArtikelnummerConverter.ToView(Text(r,6))+";"+Text(r,7);
					if(!summen.ContainsKey(zeile))
					{
						zeilen.Add(zeile);
						summen.Add(zeile,new double[3]);
					}
					double menge=r.GetDouble(8);
					summen[zeile][0]+=menge;
					// Litres are quantity times the article's Litermenge, so 24 units of 0.5 give
					// 12.
					summen[zeile][1]+=menge*r.GetDouble(14);
					// Net value comes from Position.Positionswert, which receives price, quantity,
					// Verrechnungsmenge, Konditionenrabatt, Sonderrabatt and Biersteuer.
					summen[zeile][2]+=Position.Positionswert(r.GetDouble(9),menge,r.GetDouble(10),r.GetDouble(11),r.GetDouble(12),r.GetDouble(13));
				}

			// Written in the system's default ANSI encoding. Numbers use the current culture's
			// decimal separator.
			using(StreamWriter sw=new StreamWriter(sfd.FileName,false,Encoding.Default))
			{
				sw.WriteLine("Kundennummer;Name;Strasse;PLZ;Ort;Artikelnummer;Bezeichnung;Menge;Liter;Nettowert");
				foreach(string zeile in zeilen)
					sw.WriteLine(zeile+";"+summen[zeile][0].ToString("0.###")+";"+summen[zeile][1].ToString("0.###")+";"+summen[zeile][2].ToString("0.00"));
			}
			LabelErgebnis.Text="Exportiert in "+sfd.FileName+": "+zeilen.Count+" Zeilen";
		}

		/// <summary>
		/// Text der Spalte ohne Trennzeichen; leer für NULL
		/// </summary>
		private static string Text(IDataRecord r, int Spalte)
		{
			// Removes semicolons and quotes and flattens line breaks so each record stays a single
			// CSV line with fixed columns.
			return r.IsDBNull(Spalte) ? "" : r.GetString(Spalte).Trim().Replace(";","").Replace("\"","").Replace("\n"," ").Replace("\r","");
		}
	}
}
