using System;
using DAL.Konstante;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Eine Auswahl von Adressen mit Von-/Bis-Grenzen (für die Exporte). Leere Texte und
	/// null begrenzen nicht; die Kundenfelder und Vertreter kommen aus den Kundenzusatzdaten.
	/// </summary>
	public class KontakteSelektion
	{
		public Adressart? Adressart;
		public int AdresseVon;
		public int AdresseBis;
		public KonstantenItemView AdressartVon;
		public KonstantenItemView AdressartBis;
		public string AdressgruppeVon="";
		public string AdressgruppeBis="";
		public string PLZVon="";
		public string PLZBis="";
		public KonstantenItemView BrancheVon;
		public KonstantenItemView BrancheBis;
		public KonstantenItemView KundengruppeVon;
		public KonstantenItemView KundengruppeBis;
		public KonstantenItemView PreislisteVon;
		public KonstantenItemView PreislisteBis;
		public KonstantenItemView VerkaufsgebietVon;
		public KonstantenItemView VerkaufsgebietBis;
		public int VertreterVon;
		public int VertreterBis;

		/// <summary>
		/// Nur Adressen mit mindestens einem dieser Werbecodes; null oder keiner = alle
		/// </summary>
		public KonstantenViewList WerbeCodes;
	}
}
