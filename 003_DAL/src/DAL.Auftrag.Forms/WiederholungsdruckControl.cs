using System;
using DAL.Firmendaten;
using DAL.Konfiguration;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Wiederholungsdruck eines Belegs mit seiner Nummer: Angebot, Bestellung oder die
	/// Auftragsbestätigung, der Lieferschein bzw. die Rechnung eines Auftrags; welche, sagt die Wahl
	/// im Hauptfenster (WiederholungsdruckEventArg).
	/// </summary>
	public class WiederholungsdruckControl : StapeldruckControl
	{
		public WiederholungsdruckControl(FirmenDaten fd) : base(fd,true)
		{
			HeaderText="Wiederholungsdruck";
			ProgID="A160:";
			Name="WiederholungsdruckControl";
		}

		public override void Aktivieren(EventArgs e)
		{
			WiederholungsdruckEventArg w=e as WiederholungsdruckEventArg;
			if(w==null)
				return;
			if(w.Belegart==Belegart.Auftrag)
				Belegarten(Belegart.Bestätigung,Belegart.Lieferschein,Belegart.Rechnung);
			else
				Belegarten(w.Belegart);
		}
	}
}
