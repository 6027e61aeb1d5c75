/*
 * Builds a fixed-size login form in code and prefills the server and the user name from an
 * existing ServerConnectionInfo. On OK it builds a new ServerConnectionInfo from the fields;
 * callers read DBLoginResult and Info after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBAL.Forms
{
	/// <summary>
	/// Fragt Datenbankserver ("Rechner[:Port][/Datenbank]"), Benutzername und Passwort ab.
	/// </summary>
	public class ServerLoginDialog : Form
	{
		private TextBox TextBoxServer;
		private TextBox TextBoxBenutzername;
		private TextBox TextBoxPasswort;
		private Button ButtonOK;
		private Button ButtonAbbrechen;
		/// <summary>
		/// Stays Cancel unless OK is clicked, so closing by Abbrechen, Escape or the window box
		/// reports Cancel and leaves Info null.
		/// </summary>
		private DBLoginResult _DBLoginResult=DBLoginResult.Cancel;
		private ServerConnectionInfo _Info;

		public ServerLoginDialog(ServerConnectionInfo Info)
		{
			InitializeComponent();
			// The password field is never prefilled and must be typed on every login.
			if(Info!=null)
			{
				TextBoxServer.Text=Info.Server;
				if(Info.LoginInfo!=null)
					TextBoxBenutzername.Text=Info.LoginInfo.LoginName;
			}
		}

		public DBLoginResult DBLoginResult
		{
			get { return _DBLoginResult; }
		}

		public ServerConnectionInfo Info
		{
			get { return _Info; }
		}

		private void InitializeComponent()
		{
			TextBoxServer=new TextBox();
			TextBoxBenutzername=new TextBox();
			TextBoxPasswort=new TextBox();
			ButtonOK=new Button();
			ButtonAbbrechen=new Button();
			SuspendLayout();
			AddRow("Server",TextBoxServer,20);
			AddRow("Benutzername",TextBoxBenutzername,50);
			AddRow("Passwort",TextBoxPasswort,80);
			TextBoxServer.Name="TextBoxServer";
			TextBoxBenutzername.Name="TextBoxBenutzername";
			TextBoxPasswort.Name="TextBoxPasswort";
			TextBoxPasswort.PasswordChar='*';
			ButtonOK.Text="OK";
			ButtonOK.Location=new Point(176,120);
			ButtonOK.Click+=new EventHandler(ButtonOK_Click);
			ButtonAbbrechen.Text="Abbrechen";
			ButtonAbbrechen.Location=new Point(264,120);
			ButtonAbbrechen.DialogResult=DialogResult.Cancel;
			Controls.Add(ButtonOK);
			Controls.Add(ButtonAbbrechen);
			AcceptButton=ButtonOK;
			CancelButton=ButtonAbbrechen;
			ClientSize=new Size(360,160);
			FormBorderStyle=FormBorderStyle.FixedDialog;
			MaximizeBox=false;
			MinimizeBox=false;
			StartPosition=FormStartPosition.CenterScreen;
			Text="Anmeldung am Datenbankserver";
			ResumeLayout(false);
		}

		private void AddRow(string Beschriftung, TextBox TextBox, int Top)
		{
			Label label=new Label();
			label.Text=Beschriftung;
			label.Location=new Point(16,Top+3);
			label.Size=new Size(100,20);
			TextBox.Location=new Point(120,Top);
			TextBox.Size=new Size(220,20);
			Controls.Add(label);
			Controls.Add(TextBox);
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// Server and user name are trimmed, but the password is kept exactly as typed,
			// including any spaces.
			_Info=new ServerConnectionInfo(TextBoxServer.Text.Trim(),new LoginInfo(TextBoxBenutzername.Text.Trim(),TextBoxPasswort.Text));
			_DBLoginResult=DBLoginResult.OK;
			DialogResult=DialogResult.OK;
			Close();
		}
	}
}
