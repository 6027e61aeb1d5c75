using System;
using DAL.Konstante;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Konstanten, an denen das Programm Entscheidungen festmacht
	/// </summary>
	public class Programmsteuerkonstanten
	{
		private Konstanten _Konstanten;

		public Programmsteuerkonstanten(Konstanten Konstanten)
		{
			_Konstanten=Konstanten;
		}

		/// <summary>
		/// Die Adressart der Kunden (Wert K); null, wenn es sie nicht gibt
		/// </summary>
		public KonstantenItemView Adresse_Kunde
		{
			get
			{
				foreach(KonstantenItemView art in _Konstanten.Adressart)
					if(art.Wert=="K")
						return art;
				return null;
			}
		}
	}
}
