using System;
using DAL.Stammdaten;
using DAL.Textbausteine;

namespace DAL.Konstante
{
	/// <summary>
	/// Vorgaben neuer Datensätze: je Art die Konstante mit der Nummer 0, null wenn es sie nicht gibt
	/// </summary>
	public class Standardwerte
	{
		private static readonly KonstantenItemView _AlleWarengruppen=new KonstantenItemView("Alle Warengruppen","",0);
		private static readonly TextbausteineItemView _KeinText=new TextbausteineItemView("Kein Text");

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
		/// Die Währung der Firma (WAEHRUNG mit der Nummer 0)
		/// </summary>
		public WährungsView StandardWährung
		{
			get { return new WährungsView(this[KonstantenKennung.Währung]); }
		}

		/// <summary>
		/// Auswahl "kein Textbaustein"
		/// </summary>
		public static TextbausteineItemView KeinText
		{
			get { return _KeinText; }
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
