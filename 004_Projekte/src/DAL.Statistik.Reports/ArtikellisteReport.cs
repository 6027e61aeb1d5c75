/*
 * Holds string Von/Bis bounds for Artikel, Matchcode, Artikelcode and Artikelbezeichnung, an
 * integer Warengruppe range and a Sortierkriterium string, as public fields with no logic.
 */
using System.Drawing.Text;
using DAL.Common.Reports;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;

namespace DAL.Statistik.Reports
{
	public struct ArtikellisteReportRestrictions
	{
		public string ArtikelVon;
		public string ArtikelBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string MatchcodeVon;
		public string MatchcodeBis;
		public string ArtikelcodeVon;
		public string ArtikelcodeBis;
		public string ArtikelbezeichnungVon;
		public string ArtikelbezeichnungBis;
		public string Sortierkriterium;
	}
}
