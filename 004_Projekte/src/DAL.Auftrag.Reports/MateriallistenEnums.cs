/*
 * Declares two enums of three members each, one choosing a kind of date and one choosing a price
 * basis.
 */
using System.Drawing.Printing;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Common.DBAL;
using DAL.Stammdaten;
using DAL.Konstante;

namespace DAL.Auftrag.Reports
{
	public enum Sortierdatum {Angebotsdatum, Lieferdatum, Auftragsdatum}
	public enum MateriallistenPreisgrundlage { Verkaufspreis, Einstandspreis, Nettopreis }
}
