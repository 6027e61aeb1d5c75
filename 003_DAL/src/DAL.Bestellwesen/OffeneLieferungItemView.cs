/*
 * Lists order positions still waiting for delivery, together with the supplier and the article's
 * stock figures. Lesen builds the query from an OffeneLieferungRestrictions, taking the sort from
 * its text and using a half-open date range. The private constructor maps one result row to fields
 * by column index, so items are only created through Lesen and are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Eine noch offene Lieferung: eine Position einer Bestellung, deren Liefermenge unter der Bestellmenge
	/// liegt, mit dem Lieferanten und den Mengen des Artikels (Bestand, bestellt, in Aufträgen)
	/// </summary>
	public class OffeneLieferungItemView : DALItemView
	{
		private DateTime _Lieferdatum;
		private int _Lieferantennummer;
		private string _Zuname;
		private string _Vorname;
		private string _Artikelnummer;
		private string _Bezeichnung;
		private string _Mengeneinheit;
		private double _OffeneMenge;
		private decimal _Einkaufspreis;
		private double _Höchstbestand;
		private double _Bestand;
		private double _InBeMenge;
		private double _Auftragsmenge;

		/// <summary>
		/// Column indexes follow the SELECT in Lesen; 11 to 13 are the three Mengen columns: stock,
		/// still on order and reserved in orders.
		/// </summary>
		private OffeneLieferungItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Lieferdatum=r.GetDateTime(1);
			// Is 0 when the order has no supplier address.
			_Lieferantennummer=r.GetInt32(2);
			// The name columns come from the order head, not from the supplier's address.
			_Zuname=r.GetString(3);
			_Vorname=r.GetString(4);
			_Artikelnummer=DAL.Statistik.Reports.ArtikelnummerConverter.ToView(r.GetString(5));
			_Bezeichnung=r.GetString(6);
			_Mengeneinheit=r.GetString(7);
			// Always positive, because the WHERE keeps only positions delivered below their
			// ordered quantity.
			_OffeneMenge=r.GetDouble(8);
			_Einkaufspreis=(decimal)r.GetDouble(9);
			_Höchstbestand=r.GetDouble(10);
			_Bestand=r.GetDouble(11);
			_InBeMenge=r.GetDouble(12);
			_Auftragsmenge=r.GetDouble(13);
		}

		/// <summary>
		/// Die offenen Lieferungen im Bereich der Auswahl, sortiert nach ihrem Kriterium
		/// </summary>
		public static OffeneLieferungItemView[] Lesen(FirmenStammdaten Firma, OffeneLieferungRestrictions k)
		{
			// "Lieferant" and "Artikelnummer" select their own order; any other text, including
			// the default, sorts by delivery date and then supplier.
			string sortierung=k.Sortierkriterium=="Lieferant" ? "COALESCE(l.Nummer, 0), b.Lieferdatum" :
				k.Sortierkriterium=="Artikelnummer" ? "p.Artikelnummer, b.Lieferdatum" : "b.Lieferdatum, COALESCE(l.Nummer, 0)";
			// A missing delivery date falls back to the order date, both in the output and in the
			// date filter. The inner join on $ARTIKEL$ a drops positions without an article and
			// provides the alias a that Mengen needs. Positionsnummer breaks ties within the
			// chosen sort.
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,
				"SELECT p.ID, COALESCE(b.Lieferdatum, b.Auftragsdatum), COALESCE(l.Nummer, 0), COALESCE(b.Zuname, ''), COALESCE(b.Vorname, ''), "+
				"p.Artikelnummer, p.Bezeichnung, COALESCE(me.Bezeichnung, ''), p.Bestellmenge - p.Liefermenge, p.Preis, COALESCE(azd.Höchstbestand, 0), "+
				BestellvorschlagViewList.Mengen+
				" FROM $POSITIONEN$ p JOIN $KOPFZEILEN$ b ON b.ID = p.KopfzeileID AND b.Kopfzeilenart = 1 "+
				"JOIN $ARTIKEL$ a ON a.ID = p.ArtikelID LEFT JOIN $ARTIKELZUSATZDATEN$ azd ON azd.ArtikelID = a.ID "+
				"LEFT JOIN $ADRESSEN$ l ON l.ID = b.KundenID LEFT JOIN $KONSTANTEN$ me ON me.ID = p.Mengeneinheit "+
				"WHERE p.Liefermenge < p.Bestellmenge AND COALESCE(b.Lieferdatum, b.Auftragsdatum) >= @Von AND COALESCE(b.Lieferdatum, b.Auftragsdatum) < @Bis "+
				"ORDER BY "+sortierung+", p.Positionsnummer");
			cmd.Parameters.Add(new SqlParameter("@Von",k.DatumVon.Date));
			// The upper bound is the day after DatumBis and the query compares with <, so the
			// whole last day is included. For example, DatumBis on day 10 gives @Bis at midnight
			// on day 11, so a delivery at 15:00 on day 10 is kept.
			cmd.Parameters.Add(new SqlParameter("@Bis",k.DatumBis.Date.AddDays(1)));
			List<OffeneLieferungItemView> liste=new List<OffeneLieferungItemView>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					liste.Add(new OffeneLieferungItemView(r));
			return liste.ToArray();
		}

		public DateTime Lieferdatum { get { return _Lieferdatum; } }
		public int Lieferantennummer { get { return _Lieferantennummer; } }
		public string Zuname { get { return _Zuname; } }
		public string Vorname { get { return _Vorname; } }
		public string Artikelnummer { get { return _Artikelnummer; } }
		public string Bezeichnung { get { return _Bezeichnung; } }
		public string Mengeneinheit { get { return _Mengeneinheit; } }
		public double OffeneMenge { get { return _OffeneMenge; } }
		public decimal Einkaufspreis { get { return _Einkaufspreis; } }
		public double Höchstbestand { get { return _Höchstbestand; } }
		public double Bestand { get { return _Bestand; } }
		public double InBeMenge { get { return _InBeMenge; } }
		public double Auftragsmenge { get { return _Auftragsmenge; } }
	}
}
