/*
 * Maps one row of the $VERTRETERPROVISIONEN$ table onto typed properties. It hands the table name,
 * the contact columns Vertreter and Kunde, and the value name Provision to KonditionenItem. Each
 * field is then read and written through the base's Kontakt and Wert accessors by column name.
 */
using System;
using DAL.Konditionen;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Felder einer Vertreterprovision (Zeile der Tabelle $VERTRETERPROVISIONEN$): Vertreter und Kunde und je Staffel Provision
	/// </summary>
	public abstract class VertreterprovisionenItem : KonditionenItem
	{
		protected VertreterprovisionenItem(FirmenStammdaten Firma)
			: base(Firma,"$VERTRETERPROVISIONEN$",new string[] {"Vertreter", "Kunde"},new string[] {"Provision"})
		{
		}

		/// <summary>
		/// Has no setter here; the Vertreter is supplied when a new item is started, through the
		/// contact array that Vertreterprovisionen.New passes to Neu.
		/// </summary>
		public KontakteItemView Vertreter
		{
			get { return Kontakt("Vertreter"); }
		}

		public KontakteItemView Kunde
		{
			get { return Kontakt("Kunde"); }
			set { Kontakt("Kunde",value); }
		}

		/// <summary>
		/// Each tier's value goes through Wert by its column name, so a renamed column means
		/// changing the string in both accessors.
		/// </summary>
		public double Provision_1 { get { return Wert("Provision_1"); } set { Wert("Provision_1",value); } }
		public double Provision_2 { get { return Wert("Provision_2"); } set { Wert("Provision_2",value); } }
		public double Provision_3 { get { return Wert("Provision_3"); } set { Wert("Provision_3",value); } }
		public double Provision_4 { get { return Wert("Provision_4"); } set { Wert("Provision_4",value); } }
		public double Provision_5 { get { return Wert("Provision_5"); } set { Wert("Provision_5",value); } }
	}
}
