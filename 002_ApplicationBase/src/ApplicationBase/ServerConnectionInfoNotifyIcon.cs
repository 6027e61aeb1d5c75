/*
 * Shows an information icon in the notification area. On every mouse move over the icon it
 * rebuilds the tooltip from the connection's current Info: server, database and login name, or
 * "Keine Verbindung" when Info is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DBAL;

namespace ApplicationBase
{
	/// <summary>
	/// Symbol im Infobereich, das beim Darüberfahren Server, Datenbank und Benutzer der Verbindung zeigt
	/// </summary>
	public class ServerConnectionInfoNotifyIcon
	{
		private NotifyIcon _NotifyIcon;
		private ServerConnection _ServerConnection;

		public ServerConnectionInfoNotifyIcon(ServerConnection ServerConnection)
		{
			_ServerConnection=ServerConnection;
			_NotifyIcon=new NotifyIcon();
			_NotifyIcon.Icon=SystemIcons.Information;
			_NotifyIcon.Text="GalleLin";
			_NotifyIcon.MouseMove+=new MouseEventHandler(NotifyIcon_MouseMove);
			_NotifyIcon.Visible=true;
		}

		public NotifyIcon NotifyIcon
		{
			get { return _NotifyIcon; }
		}

		private void NotifyIcon_MouseMove(object sender, MouseEventArgs e)
		{
			ServerConnectionInfo info=_ServerConnection.Info;
			string text=(info==null) ? "Keine Verbindung" : info.Server+" ("+info.DatabaseName+"), "+info.LoginInfo.LoginName;
			// NotifyIcon.Text rejects more than 63 characters, so a longer text is cut to its
			// first 63.
			_NotifyIcon.Text=text.Length>63 ? text.Substring(0,63) : text;
		}
	}
}
