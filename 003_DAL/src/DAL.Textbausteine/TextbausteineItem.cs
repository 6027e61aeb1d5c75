/*
 * Holds the editable fields of one text module; every setter passes its value on and calls
 * Geändert. Setters normalise input: null strings become "", and Kennung is also trimmed. The
 * constants may be null. ClearFields resets each field to the same value as its initializer, and
 * the subclass does the loading and saving.
 */
using System;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Felder eines Textbausteins (Zeile der Tabelle $TEXTBAUSTEINE$): Kennung und Nummer,
	/// Bezeichnung, Text und die Konstanten, mit denen er verbucht wird
	/// </summary>
	public abstract class TextbausteineItem : DALItem
	{
		protected Guid _ID=Guid.Empty;
		protected string _Kennung="";
		protected int _Nummer=0;
		protected string _Bezeichnung="";
		protected string _Text="";
		protected KonstantenItemView _Erlöskonto=null;
		protected KonstantenItemView _Warengruppe=null;
		protected KonstantenItemView _Umsatzsteuerschlüssel=null;
		protected KonstantenItemView _Mengeneinheit=null;

		/// <summary>
		/// Read-only here; only subclasses set _ID, for example in Refresh, New or Copy.
		/// </summary>
		public Guid ID
		{
			get { return _ID; }
		}

		public string Kennung
		{
			get { return _Kennung; }
			// Kennung is trimmed (" A " becomes "A"), while Bezeichnung and Text keep their
			// spaces.
			set { _Kennung=value==null ? "" : value.Trim(); Geändert(); }
		}

		public int Nummer
		{
			get { return _Nummer; }
			set { _Nummer=value; Geändert(); }
		}

		public string Bezeichnung
		{
			get { return _Bezeichnung; }
			set { _Bezeichnung=value==null ? "" : value; Geändert(); }
		}

		public string Text
		{
			get { return _Text; }
			set { _Text=value==null ? "" : value; Geändert(); }
		}

		public KonstantenItemView Erlöskonto
		{
			get { return _Erlöskonto; }
			set { _Erlöskonto=value; Geändert(); }
		}

		public KonstantenItemView Warengruppe
		{
			get { return _Warengruppe; }
			set { _Warengruppe=value; Geändert(); }
		}

		public KonstantenItemView Umsatzsteuerschlüssel
		{
			get { return _Umsatzsteuerschlüssel; }
			set { _Umsatzsteuerschlüssel=value; Geändert(); }
		}

		public KonstantenItemView Mengeneinheit
		{
			get { return _Mengeneinheit; }
			set { _Mengeneinheit=value; Geändert(); }
		}

		/// <summary>
		/// Resets to exactly the initial values of the field declarations.
		/// </summary>
		protected override void ClearFields()
		{
			_ID=Guid.Empty;
			_Kennung="";
			_Nummer=0;
			_Bezeichnung="";
			_Text="";
			_Erlöskonto=null;
			_Warengruppe=null;
			_Umsatzsteuerschlüssel=null;
			_Mengeneinheit=null;
		}
	}
}
