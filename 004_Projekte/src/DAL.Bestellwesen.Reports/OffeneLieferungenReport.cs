/*
 * Prints open deliveries as one block per OffeneLieferungItemView: two value lines, with the
 * item's description wrapped beside them. The constructor sets the title, a description built from
 * the restriction's date range and sort criterion, and two seven-column header rows, which
 * DrawPageHeader prints on each page. Print continues from the shared iIndex and returns true
 * while items remain, then ends with the footer.
 */
using System;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	public class OffeneLieferungenReport : MLReport
	{
		private OffeneLieferungItemView[] OffeneLieferungen;
		/// <summary>
		/// Second header row, whose columns line up with Spalten so each value of an item's second
		/// line sits under its label.
		/// </summary>
		private Spalte[] Spalten1;
		public OffeneLieferungenReport( FirmenDaten fd, OffeneLieferungItemView[] OffeneLieferungen, OffeneLieferungRestrictions k) : base(default(Drucker))
		{
			Überschrift = "Liste der noch offenen Lieferungen vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung =	  "Zeitraum vom: " 
				+ k.DatumVon.ToShortDateString() 
				+ " - " 
				+ k.DatumBis.ToShortDateString()  
				+ "\nSortiert nach: " 
				+ k.Sortierkriterium;

			this.OffeneLieferungen = OffeneLieferungen;


			Spalten = new Spalte[7];

			this.Spalten[0] = new Spalte("Lief-Datum", 20, false, sfLeftTrim);
			this.Spalten[1] = new Spalte("Name",  30, false, sfLeftTrim);
			this.Spalten[2] = new Spalte("Art-Nr.", 20,false, sfRight);
			this.Spalten[3] = new Spalte("Bezeichnung",  0,true, true, sfLeft);
			this.Spalten[4] = new Spalte("Offene Menge", 20, false, sfRight);
			this.Spalten[5] = new Spalte("H-Bestand",  20, false, sfRight);
			this.Spalten[6] = new Spalte("Auftragsmenge",  20, false, sfRight);
			
			Spalten1 = new Spalte[7];

			this.Spalten1[0] = new Spalte("Lief-Nr", 20, false, sfLeftTrim);
			this.Spalten1[1] = new Spalte("",  30, false, sfLeftTrim);
			this.Spalten1[2] = new Spalte("Einheit", 20,false, sfRight);
			this.Spalten1[3] = new Spalte("",  35,true, true, sfLeft);
			this.Spalten1[4] = new Spalte("EK-Preis", 20, false, sfRight);
			this.Spalten1[5] = new Spalte("Bestand",  20, false, sfRight);
			this.Spalten1[6] = new Spalte("in Best-Menge",  20, false, sfRight);
		}
	
		override protected float DrawPageHeader(float Y)
		{
			if (PageNumber != 1) Y = DrawPageNumber(Y);
			Y = DrawHorizontalLine(Y);
			Y = DrawItemsLine(Spalten, SmallFontBold, Y);
			Y = DrawItemsLine(Spalten1, SmallFontBold, Y);
			Y = DrawHorizontalLine(Y);
			return Y;
		}


		override protected bool Print(int Pagenumber)
		{ 
			// iIndex persists across pages, and resetting it on page 1 lets the report print again
			// from the first item.
			if(Pagenumber == 1) iIndex = 0;
			float Y = this.Margins.Top;

			if(Pagenumber == 1)
				//Vor der 1. Seite wird der Reportkopf gedruckt
				Y = DrawReportHeader(Y);
			Y = DrawPageHeader(Y);

			float YMin = TextHeight( SmallFont) * 2; 

			while(iIndex < OffeneLieferungen.Length)
			{
				OffeneLieferungItemView Item = OffeneLieferungen[iIndex];
				// An item whose wrapped description would cross the bottom margin moves whole to
				// the next page, since iIndex is not advanced.
				if(Y + TextHeight(Item.Bezeichnung, SmallFont) > Margins.Bottom)
					return true;

				if( Y + YMin > Margins.Bottom)		//Wenn kein Platz für zwei Zeilen, dann neue Seite
					return true;
								
				
				float LinesEnd1;
				float LinesEnd2;
				// Y1 keeps the block's top so the description can be drawn beside the first line
				// after both value lines are printed.
				float Y1 = Y;

				//erste Zeile
				Y = DrawItemsLine(new Object[]{Item.Lieferdatum.ToShortDateString(), Item.Zuname + " " + Item.Vorname, Item.Artikelnummer.ToString(), ""
														 , MengenString(Item.OffeneMenge, 2), MengenString(Item.Höchstbestand, 2), MengenString(Item.Auftragsmenge, 2)}, StandardFont, Y);


				//zweite Zeile
                LinesEnd1 = DrawItemsLine(new Object[]{Item.Lieferantennummer.ToString(), "", Item.Mengeneinheit, "", Item.Einkaufspreis.ToString()
														 , MengenString(Item.Bestand, 2), MengenString(Item.InBeMenge, 2)}, StandardFont, Y);

				
				//Bezeichnung neben den ersten Zeilen
				LinesEnd2 = DrawItemsLine(new Object[]{"", "",     "",            Item.Bezeichnung, ""
														 , "",     "" },              StandardFont, Y1);

				// The block ends below the taller of the value lines and the description; for
				// example, ends at 120 and 135 give 135, plus a gap of 4.
				Y = (float)Math.Max(LinesEnd1, LinesEnd2);
				Y+= 4;
				iIndex++;
			}	// END Positionen

			if(iIndex < OffeneLieferungen.Length) // weitere Seiten?
				return true;
				
			// The footer's return value becomes Print's result on the final page.
			return DrawReportFooter(Y);
		}
	}
}
