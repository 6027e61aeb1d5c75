using System;

namespace DBAL
{
	/// <summary>
	/// Anmeldedaten eines Benutzers am Datenbankserver
	/// </summary>
	public class LoginInfo
	{
		public string LoginName;
		public string Password;

		/// <summary>
		/// Stores both values as given; neither is checked for null or empty.
		/// </summary>
		public LoginInfo(string LoginName, string Password)
		{
			this.LoginName=LoginName;
			this.Password=Password;
		}
	}
}
