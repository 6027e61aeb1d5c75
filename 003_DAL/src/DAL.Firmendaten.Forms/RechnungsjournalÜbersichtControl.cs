using System;
using System.Collections.Generic;
using DAL.Firmendaten;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Rechnungsjournal (U1): je Monat die Rechnungen des Journals (Offene Posten aus dem
	/// Tagesabschluss) mit Netto, Umsatzsteuer und Brutto
	/// </summary>
	public class RechnungsjournalÜbersichtControl : ÜbersichtControl
	{
		public RechnungsjournalÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Rechnungsjournal","U010:","Monat","Rechnungen","Netto","Umsatzsteuer","Brutto")
		{
		}

		protected override List<object[]> Zeilen()
		{
			return Abfrage("SELECT to_char(Beleg_Datum, 'MM/YYYY'), COUNT(*), SUM(Auftragswert - USTBetrag), SUM(USTBetrag), SUM(Auftragswert) "+
				"FROM $OFFENEPOSTEN$ GROUP BY to_char(Beleg_Datum, 'MM/YYYY'), date_trunc('month', Beleg_Datum) ORDER BY date_trunc('month', Beleg_Datum)");
		}
	}
}
