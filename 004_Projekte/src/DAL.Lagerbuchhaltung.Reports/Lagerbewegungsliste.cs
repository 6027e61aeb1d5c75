/*
 * Prints the stock movement report (Lagerbewegungsliste) page by page from the restricted movement
 * list. The constructor builds the adapter and list from the criteria and sets the title and
 * description texts. Print is called once per page and keeps its position in the inherited iIndex
 * and in prevArtikelnummer across calls. It returns true while more rows remain. Rows are grouped
 * under a header line each time the article number changes. When Kopfblatt is set, page 1 holds
 * only a criteria summary from DrawKopfblatt and the rows start on page 2.
 */
using System;
using System.Drawing;

using DAL.Common;
using DAL.Common.DBAL;
using DAL.Common.Reports;
using DAL.Stammdaten;
using DAL.Kontakte;
using DAL.Firmendaten;
using DAL.Artikel;


namespace DAL.Lagerbuchhaltung.Reports
{
	public class Lagerbewegungsliste:StatistikReport
	{
		/// <summary>
		/// Kriterien feeds both the query and the criteria summary page.
		/// </summary>
		LagerbewegungslisteRestrictions		Kriterien;
		LagerbewegungRestrictedViewList		lagerbewegungen;
		/// <summary>
		/// lbw is one Lagerbewegung that is refreshed from each row in turn rather than one object
		/// per row.
		/// </summary>
		Lagerbewegung						lbw;
		KontakteViewList					Kontakte;

		/// <summary>
		/// prevArtikelnummer holds the DB form of the last article printed; it survives page
		/// breaks, so a group that continues on the next page gets no new header.
		/// </summary>
		string prevArtikelnummer="";
		/// <summary>
		/// fd must be a FirmenStammdaten, because it is cast to reach the connection, table names
		/// and contacts.
		/// </summary>
		public Lagerbewegungsliste(FirmenDaten fd, LagerbewegungslisteRestrictions Kriterien):base(fd)
		{
			this.Kriterien			= Kriterien;
			LagerbewegungRestrictedViewDataAdapter da= new LagerbewegungRestrictedViewDataAdapter(((FirmenStammdaten) fd).Database.ServerConnection, ((FirmenStammdaten) fd).Tabellennamen, Kriterien);
			lagerbewegungen			= new LagerbewegungRestrictedViewList(da);
			lbw						= new Lagerbewegung((FirmenStammdaten)fd);
			Kontakte				= ((FirmenStammdaten)fd).KontakteViewList;

			Überschrift				= "Lagerbewegungsliste vom "+DateTime.Today.ToShortDateString();
			ListenbeschreibungText	= "";
			// The "\n" here is the separator that DrawKopfblatt splits on to print one line per
			// part.
			Listenbeschreibung		= "Zeitraum vom: "+Kriterien.DatumVon.ToShortDateString()+" - "+ Kriterien.DatumBis.ToShortDateString()+
										"\nSortiert nach: "+Kriterien.Sortierkriterium;
		
			Spalten					= InitSpalten();

		}
		/// <summary>
		/// Page 1 resets the row cursor and grouping, so a new print run starts from the first row.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			float CurrY=Margins.Top;
			
			if(Pagenumber==1)
			{
				iIndex			= 0;
				prevArtikelnummer="";
				if(iIndex<lagerbewegungen.Count)
				{
					CurrY			= DrawReportHeader(CurrY);
				}
			}
			// With Kopfblatt set, page 1 ends after the summary and returns true, so the rows
			// begin on page 2.
			if(Pagenumber==1 && Kriterien.Kopfblatt)
			{
				CurrY=DrawKopfblatt(CurrY);
				return true;
			}
			
			CurrY		= DrawPageHeader(CurrY, true, MLReport.SmallFontBold);
			
