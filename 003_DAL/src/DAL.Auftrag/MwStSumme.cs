using System;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Nettobetrag eines Belegs zu einem Umsatzsteuersatz und die Umsatzsteuer darauf
	/// </summary>
	public class MwStSumme
	{
		protected double _Netto;
		protected double _Umsatzsteuer;

		public MwStSumme(double Netto, double Umsatzsteuer)
		{
			_Netto=Netto;
			_Umsatzsteuer=Umsatzsteuer;
		}

		public double Netto
		{
			get { return _Netto; }
		}

		/// <summary>
		/// Umsatzsteuersatz in Prozent
		/// </summary>
		public double Umsatzsteuer
		{
			get { return _Umsatzsteuer; }
		}

		/// <summary>
		/// Umsatzsteuer auf den Nettobetrag, auf Cent gerundet
		/// </summary>
		public double Umsatzsteuerbetrag
		{
			get { return Betrag.Round(_Netto*_Umsatzsteuer/100); }
		}
	}
}
