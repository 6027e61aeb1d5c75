using System;
using System.Collections.Generic;
using DAL.Firmendaten;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Offene Posten (U3): die Rechnungen, die noch nicht ganz bezahlt sind, nach Fälligkeit,
	/// mit Betrag, Zahlung und offenem Betrag
	/// </summary>
	public class OffenePostenÜbersichtControl : ÜbersichtControl
	{
		public OffenePostenÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Offene Posten","U030:","Rechnung","Datum","Fällig","Kunde","Betrag","Zahlung","Offen")
		{
		}

		protected override List<object[]> Zeilen()
		{
			return Abfrage("SELECT op.Beleg_Nummer, op.Beleg_Datum, op.Fällig, COALESCE(kd.Nummer, 0), op.Auftragswert, op.Zahlung, op.Auftragswert - op.Zahlung "+
				"FROM $OFFENEPOSTEN$ op LEFT JOIN $ADRESSEN$ kd ON kd.ID = op.KundenID "+
				"WHERE round((op.Auftragswert - op.Zahlung)::numeric, 2) <> 0 ORDER BY op.Fällig, op.Beleg_Nummer");
		}
	}
}
