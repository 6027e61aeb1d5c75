using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Eine Konfiguration mit einer ganzen Zahl als Wert (z.B. letzte Belegnummer)
	/// </summary>
	public class IntegerKonfigurationItem : KonfigurationItem
	{
		public IntegerKonfigurationItem(Konfiguration Konfiguration) : base(Konfiguration)
		{
		}

		public int Value
		{
			get
			{
				int i;
				return int.TryParse(Wert.Trim(),out i) ? i : 0;
			}
			set { Wert=value.ToString(); }
		}
	}
}
