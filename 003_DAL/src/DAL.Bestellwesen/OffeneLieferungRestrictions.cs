using System;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Auswahl der Liste offener Lieferungen: Lieferdatum der Bestellungen von/bis und Sortierung
	/// ("Lieferdatum", "Lieferant" oder "Artikelnummer")
	/// </summary>
	public class OffeneLieferungRestrictions
	{
		public DateTime DatumVon;
		public DateTime DatumBis;
		public string Sortierkriterium="Lieferdatum";
	}
}
