/*
 * Holds Von/Bis bounds for Lager, Lagerplatz, Warengruppe and Artikel, a Sortierkriterium string
 * and three flags as public fields with no logic. As a struct, it is copied on each assignment.
 */
using DAL.Lagerbuchhaltung.DBAL;
using DAL.Common.Reports;
using DAL.Common;
using System.Windows.Forms;
using DAL.Common.DBAL;

namespace DAL.Lagerbuchhaltung.Reports
{
	public struct LagerbestandslisteRestrictions
	{
		public int LagerVon;
		public int LagerBis;
		public string LagerplatzVon;
		public string LagerplatzBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string ArtikelVon;
		public string ArtikelBis;
		public string Sortierkriterium;
		public bool Kopfblatt;
		public bool LagerabbuchungBeiLSDruck;
		public bool MitPreis;
	}
}
