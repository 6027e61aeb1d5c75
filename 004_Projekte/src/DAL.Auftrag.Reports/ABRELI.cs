/*
 * Picks the concrete MLReport for a document by searching the project switch string for a fixed
 * series of substrings. Each Create overload returns the first matching project report, or
 * Standard_ABRELI when none match. The two overloads differ only in forwarding FirmenLogo_drucken
 * to the chosen constructor.
 */
using System;
using System.Data;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;


namespace DAL.Auftrag.Reports
{
	public class ABRELI
	{
		
		/// <summary>
		/// The tests run in order and are case-sensitive substring searches, so the first match
		/// wins: a switch string containing both "RIST" and "FLIESEN" yields RistABRELI. Any longer
		/// token that contains "RIST" also matches. A null Projektschalter throws
		/// NullReferenceException at the first IndexOf.
		/// </summary>
		public static MLReport Create(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter)
		{
			if(Projektschalter.IndexOf("RIST") != -1)
				return new RistABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else if(Projektschalter.IndexOf("SELSATRO") != -1)
				return new Selsatro_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else if(Projektschalter.IndexOf("MIBEDOR") != -1)
				return new SELLERO_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else if(Projektschalter.IndexOf("VELNOLOR") != -1)
				return new Velnolor_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else if(Projektschalter.IndexOf("FLIESEN") != -1)
				return new Fliesen_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else if(Projektschalter.IndexOf("VALDAREL") != -1)
				return new Valdarel_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
			else
				return new Standard_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter);
		}

		/// <summary>
		/// Uses the same selection order as the overload above, and the flag goes unchanged to
		/// whichever constructor is chosen.
		/// </summary>
		public static MLReport Create(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool FirmenLogo_drucken)
		{
			if(Projektschalter.IndexOf("RIST") != -1)
				return new RistABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else if(Projektschalter.IndexOf("SELSATRO") != -1)
				return new Selsatro_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else if(Projektschalter.IndexOf("MIBEDOR") != -1)
				return new SELLERO_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else if(Projektschalter.IndexOf("VELNOLOR") != -1)
				return new Velnolor_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else if(Projektschalter.IndexOf("FLIESEN") != -1)
				return new Fliesen_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else if(Projektschalter.IndexOf("VALDAREL") != -1)
				return new Valdarel_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
			else
				return new Standard_ABRELI(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken);
		}
	}
}
