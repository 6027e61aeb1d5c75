using System;
using System.Data;
using DAL.Common;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Zeile der Berechtigungsliste: Benutzer, Rolle (mit Bezeichnung der Konstante) und Adresse
	/// </summary>
	public class BerechtigungenItemView : DALItemView
	{
		private string _Benutzername;
		private string _Benutzerrolle;
		private string _Rollenbezeichnung;
		private string _Kontakt;

		/// <summary>
		/// Zeile ID, Benutzername, Benutzerrolle, Rollenbezeichnung, Zuname, Vorname
		/// </summary>
		public BerechtigungenItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Benutzername=r.GetString(1);
			_Benutzerrolle=r.GetString(2);
			_Rollenbezeichnung=r.IsDBNull(3) ? _Benutzerrolle : r.GetString(3);
			_Kontakt=((r.IsDBNull(4) ? "" : r.GetString(4))+" "+(r.IsDBNull(5) ? "" : r.GetString(5))).Trim();
		}

		public string Benutzername { get { return _Benutzername; } }
		public string Benutzerrolle { get { return _Benutzerrolle; } }
		public string Rollenbezeichnung { get { return _Rollenbezeichnung; } }
		public string Kontakt { get { return _Kontakt; } }
	}
}
