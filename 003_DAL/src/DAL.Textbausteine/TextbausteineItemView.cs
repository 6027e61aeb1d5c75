using System;
using System.Data;
using DAL.Common;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Sicht auf einen Textbaustein; in Auswahllisten steht seine Bezeichnung
	/// </summary>
	public class TextbausteineItemView : DALItemView
	{
		private string _Kennung="";
		private int _Nummer=0;
		private string _Bezeichnung="";
		private string _Text="";

		/// <summary>
		/// Zeile ID, Kennung, Nummer, Bezeichnung, Text
		/// </summary>
		public TextbausteineItemView(IDataRecord r)
		{
			// Kennung and Nummer are read without a NULL check. Only Bezeichnung and Text may be
			// NULL; they become "".
			_ID=r.GetGuid(0);
			_Kennung=r.GetString(1);
			_Nummer=r.GetInt32(2);
			_Bezeichnung=r.IsDBNull(3) ? "" : r.GetString(3);
			_Text=r.IsDBNull(4) ? "" : r.GetString(4);
		}

		/// <summary>
		/// Ein Eintrag ohne Textbaustein (ID leer)
		/// </summary>
		internal TextbausteineItemView(string Bezeichnung)
		{
			// ID keeps its default value and Kennung stays empty. The selection control treats an
			// empty ID as no selection.
			_Bezeichnung=Bezeichnung;
		}

		public string Kennung
		{
			get { return _Kennung; }
		}

		public int Nummer
		{
			get { return _Nummer; }
		}

		public string Bezeichnung
		{
			get { return _Bezeichnung; }
		}

		public string Text
		{
			get { return _Text; }
		}

		public override string ToString()
		{
			// Combo boxes show this text, so users see the Bezeichnung.
			return _Bezeichnung;
		}
	}
}
