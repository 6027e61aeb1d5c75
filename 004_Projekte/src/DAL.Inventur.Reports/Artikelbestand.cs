/*
 * Prints a stock report for a filtered inventory list, either with each article's current stock or
 * as a count sheet with blank lines for hand-written quantities. The constructor builds the
 * heading and filter description, fetches and sorts the list through fd.InventurViewList, copies
 * it into an array and defines five columns. Print is called once per page. It draws headers and
 * then rows from the shared iIndex until the bottom margin is reached, and it returns true while
 * more pages are needed.
 */
using System;
using DAL.Artikel;
using DAL.Statistik.Reports;
using DAL.Konstante;

using DAL.Firmendaten;
using DAL.Common.Reports;


namespace DAL.Inventur.Reports
{
    public class Artikelbestand : MLReport
	{
        /// <summary>
        /// A snapshot of the list taken in the constructor. Its order is fixed from then on, and
        /// iIndex walks through it across successive Print calls.
        /// </summary>
        InventurItemView[] Inventureinträge;
        bool Zählliste = false;
        /// <summary>
        /// Extra vertical space added before every row. It is 0 by default and 10 only on a count
        /// sheet whose project switch contains "FLIESEN".
        /// </summary>
        int Zähllistezeilenabstand = 0;


        public Artikelbestand (
            FirmenDaten fd, 
            KonstantenItemView LagerVon, KonstantenItemView LagerBis, 
            KonstantenItemView WarengruppVon, KonstantenItemView WarengruppeBis,
            string LagerplatzVon, string LagerplatzBis,
            string ArtikelnummerVon, string ArtikelnummerBis, 
            DateTime Inventurstichtag,
            InventurViewListSortColumns SortColumn,
            bool zaehlliste)
            : base(Drucker.Standard)
        {
            Zählliste = zaehlliste;
            if (Zählliste)
            {
                Überschrift= "Inventuraufnahmeliste (Zählliste) vom " + DateTime.Today.ToShortDateString();                
                // This is a case-sensitive substring test on the switch text, so "fliesen" in
                // lower case does not widen the rows.
                if (fd.Projektschalter(ProjektschalterID.Ware_Treuhand).IndexOf("FLIESEN") != -1) 
                {
                    Zähllistezeilenabstand = 10;
                }

            }
            else
            {
                Überschrift= "Abspeichern des Artikelbestandes vom " + DateTime.Today.ToShortDateString();
            }


			#region Listenbeschreibung generieren
            ListenbeschreibungText = "Inventurstichtag:";
            Listenbeschreibung = Inventurstichtag.ToLongDateString();
            // When both warehouse bounds compare equal with ==, a single line shows the number and
            // name. Otherwise only the two numbers are shown as a range.
            if (LagerVon == LagerBis)
                Listenbeschreibung = Listenbeschreibung + "\nLager: " + LagerVon.Nummer + " " + LagerVon.Bezeichnung;
            else
                Listenbeschreibung = Listenbeschreibung + "\nLager von " + LagerVon.Nummer + " bis " + LagerBis.Nummer;
            Listenbeschreibung = Listenbeschreibung + "\nLagerplatz von " + LagerplatzVon + " bis " + LagerplatzBis;
            Listenbeschreibung = Listenbeschreibung + "\nWarengruppe von " + WarengruppVon.Nummer + " bis " + WarengruppeBis.Nummer;
            // Article numbers are shown through ArtikelnummerConverter.ToView, while the query on
            // the next line receives the raw values.
            Listenbeschreibung = Listenbeschreibung + "\nArtikel von " + ArtikelnummerConverter.ToView(ArtikelnummerVon) + " bis " + ArtikelnummerConverter.ToView(ArtikelnummerBis);
            #endregion
            InventurViewList lInventur = fd.InventurViewList(LagerVon, LagerBis, WarengruppVon, WarengruppeBis, LagerplatzVon, LagerplatzBis, ArtikelnummerVon, ArtikelnummerBis, Inventurstichtag);
            // The sort column is set before the items are copied out, so the array captures
            // whatever order the list applies for that column.
            lInventur.SortColumn = SortColumn;
            this.Inventureinträge = new InventurItemView[lInventur.Count];
            // Each element is cast to InventurItemView, so any other element type throws
            // InvalidCastException here.
            for (int i=0;i<Inventureinträge.Length;i++) Inventureinträge[i] = (InventurItemView) lInventur[i];
  
			//Spalten erzeugen
			this.Spalten = new Spalte[5];
			// The column order must match the order of the values in the row array built in Print.
			this.Spalten[0] = new Spalte("WGR", 15, false, sfRight);
			this.Spalten[1] = new Spalte("LG-PL.", 15, false, sfLeftTrim);
			this.Spalten[2] = new Spalte("Artikel", 15, false, sfRight);
			this.Spalten[3] = new Spalte("Bezeichnung", 0, true, true, sfLeftTrim);
			this.Spalten[4] = new Spalte("Bestand", 35, false, sfRight);
		}



        protected override bool Print(int Pagenumber)
        {
            //nur einmalig für den ersten Pagebreak ist iIndex noch nicht 
            //initialisiert und muss daher auf null gesetzt werden
            if (Pagenumber==1) iIndex = 0;

            //TOP-Margin der Seite
            float yPos = this.Margins.Top;

            //Reportheader. Nur bei der ersten Seite
            if (Pagenumber==1)yPos = this.DrawReportHeader(yPos);

            //Spaltenüberschrift
            yPos = this.DrawPageHeader(yPos);
			yPos += 4;

            //Schnittrand
            float TempHeight = DrawCutItems(StandardFont, yPos);
            // Cut marks may extend below the header. In that case, rows start 2 units below the
            // marks instead.
            if (TempHeight > yPos) yPos = TempHeight+2;

                
                
             while (this.iIndex  < this.Inventureinträge.Length)
                {
     
                    // A row is printed only if it fits with its spacing. For example, yPos 700,
                    // text height 12 and spacing 10 give 722, which exceeds a bottom margin of
                    // 720. The method then returns true and the same row starts the next page,
                    // because iIndex has not advanced.
                    if (yPos + (this.TextHeight(MLReport.StandardFont) + Zähllistezeilenabstand) > this.Margins.Bottom)
                    {
                        //Die aktuelle Seite ist zu Ende -> return true;
                        return true;
                    }
                    InventurItemView i = this.Inventureinträge[iIndex] ;

                    //Zeile drucken
                    object[] obj = {i.Warengruppe, i.Lagerplatz, i.Artikelnummer, i.Bezeichnung, Zählliste? "__________,____": MengenString(i.Bestand,2)};

					// The spacing goes above the row, so it is already counted in the fit test.
					yPos += Zähllistezeilenabstand;

                    yPos = base.DrawItemsLine(obj, 
                                                MLReport.StandardFont, yPos, 0);
                    yPos = yPos + 2;

                    iIndex++;
                }

            if (iIndex < Inventureinträge.Length) return true;
            // This is reached once all rows are printed. With an empty list, the first page holds
            // only the headers and this footer, whose result decides whether another page follows.
            return DrawReportFooter(yPos);
        }

	}
}
