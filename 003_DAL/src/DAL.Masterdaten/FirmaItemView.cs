/*
 * Immutable record of one company row from the Firmen table: its ID, name and table prefix, plus
 * the four table names stored with it for addresses, articles, constants and text modules. All
 * fields are set once in the constructor.
 */
using System;

namespace DAL.Masterdaten
{
	/// <summary>
	/// Eine Firma (Mandant) mit den Namen ihrer Tabellen
	/// </summary>
	public class FirmaItemView
	{
		public readonly Guid ID;
		public readonly string Bezeichnung;
		public readonly string TabellenPräfix;
		public readonly string Adresstabelle;
		public readonly string Artikeltabelle;
		public readonly string Konstantentabelle;
		public readonly string Textbausteintabelle;

		public FirmaItemView(Guid ID, string Bezeichnung, string TabellenPräfix, string Adresstabelle, string Artikeltabelle, string Konstantentabelle, string Textbausteintabelle)
		{
			this.ID=ID;
			this.Bezeichnung=Bezeichnung;
			this.TabellenPräfix=TabellenPräfix;
			this.Adresstabelle=Adresstabelle;
			this.Artikeltabelle=Artikeltabelle;
			this.Konstantentabelle=Konstantentabelle;
			this.Textbausteintabelle=Textbausteintabelle;
		}
	}
}
