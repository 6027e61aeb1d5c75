using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Erstellt aus einem Materialschein einen Auftrag mit dessen Kopf und Positionen; der
	/// Materialschein kommt danach ins Archiv, damit er nicht zweimal verrechnet wird.
	/// </summary>
	public class MaterialscheinAuftragserstellungControl : KopfzeileKopierenControl
	{
		public MaterialscheinAuftragserstellungControl(FirmenDaten fd) : base(fd,Kopfzeilenart.Materialerfassung,Kopfzeilenart.Auftrag)
		{
			HeaderText="Auftragserstellung aus Materialschein";
			ProgID="A330:";
		}
	}
}
