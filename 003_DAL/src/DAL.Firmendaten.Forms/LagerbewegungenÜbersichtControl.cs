/*
 * Totals the stock movements per article in one grouped query and hands the rows to
 * ÜbersichtControl, which shows them with a Summe line.
 */
using System;
using System.Collections.Generic;
using DAL.Firmendaten;
using DAL.Statistik.Reports;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Lagerbewegungen (U5): je Artikel die Zugänge, die Abgänge und der Bestand aus den Lagerbewegungen
	/// </summary>
	public class LagerbewegungenÜbersichtControl : ÜbersichtControl
	{
		public LagerbewegungenÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Lagerbewegungen","U050:","Artikel","Bezeichnung","Bewegungen","Zugänge","Abgänge","Bestand")
		{
		}

		protected override List<object[]> Zeilen()
		{
			// GREATEST keeps only positive quantities and LEAST only negative ones: movements +10,
			// -3 and +2 give Zugänge 12, Abgänge -3 and Bestand 9. The inner JOIN leaves out
			// movements with no matching article.
			List<object[]> zeilen=Abfrage("SELECT a.Artikelnummer, a.Bezeichnung, COUNT(*), SUM(GREATEST(lb.Menge, 0)), SUM(LEAST(lb.Menge, 0)), SUM(lb.Menge) "+
				"FROM $LAGERBEWEGUNGEN$ lb JOIN $ARTIKEL$ a ON a.ID = lb.ArtikelID GROUP BY a.Artikelnummer, a.Bezeichnung ORDER BY a.Artikelnummer");
			foreach(object[] zeile in zeilen)
				zeile[0]=ArtikelnummerConverter.ToView((string)zeile[0]);
			return zeilen;
		}
	}
}
