/*
 * Prints an activity overview from a sorted activity view list. The constructor copies the list's
 * items into a local list and sets the heading, the sort description and five column definitions.
 * Print is called once per page and resumes from the shared row index iIndex. It returns true when
 * rows are left over, and otherwise hands the result of DrawReportFooter back.
 */
using System;
using System.Collections;
using DAL.Common.Reports;
using DAL.Kontakte;

namespace DAL.Aktivitäten.Reports
{
	public class AktivitätenReport : MLReport
	{
		protected ArrayList Aktivitäten = new ArrayList();

		public AktivitätenReport(AktivitätenViewList AktivitätenViewList, KontakteItemView Verantwortlicher)
		{
			Überschrift = "Aktivitätenübersicht vom " + DateTime.Today.ToLongDateString();
			Listenbeschreibung = AktivitätenViewList.SortColumn.ToString() + "\n"
				+ AktivitätenViewList.Description;
			foreach(AktivitätenItemView aiv in AktivitätenViewList)
				this.Aktivitäten.Add(aiv);

			Spalten = new DAL.Common.Reports.Spalte[5];
			Spalten[0] = new DAL.Common.Reports.Spalte("Datum",20,false, sfLeftTrim);
			Spalten[1] = new DAL.Common.Reports.Spalte("Name",30,false, sfLeftTrim);
			Spalten[2] = new Spalte("Text",0,true,true, sfLeftTrim);
			Spalten[3] = new DAL.Common.Reports.Spalte("Verantwortlicher",30,false, sfLeftTrim);
			Spalten[4] = new DAL.Common.Reports.Spalte("Status",25,false, sfLeftTrim);
		}

		protected override bool Print(int Pagenumber)
		{
			// iIndex is reset only on page 1, so printing the report again starts from the first
			// row, and later pages continue where the last one stopped.
			if (Pagenumber == 1) iIndex = 0;
			float Y = Margins.Top;

			if (Pagenumber == 1) Y = DrawReportHeader(Y);
			Y = DrawPageHeader(Y);

			float HeadY = DrawCutItems(StandardFont, Y);
			// Y moves down only if DrawCutItems drew something below the current position;
			// otherwise the rows start right under the page header.
			if (HeadY > Y) Y = HeadY + 3;

			while (iIndex < Aktivitäten.Count)
			{
				// A row that would cross the bottom margin is not drawn, and iIndex is left on it,
				// so the next page's call starts with that same row.
				if (Y+TextHeight(StandardFont) > Margins.Bottom) return true;
				AktivitätenItemView Aktivität = (AktivitätenItemView)Aktivitäten[iIndex];
		
				// The status text loses its first four characters; a status shorter than four
				// characters makes Substring throw.
				object[] Data = new object[5] {Aktivität.Termin.ToShortDateString(), Aktivität.Kontakt, Aktivität.Bemerkung, Aktivität.Verantwortlicher, Aktivität.Status.Substring(4)};
				Y = DrawItemsLine(Data, SmallFont, Y);
				Y = Y + 3;
				iIndex++;
			}
			if (iIndex < Aktivitäten.Count) return true;
			return DrawReportFooter(Y);
		}
	}
}
