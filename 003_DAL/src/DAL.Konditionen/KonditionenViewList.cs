using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Stammdaten;

namespace DAL.Konditionen
{
	/// <summary>
	/// Die Konditionen einer Adresse nach Preisliste, Warengruppe und Artikel. Geblättert wird über die
	/// Adressnummern, zu denen es Konditionen gibt; Konditionen für alle Adressen haben die Nummer 0.
	/// </summary>
	public abstract class KonditionenViewList : DALItemViewList
	{
		/// <param name="Tabelle">Tabelle der Konditionen (k)</param>
		/// <param name="Kontaktspalte">Spalte der Adresse, nach deren Nummer geblättert wird (a)</param>
		/// <param name="Zusatz">weitere Spalten und Joins der abgeleiteten Liste, z.B. ", kd.ID … LEFT JOIN …"</param>
		/// <param name="Nummer">Adressnummer, von der aus Richtung die Adresse sucht: Forward die nächste, Backward
		/// die vorige, ExactPlusForward diese oder die nächste mit Konditionen, Exact genau diese</param>
		protected KonditionenViewList(FirmenStammdaten Firma, string Tabelle, string Kontaktspalte, string[] Zusatz,
			int Nummer, FetchDirection Richtung, Func<IDataRecord,DALItemView> View)
		{
			string von=" FROM "+Tabelle+" k LEFT JOIN $ADRESSEN$ a ON a.ID = k."+Kontaktspalte;
			string nummer="COALESCE(a.Nummer, 0)";
			string adresse;
			switch(Richtung)
			{
				case FetchDirection.Forward:
					adresse="(SELECT MIN("+nummer+")"+von+" WHERE "+nummer+" > @Nummer)";
					break;
				case FetchDirection.Backward:
					adresse="(SELECT MAX("+nummer+")"+von+" WHERE "+nummer+" < @Nummer)";
					break;
				case FetchDirection.ExactPlusForward:
					adresse="(SELECT MIN("+nummer+")"+von+" WHERE "+nummer+" >= @Nummer)";
					break;
				default:
					adresse="@Nummer";
					break;
			}
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,"SELECT "+KonditionenItemView.Spalten+Zusatz[0]+von+
				" LEFT JOIN $KONSTANTEN$ p ON p.ID = k.Preisliste LEFT JOIN $KONSTANTEN$ w ON w.ID = k.Warengruppe"+
				" LEFT JOIN $ARTIKEL$ ar ON ar.ID = k.Artikel"+Zusatz[1]+
				" WHERE "+nummer+" = "+adresse+" ORDER BY p.Nummer, w.Nummer, ar.Artikelnummer, k.GültigVon");
			cmd.Parameters.Add(new SqlParameter("@Nummer",Nummer));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(View(r));
		}
	}
}
