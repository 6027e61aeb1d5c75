using System;
using System.Data;
using DAL.Common;

namespace DAL.Konstante
{
	/// <summary>
	/// Sicht auf eine Konstante. bezeichnung und wert sind die Felder, wie sie in Listen stehen.
	/// </summary>
	public class KonstantenItemView : DALItemView
	{
		private string _Kennung="";
		private int _Nummer=0;
		public readonly string bezeichnung="";
		public readonly string wert="";

		/// <summary>
		/// Zeile ID, Kennung, Nummer, Bezeichnung, Wert
		/// </summary>
		public KonstantenItemView(IDataRecord r) : this(r,0)
		{
		}

		/// <summary>
		/// Die Spalten ID, Kennung, Nummer, Bezeichnung, Wert ab Erste
		/// </summary>
		internal KonstantenItemView(IDataRecord r, int Erste)
		{
			_ID=r.GetGuid(Erste);
			_Kennung=r.GetString(Erste+1);
			_Nummer=r.GetInt32(Erste+2);
			bezeichnung=r.GetString(Erste+3);
			wert=r.IsDBNull(Erste+4) ? "" : r.GetString(Erste+4);
		}

		public KonstantenItemView(KonstantenItem Item)
		{
			_ID=Item.ID;
			_Kennung=Item.Kennung;
			_Nummer=Item.Nummer;
			bezeichnung=Item.Bezeichnung;
			wert=Item.Wert;
		}

		/// <summary>
		/// Ein Eintrag ohne Datensatz (z.B. "Standard" als Vorgabe einer Auswahl)
		/// </summary>
		public KonstantenItemView(string Bezeichnung, string Wert, int Nummer)
		{
			bezeichnung=Bezeichnung;
			wert=Wert;
			_Nummer=Nummer;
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
			get { return bezeichnung; }
		}

		public string Wert
		{
			get { return wert; }
		}

		public override string ToString()
		{
			return bezeichnung;
		}
	}
}
