using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Statistik.Reports;

namespace DAL.Artikel
{
	/// <summary>
	/// Die nicht gelöschten Artikel der Firma, zuerst nach Artikelnummer; SortColumn sortiert sie
	/// um, IndexOf sucht in der aktuellen Reihenfolge.
	/// </summary>
	public class ArtikelViewList : DALItemViewList
	{
		private ArtikelViewListSortColumns _SortColumn=ArtikelViewListSortColumns.Artikelnummer;

		private SqlCommand _Select;

		public ArtikelViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Select=Tabellennamen.Command(Connection,"SELECT "+ArtikelItemView.Spalten+" WHERE a.Gelöscht = 0 ORDER BY a.Artikelnummer");
			NeuLesen();
		}

		/// <summary>
		/// Liest die Artikel neu aus der Datenbank, in der Reihenfolge der SortColumn, damit die
		/// Suche auch die Artikel und Preise sieht, die seit dem Aufbau der Maske erfasst wurden
		/// </summary>
		private void NeuLesen()
		{
			_Views.Clear();
			using(IDataReader r=_Select.ExecuteReader())
				while(r.Read())
					_Views.Add(new ArtikelItemView(r));
			_Views.Sort(delegate(DALItemView a, DALItemView b)
			{
				ArtikelItemView x=(ArtikelItemView)a;
				ArtikelItemView y=(ArtikelItemView)b;
				int c=Vergleiche(Wert(x,_SortColumn),Wert(y,_SortColumn));
				if(c==0) c=string.CompareOrdinal(x.ArtikelnummerDB,y.ArtikelnummerDB);
				return c;
			});
		}

		public new ArtikelItemView this[int Index]
		{
			get { return (ArtikelItemView)_Views[Index]; }
		}

		/// <summary>
		/// Sortierung der Liste; bei gleichem Wert nach Artikelnummer
		/// </summary>
		public ArtikelViewListSortColumns SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn=value;
				NeuLesen();
			}
		}

		/// <summary>
		/// Position des Artikels mit diesem Wert in der Spalte, sonst des nächsten Werts danach
		/// (Auswahl im Dialog); -1 = keiner
		/// </summary>
		public int IndexOf(ArtikelViewListSortColumns Column, string Text)
		{
			return IndexOf(Column,Text,false);
		}

		/// <summary>
		/// Position des Artikels mit diesem Wert in der Spalte (Artikelnummer wie angezeigt);
		/// Exakt: nur der gleiche Wert, sonst der nächste Wert ab dem gesuchten. -1 = keiner.
		/// </summary>
		public int IndexOf(ArtikelViewListSortColumns Column, string Text, bool Exakt)
		{
			NeuLesen();
			object gesucht=Suchwert(Column,Text==null ? "" : Text.Trim());
			if(gesucht==null)
				return -1;
			int beste=-1;
			object besterWert=null;
			for(int i=0;i<_Views.Count;i++)
			{
				object wert=Wert((ArtikelItemView)_Views[i],Column);
				int c=Vergleiche(wert,gesucht);
				if(c==0)
					return i;
				if(Exakt || c<0)
					continue;
				if(beste==-1 || Vergleiche(wert,besterWert)<0)
				{
					beste=i;
					besterWert=wert;
				}
			}
			return beste;
		}

		/// <summary>
		/// Der Text als Wert der Spalte; null, wenn er keiner sein kann
		/// </summary>
		private static object Suchwert(ArtikelViewListSortColumns Column, string Text)
		{
			switch(Column)
			{
				case ArtikelViewListSortColumns.Artikelnummer:
					return Text.Length>20 ? null : ArtikelnummerConverter.ToDBValue(Text);
				case ArtikelViewListSortColumns.Verkaufspreis:
					double preis;
					return double.TryParse(Text,out preis) ? (object)preis : null;
				default:
					return Text;
			}
		}

		/// <summary>
		/// Wert des Artikels in der Spalte: Artikelnummer in der Form der Datenbank, Preis als Zahl, sonst Text
		/// </summary>
		private static object Wert(ArtikelItemView View, ArtikelViewListSortColumns Column)
		{
			switch(Column)
			{
				case ArtikelViewListSortColumns.MatchCode: return View.MatchCode;
				case ArtikelViewListSortColumns.Bezeichnung: return View.Bezeichnung;
				case ArtikelViewListSortColumns.Warengruppe: return View.Warengruppe;
				case ArtikelViewListSortColumns.Verkaufspreis: return View.Verkaufspreis;
				case ArtikelViewListSortColumns.ArtikelCode: return View.ArtikelCode;
				case ArtikelViewListSortColumns.ArtikelCodeNummer: return View.ArtikelCodeNummer;
				case ArtikelViewListSortColumns.ArtikelCodeSize: return View.ArtikelCodeSize;
				case ArtikelViewListSortColumns.ArtikelCodeColorit: return View.ArtikelCodeColorit;
				default: return View.ArtikelnummerDB;
			}
		}

		/// <summary>
		/// Zahlen der Größe nach, Texte ohne Groß-/Kleinschreibung
		/// </summary>
		private static int Vergleiche(object a, object b)
		{
			if(a is double && b is double)
				return ((double)a).CompareTo((double)b);
			return string.Compare(a.ToString(),b.ToString(),StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
