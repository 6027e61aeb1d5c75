/*
 * Loads inventory rows through a database query in the constructor, keeps only rows whose absolute
 * difference value reaches a threshold, then prints them page by page. InitReport builds two
 * aligned header rows, and their number and meaning depend on Differenzrechnung and
 * AbwertungDrucken, so those flags take effect only if set before it runs. Print walks the rows
 * with the shared iIndex, draws each article over two or three lines and adds it into group and
 * grand totals. When grouping is on, it inserts a subtotal at each Warengruppe change. A subtotal
 * or grand-total block that does not fit returns -1, and Print then returns true so the block is
 * retried on the next page.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common.Reports;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Inventur.DBAL;

namespace DAL.Inventur.Reports
{  
	public class Inventurliste : MLReport
	{
		/// <summary>
		/// Rows that passed the threshold filter, in the order the reader returned them.
		/// </summary>
		private InventurItemView[] Inventureinträge;
	
		/// <summary>
		/// Searched one by one to find the Bezeichnung of a Warengruppe number for the subtotal
		/// label.
		/// </summary>
		private KonstantenViewList Warengruppen;
		/// <summary>
		/// Second header row, with the same length as Spalten so each label sits over the matching
		/// column of the second item line.
		/// </summary>
		private DAL.Common.Reports.Spalte[] Spalten1;

		/// <summary>
		/// Number of the Warengruppe whose subtotal is open; -1 means no group is open.
		/// </summary>
		private int Warengruppe;
		/// <summary>
		/// Per-group totals, cleared only after DrawSummierung has drawn them.
		/// </summary>
		private double Sum_BestandAlt;
		private double Sum_Inventurmenge;
		private double Sum_Differenzmenge;
		private double Sum_WertAlt;
		private double Sum_InventurWert;
		private double Sum_DifferenzWert;
		private double Sum_AbwertungWert;

		/// <summary>
		/// Totals over every printed row, cleared only after DrawGesamtSummierung has drawn them.
		/// </summary>
		private double Ges_Sum_BestandAlt;
		private double Ges_Sum_Inventurmenge;
		private double Ges_Sum_Differenzmenge;
		private double Ges_Sum_WertAlt;
		private double Ges_Sum_InventurWert;
		private double Ges_Sum_DifferenzWert;
		private double Ges_Sum_AbwertungWert;

		/// <summary>
		/// When true, rows show old stock, inventory quantity and difference, plus a second value
		/// line; when false, they show inventory quantity and value.
		/// </summary>
		public bool Differenzrechnung = false;
		public bool AbwertungDrucken = false;
		/// <summary>
		/// Set only in the constructor, and only for the two sort orders checked there; it enables
		/// subtotals per Warengruppe.
		/// </summary>
		private bool Absummieren = false;
		
		public Inventurliste(FirmenDaten fd, KonstantenItemView LagerVon, KonstantenItemView LagerBis,
			KonstantenItemView WarengruppVon, KonstantenItemView WarengruppeBis, string LagerplatzVon, string LagerplatzBis,
			string ArtikelnummerVon, string ArtikelnummerBis, DateTime Inventurstichtag, double Differenzwert, InventurViewListSortColumns SortColumn)
		{
			Überschrift = " Inventurliste vom " + DateTime.Today.ToShortDateString();
			Warengruppen = fd.Konstanten.Warengruppen;
			ListenbeschreibungText = "Inventurstichtag:";
			Listenbeschreibung = Inventurstichtag.ToLongDateString();
			// If the same item is given for both ends of the Lager range, the description names
			// that one Lager with its Bezeichnung; otherwise it shows only the two numbers.
			if (LagerVon==LagerBis)
				Listenbeschreibung += "\nLager: " + LagerVon.Nummer.ToString() + " " + LagerVon.Bezeichnung;
			else
				Listenbeschreibung += "\nLager von " + LagerVon.Nummer.ToString() + " bis " + LagerBis.Nummer.ToString();
			Listenbeschreibung += "\nLagerplatz von " + LagerplatzVon + " bis " + LagerplatzBis;
			Listenbeschreibung += "\nWarengruppe von " + WarengruppVon.Nummer.ToString() + " bis " + WarengruppeBis.Nummer.ToString();
			Listenbeschreibung += "\nArtikel von " + ArtikelnummerVon.ToString() + " bis " + ArtikelnummerBis.ToString();
			ArrayList Inventureintr = new ArrayList();
			InventurlisteSQLCommand ilsc = new InventurlisteSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen, LagerVon.Nummer, LagerBis.Nummer,
				WarengruppVon.Nummer, WarengruppeBis.Nummer, LagerplatzVon, LagerplatzBis, ArtikelnummerVon, ArtikelnummerBis,
				Inventurstichtag, Differenzwert, SortColumn);
			IDataReader reader = ilsc.ExecuteReader();
			try
			{
				while (reader.Read())
				{
					object[] sArr = new object[reader.FieldCount];
					reader.GetValues(sArr);
					// A row whose conversion to InventurItemView throws is skipped without trace,
					// so the list can hold fewer rows than the query returned.
					try
					{
						InventurItemView iiv = new InventurItemView(reader);
						// The threshold applies to the absolute value: with Differenzwert 5, rows
						// at -7.5 and 5 are kept and a row at 4.99 is dropped; a threshold of 0
						// keeps every converted row.
						if (Math.Abs(iiv.Differenzwert)>=Differenzwert) Inventureintr.Add(iiv);
					}
					catch
					{
					}
				}
			}
			finally
			{
				// The reader is closed even when Read or GetValues throws.
				reader.Close();
			}
			// Subtotals per Warengruppe are drawn only for these two sort orders; every other
			// order prints just the grand total.
			if (SortColumn==InventurViewListSortColumns.ArtikelnummerProWarengruppeNachLagerplatz || SortColumn==InventurViewListSortColumns.MatchcodeProWarengruppeNachLagerplatz) Absummieren = true;
			Inventureinträge = (InventurItemView[])Inventureintr.ToArray(typeof(InventurItemView));
		}
		protected override void InitReport()
		{
			// The column count is 6 fixed columns, plus 3 with Differenzrechnung or 2 without,
			// plus 1 with AbwertungDrucken. For example, both flags on gives 10 columns (indices
			// 0-9), and both off gives 8. The Data indices used in Print and the summaries depend
			// on this count.
			Spalten = new DAL.Common.Reports.Spalte[6+(Differenzrechnung ? 3 : 2)+(AbwertungDrucken ? 1 : 0)];
			Spalten1 = null;
			int ls=0;
			Spalten[ls++] = new DAL.Common.Reports.Spalte("WGR",9,false,sfRight);
			Spalten[ls++] = new DAL.Common.Reports.Spalte("",2,false,sfRight);
			Spalten[ls++] = new DAL.Common.Reports.Spalte("LG-PL.",18,false,sfLeftTrim);
			Spalten[ls++] = new DAL.Common.Reports.Spalte("Artikel",15,false,sfRight);
			Spalten[ls++] = new Spalte("Bezeichnung",0,true,true,sfLeftTrim);
			Spalten[ls++] = new Spalte("Inventurpreis",22,false, sfRight);
			
			if (!Differenzrechnung)
			{
				Spalten[ls++] = new Spalte("Inventurmenge",22,false, sfRight);
				Spalten[ls++] = new Spalte("Inventurwert",22,false, sfRight);
				if (AbwertungDrucken) Spalten[ls++] = new Spalte("Abwertungswert",22,false, sfRight);
			}
			else
			{
				Spalten[ls++] = new Spalte("Bestand ALT",22,false, sfRight);
				Spalten[ls++] = new Spalte("Inventurmenge",22,false, sfRight);
				Spalten[ls++] = new Spalte("Differenzmenge",22,false, sfRight);
				if (AbwertungDrucken) Spalten[ls++] = new Spalte("Abwertung %",22,false, sfRight);
			}
			
			// Both variants fill Spalten1 to the same length as Spalten; without Differenzrechnung
			// only the Prod-ID column carries a label.
			if (Differenzrechnung)
			{
				Spalten1 = new Spalte[Spalten.Length];							
				ls=0;
				Spalten1[ls++]=new Spalte("",9,false,sfRight);
				Spalten1[ls++]=new Spalte("",2,false,sfRight);
				Spalten1[ls++]=new Spalte("Prod-ID",18,false,sfLeftTrim);
				Spalten1[ls++]=new Spalte("",15,false,sfRight);
				Spalten1[ls++]=new Spalte("",0,true,true,sfLeftTrim);
				Spalten1[ls++]=new Spalte("Bemerkung",22,false,sfRight);
				Spalten1[ls++]=new Spalte("Wert ALT",22,false,sfRight);
				Spalten1[ls++]=new Spalte("Inventurwert",22,false,sfRight);
				Spalten1[ls++]=new Spalte("Differenzwert",22,false,sfRight);
				if (AbwertungDrucken) Spalten1[ls++]=new Spalte("Abwertungswert",22,false,sfRight);
			}
			else
			{
				Spalten1 = new Spalte[Spalten.Length];							
				ls=0;
				Spalten1[ls++]=new Spalte("",10,false,sfRight);
				Spalten1[ls++]=new Spalte("",2,false,sfRight);
				Spalten1[ls++]=new Spalte("Prod-ID",15,false,sfLeftTrim);
				Spalten1[ls++]=new Spalte("",15,false,sfRight);
				Spalten1[ls++]=new Spalte("",0,true,true,sfLeftTrim);
				Spalten1[ls++]=new Spalte("",22,false,sfRight);
				Spalten1[ls++]=new Spalte("",22,false,sfRight);
				Spalten1[ls++]=new Spalte("",22,false,sfRight);
				if (AbwertungDrucken) Spalten1[ls++]=new Spalte("",22,false,sfRight);
			}

			// Starts with no open group; Print takes the first row's Warengruppe before drawing
			// it.
			Warengruppe = -1;
		}
		protected override float DrawPageHeader(float Y)
		{
			// The page number is drawn only from page 2 on; on page 1, Print puts the report
			// header above this instead.
			if (PageNumber != 1) Y = DrawPageNumber(Y);
			Y = DrawHorizontalLine(Y);
			// The column definitions themselves are passed as the row values, so each header cell
			// is drawn from its Spalte object.
			object[] sArr = Spalten;
			Y = DrawItemsLine(sArr, SmallFontBold, Y);
			if (Spalten1 != null)
			{
				sArr = Spalten1;
				Y = DrawItemsLine(sArr, SmallFontBold, Y);
			}
			Y = DrawHorizontalLine(Y);
			return Y;
		}

		private float DrawSummierung(float CurrY)
		{
			// Needs room for three standard-font lines plus 5. If that does not fit, it returns -1
			// before drawing or clearing anything, so the caller can retry on the next page with
			// the totals intact.
			if (CurrY+TextHeight(StandardFont)*3+5 > Margins.Bottom) return -1;
			CurrY = DrawHorizontalLine(CurrY);

			string Bezeichnung = "";
			// If no constant matches the current group, the label is just "Summe ".
			foreach(KonstantenItemView w in Warengruppen)
				if (w.Nummer == Warengruppe)
				{
					Bezeichnung = w.Bezeichnung;
					break;
				}
			// The label is drawn at the same Y as the first numbers line, so both share one line.
			DrawTextLine("Summe " + Bezeichnung,SmallFont,CurrY, sfLeft);
			object[] Data = new object[Spalten.Length];
			// Difference mode uses two lines in columns 6-8: quantities first, then values.
			// Data[9] exists only when AbwertungDrucken added the tenth column.
			if (Differenzrechnung)
			{
				Data[6] = MengenString(Sum_BestandAlt, 2);
				Data[7] = MengenString(Sum_Inventurmenge, 2);
				Data[8] = MengenString(Sum_Differenzmenge, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);

				Data[6] = MengenString(Sum_WertAlt, 2);
				Data[7] = MengenString(Sum_InventurWert, 2);
				Data[8] = MengenString(Sum_DifferenzWert, 2);
				if (AbwertungDrucken) Data[9] = MengenString(Sum_AbwertungWert, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);
				
				CurrY = DrawHorizontalLine(CurrY);
			}
			else
			{
				// Without difference mode, columns 6-8 hold inventory quantity, inventory value
				// and, if enabled, the write-down value, matching InitReport's order.
				Data[6] = MengenString(Sum_Inventurmenge, 2);
				Data[7] = MengenString(Sum_InventurWert, 2);				
				if (AbwertungDrucken) Data[8] = MengenString(Sum_AbwertungWert, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);
			}
			CurrY+=5;
			// Cleared only after drawing, so the next group starts at zero.
			Sum_BestandAlt=Sum_Inventurmenge=Sum_Differenzmenge=Sum_WertAlt=Sum_InventurWert=Sum_DifferenzWert=Sum_AbwertungWert=0;
			return CurrY;
		}

		private float DrawGesamtSummierung(float CurrY)
		{
			// Same space check and layout as DrawSummierung, but over the grand totals and with a
			// fixed label.
			if (CurrY+TextHeight(StandardFont)*3+5 > Margins.Bottom) return -1;
			CurrY = DrawHorizontalLine(CurrY);

			string Bezeichnung = "";
			foreach(KonstantenItemView w in Warengruppen)
				if (w.Nummer == Warengruppe)
				{
					Bezeichnung = w.Bezeichnung;
					break;
				}
			DrawTextLine("Gesamtsumme",SmallFont,CurrY, sfLeft);
			object[] Data = new object[Spalten.Length];
			if (Differenzrechnung)
			{
				Data[6] = MengenString(Ges_Sum_BestandAlt, 2);
				Data[7] = MengenString(Ges_Sum_Inventurmenge, 2);
				Data[8] = MengenString(Ges_Sum_Differenzmenge, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);

				Data[6] = MengenString(Ges_Sum_WertAlt, 2);
				Data[7] = MengenString(Ges_Sum_InventurWert, 2);
				Data[8] = MengenString(Ges_Sum_DifferenzWert, 2);
				if (AbwertungDrucken) Data[9] = MengenString(Ges_Sum_AbwertungWert, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);

				CurrY = DrawHorizontalLine(CurrY);
			}
			else
			{
				Data[6] = MengenString(Ges_Sum_Inventurmenge, 2);
				Data[7] = MengenString(Ges_Sum_InventurWert, 2);				
				if (AbwertungDrucken) Data[8] = MengenString(Ges_Sum_AbwertungWert, 2);
				CurrY = DrawItemsLine(Data, SmallFont, CurrY);
			}
			CurrY+=5;
			Ges_Sum_BestandAlt=Ges_Sum_Inventurmenge=Ges_Sum_Differenzmenge=Ges_Sum_WertAlt=Ges_Sum_InventurWert=Ges_Sum_DifferenzWert=Ges_Sum_AbwertungWert=0;
			return CurrY;
		}
		
		
		protected override bool Print(int Pagenumber)
		{
			// All totals are cleared only on page 1, so printing again does not add the rows a
			// second time, while later pages keep adding to the running totals.
			if (Pagenumber == 1)
			{
				iIndex = 0;
				Sum_BestandAlt=Sum_Inventurmenge=Sum_Differenzmenge=Sum_WertAlt=Sum_InventurWert=Sum_DifferenzWert=Sum_AbwertungWert=0;
				Ges_Sum_BestandAlt=Ges_Sum_Inventurmenge=Ges_Sum_Differenzmenge=Ges_Sum_WertAlt=Ges_Sum_InventurWert=Ges_Sum_DifferenzWert=Ges_Sum_AbwertungWert=0;
			}
			float Y = Margins.Top;

			if (Pagenumber == 1) Y = DrawReportHeader(Y);
			Y = DrawPageHeader(Y);

			Y+=4;
			float HeadY = DrawCutItems(StandardFont, Y);
			if (HeadY > Y) Y = HeadY + 4;

			while (iIndex < Inventureinträge.Length)
			{
				// Taking the first row's group here keeps the first row from setting off a
				// subtotal.
				if (iIndex==0) Warengruppe = Inventureinträge[0].Warengruppe;
				// Two standard-font lines are reserved per article; if they do not fit, the
				// article waits for the next page with iIndex unchanged.
				if (Y+TextHeight(StandardFont)*2 > Margins.Bottom) return true;
				InventurItemView Inventur = Inventureinträge[iIndex];
		
				object[] Data = new object[Spalten.Length];
				// On a group change, the previous group's subtotal is drawn before the new row. If
				// it does not fit, Print returns with iIndex and Warengruppe unchanged, so the
				// next page hits the same change and draws the subtotal first.
				if (Inventur.Warengruppe!=Warengruppe && Absummieren)
				{
					Y += 2;
					HeadY = DrawSummierung(Y);
					if (HeadY==-1) return true;
					Warengruppe = Inventur.Warengruppe;
					Y = HeadY;
				}
				// The Bezeichnung is drawn alone first, and Y1 keeps where it ends. Data[4] is
				// then blanked so the number lines do not draw it again.
				Data[4] = Inventur.Bezeichnung;
				float Y1 = DrawItemsLine(Data, SmallFont, Y, 0);


				Data[0] = Inventur.Warengruppe;
				Data[1] = "";
				Data[2] = Inventur.Lagerplatz;
				Data[3] = Inventur.Artikelnummer;
				Data[4] = "";
				Data[5] = MengenString(Inventur.InventurPreis, 2);
				if (Differenzrechnung)
				{
					Data[6] = MengenString(Inventur.Bestand,2);
					Data[7] = MengenString(Inventur.Inventurbestand,2);
					Data[8] = MengenString(Inventur.Differenzmenge,2);
					if (AbwertungDrucken) Data[9] = MengenString(Inventur.Abwertung,2);
				}
				else
				{
					Data[6] = MengenString(Inventur.Inventurbestand,2);
					Data[7] = MengenString(Inventur.Inventurwert,2);
					if (AbwertungDrucken) Data[8] = MengenString(Inventur.Abwertungwert,2);
				}
				Y = DrawItemsLine(Data, SmallFont, Y, 0);
				
				// In difference mode, a second line always follows with Prod-ID, Bemerkung, old
				// value, inventory value and difference value.
				if (Differenzrechnung)
				{
					Data[0] = ""; Data[1] = "";
					Data[2] = Inventur.ProduktionsID;
					Data[3] = "";
					Data[4] = "";

					Data[5] = Inventur.Bemerkung;
					Data[6] = MengenString(Inventur.WertAlt,2);
					Data[7] = MengenString(Inventur.Inventurwert,2);
					Data[8] = MengenString(Inventur.Differenzwert,2);
					if (AbwertungDrucken) Data[9] = MengenString(Inventur.Abwertungwert,2);
					Y = DrawItemsLine(Data, SmallFont, Y, 0);
				}
				else
				{
					// Without difference mode, the second line is drawn only for rows with a
					// ProduktionsID, and it holds nothing else.
					if (Inventur.ProduktionsID!= "")
					{
						Data[0] = ""; Data[1] = "";
						Data[2] = Inventur.ProduktionsID;
						Data[3] = "";
						Data[4] = "";

						Data[5] = "";
						Data[6] = "";
						Data[7] = "";
						if (AbwertungDrucken) Data[8] = "";
						Y = DrawItemsLine(Data, SmallFont, Y, 0);
					}
						
				}
				// The row ends below whichever is lower, the Bezeichnung or the number lines.
				Y=Math.Max(Y, Y1);
				// With Absummieren, Warengruppe was already moved to this row's group above, so
				// every row counts here. Without it, only rows of the first row's group are added,
				// and these group totals are never drawn.
				if (Inventur.Warengruppe==Warengruppe)
				{
					Sum_BestandAlt+=Inventur.Bestand;
					Sum_Inventurmenge+=Inventur.Inventurbestand;
					Sum_Differenzmenge+=Inventur.Differenzmenge;
					Sum_WertAlt+=Inventur.WertAlt;
					Sum_InventurWert+=Inventur.Inventurwert;
					Sum_DifferenzWert+=Inventur.Differenzwert;
					Sum_AbwertungWert+=Inventur.Abwertungwert;
				}
				Ges_Sum_BestandAlt+=Inventur.Bestand;
				Ges_Sum_Inventurmenge+=Inventur.Inventurbestand;
				Ges_Sum_Differenzmenge+=Inventur.Differenzmenge;
				Ges_Sum_WertAlt+=Inventur.WertAlt;
				Ges_Sum_InventurWert+=Inventur.Inventurwert;
				Ges_Sum_DifferenzWert+=Inventur.Differenzwert;
				Ges_Sum_AbwertungWert+=Inventur.Abwertungwert;

				Y = Y+2;
				iIndex++;
			}
			if (iIndex < Inventureinträge.Length) return true;
			// The last group's subtotal follows the final row. Setting Warengruppe to -1
			// afterwards keeps a later call, made when the grand total needs a new page, from
			// drawing that subtotal again. With no rows at all, Warengruppe is still -1 from
			// InitReport, so only a zero grand total is printed.
			if (Absummieren && Warengruppe!=-1)
			{
				Y = DrawSummierung(Y);
				if (Y==-1) return true;
				Warengruppe = -1;
			}

			// If the grand total does not fit, the next call redraws the headers and tries again
			// with the same totals, since they are cleared only after drawing.
			Y = DrawGesamtSummierung(Y);
			if (Y==-1) return true;
			return DrawReportFooter(Y);
		}

	}
}
