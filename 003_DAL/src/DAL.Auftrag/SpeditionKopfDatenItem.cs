/*
 * Holds the shipping header of an order or delivery note as read-only properties over protected
 * fields, which only derived classes such as SpeditionKopfDaten can fill. Every text field starts
 * as "" and every weight as 0, so an instance that was never loaded never returns null. Packages
 * sit in six numbered slots, where number n ties Zeichen n, Anzahl n, Inhalt n and Gewicht n
 * together.
 */
using System;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Speditionsdaten eines Auftrags oder Lieferscheins (Zeile von $SPEDITIONKOPFDATEN$): Absender
	/// (Anrede bis Ort), Empfänger, Strecke, Beilagen und bis zu sechs Packstücke mit Zeichen, Anzahl,
	/// Inhalt und Gewicht. Ohne Zeile sind alle Texte leer und alle Gewichte 0.
	/// </summary>
	public class SpeditionKopfDatenItem : DALItemView
	{
		/// <summary>
		/// The sender block runs from Anrede to Ort; these defaults match the values
		/// SpeditionKopfDaten.Lesen resets to before each read.
		/// </summary>
		protected string _Anrede="";
		protected string _Zuname="";
		protected string _Vorname="";
		protected string _Name2="";
		protected string _Name3="";
		protected string _Strasse="";
		protected string _Land="";
		protected string _PLZ="";
		protected string _Ort="";
		protected string _Empfaenger="";
		protected string _Von="";
		protected string _Nach="";
		protected string _Beilagen="";
		/// <summary>
		/// In each slot, Anzahl is held as text rather than as a number, so whatever the column
		/// contains is passed on unchanged.
		/// </summary>
		protected string _Zeichen1="";
		protected string _Anzahl1="";
		protected string _Inhalt1="";
		protected string _Zeichen2="";
		protected string _Anzahl2="";
		protected string _Inhalt2="";
		protected string _Zeichen3="";
		protected string _Anzahl3="";
		protected string _Inhalt3="";
		protected string _Zeichen4="";
		protected string _Anzahl4="";
		protected string _Inhalt4="";
		protected string _Zeichen5="";
		protected string _Anzahl5="";
		protected string _Inhalt5="";
		protected string _Zeichen6="";
		protected string _Anzahl6="";
		protected string _Inhalt6="";
		/// <summary>
		/// TotalGewicht is stored on its own; nothing in this type adds Gewicht1 to Gewicht6 into
		/// it.
		/// </summary>
		protected double _TotalGewicht=0;
		protected double _Gewicht1=0;
		protected double _Gewicht2=0;
		protected double _Gewicht3=0;
		protected double _Gewicht4=0;
		protected double _Gewicht5=0;
		protected double _Gewicht6=0;

		/// <summary>
		/// All properties are getters only, so values change solely through the protected fields of
		/// a derived class.
		/// </summary>
		public string Anrede
		{
			get { return _Anrede; }
		}

		public string Zuname
		{
			get { return _Zuname; }
		}

		public string Vorname
		{
			get { return _Vorname; }
		}

		public string Name2
		{
			get { return _Name2; }
		}

		public string Name3
		{
			get { return _Name3; }
		}

		public string Strasse
		{
			get { return _Strasse; }
		}

		public string Land
		{
			get { return _Land; }
		}

		public string PLZ
		{
			get { return _PLZ; }
		}

		public string Ort
		{
			get { return _Ort; }
		}

		/// <summary>
		/// Empfänger der Sendung (mehrzeilig)
		/// </summary>
		public string Empfaenger
		{
			get { return _Empfaenger; }
		}

		/// <summary>
		/// Versandort
		/// </summary>
		public string Von
		{
			get { return _Von; }
		}

		/// <summary>
		/// Bestimmungsort
		/// </summary>
		public string Nach
		{
			get { return _Nach; }
		}

		/// <summary>
		/// Beilagen zur Sendung (mehrzeilig)
		/// </summary>
		public string Beilagen
		{
			get { return _Beilagen; }
		}

		/// <summary>
		/// This is slot 1 of six. Slots 2 to 6 below follow the same pattern, and an unused slot
		/// reads as empty text with weight 0.
		/// </summary>
		public string Zeichen1
		{
			get { return _Zeichen1; }
		}

		public string Anzahl1
		{
			get { return _Anzahl1; }
		}

		public string Inhalt1
		{
			get { return _Inhalt1; }
		}

		public string Zeichen2
		{
			get { return _Zeichen2; }
		}

		public string Anzahl2
		{
			get { return _Anzahl2; }
		}

		public string Inhalt2
		{
			get { return _Inhalt2; }
		}

		public string Zeichen3
		{
			get { return _Zeichen3; }
		}

		public string Anzahl3
		{
			get { return _Anzahl3; }
		}

		public string Inhalt3
		{
			get { return _Inhalt3; }
		}

		public string Zeichen4
		{
			get { return _Zeichen4; }
		}

		public string Anzahl4
		{
			get { return _Anzahl4; }
		}

		public string Inhalt4
		{
			get { return _Inhalt4; }
		}

		public string Zeichen5
		{
			get { return _Zeichen5; }
		}

		public string Anzahl5
		{
			get { return _Anzahl5; }
		}

		public string Inhalt5
		{
			get { return _Inhalt5; }
		}

		public string Zeichen6
		{
			get { return _Zeichen6; }
		}

		public string Anzahl6
		{
			get { return _Anzahl6; }
		}

		public string Inhalt6
		{
			get { return _Inhalt6; }
		}

		/// <summary>
		/// Gesamtgewicht der Sendung in kg
		/// </summary>
		public double TotalGewicht
		{
			get { return _TotalGewicht; }
		}

		/// <summary>
		/// These are the per-slot weights, in the same six slots as Zeichen, Anzahl and Inhalt.
		/// </summary>
		public double Gewicht1
		{
			get { return _Gewicht1; }
		}

		public double Gewicht2
		{
			get { return _Gewicht2; }
		}

		public double Gewicht3
		{
			get { return _Gewicht3; }
		}

		public double Gewicht4
		{
			get { return _Gewicht4; }
		}

		public double Gewicht5
		{
			get { return _Gewicht5; }
		}

		public double Gewicht6
		{
			get { return _Gewicht6; }
		}
	}
}
