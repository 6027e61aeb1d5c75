/*
 * Runs the journal query in the constructor and adds one view per open-items row whose document
 * date and number fall in the given ranges, sorted by number. Description repeats the criteria as
 * text.
 */
using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Die abgeschlossenen Rechnungen (Offene Posten) im Bereich von Rechnungsdatum und -nummer, nach Nummer
	/// </summary>
	public class RechnungsjournalViewList : DALItemViewList
	{
		public RechnungsjournalViewList(FirmenStammdaten Firma, DateTime DatumVon, DateTime DatumBis, int NummerVon, int NummerBis)
		{
			// The LEFT JOINs keep invoices whose customer, currency or type is missing; COALESCE
			// turns those columns into 0 or "" so the view can read them without null checks.
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,
				"SELECT op.ID, op.Beleg_Nummer, op.Beleg_Datum, COALESCE(kd.Nummer, 0), COALESCE(kd.Zuname, ''), COALESCE(kd.Vorname, ''), "+
				"COALESCE(w.Bezeichnung, ''), op.Auftragswert, op.USTBetrag, COALESCE(art.Wert, ''), op.Auftragsart, op.Zahlung, op.BezahltAm "+
				"FROM $OFFENEPOSTEN$ op LEFT JOIN $ADRESSEN$ kd ON kd.ID = op.KundenID "+
				"LEFT JOIN $KONSTANTEN$ w ON w.ID = op.Währung LEFT JOIN $KONSTANTEN$ art ON art.ID = op.Auftragsart "+
				"WHERE op.Beleg_Datum >= @Von AND op.Beleg_Datum < @Bis AND op.Beleg_Nummer BETWEEN @NummerVon AND @NummerBis "+
				"ORDER BY op.Beleg_Nummer");
			cmd.Parameters.Add(new SqlParameter("@Von",DatumVon.Date));
			// The upper date becomes the start of the next day and the query uses <, so the whole
			// last day counts: DatumBis 31 March gives 1 April 00:00 and includes an invoice at 31
			// March 18:00.
			cmd.Parameters.Add(new SqlParameter("@Bis",DatumBis.Date.AddDays(1)));
			// BETWEEN includes both ends, so NummerVon and NummerBis themselves are listed.
			cmd.Parameters.Add(new SqlParameter("@NummerVon",NummerVon));
			cmd.Parameters.Add(new SqlParameter("@NummerBis",NummerBis));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new RechnungsjournalItemView(r));
			Description="Rechnungsdatum vom "+DatumVon.ToShortDateString()+" bis "+DatumBis.ToShortDateString()+
				", Rechnungsnummer von "+NummerVon+" bis "+NummerBis;
		}
	}
}
