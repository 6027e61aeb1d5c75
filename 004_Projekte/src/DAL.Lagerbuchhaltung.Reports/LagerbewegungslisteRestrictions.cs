/*
 * Holds Von/Bis bounds for Satzart and Lager as constant items, Artikel and Lagerplatz as strings,
 * a date range, a numeric Abgänge_grösser value, a Sortierkriterium string and a Kopfblatt flag. A
 * copy of the struct shares the same KonstantenItemView objects.
 */
using System;
using DAL.Lagerbuchhaltung.DBAL;
using DAL.Common.Reports;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstante;

namespace DAL.Lagerbuchhaltung.Reports
{
	public struct LagerbewegungslisteRestrictions
	{
		public KonstantenItemView SatzartVon;
		public KonstantenItemView SatzartBis;
		public KonstantenItemView LagerVon;
		public KonstantenItemView LagerBis;
		public string ArtikelVon;
		public string ArtikelBis;
		public string LagerplatzVon;
		public string LagerplatzBis;
		public double Abgänge_grösser;
		public string Sortierkriterium;
		public DateTime DatumVon;
		public DateTime DatumBis;
		public bool Kopfblatt;
	}
}