			while(iIndex<lagerbewegungen.Count)
			{
				// If the next row would pass the bottom margin, the page is closed without
				// incrementing iIndex, and that row is printed first on the next page.
				if(CurrY+TextHeight(MLReport.StandardFont)>Margins.Bottom)
				{
					CurrY	=DrawHorizontalLine(CurrY);
					return true;
				}
				lbw.Refresh((LagerbewegungItemView) lagerbewegungen[iIndex]);
				
				// A change of article number starts a group: article header, then the column
				// titles from Spalten.
				if(prevArtikelnummer != lbw.Artikel.ArtikelnummerDB)
				{
					CurrY	= DrawGroupHeader(lbw.Artikel.ArtikelnummerView, lbw.ArtikelBezeichnung, CurrY);
					CurrY	= DrawItemsLine(Spalten, MLReport.SmallFont, CurrY);
					prevArtikelnummer= lbw.Artikel.ArtikelnummerDB;
				}

				// The 13 slots match the 13 columns built by InitSpalten.
				object [] os	= new object[13];

				// A nonzero Verrechnungsmenge converts to the billing unit: Menge 2 with
				// Verrechnungsmenge 10 prints 20.00, and EK 50 prints 5.00; zero leaves both as
				// stored and avoids dividing by zero.
				if(lbw.Verrechnungsmenge != 0) 
				{
					os[0]		= (lbw.Menge * lbw.Verrechnungsmenge).ToString("#,##0.00");
				} 
				else 
				{
					os[0]		= lbw.Menge.ToString("#,##0.00");
				}
				os[1]		="";
				os[2]		= lbw.ProduktionsID;
				if(lbw.Verrechnungsmenge != 0) os[3] = (lbw.Einkaufspreis / lbw.Verrechnungsmenge).ToString("#,##0.00");  else os[3] = lbw.Einkaufspreis.ToString("#,##0.00");

				// Rows with a VerwaltungsID show the VK price and the Auftragsart; other rows show
				// the ES price and the Satzart.
				if(lbw.VerwaltungsID != Guid.Empty) os[4] = lbw.VK_Preis.ToString("#,##0.00"); else os[4] = lbw.ES_Preis.ToString("#,##0.00");
				os[5]		= lbw.Konditionenrabatt.ToString("#,##0.00");
				os[6]		= lbw.Sonderrabatt.ToString("#,##0.00");
				os[7]		= lbw.Zuschlag.ToString("#,##0.00");
				
				// The document number is preferred, then the order number; blank if neither is
				// positive.
				if(lbw.Belegnummer>0) os[8] = lbw.Belegnummer.ToString(); else if(lbw.Auftragsnummer>0) os[8] = lbw.Auftragsnummer.ToString(); else os[8] = "";
					
				os[9]		= lbw.Datum.ToString("dd.MM.yyyy");
				if(lbw.LieferantID != Guid.Empty) 
				{
					// A supplier missing from the contact list, like a row with no supplier,
					// leaves address number and matchcode blank.
					int Index = Kontakte.IndexOf(lbw.LieferantID);
					if(Index != -1) 
					{
						KontakteItemView		adr_iv		= (KontakteItemView) Kontakte[Index];
						os[10]		= adr_iv.Nummer.ToString();
						os[11]		= adr_iv.MatchCode;
					} 
					else 
					{
						os[10]="";
						os[11]="";
					}
				} 
				else 
				{
					os[10]="";
					os[11]="";
				}
				
				if(lbw.VerwaltungsID != Guid.Empty) os[12] = lbw.Auftragsart.Bezeichnung; else os[12]=lbw.Satzart.Bezeichnung;

				CurrY=DrawItemsLine(os, MLReport.SmallFont, CurrY);

				iIndex++;
			}
			// False tells the caller that all rows have been printed.
			return false;   
		}
		/// <summary>
		/// Truncates the description to 45 characters and left-pads the article number to 20, and
		/// adds 4 units of space above the header line and 5 below it.
		/// </summary>
		private float DrawGroupHeader(string Artikelnummer, string Bezeichnung, float CurrY)
		{
			string Headertext="Artikel: #ARTIKELNR#  #ARTIKELBEZ#";
			if(Bezeichnung.Length>45) Bezeichnung = Bezeichnung.Substring(0, 45);

			Headertext			= Headertext.Replace("#ARTIKELNR#", Artikelnummer.PadLeft(20, Convert.ToChar(" ")));
			Headertext			= Headertext.Replace("#ARTIKELBEZ#", Bezeichnung);
			CurrY				+=4;
			CurrY				= DrawTextLine(Headertext, MLReport.StandardFontBold, CurrY, DAL.Common.Reports.MLReport.sfLeft);
			CurrY				+=5;
			return CurrY;
		}
		protected override bool DrawReportFooter(float CurrY)
		{
			return false;
		}
		/// <summary>
		/// Prints the page number, title, description and company, then one five-column line per
		/// criterion: label, colon, from-value, "bis", to-value.
		/// </summary>
		private float DrawKopfblatt(float CurrY)
		{
			DAL.Common.Reports.Spalte[] Spalten;
			object[] Werte;
			SizeF TextSize;
			SizeF LabelSize;

			string	PageText= "Seite "+PageNumber.ToString()+"/"+PageCount.ToString();
			SizeF size		= g.MeasureString(PageText, MLReport.StandardFont);
			RectangleF connectArea= new RectangleF(this.Margins.Left-DeviceMargins.leftMargin, CurrY-DeviceMargins.topMargin, Margins.Width, CurrY+size.Height);
			// The page counter is drawn only when Draw is set and there is more than one page.
			if(this.Draw && this.PageCount>1)g.DrawString(PageText, MLReport.StandardFont, MLReport.StandardBrush, connectArea, MLReport.sfRight);

			string	Ueberschrift	= MLReport.ProgID+" "+this.Überschrift;
			// Trim removes the leading space when ProgID is empty.
			Ueberschrift=Ueberschrift.Trim();
			CurrY	= DrawTextLine(Ueberschrift, MLReport.ÜberschriftFont, CurrY);

			TextSize	= g.MeasureString(ListenbeschreibungText, MLReport.StandardFont);
			LabelSize	= g.MeasureString("Firma: ", MLReport.StandardFont);

			// The value column starts right of the wider of the two labels, so description lines
			// and the company name line up.
			float LabelWidth   = Math.Max(TextSize.Width, LabelSize.Width)+0.5f;

			if(Listenbeschreibung !="")
			{
				// The label is drawn without advancing CurrY, so it sits on the same line as the
				// first description line.
				DrawTextLine(ListenbeschreibungText, MLReport.StandardFont, CurrY);
				string[] Lines		= Listenbeschreibung.Split("\n".ToCharArray());
				for(int iIndex=0;iIndex<Lines.Length;iIndex++)
					CurrY	= DrawTextLine(Lines[iIndex], MLReport.StandardFont, Margins.Left+LabelWidth, CurrY);
			}
			CurrY				+=4;
			DrawTextLine("Firma: ", MLReport.StandardFont, CurrY);
			CurrY	= DrawTextLine(MLReport.Firmenbezeichnung, MLReport.StandardFontBold, Margins.Left+LabelWidth, CurrY);
			CurrY				+=4;

			Spalten		= new DAL.Common.Reports.Spalte[5];
			Spalten[0]	= new DAL.Common.Reports.Spalte("", 40f, false, MLReport.sfLeft);
			Spalten[1]	= new DAL.Common.Reports.Spalte("", 2f, false, MLReport.sfLeft);
			Spalten[2]	= new DAL.Common.Reports.Spalte("", 60f, false, MLReport.sfRight);
			Spalten[3]	= new DAL.Common.Reports.Spalte("", 10f, false, MLReport.sfLeft);
			Spalten[4]	= new DAL.Common.Reports.Spalte("", 60f, false, MLReport.sfRight);

			Werte		= new object[5];
			Werte[0]	= "Von Satzart";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.SatzartVon.Bezeichnung;
			Werte[3]	= "bis";
			Werte[4]	= Kriterien.SatzartBis.Bezeichnung;

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Von Lager";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.LagerVon.Bezeichnung;
			Werte[3]	= "bis";
			Werte[4]	= Kriterien.LagerBis.Bezeichnung;

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Von Artikel";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.ArtikelVon;
			Werte[3]	= "bis";
			Werte[4]	= Kriterien.ArtikelBis;

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Von Lagerplatz";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.LagerplatzVon;
			Werte[3]	= "bis";
			Werte[4]	= Kriterien.LagerplatzBis;

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Abgänge grösser";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.Abgänge_grösser.ToString();
			Werte[3]	= "";
			Werte[4]	= "";

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Sortiert nach";
			Werte[1]	= ":";
			Werte[2]	= Kriterien.Sortierkriterium;
			Werte[3]	= "";
			Werte[4]	= "";

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			Werte[0]	= "Kopfblatt drucken";
			Werte[1]	= ":";
			if(Kriterien.Kopfblatt)
				Werte[2]	= "J";
			else
				Werte[2]	= "N";
			Werte[3]	= "(J/N)";
			Werte[4]	= "";

			CurrY		= DrawTableLine(Spalten, Werte, MLReport.StandardFont, CurrY);

			return CurrY;
		}

