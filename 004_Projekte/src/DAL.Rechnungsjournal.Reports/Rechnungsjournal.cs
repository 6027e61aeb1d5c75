/*
 * Prints and exports an invoice journal. The constructor copies the invoice rows and sums gross
 * and tax amounts per currency and invoice kind into two parallel nested SortedLists. Print draws
 * one row per invoice across pages, with iIndex as the cursor, and finishes with DrawRESummen,
 * which prints totals per kind and per currency. Save writes the same rows and totals as
 * semicolon-separated text.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Konstante;
using DAL.Firmendaten;
using DAL.Rechnungsjournal;
using DAL.Stammdaten;
using DAL.Textbausteine;

namespace DAL.Rechnungsjournal.Reports
{
	public class Rechnungsjournal:StatistikReport
	{
		protected ArrayList Journaleinträge=new ArrayList();
		/// <summary>
		/// Maps each currency to a list that maps invoice kind to summed gross value; USTSummen
		/// holds the same keys with summed tax, so both are always created together.
		/// </summary>
		protected SortedList  ReSummen=new SortedList();
		protected SortedList  USTSummen=new SortedList();

		public Rechnungsjournal(FirmenDaten fd,RechnungsjournalViewList Rechnungen):base(fd)
		{
			this.fd=fd;
			Überschrift="Rechnungsjournal vom "+DateTime.Today.ToShortDateString();
			ListenbeschreibungText="Variante: ";
			Listenbeschreibung=Rechnungen.Description.Replace("\n"," ");
			foreach(RechnungsjournalItemView i in Rechnungen) Journaleinträge.Add(i);
			foreach(RechnungsjournalItemView i in Rechnungen)
			{
				if(!ReSummen.ContainsKey(i.Währung))
				{
					ReSummen.Add(i.Währung,new SortedList());
					USTSummen.Add(i.Währung,new SortedList());
				}
				// Example: two EUR invoices of kind "R" with gross 100.00 and 50.00 give
				// ReSummen["EUR"]["R"] = 150.00.
				SortedList res=(SortedList)ReSummen[i.Währung];
				SortedList ustsum=(SortedList)USTSummen[i.Währung];
				if(!res.ContainsKey(i.Rechnungsart))
				{
					res.Add(i.Rechnungsart,(double)0.0);
					ustsum.Add(i.Rechnungsart,(double)0.0);
				}
				res[i.Rechnungsart]=(double)res[i.Rechnungsart]+i.Bruttowert;
				ustsum[i.Rechnungsart]=(double)ustsum[i.Rechnungsart]+i.USTBetrag;
			}
			
			Spalten=new Spalte[11];
			Spalten[0]=new Spalte("Rech-Nr",17,false,sfLeftTrim);
			Spalten[1]=new Spalte("RE-Datum",20,false,sfRight);
			Spalten[2]=new Spalte("Adr-Nr",15,false,sfRight);
			Spalten[3]=new Spalte("Name",0,true,sfLeftTrim);
			Spalten[4]=new Spalte("",10,false,sfLeftTrim);
			Spalten[5]=new Spalte("RE-Betrag",25,false,sfRight);
			Spalten[6]=new Spalte("",3,false,sfLeftTrim);
			Spalten[7]=new Spalte("UST-Betrag",20,false,sfRight);
			Spalten[8]=new Spalte("",3,false,sfLeftTrim);
			Spalten[9]=new Spalte("RA",17,false,sfLeftTrim);
			Spalten[10]=new Spalte("Bezahlt am",20,false,sfRight);
		}

		protected bool DrawRESummen(float Y)
		{	
			int lines=0;
			// Each currency needs one row per kind, a total row and a blank row, plus two rows
			// reserved for the rules; if the block does not fit, returning true moves all of it to
			// the next page.
			foreach(SortedList l in ReSummen.Values) lines+=l.Count+2;
			if(Y+TextHeight(StandardFont)*(lines+2)>Margins.Bottom) return true;
			else
			{
				Y=DrawHorizontalLine(Y);
				Y+=TextHeight(StandardFont);
				float x=Margins.Left;
				for(int i=0;i<3;i++) x+=Spalten[i].Width;
				// Items reuses the journal's column positions: index 3 (Name) holds the kind, 4
				// the currency, and 5 to 8 the amounts with their signs.
				object[] Items=new object[]{"","","","","","","","","","","",""};
				
				foreach(string wälue in ReSummen.Keys)
				{
					SortedList ReSumme=(SortedList)ReSummen[wälue];
					SortedList UstSumme=(SortedList)USTSummen[wälue];
					double ressummeGesamt=0;
					double ustsummeGesamt=0;
					Items[4]=wälue;
					foreach(string ReArt in ReSumme.Keys)
					{
						Items[3]=ReArt;
						double resum=(double)ReSumme[ReArt];
						ressummeGesamt+=resum;
						Items[5]=BetragString(resum<0?-resum:resum);
						Items[6]=resum<0?"-":"";
						double ustsum=(double)UstSumme[ReArt];
						ustsummeGesamt+=ustsum;
						Items[7]=BetragString(ustsum<0?-ustsum:ustsum);
						Items[8]=ustsum<0?"-":"";
						
						Y=DrawItemsLine(Items,StandardFont,Y);
					}
					// The label is drawn without advancing Y, so it shares its row with the
					// currency total.
					DrawTextLine("Gesamtsumme",StandardFontBold,x,Y);
					Items[3]="";
					Items[5]=BetragString(ressummeGesamt<0?-ressummeGesamt:ressummeGesamt);
					Items[6]=ressummeGesamt<0?"-":"";
					Items[7]=BetragString(ustsummeGesamt<0?-ustsummeGesamt:ustsummeGesamt);
					Items[8]=ustsummeGesamt<0?"-":"";
					Y=DrawItemsLine(Items,StandardFont,Y);
					Y+=TextHeight(StandardFont);
				}
				// Removes the blank row after the last currency before the closing double rule.
				Y-=TextHeight(StandardFont);
				Y=DrawHorizontalLine(Y);
				Y=DrawHorizontalLine(Y);
				return DrawReportFooter(Y);
			}
		}		
		protected override bool Print(int Pagenumber)
		{
			// Page 1 restarts the cursor; later pages continue where the previous call stopped.
			if(Pagenumber==1) iIndex=0;
			
			float Y=Margins.Top;
			if(Pagenumber==1)Y=DrawReportHeader(Y);
			Y=DrawPageHeader(Y);

			while (iIndex<Journaleinträge.Count)
			{
				if(Y+TextHeight(StandardFont)>Margins.Bottom) return true;
				RechnungsjournalItemView rid=(RechnungsjournalItemView)Journaleinträge[iIndex];
				KonstantenViewList RechnungsartViewList=fd.Konstanten.Auftragsart;
				KonstantenItemView kiv=RechnungsartViewList[rid.RechnungsartID];
				object[] Items=new object[]
					{
						rid.Rechnungsnummer,
						rid.Rechnungsdatum.ToShortDateString(),
						rid.Kundennummer, 
						rid.Zuname+" "+rid.Vorname,
						rid.Währung,
						BetragString(rid.Bruttowert<0?-rid.Bruttowert:rid.Bruttowert),
						rid.Bruttowert<0?"-":"",
						BetragString(rid.USTBetrag<0?-rid.USTBetrag:rid.USTBetrag),
						rid.USTBetrag<0?"-":"",
						rid.Rechnungsart.ToString(),
						null,
						null
					};
				double offene=Math.Abs(rid.Bruttowert)-Math.Abs(rid.Zahlung);
				// The payment date is shown when the open amount is at most 0.001 or the kind's
				// constant has Nummer 4; e.g. 100.00 gross with 100.00 paid gives 0, so the date
				// appears.
				if(offene<=0.001F | kiv.Nummer==4) Items[10]=rid.BezahltAm.ToShortDateString();
				else Items[10]="";
				Y=DrawItemsLine(Items,StandardFont,Y);
				iIndex++;
			}

			if(iIndex<Journaleinträge.Count)  return true;
			// Totals start only if at least one more row fits; otherwise they go to the next page,
			// where the loop is skipped.
			if(Y+TextHeight(StandardFont)>Margins.Bottom) return true;
			
			return DrawRESummen(Y);
		}
		public void Save(string fileName)
		{
			// Any exception is caught and discarded, so Save returns normally even if the file
			// could not be written.
			try
			{
				// The file is overwritten, not appended, and written in the platform's default
				// encoding.
				using(StreamWriter w=new StreamWriter(fileName,false,Encoding.Default))
				{
					// The header line holds the column titles; every field, the last one included,
					// ends with a semicolon.
					foreach(Spalte s in Spalten)
					{
						w.Write(s.Bezeichnung);
						w.Write(";");
					}
					w.WriteLine();
					
					foreach(RechnungsjournalItemView rid in Journaleinträge)
					{
						KonstantenViewList RechnungsartViewList=fd.Konstanten.Auftragsart;
						KonstantenItemView kiv=RechnungsartViewList[rid.RechnungsartID];
						object[] Zeile=new object[]
						{
							rid.Rechnungsnummer,
							rid.Rechnungsdatum.ToShortDateString(),
							rid.Kundennummer, 
							rid.Zuname+" "+rid.Vorname,
							rid.Währung,
							BetragString(rid.Bruttowert<0?-rid.Bruttowert:rid.Bruttowert),
							rid.Bruttowert<0?"-":"",
							BetragString(rid.USTBetrag<0?-rid.USTBetrag:rid.USTBetrag),
							rid.USTBetrag<0?"-":"",
							rid.Rechnungsart.ToString(),
							null,
							null
						};
						double offene=Math.Abs(rid.Bruttowert)-Math.Abs(rid.Zahlung);
						if(offene<=0.001F | kiv.Nummer==4) Zeile[10]=rid.BezahltAm.ToShortDateString();
						else Zeile[10]="";
						foreach(object o in Zeile)
						{
							w.Write(o);
							w.Write(";");
						}
						w.WriteLine();
					}
					// The totals follow DrawRESummen, but each currency total comes after a blank
					// line and a separate "Gesamtsumme" line.
					object[] Items=new object[]{"","","","","","","","","","","",""};
				
					foreach(string wälue in ReSummen.Keys)
					{
						SortedList ReSumme=(SortedList)ReSummen[wälue];
						SortedList UstSumme=(SortedList)USTSummen[wälue];
						double ressummeGesamt=0;
						double ustsummeGesamt=0;
						Items[4]=wälue;
						foreach(string ReArt in ReSumme.Keys)
						{
							Items[3]=ReArt;
							double resum=(double)ReSumme[ReArt];
							ressummeGesamt+=resum;
							Items[5]=BetragString(resum<0?-resum:resum);
							Items[6]=resum<0?"-":"";
							double ustsum=(double)UstSumme[ReArt];
							ustsummeGesamt+=ustsum;
							Items[7]=BetragString(ustsum<0?-ustsum:ustsum);
							Items[8]=ustsum<0?"-":"";
							foreach(object o in Items)
							{
								w.Write(o);
								w.Write(";");
							}
							w.WriteLine();
						}
						w.WriteLine();
						w.WriteLine("Gesamtsumme");
						Items[3]="";
						Items[5]=BetragString(ressummeGesamt<0?-ressummeGesamt:ressummeGesamt);
						Items[6]=ressummeGesamt<0?"-":"";
						Items[7]=BetragString(ustsummeGesamt<0?-ustsummeGesamt:ustsummeGesamt);
						Items[8]=ustsummeGesamt<0?"-":"";
						foreach(object o in Items)
						{
							w.Write(o);
							w.Write(";");
						}
						w.WriteLine();
					}
					
					w.Flush();
					w.Close();
				}
			}
			catch{}
		}
	}
}
