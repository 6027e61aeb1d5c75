/*
 * Holds selection bounds as Von/Bis pairs: integer ranges for Kunde, Vertreter, Branche,
 * Kundengruppe, Verkaufsgebiet and Warengruppe, string ranges for Artikel and PLZ, and a date
 * range. It also carries two Artikelnummerliste strings, a Sortierkriterium string, and switches
 * for printing, three kinds of Verdichten, current orders and Warenempfänger. All are public
 * fields with no logic.
 */
using System;
using System.Drawing.Text;
using DAL.Common.Reports;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Statistik.DBAL;

namespace DAL.Statistik.Reports
{
	public struct ArtikelReportRestrictions
	{
		public int KundeVon;
		public int KundeBis;
		public int VertreterVon;
		public int VertreterBis;
		public int BrancheVon;
		public int BrancheBis;
		public int KundengruppeVon;
		public int KundengruppeBis;
		public int VerkaufsgebietVon;
		public int VerkaufsgebietBis;
		public bool Rohaufschlag;
		public string Sortierkriterium;
		public DateTime DatumVon;
		public DateTime DatumBis;
		public bool KopfblattDrucken;
		public bool ArtikelnummerVerdichten;
		public bool WarengruppeVerdichten;
		public bool KdNrVerdichten;
		public string ArtikelVon;
		public string ArtikelBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string PLZVon;
		public string PLZBis;
		public string Artikelnummerliste;
		public string ArtikelnummerlisteDB;
		public bool InklAktuelleAuftraege;
		public bool WarenEmpfaenger;
	}
}
