using System;
using System.Drawing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Eine Spalte eines Berichts: Überschrift, Breite in mm, Ausrichtung.
	/// Variabel: die Spalte erhält beim Skalieren den freien Platz der Zeile.
	/// Umbruch: der Text wird in der Spalte umbrochen (sonst eine Zeile, abgeschnitten).
	/// </summary>
	public class Spalte
	{
		private string _Bezeichnung;
		private float _Width;
		private bool _Variabel;
		private bool _Umbruch;
		private StringFormat _StringFormat;

		public Spalte(string Bezeichnung, float Width, bool Variabel, StringFormat StringFormat)
			: this(Bezeichnung,Width,Variabel,false,StringFormat)
		{
		}

		public Spalte(string Bezeichnung, float Width, bool Variabel, bool Umbruch, StringFormat StringFormat)
		{
			_Bezeichnung=Bezeichnung ?? "";
			_Width=Width;
			_Variabel=Variabel;
			_Umbruch=Umbruch;
			_StringFormat=StringFormat;
		}

		/// <summary>
		/// Spaltenüberschrift
		/// </summary>
		public string Bezeichnung
		{
			get { return _Bezeichnung; }
		}

		/// <summary>
		/// Breite in mm (nach MLReport.Scale die gedruckte Breite)
		/// </summary>
		public float Width
		{
			get { return _Width; }
			set { _Width=value; }
		}

		public StringFormat StringFormat
		{
			get { return _StringFormat; }
			set { _StringFormat=value; }
		}

		internal bool Variabel
		{
			get { return _Variabel; }
		}

		internal bool Umbruch
		{
			get { return _Umbruch; }
		}

		/// <summary>
		/// Der Wert steht in der letzten Zeile der Position (PreisSpalte), sonst in der ersten.
		/// </summary>
		internal virtual bool AmEnde
		{
			get { return false; }
		}

		/// <summary>
		/// Die Überschrift: so druckt eine Zeile, deren Werte die Spalten selbst sind, die Überschriften
		/// </summary>
		public override string ToString()
		{
			return Bezeichnung;
		}
	}

	/// <summary>
	/// Spalte für Preis und Betrag: der Wert steht in der letzten Zeile einer umbrochenen Position
	/// (Konfiguration "Preis/Betrag Anfang der Position drucken" = nein).
	/// </summary>
	public class PreisSpalte : Spalte
	{
		public PreisSpalte(string Bezeichnung, float Width, bool Variabel, StringFormat StringFormat)
			: base(Bezeichnung,Width,Variabel,false,StringFormat)
		{
		}

		public PreisSpalte(string Bezeichnung, float Width, bool Variabel, StringFormat StringFormat, bool Umbruch)
			: base(Bezeichnung,Width,Variabel,Umbruch,StringFormat)
		{
		}

		internal override bool AmEnde
		{
			get { return true; }
		}
	}
}
