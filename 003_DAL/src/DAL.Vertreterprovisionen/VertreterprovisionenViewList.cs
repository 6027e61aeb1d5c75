using System;
using System.Data;
using DAL.Common.DBAL;
using DAL.Konditionen;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Die Vertreterprovisionen des Vertreters, zu dem Richtung von der Nummer aus führt
	/// </summary>
	public class VertreterprovisionenViewList : KonditionenViewList
	{
		public VertreterprovisionenViewList(FirmenStammdaten Firma, int Nummer, FetchDirection Richtung)
			: base(Firma,"$VERTRETERPROVISIONEN$","Vertreter",new string[] {", "+KontakteItemView.Spalten("kd")," LEFT JOIN $ADRESSEN$ kd ON kd.ID = k.Kunde"},
				Nummer,Richtung,delegate(IDataRecord r) { return new VertreterprovisionenItemView(r); })
		{
		}
	}
}
