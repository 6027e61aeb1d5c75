/*
 * Maps the customer row of the $KUNDENZUSATZDATEN$ table onto typed properties. The class itself
 * only supplies the column names and their kinds. ZusatzdatenItem uses them to build the SELECT,
 * INSERT and UPDATE statements and to convert values while loading. Each property reads or writes
 * through the base helpers by column name, and every write goes through Setzen, which also marks
 * the item changed and raises Changed.
 */
using System;
using DBAL;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Kontakte
{
	/// <summary>
	/// Kundendaten einer Adresse der Adressart K: Konditionen, Belegdruck, Buchhaltung, Vertreter
	/// </summary>
	public class KundenzusatzdatenItem : ZusatzdatenItem
	{
		/// <summary>
		/// These names go straight into the SQL text of the base class, so each one must be a real
		/// column of the table. Each property must also pass exactly the same string, or it reads
		/// no value and writes a parameter the statements do not use.
		/// </summary>
		private static readonly string[] Spalten={"Preisliste", "Branche", "Kundengruppe", "Versandart", "Lieferbedingung", "Zahlungsbedingung", "Währung", "Sprache", "Verkaufsgebiet", "Rechnungsart", "Erlöskontogruppe", "Bankverbindungstext", "Umsatzsteuergruppe", "Umsatzsteuerbefreiungstext", "Anzahl_Rechnungen", "Anzahl_Auftragsbest", "Anzahl_Lieferscheine", "Anzahl_Angebote", "VerrechnungskontoFIBU", "UID_NR", "BLZ", "Konto", "Kreditlimit", "Vertreter1", "Vertreter2", "PfandBerechnen", "HogastMNR", "HogastGLN", "BN_Preis", "FASteuernummer", "Abgabenkonto", "Vollmacht"};
		/// <summary>
		/// This array runs parallel to Spalten: entry i is the kind of column i, and both have 32
		/// entries. Konstante columns are resolved into KonstantenItemView during Refresh, and
		/// Kontakt columns are loaded as KontakteItemView.
		/// </summary>
		private static readonly Art[] Arten={Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Zahl, Art.Zahl, Art.Zahl, Art.Zahl, Art.Zahl, Art.Text, Art.Zahl, Art.Text, Art.Zahl, Art.Kontakt, Art.Kontakt, Art.JaNein, Art.Zahl, Art.Text, Art.JaNein, Art.Text, Art.Text, Art.Text};

		/// <summary>
		/// The table name and the two arrays are passed on unchanged; the base class keeps
		/// references to the static arrays.
		/// </summary>
		public KundenzusatzdatenItem(ServerConnection Connection, Tabellennamen Tabellennamen)
			: base(Connection, Tabellennamen, "$KUNDENZUSATZDATEN$", Spalten, Arten)
		{
		}

		public KonstantenItemView Preisliste
		{
			// Null when the column was NULL, when no row exists, or when the stored ID was not
			// among the constants handed to Refresh.
			get { return (KonstantenItemView)Wert("Preisliste"); }
			set { Setzen("Preisliste",value); }
		}

		public KonstantenItemView Branche
		{
			get { return (KonstantenItemView)Wert("Branche"); }
			set { Setzen("Branche",value); }
		}

		public KonstantenItemView Kundengruppe
		{
			get { return (KonstantenItemView)Wert("Kundengruppe"); }
			set { Setzen("Kundengruppe",value); }
		}

		public KonstantenItemView Versandart
		{
			get { return (KonstantenItemView)Wert("Versandart"); }
			set { Setzen("Versandart",value); }
		}

		public KonstantenItemView Lieferbedingung
		{
			get { return (KonstantenItemView)Wert("Lieferbedingung"); }
			set { Setzen("Lieferbedingung",value); }
		}

		public KonstantenItemView Zahlungsbedingung
		{
			get { return (KonstantenItemView)Wert("Zahlungsbedingung"); }
			set { Setzen("Zahlungsbedingung",value); }
		}

		public KonstantenItemView Währung
		{
			get { return (KonstantenItemView)Wert("Währung"); }
			set { Setzen("Währung",value); }
		}

		public KonstantenItemView Sprache
		{
			get { return (KonstantenItemView)Wert("Sprache"); }
			set { Setzen("Sprache",value); }
		}

		public KonstantenItemView Verkaufsgebiet
		{
			get { return (KonstantenItemView)Wert("Verkaufsgebiet"); }
			set { Setzen("Verkaufsgebiet",value); }
		}

		public KonstantenItemView Rechnungsart
		{
			get { return (KonstantenItemView)Wert("Rechnungsart"); }
			set { Setzen("Rechnungsart",value); }
		}

		public KonstantenItemView Erlöskontogruppe
		{
			get { return (KonstantenItemView)Wert("Erlöskontogruppe"); }
			set { Setzen("Erlöskontogruppe",value); }
		}

		public KonstantenItemView Bankverbindungstext
		{
			get { return (KonstantenItemView)Wert("Bankverbindungstext"); }
			set { Setzen("Bankverbindungstext",value); }
		}

		public KonstantenItemView Umsatzsteuergruppe
		{
			get { return (KonstantenItemView)Wert("Umsatzsteuergruppe"); }
			set { Setzen("Umsatzsteuergruppe",value); }
		}

		public KonstantenItemView Umsatzsteuerbefreiungstext
		{
			get { return (KonstantenItemView)Wert("Umsatzsteuerbefreiungstext"); }
			set { Setzen("Umsatzsteuerbefreiungstext",value); }
		}

		/// <summary>
		/// Zahl returns 0 for NULL and converts whatever numeric type the column delivers to
		/// double; the setter stores the double as given.
		/// </summary>
		public double Anzahl_Rechnungen
		{
			get { return Zahl("Anzahl_Rechnungen"); }
			set { Setzen("Anzahl_Rechnungen",value); }
		}

		public double Anzahl_Auftragsbest
		{
			get { return Zahl("Anzahl_Auftragsbest"); }
			set { Setzen("Anzahl_Auftragsbest",value); }
		}

		public double Anzahl_Lieferscheine
		{
			get { return Zahl("Anzahl_Lieferscheine"); }
			set { Setzen("Anzahl_Lieferscheine",value); }
		}

		public double Anzahl_Angebote
		{
			get { return Zahl("Anzahl_Angebote"); }
			set { Setzen("Anzahl_Angebote",value); }
		}

		public double VerrechnungskontoFIBU
		{
			get { return Zahl("VerrechnungskontoFIBU"); }
			set { Setzen("VerrechnungskontoFIBU",value); }
		}

		/// <summary>
		/// Text casts the stored value to string, so this column must be read as a string.
		/// </summary>
		public string UID_NR
		{
			get { return Text("UID_NR"); }
			set { Setzen("UID_NR",value); }
		}

		/// <summary>
		/// BLZ is a Zahl column, so it is handled as a double and not as text.
		/// </summary>
		public double BLZ
		{
			get { return Zahl("BLZ"); }
			set { Setzen("BLZ",value); }
		}

		public string Konto
		{
			get { return Text("Konto"); }
			set { Setzen("Konto",value); }
		}

		public double Kreditlimit
		{
			get { return Zahl("Kreditlimit"); }
			set { Setzen("Kreditlimit",value); }
		}

		public KontakteItemView Vertreter1
		{
			// Null when the stored ID has no matching $ADRESSEN$ row. On saving, a view whose ID
			// is Guid.Empty is written as NULL.
			get { return (KontakteItemView)Wert("Vertreter1"); }
			set { Setzen("Vertreter1",value); }
		}

		public KontakteItemView Vertreter2
		{
			get { return (KontakteItemView)Wert("Vertreter2"); }
			set { Setzen("Vertreter2",value); }
		}

		public bool PfandBerechnen
		{
			// A column without a value reads as false and is saved as false, never as NULL.
			get { return JaNein("PfandBerechnen"); }
			set { Setzen("PfandBerechnen",value); }
		}

		/// <summary>
		/// HogastMNR is a Zahl column, while HogastGLN below is a Text column.
		/// </summary>
		public double HogastMNR
		{
			get { return Zahl("HogastMNR"); }
			set { Setzen("HogastMNR",value); }
		}

		public string HogastGLN
		{
			get { return Text("HogastGLN"); }
			set { Setzen("HogastGLN",value); }
		}

		public bool BN_Preis
		{
			get { return JaNein("BN_Preis"); }
			set { Setzen("BN_Preis",value); }
		}

		public string FASteuernummer
		{
			get { return Text("FASteuernummer"); }
			set { Setzen("FASteuernummer",value); }
		}

		public string Abgabenkonto
		{
			get { return Text("Abgabenkonto"); }
			set { Setzen("Abgabenkonto",value); }
		}

		public string Vollmacht
		{
			get { return Text("Vollmacht"); }
			set { Setzen("Vollmacht",value); }
		}
	}
}
