using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Die Bestände eines Artikels je Lager und ProduktionsID aus den Lagerbewegungen
	/// </summary>
	public class LagermengenViewList : DALItemViewList
	{
		/// <summary>
		/// ArtikelID als Text einer Guid; NurMitBestand: ohne Lager, deren Bestand 0 ist
		/// </summary>
		public LagermengenViewList(FirmenStammdaten FirmenStammdaten, string ArtikelID, bool NurMitBestand)
		{
			SqlCommand cmd=FirmenStammdaten.Tabellennamen.Command(FirmenStammdaten.Database.ServerConnection,
				"SELECT l.Nummer, lb.ProduktionsID, SUM(lb.Menge), a.Bezeichnung FROM $LAGERBEWEGUNGEN$ lb "+
				"JOIN $ARTIKEL$ a ON a.ID = lb.ArtikelID LEFT JOIN $KONSTANTEN$ l ON l.ID = lb.Lager "+
				"WHERE lb.ArtikelID = @ArtikelID GROUP BY l.Nummer, lb.ProduktionsID, a.Bezeichnung "+
				(NurMitBestand ? "HAVING SUM(lb.Menge) <> 0 " : "")+"ORDER BY l.Nummer, lb.ProduktionsID");
			cmd.Parameters.Add(new SqlParameter("@ArtikelID",new Guid(ArtikelID)));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new LagermengenItemView(r));
		}

		public new LagermengenItemView this[int Index]
		{
			get { return (LagermengenItemView)_Views[Index]; }
		}

		/// <summary>
		/// Position des Eintrags mit diesem Wert in der Spalte; nicht Exakt auch der erste, der so
		/// beginnt. -1 = keiner.
		/// </summary>
		public int IndexOf(LagermengenViewListSortColumns Column, string Text, bool Exakt)
		{
			return IndexOf(v => Wert((LagermengenItemView)v,Column),Text,Exakt);
		}

		private static string Wert(LagermengenItemView View, LagermengenViewListSortColumns Column)
		{
			switch(Column)
			{
				case LagermengenViewListSortColumns.Lagernummer: return View.Lagernummer.ToString();
				case LagermengenViewListSortColumns.ProduktionsID: return View.ProduktionsID;
				case LagermengenViewListSortColumns.Bestand: return View.Bestand.ToString();
				default: return View.ArtikelBez;
			}
		}
	}
}
