/*
 * Prints order proposals as a paged list in which each proposal takes two text lines. The first
 * line holds the supplier name, article, description, and the proposal, maximum and order
 * quantities. The second line holds the supplier number, first name, unit, purchase price, stock
 * and quantity on order. Print draws one page per call and keeps its position in the inherited
 * iIndex, which is reset only on page 1, so later pages resume at the first proposal that did not
 * fit. Each page header stacks two bold caption rows, one for each line of an entry.
 */
using System;
using System.Drawing.Printing;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	///		Erzeugt eine Liste der Bestellvorschläge
	/// </summary>
	public class Bestellvorschlagsliste : DAL.Common.Reports.MLReport
	{
		private BestellvorschlagViewList Bestellvorschläge;
		/// <summary>
		/// Captions for the second line of each entry. Index i labels the same column as
		/// Spalten[i], so both arrays and both Items layouts in Print must stay seven wide and in
		/// the same order.
		/// </summary>
		private Spalte[] Spalten1;

		public Bestellvorschlagsliste( DAL.Firmendaten.FirmenDaten fd, BestellvorschlagViewList Bestellvorschläge  )
			: base( 0 )
		{
			Überschrift = "Bestellvorschlagsliste vom " 
				+ DateTime.Today.ToShortDateString();

			this.Bestellvorschläge = Bestellvorschläge;
			Spalten = new Spalte[7];

			Spalten[0] = new Spalte( "Lfd-Nr",			15,  false, sfLeftTrim );
			Spalten[1] = new Spalte( "Name",			35,  false, sfLeftTrim );
			Spalten[2] = new Spalte( "Art-Nr",			15,  false, sfLeftTrim );
			Spalten[3] = new Spalte( "Bezeichnung",		0,   true , true, sfLeftTrim );
			Spalten[4] = new Spalte( "Vorschl-Menge",	25,  false, sfRight );
			Spalten[5] = new Spalte( "H-Bestandd",		20,  false, sfRight  );
			Spalten[6] = new Spalte( "Auf-Menge",		20,  false, sfRight  );
			
			Spalten1= new Spalte[7];
			Spalten1[0] = new Spalte( "Lief-Nr",		15,  false, sfLeftTrim );
			Spalten1[1] = new Spalte( "",				35,  false, sfLeftTrim );
			Spalten1[2] = new Spalte( "VR-ME",			15,  false, sfLeftTrim );
			Spalten1[3] = new Spalte( "",				0,   true,  true, sfLeftTrim );
			Spalten1[4] = new Spalte( "EK-Preis",		25,  false, sfRight );
			Spalten1[5] = new Spalte( "Bestand",		20,  false, sfRight  );
			Spalten1[6] = new Spalte( "in Best-Menge",	20,  false, sfRight  );
		} // public Bestellvorschlagsliste( DAL.Firmendaten.FirmenDaten fd, BestellvorschlagViewList Bestellvorschläge )
		
		/// <summary>
		/// Page 1 gets no page number here. Every page then gets both caption rows between two
		/// horizontal lines, the first row from Spalten and the second from Spalten1.
		/// </summary>
		protected float DrawPageHeader( int Pagenumber, float Y )
		{
			if( 1 != Pagenumber )
				Y = DrawPageNumber( Y );

			Y = DrawHorizontalLine( Y );

			object[] TempSpalten = Spalten;
			Y = DrawItemsLine( TempSpalten, SmallFontBold, Y );

			TempSpalten = Spalten1;

			Y = DrawItemsLine( TempSpalten, SmallFontBold, Y );
			Y = DrawHorizontalLine( Y );

			return Y;
		} // protected float DrawPageHeader( int Pagenumber, float Y )

		protected override bool Print( int Pagenumber )
		{
			float Y = Margins.Top;

			if( 1 == Pagenumber )
				iIndex = 0;

			if( 1 == Pagenumber )
				Y = DrawReportHeader( Y );

			Y = DrawPageHeader( Pagenumber, Y );
			// Höhe für eine Zeile plus Leerzeile
			float MinTextHeight = TextHeight( SmallFont ) * 2;

			while( iIndex < Bestellvorschläge.Count )
			{
				BestellvorschlagItemView biv = (BestellvorschlagItemView)Bestellvorschläge[iIndex];

				// Länge des Bezeichnungstexts berechnen und mit
				// sichtbarer Länge der Spalten vergleichen. Bei Bedarf Aufspalten
				// und mehr Zeilen fürs Drucken verwenden
				float BezeichnungTextHeight = TextHeight( biv.Bezeichnung, Spalten[3].Width, SmallFont );
				// An entry is never shorter than two small-font lines, because two lines are
				// always drawn even when the description fits on one.
				BezeichnungTextHeight = BezeichnungTextHeight < MinTextHeight ? MinTextHeight : BezeichnungTextHeight;

				// The whole entry must fit above the bottom margin; otherwise the page ends with
				// iIndex unchanged, so printing resumes with this proposal.
				if( Y + BezeichnungTextHeight > Margins.Bottom )
					return true;

				float TempY = Y;
				object[] Items = new object[7];

				Items[0] = biv.Nummer.ToString();
				Items[1] = biv.Lieferant_Zuname;
				Items[2] = biv.Artikelnummer.ToString();
				Items[3] = biv.Bezeichnung;
				Items[4] = biv.Vorschlagsmenge;
				Items[5] = biv.Höchstbestand;
				Items[6] = biv.Auf_Menge;
				Y = DrawItemsLine( Items, SmallFont, Y );
				
				Items[0] = biv.LieferantNummer;
				Items[1] = biv.Lieferant_Vorname;
				Items[2] = biv.Mengeneinheit;
				// The description column stays empty on the second line so the text is not printed
				// twice.
				Items[3] = "";
			
				Items[4] = biv.EinkaufspreisMitWährung;
				Items[5] = biv.Bestand;
				Items[6] = biv.InBeMenge;

				// The second line starts one small-font line below where the first line started,
				// not where it ended, so it sits directly under the first line's text.
				TempY = DrawItemsLine( Items, SmallFont, TempY+TextHeight( SmallFont ) );
				
				// Y continues from whichever line ended lower, and then 4 units of space separate
				// the entries.
				Y = TempY > Y ? TempY: Y;
				Y+=4;

				iIndex++;
			} // while( iIndex < Bestellvorschläge.Count )

			if( iIndex < Bestellvorschläge.Count )
				return true;

			return DrawReportFooter( Y );
		} // protected override bool Print( int Pagenumber )
	} // public class Bestellvorschlagsliste : DAL.Common.Reports.MLReport
} // namespace DAL.Bestellwesen.Reports
