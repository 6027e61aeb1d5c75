/*
 * A fixed-size dialog without a control box, so it offers no close button in its title bar,
 * showing one centred notice that the database update is running.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ApplicationBase
{
	/// <summary>
	/// Hinweisfenster während des Datenbankupdates
	/// </summary>
	public class WaitUpdate : Form
	{
		public WaitUpdate()
		{
			Label label=new Label();
			label.Dock=DockStyle.Fill;
			label.TextAlign=ContentAlignment.MiddleCenter;
			label.Text="Das Datenbankupdate wird durchgeführt.\nBitte warten ...";
			Controls.Add(label);
			ClientSize=new Size(320,100);
			FormBorderStyle=FormBorderStyle.FixedDialog;
			ControlBox=false;
			StartPosition=FormStartPosition.CenterScreen;
			Text="Datenbankupdate";
		}
	}
}
