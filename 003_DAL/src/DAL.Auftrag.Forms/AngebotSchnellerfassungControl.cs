using System;
using DAL.Firmendaten;
using DAL.Konfiguration;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Schnellerfassung von Angeboten: der Bildschirm beginnt gleich ein neues Angebot; Speichern
	/// druckt es (Sofortdruck der Auftragsart, sonst Seitenansicht) und beginnt das nächste.
	/// </summary>
	public class AngebotSchnellerfassungControl : AuftragControl
	{
		public AngebotSchnellerfassungControl(FirmenDaten fd) : base(fd,Kopfzeilenart.Angebot)
		{
			HeaderText="Angebote schnell erfassen";
			ProgID="A120:";
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			Neu_Click(this,EventArgs.Empty);
		}

		protected override void Speichern_Click(object sender, EventArgs e)
		{
			if(!Speichern())
				return;
			Schrittdruck(Belegart.Angebot);
			Neu_Click(sender,e);
		}
	}
}
