using System;

namespace DAL.Firmendaten
{
	/// <summary>
	/// Lizenz des Programms für eine Firma. Es gibt keinen Lizenzschlüssel: das Programm
	/// meldet immer, dass es nicht lizenziert ist.
	/// </summary>
	public class Lizenz
	{
		private string _Firmenbezeichnung;

		public Lizenz(string Firmenbezeichnung)
		{
			_Firmenbezeichnung=Firmenbezeichnung;
		}

		public string Firmenbezeichnung
		{
			get { return _Firmenbezeichnung; }
		}

		public bool Lizenziert
		{
			get { return false; }
		}

		public string Lizenznehmer
		{
			get { return "Dieses Programm wurde unrechtsmäßig erworben!"; }
		}

		public string LizenzText
		{
			get { return "Keine gültige Lizenz: dieses Programm wurde unrechtsmäßig erworben!"; }
		}
	}
}
