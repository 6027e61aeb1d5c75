/*
 * Maps the supplier row of the $LIEFERANTENZUSATZDATEN$ table onto typed properties, built the
 * same way as the customer data. Spalten and Arten name the 13 columns and their kinds.
 * ZusatzdatenItem builds the SQL from them and converts the values, and every property reads or
 * writes by column name through the base helpers.
 */
using System;
using DBAL;
using DAL.Common;
using DAL.Konstante;

namespace DAL.Kontakte
{
	/// <summary>
	/// Lieferantendaten einer Adresse der Adressart L
	/// </summary>
	public class LieferantenzusatzdatenItem : ZusatzdatenItem
	{
		/// <summary>
		/// The names go straight into the SQL text and must match the strings used by the
		/// properties below.
		/// </summary>
		private static readonly string[] Spalten={"Preisliste", "Branche", "Lieferantengruppe", "Versandart", "Lieferbedingung", "Zahlungsbedingung", "Währung", "Sprache", "Wareneingangskontogruppe", "Umsatzsteuergruppe", "AnzahlBestellformulare", "Kundennummer", "VerrechnungskontoFIBU"};
		/// <summary>
		/// Parallel to Spalten: ten Konstante columns, then AnzahlBestellformulare as Zahl,
		/// Kundennummer as Text and VerrechnungskontoFIBU as Zahl.
		/// </summary>
		private static readonly Art[] Arten={Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Konstante, Art.Zahl, Art.Text, Art.Zahl};

		public LieferantenzusatzdatenItem(ServerConnection Connection, Tabellennamen Tabellennamen)
			: base(Connection, Tabellennamen, "$LIEFERANTENZUSATZDATEN$", Spalten, Arten)
		{
		}

		public KonstantenItemView Preisliste
		{
			// Null when nothing is stored or when the constant was not among those passed to
			// Refresh.
			get { return (KonstantenItemView)Wert("Preisliste"); }
			set { Setzen("Preisliste",value); }
		}

		public KonstantenItemView Branche
		{
			get { return (KonstantenItemView)Wert("Branche"); }
			set { Setzen("Branche",value); }
		}

		public KonstantenItemView Lieferantengruppe
		{
			get { return (KonstantenItemView)Wert("Lieferantengruppe"); }
			set { Setzen("Lieferantengruppe",value); }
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

		public KonstantenItemView Wareneingangskontogruppe
		{
			get { return (KonstantenItemView)Wert("Wareneingangskontogruppe"); }
			set { Setzen("Wareneingangskontogruppe",value); }
		}

		public KonstantenItemView Umsatzsteuergruppe
		{
			get { return (KonstantenItemView)Wert("Umsatzsteuergruppe"); }
			set { Setzen("Umsatzsteuergruppe",value); }
		}

		public double AnzahlBestellformulare
		{
			// 0 when NULL; it is stored as double even for a whole number of forms.
			get { return Zahl("AnzahlBestellformulare"); }
			set { Setzen("AnzahlBestellformulare",value); }
		}

		public string Kundennummer
		{
			// Kundennummer is a Text column here, so it is read and saved as a string and not as a
			// number.
			get { return Text("Kundennummer"); }
			set { Setzen("Kundennummer",value); }
		}

		public double VerrechnungskontoFIBU
		{
			get { return Zahl("VerrechnungskontoFIBU"); }
			set { Setzen("VerrechnungskontoFIBU",value); }
		}
	}
}
