/*
 * Holds one row of the article statistics report: customer, sales representative, product group,
 * branch, customer group, sales region, article and postal code, plus quantity and value figures
 * for the running month and year and a prior-year comparison. A new instance starts with zero
 * numbers and empty strings, and callers fill it through the properties. The postal code is kept
 * as a single string that two properties share, one reading and writing it as a number and one as
 * raw text.
 */
#region System using


#endregion
#region DBAL-Framework
using DBAL;
#endregion

using DAL;
using DAL.Common;

namespace DAL.Statistik.Reports
{
	#region ArtikelStatistikReport
	public class ArtikelStatistikreportData
	{

		private int kundennummer;
		private string name;
		private int vertreternummer;
		private string vertretername;
		private int warengruppenummer;
		private string warengruppebezeichnung;

		private double lfdMonatMenge;
		private double lfdMonatWert;
		private double lfdJahrMenge;
		private double lfdJahrWert;
		private double lfdJahrRohaufschlag;

		private double vjVergleichMenge;
		private double vjVergleichWert;

		private int auftragsart;

		private int branchenummer;
		private string branchebezeichnung;
		private int kundengruppenummer;
		private string kundengruppebezeichnung;

		private int verkaufsgebietnummer;
		private string verkaufsgebietbezeichnung;

		/// <summary>
		/// These two are public fields rather than properties, so callers write them directly with
		/// no backing field in between.
		/// </summary>
		public string Artikelnummer;
		public string Artikelbezeichnung;
		private string plz;

		#region Konstruktor
		/// <summary>
		/// Sets every field so that no string property returns null on a fresh instance; numbers
		/// would be zero anyway, and the string defaults are the part that matters.
		/// </summary>
		public ArtikelStatistikreportData()
		{
			this.kundennummer = 0;
			this.name = "";
			this.vertreternummer = 0;
			this.vertretername = "";
			this.warengruppenummer = 0;
			this.warengruppebezeichnung = "";

			this.lfdMonatMenge = 0;
			this.lfdMonatWert = 0;
			this.lfdJahrMenge = 0;
			this.lfdJahrWert = 0;
			this.lfdJahrRohaufschlag = 0;

			this.vjVergleichMenge = 0;
			this.vjVergleichWert = 0;

			this.auftragsart = 0;

			this.branchenummer = 0;
			this.branchebezeichnung = "";
			this.kundengruppenummer = 0;
			this.kundengruppebezeichnung = "";

			this.verkaufsgebietnummer = 0;
			this.verkaufsgebietbezeichnung = "";

			this.Artikelnummer = "";
			this.Artikelbezeichnung = "";

			// A non-empty numeric default keeps the PLZ getter from throwing before anything is
			// assigned, because int.Parse("") fails with a FormatException.
			this.plz = "1000";
        }
		#endregion
		#region Properties

		public int Kundennummer
		{
			get {	return this.kundennummer;		}
			set {	this.kundennummer = value;	}
		}

		public string Name
		{
			get { return this.name;	}
			set { this.name = value; }
		}
		public int Vertreternummer
		{
			get { return this.vertreternummer; }
			set { this.vertreternummer = value; }
		}
		public string Vertretername
		{
			get { return this.vertretername; }
			set { this.vertretername = value; }
		}
		public int Warengruppenummer
		{
			get {	return this.warengruppenummer;	}
			set {	this.warengruppenummer = value; }
		}
		public string Warengruppebezeichnung
		{
			get {	return this.warengruppebezeichnung;	}
			set {	this.warengruppebezeichnung = value;	}
		}

		public double laufenderMonatMenge
		{
			get {	return this.lfdMonatMenge;	}
			set {	this.lfdMonatMenge = value; }
		}

		public double laufenderMonatWert
		{
			get { return this.lfdMonatWert; }
			set { this.lfdMonatWert = value; }
		}



		public double laufendesJahrMenge
		{
			get {	return this.lfdJahrMenge;	}
			set {	this.lfdJahrMenge = value; }
		}

		public double laufendesJahrWert
		{
			get { return this.lfdJahrWert; }
			set { this.lfdJahrWert = value; }
		}

		public double laufendesJahrRohaufschlag
		{
			get { return this.lfdJahrRohaufschlag; }
			set { this.lfdJahrRohaufschlag = value; }
		}

		public double VorjahresvergleichMenge
		{
			get { return this.vjVergleichMenge; }
			set { this.vjVergleichMenge = value; }
		}

		public double VorjahresvergleichWert
		{
			get { return this.vjVergleichWert; }
			set { this.vjVergleichWert = value; }
		}

		public int Auftragsart
		{
			get { return this.auftragsart; }
			set { this.auftragsart = value; }
		}

		public int Branchenummer
		{
			get { return this.branchenummer; }
			set { this.branchenummer = value; }
		}

		public string Branchebezeichnung
		{
			get { return this.branchebezeichnung; }
			set { this.branchebezeichnung = value; }
		}

		public int Kundengruppenummer
		{
			get { return this.kundengruppenummer; }
			set { this.kundengruppenummer = value; }
		}

		public string Kundengruppebezeichnung
		{
			get { return this.kundengruppebezeichnung ; }
			set { this.kundengruppebezeichnung = value; }
		}

		public int Verkaufsgebietnummer
		{
			get { return this.verkaufsgebietnummer; }
			set { this.verkaufsgebietnummer = value; }
		}

		public string Verkaufsgebietbezeichnung
		{
			get { return this.verkaufsgebietbezeichnung; }
			set { this.verkaufsgebietbezeichnung = value; }
		}

		/// <summary>
		/// Parses the shared string on every read, so it throws if PLZBezeichnung was set to
		/// non-numeric text or to null. Leading zeros do not survive a round trip: "01234" reads as
		/// 1234 and writes back as "1234".
		/// </summary>
		public int PLZ
		{
			get { return int.Parse(this.plz); }
			set { this.plz = value.ToString(); }
		}

		/// <summary>
		/// Exposes the same backing string as PLZ without conversion, so a value written here is
		/// what PLZ later tries to parse.
		/// </summary>
		public string PLZBezeichnung
		{
			get { return this.plz; }
			set { this.plz = value; }
		}





		#endregion
	}
	#endregion
}
