using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Kontakte.DBAL;

namespace DAL.Kontakte
{
	/// <summary>
	/// Die nicht gelöschten Adressen der Firma, zuerst nach Nummer; SortColumn sortiert sie um,
	/// IndexOf sucht in der aktuellen Reihenfolge.
	/// </summary>
	public class KontakteViewList : DALItemViewList
	{
		private KontakteViewListSortColumns _SortColumn=KontakteViewListSortColumns.Default;

		private Action _Laden;

		public KontakteViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Laden=delegate
			{
				SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT "+KontakteItemView.Spalten("")+" FROM $ADRESSEN$ WHERE Gelöscht = 0 ORDER BY Nummer");
				using(IDataReader r=cmd.ExecuteReader())
					while(r.Read())
						_Views.Add(new KontakteItemView(r));
			};
			_Laden();
		}

		/// <summary>
		/// Eine leere Liste, die Add füllt (z.B. die Ansprechpartner einer Adresse)
		/// </summary>
		public KontakteViewList()
		{
		}

		/// <summary>
		/// Die Adressen, die der DataAdapter auswählt, davon nur die der Adressart
		/// </summary>
		public KontakteViewList(KontakteViewDataAdapter DataAdapter, Adressart Art)
		{
			_Laden=delegate
			{
				foreach(IDataRecord r in new DALItemViewReader(DataAdapter).Zeilen())
					_Views.Add(new KontakteItemView(r));
				if(Art!=Adressart.Alle)
					_Views.RemoveAll(delegate(DALItemView v) { return ((KontakteItemView)v).Adressart!=Wert(Art); });
			};
			_Laden();
		}

		/// <summary>
		/// Liest eine Liste aus der Datenbank neu, in der Reihenfolge der SortColumn, damit die
		/// Suche auch die Adressen findet, die seit dem Aufbau der Maske erfasst wurden
		/// </summary>
		private void NeuLesen()
		{
			if(_Laden!=null)
			{
				_Views.Clear();
				_Laden();
			}
			_Views.Sort(delegate(DALItemView a, DALItemView b)
			{
				KontakteItemView x=(KontakteItemView)a;
				KontakteItemView y=(KontakteItemView)b;
				int c=Vergleiche(Wert(x,_SortColumn),Wert(y,_SortColumn));
				if(c==0) c=x.Nummer.CompareTo(y.Nummer);
				if(c==0) c=x.ID.CompareTo(y.ID);
				return c;
			});
		}

		/// <summary>
		/// Wert der Konstante ADRESSART, den die Adressen der Art haben
		/// </summary>
		public static string Wert(Adressart Art)
		{
			switch(Art)
			{
				case Adressart.Kunde: return "K";
				case Adressart.Mitarbeiter: return "M";
				case Adressart.Lieferant: return "L";
				case Adressart.Vertreter: return "V";
			}
			return "";
		}

		public void Add(KontakteItemView View)
		{
			_Views.Add(View);
		}

		public void Remove(KontakteItemView View)
		{
			_Views.RemoveAll(delegate(DALItemView v) { return v.ID==View.ID; });
		}

		public new KontakteItemView this[int Index]
		{
			get { return (KontakteItemView)_Views[Index]; }
		}

