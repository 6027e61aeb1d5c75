/*
 * Prints a payment reminder for one contact from a list of open items, laid out as a report that
 * can span several pages. The constructor does all the preparation once. It builds the address
 * block, copies the items and finds their highest reminder count. That count then picks the
 * heading, fee, header text and closing text. Print is called once per page and continues from the
 * cursor iIndex; it returns true while rows remain and false after the totals and closing text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Auftragsbearbeitung;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Kontakte;
using DAL.Konstante;
using DAL.Stammdaten;
using DAL.Rechnungsjournal;
using DAL.Textbausteine;

namespace DAL.Auftragsbearbeitung.Reports
{
	public class Mahnung:MLReportInterne 
	{
		protected FirmenDaten fd;
		/// <summary>
		/// Position of the address block, read per company name; Print places the address so that
		/// its last line ends at this Y.
		/// </summary>
		private Point FensterkuvertMargin;
		private KontakteItemView Kontakt;
		protected ArrayList OffeneRechnungen=new ArrayList();
		//Rechnungsinformationen
		private OffenePostenItem[] oplist;
		private bool PrintFirmenLogo=false;
		/// <summary>
		/// The chained constructor runs first and reads the logo flag from the document
		/// configuration, so DruckFirmenLogo then overrides that value.
		/// </summary>
		public Mahnung (KontakteItemView kiv, DateTime Mahndatum,ArrayList OP,double GesamtSaldo,FirmenDaten fd,bool bMahnspesen,string Währung,bool DruckFirmenLogo):this(kiv,Mahndatum,OP,GesamtSaldo,fd,bMahnspesen,Währung)
		{
			this.PrintFirmenLogo=DruckFirmenLogo;
		}

		string Anschrift="";
		string Druckdatum="";
		string Mahndatum="";
		/// <summary>
		/// Highest reminder count among all items, used to select the texts and the fee; it stays 0
		/// when no items are passed.
		/// </summary>
		int Mahnzahl=0;
		string Mahnueberschrift="";
		double FälligerBetrag=0;
		double GesamtSaldo=0;
		double Mahnspesen=0;
		string Mahnkopf="";
		bool bMahnspesen=true;
		string Mahntext="";
		string Währung="";

		public Mahnung (KontakteItemView kiv, DateTime Mahndatum,ArrayList OP,double GesamtSaldo,FirmenDaten fd,bool bMahnspesen,string Währung)
			:base(Drucker.Laser)
		{
			this.fd=fd;
			this.Kontakt=kiv;
			Überschrift="";
			Listenbeschreibung="";
			
			//Logo Drucken?
			Konfiguration.Konfiguration c=new Konfiguration.Konfiguration(fd.Database.ServerConnection,fd.Tabellennamen);
			c.Refresh(KonfigurationKennung.BelegKonfiguration,0);
			BelegKonfigurationItem bcl=new BelegKonfigurationItem(c);
			PrintFirmenLogo=bcl[BelegKonfigId.DruckFirmenLogo];

			// Each non-empty part brings its own separator, so missing parts leave no blank lines;
			// e.g. Land "X", PLZ "1234" and Ort "Ort" give "X-1234 Ort".
			if(Kontakt.Anrede!="")Anschrift=Kontakt.Anrede+"\n";
			if(Kontakt.Titel!="")Anschrift+=Kontakt.Titel+"\n";
			if(Kontakt.Vorname!="")Anschrift+=Kontakt.Vorname+" ";
			if(Kontakt.Zuname!="") Anschrift+=Kontakt.Zuname+"\n";
			if(Kontakt.Name2!="") Anschrift+=Kontakt.Name2+"\n";
			if(Kontakt.Name3!="") Anschrift+=Kontakt.Name3+"\n";
			if(Kontakt.Strasse!="") Anschrift+=Kontakt.Strasse+"\n";
			if(Kontakt.Land!="") Anschrift+=Kontakt.Land+"-";
			if(Kontakt.PLZ!="") Anschrift+=Kontakt.PLZ+" ";
			if(Kontakt.Ort!="") Anschrift+=Kontakt.Ort;
			
			Druckdatum=System.DateTime.Now.ToShortDateString();
			this.Mahndatum=Mahndatum.ToShortDateString();
			this.bMahnspesen=bMahnspesen;
			this.GesamtSaldo=GesamtSaldo;
			// Each element is cast, which throws if OP holds anything else; the currency is only
			// set inside the loop, so with an empty OP it stays empty.
			oplist=new OffenePostenItem[OP.Count];

			for (int i=0;i<OP.Count;i++)
			{
				oplist[i]=(OffenePostenItem)OP[i];
                this.Währung = Währung;
            }

            foreach (OffenePostenItem op in oplist)
			{
				if(Mahnzahl<op.Mahnzahl)Mahnzahl=op.Mahnzahl;
			}
			
			// The last constant in list order whose Nummer is at most Mahnzahl wins; with entries
			// 1, 2, 3 and Mahnzahl 2, entry 2 is used, and with no match the heading stays empty.
			// Fee, header and text below follow the same rule.
			KonstantenViewList kvl1=fd.Konstanten.Mahnüberschrift;
			if(kvl1!=null)
			{
				foreach(KonstantenItemView k in kvl1)
				{
					if(Mahnzahl>=k.Nummer)
					{
						Mahnueberschrift=k.Wert;
					}
				}
			}

			KonstantenViewList kvl2=fd.Konstanten.Mahnspesen;
			if(kvl2!=null)
			{
				foreach(KonstantenItemView k in kvl2)
				{
					if(Mahnzahl>=k.Nummer)
					{
						// The stored value is divided by 100, so a stored "500" gives a fee of
						// 5.00; double.Parse uses the current culture and throws on non-numeric
						// text.
						Mahnspesen=double.Parse(k.Wert)/100;
					}
				}
			}
			
			KonstantenViewList kvl3=fd.Konstanten.Mahnkopf;
			if(kvl3!=null)
			{
				foreach(KonstantenItemView k in kvl3)
				{
					if(Mahnzahl>=k.Nummer)
					{
						Mahnkopf=k.Wert;
					}
				}
			}
			
			foreach(TextbausteineItemView tiv in fd.Textbausteine)
			{
				if(tiv.Kennung=="MAHN")
				{
					if(Mahnzahl>=tiv.Nummer)
					{
						Mahntext=tiv.Text;
					}
				}
			}

			FensterkuvertMargin=StorablePageSettings.GetFensterkuvertMargin(Firmenbezeichnung);
			// Amounts are printed as absolute values, so the narrow empty columns after them hold
			// the minus sign.
			Spalten=new Spalte[10];
			Spalten[0]=new Spalte("Re.Nummer",25,false,false,sfRight);
			Spalten[1]=new Spalte("Re.Datum",25,false,false,sfRight);
			Spalten[2]=new Spalte("Fällig",25,false,false,sfRight);
			Spalten[3]=new Spalte("Re.Betrag",35,false,false,sfRight);
			Spalten[4]=new Spalte("",2,false,sfLeftTrim);
			Spalten[5]=new Spalte("Zahlung",35,false,false,sfRight);
			Spalten[6]=new Spalte("",2,false,sfLeftTrim);
			Spalten[7]=new Spalte("offener Betrag",35,false,false,sfRight);
			Spalten[8]=new Spalte("",2,false,sfLeftTrim);
			Spalten[9]=new Spalte("MKZ",10,false,false,sfRight);
		}
		protected override bool Print(int Pagenumber)
		{
			// Rebuilding the columns restores the right alignment of column 5, which the totals
			// block switches to left, so every call starts from the same layout.
			Spalten=new Spalte[10];
			Spalten[0]=new Spalte("Re.Nummer",25,false,false,sfRight);
			Spalten[1]=new Spalte("Re.Datum",25,false,false,sfRight);
			Spalten[2]=new Spalte("Fällig",25,false,false,sfRight);
			Spalten[3]=new Spalte("Re.Betrag",35,false,false,sfRight);
			Spalten[4]=new Spalte("",2,false,sfLeftTrim);
			Spalten[5]=new Spalte("Zahlung",35,false,false,sfRight);
			Spalten[6]=new Spalte("",2,false,sfLeftTrim);
			Spalten[7]=new Spalte("offener Betrag",35,false,false,sfRight);
			Spalten[8]=new Spalte("",2,false,sfLeftTrim);
			Spalten[9]=new Spalte("MKZ",10,false,false,sfRight);
			
			float Y=Margins.Top;
			Y=Margins.Top;
			//auf der ersten Seite die Anschrift Drucken

			if(Pagenumber==1)
			{
				//Logo drucken
				if(PrintFirmenLogo)
				{
					if(fd.FirmenLogoDatei!="" && System.IO.File.Exists(fd.FirmenLogoDatei))
					{
						DrawLogo(new System.Drawing.Bitmap(fd.FirmenLogoDatei));
					}
				}
				// Page 1 starts a new run, so the total and the cursor are reset and a repeated
				// print does not add to the previous run.
				FälligerBetrag=0;
				float AnschriftHeight=TextHeight(Anschrift,StandardFontBig);
				// Subtracting the text height makes the address end at the configured Y, so a
				// longer address grows upward.
				Y=FensterkuvertMargin.Y-AnschriftHeight;
				string rest=null;
				Y=DrawTextBlock(Anschrift,StandardFontBig,FensterkuvertMargin.X,Y,ref rest);
				iIndex=0;
			}
			Y+=15;
			Y=DrawTextLine(Mahnueberschrift,ÜberschriftFont,Y,sfCenter);
			Y+=6;
			string AnsprechpartnerString=null;
			Y=DrawTextBlock(Mahnkopf,StandardFont,Y,ref AnsprechpartnerString);
			Y+=6;
			string KundenStamm="Kunden-Nr.   "+Kontakt.Nummer+"     Kontenbewegungen berücksichtig bis:  "+Mahndatum;
			// X keeps this row's Y, so the balance is drawn right-aligned on the same row as the
			// customer number.
			float X=Y;
			Y=DrawTextLine(KundenStamm,StandardFont,Y,sfLeft);
			KundenStamm="aktueller Kontostand: "+BetragString(Math.Abs(GesamtSaldo))+" "+Währung;
			Y=DrawTextLine(KundenStamm,StandardFont,X,sfRight);
			
			Y=DrawPageHeader(Y);
			while(iIndex<=oplist.GetUpperBound(0))
			{
				// When the next row would cross the bottom margin, returning true requests another
				// page, which resumes at the same item after repeating the heading and column
				// headings.
				if(Y+TextHeight(StandardFont)>Margins.Bottom)
				{
					Y=DrawHorizontalLine(Y);
					return true;
				}
				OffenePostenItem opi=(OffenePostenItem)oplist[iIndex];
				object[] Items=new object[]
					{
						opi.Beleg_Nummer,
						opi.Beleg_Datum.ToShortDateString(),
						opi.Fällig.ToShortDateString(),
						BetragString(Math.Abs(opi.Auftragswert)),opi.Auftragswert<0?"-":"",
						BetragString(Math.Abs(opi.Zahlung)),opi.Auftragswert<0?"-":"",
						BetragString(Math.Abs((opi.Auftragswert-opi.Zahlung))),(opi.Auftragswert-opi.Zahlung)<0?"-":"",
						opi.Mahnzahl.ToString("0")
					};
				// Every item adds to the total but only non-zero open amounts are printed; e.g.
				// 100.00 with 40.00 paid adds and shows 60.00.
				FälligerBetrag+=(opi.Auftragswert-opi.Zahlung);
				if((opi.Auftragswert-opi.Zahlung)!=0)Y=DrawItemsLine(Items,StandardFont,Y);
				iIndex++;
			}

			// x is the left edge of column 5 and hw the width of columns 5 to 9, so the rules
			// cover only the totals area.
			float x=Margins.Left;
			for (int i=0;i<5;i++) x+=Spalten[i].Width;
			
			float hw=0;
			for (int i=5;i<this.Spalten.Length;i++)hw+=this.Spalten[i].Width;

			Y=DrawHorizontalLine(x,Y,hw);
			Spalten[5].StringFormat=sfLeftTrim;
			object[] sitems=new object[]
				{
					null,null,null,null,null,
					"fälliger Betrag",
					"",
					BetragString(Math.Abs(FälligerBetrag)),FälligerBetrag<0?"-":"",
					null,
				};
			Y=DrawItemsLine(sitems,StandardFont,Y);

			if(bMahnspesen)
			{
				sitems[5]="Mahnspesen";
				sitems[7]=BetragString(Mahnspesen);sitems[8]=Mahnspesen<0?"-":"";
				Y=DrawItemsLine(sitems,StandardFont,Y);
			}
			double anfaelligen;
			// Example: 120.00 due plus a 5.00 fee gives 125.00 as the grand total; without the fee
			// flag it stays 120.00.
			anfaelligen=FälligerBetrag;
			if(bMahnspesen) anfaelligen=anfaelligen+Mahnspesen;
			Y=DrawHorizontalLine(x,Y,hw);
			sitems[5]="FÄLLIG GESAMT";
			sitems[7]=BetragString(Math.Abs(anfaelligen));
			sitems[8]=anfaelligen<0?"-":"";
			sitems[9]=Währung;			
			Y=DrawItemsLine(sitems,StandardFont,Y);
			// Two rules 0.5 apart form the double underline below the grand total.
			Y=DrawHorizontalLine(x,Y,hw);
			Y=Y+0.5f;
			Y=DrawHorizontalLine(x,Y,hw);
			
			//Mahntext drucken

			Y=Y+10;
			string MahnString=null;
			
			Y=DrawTextBlock(Mahntext,StandardFont,Y,ref MahnString);
			return false;
		}
	}
}
