/*
 * Builds the provision overview in code instead of one grouped query. For each representative it
 * runs the provision statement command from January 1 of the current year to today and adds up the
 * returned rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Statistik.DBAL;
using DAL.Statistik.Reports;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht Provisionen (U4): je Vertreter die Provisionsbasis und die Provision seiner Rechnungen im
	/// laufenden Jahr, wie die Provisionsabrechnung sie rechnet
	/// </summary>
	public class ProvisionenÜbersichtControl : ÜbersichtControl
	{
		public ProvisionenÜbersichtControl(FirmenDaten fd)
			: base(fd,"Übersicht Provisionen","U040:","Vertreter","Name","Rechnungen","Provisionsbasis","Provision")
		{
		}

		protected override List<object[]> Zeilen()
		{
			List<object[]> zeilen=new List<object[]>();
			DateTime von=new DateTime(DateTime.Today.Year,1,1);
			foreach(KontakteItemView vertreter in _FirmenDaten.VertreterViewList)
			{
				// A statement can hold several rows per invoice, so invoices are counted by
				// distinct number. For example, rows for invoices 7, 7 and 9 give a count of 2.
				List<int> rechnungen=new List<int>();
				double basis=0, provision=0;
				using(IDataReader r=new ProvisionsabrechnungSQLCommand(_FirmenDaten.Database.ServerConnection,_FirmenDaten.Tabellennamen,vertreter.ID,von,DateTime.Today).ExecuteReader())
					while(r.Read())
					{
						Prosvisionszeile z=new Prosvisionszeile(r);
						if(!rechnungen.Contains(z.Rechnungsnummer))
							rechnungen.Add(z.Rechnungsnummer);
						basis+=z.Provisionsbasis;
						provision+=z.Provisionsbetrag;
					}
				// A representative without rows still gets a line with zeros. Only basis and
				// provision are doubles, so only they enter the Summe line.
				zeilen.Add(new object[] {vertreter.Nummer, vertreter.Name, rechnungen.Count, basis, provision});
			}
			return zeilen;
		}
	}
}
