using System;
using System.Collections.Generic;
using System.Globalization;
using DAL.Common;

namespace DAL.Konstante
{
	/// <summary>
	/// Eine Zahlungsbedingung aus dem Wert ihrer Konstante: bis zu fünf Zahlen, getrennt durch
	/// Leerzeichen, ";" oder "/": "Tage1 Prozent1 Tage2 Prozent2 Tage3", "Tage1 Prozent1 Tage3"
	/// oder nur "Tage3" (netto). Ohne Konstante (keine gewählt) ist alles 0.
	/// </summary>
	public class ZahlungsbedingungenItemView : DALItemView
	{
		private int _Tage1;
		private decimal _Prozent1;
		private int _Tage2;
		private decimal _Prozent2;
		private int _Tage3;

		public ZahlungsbedingungenItemView(KonstantenItemView Konstante)
		{
			if(Konstante==null)
				return;
			_ID=Konstante.ID;
			List<decimal> z=new List<decimal>();
			foreach(string s in Konstante.Wert.Split(new char[] {' ',';','/','\t'},StringSplitOptions.RemoveEmptyEntries))
			{
				decimal d;
				if(decimal.TryParse(s.Replace(',','.').TrimEnd('%'),NumberStyles.Number,CultureInfo.InvariantCulture,out d))
					z.Add(d);
			}
			if(z.Count>=5)
			{
				_Tage1=(int)z[0]; _Prozent1=z[1]; _Tage2=(int)z[2]; _Prozent2=z[3]; _Tage3=(int)z[4];
			}
			else if(z.Count>=3)
			{
				_Tage1=(int)z[0]; _Prozent1=z[1]; _Tage3=(int)z[2];
			}
			else if(z.Count>=1)
				_Tage3=(int)z[0];
		}

		public int Tage1 { get { return _Tage1; } }
		public decimal Prozent1 { get { return _Prozent1; } }
		public int Tage2 { get { return _Tage2; } }
		public decimal Prozent2 { get { return _Prozent2; } }
		public int Tage3 { get { return _Tage3; } }
	}
}
