using System;
using System.Collections.Generic;
using System.Data;
using DBAL.SQL.Client;
using System.Globalization;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Auftrag
{
	/// <summary>
	/// Eine Position einer Kopfzeile (Zeile der Tabelle $POSITIONEN$): Artikel oder Text, Mengen,
	/// Preis je Verrechnungsmenge, Rabatte in Prozent, Biersteuer je Mengeneinheit und Steuersatz.
	/// Gespeichert wird sie mit ihrer Kopfzeile.
	/// </summary>
	public class Position : DALItem
	{
		internal const string Spalten="ID, ArtikelID, Artikelnummer, Artikelcode, Bezeichnung, Zusatztext, Datum, Bestellmenge, Liefermenge, Nachkommastellen, "+
			"Mengeneinheit, Preis, Verrechnungsmenge, Konditionenrabatt, Sonderrabatt, Biersteuer, Einstandspreis, Umsatzsteuer, Warengruppe, "+
			"Lieferscheinnummer, Lieferscheindatum, Gebucht";

		private Kopfzeile _Kopfzeile;
		private Guid _ID=Guid.Empty;
		private int _Positionsnummer=0;
		private Guid _ArtikelID=Guid.Empty;
		private string _Artikelnummer="";
		private string _Artikelcode="";
		private string _Bezeichnung="";
		private string _Zusatztext="";
		private DateTime _Datum=DateTime.MinValue;
		private double _Bestellmenge=0;
		private double _Liefermenge=0;
		private int _Nachkommastellen=0;
		private KonstantenItemView _Mengeneinheit=null;
		private double _Preis=0;
		private double _Verrechnungsmenge=1;
		private double _Konditionenrabatt=0;
		private double _Sonderrabatt=0;
		private double _Biersteuer=0;
		private double _Einstandspreis=0;
		private double _Umsatzsteuer=0;
		private KonstantenItemView _Warengruppe=null;
		private int _Lieferscheinnummer=0;
		private DateTime _Lieferscheindatum=DateTime.MinValue;
		private double _Gebucht=0;

		/// <summary>
		/// Eine neue Position der Kopfzeile (noch nicht in ihrer Liste)
		/// </summary>
		public Position(Kopfzeile Kopfzeile)
		{
			_Kopfzeile=Kopfzeile;
			_ID=Guid.NewGuid();
			_Datum=DateTime.Today;
			Zustand=DALItemState.New;
		}

		/// <summary>
		/// Position aus einer Zeile mit den Spalten von Spalten und der Positionsnummer
		/// </summary>
		internal Position(Kopfzeile Kopfzeile, IDataRecord r, Dictionary<Guid,KonstantenItemView> Konstanten)
		{
			_Kopfzeile=Kopfzeile;
			_ID=r.GetGuid(0);
			_ArtikelID=r.IsDBNull(1) ? Guid.Empty : r.GetGuid(1);
			_Artikelnummer=r.GetString(2);
			_Artikelcode=r.GetString(3);
			_Bezeichnung=r.GetString(4);
			_Zusatztext=r.GetString(5);
			_Datum=r.IsDBNull(6) ? DateTime.MinValue : r.GetDateTime(6);
			_Bestellmenge=r.GetDouble(7);
			_Liefermenge=r.GetDouble(8);
			_Nachkommastellen=r.GetInt32(9);
			_Mengeneinheit=Kopfzeile.Konstante(r,10,Konstanten);
			_Preis=r.GetDouble(11);
			_Verrechnungsmenge=r.GetDouble(12);
			_Konditionenrabatt=r.GetDouble(13);
			_Sonderrabatt=r.GetDouble(14);
			_Biersteuer=r.GetDouble(15);
			_Einstandspreis=r.GetDouble(16);
			_Umsatzsteuer=r.GetDouble(17);
			_Warengruppe=Kopfzeile.Konstante(r,18,Konstanten);
			_Lieferscheinnummer=r.GetInt32(19);
			_Lieferscheindatum=r.IsDBNull(20) ? DateTime.MinValue : r.GetDateTime(20);
			_Gebucht=r.GetDouble(21);
			_Positionsnummer=r.GetInt32(22);
			Zustand=DALItemState.Unchanged;
		}

		/// <summary>
		/// Artikel- oder Textzeile: ohne Artikel eine Textzeile
		/// </summary>
		public static PositionszeilenTyp Typ(string Artikelnummer, Guid ArtikelID)
		{
			return ArtikelID==Guid.Empty ? PositionszeilenTyp.Text : PositionszeilenTyp.Artikel;
		}

		/// <summary>
		/// Netto-Wert einer Position: Preis je Verrechnungsmenge mal Menge, abzüglich Konditionen-
		/// und danach Sonderrabatt (Prozent), zuzüglich Biersteuer je Mengeneinheit; auf Cent gerundet
		/// </summary>
		public static double Positionswert(double Preis, double Menge, double Verrechnungsmenge, double Konditionenrabatt, double Sonderrabatt, double Biersteuer)
		{
			double wert=Bruttowert(Preis,Menge,Verrechnungsmenge);
			wert-=Konditionenrabattwert(wert,Konditionenrabatt);
			wert-=Betrag.Round(wert*Sonderrabatt/100);
			return Betrag.Round(wert+Biersteuer*Menge);
		}

		private static double Bruttowert(double Preis, double Menge, double Verrechnungsmenge)
		{
			return Betrag.Round(Preis*Menge/(Verrechnungsmenge==0 ? 1 : Verrechnungsmenge));
		}

		private static double Konditionenrabattwert(double Wert, double Konditionenrabatt)
		{
			return Betrag.Round(Wert*Konditionenrabatt/100);
		}

		public Guid ID { get { return _ID; } }
		public PositionszeilenTyp PositionszeilenTyp { get { return Typ(_Artikelnummer,_ArtikelID); } }
		public int Positionsnummer { get { return _Positionsnummer; } }
		public Guid ArtikelID { get { return _ArtikelID; } set { _ArtikelID=value; Geändert(); } }
		public string Artikelnummer { get { return _Artikelnummer; } set { _Artikelnummer=value==null ? "" : value; Geändert(); } }
		public string Artikelcode { get { return _Artikelcode; } set { _Artikelcode=value==null ? "" : value; Geändert(); } }
		public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung=value==null ? "" : value; Geändert(); } }
		public string Zusatztext { get { return _Zusatztext; } set { _Zusatztext=value==null ? "" : value; Geändert(); } }
		public DateTime Datum { get { return _Datum; } set { _Datum=value; Geändert(); } }
		public double Bestellmenge { get { return _Bestellmenge; } set { _Bestellmenge=value; Geändert(); } }

		/// <summary>
		/// Gelieferte bzw. verrechnete Menge
		/// </summary>
		public double Liefermenge { get { return _Liefermenge; } set { _Liefermenge=value; Geändert(); } }
		public int Nachkommastellen { get { return _Nachkommastellen; } set { _Nachkommastellen=value; Geändert(); } }
		public KonstantenItemView Mengeneinheit { get { return _Mengeneinheit; } set { _Mengeneinheit=value; Geändert(); } }
		public double Preis { get { return _Preis; } set { _Preis=value; Geändert(); } }
		public double Verrechnungsmenge { get { return _Verrechnungsmenge; } set { _Verrechnungsmenge=value; Geändert(); } }
		public double Konditionenrabatt { get { return _Konditionenrabatt; } set { _Konditionenrabatt=value; Geändert(); } }
		public double Sonderrabatt { get { return _Sonderrabatt; } set { _Sonderrabatt=value; Geändert(); } }
		public double Biersteuer { get { return _Biersteuer; } set { _Biersteuer=value; Geändert(); } }
		public double Einstandspreis { get { return _Einstandspreis; } set { _Einstandspreis=value; Geändert(); } }

		/// <summary>
		/// Steuersatz der Position in Prozent
		/// </summary>
		public double Umsatzsteuer { get { return _Umsatzsteuer; } set { _Umsatzsteuer=value; Geändert(); } }
		public KonstantenItemView Warengruppe { get { return _Warengruppe; } set { _Warengruppe=value; Geändert(); } }
		public int Lieferscheinnummer { get { return _Lieferscheinnummer; } }
		public DateTime Lieferscheindatum { get { return _Lieferscheindatum; } }

		/// <summary>
		/// Menge, die schon als Lagerbewegung gebucht ist
		/// </summary>
		public double Gebucht { get { return _Gebucht; } }

		/// <summary>
		/// Die verrechnete Menge: nach Lieferschein oder Rechnung die Liefermenge, sonst die Bestellmenge
		/// </summary>
		public double Menge
		{
			get { return _Lieferscheinnummer!=0 || _Kopfzeile.Rechnungsnummer!=0 ? _Liefermenge : _Bestellmenge; }
		}

		/// <summary>
		/// Preis mal Menge je Verrechnungsmenge, vor Rabatten
		/// </summary>
		public double Positionspreis { get { return Bruttowert(_Preis,Menge,_Verrechnungsmenge); } }
		public double KonditionenrabattWert { get { return Konditionenrabattwert(Positionspreis,_Konditionenrabatt); } }
		public double SonderrabattWert { get { return Betrag.Round((Positionspreis-KonditionenrabattWert)*_Sonderrabatt/100); } }
		public double BiersteuerWert { get { return Betrag.Round(_Biersteuer*Menge); } }

		/// <summary>
		/// Netto-Wert der Position (Positionswert mit der verrechneten Menge)
		/// </summary>
		public double Nettowert
		{
			get { return Positionswert(_Preis,Menge,_Verrechnungsmenge,_Konditionenrabatt,_Sonderrabatt,_Biersteuer); }
		}

		/// <summary>
		/// Übernimmt Nummer, Text, Einheit, Warengruppe, Steuersatz (Wert des Umsatzsteuerschlüssels)
		/// und Preis des Artikels (ohne Bestellmenge 1 Stück). Preis einer Bestellung: der Einkaufspreis
		/// beim Lieferanten, sonst der des Artikels; sonst der Preis der Preisliste des Belegs, ohne
		/// Preisliste der Staffelpreis zur Bestellmenge oder der Verkaufspreis.
		/// </summary>
		public void ArtikelÜbernehmen(DAL.Artikel.Artikel Artikel)
		{
			double satz;
			_ArtikelID=Artikel.ID;
			_Artikelnummer=Artikel.ArtikelnummerDB;
			_Artikelcode=Artikel.ArtikelCode;
			_Bezeichnung=Artikel.Bezeichnung;
			_Nachkommastellen=Artikel.Nachkommastellen;
			_Mengeneinheit=Artikel.VerrechnungsmengeEinheit;
			_Warengruppe=Artikel.Warengruppe;
			_Biersteuer=Artikel.Biersteuer;
			_Einstandspreis=Artikel.Einstandspreis;
			_Umsatzsteuer=Artikel.Umsatzsteuerschlüssel!=null && double.TryParse(Artikel.Umsatzsteuerschlüssel.Wert.Replace(',','.'),NumberStyles.Float,CultureInfo.InvariantCulture,out satz) ? satz : 0;
			if(_Bestellmenge==0)
				_Bestellmenge=1;
			_Preis=Artikel.Verkaufspreis;
			_Verrechnungsmenge=Artikel.Verrechnungsmenge;
			if(_Kopfzeile.Kopfzeilenart==Kopfzeilenart.Bestellung)
			{
				_Preis=((ArtikelItem)Artikel).Einkaufspreis;
				if(_Kopfzeile.Kunde!=null)
				{
					EinkaufspreisItem ek=Artikel.Einkaufspreis(_Kopfzeile.Kunde);
					if(ek.Einkaufspreis!=0)
					{
						_Preis=ek.Einkaufspreis;
						_Verrechnungsmenge=ek.Verrechnungsmenge;
					}
				}
			}
			else if(_Kopfzeile.Preisliste!=null && _Kopfzeile.Preisliste.Nummer!=0)
			{
				PreislisteItem pl=Artikel.Preisliste(_Kopfzeile.Preisliste);
				_Preis=pl.Verkaufspreis;
				_Verrechnungsmenge=pl.Verrechnungsmenge;
			}
			else
			{
				ArtikelstaffelpreiseItem s=Artikel.Artikelstaffelpreise;
				double[] ab={s.Ab_Menge1,s.Ab_Menge2,s.Ab_Menge3,s.Ab_Menge4,s.Ab_Menge5,s.Ab_Menge6,s.Ab_Menge7,s.Ab_Menge8,s.Ab_Menge9,s.Ab_Menge10};
				double[] preis={s.Preis1,s.Preis2,s.Preis3,s.Preis4,s.Preis5,s.Preis6,s.Preis7,s.Preis8,s.Preis9,s.Preis10};
				for(int i=0;i<ab.Length;i++)
					if(ab[i]>0 && preis[i]!=0 && ab[i]<=_Bestellmenge)
						_Preis=preis[i];
			}
			if(_Verrechnungsmenge==0)
				_Verrechnungsmenge=1;
			Geändert();
		}

		/// <summary>
		/// Liefert die Position mit dem Lieferschein: ohne Liefermenge die Bestellmenge
		/// </summary>
		internal void Liefern(int Lieferscheinnummer, DateTime Lieferscheindatum)
		{
			if(_Liefermenge==0)
				_Liefermenge=_Bestellmenge;
			_Lieferscheinnummer=Lieferscheinnummer;
			_Lieferscheindatum=Lieferscheindatum;
			Geändert();
		}

		/// <summary>
		/// Merkt die als Lagerbewegung gebuchte Menge
		/// </summary>
		internal void Buchen(double Menge)
		{
			_Gebucht+=Menge;
			Geändert();
		}

		internal void Speichern(int Positionsnummer)
		{
			if(_Positionsnummer!=Positionsnummer)
			{
				_Positionsnummer=Positionsnummer;
				Geändert();
			}
			Update();
		}

		protected override void ClearFields()
		{
			_ID=Guid.Empty;
		}

		protected override void InsertRow()
		{
			SqlCommand cmd=_Kopfzeile.Command("INSERT INTO $POSITIONEN$ (KopfzeileID, Positionsnummer, "+Spalten+") VALUES (@KopfzeileID, @Positionsnummer, "+
				"@ID, @ArtikelID, @Artikelnummer, @Artikelcode, @Bezeichnung, @Zusatztext, @Datum, @Bestellmenge, @Liefermenge, @Nachkommastellen, "+
				"@Mengeneinheit, @Preis, @Verrechnungsmenge, @Konditionenrabatt, @Sonderrabatt, @Biersteuer, @Einstandspreis, @Umsatzsteuer, @Warengruppe, "+
				"@Lieferscheinnummer, @Lieferscheindatum, @Gebucht)");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void UpdateRow()
		{
			SqlCommand cmd=_Kopfzeile.Command("UPDATE $POSITIONEN$ SET KopfzeileID = @KopfzeileID, Positionsnummer = @Positionsnummer, ArtikelID = @ArtikelID, "+
				"Artikelnummer = @Artikelnummer, Artikelcode = @Artikelcode, Bezeichnung = @Bezeichnung, Zusatztext = @Zusatztext, Datum = @Datum, "+
				"Bestellmenge = @Bestellmenge, Liefermenge = @Liefermenge, Nachkommastellen = @Nachkommastellen, Mengeneinheit = @Mengeneinheit, Preis = @Preis, "+
				"Verrechnungsmenge = @Verrechnungsmenge, Konditionenrabatt = @Konditionenrabatt, Sonderrabatt = @Sonderrabatt, Biersteuer = @Biersteuer, "+
				"Einstandspreis = @Einstandspreis, Umsatzsteuer = @Umsatzsteuer, Warengruppe = @Warengruppe, Lieferscheinnummer = @Lieferscheinnummer, "+
				"Lieferscheindatum = @Lieferscheindatum, Gebucht = @Gebucht WHERE ID = @ID");
			Parameter(cmd);
			cmd.ExecuteNonQuery();
		}

		protected override void DeleteRow()
		{
			SqlCommand cmd=_Kopfzeile.Command("DELETE FROM $POSITIONEN$ WHERE ID = @ID");
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			cmd.ExecuteNonQuery();
		}

		private void Parameter(SqlCommand cmd)
		{
			cmd.Parameters.Add(new SqlParameter("@KopfzeileID",_Kopfzeile.ID));
			cmd.Parameters.Add(new SqlParameter("@Positionsnummer",_Positionsnummer));
			cmd.Parameters.Add(new SqlParameter("@ID",_ID));
			Kopfzeile.GuidParameter(cmd,"@ArtikelID",_ArtikelID);
			cmd.Parameters.Add(new SqlParameter("@Artikelnummer",_Artikelnummer));
			cmd.Parameters.Add(new SqlParameter("@Artikelcode",_Artikelcode));
			cmd.Parameters.Add(new SqlParameter("@Bezeichnung",_Bezeichnung));
			cmd.Parameters.Add(new SqlParameter("@Zusatztext",_Zusatztext));
			Kopfzeile.DatumParameter(cmd,"@Datum",_Datum);
			cmd.Parameters.Add(new SqlParameter("@Bestellmenge",_Bestellmenge));
			cmd.Parameters.Add(new SqlParameter("@Liefermenge",_Liefermenge));
			cmd.Parameters.Add(new SqlParameter("@Nachkommastellen",_Nachkommastellen));
			Kopfzeile.KonstantenParameter(cmd,"@Mengeneinheit",_Mengeneinheit);
			cmd.Parameters.Add(new SqlParameter("@Preis",_Preis));
			cmd.Parameters.Add(new SqlParameter("@Verrechnungsmenge",_Verrechnungsmenge));
			cmd.Parameters.Add(new SqlParameter("@Konditionenrabatt",_Konditionenrabatt));
			cmd.Parameters.Add(new SqlParameter("@Sonderrabatt",_Sonderrabatt));
			cmd.Parameters.Add(new SqlParameter("@Biersteuer",_Biersteuer));
			cmd.Parameters.Add(new SqlParameter("@Einstandspreis",_Einstandspreis));
			cmd.Parameters.Add(new SqlParameter("@Umsatzsteuer",_Umsatzsteuer));
			Kopfzeile.KonstantenParameter(cmd,"@Warengruppe",_Warengruppe);
			cmd.Parameters.Add(new SqlParameter("@Lieferscheinnummer",_Lieferscheinnummer));
			Kopfzeile.DatumParameter(cmd,"@Lieferscheindatum",_Lieferscheindatum);
			cmd.Parameters.Add(new SqlParameter("@Gebucht",_Gebucht));
		}
	}
}
