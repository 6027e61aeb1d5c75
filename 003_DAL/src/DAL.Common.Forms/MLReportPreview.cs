using System;
using System.Windows.Forms;
using DAL.Common.Reports;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Seitenansicht eines Berichts
	/// </summary>
	public class MLReportPreview
	{
		/// <summary>
		/// Zeigt den Bericht in einem PrintPreviewDialog; von dort kann er gedruckt werden.
		/// </summary>
		public static void Show(MLReport Report)
		{
			using(PrintPreviewDialog dialog=new PrintPreviewDialog())
			{
				dialog.Document=Report;
				dialog.Text="Seitenansicht"+(Report.Überschrift!="" ? " - "+Report.Überschrift : "");
				dialog.WindowState=FormWindowState.Maximized;
				dialog.UseAntiAlias=true;
				dialog.ShowDialog();
			}
		}
	}
}
