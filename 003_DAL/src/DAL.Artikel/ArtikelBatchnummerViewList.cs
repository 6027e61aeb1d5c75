using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Die Batchnummern eines Artikels nach Batchnummer
	/// </summary>
	public class ArtikelBatchnummerViewList : DALItemViewList
	{
		public ArtikelBatchnummerViewList(ServerConnection Connection, Tabellennamen Tabellennamen, Guid ArtikelID)
		{
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT b.ID, b.Artikelnummer, b.Batchnummer, b.ErstelltAm, a.MatchCode, a.Bezeichnung "+
				"FROM $ARTIKELBATCHNUMMER$ b JOIN $ARTIKEL$ a ON a.ID = b.ArtikelID WHERE b.ArtikelID = @ArtikelID ORDER BY b.Batchnummer");
			cmd.Parameters.Add(new SqlParameter("@ArtikelID",ArtikelID));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new ArtikelBatchnummerItemView(r));
		}

		public new ArtikelBatchnummerItemView this[int Index]
		{
			get { return (ArtikelBatchnummerItemView)_Views[Index]; }
		}

		/// <summary>
		/// Position der Batch mit diesem Wert in der Spalte (Batchnummer: die Nummer, wie das
		/// Textfeld sie zeigt); -1 = keine. Nicht Exakt: auch der erste Wert, der so beginnt.
		/// </summary>
		public int IndexOf(ArtikelBatchnummerViewListSortColumns Column, string Text, bool Exakt)
		{
			return IndexOf(v => Wert((ArtikelBatchnummerItemView)v,Column),Text,Exakt);
		}

		private static string Wert(ArtikelBatchnummerItemView View, ArtikelBatchnummerViewListSortColumns Column)
		{
			switch(Column)
			{
				case ArtikelBatchnummerViewListSortColumns.MatchCode: return View.MatchCode;
				case ArtikelBatchnummerViewListSortColumns.Bezeichnung: return View.Bezeichnung;
				case ArtikelBatchnummerViewListSortColumns.ErstelltAm: return View.ErstelltAm.ToShortDateString();
				default: return View.ArtikelnummerView;
			}
		}
	}
}
