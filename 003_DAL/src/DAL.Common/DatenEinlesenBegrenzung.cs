using System;

namespace DAL.Common
{
	/// <summary>
	/// Ab welchem Datum Listen ihre Daten einlesen (für die aktuelle Firma gesetzt)
	/// </summary>
	public class DatenEinlesenBegrenzung
	{
		/// <summary>
		/// Ein Datum als Grenze
		/// </summary>
		public class Grenze
		{
			private DateTime _Ab=DateTime.MinValue;

			public DateTime Ab
			{
				get { return _Ab; }
				set { _Ab=value; }
			}

			public string ToString(string Format)
			{
				return _Ab.ToString(Format);
			}
		}

		private static Grenze _Datum=new Grenze();

		public static Grenze Datum
		{
			get { return _Datum; }
		}
	}
}
