using System;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Inventur
{
	/// <summary>
	/// Die Inventur eines Stichtags ($INVENTUR$): Artikelbestand abspeichern, gezählte Mengen erfassen
	/// (die Differenz wird als Lagerbewegung der Satzart Inventur gebucht), abwerten und löschen.
	/// Bereiche: Lager- und Warengruppennummern, Lagerplätze, Artikelnummern wie in der Datenbank.
	/// </summary>
	public class Inventur
	{
		/// <summary>
		/// Spalten einer Lagerbewegung der Satzart Inventur (LAGERBEW 3, Auftragsart 0)
		/// </summary>
		private const string InventurBuchung=
			"INSERT INTO $LAGERBEWEGUNGEN$ (ArtikelID, Artikelbezeichnung, Menge, Verrechnungsmenge, EK_Preis, Datum, Lager, Lagerplatz, ProduktionsID, Satzart, Auftragsart) ";
		private const string InventurKonstanten=
			"(SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'LAGERBEW' AND Nummer = 3), (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'AUFTRAGART' AND Nummer = 0)";

		/// <summary>
		/// Die Bereiche über Lager (l), Artikel (a) und Warengruppe (wg)
		/// </summary>
		private const string Bereiche=
			"LEFT JOIN $KONSTANTEN$ l ON l.ID = {0}.Lager LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe "+
			"WHERE COALESCE(l.Nummer, 0) BETWEEN @LagerVon AND @LagerBis AND COALESCE(wg.Nummer, 0) BETWEEN @WarengruppeVon AND @WarengruppeBis "+
			"AND {0}.Lagerplatz BETWEEN @LagerplatzVon AND @LagerplatzBis AND a.Artikelnummer BETWEEN @ArtikelVon AND @ArtikelBis ";

		private FirmenStammdaten _FirmenStammdaten;
		private DateTime _Stichtag;

		public Inventur(FirmenStammdaten FirmenStammdaten, DateTime Stichtag)
		{
			_FirmenStammdaten=FirmenStammdaten;
			_Stichtag=Stichtag.Date;
		}

		/// <summary>
		/// Der letzte Stichtag, an dem ein Artikelbestand abgespeichert wurde; ohne einen heute
		/// </summary>
		public static DateTime LetzterStichtag(FirmenStammdaten FirmenStammdaten)
		{
			object stichtag=FirmenStammdaten.Tabellennamen.Command(FirmenStammdaten.Database.ServerConnection,"SELECT MAX(Stichtag) FROM $INVENTUR$").ExecuteScalar();
			return stichtag is DateTime ? (DateTime)stichtag : DateTime.Today;
		}

		/// <summary>
		/// true, wenn für den Stichtag schon ein Artikelbestand abgespeichert ist
		/// </summary>
		public bool Vorhanden
		{
			get
			{
				SqlCommand cmd=Command("SELECT COUNT(*) FROM $INVENTUR$ WHERE Stichtag = @Stichtag");
				return Convert.ToInt32(cmd.ExecuteScalar())>0;
			}
		}

		/// <summary>
		/// Speichert je Artikel, Lager, Lagerplatz und ProduktionsID die Summe der Lagerbewegungen bis zum
		/// Stichtag als Bestand, mit dem Einkaufspreis des Artikels als Inventurpreis; Anzahl der Zeilen
		/// </summary>
		public int ArtikelbestandAbspeichern(int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelVon, string ArtikelBis)
		{
			SqlCommand cmd=Command("INSERT INTO $INVENTUR$ (Stichtag, ArtikelID, Lager, Lagerplatz, ProduktionsID, Bestand, InventurPreis) "+
				"SELECT @Stichtag, lb.ArtikelID, lb.Lager, lb.Lagerplatz, COALESCE(lb.ProduktionsID, ''), SUM(lb.Menge), COALESCE(a.Einkaufspreis, 0) "+
				"FROM $LAGERBEWEGUNGEN$ lb JOIN $ARTIKEL$ a ON a.ID = lb.ArtikelID "+string.Format(Bereiche,"lb")+"AND lb.Datum < @Bis "+
				"GROUP BY lb.ArtikelID, lb.Lager, lb.Lagerplatz, COALESCE(lb.ProduktionsID, ''), a.Einkaufspreis");
			cmd.Parameters.Add(new SqlParameter("@Bis",_Stichtag.AddDays(1)));
			Bereichsparameter(cmd,LagerVon,LagerBis,WarengruppeVon,WarengruppeBis,LagerplatzVon,LagerplatzBis,ArtikelVon,ArtikelBis);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Erfasst die gezählte Menge der Zeile und bucht den Unterschied zur bisher gezählten (ungezählt
		/// zum abgespeicherten Bestand) am Stichtag als Lagerbewegung
		/// </summary>
		public void Zählen(InventurItemView Zeile, double Menge, string Bemerkung)
		{
			SqlCommand buchen=Command(InventurBuchung+"SELECT i.ArtikelID, a.Bezeichnung, @Menge - COALESCE(i.Inventurbestand, i.Bestand), a.Verrechnungsmenge, "+
				"i.InventurPreis, i.Stichtag, i.Lager, i.Lagerplatz, i.ProduktionsID, "+InventurKonstanten+" "+
				"FROM $INVENTUR$ i JOIN $ARTIKEL$ a ON a.ID = i.ArtikelID WHERE i.ID = @ID AND @Menge <> COALESCE(i.Inventurbestand, i.Bestand)");
			buchen.Parameters.Add(new SqlParameter("@Menge",Menge));
			buchen.Parameters.Add(new SqlParameter("@ID",Zeile.ID));
			buchen.ExecuteNonQuery();
			SqlCommand cmd=Command("UPDATE $INVENTUR$ SET Inventurbestand = @Menge, Bemerkung = @Bemerkung WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@Menge",Menge));
			cmd.Parameters.Add(new SqlParameter("@Bemerkung",Bemerkung==null ? "" : Bemerkung));
			cmd.Parameters.Add(new SqlParameter("@ID",Zeile.ID));
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Bucht für jeden negativen Bestand (Artikel, Lager, Lagerplatz, ProduktionsID) am Stichtag eine
		/// Lagerbewegung, die ihn auf null bringt; Anzahl der Buchungen
		/// </summary>
		public int NegativBestandNull()
		{
			SqlCommand cmd=Command(InventurBuchung+"SELECT lb.ArtikelID, a.Bezeichnung, -SUM(lb.Menge), a.Verrechnungsmenge, a.Einkaufspreis, @Stichtag, "+
				"lb.Lager, lb.Lagerplatz, lb.ProduktionsID, "+InventurKonstanten+" "+
				"FROM $LAGERBEWEGUNGEN$ lb JOIN $ARTIKEL$ a ON a.ID = lb.ArtikelID "+
				"GROUP BY lb.ArtikelID, a.Bezeichnung, a.Verrechnungsmenge, a.Einkaufspreis, lb.Lager, lb.Lagerplatz, lb.ProduktionsID HAVING SUM(lb.Menge) < 0");
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Setzt die Abwertung (Prozent) der Zeilen in den Bereichen; Anzahl der Zeilen
		/// </summary>
		public int Abwerten(int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelVon, string ArtikelBis, double Prozent)
		{
			SqlCommand cmd=Command("UPDATE $INVENTUR$ SET Abwertung = @Prozent WHERE ID IN (SELECT i.ID FROM $INVENTUR$ i "+
				"JOIN $ARTIKEL$ a ON a.ID = i.ArtikelID "+string.Format(Bereiche,"i")+"AND i.Stichtag = @Stichtag)");
			cmd.Parameters.Add(new SqlParameter("@Prozent",Prozent));
			Bereichsparameter(cmd,LagerVon,LagerBis,WarengruppeVon,WarengruppeBis,LagerplatzVon,LagerplatzBis,ArtikelVon,ArtikelBis);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Löscht die Inventur des Stichtags; Anzahl der Zeilen
		/// </summary>
		public int Löschen()
		{
			return Command("DELETE FROM $INVENTUR$ WHERE Stichtag = @Stichtag").ExecuteNonQuery();
		}

		private static void Bereichsparameter(SqlCommand cmd, int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelVon, string ArtikelBis)
		{
			cmd.Parameters.Add(new SqlParameter("@LagerVon",LagerVon));
			cmd.Parameters.Add(new SqlParameter("@LagerBis",LagerBis));
			cmd.Parameters.Add(new SqlParameter("@WarengruppeVon",WarengruppeVon));
			cmd.Parameters.Add(new SqlParameter("@WarengruppeBis",WarengruppeBis));
			cmd.Parameters.Add(new SqlParameter("@LagerplatzVon",LagerplatzVon));
			cmd.Parameters.Add(new SqlParameter("@LagerplatzBis",LagerplatzBis));
			cmd.Parameters.Add(new SqlParameter("@ArtikelVon",ArtikelVon));
			cmd.Parameters.Add(new SqlParameter("@ArtikelBis",ArtikelBis));
		}

		/// <summary>
		/// Kommando mit dem Stichtag als @Stichtag
		/// </summary>
		private SqlCommand Command(string Query)
		{
			SqlCommand cmd=_FirmenStammdaten.Tabellennamen.Command(_FirmenStammdaten.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@Stichtag",_Stichtag));
			return cmd;
		}
	}
}
