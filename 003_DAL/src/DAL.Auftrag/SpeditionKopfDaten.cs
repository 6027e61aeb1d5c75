/*
 * Loads one row of $SPEDITIONKOPFDATEN$ into the fields inherited from SpeditionKopfDatenItem,
 * chosen either by Auftragsnummer or by Lieferscheinnummer. Both Refresh methods go through Lesen.
 * Lesen first resets every field to empty text or 0 and then overwrites the fields from the first
 * matching row. So after a lookup that finds nothing, the object shows the empty state rather than
 * the previous record. Text and Zahl turn column values of an unexpected type into "" or 0.
 */
using System;
using System.Data;
using DBAL.SQL.Client;
using DAL.Stammdaten;

namespace DAL.Auftrag
{
	/// <summary>
	/// Liest die Speditionsdaten eines Auftrags (Verwaltungsnummer) oder eines seiner Lieferscheine
	/// </summary>
	public class SpeditionKopfDaten : SpeditionKopfDatenItem
	{
		/// <summary>
		/// Supplies the table-name mapping and the server connection used by Lesen; it is set once
		/// in the constructor.
		/// </summary>
		private FirmenStammdaten _FirmenDaten;

		public SpeditionKopfDaten(FirmenStammdaten FirmenDaten)
		{
			_FirmenDaten=FirmenDaten;
		}

		/// <summary>
		/// Lädt die Speditionsdaten des Auftrags
		/// </summary>
		public void Refresh(int Auftragsnummer)
		{
			Lesen("Auftragsnummer",Auftragsnummer);
		}

		/// <summary>
		/// Lädt die Speditionsdaten des Lieferscheins (Sammelrechnung)
		/// </summary>
		public void RefreshLieferschein(int Lieferscheinnummer)
		{
			// Does the same lookup as Refresh, but matches on the Lieferscheinnummer column
			// instead of Auftragsnummer.
			Lesen("Lieferscheinnummer",Lieferscheinnummer);
		}

		private void Lesen(string Spalte, int Nummer)
		{
			// Spalte is placed into the SQL text, while the number goes in as the @Nummer
			// parameter; the two callers pass only the fixed names Auftragsnummer and
			// Lieferscheinnummer. LIMIT 1 keeps only the first row when several match.
			SqlCommand cmd=_FirmenDaten.Tabellennamen.Command(_FirmenDaten.Database.ServerConnection,
				"SELECT * FROM $SPEDITIONKOPFDATEN$ WHERE "+Spalte+" = @Nummer LIMIT 1");
			cmd.Parameters.Add(new SqlParameter("@Nummer",Nummer));
			// All fields are reset before the read, so a missing row leaves Guid.Empty, empty
			// texts and zero weights instead of the values from an earlier call.
			_ID=Guid.Empty;
			_Anrede="";
			_Zuname="";
			_Vorname="";
			_Name2="";
			_Name3="";
			_Strasse="";
			_Land="";
			_PLZ="";
			_Ort="";
			_Empfaenger="";
			_Von="";
			_Nach="";
			_Beilagen="";
			_Zeichen1="";
			_Anzahl1="";
			_Inhalt1="";
			_Zeichen2="";
			_Anzahl2="";
			_Inhalt2="";
			_Zeichen3="";
			_Anzahl3="";
			_Inhalt3="";
			_Zeichen4="";
			_Anzahl4="";
			_Inhalt4="";
			_Zeichen5="";
			_Anzahl5="";
			_Inhalt5="";
			_Zeichen6="";
			_Anzahl6="";
			_Inhalt6="";
			_TotalGewicht=0;
			_Gewicht1=0;
			_Gewicht2=0;
			_Gewicht3=0;
			_Gewicht4=0;
			_Gewicht5=0;
			_Gewicht6=0;
			using(IDataReader r=cmd.ExecuteReader())
				if(r.Read())
				{
					_ID=(Guid)r["ID"];
					_Anrede=Text(r,"Anrede");
					_Zuname=Text(r,"Zuname");
					_Vorname=Text(r,"Vorname");
					_Name2=Text(r,"Name2");
					_Name3=Text(r,"Name3");
					_Strasse=Text(r,"Strasse");
					_Land=Text(r,"Land");
					_PLZ=Text(r,"PLZ");
					_Ort=Text(r,"Ort");
					_Empfaenger=Text(r,"Empfaenger");
					_Von=Text(r,"Von");
					_Nach=Text(r,"Nach");
					_Beilagen=Text(r,"Beilagen");
					_Zeichen1=Text(r,"Zeichen1");
					_Anzahl1=Text(r,"Anzahl1");
					_Inhalt1=Text(r,"Inhalt1");
					_Zeichen2=Text(r,"Zeichen2");
					_Anzahl2=Text(r,"Anzahl2");
					_Inhalt2=Text(r,"Inhalt2");
					_Zeichen3=Text(r,"Zeichen3");
					_Anzahl3=Text(r,"Anzahl3");
					_Inhalt3=Text(r,"Inhalt3");
					_Zeichen4=Text(r,"Zeichen4");
					_Anzahl4=Text(r,"Anzahl4");
					_Inhalt4=Text(r,"Inhalt4");
					_Zeichen5=Text(r,"Zeichen5");
					_Anzahl5=Text(r,"Anzahl5");
					_Inhalt5=Text(r,"Inhalt5");
					_Zeichen6=Text(r,"Zeichen6");
					_Anzahl6=Text(r,"Anzahl6");
					_Inhalt6=Text(r,"Inhalt6");
					_TotalGewicht=Zahl(r,"TotalGewicht");
					_Gewicht1=Zahl(r,"Gewicht1");
					_Gewicht2=Zahl(r,"Gewicht2");
					_Gewicht3=Zahl(r,"Gewicht3");
					_Gewicht4=Zahl(r,"Gewicht4");
					_Gewicht5=Zahl(r,"Gewicht5");
					_Gewicht6=Zahl(r,"Gewicht6");
				}
		}

		private static string Text(IDataRecord r, string Spalte)
		{
			// Any value that is not a string, such as DBNull for a NULL column, becomes the empty
			// string.
			return r[Spalte] is string ? (string)r[Spalte] : "";
		}

		private static double Zahl(IDataRecord r, string Spalte)
		{
			// Only a value stored as double is taken; anything else, including DBNull, reads as 0.
			return r[Spalte] is double ? (double)r[Spalte] : 0;
		}
	}
}
