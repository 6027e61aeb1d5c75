using System;

namespace DAL.Masterdaten
{
	/// <summary>
	/// Version des Datenbankschemas und Datum ihres Updates
	/// </summary>
	public class DatenbankVersion
	{
		public readonly int Major;
		public readonly int Minor;
		public readonly int Build;
		public readonly DateTime Datum;

		public DatenbankVersion()
		{
		}

		public DatenbankVersion(int Major, int Minor, int Build, DateTime Datum)
		{
			this.Major=Major;
			this.Minor=Minor;
			this.Build=Build;
			this.Datum=Datum;
		}
	}
}
