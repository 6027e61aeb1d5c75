using System;
using DAL.Firmendaten;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Bildschirm, der mit den Daten einer Firma arbeitet
	/// </summary>
	public class ControlBaseFirmenDaten : ControlBase
	{
		/// <summary>
		/// Auch die Masken eines Bildschirms lesen seine Firmendaten
		/// </summary>
		protected internal FirmenDaten _FirmenDaten;

		/// <summary>
		/// Der Datensatz, den der Bildschirm gerade bearbeitet
		/// </summary>
		protected DALItem _AktuellesDALStateItem;

		/// <summary>
		/// Ohne Firma (Masken, die die Firmendaten ihres Bildschirms lesen)
		/// </summary>
		protected ControlBaseFirmenDaten() : this(null)
		{
		}

		public ControlBaseFirmenDaten(FirmenDaten FirmenDaten)
		{
			_FirmenDaten=FirmenDaten;
		}

		public FirmenDaten FirmenDaten
		{
			get { return _FirmenDaten; }
		}
	}
}
