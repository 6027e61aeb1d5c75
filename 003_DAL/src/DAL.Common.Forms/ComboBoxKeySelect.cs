using System;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Auswahlliste, in der schnell hintereinander getippte Zeichen den ersten Eintrag wählen,
	/// der mit ihnen beginnt; nach einer Sekunde Pause beginnt die Suche von vorn.
	/// </summary>
	public class ComboBoxKeySelect : ComboBox
	{
		private string _Gesucht="";
		private DateTime _LetzteTaste=DateTime.MinValue;

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if(e.Handled || char.IsControl(e.KeyChar))
				return;
			if((DateTime.Now-_LetzteTaste).TotalSeconds>1)
				_Gesucht="";
			_LetzteTaste=DateTime.Now;
			_Gesucht+=e.KeyChar;
			int i=FindString(_Gesucht);
			if(i!=-1)
				SelectedIndex=i;
			e.Handled=true;
		}
	}
}
