namespace DAL.Konfiguration
{
	/// <summary>
	/// Eine Konfiguration mit dem Wert "J" oder "N" als bool
	/// </summary>
	public class JaNeinKonfigurationItem : KonfigurationItem
	{
		public JaNeinKonfigurationItem(Konfiguration Konfiguration) : base(Konfiguration)
		{
		}

		public bool Value
		{
			get { return Wert.StartsWith("J"); }
			set { Wert=value ? "J" : "N"; }
		}
	}
}
