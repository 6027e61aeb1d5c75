using System;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Auswahlliste der Einträge einer DALItemViewList
	/// </summary>
	public class ComboBoxDALItemView : ComboBox
	{
		private DALItemViewList _DALItemViewList;
		private DALItemView _DefaultValue;

		public ComboBoxDALItemView()
		{
			DropDownStyle=ComboBoxStyle.DropDownList;
		}

		public DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				DALItemView selected=SelectedDALItemView;
				_DALItemViewList=value;
				Items.Clear();
				if(value!=null)
					foreach(DALItemView view in value)
						Items.Add(view);
				SelectedDALItemView=selected;
			}
		}

		/// <summary>
		/// Eintrag, der gewählt wird, wenn kein Wert gesetzt ist
		/// </summary>
		public DALItemView DefaultValue
		{
			get { return _DefaultValue; }
			set { _DefaultValue=value; }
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
	}
}
