using System;
using System.Collections.Generic;
using DAL.Firmendaten;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Inventur (U6): je abgespeichertem Inventurstichtag die Artikel, die gezählten, der Wert des
	/// Bestands, der Inventurwert (gezählte Menge, ungezählt der Bestand, zum Inventurpreis) und die Abwertung
	/// </summary>
	public class InventurÜbersichtControl : ÜbersichtControl
	{
		public InventurÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Inventur","U060:","Stichtag","Artikel","gezählt","Bestandswert","Inventurwert","Abwertung")
		{
		}

		protected override List<object[]> Zeilen()
		{
			return Abfrage("SELECT Stichtag, COUNT(*), COUNT(Inventurbestand), SUM(Bestand * InventurPreis), "+
				"SUM(COALESCE(Inventurbestand, Bestand) * InventurPreis), SUM(COALESCE(Inventurbestand, Bestand) * InventurPreis * Abwertung / 100) "+
				"FROM $INVENTUR$ GROUP BY Stichtag ORDER BY Stichtag");
		}
	}
}
