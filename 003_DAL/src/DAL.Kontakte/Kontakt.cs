using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Aktivitäten;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Kontakte
{
	/// <summary>
	/// Eine Adresse zum Bearbeiten mit ihren Zusatzdaten (je nach Adressart K, L, M) und
	/// Ansprechpartnern: blättern nach Nummer (Refresh), neu, kopieren, speichern, löschen.
	/// Gelöschte Adressen bleiben mit Gelöscht = 1 stehen und werden nicht mehr gelesen.
	/// </summary>
	public class Kontakt : KontakteItem
	{
		private FirmenStammdaten _Firma;
		private KundenzusatzdatenItem _Kundenzusatzdaten;
		private LieferantenzusatzdatenItem _Lieferantenzusatzdaten;
		private MitarbeiterzusatzdatenItem _Mitarbeiterzusatzdaten;
		private KontakteViewList _AnsprechKontakte=new KontakteViewList();
		private AktivitätenList _Aktivitäten;

		public Kontakt(FirmenStammdaten Firma)
		{
			_Firma=Firma;
			_Kundenzusatzdaten=new KundenzusatzdatenItem(Firma.Database.ServerConnection,Firma.Tabellennamen);
			_Lieferantenzusatzdaten=new LieferantenzusatzdatenItem(Firma.Database.ServerConnection,Firma.Tabellennamen);
			_Mitarbeiterzusatzdaten=new MitarbeiterzusatzdatenItem(Firma.Database.ServerConnection,Firma.Tabellennamen);
		}

		public KundenzusatzdatenItem Kundenzusatzdaten
		{
			get { return _Kundenzusatzdaten; }
		}

		public LieferantenzusatzdatenItem Lieferantenzusatzdaten
		{
			get { return _Lieferantenzusatzdaten; }
		}

		public MitarbeiterzusatzdatenItem Mitarbeiterzusatzdaten
		{
			get { return _Mitarbeiterzusatzdaten; }
		}

		/// <summary>
		/// Die Ansprechpartner der Adresse (andere Adressen); Update schreibt sie
		/// </summary>
		public KontakteViewList AnsprechKontakte
		{
			get { return _AnsprechKontakte; }
			set { _AnsprechKontakte=value==null ? new KontakteViewList() : value; }
		}

		/// <summary>
		/// Die Aktivitäten der Adresse, beim ersten Zugriff gelesen; null ohne Adresse
		/// </summary>
		public AktivitätenList Aktivitäten
		{
			get
			{
				if(_Aktivitäten==null && !Empty)
					_Aktivitäten=new AktivitätenList(_Firma.Database.ServerConnection,_Firma.Tabellennamen,_ID);
				return _Aktivitäten;
			}
		}

		/// <summary>
		/// Eine neue Aktivität der Adresse (Aktivitäten.Add nimmt sie auf)
		/// </summary>
		public AktivitätenItem NewAktivität
		{
			get { return Aktivitäten.New(); }
		}

		/// <summary>
		/// Schreibt die neuen und geänderten Aktivitäten
		/// </summary>
		public void UpdateAktivitäten()
		{
			Aktivitäten.Update();
		}

		/// <summary>
		/// Lädt die Adresse mit der Nummer (equals) bzw. die nächste danach (forward) oder davor
		/// (backward); gibt es keine, ist der Kontakt leer.
		/// </summary>
		public void Refresh(int Kontaktnummer, FetchDirection Richtung)
		{
			if(!Lesen(Kontaktnummer,Richtung))
				Clear();
		}

		/// <summary>
		/// Blättert von der aktuellen Adresse aus; gibt es keine weitere, bleibt sie stehen
		/// </summary>
		public void Refresh(FetchDirection Richtung)
		{
			if(Empty)
				Refresh(0,FetchDirection.forward);
			else
				Lesen(_Kontaktnummer,Richtung);
		}

		/// <summary>
		/// Beginnt eine neue, leere Adresse (Nummer 0: der Anwender gibt sie ein)
		/// </summary>
		public void New()
		{
			New(0);
		}

		/// <summary>
		/// Beginnt eine neue, leere Adresse mit der Nummer
		/// </summary>
		public void New(int Kontaktnummer)
		{
			Clear();
			_ID=Guid.NewGuid();
			_Kontaktnummer=Kontaktnummer;
			Zustand=DALItemState.New;
			_Kundenzusatzdaten.Kopieren(_ID);
			_Lieferantenzusatzdaten.Kopieren(_ID);
			_Mitarbeiterzusatzdaten.Kopieren(_ID);
		}

		/// <summary>
		/// Macht aus der aktuellen Adresse eine neue mit denselben Werten, Zusatzdaten und
		/// Ansprechpartnern; die Nummer gibt der Anwender ein
		/// </summary>
		public void Copy()
		{
			if(Empty)
				return;
			_ID=Guid.NewGuid();
			_Kontaktnummer=0;
			_Aktivitäten=null;
			Zustand=DALItemState.New;
			_Kundenzusatzdaten.Kopieren(_ID);
			_Lieferantenzusatzdaten.Kopieren(_ID);
			_Mitarbeiterzusatzdaten.Kopieren(_ID);
		}

		/// <summary>
		/// Schreibt die Adresse, die Zusatzdaten ihrer Adressart und die Ansprechpartner
		/// </summary>
		public override void Update()
		{
			// eine neue Adresse bekommt erst mit ihrer Adressnummer einen Satz
			if(Empty || (Zustand==DALItemState.New && _Kontaktnummer==0))
				return;
			base.Update();
			switch(_Adressart)
			{
				case "K": _Kundenzusatzdaten.Update(); break;
				case "L": _Lieferantenzusatzdaten.Update(); break;
				case "M": _Mitarbeiterzusatzdaten.Update(); break;
			}
			Command("DELETE FROM $ANSPRECHPARTNER$ WHERE Kontakt = @ID").ExecuteNonQuery();
			foreach(KontakteItemView partner in _AnsprechKontakte)
			{
				SqlCommand cmd=Command("INSERT INTO $ANSPRECHPARTNER$ (Kontakt, Ansprechpartner) VALUES (@ID, @Ansprechpartner)");
				cmd.Parameters.Add(new SqlParameter("@Ansprechpartner",partner.ID));
				cmd.ExecuteNonQuery();
			}
		}

		private bool Lesen(int Kontaktnummer, FetchDirection Richtung)
		{
			SqlCommand cmd=_Firma.Tabellennamen.Command(_Firma.Database.ServerConnection,"SELECT ID, Nummer, WichtigeBemerkung, "+string.Join(", ",Textspalten)+
				" FROM $ADRESSEN$ WHERE Gelöscht = 0 AND "+Leserichtung.Bedingung("Nummer","@Nummer",Richtung));
			cmd.Parameters.Add(new SqlParameter("@Nummer",Kontaktnummer));
			using(IDataReader r=cmd.ExecuteReader())
			{
				if(!r.Read())
					return false;
				Clear();
				_ID=r.GetGuid(0);
				_Kontaktnummer=r.IsDBNull(1) ? 0 : r.GetInt32(1);
				_WichtigeBemerkung=r.GetBoolean(2);
				string[] texte=new string[Textspalten.Length];
				for(int i=0;i<texte.Length;i++)
					texte[i]=r.IsDBNull(i+3) ? "" : r.GetString(i+3);
				TexteSetzen(texte);
			}
			Dictionary<Guid,KonstantenItemView> konstanten=new Dictionary<Guid,KonstantenItemView>();
			foreach(KonstantenItemView k in _Firma.Konstanten.Alle)
				konstanten[k.ID]=k;
			_Kundenzusatzdaten.Refresh(_ID,konstanten);
			_Lieferantenzusatzdaten.Refresh(_ID,konstanten);
			_Mitarbeiterzusatzdaten.Refresh(_ID,konstanten);
			SqlCommand partner=Command("SELECT "+KontakteItemView.Spalten("a")+" FROM $ANSPRECHPARTNER$ p JOIN $ADRESSEN$ a ON a.ID = p.Ansprechpartner WHERE p.Kontakt = @ID ORDER BY a.Nummer");
			using(IDataReader r=partner.ExecuteReader())
				while(r.Read())
					_AnsprechKontakte.Add(new KontakteItemView(r));
			Zustand=DALItemState.Unchanged;
			return true;
		}

		protected override void ClearFields()
		{
			base.ClearFields();
			_Kundenzusatzdaten.Clear();
			_Lieferantenzusatzdaten.Clear();
			_Mitarbeiterzusatzdaten.Clear();
			_AnsprechKontakte=new KontakteViewList();
			_Aktivitäten=null;
		}

		protected override void InsertRow()
		{
			string[] parameter=new string[Textspalten.Length];
			for(int i=0;i<parameter.Length;i++)
				parameter[i]="@"+Textspalten[i];
			SqlCommand cmd=Command("INSERT INTO $ADRESSEN$ (ID, Nummer, WichtigeBemerkung, "+string.Join(", ",Textspalten)+") VALUES (@ID, @Nummer, @WichtigeBemerkung, "+string.Join(", ",parameter)+")");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			string[] zuweisungen=new string[Textspalten.Length];
			for(int i=0;i<zuweisungen.Length;i++)
				zuweisungen[i]=Textspalten[i]+" = @"+Textspalten[i];
			SqlCommand cmd=Command("UPDATE $ADRESSEN$ SET Nummer = @Nummer, WichtigeBemerkung = @WichtigeBemerkung, "+string.Join(", ",zuweisungen)+" WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// Markiert die Adresse als gelöscht
		/// </summary>
		protected override void DeleteRow()
		{
			Command("UPDATE $ADRESSEN$ SET Gelöscht = 1 WHERE ID = @ID").ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@Nummer",_Kontaktnummer));
			cmd.Parameters.Add(new SqlParameter("@WichtigeBemerkung",_WichtigeBemerkung));
			string[] texte=Texte();
			for(int i=0;i<texte.Length;i++)
				cmd.Parameters.Add(new SqlParameter("@"+Textspalten[i],texte[i]));
		}

		/// <summary>
		/// Kommando mit dem Parameter @ID der Adresse
		/// </summary>
		private SqlCommand Command(string Query)
		{
			SqlCommand cmd=_Firma.Tabellennamen.Command(_Firma.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			return cmd;
		}
	}
}
