/*
 * Maps the single Kürzel column of the $MITARBEITERZUSATZDATEN$ table to a text property through
 * ZusatzdatenItem.
 */
using System;
using DBAL;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Mitarbeiterdaten einer Adresse der Adressart M
	/// </summary>
	public class MitarbeiterzusatzdatenItem : ZusatzdatenItem
	{
		private static readonly string[] Spalten={"Kürzel"};
		private static readonly Art[] Arten={Art.Text};

		public MitarbeiterzusatzdatenItem(ServerConnection Connection, Tabellennamen Tabellennamen)
			: base(Connection, Tabellennamen, "$MITARBEITERZUSATZDATEN$", Spalten, Arten)
		{
		}

		/// <summary>
		/// "" when NULL or when no row exists yet.
		/// </summary>
		public string Kürzel
		{
			get { return Text("Kürzel"); }
			set { Setzen("Kürzel",value); }
		}
	}
}
