using System;
using System.Windows.Forms;

namespace Teslab.Outlookbar
{
	/// <summary>
	/// Ein Band der OutlookBar: Schaltfläche mit dem Namen und darunter der Inhalt (z.B. ein TreeView)
	/// </summary>
	public class OutlookBarBand
	{
		private string _Name;
		private Control _ChildControl;
		internal Button Button=new Button();

		/// <param name="Security">Benutzerrolle, mit der der Inhalt aufgebaut wurde (der Inhalt zeigt nur ihre Einträge)</param>
		public OutlookBarBand(string Name, string Security, Control ChildControl)
		{
			_Name=Name;
			_ChildControl=ChildControl;
			Button.Text=Name;
			Button.FlatStyle=FlatStyle.Flat;
		}

		public string Name
		{
			get { return _Name; }
		}

		public Control ChildControl
		{
			get { return _ChildControl; }
		}
	}
}
