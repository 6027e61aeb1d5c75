using System;
using DAL.Stammdaten;

namespace DAL.Konstante
{
	/// <summary>
	/// Vorgaben für neue Datensätze: je Art die Konstante mit der kleinsten Nummer
	/// </summary>
	public class Standardwerte
	{
		private static readonly KonstantenItemView _AlleWarengruppen=new KonstantenItemView("Alle Warengruppen","",0);

		private Konstanten _Konstanten;

		public Standardwerte(Konstanten Konstanten)
		{
			_Konstanten=Konstanten;
		}

		/// <summary>
		/// Auswahl "alle Warengruppen" (ohne Datensatz) für Konditionen
		/// </summary>
		public static KonstantenItemView AlleWarengruppen
		{
			get { return _AlleWarengruppen; }
		}

		/// <summary>
		/// Die Vorgabe der Art; null, wenn es keine Konstante der Art gibt
		/// </summary>
		public KonstantenItemView this[KonstantenKennung Art]
		{
			get
			{
				KonstantenViewList liste=_Konstanten[Art];
				return liste.Count==0 ? null : liste[0];
			}
		}
	}
}
