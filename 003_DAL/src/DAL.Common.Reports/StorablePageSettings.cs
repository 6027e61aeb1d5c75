using System;
using System.Drawing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Seiteneinstellungen einer Firma, je Benutzer in ConfigurationSettings.UserAppSettings gespeichert.
	/// </summary>
	public class StorablePageSettings
	{
		/// <summary>
		/// Lage des Fensterkuverts in mm: X linker Rand der Anschrift, Y Unterkante des Anschriftfeldes
		/// (Schlüssel "Fensterkuvert.&lt;Firma&gt;" = "X;Y"); ohne Eintrag DIN 5008 Form B: 20 mm / 90 mm.
		/// </summary>
		public static Point GetFensterkuvertMargin(string Firmenbezeichnung)
		{
			string wert=ConfigurationSettings.UserAppSettings["Fensterkuvert."+(Firmenbezeichnung ?? "")];
			if(wert!=null)
			{
				string[] teile=wert.Split(';');
				int x,y;
				if(teile.Length==2 && int.TryParse(teile[0],out x) && int.TryParse(teile[1],out y))
					return new Point(x,y);
			}
			return new Point(20,90);
		}

		/// <summary>
		/// Speichert die Lage des Fensterkuverts der Firma (LocalSettingsDialog)
		/// </summary>
		public static void SetFensterkuvertMargin(string Firmenbezeichnung, Point Margin)
		{
			ConfigurationSettings.UserAppSettings["Fensterkuvert."+(Firmenbezeichnung ?? "")]=Margin.X+";"+Margin.Y;
		}
	}
}
