/*
 * Computes order suggestions for stock articles that have a minimum stock. The SQL returns each
 * article with its quantities, its latest purchase price and the supplier of that price. The loop
 * keeps only articles whose available quantity is below the minimum and numbers them in order.
 * OffeneLieferungItemView reuses the Mengen fragment, so both queries must call the article alias
 * a.
 */
using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Die Bestellvorschläge der Lagerartikel mit Mindestbestand, deren Lieferant im Nummernbereich liegt
	/// (ohne Lieferant: Nummer 0), nach Lieferant und Artikelnummer
	/// </summary>
	public class BestellvorschlagViewList : DALItemViewList
	{
		/// <summary>
		/// Je Artikel: Bestand (Lagerbewegungen), in Bestellungen noch offen, in Aufträgen ohne Rechnung noch
		/// nicht abgebucht; der Lieferant und Preis aus dem letzten Einkaufspreis
		/// </summary>
		internal const string Mengen=
			"COALESCE((SELECT SUM(lb.Menge) FROM $LAGERBEWEGUNGEN$ lb WHERE lb.ArtikelID = a.ID), 0), "+
			"COALESCE((SELECT SUM(GREATEST(p.Bestellmenge - p.Liefermenge, 0)) FROM $POSITIONEN$ p JOIN $KOPFZEILEN$ k ON k.ID = p.KopfzeileID "+
				"WHERE k.Kopfzeilenart = 1 AND p.ArtikelID = a.ID), 0), "+
			"COALESCE((SELECT SUM(GREATEST(p.Bestellmenge - p.Gebucht, 0)) FROM $POSITIONEN$ p JOIN $KOPFZEILEN$ k ON k.ID = p.KopfzeileID "+
				"WHERE k.Kopfzeilenart = 3 AND k.Rechnungsnummer = 0 AND p.ArtikelID = a.ID), 0)";

		public BestellvorschlagViewList(FirmenStammdaten Firma, int LieferantVon, int LieferantBis)
		{
			// LATERAL picks each article's newest purchase-price row, with undated rows last.
			// Supplier and currency come from that row, and price and currency fall back to the
			// article's own values. Articles without a supplier get number 0, so they fall in any
			// range that starts at 0.
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,
				"SELECT a.ID, a.Artikelnummer, a.Bezeichnung, COALESCE(me.Bezeichnung, ''), COALESCE(azd.Mindestbestand, 0), COALESCE(azd.Höchstbestand, 0), "+
				Mengen+", l.ID, l.Nummer, COALESCE(l.Zuname, ''), COALESCE(l.Vorname, ''), COALESCE(ek.Einkaufspreis, a.Einkaufspreis, 0), COALESCE(w.Bezeichnung, '') "+
				"FROM $ARTIKEL$ a JOIN $ARTIKELZUSATZDATEN$ azd ON azd.ArtikelID = a.ID "+
				"LEFT JOIN $KONSTANTEN$ me ON me.ID = a.VerrechnungsmengeEinheit "+
				"LEFT JOIN LATERAL (SELECT * FROM $EINKAUFSPREISE$ e WHERE e.ArtikelID = a.ID ORDER BY e.Datum DESC NULLS LAST LIMIT 1) ek ON true "+
				"LEFT JOIN $ADRESSEN$ l ON l.ID = ek.Lieferant "+
				"LEFT JOIN $KONSTANTEN$ w ON w.ID = COALESCE(ek.Währung, a.Währung) "+
				"WHERE NOT a.Gelöscht AND a.Lagerartikel AND azd.Mindestbestand > 0 AND COALESCE(l.Nummer, 0) BETWEEN @Von AND @Bis "+
				"ORDER BY COALESCE(l.Nummer, 0), a.Artikelnummer");
			cmd.Parameters.Add(new SqlParameter("@Von",LieferantVon));
			cmd.Parameters.Add(new SqlParameter("@Bis",LieferantBis));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					// Column 4 is read only here; the item view skips it.
					double mindest=r.GetDouble(4);
					// Available = stock + still on order − still reserved in orders without an
					// invoice (columns 6 to 8 from Mengen).
					double verfügbar=r.GetDouble(6)+r.GetDouble(7)-r.GetDouble(8);
					if(verfügbar<mindest)
						_Views.Add(new BestellvorschlagItemView(r,_Views.Count+1,Math.Max(r.GetDouble(5),mindest)-verfügbar));
				}
			Description="Lieferant von "+LieferantVon+" bis "+LieferantBis;
		}

		public new BestellvorschlagItemView this[int Index]
		{
			get { return (BestellvorschlagItemView)_Views[Index]; }
		}
	}
}
