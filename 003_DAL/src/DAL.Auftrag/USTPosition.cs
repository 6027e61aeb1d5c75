using System;

namespace DAL.Auftrag
{
	/// <summary>
	/// Eine Zeile der Umsatzsteuer eines Belegs (Kopfzeile USTPositionen: Netto und Satz je Zeile)
	/// </summary>
	public class USTPosition : MwStSumme
	{
		public USTPosition(double Netto, double Umsatzsteuer) : base(Netto,Umsatzsteuer)
		{
		}

		/// <summary>
		/// Netto und Umsatzsteuer
		/// </summary>
		public double Brutto
		{
			get { return _Netto+Umsatzsteuerbetrag; }
		}
	}
}
