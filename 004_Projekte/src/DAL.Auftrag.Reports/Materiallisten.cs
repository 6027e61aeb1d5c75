/*
 * Produces material lists for orders. MateriallistenKopfZeile and MateriallistenPositionsZeile map
 * reader rows, by column position, into order headers and priced position lines.
 * MateriallisteGesamt prints order headers with their stored values and a grand total.
 * Materialliste prints the positions of one order, optionally merged by article or by product
 * group, with a total computed from those positions. Both read all data in their constructor and
 * page through it with the shared iIndex cursor; Print returns true while another page is needed.
 */
using System; 
using System.Collections;
using DAL.Common.Reports;
using DAL.Artikel;
using DAL.Statistik.Reports;
using DAL.Firmendaten;

namespace DAL.Auftrag.Reports
{
	/// <summary>
	/// Order header row. Columns are read by position, so the query's column order must match this
	/// constructor.
	/// </summary>
	public class MateriallistenKopfZeile 
	{
		public Guid ID;
		public int Auftragsnummer;
		public string Name;
		public string Bezeichnung;
		public string Ort;
		public double Auftragswert;
		public bool Gedruckt;

		public MateriallistenKopfZeile(System.Data.IDataReader rd)
		{
			int i = 0;
			ID = rd.GetGuid(i++);
			Auftragsnummer = rd.GetInt32(i++);
			string prename = rd.GetString(i++);
			string surname = rd.GetString(i++);
			// The surname comes first: surname "B" and first name "A" give "B A", and an empty
			// first name leaves only "B".
			Name = (prename == "") ? surname : surname + " " + prename;
			Ort = rd.GetString(i++);
			Auftragswert = rd.GetDouble(i++);
			// True only when the integer read exceeds 20.
			Gedruckt = rd.GetInt32(i++) > 20;
			Bezeichnung = rd.GetString(i) ;
		}
	}

	/// <summary>
	/// Position row of a material list; the price used is picked from three price columns by the
	/// price basis.
	/// </summary>
	public class MateriallistenPositionsZeile 
	{
		public Guid AuftragID;
		public DateTime Datum;
		public string Artikelnummer;
		public string Text;
		public double Preis;
		public double Bestellmenge;
		public double Rabatt;
		public double Positionswert;
		public int WarengruppeNr;
		public string Warengruppe;

		public MateriallistenPositionsZeile(System.Data.IDataReader rd, MateriallistenPreisgrundlage Preisgrundlage)
		{
			int i = 0;
			Datum = rd.GetDateTime(i++);
			Artikelnummer = ArtikelnummerConverter.ToView(rd.GetString(i++));
			Text = rd.GetString(i++);
			Bestellmenge = rd.GetDouble(i++);
			WarengruppeNr = rd.GetInt32(i++);
			Warengruppe = rd.GetString(i++);
			double PreisVKZ = rd.GetDouble(i++);
			double PreisEK = rd.GetDouble(i++);
			double PreisNET = rd.GetDouble(i++);
			Rabatt = rd.GetDouble(i);
			// For an enum value outside the three cases, Preis stays 0 and so does Positionswert.
			switch (Preisgrundlage)
			{
				case MateriallistenPreisgrundlage.Verkaufspreis:
					Preis = PreisVKZ;
					break;
				case MateriallistenPreisgrundlage.Einstandspreis:
					Preis = PreisEK;
					break;
				case MateriallistenPreisgrundlage.Nettopreis:
					Preis = PreisNET;
					break;
			}
			// Rabatt is a percentage: price 12.50, quantity 4 and discount 10 give 12.50 × 4 × 90
			// / 100 = 45.
			Positionswert = Preis * Bestellmenge * (100 - Rabatt)/100; 
		}
	}

	/// <summary>
	/// Order overview. The grand total uses the Auftragswert stored with each header, not position
	/// values.
	/// </summary>
	public class MateriallisteGesamt : MLReport
	{
		private double GesamtAuftragswert = 0;
		private ArrayList Aufträge = new ArrayList();

