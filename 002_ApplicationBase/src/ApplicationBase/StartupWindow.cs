/*
 * A borderless splash form, centred and kept off the taskbar, whose one label fills the window
 * with the assembly name, its version and a notice that the database connection is being opened.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ApplicationBase
{
	/// <summary>
	/// Startfenster mit Programmname und Version, solange die Verbindung aufgebaut wird
	/// </summary>
	public class StartupWindow : Form
	{
		public StartupWindow(AssemblyName an)
		{
			Label label=new Label();
			label.Dock=DockStyle.Fill;
			label.TextAlign=ContentAlignment.MiddleCenter;
			label.Font=new Font(FontFamily.GenericSansSerif,14F,FontStyle.Bold);
			label.Text=an.Name+"\nVersion "+an.Version+"\n\nVerbindung zur Datenbank wird hergestellt ...";
			Controls.Add(label);
			BackColor=SystemColors.ControlLight;
			ClientSize=new Size(400,180);
			FormBorderStyle=FormBorderStyle.None;
			ShowInTaskbar=false;
			StartPosition=FormStartPosition.CenterScreen;
			Text=an.Name;
		}
	}
}
