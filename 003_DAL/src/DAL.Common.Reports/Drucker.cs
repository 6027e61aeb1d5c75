using System;
using System.Drawing.Printing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Der Drucker, auf dem ein Bericht gedruckt wird; die Firma wählt ihre Drucker (Druckerauswahl).
	/// </summary>
	public enum Drucker
	{
		Standard=0,
		Laser=1,
		Auftragsdruck=2,
		/// <summary>
		/// der Standarddrucker des Systems
		/// </summary>
		CurrentPrinter=3,
		Standarddrucker=Standard,
		Laserdrucker=Laser
	}

	/// <summary>
	/// Die gewählten Drucker einer Firma, je Benutzer in ConfigurationSettings.UserAppSettings gespeichert.
	/// Ohne Wahl (oder wenn der Drucker fehlt) gilt der Standarddrucker des Systems.
	/// </summary>
	public class Druckerauswahl
	{
		/// <summary>
		/// Name des Druckers der Firma; "" wenn kein Drucker installiert ist.
		/// </summary>
		public static string GetDruckername(string Firmenbezeichnung, Drucker Drucker)
		{
			string name=null;
			switch(Drucker)
			{
				case Drucker.Laser:
				case Drucker.Auftragsdruck:
					name=Gespeichert(Firmenbezeichnung,Drucker);
					if(name==null)
						name=Gespeichert(Firmenbezeichnung,Drucker.Standard);
					break;
				case Drucker.Standard:
					name=Gespeichert(Firmenbezeichnung,Drucker.Standard);
					break;
			}
			if(name!=null)
				return name;
			try
			{
				return new PrinterSettings().PrinterName ?? "";
			}
			catch(Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Speichert den Drucker der Firma; "" oder null löscht die Wahl.
		/// </summary>
		public static void SetDruckername(string Firmenbezeichnung, Drucker Drucker, string Druckername)
		{
			ConfigurationSettings.UserAppSettings[Schlüssel(Firmenbezeichnung,Drucker)]=Druckername ?? "";
		}

		/// <summary>
		/// der gespeicherte und installierte Drucker, sonst null
		/// </summary>
		private static string Gespeichert(string Firmenbezeichnung, Drucker Drucker)
		{
			string name=ConfigurationSettings.UserAppSettings[Schlüssel(Firmenbezeichnung,Drucker)];
			if(name==null || name=="")
				return null;
			foreach(string installiert in PrinterSettings.InstalledPrinters)
				if(installiert==name)
					return name;
			return null;
		}

		private static string Schlüssel(string Firmenbezeichnung, Drucker Drucker)
		{
			string art;
			switch(Drucker)
			{
				case Drucker.Laser: art="Laserdrucker"; break;
				case Drucker.Auftragsdruck: art="Auftragsdruck"; break;
				case Drucker.CurrentPrinter: throw new ArgumentException("CurrentPrinter ist immer der Standarddrucker des Systems");
				default: art="Standarddrucker"; break;
			}
			return "Drucker."+(Firmenbezeichnung ?? "")+"."+art;
		}
	}
}
