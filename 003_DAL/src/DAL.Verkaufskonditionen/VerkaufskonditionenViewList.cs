using System;
using System.Data;
using DAL.Common.DBAL;
using DAL.Konditionen;
using DAL.Stammdaten;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Die Verkaufskonditionen des Kunden, zu dem Richtung von der Nummer aus führt
	/// </summary>
	public class VerkaufskonditionenViewList : KonditionenViewList
	{
		public VerkaufskonditionenViewList(FirmenStammdaten Firma, int Nummer, FetchDirection Richtung)
			: base(Firma,"$VERKAUFSKONDITIONEN$","Kunde",new string[] {"",""},Nummer,Richtung,delegate(IDataRecord r) { return new VerkaufskonditionenItemView(r); })
		{
		}
	}
}