		public MateriallisteGesamt(
			FirmenDaten fd,
			int VerwaltungsnummerVon, 
			int VerwaltungsnummerBis, 
			int KontaktnummerVon, 
			int KontaktnummerBis) : base(Drucker.Auftragsdruck)
		{
			Überschrift = "Materialliste gesamt vom " + DateTime.Today.ToLongDateString();
			Listenbeschreibung += "\nAuftragsnummer von " + VerwaltungsnummerVon.ToString() + " bis " + VerwaltungsnummerBis.ToString();
			Listenbeschreibung += "\nKundennummer von " + KontaktnummerVon.ToString() + " bis " + KontaktnummerBis.ToString();

			DBAL.MateriallisteSQLCommand comm = 
				new DBAL.MateriallisteSQLCommand(
				fd.Database.ServerConnection, 
				fd.Tabellennamen,
				VerwaltungsnummerVon,
				VerwaltungsnummerBis, 
				KontaktnummerVon,
				KontaktnummerBis);

			System.Data.IDataReader rd = comm.ExecuteReader();
			while (rd.Read())
				Aufträge.Add(new MateriallistenKopfZeile(rd)); 
			rd.Close();
			// The grand total is computed once, at construction.
			foreach (MateriallistenKopfZeile kopf in Aufträge)
			{
				GesamtAuftragswert += kopf.Auftragswert;
			}
			
			Spalten = new Spalte[5];
			Spalten[0] = new Spalte("Auftrag", 17f, false, MLReport.sfLeftTrim);
			Spalten[1] = new Spalte("Name", 70f, true, MLReport.sfLeftTrim);
			Spalten[2] = new Spalte("Ort", 70f, true, MLReport.sfLeftTrim);
			Spalten[3] = new Spalte("Auftragswert", 25f, false, MLReport.sfRight);
			Spalten[4] = new Spalte("gedruckt", 20f, false, MLReport.sfCenter);
		}

		/// <summary>
		/// The report header is drawn only on page 1; the page header is drawn on every page.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			if (Pagenumber == 1)
				iIndex = 0;

			float Y = Margins.Top;

			if (Pagenumber == 1)
			{
				Y = DrawReportHeader(Y);
			}
			Y = DrawPageHeader(Y);
			
			// Room for two lines is required, because each row is followed by a blank line of
			// standard height.
			while (Y + 2 * base.TextHeight(MLReport.StandardFont) < Margins.Bottom - 1f
				&& iIndex < Aufträge.Count)
			{
				MateriallistenKopfZeile kopf = (MateriallistenKopfZeile)Aufträge[iIndex];
				
				object[] items = new object[5];
				items[0] = kopf.Auftragsnummer;
				items[1] = kopf.Name;
				items[2] = kopf.Ort;
				items[3] = kopf.Auftragswert.ToString("###,###,##0.00");
				items[4] = kopf.Gedruckt ? "J" : "N";
				Y = base.DrawItemsLine(items ,MLReport.StandardFont, Y);		
				Y += base.TextHeight(MLReport.StandardFont);

				iIndex++;
			}

			// The total is drawn only after the last order.
			if (iIndex < Aufträge.Count)
				return true;
			else
				return DrawAuftragssummen(Y);
		}

