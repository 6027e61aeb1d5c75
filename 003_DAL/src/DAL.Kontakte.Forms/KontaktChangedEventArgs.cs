/*
 * Carries the contact picked in a contact text box: either a found list entry plus its number, or
 * only a typed number, in which case KontaktView stays null.
 */
using System;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Ereignisdaten für den Wechsel eines Kontakts
	/// </summary>
	public class KontaktChangedEventArgs : EventArgs
	{	    	
		public int KontaktNummer;
		public readonly KontakteItemView KontaktView;

		public KontaktChangedEventArgs(KontakteItemView KontaktView)
		{
            this.KontaktView = KontaktView; 
			KontaktNummer = KontaktView.Nummer;
		}
		
		public KontaktChangedEventArgs(int KontaktNummer)
		{
            this.KontaktView = null; 
			this.KontaktNummer = KontaktNummer;
		}
	}
}
