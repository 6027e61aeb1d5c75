using System;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Auswahlliste der Einträge einer DALItemViewList; wie jede ComboBox auch mit freiem Text,
	/// wenn die Maske nicht DropDownList einstellt
	/// </summary>
	public class ComboBoxDALItemView : ComboBox
	{
		private DALItemViewList _DALItemViewList;
		private DALItemView _DefaultValue;
		private bool _Aufbau;

		/// <summary>
		/// Füllt die Liste neu; die bisherige Wahl bleibt, sonst gilt der erste Eintrag.
		/// SelectedIndexChanged kommt dabei höchstens einmal, am Ende.
		/// </summary>
		public DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				DALItemView selected=SelectedDALItemView;
				int index=SelectedIndex;
				_DALItemViewList=value;
				_Aufbau=true;
				try
				{
					Items.Clear();
					if(_DefaultValue!=null)
						Items.Add(_DefaultValue);
					if(value!=null)
						foreach(DALItemView view in value)
							Items.Add(view);
					SelectedDALItemView=selected;
					if(SelectedIndex==-1 && _DefaultValue==null && Items.Count>0)
						SelectedIndex=0;
				}
				finally
				{
					_Aufbau=false;
				}
				if(SelectedIndex!=index || SelectedDALItemView!=selected)
					OnSelectedIndexChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Eintrag am Anfang der Liste, der gewählt ist, wenn kein Wert gesetzt ist
		/// </summary>
		public DALItemView DefaultValue
		{
			get { return _DefaultValue; }
			set
			{
				_DefaultValue=value;
				DALItemViewList=_DALItemViewList;
			}
		}

		public DALItemView SelectedDALItemView
		{
			get { return SelectedItem as DALItemView; }
			set
			{
				DALItemView wanted=value ?? _DefaultValue;
				if(wanted!=null)
					for(int i=0;i<Items.Count;i++)
						if(((DALItemView)Items[i]).ID==wanted.ID)
						{
							SelectedIndex=i;
							return;
						}
				SelectedIndex=-1;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if(!_Aufbau)
				base.OnSelectedIndexChanged(e);
		}
	}
}
