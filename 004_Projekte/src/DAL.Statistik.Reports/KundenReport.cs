/*
 * Holds the same Kunde, Vertreter, Branche, Kundengruppe, Verkaufsgebiet, Warengruppe, Artikel and
 * date ranges as ArtikelReportRestrictions, plus print and Verdichten switches. It adds
 * RechnungVerdichten and KundennummerVerdichten but has no PLZ range and no Artikelnummerliste
 * fields.
 */
using System;
using System.Drawing.Text;
using DAL.Common.Reports;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Statistik.DBAL;

namespace DAL.Statistik.Reports
{
	public struct KundenReportRestrictions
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
		public bool WarengruppeVerdichten;
		public bool KundennummerVerdichten;
		public string ArtikelVon;
		public string ArtikelBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public bool InklAktuelleAuftraege;
		public bool ArtikelnummerVerdichten;
		public bool RechnungVerdichten;
		public bool WarenEmpfaenger;
	}
}
