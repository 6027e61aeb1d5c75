/*
 * Base for one condition row; the subclass supplies the table, the address columns and the value
 * names, and all SQL column lists are built from these at construction. Refresh loads a row by ID
 * and resolves the referenced address, price list, product group and article in separate queries.
 * Neu and Copy start new rows, and InsertRow, UpdateRow and DeleteRow write the field state back.
 * Reading, writing and parameter building share the column order of Spalten, so it must stay the
 * same for all three.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Konditionen
{
	/// <summary>
	/// Gemeinsame Felder der Einkaufs-, Verkaufskonditionen und Vertreterprovisionen (eine Zeile ihrer
	/// Tabelle): für welche Adressen, Preisliste, Warengruppe und welchen Artikel, gültig von/bis, und je
	/// Staffel bis zu einer Menge ihre Werte (Rabatt, Preis oder Provision). Die abgeleitete Klasse nennt
	/// Tabelle, Adress- und Wertspalten. Alle Adressen, Warengruppen oder Artikel stehen als NULL in der Spalte.
	/// </summary>
	public abstract class KonditionenItem : DALItem
	{
		/// <summary>
		/// Number of tiers; each value name yields this many columns, suffixed _1 to _5.
		/// </summary>
		private const int Staffeln=5;

		private FirmenStammdaten _Firma;
		private string _Tabelle;
		private string[] _Kontaktspalten;
		private List<string> _Wertspalten=new List<string>();

		private Guid _ID=Guid.Empty;
		/// <summary>
		/// Keyed by address column name. ClearFields fills every configured column, so lookups by
		/// those names find an entry.
		/// </summary>
		private Dictionary<string,KontakteItemView> _Kontakte=new Dictionary<string,KontakteItemView>();
		private KonstantenItemView _Preisliste=null;
		private KonstantenItemView _Warengruppe=null;
		private ArtikelItemView _Artikel=null;
		private DateTime _GültigVon=DateTime.Today;
		private DateTime _GültigBis=DateTime.Today;
		private Dictionary<string,double> _Werte=new Dictionary<string,double>();

		/// <param name="Staffelwerte">Namen der Werte je Staffel neben Bis_Menge, z.B. Rabatt (Spalten Rabatt_1 … Rabatt_5)</param>
		protected KonditionenItem(FirmenStammdaten Firma, string Tabelle, string[] Kontaktspalten, string[] Staffelwerte)
		{
			_Firma=Firma;
			_Tabelle=Tabelle;
			_Kontaktspalten=Kontaktspalten;
			// Bis_Menge comes first, then each value name. Example with Staffelwerte {"Rabatt"}:
			// Bis_Menge_1 to Bis_Menge_5, then Rabatt_1 to Rabatt_5, ten columns in this order.
			List<string> werte=new List<string>(Staffelwerte);
			werte.Insert(0,"Bis_Menge");
			foreach(string wert in werte)
				for(int i=1;i<=Staffeln;i++)
					_Wertspalten.Add(wert+"_"+i);
			ClearFields();
		}

		public KonstantenItemView Preisliste
		{
			get { return _Preisliste; }
			set { _Preisliste=value; Geändert(); }
		}

		public KonstantenItemView Warengruppe
		{
			get { return _Warengruppe; }
			set { _Warengruppe=value; Geändert(); }
		}

		public ArtikelItemView Artikel
		{
			get { return _Artikel; }
			set { _Artikel=value; Geändert(); }
		}

		public DateTime GültigVon
		{
			get { return _GültigVon; }
			set { _GültigVon=value; Geändert(); }
		}

		public DateTime GültigBis
		{
			get { return _GültigBis; }
			set { _GültigBis=value; Geändert(); }
		}

		public double Bis_Menge_1 { get { return Wert("Bis_Menge_1"); } set { Wert("Bis_Menge_1",value); } }
		public double Bis_Menge_2 { get { return Wert("Bis_Menge_2"); } set { Wert("Bis_Menge_2",value); } }
		public double Bis_Menge_3 { get { return Wert("Bis_Menge_3"); } set { Wert("Bis_Menge_3",value); } }
		public double Bis_Menge_4 { get { return Wert("Bis_Menge_4"); } set { Wert("Bis_Menge_4",value); } }
		public double Bis_Menge_5 { get { return Wert("Bis_Menge_5"); } set { Wert("Bis_Menge_5",value); } }

		protected KontakteItemView Kontakt(string Spalte)
		{
			return _Kontakte[Spalte];
		}

		protected void Kontakt(string Spalte, KontakteItemView Kontakt)
		{
			_Kontakte[Spalte]=Kontakt;
			Geändert();
		}

		/// <summary>
		/// Reading a name outside _Wertspalten throws KeyNotFoundException; only names in
		/// _Wertspalten are read from or written to the table.
		/// </summary>
		protected double Wert(string Spalte)
		{
			return _Werte[Spalte];
		}

		protected void Wert(string Spalte, double Wert)
		{
			_Werte[Spalte]=Wert;
			Geändert();
		}

		/// <summary>
		/// Lädt die Zeile mit der ID; leer, wenn es sie nicht gibt
		/// </summary>
		protected internal void Refresh(Guid ID)
		{
			Clear();
			// One slot for each address column plus Preisliste, Warengruppe and Artikel, read by
			// position right after ID. Example with two address columns: ids holds ordinals 1 to
			// 5, GültigVon is ordinal 6, GültigBis is 7, and the values start at 8.
			object[] ids=new object[_Kontaktspalten.Length+3];
			SqlCommand cmd=Command("SELECT "+Spalten+" FROM "+_Tabelle+" WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",ID));
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return;
				_ID=r.GetGuid(0);
				for(int i=0;i<ids.Length;i++)
					ids[i]=r.GetValue(1+i);
				_GültigVon=r.GetDateTime(ids.Length+1);
				_GültigBis=r.GetDateTime(ids.Length+2);
				for(int i=0;i<_Wertspalten.Count;i++)
					_Werte[_Wertspalten[i]]=r.GetDouble(ids.Length+3+i);
			}
			// The referenced entries are looked up only after the reader is closed, each with its
			// own command.
			for(int i=0;i<_Kontaktspalten.Length;i++)
				_Kontakte[_Kontaktspalten[i]]=KontaktLesen(ids[i]);
			int n=_Kontaktspalten.Length;
			_Preisliste=KonstanteLesen(ids[n]);
			// A NULL or unknown product group becomes the all-groups entry, as in ClearFields,
			// while a NULL or unknown price list stays null.
			_Warengruppe=KonstanteLesen(ids[n+1]) ?? Standardwerte.AlleWarengruppen;
			_Artikel=ArtikelLesen(ids[n+2]);
			// The fields were set directly, bypassing Geändert, so the loaded row counts as
			// unchanged. Without a row the method returns earlier and leaves the state as Clear
			// set it.
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Beginnt eine neue Kondition, gültig ab heute bis auf weiteres, ohne Staffeln
		/// </summary>
		protected void Neu(KontakteItemView[] Kontakte, KonstantenItemView Preisliste, KonstantenItemView Warengruppe, ArtikelItemView Artikel)
		{
			Clear();
			_ID=Guid.NewGuid();
			// Kontakte must have an entry for each address column, in the order of
			// _Kontaktspalten.
			for(int i=0;i<_Kontaktspalten.Length;i++)
				_Kontakte[_Kontaktspalten[i]]=Kontakte[i];
			_Preisliste=Preisliste;
			_Warengruppe=Warengruppe;
			_Artikel=Artikel;
			// The latest date the date picker allows, standing for open-ended validity.
			_GültigBis=DateTimePicker.MaximumDateTime.Date;
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Macht aus der aktuellen Kondition eine neue mit denselben Werten
		/// </summary>
		public void Copy()
		{
			if(Empty)
				return;
			// Only ID and state change; all fields keep their values for the new row.
			_ID=Guid.NewGuid();
			Zustand=DALItemState.New;
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			foreach(string spalte in _Kontaktspalten)
				_Kontakte[spalte]=KontakteItemView.AlleAdressen;
			_Preisliste=null;
			_Warengruppe=Standardwerte.AlleWarengruppen;
			_Artikel=ArtikelItemView.AlleArtikel;
			_GültigVon=DateTime.Today;
			_GültigBis=DateTime.Today;
			foreach(string spalte in _Wertspalten)
				_Werte[spalte]=0;
		}

		protected override void InsertRow()
		{
			// Replacing ", " with ", @" turns the column list into the matching parameter list,
			// e.g. "ID, Preisliste, Artikel" into "@ID, @Preisliste, @Artikel", so column names
			// must also be usable as parameter names.
			SqlCommand cmd=Command("INSERT INTO "+_Tabelle+" ("+Spalten+") VALUES (@"+Spalten.Replace(", ",", @")+")");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			List<string> zuweisungen=new List<string>();
			// Assigns every column, including ID, from its parameter; since WHERE also uses @ID,
			// ID is set to its own value.
			foreach(string spalte in Spalten.Split(new string[] {", "},StringSplitOptions.None))
				zuweisungen.Add(spalte+" = @"+spalte);
			SqlCommand cmd=Command("UPDATE "+_Tabelle+" SET "+string.Join(", ",zuweisungen.ToArray())+" WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=Command("DELETE FROM "+_Tabelle+" WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// ID, Adressen, Preisliste, Warengruppe, Artikel, GültigVon, GültigBis, Staffelwerte
		/// </summary>
		private string Spalten
		{
			get
			{
				return "ID, "+string.Join(", ",_Kontaktspalten)+", Preisliste, Warengruppe, Artikel, GültigVon, GültigBis, "+
					string.Join(", ",_Wertspalten.ToArray());
			}
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			foreach(string spalte in _Kontaktspalten)
				IDParameter(cmd,"@"+spalte,_Kontakte[spalte]);
			IDParameter(cmd,"@Preisliste",_Preisliste);
			IDParameter(cmd,"@Warengruppe",_Warengruppe);
			IDParameter(cmd,"@Artikel",_Artikel);
			cmd.Parameters.Add(new SqlParameter("@GültigVon",_GültigVon));
			cmd.Parameters.Add(new SqlParameter("@GültigBis",_GültigBis));
			foreach(string spalte in _Wertspalten)
				cmd.Parameters.Add(new SqlParameter("@"+spalte,_Werte[spalte]));
		}

		/// <summary>
		/// ID des Eintrags; NULL ohne Eintrag oder für alle (leere ID)
		/// </summary>
		private static void IDParameter(SqlCommand cmd, string Name, DALItemView View)
		{
			// The type is fixed so the parameter stays typed even when it gets no value; a null
			// view and a view with an empty ID both take this path.
			SqlParameter p=new SqlParameter(Name,SqlDbType.UniqueIdentifier);
			if(View!=null && View.ID!=Guid.Empty)
				p.Value=View.ID;
			cmd.Parameters.Add(p);
		}

		private KontakteItemView KontaktLesen(object ID)
		{
			// NULL means all addresses; an ID with no matching row also falls back to
			// AlleAdressen.
			if(ID is DBNull)
				return KontakteItemView.AlleAdressen;
			SqlCommand cmd=Command("SELECT "+KontakteItemView.Spalten("")+" FROM $ADRESSEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",(Guid)ID));
			using(IDataReader r=cmd.ExecuteReader())
				return r.Read() ? new KontakteItemView(r) : KontakteItemView.AlleAdressen;
		}

		private KonstantenItemView KonstanteLesen(object ID)
		{
			if(ID is DBNull)
				return null;
			DAL.Konstante.Konstante k=new DAL.Konstante.Konstante(_Firma.Database.ServerConnection,_Firma.Tabellennamen);
			k.Refresh((Guid)ID);
			// An unknown ID gives null, the same as a NULL column.
			return k.Empty ? null : new KonstantenItemView(k);
		}

		private ArtikelItemView ArtikelLesen(object ID)
		{
			if(ID is DBNull)
				return ArtikelItemView.AlleArtikel;
			// NULL means all articles, while an ID without a matching row gives KeinArtikel.
			SqlCommand cmd=Command("SELECT "+ArtikelItemView.Spalten+" WHERE a.ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",(Guid)ID));
			using(IDataReader r=cmd.ExecuteReader())
				return r.Read() ? new ArtikelItemView(r) : ArtikelItemView.KeinArtikel;
		}

		private SqlCommand Command(string Query)
		{
			return _Firma.Tabellennamen.Command(_Firma.Database.ServerConnection,Query);
		}
	}
}
