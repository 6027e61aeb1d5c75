using System;

namespace DAL.Common
{
	/// <summary>
	/// Kaufmännisches Runden von Beträgen (.5 von Null weg)
	/// </summary>
	public class Betrag
	{
		public static double Round(double Wert)
		{
			return Round(Wert,2);
		}

		public static double Round(double Wert, int Nachkommastellen)
		{
			return (double)Math.Round((decimal)Wert,Nachkommastellen,MidpointRounding.AwayFromZero);
		}
	}
}
