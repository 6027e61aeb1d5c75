using System;
using System.Collections.Generic;
using DAL.Firmendaten;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Kundenkonten (U2): je Kunde die Rechnungen des Journals (Offene Posten), ihre Beträge,
	/// die Zahlungen und der Saldo
	/// </summary>
	public class KundenkontenÜbersichtControl : ÜbersichtControl
	{
		public KundenkontenÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Kundenkonten","U020:","Kunde","Name","Rechnungen","Rechnungsbetrag","Zahlungen","Saldo")
		{
		}

		protected override List<object[]> Zeilen()
		{
			return Abfrage("SELECT COALESCE(kd.Nummer, 0), TRIM(COALESCE(kd.Vorname, '') || ' ' || COALESCE(kd.Zuname, '')), COUNT(*), "+
				"SUM(op.Auftragswert), SUM(op.Zahlung), SUM(op.Auftragswert - op.Zahlung) "+
				"FROM $OFFENEPOSTEN$ op LEFT JOIN $ADRESSEN$ kd ON kd.ID = op.KundenID "+
				"GROUP BY kd.Nummer, kd.Vorname, kd.Zuname ORDER BY kd.Nummer");
		}
	}
}
