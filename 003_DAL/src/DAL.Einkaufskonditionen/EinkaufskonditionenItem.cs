/*
 * Maps one row of $EINKAUFSKONDITIONEN$ onto typed properties. The base KonditionenItem gets the
 * table name, the contact column Lieferant and the two value stems Rabatt and Einkaufspreis. Each
 * tier property reads and writes through Wert by its column name.
 */
using System;
using DAL.Konditionen;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Felder einer Einkaufskondition (Zeile der Tabelle $EINKAUFSKONDITIONEN$): Lieferant und je Staffel Rabatt, Einkaufspreis
	/// </summary>
	public abstract class EinkaufskonditionenItem : KonditionenItem
	{
		protected EinkaufskonditionenItem(FirmenStammdaten Firma)
			: base(Firma,"$EINKAUFSKONDITIONEN$",new string[] {"Lieferant"},new string[] {"Rabatt", "Einkaufspreis"})
		{
		}

		public KontakteItemView Lieferant
		{
			// Read-only here; the supplier is taken from the Lieferant column through the base
			// class.
			get { return Kontakt("Lieferant"); }
		}

		/// <summary>
		/// Tiers 1 to 5 each map to the stem plus the tier number, e.g. Rabatt_3. Getter and setter
		/// repeat the literal, so a renamed column must change in both strings.
		/// </summary>
		public double Rabatt_1 { get { return Wert("Rabatt_1"); } set { Wert("Rabatt_1",value); } }
		public double Rabatt_2 { get { return Wert("Rabatt_2"); } set { Wert("Rabatt_2",value); } }
		public double Rabatt_3 { get { return Wert("Rabatt_3"); } set { Wert("Rabatt_3",value); } }
		public double Rabatt_4 { get { return Wert("Rabatt_4"); } set { Wert("Rabatt_4",value); } }
		public double Rabatt_5 { get { return Wert("Rabatt_5"); } set { Wert("Rabatt_5",value); } }

		public double Einkaufspreis_1 { get { return Wert("Einkaufspreis_1"); } set { Wert("Einkaufspreis_1",value); } }
		public double Einkaufspreis_2 { get { return Wert("Einkaufspreis_2"); } set { Wert("Einkaufspreis_2",value); } }
		public double Einkaufspreis_3 { get { return Wert("Einkaufspreis_3"); } set { Wert("Einkaufspreis_3",value); } }
		public double Einkaufspreis_4 { get { return Wert("Einkaufspreis_4"); } set { Wert("Einkaufspreis_4",value); } }
		public double Einkaufspreis_5 { get { return Wert("Einkaufspreis_5"); } set { Wert("Einkaufspreis_5",value); } }
	}
}