		/// <summary>
		/// Column 1 is a blank 2-unit spacer, which is why Print always fills os[1] with "".
		/// </summary>
		private Spalte[] InitSpalten()
		{
			DAL.Common.Reports.Spalte[] Spalten;
			Spalten		= new DAL.Common.Reports.Spalte[13];
			Spalten[0]	= new DAL.Common.Reports.Spalte("Menge", 10f, false, MLReport.sfRight);
			Spalten[1]	= new DAL.Common.Reports.Spalte("", 2f, false, MLReport.sfRight);
			Spalten[2]	= new DAL.Common.Reports.Spalte("Prod-ID", 20f, false, MLReport.sfLeftTrim);
			Spalten[3]	= new DAL.Common.Reports.Spalte("EK-Preis", 15f, false, MLReport.sfRight);
			Spalten[4]	= new DAL.Common.Reports.Spalte("ES/VK-Preis", 20f, false, MLReport.sfRight);
			Spalten[5]	= new DAL.Common.Reports.Spalte("K-Rab", 10f, false, MLReport.sfRight);
			Spalten[6]	= new DAL.Common.Reports.Spalte("S-Rab", 10f, false, MLReport.sfRight);
			Spalten[7]	= new DAL.Common.Reports.Spalte("Zuschlag", 15f, false, MLReport.sfRight);
			Spalten[8]	= new DAL.Common.Reports.Spalte("Bel-Nr", 15f, false, MLReport.sfRight);
			Spalten[9]	= new DAL.Common.Reports.Spalte("Bel-Datum", 15f, false, MLReport.sfRight);
			Spalten[10]	= new DAL.Common.Reports.Spalte("Adr-Nr", 15f, false, MLReport.sfRight);
			Spalten[11]	= new DAL.Common.Reports.Spalte("Matchcode", 25f, false, MLReport.sfLeftTrim);
			Spalten[12]	= new DAL.Common.Reports.Spalte("Belegart/Text", 25f, false, MLReport.sfLeftTrim);
			return Spalten;
		}
	}
}
