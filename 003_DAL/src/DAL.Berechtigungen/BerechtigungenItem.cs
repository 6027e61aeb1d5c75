/*
 * Holds the fields of a user permission for the subclass that loads and saves it. Each property
 * setter calls Geändert after storing its value. The two string setters turn null into an empty
 * string, so no null name or role gets in through them.
 */
using System;
using DAL.Common;
using DAL.Kontakte;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Rolle eines Benutzers in der Firma ("*" = kein Zugriff) und seine Adresse
	/// </summary>
	public abstract class BerechtigungenItem : DALItem
	{
		protected Guid _ID=Guid.Empty;
		protected string _Benutzername="";
		protected string _Benutzerrolle="";
		protected KontakteItemView _Kontakt=null;

		public Guid ID
		{
			get { return _ID; }
		}

		public string Benutzername
		{
			get { return _Benutzername; }
			set { _Benutzername=value==null ? "" : value; Geändert(); }
		}

		public string Benutzerrolle
		{
			get { return _Benutzerrolle; }
			set { _Benutzerrolle=value==null ? "" : value; Geändert(); }
		}

		public KontakteItemView Kontakt
		{
			get { return _Kontakt; }
			set { _Kontakt=value; Geändert(); }
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			_Benutzername="";
			_Benutzerrolle="";
			_Kontakt=null;
		}
	}
}
