/*
 * Reads and writes five print counts kept in one semicolon-separated value, in the order
 * AB;AN;RE;LS;BE. Each property uses a fixed index.
 */
using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Vorgabe der Anzahl gedruckter Belege: Wert "AB;AN;RE;LS;BE"
	/// </summary>
	public class BeleganzahlKonfigurationItem : KonfigurationItem
	{
		public BeleganzahlKonfigurationItem(Konfiguration Konfiguration) : base(Konfiguration)
		{
		}

		public int Auftragsbestätigungen
		{
			get { return Anzahl(0); }
			set { Setze(0,value); }
		}

		public int Angebote
		{
			get { return Anzahl(1); }
			set { Setze(1,value); }
		}

		public int Rechnungen
		{
			get { return Anzahl(2); }
			set { Setze(2,value); }
		}

		public int Lieferscheine
		{
			get { return Anzahl(3); }
			set { Setze(3,value); }
		}

		public int Bestellungen
		{
			get { return Anzahl(4); }
			set { Setze(4,value); }
		}

		private string[] Teile()
		{
			string[] t=Wert.Split(';');
			// A shorter value such as "2;1" is padded with null entries up to five, so indexes 0
			// to 4 never fail.
			if(t.Length<5)
				Array.Resize(ref t,5);
			return t;
		}

		private int Anzahl(int i)
		{
			int n;
			// Missing or non-numeric parts count as 0.
			return int.TryParse(Teile()[i],out n) ? n : 0;
		}

		private void Setze(int i, int n)
		{
			string[] t=Teile();
			t[i]=n.ToString();
			// Padded null entries become "0" before joining. For example, "2;1" with Setze(3,4) is
			// written as "2;1;0;4;0".
			for(int j=0;j<t.Length;j++)
				if(t[j]==null)
					t[j]="0";
			Wert=string.Join(";",t);
		}
	}
}
