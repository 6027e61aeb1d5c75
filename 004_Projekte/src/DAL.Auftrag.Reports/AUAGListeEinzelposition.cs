/*
 * Prints an order or offer list in which each order gets a bold header row followed by its
 * position rows. ReadKopfzeilen buffers every row of a data reader and builds per-currency totals.
 * The paging code then calls Print once per page; Print advances the shared iIndex cursor and
 * returns true while more pages are needed. The shared Spalten array is swapped between a
 * 10-column header layout and an 11-column position layout, so any header or totals drawing must
 * restore the position layout afterwards.
 */
using System; 
using System.Collections;
using DAL.Common.Reports;

namespace DAL.Auftrag.Reports
{
	public class AUAGListeEinzelposition : AUAGListeBase 
	{		
		/// <summary>
		/// When true, each order starts on a new page and the currency totals are never printed.
		/// </summary>
		protected bool bEinzelblätter;
		/// <summary>
		/// Holds one entry per reader row. Rows of one order must be adjacent, since reading and
		/// printing detect a new order only by comparing with the previous entry.
		/// </summary>
		protected ArrayList Auftragspositionen = new ArrayList();

		public AUAGListeEinzelposition(
			int VerwaltungsnummerVon, 
			int VerwaltungsnummerBis,
			int KontaktnummerVon,
			int KontaktnummerBis,			
			System.DateTime DatumVon, 
			System.DateTime DatumBis,		
			Sortierdatum Sortierdatum,
			bool bEinzelblätter) : base(VerwaltungsnummerVon, VerwaltungsnummerBis, KontaktnummerVon, KontaktnummerBis, DatumVon, DatumBis, Sortierdatum) 
		{
			this.bEinzelblätter = bEinzelblätter;
			InitAuftragsSpalten();
		}

		protected override void ReadKopfzeilen(System.Data.IDataReader rd)
		{
			// Sentinel value, so the first row starts a new order unless its order number is -1.
			int lastAuftragsnummer = -1;
			try 
			{
				while (rd.Read())
				{
					AuftraglisteEinzelpositionZeile auftrag = 
						new AuftraglisteEinzelpositionZeile(rd, Sortierdatum);
					Auftragspositionen.Add(auftrag);
					
					// Every position row carries its order's total value, so only the first row of
					// each run is added. For rows of order 7 (EUR 100), order 7 again and order 8
					// (EUR 50), the EUR total becomes 150. An order number that reappears after
					// another order is counted a second time.
					if (auftrag.Auftragsnummer == lastAuftragsnummer)
						continue;
					lastAuftragsnummer = auftrag.Auftragsnummer;

					// Totals are keyed by the Währung string: the first order in a currency
					// creates the entry, and later orders add to the boxed double.
					if (Auftragssummen.ContainsKey(auftrag.Währung))
						Auftragssummen[auftrag.Währung] = (double)Auftragssummen[auftrag.Währung] + auftrag.Auftragswert;
					else
						Auftragssummen[auftrag.Währung] = auftrag.Auftragswert;

				}
			}
			finally 
			{
				// Closes the reader even when a row fails to parse; rows read before the failure
				// stay in the list.
				rd.Close();
			}
		}


		/// <summary>
		/// Column layout for order header rows and for the totals drawn through DrawAuftragssummen.
		/// Column 9 holds only a minus sign belonging to the value in column 8.
		/// </summary>
		protected void InitAuftragsSpalten()
		{
			Spalten = new Spalte[10];
			Spalten[0] = new Spalte(Datumsbezeichnung, 25f, false, MLReport.sfRight);
			Spalten[1] = new Spalte(KopfzeileBezeichnung, 17f, false, MLReport.sfRight);
			Spalten[2] = new Spalte("Status", 25f, false, MLReport.sfLeftTrim);
			Spalten[3] = new Spalte("Adr-Nr", 15f, false, MLReport.sfRight);

			Spalten[4] = new Spalte("Name", 0f, true, MLReport.sfLeftTrim);
			Spalten[5] = new Spalte("PLZ", 10f, false, MLReport.sfLeftTrim);
			Spalten[6] = new Spalte("Ort", 0f, true, MLReport.sfLeftTrim);
			Spalten[7] = new Spalte("WKZ", 12f, false, MLReport.sfLeftTrim);
			Spalten[8] = new Spalte(KopfzeilewertBezeichnung, 25f, false, MLReport.sfRight);
			Spalten[9] = new Spalte("", 3f, false, MLReport.sfLeftTrim);

			base.Scale();
		}

