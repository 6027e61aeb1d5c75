using System;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Schnellerfassung von Rechnungen: der Bildschirm beginnt gleich einen neuen Auftrag; Speichern
	/// stellt ihn als Rechnung aus (Nummer aus den Belegnummern), druckt sie und beginnt den nächsten.
	/// </summary>
	public class RESchnellerfassungControl : AuftragControl
	{
		public RESchnellerfassungControl(FirmenDaten fd) : base(fd,Kopfzeilenart.Auftrag)
		{
			HeaderText="Rechnungen schnell erfassen";
			ProgID="A220:";
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Neu_Click(this,EventArgs.Empty);
		}

		protected override void Speichern_Click(object sender, EventArgs e)
		{
			if(_Kopfzeile.Empty)
				return;
			int rechnung=_Kopfzeile.Rechnungsnummer;
			Rechnung_Click(sender,e);
			if(_Kopfzeile.Rechnungsnummer!=rechnung)
				Neu_Click(sender,e);
		}
	}
}
