/*
 * Immutable record of one program user read from the Benutzer table; ToString returns the user
 * name, so lists that show the object display that name.
 */
using System;

namespace DAL.Masterdaten
{
	/// <summary>
	/// Ein Benutzer des Programms
	/// </summary>
	public class BenutzerItemView
	{
		public readonly Guid ID;
		public readonly string Benutzername;
		public readonly string Passwort;

		public BenutzerItemView(Guid ID, string Benutzername, string Passwort)
		{
			this.ID=ID;
			this.Benutzername=Benutzername;
			this.Passwort=Passwort;
		}

		public override string ToString()
		{
			return Benutzername;
		}
	}
}
