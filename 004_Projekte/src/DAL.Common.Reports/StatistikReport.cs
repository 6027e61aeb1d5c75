/*
 * Base for list-style statistics reports: it draws no separate report header and gives each page a
 * header with an optional page number, the title, an optional labelled description and the company
 * name. The inherited column headings follow only if the caller asks for them.
 */
using System;
using System.Drawing;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Konstante;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Common.Reports
{
	public class StatistikReport: MLReport
	{
		protected FirmenDaten fd;
		public StatistikReport(FirmenDaten fd): base(Drucker.Laser)
		{
			this.fd=fd;
			Überschrift="XXXXXX - Statistik vom "+DateTime.Today.ToLongDateString();
			ListenbeschreibungText="Sortiert nach:";
			Listenbeschreibung="";
		}

		protected override float DrawReportHeader(float Y)
		{
			// No report header is drawn, so Y is returned unchanged.
			float var=Y;
			return var;
		}

		protected override float DrawPageHeader(float Y)
		{
			return DrawPageHeader(Y,true,StandardFontBold);
		}

		protected float DrawPageHeader (float Y,bool DrawItemsLine,Font ItemsFont)
		{
			string Pagestring="Seite "+PageNumber+"/"+PageCount;
			SizeF sizePagenumber=g.MeasureString(Pagestring,StandardFont);
			RectangleF PagenumberArea=new RectangleF(Margins.Left-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin,Margins.Width,Y+sizePagenumber.Height);
			// The page number appears only while drawing and only when there is more than one
			// page.
			if(Draw && PageCount>1)g.DrawString(Pagestring,StandardFont,StandardBrush,PagenumberArea,sfRight);
			string Headerstring;
			Headerstring=ProgID+" "+Überschrift;
			Headerstring=Headerstring.Trim();			
			Y=DrawTextLine(Headerstring,ÜberschriftFont,Y);
			
			SizeF ListenbeschreibungSize=g.MeasureString(ListenbeschreibungText,StandardFont);
			SizeF FirmaSize=g.MeasureString("Firma: ",StandardFont);
			// Both label values start at the wider label's width plus 0.5, so the description and
			// the company name line up.
			float Listenbeschreibungmargin=Math.Max(ListenbeschreibungSize.Width,FirmaSize.Width)+0.5f;
			
			if(Listenbeschreibung!="")
			{
				// The label is drawn without advancing Y, so the first description line shares its
				// row.
				DrawTextLine(ListenbeschreibungText,StandardFont,Y);
				string[] lines=Listenbeschreibung.Split("\n".ToCharArray());
				for(int iLine=0;iLine<lines.Length;iLine++) Y=DrawTextLine(lines[iLine],StandardFont,Margins.Left+Listenbeschreibungmargin,Y);
			}
			
			Y+=4f;
			DrawTextLine("Firma: ",StandardFont,Y);
			Y=DrawTextLine(Firmenbezeichnung,StandardFontBold,Margins.Left+Listenbeschreibungmargin,Y);
			Y+=4f;				
			if (DrawItemsLine) return base.DrawPageHeader(Y,ItemsFont,false);
			else return Y;
		}
	}
}
