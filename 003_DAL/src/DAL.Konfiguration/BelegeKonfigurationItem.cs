/*
 * Maps the first three J/N positions of the value to whether confirmation, delivery note and
 * invoice are created.
 */
namespace DAL.Konfiguration
{
	/// <summary>
	/// Welche Belege eine Auftragsart erstellt: Wert "JJJ" = Auftragsbestätigung, Lieferschein, Rechnung
	/// </summary>
	public class BelegeKonfigurationItem : KonfigurationItem
	{
		public BelegeKonfigurationItem(Konfiguration Konfiguration) : base(Konfiguration)
		{
		}

		public bool Auftragsbestätigung
		{
			get { return Stelle(0); }
			set { Setze(0,value); }
		}

		public bool Lieferschein
		{
			get { return Stelle(1); }
			set { Setze(1,value); }
		}

		public bool Rechnung
		{
			get { return Stelle(2); }
			set { Setze(2,value); }
		}

		private bool Stelle(int i)
		{
			return Wert.Length>i && Wert[i]=='J';
		}

		private void Setze(int i, bool Ja)
		{
			// Padding with N to three characters lets any position be set on a short value. For
			// example, "J" with Setze(2,true) gives "JNJ".
			string w=Wert.PadRight(3,'N');
			Wert=w.Substring(0,i)+(Ja ? "J" : "N")+w.Substring(i+1);
		}
	}
}
