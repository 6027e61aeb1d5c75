using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using DBAL.SQL.Client;

namespace DAL.Common
{
	/// <summary>
	/// Die Tabellennamen einer Firma. Adressen, Artikel, Konstanten und Textbausteine haben
	/// eigene Namen (mehrere Firmen können sie teilen), alle anderen Tabellen heißen
	/// Tabellenpräfix + Name. ReplaceTablenames ersetzt $NAME$ im SQL-Text.
	/// </summary>
	public class Tabellennamen
	{
		private static readonly Regex Token=new Regex(@"\$(\w+)\$");

		/// <summary>
		/// Platzhalter der Tabellen, die Präfix + Name heißen
		/// </summary>
		private static readonly Dictionary<string,string> Präfixtabellen=new Dictionary<string,string>();

		static Tabellennamen()
		{
			foreach(string name in new string[] {"Artikelzusatzdaten","Artikelstaffelpreis","Preislisten","Artikelfremdsprache",
				"Artikelbatchnummer","ArtikelbatchnummerNeu","Einkaufspreise","Lagerbewegungen","Aktivitaeten",
				"Konfiguration","Berechtigungen","Rechnungsanschriften","Kundenzusatzdaten","Lieferantenzusatzdaten","Mitarbeiterzusatzdaten",
				"Ansprechpartner","Kundeninfo","Postleitzahlen","Inventur","Stuecklaengen",
				"Einkaufskonditionen","Verkaufskonditionen","Vertreterprovisionen",
				"SpeditionKopfDaten",
				"Kopfzeilen","Positionen","KopfzeilenArchiv","PositionenArchiv","OffenePosten"})
				Präfixtabellen.Add(name.ToUpper(),name);
		}

		private string _TabellenPräfix;
		private string _Adressen;
		private string _Artikel;
		private string _Konstanten;
		private string _Textbausteine;

		public Tabellennamen(string TabellenPräfix, string Adresstabelle, string Artikeltabelle, string Konstantentabelle, string Textbausteintabelle)
		{
			_TabellenPräfix=TabellenPräfix;
			_Adressen=Adresstabelle;
			_Artikel=Artikeltabelle;
			_Konstanten=Konstantentabelle;
			_Textbausteine=Textbausteintabelle;
		}

		public string Lagerbewegungen
		{
			get { return _TabellenPräfix+"Lagerbewegungen"; }
		}

		/// <summary>
		/// Kommando auf der Verbindung mit ersetzten Tabellennamen
		/// </summary>
		public SqlCommand Command(IDbConnection Connection, string Query)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=Connection;
			cmd.CommandText=ReplaceTablenames(Query);
			return cmd;
		}

		/// <summary>
		/// Ersetzt die Platzhalter der Tabellen; andere $…$ bleiben stehen.
		/// </summary>
		public string ReplaceTablenames(string Query)
		{
			return Token.Replace(Query,delegate(Match m)
			{
				string name;
				switch(m.Groups[1].Value)
				{
					case "ADRESSEN": return _Adressen;
					case "ARTIKEL": return _Artikel;
					case "KONSTANTEN": return _Konstanten;
					case "TEXTBAUSTEINE": return _Textbausteine;
				}
				return Präfixtabellen.TryGetValue(m.Groups[1].Value,out name) ? _TabellenPräfix+name : m.Value;
			});
		}
	}
}
