using System;
using System.Data;
using DAL.Common.DBAL;
using DAL.Konditionen;
using DAL.Stammdaten;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Die Einkaufskonditionen des Lieferanten, zu dem Richtung von der Nummer aus führt
	/// </summary>
	public class EinkaufskonditionenViewList : KonditionenViewList
	{
		public EinkaufskonditionenViewList(FirmenStammdaten Firma, int Nummer, FetchDirection Richtung)
			: base(Firma,"$EINKAUFSKONDITIONEN$","Lieferant",new string[] {"",""},Nummer,Richtung,delegate(IDataRecord r) { return new EinkaufskonditionenItemView(r); })
		{
		}
	}
}