		/// <summary>
		/// Returns true without drawing when the line does not fit. The next Print call then finds
		/// iIndex at the end and draws only the page header and the total.
		/// </summary>
		private bool DrawAuftragssummen(float CurrY)
		{
			if (CurrY + base.TextHeight(MLReport.StandardFont) > Margins.Bottom)
				return true;

			CurrY = DrawHorizontalLine(CurrY);

			object[] items = new object[5];
			items[0] = "";
			items[1] = "gesamt";
			items[2] = "";
			items[3] = GesamtAuftragswert.ToString("###,###,##0.00");
			items[4] = "";
			CurrY = DrawItemsLine(items ,MLReport.StandardFont, CurrY);		
			
			return DrawReportFooter(CurrY);
		}
	}

	public class Materialliste : MLReport
	{
		private bool WarengruppenZusammenfassen;
		private MateriallistenKopfZeile Kopfzeile;
		private double GesamtAuftragswert = 0;
		private bool PositionenZusammenfassen = false;
		/// <summary>
		/// After merging, holds the first row of each merged group, with the summed values.
		/// </summary>
		public readonly ArrayList Positionen = new ArrayList();
		private Spalte[] Headerspalten = new Spalte[3];
		/// <summary>
		/// Label of the last drawn row; a blank line is inserted before a row whose label differs
		/// from it.
		/// </summary>
		private string LetzteBezeichnung = null;

		public Materialliste(
			FirmenDaten fd, 
			MateriallistenKopfZeile Kopf, 
			bool WarengruppenZusammenfassen, 
			bool Positionenzusammenfassen,
			bool NurÄnderungen, 
			MateriallistenPreisgrundlage Preisgrundlage) : base(Drucker.Auftragsdruck)
		{
			this.WarengruppenZusammenfassen = WarengruppenZusammenfassen;
			Kopfzeile = Kopf;
			Überschrift = "Materialliste vom " + DateTime.Today.ToLongDateString();
			ListenbeschreibungText = "Preisauswahl:";
			Listenbeschreibung = Preisgrundlage.ToString();
			PositionenZusammenfassen = Positionenzusammenfassen;

			DBAL.MateriallistePositionenSQLCommand comm = 
				new DBAL.MateriallistePositionenSQLCommand(
				fd.Database.ServerConnection, 
				fd.Tabellennamen,
				Kopf.ID,
				NurÄnderungen); 

			System.Data.IDataReader rd = comm.ExecuteReader();
		
			while (rd.Read())
			{
				bool Neu = true;
				MateriallistenPositionsZeile Position = new MateriallistenPositionsZeile(rd, Preisgrundlage);	
				// A row with the same article number, text and price is added into the first
				// matching entry. Quantity and value are summed, while the entry keeps its own
				// date and discount.
				if (Positionenzusammenfassen)
				{
					foreach (MateriallistenPositionsZeile ExistingPosition in Positionen)
						if (ExistingPosition.Artikelnummer == Position.Artikelnummer
							&& ExistingPosition.Text == Position.Text
							&& ExistingPosition.Preis == Position.Preis)
						{
							Neu = false;
							ExistingPosition.Bestellmenge += Position.Bestellmenge;
							ExistingPosition.Positionswert += Position.Positionswert;
							break;
						}

				}									
				// Group merging applies only to rows not already merged by article. It adds only
				// the value into the first entry of the same product group, and that entry's other
				// fields stay as read.
				if (WarengruppenZusammenfassen && Neu)
				{
					foreach (MateriallistenPositionsZeile ExistingPosition in Positionen)
						if (ExistingPosition.Warengruppe == Position.Warengruppe)
						{
							Neu = false;
							ExistingPosition.Positionswert += Position.Positionswert;
							break;
						}
				}

				// Both merge scans walk the whole list, so the cost grows with the square of the
				// row count.
				if (Neu) 
					Positionen.Add(Position);
			}

			rd.Close();
			
			// The total is taken from the merged position values, so merging leaves it unchanged.
			foreach (MateriallistenPositionsZeile Position in Positionen)
			{
				GesamtAuftragswert += Position.Positionswert;
			}
			
			// Grouped output shows group number, group name and value; otherwise seven columns
			// show date, article, text, quantity, price, discount and amount.
			if (WarengruppenZusammenfassen)
			{
				Spalten = new Spalte[3];
				Spalten[0] = new Spalte("WGRP", 17f, false, MLReport.sfLeftTrim);
				Spalten[1] = new Spalte("Bezeichnung", 70f, true, MLReport.sfLeftTrim);
				Spalten[2] = new Spalte("Betrag", 25f, false, MLReport.sfRight);
			}
			else
			{
				Spalten = new Spalte[7];
				Spalten[0] = new Spalte("Datum", 20f, false, MLReport.sfLeftTrim);
				Spalten[1] = new Spalte("Artikel", 20f, false, MLReport.sfRight);
				Spalten[2] = new Spalte("Bezeichnung", 0f, true, true, MLReport.sfLeftTrim);
				Spalten[3] = new Spalte("Menge", 25f, false, MLReport.sfRight);
				Spalten[4] = new Spalte("Preis", 25f, false, MLReport.sfRight);
				Spalten[5] = new Spalte("", 10f, false, MLReport.sfRight);
				Spalten[6] = new Spalte("Betrag", 25f, false, MLReport.sfRight);
				bool RabattOk = true;
				foreach (MateriallistenPositionsZeile Position in Positionen)
					if (Position.Rabatt != 0)
					{
						RabattOk = false;
						break;
					}
				// A width of 0 hides the discount column when no position has a discount.
				if (RabattOk)
					Spalten[5].Width = 0;
			}
		}

		protected override bool Print(int Pagenumber)
		{
			if (Pagenumber == 1)
				iIndex = 0;

			float Y = Margins.Top;

			if (Pagenumber == 1)
			{
				Y = DrawReportHeader(Y);
				// The Y returned for the order number is ignored, so name and place print on the
				// same line, 20 units further right.
				DrawTextLine(Kopfzeile.Auftragsnummer.ToString(), MLReport.StandardFont, Margins.Left, Y);
				Y = DrawTextLine(Kopfzeile.Name + ", " + Kopfzeile.Ort, MLReport.ÜberschriftFont, Margins.Left + 20f, Y);
				Y = DrawTextLine(Kopfzeile.Bezeichnung, MLReport.StandardFont, Margins.Left + 20f, Y);
			}
			Y = DrawPageHeader(Y);

			// Seeds LetzteBezeichnung with the current row's label, so the first row on a page
			// gets no leading blank line.
			if (iIndex >= 0
				&& iIndex < Positionen.Count)
			{
				MateriallistenPositionsZeile MLPos = (MateriallistenPositionsZeile)Positionen[iIndex];	
				LetzteBezeichnung = (WarengruppenZusammenfassen) ? MLPos.Warengruppe : MLPos.Text;
			}
			Y = DrawPositions(Y);
			
			if (iIndex < Positionen.Count)
				return true;
			else
				return DrawAuftragssummen(Y);
		}

		/// <summary>
		/// Draws rows from iIndex until the next one no longer fits, and returns the new Y.
		/// TextHeigth always describes the row at iIndex, so it is recomputed after each advance.
		/// </summary>
		private float DrawPositions(float CurrY)
		{
			if (iIndex == Positionen.Count)
				return CurrY;

			System.Diagnostics.Debug.Assert(iIndex < Positionen.Count); 

			MateriallistenPositionsZeile MLPos = (MateriallistenPositionsZeile)Positionen[iIndex];	
			
			// Ungrouped text may wrap, so its height is measured at the width of the Bezeichnung
			// column.
			float TextHeigth = (WarengruppenZusammenfassen) ? 
				base.TextHeight(MLReport.StandardFont) :
				base.TextHeight(MLPos.Text, Spalten[2].Width, MLReport.StandardFont);
			string Bezeichnung;
			
			while (CurrY + TextHeigth < Margins.Bottom - 1f 
				&& iIndex < Positionen.Count)
			{
				Bezeichnung = (WarengruppenZusammenfassen) ? MLPos.Warengruppe : MLPos.Text;	
				// A change of label is marked by a blank line before the row.
				if (iIndex != 0 
					&& Bezeichnung != LetzteBezeichnung)
					CurrY += base.TextHeight(MLReport.StandardFont);
				// The blank line can push the row past the margin. In that case iIndex is not
				// advanced and the loop ends, leaving the row for the next page.
				if (CurrY + TextHeigth < Margins.Bottom - 1f)
				{
					if (WarengruppenZusammenfassen) 
					{
						object[] items = new object[3];
						items[0] = MLPos.WarengruppeNr.ToString();
						items[1] = Bezeichnung;
						items[2] = MLPos.Positionswert.ToString("###,###,##0.00");
						CurrY = base.DrawItemsLine(items ,MLReport.StandardFont, CurrY);		
						LetzteBezeichnung = Bezeichnung;
					}
					else
					{
						object[] items = new object[7];
						// An empty text is printed as a run of # characters.
						if (Bezeichnung == "")
							Bezeichnung = "################";

						items[0] = MLPos.Datum.ToShortDateString();
						items[1] = MLPos.Artikelnummer;
						items[2] = Bezeichnung;
						items[3] = MLPos.Bestellmenge.ToString("###,###,##0.00");
						items[4] = MLPos.Preis.ToString("###,###,##0.00");
						// The discount is shown with a percent sign, such as "10%", and left blank
						// when it is zero.
						items[5] = (MLPos.Rabatt == 0) ? "" : MLPos.Rabatt.ToString() + "%";
						items[6] = MLPos.Positionswert.ToString("###,###,##0.00");
						CurrY = base.DrawItemsLine(items ,MLReport.StandardFont, CurrY);		
						LetzteBezeichnung = Bezeichnung;
					}
					iIndex++;
				}
				if (iIndex < Positionen.Count)
				{
					MLPos = (MateriallistenPositionsZeile)Positionen[iIndex];	
					TextHeigth = (WarengruppenZusammenfassen) ? 
						base.TextHeight(MLReport.StandardFont) :
						base.TextHeight(MLPos.Text, Spalten[2].Width, MLReport.StandardFont);
				}
			}
			return CurrY;
		}

		/// <summary>
		/// Returns true without drawing when the total does not fit, which requests a further page
		/// where only the total is drawn.
		/// </summary>
		private bool DrawAuftragssummen(float CurrY)
		{
			if (CurrY + base.TextHeight(MLReport.StandardFont) > Margins.Bottom)
				return true;

			CurrY = DrawHorizontalLine(CurrY);

			// The total goes in the last column, which is Betrag in both layouts. All other cells
			// are empty, and a double line is drawn underneath.
			object[] items = new object[Spalten.Length];
			for (int k = 0; k < items.Length - 1; k++)
				items[k] = "";
			items[items.Length - 1] = GesamtAuftragswert.ToString("###,###,##0.00");
			CurrY = DrawItemsLine(items ,MLReport.StandardFont, CurrY);		
			CurrY = DrawHorizontalLine(CurrY);
			CurrY = DrawHorizontalLine(CurrY);

			return DrawReportFooter(CurrY);
		}


	}
}
