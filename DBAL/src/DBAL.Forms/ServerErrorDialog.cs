/*
 * Builds a window in code that shows a database server exception, first its message and then the
 * full ToString dump with the stack trace. ServerErrorHandler matches the
 * ServerErrorProcessingBase.ServerErrorHandler delegate and can be registered there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBAL.Forms
{
	/// <summary>
	/// Zeigt einen Fehler des Datenbankservers mit allen Einzelheiten an.
	/// </summary>
	public class ServerErrorDialog : Form
	{
		public ServerErrorDialog(Exception e)
		{
			TextBox details=new TextBox();
			details.Multiline=true;
			details.ReadOnly=true;
			details.ScrollBars=ScrollBars.Vertical;
			details.Dock=DockStyle.Fill;
			// The message is put on top because the dump below can be long; the vertical scrollbar
			// makes the rest readable.
			details.Text=e.Message+Environment.NewLine+Environment.NewLine+e.ToString();
			Button ok=new Button();
			ok.Text="OK";
			ok.Dock=DockStyle.Bottom;
			ok.DialogResult=DialogResult.OK;
			Controls.Add(details);
			Controls.Add(ok);
			AcceptButton=ok;
			ClientSize=new Size(480,240);
			StartPosition=FormStartPosition.CenterScreen;
			Text="Fehler des Datenbankservers";
		}

		/// <summary>
		/// Handler für ServerErrorProcessingBase.ServerError
		/// </summary>
		public static void ServerErrorHandler(Exception e)
		{
			// A form shown with ShowDialog is not disposed when it closes, so the using block
			// releases it afterwards.
			using(ServerErrorDialog dialog=new ServerErrorDialog(e))
				dialog.ShowDialog();
		}
	}
}
