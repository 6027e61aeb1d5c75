using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Erstellt aus einem Angebot einen Auftrag mit dessen Kopf und Positionen; der Auftrag merkt
	/// sich Nummer und Datum des Angebots, das Angebot bleibt stehen.
	/// </summary>
	public class AngebotAuftragserstellungControl : KopfzeileKopierenControl
	{
		public AngebotAuftragserstellungControl(FirmenDaten fd) : base(fd,Kopfzeilenart.Angebot,Kopfzeilenart.Auftrag)
		{
			HeaderText="Auftragserstellung aus Angebot";
			ProgID="A140:";
		}
	}
}
