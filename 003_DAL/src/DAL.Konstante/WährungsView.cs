using System;
using System.Globalization;

namespace DAL.Konstante
{
	/// <summary>
	/// Eine Währung (Konstante WAEHRUNG): Bezeichnung, und im Wert der Kurs, mit dem ein Betrag
	/// der Währung in die Währung der Firma umgerechnet wird (ohne Wert 1)
	/// </summary>
	public class WährungsView
	{
		private string _Bezeichnung="";
		private double _Kurs=1;

		public WährungsView(KonstantenItemView Währung)
		{
			if(Währung==null)
				return;
			_Bezeichnung=Währung.Bezeichnung;
			double kurs;
			if(double.TryParse(Währung.Wert.Replace(',','.'),NumberStyles.Number,CultureInfo.InvariantCulture,out kurs) && kurs!=0)
				_Kurs=kurs;
		}

		public string Bezeichnung
		{
			get { return _Bezeichnung; }
		}

		/// <summary>
		/// Der Betrag in der Währung mit der Bezeichnung: unverändert in derselben Währung,
		/// sonst mit dem Kurs dieser Währung in die Währung der Firma umgerechnet
		/// </summary>
		public double Umrechnen(double Betrag, string Währung)
		{
			return Währung==_Bezeichnung ? Betrag : Betrag*_Kurs;
		}
	}
}
