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
			if(PageCount>1 && Draw)
				g.DrawString("Seite "+PageNumber+" von "+PageCount,StandardFont,StandardBrush,
					new RectangleF(Margins.Left-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin,Margins.Width,TextHeight(StandardFont)),sfRight);
			Y=base.DrawReportHeader(Y);
			return DrawPageHeader(Y,StandardFontBold,false);
		}
	}
}
