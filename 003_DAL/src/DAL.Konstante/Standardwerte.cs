using System;
using DAL.Stammdaten;

namespace DAL.Konstante
{
	/// <summary>
	/// Vorgaben neuer Datensätze: je Art die Konstante mit der Nummer 0, null wenn es sie nicht gibt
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

		public KonstantenItemView this[KonstantenKennung Kennung]
		{
			get
			{
				foreach(KonstantenItemView k in _Konstanten[Kennung])
					if(k.Nummer==0)
						return k;
				return null;
			}
		}
	}
}
