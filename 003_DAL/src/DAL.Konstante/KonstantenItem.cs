/*
 * Holds the editable fields of one constant row. Every setter normalizes its value and then calls
 * Geändert(), and ClearFields resets every field to its start value. ID and Steuerkonstante have
 * no public setter, so only derived classes can fill them.
 */
using System;
using DAL.Common;

namespace DAL.Konstante
{
	/// <summary>
	/// Felder einer Konstante (Zeile der Tabelle $KONSTANTEN$)
	/// </summary>
	public abstract class KonstantenItem : DALItem
	{
		protected Guid _ID=Guid.Empty;
		protected string _Kennung="";
		protected int _Nummer=0;
		protected string _Bezeichnung="";
		protected string _Wert="";
		protected bool _Steuerkonstante=false;

		public Guid ID
		{
			get { return _ID; }
		}

		public string Kennung
		{
			get { return _Kennung; }
			// Only Kennung is trimmed; Bezeichnung and Wert keep surrounding spaces and only map
			// null to "".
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

		public string Wert
		{
			get { return _Wert; }
			set { _Wert=value==null ? "" : value; Geändert(); }
		}

		/// <summary>
		/// Vom Programm gebrauchte Konstante: Kennung und Nummer fest, nicht löschbar
		/// </summary>
		public bool Steuerkonstante
		{
			get { return _Steuerkonstante; }
		}

		protected override void ClearFields()
		{
			// These are the same values the field initializers use, so a cleared item looks like a
			// newly constructed one.
			_ID=Guid.Empty;
			_Kennung="";
			_Nummer=0;
			_Bezeichnung="";
			_Wert="";
			_Steuerkonstante=false;
		}
	}
}
