using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Druckeinstellungen eines Belegs: je BelegKonfigId ein J/N, danach zwei Ziffern
	/// Leerzeilen zwischen den Positionen
	/// </summary>
	public class BelegKonfigurationItem : KonfigurationItem
	{
		/// <summary>
		/// Anzahl der Schalter im Wert
		/// </summary>
		internal static readonly int Schalter=(int)BelegKonfigId.BestelldatumAndrucken+1;

		public BelegKonfigurationItem(KonfigurationItem Item) : base(Item)
		{
		}

		public bool this[BelegKonfigId Id]
		{
			get { return Wert.Length>(int)Id && Wert[(int)Id]=='J'; }
			set
			{
				string w=Vollständig();
				Wert=w.Substring(0,(int)Id)+(value ? "J" : "N")+w.Substring((int)Id+1);
			}
		}

		public int LeerzeilenZwischenPositionen
		{
			get
			{
				int n;
				return Wert.Length>=Schalter+2 && int.TryParse(Wert.Substring(Schalter,2),out n) ? n : 0;
			}
			set
			{
				Wert=Vollständig().Substring(0,Schalter)+Math.Max(0,Math.Min(99,value)).ToString("00");
			}
		}

		private string Vollständig()
		{
			string w=Wert;
			if(w.Length<Schalter)
				w=w.PadRight(Schalter,'N');
			if(w.Length<Schalter+2)
				w=w.Substring(0,Schalter)+"00";
			return w;
		}
	}
}
