/*
 * Maps a sales condition onto the generic KonditionenItem. The base gets the table name, the key
 * column Kunde and the value columns Rabatt and Verkaufspreis. Each property reads or writes
 * through Kontakt or Wert by a column name string, so these names must match the columns the base
 * works with.
 */
using System;
using DAL.Konditionen;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Felder einer Verkaufskondition (Zeile der Tabelle $VERKAUFSKONDITIONEN$): Kunde und je Staffel Rabatt, Verkaufspreis
	/// </summary>
	public abstract class VerkaufskonditionenItem : KonditionenItem
	{
		/// <summary>
		/// The arrays pass one contact column and two value columns to the base class.
		/// </summary>
		protected VerkaufskonditionenItem(FirmenStammdaten Firma)
			: base(Firma,"$VERKAUFSKONDITIONEN$",new string[] {"Kunde"},new string[] {"Rabatt", "Verkaufspreis"})
		{
		}

		public KontakteItemView Kunde
		{
			get { return Kontakt("Kunde"); }
		}

		/// <summary>
		/// Five discount tiers, each with a getter and setter through Wert by name; a misspelled
		/// name string is not caught by the compiler.
		/// </summary>
		public double Rabatt_1 { get { return Wert("Rabatt_1"); } set { Wert("Rabatt_1",value); } }
		public double Rabatt_2 { get { return Wert("Rabatt_2"); } set { Wert("Rabatt_2",value); } }
		public double Rabatt_3 { get { return Wert("Rabatt_3"); } set { Wert("Rabatt_3",value); } }
		public double Rabatt_4 { get { return Wert("Rabatt_4"); } set { Wert("Rabatt_4",value); } }
		public double Rabatt_5 { get { return Wert("Rabatt_5"); } set { Wert("Rabatt_5",value); } }

		/// <summary>
		/// Five sales price tiers, accessed the same way as the discounts.
		/// </summary>
		public double Verkaufspreis_1 { get { return Wert("Verkaufspreis_1"); } set { Wert("Verkaufspreis_1",value); } }
		public double Verkaufspreis_2 { get { return Wert("Verkaufspreis_2"); } set { Wert("Verkaufspreis_2",value); } }
		public double Verkaufspreis_3 { get { return Wert("Verkaufspreis_3"); } set { Wert("Verkaufspreis_3",value); } }
		public double Verkaufspreis_4 { get { return Wert("Verkaufspreis_4"); } set { Wert("Verkaufspreis_4",value); } }
		public double Verkaufspreis_5 { get { return Wert("Verkaufspreis_5"); } set { Wert("Verkaufspreis_5",value); } }
	}
}
