using System;
using DAL.Konfiguration;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Wahl des Wiederholungsdrucks im Hauptfenster: welche Belege (Angebote, Aufträge, Bestellungen)
	/// </summary>
	public class WiederholungsdruckEventArg : EventArgs
	{
		private Belegart _Belegart;

		public WiederholungsdruckEventArg(Belegart Belegart)
		{
			_Belegart=Belegart;
		}

		public Belegart Belegart
		{
			get { return _Belegart; }
		}
	}
}
