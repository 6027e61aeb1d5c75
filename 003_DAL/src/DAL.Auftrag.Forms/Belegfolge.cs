using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Konfiguration;
using DAL.Stammdaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Gemeinsames der Bildschirme, die mit fertigen Belegen arbeiten (Kopieren, Archivieren,
	/// Auftragserstellung, Preise aktualisieren, Stapel- und Wiederholungsdruck)
	/// </summary>
	internal static class Belegfolge
	{
		/// <summary>
		/// Ein Eingabefeld mit Beschriftung links davon
		/// </summary>
		public static T Feld<T>(Control Eltern, string Beschriftung, int Y) where T : Control, new()
		{
			Label l=new Label();
			l.Text=Beschriftung;
			l.SetBounds(8,Y+3,130,16);
			T feld=new T();
			feld.SetBounds(140,Y,120,20);
			Eltern.Controls.Add(l);
			Eltern.Controls.Add(feld);
			return feld;
		}

		/// <summary>
		/// Der Name eines Belegs der Kopfzeilenart
		/// </summary>
		public static string Name(Kopfzeilenart Kopfzeilenart)
		{
			switch(Kopfzeilenart)
			{
				case Kopfzeilenart.Angebot: return "Angebot";
				case Kopfzeilenart.Materialerfassung: return "Materialschein";
				case Kopfzeilenart.Bestellung: return "Bestellung";
				default: return "Auftrag";
			}
		}

		/// <summary>
		/// Die Kopfzeilenart, zu der ein Beleg der Belegart gehört
		/// </summary>
		public static Kopfzeilenart Kopfzeilenart(Belegart Belegart)
		{
			switch(Belegart)
			{
				case Belegart.Angebot: return DAL.Auftrag.Kopfzeilenart.Angebot;
				case Belegart.Bestellung: return DAL.Auftrag.Kopfzeilenart.Bestellung;
				case Belegart.Material: return DAL.Auftrag.Kopfzeilenart.Materialerfassung;
				default: return DAL.Auftrag.Kopfzeilenart.Auftrag;
			}
		}

		/// <summary>
		/// Die Spalte der Kopfzeile mit der Nummer des Belegs der Belegart
		/// </summary>
		public static string Nummernspalte(Belegart Belegart)
		{
			switch(Belegart)
			{
				case Belegart.Bestätigung: return "Auftragsbestätigungsnummer";
				case Belegart.Lieferschein: return "Lieferscheinnummer";
				case Belegart.Rechnung: return "Rechnungsnummer";
				default: return "Verwaltungsnummer";
			}
		}

		/// <summary>
		/// Die Belege der Belegart mit einer Nummer von bis (in der Spalte der Belegart), nach Nummer
		/// </summary>
		public static List<Kopfzeile> Belege(FirmenStammdaten Firma, Belegart Belegart, int Von, int Bis)
		{
			string spalte=Nummernspalte(Belegart);
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,
				"SELECT ID FROM $KOPFZEILEN$ WHERE Kopfzeilenart = @Art AND "+spalte+" <> 0 AND "+spalte+" BETWEEN @Von AND @Bis ORDER BY "+spalte);
			cmd.Parameters.Add(new SqlParameter("@Art",(int)Kopfzeilenart(Belegart)));
			cmd.Parameters.Add(new SqlParameter("@Von",Von));
			cmd.Parameters.Add(new SqlParameter("@Bis",Bis));
			List<Guid> ids=new List<Guid>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					ids.Add(r.GetGuid(0));
			List<Kopfzeile> belege=new List<Kopfzeile>();
			foreach(Guid id in ids)
			{
				Kopfzeile k=new Kopfzeile(Firma,Kopfzeilenart(Belegart));
				k.Refresh(id);
				belege.Add(k);
			}
			return belege;
		}
	}
}
