/*
 * Builds a single SELECT over the address table in the constructor. Each KontakteSelektion becomes
 * one parenthesized group of conditions joined with AND, and the groups are joined with OR. All
 * values go in as parameters on that same command. The selection index n is appended to every
 * parameter name so the names stay unique across groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Liest die nicht gelöschten Adressen, die eine der KontakteSelektionen trifft (ohne
	/// Selektionen alle), nach Nummer. Eine Von-/Bis-Grenze über alle Konstanten ihrer Kennung
	/// begrenzt nicht, so dass auch Adressen ohne den Wert dabei sind.
	/// </summary>
	public class KontakteViewDataAdapter : DALItemViewDataAdapter
	{
		private SqlCommand _Select;
		private List<string> _Selektionen=new List<string>();

		public KontakteViewDataAdapter(ServerConnection Connection, Tabellennamen Tabellennamen, ArrayList Selektionen, KonstantenViewList Adressarten)
			: base(Connection, Tabellennamen.ReplaceTablenames("$ADRESSEN$"), null)
		{
			// This must be set before Bedingungen runs, because Parameter adds to
			// _Select.Parameters.
			_Select=da.SelectCommand;
			if(Selektionen!=null)
				foreach(KontakteSelektion s in Selektionen)
					_Selektionen.Add(Bedingungen(s,_Selektionen.Count,Adressarten));
			// LEFT JOINs keep addresses that have no customer extra data or no Vertreter1. With no
			// selections, only the Gelöscht = 0 filter remains.
			_Select.CommandText=Tabellennamen.ReplaceTablenames("SELECT "+KontakteItemView.Spalten("a")+" FROM $ADRESSEN$ a"+
				" LEFT JOIN $KUNDENZUSATZDATEN$ kz ON kz.Kontakt = a.ID LEFT JOIN $ADRESSEN$ v ON v.ID = kz.Vertreter1"+
				" WHERE a.Gelöscht = 0"+(_Selektionen.Count==0 ? "" : " AND ("+string.Join(" OR ",_Selektionen.ToArray())+")")+
				" ORDER BY a.Nummer");
		}

		private string Bedingungen(KontakteSelektion s, int n, KonstantenViewList Adressarten)
		{
			List<string> b=new List<string>();
			// The number range is always applied. With both bounds left at their default 0, only
			// address number 0 matches.
			b.Add("a.Nummer BETWEEN "+Parameter("AdresseVon",n,s.AdresseVon)+" AND "+Parameter("AdresseBis",n,s.AdresseBis));
			if(s.Adressart!=null && s.Adressart.Value!=Adressart.Alle)
				b.Add("a.Adressart = "+Parameter("Art",n,KontakteViewList.Wert(s.Adressart.Value)));
			// Example: the address types are numbered 1, 2 and 3, with Von 1 and Bis 2. That gives
			// two values and IN (@Adressart0_n, @Adressart1_n). If all three match, no condition
			// is added. If none match, 1 = 0 empties this group.
			if(s.AdressartVon!=null && s.AdressartBis!=null && Adressarten!=null)
			{
				List<string> werte=new List<string>();
				foreach(KonstantenItemView art in Adressarten)
					if(art.Nummer>=s.AdressartVon.Nummer && art.Nummer<=s.AdressartBis.Nummer)
						werte.Add(Parameter("Adressart"+werte.Count+"_",n,art.Wert));
				if(werte.Count<Adressarten.Count)
					b.Add(werte.Count==0 ? "1 = 0" : "a.Adressart IN ("+string.Join(", ",werte.ToArray())+")");
			}
			Textbereich(b,"a.Adressgruppe",s.AdressgruppeVon,s.AdressgruppeBis,n);
			Textbereich(b,"a.PLZ",s.PLZVon,s.PLZBis,n);
			Konstantenbereich(b,"kz.Branche",s.BrancheVon,s.BrancheBis,n);
			Konstantenbereich(b,"kz.Kundengruppe",s.KundengruppeVon,s.KundengruppeBis,n);
			Konstantenbereich(b,"kz.Preisliste",s.PreislisteVon,s.PreislisteBis,n);
			Konstantenbereich(b,"kz.Verkaufsgebiet",s.VerkaufsgebietVon,s.VerkaufsgebietBis,n);
			// Addresses without a Vertreter count as number 0, so the range must include 0 to keep
			// them.
			b.Add("COALESCE(v.Nummer, 0) BETWEEN "+Parameter("VertreterVon",n,s.VertreterVon)+" AND "+Parameter("VertreterBis",n,s.VertreterBis));
			if(s.WerbeCodes!=null)
			{
				List<string> codes=new List<string>();
				foreach(KonstantenItemView code in s.WerbeCodes)
					codes.Add("(' ' || COALESCE(a.WerbeCodes, '')) LIKE "+Parameter("WerbeCode"+codes.Count+"_",n,"% "+code.Nummer+" %"));
				// An empty list adds no condition.
				if(codes.Count>0)
					b.Add("("+string.Join(" OR ",codes.ToArray())+")");
			}
			return "("+string.Join(" AND ",b.ToArray())+")";
		}

		/// <summary>
		/// Von und Bis als Textgrenzen; leer = offen
		/// </summary>
		private void Textbereich(List<string> b, string Spalte, string Von, string Bis, int n)
		{
			// Strips the "a." prefix, so "a.PLZ" yields parameters @PLZVon0 and @PLZBis0. COALESCE
			// compares NULL as an empty string.
			string name=Spalte.Substring(2);
			if(!string.IsNullOrEmpty(Von))
				b.Add("COALESCE("+Spalte+", '') >= "+Parameter(name+"Von",n,Von));
			if(!string.IsNullOrEmpty(Bis))
				b.Add("COALESCE("+Spalte+", '') <= "+Parameter(name+"Bis",n,Bis));
		}

		/// <summary>
		/// Konstante der Spalte mit der Nummer von Von bis Bis, außer die Grenzen umfassen alle Konstanten der Kennung
		/// </summary>
		private void Konstantenbereich(List<string> b, string Spalte, KonstantenItemView Von, KonstantenItemView Bis, int n)
		{
			if(Von==null || Bis==null)
				return;
			// Strips the "kz." prefix: "kz.Branche" becomes "Branche". The Kennung parameter is
			// taken from Von only.
			string name=Spalte.Substring(3);
			string kennung=Parameter(name+"Kennung",n,Von.Kennung);
			string von=Parameter(name+"Von",n,Von.Nummer);
			string bis=Parameter(name+"Bis",n,Bis.Nummer);
			// The NOT EXISTS branch is true when no constant of the Kennung lies outside the
			// bounds. Example: constants 1 to 4 with Von 1 and Bis 4 let every row pass, including
			// rows whose column is NULL.
			b.Add("("+Spalte+" IN (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = "+kennung+" AND Nummer BETWEEN "+von+" AND "+bis+")"+
				" OR NOT EXISTS (SELECT 1 FROM $KONSTANTEN$ WHERE Kennung = "+kennung+" AND Nummer NOT BETWEEN "+von+" AND "+bis+"))");
		}

		private string Parameter(string Name, int n, object Wert)
		{
			// Parameter("PLZVon",1,…) returns "@PLZVon1". The returned name is spliced into the
			// SQL text while the value stays a parameter.
			string name="@"+Name+n;
			_Select.Parameters.Add(new SqlParameter(name,Wert));
			return name;
		}
	}
}
