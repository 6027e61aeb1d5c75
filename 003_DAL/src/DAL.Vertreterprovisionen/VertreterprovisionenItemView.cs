using System;
using System.Data;
using DAL.Konditionen;
using DAL.Kontakte;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Zeile der Liste der Vertreterprovisionen, mit dem Kunden der Provision
	/// </summary>
	public class VertreterprovisionenItemView : KonditionenItemView
	{
		private KontakteItemView _Kunde;

		/// <summary>
		/// Die Spalten von KonditionenItemView, dann die des Kunden kd (KontakteItemView.Spalten)
		/// </summary>
		public VertreterprovisionenItemView(IDataRecord r) : base(r)
		{
			_Kunde=r.IsDBNull(7) ? KontakteItemView.AlleAdressen : new KontakteItemView(r,7);
		}

		public KontakteItemView Kunde
		{
			get { return _Kunde; }
		}
	}
}
