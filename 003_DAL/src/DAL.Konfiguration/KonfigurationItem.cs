using System;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Felder einer Konfiguration (Zeile der Tabelle $KONFIGURATION$). Ein mit
	/// KonfigurationItem(Item) erzeugtes Item teilt Felder und Zustand mit Item: was es
	/// ändert, schreibt Item.Update() in die Datenbank.
	/// </summary>
	public class KonfigurationItem : DALItem
	{
		protected class Felder
		{
			public Guid ID=Guid.Empty;
			public KonfigurationKennung Kennung;
			public int Nummer;
			public string Bezeichnung="";
			public string Wert="";
			public DALItemState Zustand=DALItemState.Empty;
		}

		protected Felder _Felder;

		protected KonfigurationItem()
		{
			_Felder=new Felder();
		}

		public KonfigurationItem(KonfigurationItem Item)
		{
			_Felder=Item._Felder;
		}

		protected override DALItemState Zustand
		{
			get { return _Felder.Zustand; }
			set { _Felder.Zustand=value; }
		}

		public Guid ID
		{
			get { return _Felder.ID; }
		}

		public KonfigurationKennung Kennung
		{
			get { return _Felder.Kennung; }
		}

		public int Nummer
		{
			get { return _Felder.Nummer; }
		}

		public string Bezeichnung
		{
			get { return _Felder.Bezeichnung; }
		}

		public string Wert
		{
			get { return _Felder.Wert; }
			set { _Felder.Wert=value==null ? "" : value; Geändert(); }
		}

		protected override void ClearFields()
		{
			_Felder.ID=Guid.Empty;
			_Felder.Kennung=(KonfigurationKennung)0;
			_Felder.Nummer=0;
			_Felder.Bezeichnung="";
			_Felder.Wert="";
		}

		protected override void InsertRow()
		{
			throw new InvalidOperationException("Nur eine Konfiguration wird gespeichert.");
		}

		protected override void UpdateRow()
		{
			throw new InvalidOperationException("Nur eine Konfiguration wird gespeichert.");
		}

		protected override void DeleteRow()
		{
			throw new InvalidOperationException("Nur eine Konfiguration wird gelöscht.");
		}

		/// <summary>
		/// Name der Kennung in der Datenbank: bei Zweitnamen der zuerst erklärte Name
		/// </summary>
		internal static string KennungText(KonfigurationKennung Kennung)
		{
			foreach(System.Reflection.FieldInfo f in typeof(KonfigurationKennung).GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Static))
				if((KonfigurationKennung)f.GetValue(null)==Kennung)
					return f.Name;
			return Kennung.ToString();
		}
	}
}
