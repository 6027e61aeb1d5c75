#region System using
using System;
#endregion using

namespace DAL.Statistik.Reports
{
	public class ArtikelnummerConverter
	{
		static char[] Zeros = { '0' };
		static string _Zeros = "00000000000000000000";
		/// <summary>
		/// Convertiert den Wert aus der Datenbank umd entfernt die 0 vorne!
		/// </summary>
		/// <param name="DBValue">Wert aus Datenbank</param>
		public static string ToView(string DBValue)
		{
			return DBValue.TrimStart(Zeros);
		}
		public static string ToDBValue(string View)
		{
			View = View.TrimStart(Zeros);
			// Pads to 20 characters after trimming, e.g. "042" becomes 18 zeros plus "42". Longer
			// input throws.
			return _Zeros.Substring(0, 20 - View.Length) + View;
		}
		public static string GetNextDBValue(string DBValue)
		{
			// The value must fit in an int, or parsing fails.
			int val = int.Parse(DBValue);
			return ToDBValue((val + 1).ToString());
		}
}
}