		/// <summary>
		/// Column layout for position rows. Columns 4, 8 and 10 hold only a minus sign for EP,
		/// Preis and Betrag when these are negative.
		/// </summary>
		protected void InitPositionszeilenSpalten()
		{
			Spalten = new Spalte[11];
			Spalten[0] = new Spalte("Menge", 15f, false, MLReport.sfRight);
			Spalten[1] = new Spalte("ME", 15f, false, MLReport.sfRight);
			Spalten[2] = new Spalte("Bezeichnung", 0f, true, true, MLReport.sfLeftTrim);
			Spalten[3] = new Spalte("EP", 20f, false, MLReport.sfRight);
			Spalten[4] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
			Spalten[5] = new Spalte("K-Rab.", 15f, false, MLReport.sfRight);
			Spalten[6] = new Spalte("S-Rab.", 15f, false, MLReport.sfRight);
			Spalten[7] = new Spalte("Preis", 20f, false, MLReport.sfRight);
			Spalten[8] = new Spalte("", 2f, false, MLReport.sfLeftTrim);
			Spalten[9] = new Spalte("Betrag", 20f, false, MLReport.sfRight);
			Spalten[10] = new Spalte("", 2f, false, MLReport.sfLeftTrim);

			base.Scale();
		}

		/// <summary>
		/// Switches to the header layout around the base totals drawing and back to the position
		/// layout afterwards. This keeps the rule that Spalten holds the position layout outside
		/// header drawing.
		/// </summary>
		protected override bool DrawAuftragssummen(float Y)
		{
			InitAuftragsSpalten();
			bool result = base.DrawAuftragssummen (Y);
			InitPositionszeilenSpalten();

			return result;
		}

		/// <summary>
		/// Draws a separator, the header column titles, the order values in bold and another
		/// separator, and returns the Y below them. Spalten is left in the position layout.
		/// </summary>
		protected float DrawAuftragsHeader(float Y, AuftraglisteEinzelpositionZeile auftrag)
		{
			Y += 1.5f;
			base.DrawHorizontalLine(Y);
			Y += 1.5f;

			InitAuftragsSpalten();
			Y = base.DrawItemsLine(Spalten ,MLReport.StandardFont, Y);		
			
			object[] items = new object[10];
			items[0] = auftrag.Datum.ToShortDateString();
			items[1] = auftrag.Auftragsnummer.ToString();
			items[2] = auftrag.Status;
			items[3] = auftrag.Adressnummer.ToString();
			items[4] = auftrag.Name;
			items[5] = auftrag.PLZ.ToString();
			items[6] = auftrag.Ort;
			items[7] = auftrag.Währung;
			// The value is printed unsigned with its sign in a separate column: -250 yields
			// BetragString(250) in column 8 and "-" in column 9.
			double auftragsWert = (auftrag.Auftragswert < 0) ? -auftrag.Auftragswert : auftrag.Auftragswert;
			items[8] = MLReport.BetragString(auftragsWert);
			items[9] = (auftrag.Auftragswert < 0) ? "-" : "";
			Y = base.DrawItemsLine(Spalten, items, MLReport.StandardFontBold, Y);		
			InitPositionszeilenSpalten();

			Y += 1.5f;
			base.DrawHorizontalLine(Y);
			Y += 1.5f;
			
			return Y;
		}

		/// <summary>
		/// Called once per page and returns true when another page is needed. iIndex keeps its
		/// value between calls, so pages must be requested in order.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			// Page 1 resets the cursor, so the same object can be printed again from the start.
			if (Pagenumber == 1)
				iIndex = 0;

			float Y = Margins.Top;

			if (Pagenumber > 0)
			{
				Y = DrawReportHeader(Y);
			}

