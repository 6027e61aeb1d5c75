/*
 * Two plain data holders for sales price reports. VerkaufsPreise is a price tier with quantity
 * bounds, a discount and a price. VerkaufspreislisteData is one price list row whose properties
 * read and write private fields with no checks.
 */
namespace DAL.Statistik.Reports
{      
   public class VerkaufsPreise
	{
		/// <summary>
		/// Both quantity bounds start at -1, and the discount and price start at 0, until a caller
		/// sets them.
		/// </summary>
		public double BisMenge = -1;
        public double AbMenge = -1;
		public double Konditionenrabatt = 0;
        public double Preis = 0;
	}
   public class VerkaufspreislisteData
	{
		string artikelnummer;
		string artikelbezeichnung;
		string matchcode;
		string warengruppenummer;
		string warengruppebezeichnung;
		double verkaufspreis;
		double menge;
		string vrmengeeinheit;
		double vpmenge;
		string vpmengeeinheit;
		double biersteuer;
		string artikelid;
		string artikelcode;


		/// <summary>
		/// Every string starts as "" and every number as 0, so the getters return null only if a
		/// caller assigns null.
		/// </summary>
		public VerkaufspreislisteData()
		{
			warengruppenummer = "";
			warengruppebezeichnung = "";
			artikelnummer = "";
			artikelbezeichnung = "";
			matchcode = "";
			verkaufspreis = 0;
			menge = 0;
			vrmengeeinheit = "";
			vpmenge = 0;
			vpmengeeinheit = "";
			biersteuer = 0;
			artikelid = "";
			artikelcode = "";

		}

		public string Warengruppenummer
		{
			get{ return this.warengruppenummer; }
			set{ this.warengruppenummer = value; }
		}
		public string Warengruppebezeichnung
		{
			get{ return this.warengruppebezeichnung; }
			set{ this.warengruppebezeichnung = value; }
		}
		public string Artikelnummer
		{
			get{ return this.artikelnummer; }
			set{ this.artikelnummer = value; }
		}
		public string Artikelbezeichnung
		{
			get{ return this.artikelbezeichnung; }
			set{ this.artikelbezeichnung = value; }
		}
		public string MatchCode
		{
			get{ return this.matchcode; }
			set{ this.matchcode = value; }
		}
		public double Verkaufspreis
		{
			get{ return this.verkaufspreis; }
			set{ this.verkaufspreis = value; }
		}
		public double Menge
		{
			get{ return this.menge; }
			set{ this.menge = value; }
		}
		public string VRMengeeinheit
		{
			get{ return this.vrmengeeinheit; }
			set{ this.vrmengeeinheit = value; }
		}
		public double VPMenge
		{
			get{ return this.vpmenge; }
			set{ this.vpmenge = value; }
		}
		public string VPMengeeinheit
		{
			get{ return this.vpmengeeinheit; }
			set{ this.vpmengeeinheit = value; }
		}
		public double Biersteuer
		{
			get{ return this.biersteuer; }
			set{ this.biersteuer = value; }
		}
		/// <summary>
		/// The article ID is held as a string like the other text fields and starts as "".
		/// </summary>
		public string ArtikelID
		{
			get{ return this.artikelid; }
			set{ this.artikelid = value; }
		}
		public string Artikelcode
		{
			get{ return this.artikelcode; }
			set{ this.artikelcode = value; }
		}

	}	
}
