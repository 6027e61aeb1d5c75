/*
 * Reads the scans stored in a CS1504 scanner, groups identical barcodes, looks up their articles
 * and books them as stock movements. F5 runs Auslesen, which fills _Scans and the list box. F6
 * runs Buchen, which books only the scans that were found and then clears the scanner. _Scans is
 * shared by both steps. Buchen does nothing until Auslesen has filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Barcode CS1504 einlesen: liest die Scans des Scanners und bucht sie als Lagerbewegungen der
	/// gewählten Satzart (Konstante LAGERBEW; Wert "-" bucht ab). Ein Barcode ist, wie die
	/// Scanner-Artikeldatei ihn schreibt, Artikelnummer (6 Stellen) und Batchnummer (4 Stellen);
	/// jeder Scan zählt 1. Nach dem Buchen werden die Scans im Scanner gelöscht.
	/// </summary>
	public class BarcodeCS1504Einlesen : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		/// <summary>
		/// Ein gelesener Barcode mit seinem Artikel (Guid.Empty: nicht gefunden) und der Anzahl der Scans
		/// </summary>
		private class Scan
		{
			/// <summary>
			/// The raw 10-character code. It is also the grouping key in Auslesen, so identical
			/// codes become a single Scan.
			/// </summary>
			public string Barcode;
			/// <summary>
			/// Stays Guid.Empty when Artikel finds no matching article. Buchen skips those scans.
			/// </summary>
			public Guid ArtikelID;
			public string Text;
			/// <summary>
			/// Counts how often this barcode was scanned. It is incremented once per occurrence,
			/// starting from 0.
			/// </summary>
			public int Menge;
		}

		/// <summary>
		/// Holds the scans in order of first appearance. Buchen removes booked entries, so only
		/// unbooked ones stay listed.
		/// </summary>
		private List<Scan> _Scans=new List<Scan>();
		private Label LabelComPort;
		private NumericUpDown NumericComPort;
		private Label LabelSatzart;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxSatzart;
		private ListBox ListBoxScans;
		private Label LabelErgebnis;

		public BarcodeCS1504Einlesen(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Scanner auslesen",new EventHandler(Auslesen),Shortcut.F5);
			AddMenuItem("Buchen",new EventHandler(Buchen),Shortcut.F6);
		}

		/// <summary>
		/// Der CS1504 an der gewählten Schnittstelle
		/// </summary>
		private CS1504Scanner Scanner
		{
			// Builds a new scanner object on every access, using the COM port number currently
			// chosen (1 to 16).
			get { return new CS1504Scanner((int)NumericComPort.Value); }
		}

		private void InitializeComponent()
		{
			LabelComPort=new Label();
			NumericComPort=new NumericUpDown();
			LabelSatzart=new Label();
			ComboBoxSatzart=new DAL.Konstante.Forms.ComboBoxKonstante();
			ListBoxScans=new ListBox();
			LabelErgebnis=new Label();
			SuspendLayout();
			LabelComPort.Location=new System.Drawing.Point(8,8);
			LabelComPort.Size=new System.Drawing.Size(120,21);
			LabelComPort.Text="Schnittstelle COM";
			NumericComPort.Location=new System.Drawing.Point(136,8);
			NumericComPort.Size=new System.Drawing.Size(56,20);
			NumericComPort.Minimum=1;
			NumericComPort.Maximum=16;
			LabelSatzart.Location=new System.Drawing.Point(8,36);
			LabelSatzart.Size=new System.Drawing.Size(120,21);
			LabelSatzart.Text="Satzart";
			ComboBoxSatzart.DropDownStyle=ComboBoxStyle.DropDownList;
			ComboBoxSatzart.Location=new System.Drawing.Point(136,36);
			ComboBoxSatzart.Size=new System.Drawing.Size(184,21);
			ListBoxScans.Location=new System.Drawing.Point(8,64);
			ListBoxScans.Size=new System.Drawing.Size(560,160);
			ListBoxScans.Anchor=AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			ListBoxScans.Font=new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace,9F);
			LabelErgebnis.Location=new System.Drawing.Point(8,232);
			LabelErgebnis.Size=new System.Drawing.Size(560,23);
			LabelErgebnis.Anchor=AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
			Controls.Add(LabelComPort);
			Controls.Add(NumericComPort);
			Controls.Add(LabelSatzart);
			Controls.Add(ComboBoxSatzart);
			Controls.Add(ListBoxScans);
			Controls.Add(LabelErgebnis);
			HeaderText="Barcode CS1504 einlesen";
			Name="BarcodeCS1504Einlesen";
			Size=new System.Drawing.Size(576,264);
			ResumeLayout(false);
		}

		public override void InitViewLists()
		{
			// The designer has no FirmenDaten, so no constants are loaded there.
			if(DesignMode) return;
			KonstantenViewList satzarten=new KonstantenViewList();
			// Only the constants with Kennung LAGERBEW are offered as Satzart. The first one is
			// preselected if any exist.
			foreach(KonstantenItemView k in ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle)
				if(k.Kennung=="LAGERBEW")
					satzarten.Add(k);
			ComboBoxSatzart.Konstanten=satzarten;
			if(ComboBoxSatzart.Items.Count>0)
				ComboBoxSatzart.SelectedIndex=0;
		}

		private void Auslesen(object sender, EventArgs e)
		{
			string[] barcodes;
			try
			{
				// If reading fails, the message is shown and the previously read list stays
				// unchanged.
				barcodes=Scanner.Auslesen();
			}
			catch(Exception ex)
			{
				LabelErgebnis.Text=ex.Message;
				return;
			}
			_Scans.Clear();
			// Groups identical barcodes. Each new code is looked up once and appended in order of
			// first appearance, for example the codes A, A, B give two entries: A with Menge 2 and
			// B with Menge 1.
			Dictionary<string,Scan> scans=new Dictionary<string,Scan>();
			foreach(string barcode in barcodes)
			{
				if(!scans.ContainsKey(barcode))
				{
					scans.Add(barcode,Artikel(barcode));
					_Scans.Add(scans[barcode]);
				}
				scans[barcode].Menge++;
			}
			Anzeigen();
			LabelErgebnis.Text=barcodes.Length+" Scans gelesen";
		}

		/// <summary>
		/// Der Artikel zu Artikelnummer und Batchnummer des Barcodes
		/// </summary>
		private Scan Artikel(string Barcode)
		{
			Scan scan=new Scan();
			scan.Barcode=Barcode;
			scan.Text="nicht gefunden";
			int batchnummer;
			// Anything that is not exactly 10 characters, or whose last 4 characters don't parse
			// as a number, is kept as "nicht gefunden" and never queried.
			if(Barcode.Length!=10 || !int.TryParse(Barcode.Substring(6),out batchnummer))
				return scan;
			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			// Compares article numbers with leading zeros stripped on both sides, so barcode
			// "0012340042" matches article number "1234" with batch 42. Deleted articles are
			// excluded, and only the first returned row is used.
			SqlCommand cmd=fs.Tabellennamen.Command(fs.Database.ServerConnection,"SELECT a.ID, a.Artikelnummer, a.Bezeichnung FROM $ARTIKELBATCHNUMMER$ b "+
				"JOIN $ARTIKEL$ a ON a.ID = b.ArtikelID WHERE ltrim(b.Artikelnummer, '0') = ltrim(@Artikelnummer, '0') AND b.Batchnummer = @Batchnummer AND a.Gelöscht = 0");
			cmd.Parameters.Add(new SqlParameter("@Artikelnummer",Barcode.Substring(0,6)));
			cmd.Parameters.Add(new SqlParameter("@Batchnummer",batchnummer));
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					scan.ArtikelID=r.GetGuid(0);
					scan.Text=DAL.Statistik.Reports.ArtikelnummerConverter.ToView(r.GetString(1))+"  "+r.GetString(2);
				}
			return scan;
		}

		private void Anzeigen()
		{
			ListBoxScans.Items.Clear();
			foreach(Scan s in _Scans)
				ListBoxScans.Items.Add(s.Barcode+"  "+s.Menge.ToString().PadLeft(4)+"  "+s.Text);
		}

		/// <summary>
		/// Bucht je gefundenem Artikel eine Lagerbewegung von heute mit der Anzahl der Scans auf dem
		/// Lager des Artikels (ohne eins Lager 0) und löscht die Scans im Scanner. Nicht gefundene
		/// Barcodes bleiben in der Liste stehen.
		/// </summary>
		private void Buchen(object sender, EventArgs e)
		{
			KonstantenItemView satzart=ComboBoxSatzart.SelectedKonstante;
			if(satzart==null || _Scans.Count==0)
				return;
			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			int gebucht=0;
			// Iterates over a copy because booked scans are removed from _Scans inside the loop.
			foreach(Scan s in _Scans.ToArray())
			{
				if(s.ArtikelID==Guid.Empty)
					continue;
				// INSERT ... SELECT copies the description, Verrechnungsmenge and purchase price
				// from the article. When the article has no Lager, the constant LAGERNR with
				// Nummer 0 is used instead. A missing Lagerplatz becomes empty, and Auftragsart is
				// always the AUFTRAGART constant with Nummer 0.
				SqlCommand cmd=fs.Tabellennamen.Command(fs.Database.ServerConnection,
					"INSERT INTO $LAGERBEWEGUNGEN$ (ArtikelID, Artikelbezeichnung, Menge, Verrechnungsmenge, EK_Preis, Datum, Satzart, Lager, Lagerplatz, ProduktionsID, Auftragsart) "+
					"SELECT a.ID, a.Bezeichnung, @Menge, a.Verrechnungsmenge, a.Einkaufspreis, @Datum, @Satzart, "+
					"COALESCE(a.Lager, (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'LAGERNR' AND Nummer = 0)), COALESCE(a.Lagerplatz, ''), '', "+
					"(SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'AUFTRAGART' AND Nummer = 0) FROM $ARTIKEL$ a WHERE a.ID = @ArtikelID");
				// A Satzart whose trimmed Wert is "-" books the count as negative, so 3 scans
				// become -3.
				cmd.Parameters.Add(new SqlParameter("@Menge",(double)(satzart.Wert.Trim()=="-" ? -s.Menge : s.Menge)));
				cmd.Parameters.Add(new SqlParameter("@Datum",DateTime.Today));
				cmd.Parameters.Add(new SqlParameter("@Satzart",satzart.ID));
				cmd.Parameters.Add(new SqlParameter("@ArtikelID",s.ArtikelID));
				cmd.ExecuteNonQuery();
				_Scans.Remove(s);
				gebucht++;
			}
			try
			{
				// The scanner is cleared after the loop. If this fails, the count and the error
				// are shown together and the remaining list is redrawn.
				Scanner.Löschen();
			}
			catch(Exception ex)
			{
				LabelErgebnis.Text=gebucht+" Lagerbewegungen gebucht. "+ex.Message;
				Anzeigen();
				return;
			}
			Anzeigen();
			LabelErgebnis.Text=gebucht+" Lagerbewegungen gebucht";
		}
	}
}
