/*
 * Holds string and integer Von/Bis bounds for Artikel, Artikelcode, Warengruppe,
 * Artikelbezeichnung and Matchcode, and a Sortierkriterium string. It names the price list three
 * ways, as a Guid, a number and a label, and also carries a Kunde contact item and a
 * NurVerkaufskonditionen flag.
 */
using System;
using System.Drawing.Text;
using DAL.Common.Reports;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konstante;
using DAL.Statistik.DBAL;
using DAL.Kontakte;

namespace DAL.Statistik.Reports
{
	public struct VerkaufspreislisteReportRestrictions
	{
		public string Sortierkriterium;
		public string ArtikelVon;
		public string ArtikelBis;
		public string ArtikelcodeVon;
		public string ArtikelcodeBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string ArtikelbezeichnungVon;
		public string ArtikelbezeichnungBis;
		public string MatchcodeVon;
		public string MatchcodeBis;
		public Guid Preisliste;
		public int PreislisteNummer;
		public string Preislistebezeichung;
		public KontakteItemView Kunde;
		public bool NurVerkaufskonditionen;
	}
}
