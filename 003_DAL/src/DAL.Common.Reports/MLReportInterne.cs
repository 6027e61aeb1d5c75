using System;
using System.Drawing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Bericht für den internen Gebrauch (Listen): der Berichtskopf steht auf jeder Seite, mit Seitennummer und Spaltenüberschriften.
	/// </summary>
	public class MLReportInterne : MLReport
	{
		public MLReportInterne(Drucker Drucker)
			: base(Drucker)
		{
		}

		/// <summary>
		/// Seitennummer rechts neben der Überschrift, Überschrift, Listenbeschreibung, Firma und Spaltenüberschriften
		/// </summary>
		protected override float DrawReportHeader(float Y)
		{
			if(PageCount>1)
				DrawTextLine("Seite "+PageNumber+" von "+PageCount,StandardFont,Margins.Left,Y,Margins.Width,sfRight);
			Y=base.DrawReportHeader(Y);
			return DrawPageHeader(Y,StandardFontBold,false);
		}
	}
}