			// When a page continues an order begun on the previous page, the position column
			// titles are repeated at the top.
			if (Pagenumber != 1)
				if (iIndex != 0
					&& iIndex < Auftragspositionen.Count)
					if (((AuftraglisteEinzelpositionZeile)Auftragspositionen[iIndex]).Auftragsnummer
						== ((AuftraglisteEinzelpositionZeile)Auftragspositionen[iIndex - 1]).Auftragsnummer)
					{
						Y = DrawItemsLine(Spalten, MLReport.StandardFont, Y);
					}

			// CutItemsCount comes from the base class. A count of 10 matches the header layout, so
			// that layout is set before DrawCutItems and the position layout is restored
			// afterwards.
			if (CutItemsCount > 0)
			{
				if (CutItemsCount == 10)
					InitAuftragsSpalten();

				float newY = DrawCutItems(MLReport.StandardFont, Y);
				// The 3-unit gap is added only when DrawCutItems actually moved Y.
				if (newY > Y)
					Y = newY + 3;

				InitPositionszeilenSpalten();
			}

			// Rows are drawn while one standard text line still fits above the bottom margin.
			while (Y + base.TextHeight(MLReport.StandardFont) < Margins.Bottom - 1f
				&& iIndex < Auftragspositionen.Count)
			{
				AuftraglisteEinzelpositionZeile auftrag = (AuftraglisteEinzelpositionZeile)Auftragspositionen[iIndex];

				if (iIndex == 0
					|| !(auftrag.Auftragsnummer == ((AuftraglisteEinzelpositionZeile)Auftragspositionen[iIndex - 1]).Auftragsnummer))
				{
					// A new order reserves six standard text lines plus 6 units. If that space is
					// missing, the page ends before the header, so the header is not cut off from
					// the rows that follow it.
					if (Y + base.TextHeight(MLReport.StandardFont) * 6 + 6f > Margins.Bottom - 1f)
					{
						break;
					}

					Y = DrawAuftragsHeader(Y, auftrag);

					// Position column titles follow every order header.
					Y = DrawItemsLine(Spalten, MLReport.StandardFont, Y);
					Y += 3;
				}
				// Rows marked Empty draw nothing but still advance the cursor.
				if (!auftrag.Empty)
				{
					object[] items = new object[11];
					// Text rows fill only the Bezeichnung cell; the other cells stay null.
					if (auftrag.Typ != PositionszeilenTyp.Text)
					{
						items[0] = MLReport.MengenString(auftrag.Bestellmenge, auftrag.Nachkommastellen);
						items[1] = auftrag.Mengeneinheit;
						items[3] = MLReport.BetragString(auftrag.Einstandspreis);
						items[4] = (auftrag.Einstandspreis < 0) ? "-" : "";
						items[5] = MLReport.MengenString(auftrag.Konditionenrabatt, 2);
						items[6] = MLReport.MengenString(auftrag.Sonderrabatt, 2);
						items[7] = MLReport.BetragString(auftrag.Preis);
						items[8] = (auftrag.Preis < 0) ? "-" : "";
						// Only Betrag is printed unsigned with a separate sign, like the header
						// value.
						double auftragsWert = (auftrag.Bestellwert < 0) ? -auftrag.Bestellwert : auftrag.Bestellwert;
						items[9] = MLReport.BetragString(auftragsWert);
						items[10] = (auftrag.Bestellwert < 0) ? "-" : "";
					}
					items[2] = auftrag.Text;
					Y = DrawItemsLine(Spalten, items, MLReport.StandardFont, Y);

					Y += 3;
				}
				iIndex++;

				// In single-sheet mode the end of the data ends printing without totals.
				if (bEinzelblätter  && iIndex == Auftragspositionen.Count)
					return false;

				// iIndex is below Count here because of the previous check. When the next row
				// belongs to another order, the page ends so that order starts on a fresh page.
				if (bEinzelblätter  
					&&!(auftrag.Auftragsnummer == ((AuftraglisteEinzelpositionZeile)Auftragspositionen[iIndex]).Auftragsnummer))
					return true;
			}

			// Totals are drawn only after the last row and only outside single-sheet mode. Their
			// result decides whether one more page is requested.
			if (iIndex < Auftragspositionen.Count)
				return true;
			else if (!bEinzelblätter)
				return DrawAuftragssummen(Y);
			else
				return false;
		}

	}
}
