using System;
using System.Reflection;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Spalte einer DALItemListView: Überschrift, Breite, Sortierung und die Eigenschaft des
	/// DALItemView, deren Wert sie zeigt.
	/// </summary>
	public class DALItemListViewColumn
	{
		public readonly string Header;
		public readonly int Width;
		public readonly object SortColumn;
		public readonly HorizontalAlignment Alignment;
		private PropertyInfo _Property;

		public DALItemListViewColumn(string Header, int Width, object SortColumn, Type ItemViewType, string PropertyName)
			: this(Header,Width,SortColumn,HorizontalAlignment.Left,ItemViewType,PropertyName)
		{
		}

		public DALItemListViewColumn(string Header, int Width, object SortColumn, HorizontalAlignment Alignment, Type ItemViewType, string PropertyName)
		{
			this.Header=Header;
			this.Width=Width;
			this.SortColumn=SortColumn;
			this.Alignment=Alignment;
			_Property=ItemViewType.GetProperty(PropertyName);
			if(_Property==null)
				throw new ArgumentException(ItemViewType.Name+" hat keine Eigenschaft "+PropertyName);
		}

		/// <summary>
		/// Text der Spalte für einen Eintrag (Datum ohne Uhrzeit)
		/// </summary>
		public string Text(object ItemView)
		{
			object value=_Property.GetValue(ItemView,null);
			if(value==null)
				return "";
			if(value is DateTime)
				return ((DateTime)value).ToShortDateString();
			return value.ToString();
		}
	}
}
