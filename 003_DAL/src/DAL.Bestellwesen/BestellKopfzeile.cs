using System;
using DAL.Auftrag;
using DAL.Stammdaten;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Eine Bestellung bei einem Lieferanten (Kopfzeile der Art Bestellung mit ihren Positionen)
	/// </summary>
	public class BestellKopfzeile : Kopfzeile
	{
		public BestellKopfzeile(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten,Kopfzeilenart.Bestellung)
		{
		}

		/// <summary>
		/// Die Felder der Kopfzeile (Verwaltungsnummer, Anschrift des Lieferanten)
		/// </summary>
		public KopfzeileItem KopfzeileItem
		{
			get { return this; }
		}
	}
}
