/*
 * Loads every activity whose Termin falls in the given days, joined with contact, responsible
 * person and status. It then filters the rows in memory by user filter, name ranges and status
 * number range before adding them to _Views. Description names the date range and, where given,
 * the status range and user filter. Setting SortColumn re-sorts the loaded views in place.
 */
using System;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Konstante;
using DAL.Kontakte;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Die Aktivitäten mit Termin im Zeitraum, Verantwortlichem, Adresse (je nach Name) und Status
	/// (nach Nummer) in den Bereichen von–bis; KeineAdresse oder kein Status als Grenze schränkt
	/// nicht ein, Aktivitäten ohne Status zeigt jeder Statusbereich. Ein Benutzerfilter mit Adresse zeigt nur die Aktivitäten, für die sie verantwortlich ist.
	/// </summary>
	public class AktivitätenViewList : DALItemViewList
	{
		private object _SortColumn;

		public AktivitätenViewList(ServerConnection Connection, Tabellennamen Tabellennamen, DateTime Von, DateTime Bis,
			KontakteItemView VerantwortlicherVon, KontakteItemView VerantwortlicherBis, KontakteItemView AdresseVon, KontakteItemView AdresseBis,
			KonstantenItemView StatusVon, KonstantenItemView StatusBis, KontakteItemView Benutzerfilter)
		{
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT a.ID, a.Termin, a.Beschreibung, a.Bemerkung, k.Nummer, k.Zuname, k.Vorname, "+
				"a.Verantwortlicher, v.Zuname, v.Vorname, s.Nummer, s.Bezeichnung FROM $AKTIVITAETEN$ a "+
				"LEFT JOIN $ADRESSEN$ k ON k.ID = a.Kontakt LEFT JOIN $ADRESSEN$ v ON v.ID = a.Verantwortlicher "+
				"LEFT JOIN $KONSTANTEN$ s ON s.ID = a.Status WHERE a.Termin >= @Von AND a.Termin < @Bis ORDER BY a.Termin");
			cmd.Parameters.Add(new SqlParameter("@Von",Von.Date));
			// @Bis is midnight after the Bis day and the query uses a strict less-than, so a Bis
			// at any hour of day D includes every time on D.
			cmd.Parameters.Add(new SqlParameter("@Bis",Bis.Date.AddDays(1)));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					AktivitätenItemView view=new AktivitätenItemView(r);
					// The user filter compares IDs, not names; a filter whose ID is Guid.Empty
					// lets every row through.
					if(Benutzerfilter!=null && Benutzerfilter.ID!=Guid.Empty && view.VerantwortlicherID!=Benutzerfilter.ID)
						continue;
					// The ranges test the view's trimmed "Zuname Vorname" text against the Name of
					// each bound.
					if(!ImBereich(view.Verantwortlicher,VerantwortlicherVon,VerantwortlicherBis) || !ImBereich(view.Kontakt,AdresseVon,AdresseBis))
						continue;
					// Rows without status keep StatusNummer -1 and skip this test, so they appear
					// for any status range; a null bound leaves its side open.
					if(view.StatusNummer>=0 && ((StatusVon!=null && view.StatusNummer<StatusVon.Nummer) || (StatusBis!=null && view.StatusNummer>StatusBis.Nummer)))
						continue;
					_Views.Add(view);
				}

			Description="Termin "+Von.ToShortDateString()+" bis "+Bis.ToShortDateString();
			if(StatusVon!=null && StatusBis!=null)
				Description+=", Status "+StatusVon.Bezeichnung+" bis "+StatusBis.Bezeichnung;
			if(Benutzerfilter!=null && Benutzerfilter.ID!=Guid.Empty)
				Description+=", Verantwortlicher "+Benutzerfilter.Name;
		}

		/// <summary>
		/// Name zwischen den Namen der Grenzen (ohne Groß-/Kleinschreibung)
		/// </summary>
		private static bool ImBereich(string Name, KontakteItemView Von, KontakteItemView Bis)
		{
			// A bound with Guid.Empty ID is ignored. An empty name sorts before any non-empty
			// bound, so rows without a name drop out whenever a lower bound is set.
			if(Von!=null && Von.ID!=Guid.Empty && string.Compare(Name,Von.Name,StringComparison.CurrentCultureIgnoreCase)<0)
				return false;
			if(Bis!=null && Bis.ID!=Guid.Empty && string.Compare(Name,Bis.Name,StringComparison.CurrentCultureIgnoreCase)>0)
				return false;
			return true;
		}

		public new AktivitätenItemView this[int Index]
		{
			get { return (AktivitätenItemView)_Views[Index]; }
		}

		/// <summary>
		/// Sortierung (AktivitätenViewListSortColumns, wie die Sortierung der AktivitätenListView);
		/// bei gleichem Wert nach Termin
		/// </summary>
		public object SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn=value;
				// A value of any other type is stored but leaves the order unchanged.
				if(!(value is AktivitätenViewListSortColumns))
					return;
				AktivitätenViewListSortColumns spalte=(AktivitätenViewListSortColumns)value;
				_Views.Sort(delegate(DALItemView a, DALItemView b)
				{
					AktivitätenItemView x=(AktivitätenItemView)a;
					AktivitätenItemView y=(AktivitätenItemView)b;
					// The text comparison ignores case, and ties fall back to Termin ascending.
					// Status text begins with the three-digit number, so "002 …" sorts before "010
					// …".
					int c=string.Compare(Wert(x,spalte),Wert(y,spalte),StringComparison.CurrentCultureIgnoreCase);
					return c!=0 ? c : x.Termin.CompareTo(y.Termin);
				});
			}
		}

		private static string Wert(AktivitätenItemView View, AktivitätenViewListSortColumns Spalte)
		{
			switch(Spalte)
			{
				case AktivitätenViewListSortColumns.SuchStatus: return View.Status;
				case AktivitätenViewListSortColumns.SuchAktivität: return View.Beschreibung;
				case AktivitätenViewListSortColumns.SuchVerantwortlicher: return View.Verantwortlicher;
				case AktivitätenViewListSortColumns.SuchAdresse: return View.Kontakt;
				case AktivitätenViewListSortColumns.SuchBemerkung: return View.Bemerkung;
				default: return "";
			}
		}
	}
}
