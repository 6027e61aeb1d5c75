using System;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Die Konstanten der Firma, je Kennung als Liste nach Nummer; bei jedem Zugriff neu gelesen
	/// </summary>
	public class Konstanten
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;

		public Konstanten(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
		}

		/// <summary>
		/// Alle Konstanten nach Kennung und Nummer
		/// </summary>
		public KonstantenViewList Alle
		{
			get { return Lesen(null); }
		}

		public KonstantenViewList Auftragsart
		{
			get { return Lesen("AUFTRAGART"); }
		}

		public KonstantenViewList Bestellart
		{
			get { return Lesen("BESTART"); }
		}

		/// <summary>
		/// Benutzerrollen: Wert = Rolle in den Berechtigungen ("*" = kein Zugriff auf die Firma)
		/// </summary>
		public KonstantenViewList Benutzerrolle
		{
			get { return Lesen("BENUTZERROLLE"); }
		}

		/// <summary>
		/// Sprachen: Nummer 0 = Deutsch, sonst Nummer * 1000 in den Formulartexten
		/// </summary>
		public KonstantenViewList Sprache
		{
			get { return Lesen("SPRACHE"); }
		}

		public KonstantenViewList Erlöskonto
		{
			get { return this[KonstantenKennung.Erlöskonto]; }
		}

		public KonstantenViewList Mengeneinheit
		{
			get { return this[KonstantenKennung.Mengeneinheit]; }
		}

		public KonstantenViewList Umsatzsteuerschlüssel
		{
			get { return this[KonstantenKennung.Umsatzsteuerschlüssel]; }
		}

		public KonstantenViewList Warengruppen
		{
			get { return this[KonstantenKennung.Warengruppe]; }
		}

		/// <summary>
		/// Die Konstanten einer Art (Kennung in der Tabelle)
		/// </summary>
		public KonstantenViewList this[KonstantenKennung Kennung]
		{
			get
			{
				switch(Kennung)
				{
					case KonstantenKennung.Erlöskonto: return Lesen("ERLKONTO");
					case KonstantenKennung.Mengeneinheit: return Lesen("MENGENEINH");
					case KonstantenKennung.Umsatzsteuerschlüssel: return Lesen("USTSCHL");
					default: return Lesen("WARENGRP");
				}
			}
		}

		private KonstantenViewList Lesen(string Kennung)
		{
			DALItemViewDataAdapter da=new DALItemViewDataAdapter(_Connection,_Tabellennamen.ReplaceTablenames("$KONSTANTEN$"),null);
			da.da.SelectCommand.CommandText=_Tabellennamen.ReplaceTablenames("SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $KONSTANTEN$"+
				(Kennung==null ? " ORDER BY Kennung, Nummer" : " WHERE Kennung = @Kennung ORDER BY Nummer"));
			if(Kennung!=null)
				da.da.SelectCommand.Parameters.Add(new SqlParameter("@Kennung",Kennung));
			return new KonstantenViewList(new DALItemViewReader(da));
		}
	}
}
