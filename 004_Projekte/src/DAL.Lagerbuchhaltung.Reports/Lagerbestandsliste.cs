/*
 * Builds a stock list from a database query over the selection criteria and prints it grouped by
 * product group, with a subtotal after each group and a grand total at the end. The constructor
 * reads every result row into data and fills the title, a criteria description and the column
 * layout. Print then works page by page, keeping the row position in iIndex and the running sums
 * and current group in fields that are reset on page 1. Kriterien.MitPreis switches the row,
 * subtotal and total layouts and InitSpalten between quantity with price and amount, and packaging
 * quantity with quantity.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common.Reports;

namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	///		Erzeugt eine Bestandsliste
	/// </summary>
	public class Lagerbestandsliste : DAL.Common.Reports.StatistikReport
	{
		private LagerbestandslisteRestrictions Kriterien;
		private ArrayList data;

		/// <summary>
		/// Product group number and description of the rows currently being summed; a row with a
		/// different group first draws this group's footer.
		/// </summary>
		private int prevWGR = 0;
		private string prevWGRBezeichnung = "";

		/// <summary>
		/// Running sums in the stock unit, where amounts are Menge times Preis. The group pair is
		/// cleared after each group footer, the totals only on page 1.
		/// </summary>
		private double GesamtMenge = 0.0;
		private double GesamtBetrag = 0.0;
		private double GruppeMenge = 0.0;
		private double GruppeBetrag = 0.0;

		public Lagerbestandsliste( DAL.Firmendaten.FirmenDaten fd, LagerbestandslisteRestrictions Kriterien )
			: base( fd )
		{
			this.Kriterien = Kriterien;

			//Der Wert für "Lagerabbuchung" wird auf dem Auftrag selbst gespeichert, 
			//da er ja nicht mehr geändert werden darf. Bei noch nicht verbuchten muss
			//man dazu wissen, wie der Wert bei der Rechnungserstellung gesetzt würde:
			Kriterien.LagerabbuchungBeiLSDruck
				= ((DAL.Stammdaten.FirmenStammdaten)fd).Konfigurationen.LagerabbuchungBeiLSDruck.Value;

			data = new System.Collections.ArrayList();

			DAL.Lagerbuchhaltung.DBAL.LagerbestandslisteSQLCommand cmd =
				new DAL.Lagerbuchhaltung.DBAL.LagerbestandslisteSQLCommand( ((DAL.Stammdaten.FirmenStammdaten)fd).Database.ServerConnection,
				((DAL.Stammdaten.FirmenStammdaten)fd).Tabellennamen, Kriterien );

			// All rows are read up front, so Print runs over the in-memory list in data.
			System.Data.IDataReader rdr = cmd.ExecuteReader();
			LagerbestandslisteData d = new LagerbestandslisteData();
			
			while( rdr.Read() )
			{
				d = new LagerbestandslisteData();
				d.Artikelnummer = DAL.Statistik.Reports.ArtikelnummerConverter.ToView( Convert.ToString( rdr["Artikelnummer"] ) );
				d.Bezeichnung = Convert.ToString( rdr["Artikelbezeichnung"] );
				d.Warengruppe = Convert.ToInt32( rdr["Nummer"] );
				d.Warengruppebezeichnung = Convert.ToString( rdr["WGBezeichnung"] );
				// Quantity and price are rounded to two decimals, and NaN becomes 0 so it cannot
				// spoil the sums.
				d.Menge = Math.Round( Convert.ToDouble( rdr["Menge"] ), 2 );
				if(Double.IsNaN(d.Menge) ) d.Menge=0.0;

				d.Meh = Convert.ToString( rdr["MEH"] );
				d.Preis = Math.Round( Convert.ToDouble( rdr["Preis"] ), 2 );

				if(Double.IsNaN( d.Preis )) d.Preis = 0.0;

				d.VPMenge = Convert.ToDouble( rdr["Verpackungsmenge"] );
				// VPMenge is the quantity in packaging units: 24 pieces with a packaging quantity
				// of 6 give 4. A packaging quantity of 0 leaves the quantity unchanged, avoiding a
				// division by zero.
				if(d.VPMenge==0.0) d.VPMenge=d.Menge;
				else d.VPMenge = d.Menge/d.VPMenge;
				d.VPMe = Convert.ToString( rdr["VPMEH"] );


				data.Add( d );
			} // while( rdr.Read() )
			rdr.Close();
			// The sort criterion appears as a second title line.
			Überschrift = "Lagerbestandsliste vom " + System.DateTime.Today.ToShortDateString() + "\n" + Kriterien.Sortierkriterium;

			ListenbeschreibungText = "Kriterien";
			// Each $…$ placeholder is replaced by the matching bound. No placeholder contains
			// another, so the order of the replacements does not matter.
			Listenbeschreibung = "Lager von $LV$ bis $LB$\nLagerplatz von $LPV$ bis $LPB$\nWarengruppe von $WGRPV$ bis $WGRPB$\nArtikel von $AV$ bis $AB$";
			Listenbeschreibung = Listenbeschreibung.Replace( "$LV$", Kriterien.LagerVon.ToString() );
			Listenbeschreibung = Listenbeschreibung.Replace( "$LB$", Kriterien.LagerBis.ToString() );
			Listenbeschreibung = Listenbeschreibung.Replace( "$LPV$", Kriterien.LagerplatzVon );
			Listenbeschreibung = Listenbeschreibung.Replace( "$LPB$", Kriterien.LagerplatzBis );
			Listenbeschreibung = Listenbeschreibung.Replace( "$WGRPV$", Kriterien.WarengruppeVon.ToString() );
			Listenbeschreibung = Listenbeschreibung.Replace( "$WGRPB$", Kriterien.WarengruppeBis.ToString() );

			string VonArtikel = DAL.Statistik.Reports.ArtikelnummerConverter.ToView( Kriterien.ArtikelVon );
			// An article bound whose view form is empty is printed as 0.
			if( VonArtikel == "" )
				VonArtikel = "0";
			string BisArtikel = DAL.Statistik.Reports.ArtikelnummerConverter.ToView( Kriterien.ArtikelBis );
			if( BisArtikel == "" )
				BisArtikel = "0";
			Listenbeschreibung = Listenbeschreibung.Replace( "$AV$", VonArtikel );
			Listenbeschreibung = Listenbeschreibung.Replace( "$AB$", BisArtikel );

			Spalten = InitSpalten();
		} // public Lagerbestandsliste( DAL.Firmendaten.FirmenDaten fd, LagerbestandslisteRestrictions Kriterien )



		protected override bool Print( int Pagenumber )
		{
			float Y = Margins.Top;

			// Page 1 restarts the list: the index, all sums and the current group are reset. The
			// group is taken from the first row, so that row does not trigger a footer for an
			// empty group.
			if( 1 == Pagenumber )
			{
				iIndex = 0;
				Y = DrawReportHeader( Y );

				GesamtMenge = 0.0;
				GesamtBetrag = 0.0;
				GruppeMenge = 0.0;
				GruppeBetrag = 0.0;

				// Die Warengruppe aus dem ersten Artikel ist die
				// für die erste Gruppe!
				if(iIndex<data.Count)
				{
					LagerbestandslisteData d = (LagerbestandslisteData)data[iIndex];
					prevWGR = d.Warengruppe;
					prevWGRBezeichnung = d.Warengruppebezeichnung;
				} // if
			} // if( 1 == Pagenumber )

			
			if( 1 == Pagenumber )
			{
				// With a cover sheet, page 1 holds only the report header and the criteria and
				// returns true, so the table starts on page 2.
				if( Kriterien.Kopfblatt )
				{
					Y = DrawHorizontalLine( Y );
					Y = DrawKopfblatt( Y );

					return true;
				} // if( Kriterien.Kopfblatt )
			} // if( 1 == Pagenumber )
			
			Y = DrawPageHeader( Y );

			while( iIndex < data.Count )
			{
				LagerbestandslisteData d;
				object[] Items;

				// Only one line is reserved per row. When it does not fit, the page is closed with
				// a horizontal line and the row waits for the next page.
				if( Y + TextHeight( MLReport.StandardFont )
					> Margins.Bottom )
				{
					Y = DrawHorizontalLine( Y );
					return true;
				} // if( Y + TextHeight( MLReport.StandardFont )
				
				d = (LagerbestandslisteData)data[iIndex];
				
				// Die Warengruppe wird erst gewechselt
				// wenn ein neuer Artikel für eine andere Warengruppe da ist!
				if( d.Warengruppe != prevWGR )
				{
					Y = DrawGroupFooter( Y );
					Y += 2;

					GruppeMenge = 0.0;
					GruppeBetrag = 0.0;
					
					prevWGR = d.Warengruppe;
					prevWGRBezeichnung = d.Warengruppebezeichnung;
				} // if
				
				Items = new object[8];
				if( Kriterien.MitPreis )
				{
					Items[0] = d.Warengruppe;
					Items[1] = d.Artikelnummer.Trim();
					Items[2] = "";
					Items[3] = d.Bezeichnung.Trim();
					Items[4] = d.Menge.ToString( "#,##0.00" );
					Items[5] = d.Meh;
					Items[6] = d.Preis.ToString( "#,##0.00" );
					// The amount is computed from the already rounded values: 2.5 at 4.00 gives
					// 10.00.
					Items[7] = ( d.Menge * d.Preis ).ToString( "#,##0.00" );
				}
				else
				{
					Items[0] = d.Warengruppe;
					Items[1] = d.Artikelnummer.Trim();
					Items[2] = "";
					Items[3] = d.Bezeichnung.Trim();
					Items[4] = d.VPMenge.ToString( "#,##0.00" );
					Items[5] = d.VPMe;
					Items[6] = d.Menge.ToString( "#,##0.00" );
					Items[7] = d.Meh;
				} // if( Kriterien.MitPreis )
				Y = DrawItemsLine( Items, StandardFont, Y );

				iIndex++;
				
				// Sums are updated after the row is drawn, and the amount sums grow even when
				// prices are not shown.
				GesamtMenge += d.Menge;
				GesamtBetrag += d.Menge * d.Preis;
				GruppeMenge += d.Menge;
				GruppeBetrag += d.Menge * d.Preis;
			} // while( iIndex < data.Count )
			
			// Letzte Gruppensumme ausgeben:
			if( data.Count > 0 )
				Y = DrawGroupFooter( Y );

			// Five units of space and a line separate the last group footer from the grand total.
			Y += 5;
			Y = DrawHorizontalLine( Y );
			// The footer's return value is not used; Print returns false here once all rows are
			// done.
			DrawReportFooter( Y );
				
			return false;
		} // protected override bool Print( ... )

		/// <summary>
		/// Draws the subtotal for the group in prevWGR, clears the group sums itself and returns
		/// the Y below its closing line. Sums go into the quantity and amount columns of the
		/// current layout. The label is drawn left-aligned from the same starting Y, over the empty
		/// leading columns.
		/// </summary>
		private float DrawGroupFooter( float CurrY )
		{
			float Y;
			object[] Items;

			/* Warengruppen-Bezeichnung auf 40 Zeichen abschneiden
			 */
			string Bezeichnung = prevWGRBezeichnung;

			// Descriptions longer than 40 characters are cut to 40 plus "...", so a 45-character
			// name prints as 43 characters.
			if( prevWGRBezeichnung.Length > 40 )
				Bezeichnung = prevWGRBezeichnung.Substring( 0, 40 ) + "...";

			Items = new object[8];

			if( Kriterien.MitPreis )
			{
				Items[0] = "";
				Items[1] = "";
				Items[2] = "";
				Items[3] = "";
				Items[4] = GruppeMenge.ToString( "#,##0.00" );
				Items[5] = "";
				Items[6] = "";
				Items[7] = GruppeBetrag.ToString( "#,##0.00" );
			}
			else
			{
				Items[0] = "";
				Items[1] = "";
				Items[2] = "";
				Items[3] = "";
				Items[4] = "";
				Items[5] = "";
				Items[6] = GruppeMenge.ToString( "#,##0.00" );
				Items[7] = "";
			} // if( Kriterien.MitPreis )
			GruppeBetrag = 0.0;
			GruppeMenge = 0.0;
			CurrY = DrawHorizontalLine( CurrY );

			Y = CurrY;
			CurrY = DrawItemsLine( Items, StandardFont, CurrY );
			// Drawing at Y, the start of the row, puts the label on the same line as the sums;
			// CurrY then comes from this label.
			CurrY = DrawTextLine( "Summe WGR. " + prevWGR + " " + Bezeichnung,
				StandardFont, Y, sfLeft );
			CurrY = DrawHorizontalLine( CurrY );

			return CurrY;
		} // private float DrawGroupFooter( float CurrY )

		/// <summary>
		/// Draws the grand totals in the same column layout as the group footers, with "Gesamt:" in
		/// the first column. The blank text line at the same Y sets the position before the closing
		/// line, and the method always returns false.
		/// </summary>
		protected override bool DrawReportFooter( float CurrY )
		{
			object[] Items;

			Items = new object[8];
			if( Kriterien.MitPreis )
			{
				Items[0] = "Gesamt:";
				Items[1] = "";
				Items[2] = "";
				Items[3] = "";
				Items[4] = GesamtMenge.ToString( "#,##0.00" );
				Items[5] = "";
				Items[6] = "";
				Items[7] = GesamtBetrag.ToString( "#,##0.00" );
			}
			else
			{
				Items[0] = "Gesamt:";
				Items[1] = "";
				Items[2] = "";
				Items[3] = "";
				Items[4] = "";
				Items[5] = "";
				Items[6] = GesamtMenge.ToString( "#,##0.00" );
				Items[7] = "";
			} // if( Kriterien.MitPreis )

			CurrY = this.DrawHorizontalLine( CurrY );
			float Y = CurrY;
			CurrY = DrawItemsLine( Items, StandardFont, CurrY );
			CurrY = DrawTextLine( " ", StandardFont, Y, sfLeft );
			CurrY = DrawHorizontalLine( CurrY );

			return false;
		} // protected override bool DrawReportFooter( float CurrY )

		/// <summary>
		/// Prints the four range criteria as label, colon, lower bound, "bis" and upper bound in
		/// its own five-column layout, independent of Spalten. The one Items array is refilled for
		/// each row. Article bounds are shown as stored, not converted as in the description text.
		/// </summary>
		private float DrawKopfblatt( float CurrY )
		{
			Spalte[] SpaltenKopfblatt;
			object[] Items;

			SpaltenKopfblatt = new Spalte[5];
			SpaltenKopfblatt[0] = new Spalte( "", 40, false, sfLeft );
			SpaltenKopfblatt[1] = new Spalte( "", 2, false, sfLeft );
			SpaltenKopfblatt[2] = new Spalte( "", 30, false, sfRight );
			SpaltenKopfblatt[3] = new Spalte( "", 10, false, sfLeft );
			SpaltenKopfblatt[4] = new Spalte( "", 30, false, sfRight );

			Items = new object[5];
			Items[0] = "Von Lager";
			Items[1] = ":";
			Items[2] = Kriterien.LagerVon;
			Items[3] = "bis";
			Items[4] = Kriterien.LagerBis;
			CurrY = DrawTableLine( SpaltenKopfblatt, Items, StandardFont, CurrY );

			Items[0] = "Von Lagerplatz";
			Items[1] = ":";
			Items[2] = Kriterien.LagerplatzVon;
			Items[3] = "bis";
			Items[4] = Kriterien.LagerplatzBis;
			CurrY = DrawTableLine( SpaltenKopfblatt, Items, StandardFont, CurrY );

			Items[0] = "Von Warengruppe";
			Items[1] = ":";
			Items[2] = Kriterien.WarengruppeVon;
			Items[3] = "bis";
			Items[4] = Kriterien.WarengruppeBis;
			CurrY = DrawTableLine( SpaltenKopfblatt, Items, StandardFont, CurrY );

			Items[0] = "Von Artikel";
			Items[1] = ":";
			Items[2] = Kriterien.ArtikelVon;
			Items[3] = "bis";
			Items[4] = Kriterien.ArtikelBis;
			CurrY = DrawTableLine( SpaltenKopfblatt, Items, StandardFont, CurrY );

			return CurrY;
		} // private float DrawKopfblatt( float CurrY )

		/// <summary>
		/// Builds the eight columns used by rows, subtotals and totals; every Items array in this
		/// class must fill them in the same order. Column 2 is an empty two-unit spacer between
		/// article and description.
		/// </summary>
		private Spalte[] InitSpalten()
		{
			Spalte[] Spalten = new Spalte[8];

			if( Kriterien.MitPreis )
			{
				Spalten[0] = new Spalte( "WGR.", 15, false, sfRight );
				Spalten[1] = new Spalte( "Artikel", 25, false, sfRight );
				Spalten[2] = new Spalte( "", 2, false, sfLeftTrim );
				Spalten[3] = new Spalte( "Bezeichnung", 0, true, true, sfLeftTrim );
				Spalten[4] = new Spalte( "Menge", 25, false, sfRight );
				Spalten[5] = new Spalte( "ME", 15, false, sfLeft );
				Spalten[6] = new Spalte( "Preis", 15, false, sfRight );
				Spalten[7] = new Spalte( "Betrag", 25, false, sfRight );
			}
			else
			{
				Spalten[0] = new Spalte( "WGR.", 15, false, sfRight );
				Spalten[1] = new Spalte( "Artikel", 25, false, sfRight );
				Spalten[2] = new Spalte( "", 2, false, sfLeftTrim );
				Spalten[3] = new Spalte( "Bezeichnung", 0, true, true, sfLeftTrim );
				Spalten[4] = new Spalte( "VP-Menge", 25, false, sfRight );
				Spalten[5] = new Spalte( "VP-ME", 15, false, sfLeft );
				Spalten[6] = new Spalte( "Menge", 25, false, sfRight );
				Spalten[7] = new Spalte( "ME", 15, false, sfLeft );
			} // if( Kriterien.MitPreis )
			
			return Spalten;
		} // private Spalte[] InitSpalten()
	} // public class Lagerbestandsliste : DAL.Common.Reports.StatistikReport




	/// <summary>
	/// Holds one result row. The constructor starts every string as empty and every number as 0, so
	/// fields the reader does not fill are never null.
	/// </summary>
	public class LagerbestandslisteData
	{
		private string artikelnummer;
		private string bezeichnung;
		private int lager;
		private string lagerplatz;
		private int warengruppe;
		private string warengruppebezeichnung;
		private double menge;
		private string meh;
		private double preis;

		private double vpmenge;
		private string vpme;

		public LagerbestandslisteData()
		{
			artikelnummer = "";
			bezeichnung = "";
			lager = 0;
			lagerplatz = "";
			warengruppe = 0;
			warengruppebezeichnung = "";
			menge = 0.0;
			meh = "";
			preis = 0.0;
			vpmenge = 0.0;
			vpme = "";
		}

		public string Artikelnummer
		{
			get{return artikelnummer;}
			set{artikelnummer=value;}
		}
		public string Bezeichnung
		{
			get{return bezeichnung;}
			set{bezeichnung=value;}
		}
		public int Lager
		{
			get{return lager;}
			set{lager=value;}
		}
		public string Lagerplatz
		{
			get{return lagerplatz;}
			set{lagerplatz=value;}
		}
		public int Warengruppe
		{
			get{return warengruppe;}
			set{warengruppe=value;}
		}
		public string Warengruppebezeichnung
		{
			get{return warengruppebezeichnung;}
			set{warengruppebezeichnung=value;}
		}
		public double Menge
		{
			get{return menge;}
			set{menge=value;}
		}
		public string Meh
		{
			get{return meh;}
			set{meh=value;}
		}
		public double Preis
		{
			get{return preis;}
			set{preis=value;}
		}

		public double VPMenge
		{
			get{return vpmenge;}
			set{vpmenge=value;}
		}
		public string VPMe
		{
			get{return vpme;}
			set{vpme=value;}
		}
		
	}
} // namespace DAL.Lagerbuchhaltung.Reports
