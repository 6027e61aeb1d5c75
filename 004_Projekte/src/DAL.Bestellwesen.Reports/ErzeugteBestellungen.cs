/*
 * Lists the orders created by automatic order generation, one line per order with order number,
 * supplier name, postcode and town. Print fills a page until the next standard-font line would
 * cross the bottom margin, then returns true with iIndex left on the first unprinted order. iIndex
 * is reset only on page 1, and the report footer follows the last order.
 */
using System;
using System.Drawing.Printing;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Auftrag;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	///		Erzeugt eine Liste mit den bei der automatischen Bestellauftragsbildung
	///		erzeugten Aufträgen.
	/// </summary>
	public class ErzeugteBestellungen : DAL.Common.Reports.MLReport
	{
		private BestellKopfzeile[] Bestellungen;

		public ErzeugteBestellungen( DAL.Firmendaten.FirmenDaten fd, BestellKopfzeile[] Bestellungen )
			: base( 0 )
		{
			Überschrift = "Liste der autom. erstellten Bestellaufträge vom "
				+ DateTime.Today.ToShortDateString();

			this.Bestellungen = Bestellungen;
			Spalten = new Spalte[4];

			Spalten[0] = new Spalte( "Auf-Nr",		15, false, sfLeftTrim );
			Spalten[1] = new Spalte( "Lieferant",	0,  true,  sfLeftTrim );
			Spalten[2] = new Spalte( "PLZ",			20, false, sfLeftTrim );
			Spalten[3] = new Spalte( "Ort",			35, false, sfLeftTrim );
		} // public ErzeugteBestellungen( DAL.Firmendaten.FirmenDaten fd, BestellKopfzeile[] Bestellungen )

		protected override bool Print( int Pagenumber )
		{
			float Y = Margins.Top;

			if( 1 == Pagenumber )
				iIndex = 0;

			if( 1 == Pagenumber )
				Y = DrawReportHeader( Y );

			Y = DrawPageHeader( Y );

			while( iIndex < Bestellungen.Length )
			{
				// Only one line height is reserved, since each order occupies exactly one row.
				if( Y + TextHeight( StandardFont ) > Margins.Bottom )
					return true;

				BestellKopfzeile bk = (BestellKopfzeile)Bestellungen[iIndex];
				KopfzeileItem kzi = bk.KopfzeileItem;
				object[] Items = new object[4];

				Items[0] = kzi.Verwaltungsnummer;
				// Surname and first name share the flexible supplier column, separated by one
				// space.
				Items[1] = kzi.Zuname + " " + kzi.Vorname;
				Items[2] = kzi.PLZ;
				Items[3] = kzi.Ort;

				Y = DrawItemsLine( Items, StandardFont, Y );

				iIndex++;
			} // while( iIndex < Bestellungen.Length )

			if( iIndex < Bestellungen.Length )
				return true;

			return DrawReportFooter( Y );
		} // protected override bool Print( int Pagenumber )
	} // public class ErzeugteBestellungen : DAL.Common.Reports.MLReport
}
