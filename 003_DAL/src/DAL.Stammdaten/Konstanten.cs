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
		/// Beschreibungen der Aktivitäten (Vorschläge im Feld Aktivität)
		/// </summary>
		public KonstantenViewList AktivitätBeschreibung
		{
			get { return Lesen("AKTBESCH"); }
		}

		/// <summary>
		/// Status der Aktivitäten, nach Nummer geordnet
		/// </summary>
		public KonstantenViewList AktivitätStatus
		{
			get { return Lesen("AKTSTATUS"); }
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

		public KonstantenViewList Währung { get { return this[KonstantenKennung.Währung]; } }
		public KonstantenViewList Preisliste { get { return this[KonstantenKennung.Preisliste]; } }
		public KonstantenViewList Wareneinkaufskonto { get { return this[KonstantenKennung.Wareneinkaufskonto]; } }
		public KonstantenViewList Preiscode { get { return this[KonstantenKennung.Preiscode]; } }
		public KonstantenViewList Statistik { get { return this[KonstantenKennung.Statistik]; } }
		public KonstantenViewList Etikettenformular { get { return this[KonstantenKennung.Etikettenformular]; } }
		public KonstantenViewList Lagernummer { get { return this[KonstantenKennung.Lagernummer]; } }
		public KonstantenViewList ArtikelOberflaeche { get { return this[KonstantenKennung.Oberflaeche]; } }
		public KonstantenViewList Materialart { get { return this[KonstantenKennung.Materialart]; } }
		public KonstantenViewList ArtikelAbriebGruppe { get { return this[KonstantenKennung.Abriebgruppe]; } }

		/// <summary>
		/// Die Konstanten einer Art (Kennung in der Tabelle)
		/// </summary>
		public KonstantenViewList this[KonstantenKennung Kennung]
		{
			get { return Lesen(Konstanten.Kennung(Kennung)); }
		}

		/// <summary>
		/// Kennung der Konstanten einer Art in der Tabelle; die Einkaufskonditionen wählen ihre Preisliste unter den Preislisten
		/// </summary>
		public static string Kennung(KonstantenKennung Art)
		{
			switch(Art)
			{
				case KonstantenKennung.Erlöskonto: return "ERLKONTO";
				case KonstantenKennung.Mengeneinheit: return "MENGENEINH";
				case KonstantenKennung.Umsatzsteuerschlüssel: return "USTSCHL";
				case KonstantenKennung.Währung: return "WAEHRUNG";
				case KonstantenKennung.Preisliste:
				case KonstantenKennung.Einkaufspreisliste: return "PREISLISTE";
				case KonstantenKennung.Wareneinkaufskonto: return "WAREKONTO";
				case KonstantenKennung.Preiscode: return "PREISCODE";
				case KonstantenKennung.Statistik: return "STATISTIK";
				case KonstantenKennung.Etikettenformular: return "ETIKETTFORM";
				case KonstantenKennung.Lagernummer: return "LAGERNR";
				case KonstantenKennung.Oberflaeche: return "OBERFLAECHE";
				case KonstantenKennung.Materialart: return "MATERIALART";
				case KonstantenKennung.Abriebgruppe: return "ABRIEBGRUPPE";
				case KonstantenKennung.ExportScannerArtikelStamm: return "EXPORTSCANNER";
				default: return "WARENGRP";
			}
		}

		/// <summary>
		/// Adressarten: Wert K = Kunde, L = Lieferant, M = Mitarbeiter, V = Vertreter
		/// </summary>
		public KonstantenViewList Adressart
		{
			get { return Lesen("ADRESSART"); }
		}

		public KonstantenViewList Anrede
		{
			get { return Lesen("ANREDE"); }
		}

		public KonstantenViewList Bankverbindungstext
		{
			get { return Lesen("BANKVERBTXT"); }
		}

		public KonstantenViewList Branche
		{
			get { return Lesen("BRANCHE"); }
		}

		public KonstantenViewList Erlöskontogruppe
		{
			get { return Lesen("ERLKTOGRP"); }
		}

		public KonstantenViewList Kundengruppe
		{
			get { return Lesen("KUNDENGRP"); }
		}

		public KonstantenViewList Lieferantengruppe
		{
			get { return Lesen("LIEFGRP"); }
		}

		/// <summary>
		/// Satzarten der Lagerbewegungen
		/// </summary>
		public KonstantenViewList Lagerbewegungsart
		{
			get { return Lesen("LAGERBEW"); }
		}

		public KonstantenViewList Lieferbedingung
		{
			get { return Lesen("LIEFBED"); }
		}

		public KonstantenViewList Rechnungsart
		{
			get { return Lesen("RECHNART"); }
		}

		public KonstantenViewList Umsatzsteuerbefreiungstext
		{
			get { return Lesen("USTBEFRTXT"); }
		}

		public KonstantenViewList Umsatzsteuergruppe
		{
			get { return Lesen("USTGRP"); }
		}

		public KonstantenViewList Verkaufsgebiet
		{
			get { return Lesen("VERKGEB"); }
		}

		public KonstantenViewList Versandart
		{
			get { return Lesen("VERSART"); }
		}

		public KonstantenViewList Wareneinkaufskontogruppe
		{
			get { return Lesen("WEKTOGRP"); }
		}

		/// <summary>
		/// Werbecodes: die Adressen halten ihre Nummern, getrennt durch Leerzeichen
		/// </summary>
		public KonstantenViewList Werbecode
		{
			get { return Lesen("WERBECODE"); }
		}

		/// <summary>
		/// Zahlungsbedingungen: Wert siehe ZahlungsbedingungenItemView
		/// </summary>
		public KonstantenViewList Zahlungsbedingung
		{
			get { return Lesen("ZAHLBED"); }
		}

		/// <summary>
		/// Mahnungen: Kopf, Spesen (Wert in Cent) und Überschrift je Mahnstufe ab Nummer
		/// </summary>
		public KonstantenViewList Mahnkopf
		{
			get { return Lesen("MAHNKOPF"); }
		}

		public KonstantenViewList Mahnspesen
		{
			get { return Lesen("MAHNSPESEN"); }
		}

		public KonstantenViewList Mahnüberschrift
		{
			get { return Lesen("MAHNUEBER"); }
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
