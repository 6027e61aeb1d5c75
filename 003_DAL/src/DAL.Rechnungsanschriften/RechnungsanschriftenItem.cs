using System;
using DAL.Common;
using DAL.Kontakte;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Felder einer Rechnungsanschrift (Zeile von $RECHNUNGSANSCHRIFTEN$): an wen die Rechnungen
	/// eines Kunden gehen, Adresse und UID-Nummer der Anschrift. Ohne Anschrift steht dort
	/// KontakteItemView.KeineAdresse.
	/// </summary>
	public abstract class RechnungsanschriftenItem : DALItem
	{
		protected Guid _ID=Guid.Empty;
		protected KontakteItemView _Kunde=null;
		protected KontakteItemView _Anschrift=KontakteItemView.KeineAdresse;
		protected string _Anrede="";
		protected string _Zuname="";
		protected string _Vorname="";
		protected string _Name2="";
		protected string _Name3="";
		protected string _Strasse="";
		protected string _Land="";
		protected string _PLZ="";
		protected string _Ort="";
		protected string _UID_Nr="";

		public Guid ID
		{
			get { return _ID; }
		}

		/// <summary>
		/// Der Kunde, dessen Rechnungen an die Anschrift gehen
		/// </summary>
		public KontakteItemView Kunde
		{
			get { return _Kunde; }
		}

		/// <summary>
		/// Die Adresse, aus der die Anschrift stammt
		/// </summary>
		public KontakteItemView Anschrift
		{
			get { return _Anschrift; }
			set { _Anschrift=value==null ? KontakteItemView.KeineAdresse : value; Geändert(); }
		}

		public string Anrede
		{
			get { return _Anrede; }
			set { _Anrede=value==null ? "" : value; Geändert(); }
		}

		public string Zuname
		{
			get { return _Zuname; }
			set { _Zuname=value==null ? "" : value; Geändert(); }
		}

		public string Vorname
		{
			get { return _Vorname; }
			set { _Vorname=value==null ? "" : value; Geändert(); }
		}

		public string Name2
		{
			get { return _Name2; }
			set { _Name2=value==null ? "" : value; Geändert(); }
		}

		public string Name3
		{
			get { return _Name3; }
			set { _Name3=value==null ? "" : value; Geändert(); }
		}

		public string Strasse
		{
			get { return _Strasse; }
			set { _Strasse=value==null ? "" : value; Geändert(); }
		}

		public string Land
		{
			get { return _Land; }
			set { _Land=value==null ? "" : value; Geändert(); }
		}

		public string PLZ
		{
			get { return _PLZ; }
			set { _PLZ=value==null ? "" : value; Geändert(); }
		}

		public string Ort
		{
			get { return _Ort; }
			set { _Ort=value==null ? "" : value; Geändert(); }
		}

		/// <summary>
		/// UID-Nummer der Anschrift (aus ihren Kundenzusatzdaten)
		/// </summary>
		public string UID_Nr
		{
			get { return _UID_Nr; }
			set { _UID_Nr=value==null ? "" : value; Geändert(); }
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			_Kunde=null;
			_Anschrift=KontakteItemView.KeineAdresse;
			_Anrede="";
			_Zuname="";
			_Vorname="";
			_Name2="";
			_Name3="";
			_Strasse="";
			_Land="";
			_PLZ="";
			_Ort="";
			_UID_Nr="";
		}
	}
}