		/// <summary>
		/// Sortierung der Liste; bei gleichem Wert nach Nummer
		/// </summary>
		public KontakteViewListSortColumns SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn=value;
				NeuLesen();
			}
		}

		/// <summary>
		/// Position der Adresse mit dieser Nummer (Nummernspalte) bzw. diesem Text; Exakt: gleicher
		/// Wert, sonst der nächste Wert ab dem gesuchten (Auswahl im Dialog). -1 = keine.
		/// </summary>
		public int IndexOf(KontakteViewListSortColumns Column, int Nummer, bool Exakt)
		{
			NeuLesen();
			if(IstNummernspalte(Column))
				return Suche(Column,Nummer,Exakt);
			return Suche(Column,Nummer.ToString(),Exakt);
		}

		/// <summary>
		/// Position der Adresse mit der ID; -1 = keine
		/// </summary>
		public int IndexOf(Guid ID)
		{
			return _Views.FindIndex(delegate(DALItemView v) { return v.ID==ID; });
		}

		/// <summary>
		/// Wie IndexOf(Column, int, Exakt); in der Nummernspalte wird der Text als Nummer gelesen.
		/// </summary>
		public int IndexOf(KontakteViewListSortColumns Column, string Text, bool Exakt)
		{
			NeuLesen();
			if(Text==null) Text="";
			Text=Text.Trim();
			if(IstNummernspalte(Column))
			{
				int nummer;
				if(!int.TryParse(Text,out nummer))
					return -1;
				return Suche(Column,nummer,Exakt);
			}
			return Suche(Column,Text,Exakt);
		}

		/// <summary>
		/// Genau eine Adresse hat in der Spalte diesen Wert
		/// </summary>
		public bool IsUnique(KontakteViewListSortColumns Column, string Text)
		{
			object gesucht=Text==null ? "" : Text.Trim();
			if(IstNummernspalte(Column))
			{
				int nummer;
				if(!int.TryParse((string)gesucht,out nummer))
					return false;
				gesucht=nummer;
			}
			int anzahl=0;
			foreach(KontakteItemView view in _Views)
				if(Vergleiche(Wert(view,Column),gesucht)==0)
					anzahl++;
			return anzahl==1;
		}

		private int Suche(KontakteViewListSortColumns Column, object Gesucht, bool Exakt)
		{
			int beste=-1;
			object besterWert=null;
			for(int i=0;i<_Views.Count;i++)
			{
				object wert=Wert((KontakteItemView)_Views[i],Column);
				int c=Vergleiche(wert,Gesucht);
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
			return Exakt ? -1 : beste;
		}

		private static bool IstNummernspalte(KontakteViewListSortColumns Column)
		{
			return Column==KontakteViewListSortColumns.Default;
		}

		/// <summary>
		/// Wert der Adresse in der Spalte: Nummer als int, sonst Text
		/// </summary>
		private static object Wert(KontakteItemView View, KontakteViewListSortColumns Column)
		{
			switch(Column)
			{
				case KontakteViewListSortColumns.Default:
					return View.Nummer;
				case KontakteViewListSortColumns.MatchCode:
				case KontakteViewListSortColumns.ByMatchCode:
					return View.MatchCode;
				case KontakteViewListSortColumns.Adressgruppe:
				case KontakteViewListSortColumns.ByAdressgruppe:
					return View.Adressgruppe;
				case KontakteViewListSortColumns.PLZ:
					return View.PLZ;
				case KontakteViewListSortColumns.Ort:
					return View.Ort;
				case KontakteViewListSortColumns.Vorname:
				case KontakteViewListSortColumns.ByVorname:
					return View.Vorname;
				case KontakteViewListSortColumns.Zuname:
				case KontakteViewListSortColumns.ByZuname:
					return View.Zuname;
				case KontakteViewListSortColumns.ByAdressart:
					return View.Adressart;
				case KontakteViewListSortColumns.ByAdresse:
					return View.Adresse;
				case KontakteViewListSortColumns.ByTelefon:
					return View.Telefon;
				case KontakteViewListSortColumns.ByEMail:
					return View.eMail;
				default:
					return View.Nummer;
			}
		}

		/// <summary>
		/// Nummern der Größe nach, Texte ohne Groß-/Kleinschreibung
		/// </summary>
		private static int Vergleiche(object a, object b)
		{
			if(a is int && b is int)
				return ((int)a).CompareTo((int)b);
			return string.Compare(a.ToString(),b.ToString(),StringComparison.CurrentCultureIgnoreCase);
		}
	}
}
