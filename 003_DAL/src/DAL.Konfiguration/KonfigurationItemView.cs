using System;
using System.Data;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Sicht auf eine Konfiguration; auch Vorlage (Kennung, Bezeichnung, Wert) für eine neue
	/// </summary>
	public class KonfigurationItemView : DALItemView
	{
		/// <summary>
		/// Namen der Formulartexte 0 bis 7 (0 = Werbetext, sonst der Beleg, auf dem er steht)
		/// </summary>
		private static readonly string[] Formulartexte=new string[] {"Werbetext","Bestellung","Angebot","Auftragsbestätigung",
			"Lieferschein","Rechnung","Gutschrift","Materialschein"};

		private static StandardKonfigurationen _StandardKonfigurationen=new StandardKonfigurationen();

		private KonfigurationKennung _Kennung;
		private int _Nummer;
		private string _Bezeichnung="";
		private string _Wert="";

		/// <summary>
		/// Zeile ID, Kennung, Nummer, Bezeichnung, Wert
		/// </summary>
		public KonfigurationItemView(IDataRecord r)
		{
			_ID=r.GetGuid(0);
			_Kennung=(KonfigurationKennung)Enum.Parse(typeof(KonfigurationKennung),r.GetString(1));
			_Nummer=r.GetInt32(2);
			_Bezeichnung=r.GetString(3);
			_Wert=r.IsDBNull(4) ? "" : r.GetString(4);
		}

		public KonfigurationItemView(KonfigurationItem Item)
		{
			_ID=Item.ID;
			_Kennung=Item.Kennung;
			_Nummer=Item.Nummer;
			_Bezeichnung=Item.Bezeichnung;
			_Wert=Item.Wert;
		}

		public KonfigurationItemView(KonfigurationKennung Kennung, string Bezeichnung, int Nummer) : this(Kennung,Bezeichnung,Nummer,"")
		{
		}

		internal KonfigurationItemView(KonfigurationKennung Kennung, string Bezeichnung, int Nummer, string Wert)
		{
			_Kennung=Kennung;
			_Bezeichnung=Bezeichnung;
			_Nummer=Nummer;
			_Wert=Wert;
		}

		/// <summary>
		/// Vorgaben der Konfigurationen, die es in der Datenbank noch nicht gibt
		/// </summary>
		public static StandardKonfigurationen StandardKonfigurationen
		{
			get { return _StandardKonfigurationen; }
		}

		public KonfigurationKennung Kennung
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

		public string Wert
		{
			get { return _Wert; }
		}

		/// <summary>
		/// Eine Ja/Nein-Konfiguration ist eingeschaltet (Wert beginnt mit J)
		/// </summary>
		public bool Value
		{
			get { return _Wert.StartsWith("J"); }
		}

		/// <summary>
		/// Name des Formulartexts Nummer (0–7); "" für eine unbekannte Nummer
		/// </summary>
		public string StandardFormularText(int Nummer)
		{
			return Nummer>=0 && Nummer<Formulartexte.Length ? Formulartexte[Nummer] : "";
		}

		public override string ToString()
		{
			return _Bezeichnung;
		}
	}
}
