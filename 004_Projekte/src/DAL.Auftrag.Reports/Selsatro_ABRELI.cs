/*
 * Prints an order, delivery-note or invoice document as a paged report on top of Standard_ABRELI.
 * The constructor loads the display configuration for the document type, falling back to
 * Auftragsart 0 when none is stored for the current one. Unless the document is a
 * Konsigantionsrechnung, it moves every position whose Warengruppe starts with "900" or "901"
 * behind all other positions. It also pre-sums the "Gebinde" and "Getränke" totals that the footer
 * later prints. Print is called once per page and keeps its progress in fields (iIndex, Übertrag,
 * the summation-position lists and counters), so each call resumes where the previous page stopped
 * and finally hands over to DrawReportFooter, which uses DrawWarengruppenZusammenfassung and
 * DrawAuftrassummen. Position lines use Courier New, headers use the original StandardFont and the
 * totals block uses Times New Roman; the methods that swap MLReport.StandardFont set the previous
 * font back before they finish.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using DAL;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Stammdaten;

namespace DAL.Auftrag.Reports
{
    /// <summary>
    /// Report: Rechnung
    /// </summary>
    public class Selsatro_ABRELI : Standard_ABRELI
    {
        #region Definitionen

        /// <summary>
        /// Column count when prices or sums are shown; it matches the indices 0 to 8 assigned in
        /// InitReport and the nine-slot row arrays used in Print.
        /// </summary>
        private const int colAnzahl = 9;
        /// <summary>
        /// Column count without prices: only quantity, its sign, unit and description (indices 0 to
        /// 3) exist, so InitReport must stop before writing index 4.
        /// </summary>
        private const int colAnzahlOhnePreis = 4;
        /// <summary>
        /// Family name of MLReport.StandardFont, captured as the last step of the constructor.
        /// </summary>
        private string originalFontFamily = "";
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Becomes true at the first position whose Warengruppe starts with "9" and is reset on
        /// page 1, so the extra gap before that block is inserted only once per print run.
        /// </summary>
        protected bool Warengruppe900 = false;

        /// <summary>
        /// Set in the constructor while positions are split; it stays false for a
        /// Konsigantionsrechnung because the split is skipped there, and then Print adds no gap
        /// before the "9" block.
        /// </summary>
        private bool HasNotWGRP900Pos = false;

        #endregion

        #region Methoden
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="fd">Firmendaten</param>
        /// <param name="dsBeleg">Dataset mit den Belegdaten</param>
        /// <param name="_Belegart">Belegart: Auftrag, Lieferschein oder Rechnung</param>
        /// <param name="Drucker">Drucker, auf welchem gedruckt werden soll</param>
        public Selsatro_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter) : base(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
        {
            // Every later method casts this company data to FirmenStammdaten to read form texts
            // and configuration.
            this.fd = fd;

            // True when the project switch string for Projekte contains "SPEDITION" anywhere;
            // Print then checks for extra room before drawing a delivery-note header.
            Spedition = ((FirmenStammdaten)fd).Projektschalter(ProjektschalterID.Projekte).IndexOf("SPEDITION") > -1;

            ProjektschalterKunde = Projektschalter;

            // The configuration is opened on the company's server connection and table names;
            // which key is loaded depends on the document type below.
            DAL.Konfiguration.Konfiguration k = new DAL.Konfiguration.Konfiguration(((FirmenStammdaten) fd).Database.ServerConnection, ((FirmenStammdaten) fd).Tabellennamen);

            // Chooses the displayed-fields key for the current Auftragsart; Auftragsbestätigung
            // and any other type fall through to the delivery-note key in this first chain.
            if(_Belegart == Belegart.Rechnung)
                k.Refresh(KonfigurationKennung.AngezeigteFelderRech, Auftragsart);
            else if(_Belegart == Belegart.Lieferschein)
                k.Refresh(KonfigurationKennung.AngezeigteFelderLief, Auftragsart);
            else if(_Belegart == Belegart.Lieferscheinmonatsrechnung)
                k.Refresh(KonfigurationKennung.AngezeigteFelderLMRech, Auftragsart);
            else if(_Belegart == Belegart.Konsigantionsrechnung)
                k.Refresh(KonfigurationKennung.AngezeigteFelderKons, Auftragsart);
            else
                k.Refresh(KonfigurationKennung.AngezeigteFelderLief, Auftragsart);

            // When nothing is stored for that Auftragsart, the key is reloaded with Auftragsart 0;
            // unlike the first chain, Auftragsbestätigung gets its own key here.
            if(k.Empty)
            {
                if(_Belegart == Belegart.Rechnung)
                    k.Refresh(KonfigurationKennung.AngezeigteFelderRech, 0);
                else if(_Belegart == Belegart.Lieferschein)
                    k.Refresh(KonfigurationKennung.AngezeigteFelderLief, 0);
                else if(_Belegart == Belegart.Lieferscheinmonatsrechnung)
                    k.Refresh(KonfigurationKennung.AngezeigteFelderLMRech, 0);
                else if(_Belegart == Belegart.Konsigantionsrechnung)
                    k.Refresh(KonfigurationKennung.AngezeigteFelderKons, 0);
                else if(_Belegart == Belegart.Auftragsbestätigung)
                    k.Refresh(KonfigurationKennung.AngezeigteFelderAB, 0);
                else
                    k.Refresh(KonfigurationKennung.AngezeigteFelderLief, 0);
            }

            // Any exception while reading the items switches to the fixed defaults of no logo and
            // a printed customer number.
            try
            {
                BelegKonfigurationItem bki = new BelegKonfigurationItem(k);

                FirmenLogoDrucken = bki[BelegKonfigId.FirmenlogoDrucken];
                Kundennummer_andrucken = bki[BelegKonfigId.Kundennummer];
            }
            catch
            {
                FirmenLogoDrucken = false;
                Kundennummer_andrucken = true;
            }

            // The order date is never printed with this layout, whatever the configuration says.
            Bestelldatum_andrucken = false;

            // Two fixed buckets filled below; DrawAuftrassummen reads them by these keys, while
            // the footer height and DrawWarengruppenZusammenfassung skip them.
            WarengruppenSummierungen.Add("Gebinde", 0.0);
            WarengruppenSummierungen.Add("Getränke", 0.0);

            // For a Konsigantionsrechnung the positions keep their incoming order and are not
            // split.
            if(_Belegart != Belegart.Konsigantionsrechnung)
            {
                System.Collections.ArrayList ZeilenMitWGrp = new System.Collections.ArrayList();
                System.Collections.ArrayList ZeilenInklusiveGebinde = new System.Collections.ArrayList();

                foreach(Positionszeile pz in Positionszeilen)
                {
                    // A position counts as container group when its Warengruppe begins with "900"
                    // or "901"; for example "9005" goes to the container list, while "9100" and
                    // "120" go to the normal list.
                    if(pz.Warengruppe.StartsWith("9") && (pz.Warengruppe.Substring(0, 3) == "900" ||
                        pz.Warengruppe.Substring(0, 3) == "901"))
                        ZeilenInklusiveGebinde.Add(pz);
                    else
                    {
                        // Any single position outside 900/901 is enough to set the flag.
                        HasNotWGRP900Pos = true;
                        ZeilenMitWGrp.Add(pz);
                    }
                }

                // The two lists are sorted separately with PositionszeilenComparer, so the
                // comparer can never move a container position ahead of a normal one.
                ZeilenMitWGrp.Sort(new PositionszeilenComparer());
                ZeilenInklusiveGebinde.Sort(new PositionszeilenComparer());

                // The array is rebuilt with exactly the combined count: normal positions fill the
                // first indices, the container positions follow, and none is lost.
                Positionszeilen = new Positionszeile[ZeilenMitWGrp.Count + ZeilenInklusiveGebinde.Count];

                int z = 0;

                foreach(Positionszeile pz in ZeilenMitWGrp)
                {
                    Positionszeilen[z] = pz;
                    z++;
                }

                foreach(Positionszeile pz in ZeilenInklusiveGebinde)
                {
                    Positionszeilen[z] = pz;
                    z++;
                }
            }

            // Runs over all positions before any page is printed, so both buckets hold document
            // totals; each position adds its net value Positionspreis − KonditionenrabattWert −
            // SonderrabattWert + BiersteuerWert, for example 100 − 5 − 2 + 1 = 94.
            foreach(Positionszeile pz in Positionszeilen)
            {
                if(pz.Warengruppe.StartsWith("9") && (pz.Warengruppe.Substring(0, 3) == "900" ||
                    pz.Warengruppe.Substring(0, 3) == "901"))
                {
                    double d = (double) WarengruppenSummierungen["Gebinde"];

                    d += pz.Positionspreis - pz.KonditionenrabattWert - pz.SonderrabattWert + pz.BiersteuerWert;

                    WarengruppenSummierungen["Gebinde"] = d;
                }
                else
                {
                    // Only positions whose Artikelnummer parses as an integer below 780 go to
                    // "Getränke"; markers such as "__POS__" make Int32.Parse throw and are skipped
                    // by the empty catch, and numbers of 780 or more land in neither bucket.
                    try
                    {
                        int num = Int32.Parse(pz.Artikelnummer);

                        if(num < 780)
                        {
                            double d = (double) WarengruppenSummierungen["Getränke"];

                            d += pz.Positionspreis - pz.KonditionenrabattWert - pz.SonderrabattWert + pz.BiersteuerWert;

                            WarengruppenSummierungen["Getränke"] = d;
                        }
                    }
                    catch {}
                }
            }

            originalFontFamily = MLReport.StandardFont.FontFamily.Name;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="fd">Firmendaten</param>
        /// <param name="dsBeleg">Dataset mit den Belegdaten</param>
        /// <param name="_Belegart">Belegart: Auftrag, Lieferschein oder Rechnung</param>
        /// <param name="Drucker">Drucker, auf welchem gedruckt werden soll</param>
        /// <param name="FirmenLogo_drucken">Soll das hinterlegte Firmenlogo gedruckt werden?</param>
        public Selsatro_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool FirmenLogo_drucken) : this(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
        {
            // Runs after the chained constructor has read the configuration, so this explicit
            // argument overrides the configured logo flag.
            FirmenLogoDrucken = FirmenLogo_drucken;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="fd">Firmendaten</param>
        /// <param name="dsBeleg">Dataset mit den Belegdaten</param>
        /// <param name="_Belegart">Belegart: Auftrag, Lieferschein oder Rechnung</param>
        /// <param name="Drucker">Drucker, auf welchem gedruckt werden soll</param>
        /// <param name="FirmenLogo_drucken">Soll das hinterlegte Firmenlogo gedruckt werden?</param>
        /// <param name="Kundennummer_drucken">Soll die Kundennummer gedruckt werden?</param>
        public Selsatro_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart, Drucker Drucker, string Projektschalter, bool FirmenLogo_drucken, bool Kundennummer_drucken) : this(fd, dsBeleg, _Belegart, Drucker, Projektschalter, FirmenLogo_drucken)
        {
            // Overrides the configured customer-number flag in the same way, after both chained
            // constructors have run.
            Kundennummer_andrucken = Kundennummer_drucken;
        }

        /// <summary>
        /// Initialisiert die Spaltenbreiten und Überschriften
        /// </summary>
        protected override void InitReport()
        {
            // Fixed column indices; every row array in this class uses the same positions, and the
            // sign columns sit right after their value columns.
            colMenge = 0;
            colMengeVZ = 1;
            colME = 2;
            colBezeichnung = 3;
            colPreis = 4;
            colPreisVZ = 5;
            colKondRabatt = 6;
            colBetrag = 7;
            colBetragVZ = 8;

            // Both texts come from the company's form texts in the current language.
            Liefertermintext = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();
            kwText = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();

            // A trailing space lets Print put kwText directly in front of the calendar-week value.
            if(kwText.Length > 0) kwText += " ";

            //Spaltenbreiten und Überschriften festlegen
            Spalten = new Spalte[(MitPreis || MitSumme) ? colAnzahl : colAnzahlOhnePreis];

            // The quantity is right-aligned, and the separate two-wide column that follows carries
            // its minus sign.
            Spalten[colMenge] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(),
                15, false, MLReport.sfRight);
            Spalten[colMengeVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);
            Spalten[colME] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(),
                15, false, MLReport.sfRight);
            // The description column uses a different Spalte overload from the other columns, with
            // width 0 and an extra true flag.
            Spalten[colBezeichnung] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(),
                0, true, true, MLReport.sfLeftTrim);

            // Without prices and sums the array has only four slots, so returning here keeps
            // indices 4 to 8 from being written out of range.
            if(!MitPreis && !MitSumme)
                return;

            // PreisAnfangPos only decides between plain Spalte and PreisSpalte for the price part;
            // texts, widths and alignment are the same in both branches.
            if(((FirmenStammdaten) fd).Konfigurationen.PreisAnfangPos.Value)
            {
                Spalten[colPreis] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(),
                20, false, MLReport.sfRight);
                Spalten[colPreisVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);

                Spalten[colKondRabatt] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(154, Sprache).Wert.Trim(),
                    10, false, MLReport.sfRight);
                Spalten[colBetrag] = new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(),
                    22, false, MLReport.sfRight);
                Spalten[colBetragVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);
            }
            else
            {
                // Price, sign and amount columns pass an extra false to PreisSpalte, while the
                // discount column uses the shorter overload.
                Spalten[colPreis] = new PreisSpalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(),
                    20, false, MLReport.sfRight, false);
                Spalten[colPreisVZ] = new PreisSpalte("", 2, false, MLReport.sfLeftTrim, false);

                Spalten[colKondRabatt] = new PreisSpalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(154, Sprache).Wert.Trim(),
                    10, false, MLReport.sfRight);
                Spalten[colBetrag] = new PreisSpalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(),
                    22, false, MLReport.sfRight, false);
                Spalten[colBetragVZ] = new PreisSpalte("", 2, false, MLReport.sfLeftTrim, false);
            }
        }

        /// <summary>
        /// Druckt die angegebene Seite des Reports
        /// </summary>
        /// <param name="Pagenumber">Nummer der zu druckenden Seite</param>
        /// <returns>true, wenn noch weitere Seiten folgen</returns>
        protected override bool Print(int Pagenumber)
        {
            bool haserfolgt = true;

            float curry;
            Font NewFont;


            // The original font is kept so headers and the footer print in it, while position
            // lines use Courier New of the same size.
            Font OriginalFont = MLReport.StandardFont;
            NewFont = new Font("Courier New", OriginalFont.Size);

            MLReport.StandardFont = NewFont;
            // Page 1 resets all running state: position index, carried total, subtotal, summation
            // lists and counters, and the last delivery-note number. Later pages continue with the
            // values the previous call left behind.
            if(Pagenumber == 1)
            {
                Warengruppe900 = false;
                iIndex = 0;

                Übertrag = 0;
                Zwischensumme = 0;
                SummenpositionsTexte = new System.Collections.ArrayList();
                SummenpositionsWerte = new System.Collections.ArrayList();
                AktuelleSummenposition = -1;
                LastSummedSummenposition = -1;
                AktuelleZusammenfassungSummenposition = -1;

                LastLieferscheinnummer = 0;
            }

            curry = Margins.Top;

            // Headers are drawn in the original font: the report header only on the first page,
            // the page header on every page.
            MLReport.StandardFont = OriginalFont;
            if(Pagenumber == 1)
            {
                curry = DrawReportHeader(curry);
            }
            curry = DrawPageHeader(curry);

            MLReport.StandardFont = NewFont;
            // The monthly invoice line appears only on the first page, only for Rechnungsart 2 and
            // only when a delivery-note list exists.
            if(PageNumber == 1)
            {
                //Monatsrechnungszeile
                if(Rechnungsart == 2 /*Monatslieferschein*/)
                {
                    if(Lieferscheine != "")
                    {
                        curry = DrawMonatsrechnung(Lieferscheine, curry);
                    }
                }
            }

            //Schnittzeichen und RK-Vorgang-Informationen
            float posunderlap = DrawCutItems(MLReport.StandardFont, curry);

            // When cut marks or process information reach below the current position, printing
            // continues under them plus the configured position spacing of 5 units per blank line.
            if(posunderlap > curry)
                curry = posunderlap + LeerzeilenZwischenPositionen * 5;

            // Two text lines plus 2 are reserved at the bottom, for the carry-over line and as the
            // limit that every position must respect.
            float FooterHoehe = TextHeight(MLReport.StandardFont) * 2 + 2;     //2 Zeilen

            //Drucken aller Positionszeilen, wenn auf der Seite noch Platz :)
            try
            {
                // iIndex is a field, so when the loop returns early the next page resumes at the
                // same position.
                for(; iIndex < Positionszeilen.Length; iIndex++)
                {
                    Positionszeile pz = Positionszeilen[iIndex];

                    // The first position whose group begins with "9" opens the container block and
                    // gets a gap of (LeerzeilenZwischenPositionen + 1) × 5, for example 10 units
                    // for spacing 1, but only when normal positions precede it.
                    if(pz.Warengruppe.StartsWith("9") && !Warengruppe900)
                    {
                        if(HasNotWGRP900Pos)
                            curry += ((LeerzeilenZwischenPositionen + 1) * 5);

                        Warengruppe900 = true;
                    }

                    //Pagebreak?
                    if(pz.Artikelnummer == "__PAGE__BREAK__")
                    {
                        // The marker is skipped before returning, so the next page starts with the
                        // following position; returning true asks for another page.
                        iIndex++;
                        return true;
                    }

                    // "__POS__" opens a new summation position. If the previous one has no total
                    // line yet, that line is drawn and the page ends without advancing iIndex. The
                    // next call meets the same marker with equal counters, registers the new
                    // entry, and then prints the marker's text as a normal line.
                    if(pz.Artikelnummer == "__POS__")
                    {
                        if(LastSummedSummenposition != AktuelleSummenposition)
                        {
                            DrawSummenpositionSummierung(ref curry);
                            return true;
                        }
                        else
                        {
                            SummenpositionsTexte.Add(pz.Text);
                            SummenpositionsWerte.Add(0.0);
                            AktuelleSummenposition++;
                        }
                    }

                    // A "__ZWISU__" line shows only what was added since the last subtotal: with
                    // Übertrag 300 and Zwischensumme 100 it shows 200, and Zwischensumme becomes
                    // 300. The unit "Leer" keeps the quantity columns blank.
                    if(pz.Artikelnummer == "__ZWISU__")
                    {
                        pz.Preis = 0;
                        pz.Mengeneinheit = "Leer";
                        pz.Positionspreis = Übertrag - Zwischensumme;
                        pz.Zusatztext = "";

                        Zwischensumme += pz.Positionspreis;
                    }

                    // The estimated height counts the description, one extra line each for special
                    // discount and beer tax when sums are shown, and the piece lengths in small
                    // font.
                    float h = TextHeight(pz.Text, Spalten[colBezeichnung].Width, MLReport.StandardFont);

                    if(pz.SonderrabattWert != 0 && MitSumme)
                        h += TextHeight(MLReport.StandardFont);
			
                    if (pz.BiersteuerWert != 0 && MitSumme)
                        h += TextHeight(MLReport.StandardFont);

                    if(pz.Stücklängen != "")
                    {
                        h += TextHeight(pz.Stücklängen, Spalten[colBezeichnung].Width, MLReport.SmallFont);
                    }

                    // The estimate is capped at 40, so a taller entry is still started on the
                    // current page once 40 units are free.
                    if(h > 40)
                        h = 40;

                    //Wäre da noch was zum Drucken?
                    if(curry + h > Margins.Bottom - FooterHoehe)
                    {
                        // The position goes to PositionszeileZurücksetzen and iIndex stays
                        // unchanged, so the next call prints this same position at the top of a
                        // new page.
                        PositionszeileZurücksetzen(pz);
                        return true;
                    }

                    //Druck-String zusammenbauen
                    object[] draw = new object[] { "", "", "", "", "", "", "", "", "" };
                    string bezeichnung;

                    //Lieferschein überschrift drucken..
                    if(pz.Lieferscheinnummer != LastLieferscheinnummer)
                    {
                        // A changed delivery-note number draws a delivery-note header only for
                        // Rechnungsart 1; with Spedition, six text lines plus 10.5 must fit first,
                        // so the header is never split from its first position.
                        if(Rechnungsart == 1 /*Einzellieferscheine*/)
                        {
                            if(Spedition)
                            {
                                float requiredheid = (6 * TextHeight(MLReport.StandardFont)) + 10.5f;

                                if(curry + requiredheid > Margins.Bottom - FooterHoehe)
                                {
                                    PositionszeileZurücksetzen(pz);
                                    return true;
                                }
                            }

                            curry = DrawSammelrechnungHeader(pz.Lieferscheinnummer, pz.Lieferscheindatum, curry, ref haserfolgt,
                                FooterHoehe);
                        }

                        // The number is updated for every invoice type, so a header is only
                        // considered when the number changes.
                        LastLieferscheinnummer = pz.Lieferscheinnummer;

                        // The header may have used up the space, so the fit is checked again; the
                        // number is already stored, so the retry on the next page does not repeat
                        // the header.
                        if(curry + h > Margins.Bottom - FooterHoehe)
                        {
                            PositionszeileZurücksetzen(pz);
                            return true;
                        }
                    }

                    // Quantity is blank for zero quantities and subtotal lines; otherwise it is
                    // printed unsigned with its sign in the next column, for example −3 gives "3"
                    // and "-".
                    if(pz.Menge != 0 && pz.Mengeneinheit != "Leer")
                    {
                        draw[colMenge] = MengenString(Math.Abs(pz.Menge), pz.Nachkommastellen);
                        draw[colMengeVZ] = pz.Menge < 0 ? "-" : "";
                        draw[colME] = pz.Mengeneinheit;
                    }

                    //Liefertermin auf dem Lieferschein an die Bezeichnung anhängen
                    bezeichnung = pz.Text;

                    // Only delivery notes get the date appended on a new line, and only when its
                    // year is after 2000. It is printed either as a short date or as a calendar
                    // week through DateTimeKW with kwText in front, and Liefertermintext is
                    // prepended when it is configured.
                    if(_Belegart == Belegart.Lieferschein)
                    {
                        if(pz.Lieferscheindatum.Year > 2000)
                        {
                            if(LieferdatumalsDatum)
                            {
                                if(Liefertermintext != "")
                                {
                                    bezeichnung = bezeichnung + '\n' + Liefertermintext + ' ' + pz.Lieferscheindatum.ToShortDateString();
                                }
                                else
                                {
                                    bezeichnung = bezeichnung + '\n' + pz.Lieferscheindatum.ToShortDateString();
                                }
                            }
                            else
                            {
                                DateTimeKW edk = new DateTimeKW(pz.Lieferscheindatum);

                                if(Liefertermintext != "")
                                {
                                    bezeichnung = bezeichnung + '\n' + Liefertermintext + ' ' + kwText + edk.ToString();
                                }
                                else
                                {
                                    bezeichnung = bezeichnung + '\n' + kwText + edk.ToString();
                                }
                            }
                        }
                    }
                    draw[colBezeichnung] = bezeichnung;

                    // The price string is built from the unsigned price together with
                    // Verrechnungsmenge; the sign goes to its own column.
                    if(MitPreis && pz.Preis != 0)
                    {
                        draw[colPreis] = PreisString(Math.Abs(pz.Preis), pz.Verrechnungsmenge);
                        draw[colPreisVZ] = pz.Preis < 0 ? "-" : "";
                    }

                    // The column shows the Konditionenrabatt percentage with zero decimal places
                    // and "%", but only when the discount amount is non-zero.
                    if(pz.KonditionenrabattWert != 0)
                    {
                        draw[colKondRabatt] = MengenString(Math.Abs(pz.Konditionenrabatt), 0) + "%";
                    }

                    // The amount is the position price minus the condition discount, for example
                    // 50 − 5 gives "45"; the sign column follows Positionspreis.
                    if(MitSumme && pz.Positionspreis != 0)
                    {
                        draw[colBetrag] = BetragString(Math.Abs(pz.Positionspreis - pz.KonditionenrabattWert));
                        draw[colBetragVZ] = pz.Positionspreis < 0 ? "-" : "";
                    }

                    // Subtotal lines get a rule above the amount and sign columns, starting after
                    // the summed widths of the columns before colBetrag.
                    if(pz.Artikelnummer == "__ZWISU__" && (MitPreis || MitSumme))
                    {
                        float x = Margins.Left;

                        for(int i2 = 0; i2 < colBetrag; i2++)
                            x += Spalten[i2].Width;

                        DrawHorizontalLine(x, curry, Spalten[colBetrag].Width + Spalten[colBetragVZ].Width);

                        curry += 1;
                    }

                    curry = DrawItemsLine(draw, MLReport.StandardFont, curry, FooterHoehe);

                    // The subtotal's price is cleared after printing, so the lines below do not
                    // add it again to Übertrag or to the current summation position.
                    if(pz.Artikelnummer == "__ZWISU__")
                        pz.Positionspreis = 0;

                    // The carried total grows by the net amount as printed in the amount column;
                    // the special discount and beer tax lines below adjust it only when sums are
                    // shown.
                    Übertrag += (pz.Positionspreis - pz.KonditionenrabattWert);

                    // Piece lengths get their own small-font line in the description column.
                    if(pz.Stücklängen != "")
                    {
                        object[] st = new object[] { "", "", "", "", "", "", "", "", "" };

                        st[colBezeichnung] = pz.Stücklängen;

                        curry = DrawItemsLine(st, MLReport.SmallFont, curry);
                    }

                    //Sonderrabatt in der entsprechenden Zeile unter dem Artikel drucken
                    if(pz.SonderrabattWert != 0 && MitSumme)
                    {
                        // The special discount line is indented by 10 spaces. A positive discount
                        // prints "- " before the percentage and "-" in the sign column, so
                        // Sonderrabatt 3 worth 1.50 reads "- 3% …" with 1.50 and "-".
                        object[] sr = new object[] { "", "", "", "", "", "", "", "", "" };
                        string tText = " ".PadLeft(10, Convert.ToChar(" "));

                        tText += pz.SonderrabattWert < 0 ? "  " : "- ";
                        tText += pz.Sonderrabatt + "% " +
                                    ((FirmenStammdaten) fd).Konfigurationen.Formulartext(142, Sprache).Wert.Trim();

                        sr[colBezeichnung] = tText;
                        sr[colBetrag] = BetragString(pz.SonderrabattWert, false);
                        sr[colBetragVZ] = pz.SonderrabattWert < 0 ? "" : "-";

                        Übertrag -= pz.SonderrabattWert;

                        curry = DrawItemsLine(sr, MLReport.StandardFont, curry);
                    }

					// The beer tax line always reads "+ " in the text, and its sign column shows
					// "-" only for a negative amount.
					if(pz.BiersteuerWert != 0 && MitSumme)
                    {
                        object[] bs = new object[] { "", "", "", "", "", "", "", "", "" };
                        string tText = " ".PadLeft(10, Convert.ToChar(" ")) + "+ " + 
                            ((FirmenStammdaten)fd).Konfigurationen.Formulartext(143, Sprache).Wert.Trim();

                        bs[colBezeichnung] = tText;
                        bs[colBetrag] = BetragString(pz.BiersteuerWert, false);
                        bs[colBetragVZ] = pz.BiersteuerWert < 0 ? "-" : "";

                        Übertrag += pz.BiersteuerWert;

                        curry = DrawItemsLine(bs, MLReport.StandardFont, curry);
                    }

                    // Each summation position sums the same net formula as the constructor
                    // buckets, even when sums are hidden. Entries are only ever appended, so the
                    // last entry is the one at AktuelleSummenposition.
                    if(AktuelleSummenposition >= 0)
                    {
                        double x = (double) SummenpositionsWerte[AktuelleSummenposition];

                        x += pz.Positionspreis;
                        x -= pz.KonditionenrabattWert;
                        x -= pz.SonderrabattWert;
                        x += pz.BiersteuerWert;

                        SummenpositionsWerte[SummenpositionsWerte.Count - 1] = x;
                    }

                    //Zusatztext
                    for(int _i = 0; _i < draw.Length; _i++)
                    {
                        // The row array is cleared so the additional-text line shows nothing but
                        // the Zusatztext.
                        draw[_i] = "";
                    }

                    draw[colBezeichnung] = pz.Zusatztext;

                    curry = DrawItemsLine(draw, MLReport.StandardFont, curry, FooterHoehe);

                    //Positionszeilenabstandsschalter
                    curry += LeerzeilenZwischenPositionen * 5;
                }

                // After the last position, a pending summation total is drawn and the page ends;
                // on the next call the loop exits at once and the counters are equal, so printing
                // continues with the summary.
                if(LastSummedSummenposition != AktuelleSummenposition)
                {
                    DrawSummenpositionSummierung(ref curry);
                    return true;
                }
            }
            finally
            {
                // The finally block runs on every return, including page breaks: on every page but
                // the last it puts the carry-over at the footer limit, and it restores the font.
                if(PageNumber < PageCount)
                    DrawÜbertrag(((FirmenStammdaten) fd).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(), 
                        Margins.Bottom - FooterHoehe);

                MLReport.StandardFont = OriginalFont;
            }

            MLReport.StandardFont = OriginalFont;
            // The summary of summation positions may span pages; true requests another page, where
            // the loop is skipped and the summary continues at
            // AktuelleZusammenfassungSummenposition.
            if(DrawSummenpositionZusammenfassung(ref curry))
                return true;

            // True when the footer does not fit, so it is tried again on a new page.
            return DrawReportFooter(curry);
        }

        /// <summary>
        /// Zeichnet eine Zeile mit der Summe über alle Positionen seit der letzten Summenzeile
        /// </summary>
        /// <param name="CurrY">Y-Koordinate der Zeile</param>
        /// <returns>true Zeile ist möglich; false Zeile passt nicht auf die Seite</returns>
        protected override bool DrawSummenpositionSummierung(ref float CurrY)
        {
            // Without any summation position there is nothing to total; Print only calls this when
            // the counters differ, which needs at least one entry.
            if(SummenpositionsTexte.Count == 0)
                return false;

            // When a line plus 5 does not fit above the bottom margin minus one line,
            // LastSummedSummenposition stays unchanged and Print retries on the next page.
            float FooterHöhe = TextHeight(MLReport.StandardFont) + 5;
            float Zeilenhöhe = TextHeight(MLReport.StandardFont) + 2;

            if(CurrY + FooterHöhe > Margins.Bottom - Zeilenhöhe)
                return false;

            double x;
            float x1;
            float xd;
            object[] draw = new object[] { "", "", "", "", "", "", "", "", "" };

            // The rules start after the widths of the first six columns and are as wide as the
            // amount and its sign column: one rule above the total and a double rule below.
            x1 = Margins.Left;

            for(int i = 0; i < 6; i++)
                x1 += Spalten[i].Width;

            xd = Spalten[colBetrag].Width + Spalten[colBetragVZ].Width;

            DrawHorizontalLine(x1, CurrY, xd);

            CurrY = CurrY + 0.5f;

            // The value comes from the latest summation position, printed unsigned with a separate
            // sign.
            x = (double) SummenpositionsWerte[AktuelleSummenposition];

            draw[colBetrag] = BetragString(Math.Abs(x));
            draw[colBetragVZ] = x < 0 ? "-" : "";

            CurrY = DrawItemsLine(draw, MLReport.StandardFont, CurrY, Zeilenhöhe);

            DrawHorizontalLine(x1, CurrY, xd);

            CurrY = CurrY + 0.5f;

            DrawHorizontalLine(x1, CurrY, xd);

            // Marking the position as totalled lets Print register the next "__POS__" on its
            // following call.
            LastSummedSummenposition = AktuelleSummenposition;
            return true;
        }

        /// <summary>
        /// Druckt alle SUmmenpositionen als Zusammenfassung im Rechnungsfuß aus
        /// </summary>
        /// <param name="CurrY">Y-Koordinate, an die gedruckt werden soll</param>
        /// <returns>true, wenn die Zusammenfassung auf der nächsten Seite fortgesetzt werden muss</returns>
        protected override bool DrawSummenpositionZusammenfassung(ref float CurrY)
        {
            // Nothing to do when there are no summation positions or all of them are already
            // printed.
            if(SummenpositionsTexte.Count == 0 || AktuelleZusammenfassungSummenposition == SummenpositionsTexte.Count)
                return false;

            object[] draw = new object[] { "", "", "", "", "", "", "", "", "" };

            // −1 means the heading is still missing; it is printed once in the big font, and the
            // index then moves to the first entry.
            if(AktuelleZusammenfassungSummenposition == -1)
            {
                draw[colBezeichnung] = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(139, Sprache).Wert.Trim();
                CurrY = DrawItemsLine(Spalten, draw, MLReport.StandardFontBig, CurrY);
                AktuelleZusammenfassungSummenposition = 0;
            }

            CurrY = CurrY + 5;

            // Lines are printed while one more text line fits above Margins.Bottom − 1. It returns
            // false after the last entry and true when space runs out, leaving the index on the
            // next entry for the following page.
            while((CurrY + TextHeight(MLReport.StandardFont)) < Margins.Bottom - 1)
            {
                double x = (double) SummenpositionsWerte[AktuelleZusammenfassungSummenposition];

                draw[colBezeichnung] = (string) SummenpositionsTexte[AktuelleZusammenfassungSummenposition];
                draw[colBetrag] = BetragString(Math.Abs(x));
                draw[colBetragVZ] = x < 0 ? "-" : "";

                CurrY = DrawItemsLine(Spalten, draw, MLReport.StandardFont, CurrY);

                AktuelleZusammenfassungSummenposition++;

                if(AktuelleZusammenfassungSummenposition == SummenpositionsTexte.Count)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Druckt im Rechnungsfuß eine Zusammenfassung aller in den Positionen der Rechnung vorkommenden Warengruppen
        /// </summary>
        /// <param name="CurrY">Y-Koordinate, an die gedruckt werden soll</param>
        protected override void DrawWarengruppenZusammenfassung(ref float CurrY)
        {
            object[] draw = new object[] { "", "", "", "", "", "", "", "", "" };
            // i starts at the number of entries and drops only for printed ones, so it ends at the
            // count of skipped buckets; with both "Gebinde" and "Getränke" present it is at least
            // 2, and the 5-unit gap follows.
            int i = WarengruppenSummierungen.Count;
    
            foreach(System.Collections.DictionaryEntry de in WarengruppenSummierungen)
            {
                string warengrp = ((string) de.Key);
                double betrag = (double) de.Value;
                
                if(warengrp != "Gebinde" && warengrp != "Getränke")
                {
                    // Each other group prints as form text, group, " = " and the signed amount,
                    // with the minus sign in front, for example "-12.00".
                    draw[colBezeichnung] = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(140, Sprache).Wert.Trim() + ' ' + warengrp + " = " + (betrag < 0 ? "-" : "") + 
                        BetragString(Math.Abs(betrag));

                    CurrY = DrawItemsLine(Spalten, draw, MLReport.StandardFont, CurrY);

                    i--;
                }
            }

            if(i > 0)
                CurrY = CurrY + 5;
        }

        /// <summary>
        /// Zeichnet in eine Zeile den Übertrag
        /// </summary>
        /// <param name="Text">Bezeichnung des Übertrages im zu zeichnenden String, ergänzt um den Übertragsbetrag</param>
        /// <param name="Y">Y-Koordinate der Zeile</param>
        /// <returns>Y-Koordinate, in welcher gerade gedruckt wurde; Y, wenn nichts gedruckt wurde bzw auch andere fälle</returns>
        protected override float DrawÜbertrag(string Text, float Y)
        {
            // No line is drawn when the carried total is zero or sums are hidden; Y is returned
            // unchanged.
            if(Übertrag == 0 || !MitSumme)
                return Y;

            object[] draw = new object[] { "", "", "", "", "", "", "", "", "" };

            draw[colBezeichnung] = Text;
            // Only the magnitude goes into the amount column; the sign goes into the next column.
            draw[colBetrag] = BetragString(Übertrag < 0 ? -Übertrag : Übertrag);
            draw[colBetragVZ] = Übertrag < 0 ? "-" : "";

            return DrawItemsLine(draw, MLReport.StandardFont, Y);
        }

        /// <summary>
        /// Druckt die Auftragssummen
        /// </summary>
        /// <param name="Y">Y-Koordinate der ersten Zeile</param>
        /// <returns>Y-Koordinate, in welcher gerade gedruckt wurde</returns>
        protected override float DrawAuftrassummen(float Y)
        {
            // The totals block is skipped for Lieferscheinmonatsrechnung and when sums are hidden;
            // Y comes back unchanged.
            if(!MitSumme || _Belegart == Belegart.Lieferscheinmonatsrechnung)
                return Y;

            Font oft = MLReport.StandardFont;

            // Totals print in Times New Roman of the same size; the previous font is put back
            // before returning.
            MLReport.StandardFont = new Font("Times New Roman", oft.Size);
            // Discount lines use a single-column layout, so each line is one preformatted string.
            Spalte[] Spaltenbreiten = new Spalte[] { new Spalte("", 25, true, MLReport.sfLeft) };

            //Es muss nur in eine einspaltige Tabelle gendruckt werden
            Scale(Spaltenbreiten);

            //Summe der Rabatte
            if(Auftragsrabatte.Count > 0)
            {
                bool drewzeile = false;

                // Each VAT position with an order discount entry gets one line. The line holds the
                // discount name with "<form text> " removed, the form text, the rate, a second
                // text and "=". The amount is left-padded to 15 characters and followed by "-"
                // when negative.
                for(int i = 0; i < USTPositionen.Length; i++)
                {
                    object[] draw = new object[] { "" };

                    if(Auftragsrabatte.ContainsKey(USTPositionen[i]))
                    {
                        double wert = (double) Auftragsrabatte[USTPositionen[i]];
                        string s;

                        s = Rabattbezeichnung.Replace(((FirmenStammdaten) fd).Konfigurationen.Formulartext(151, Sprache).Wert.Trim() + " ", "");
                        s += " " +
                            ((FirmenStammdaten) fd).Konfigurationen.Formulartext(151, Sprache).Wert.Trim() +
                            " (" + USTPositionen[i].Umsatzsteuer +
                            "% " + ((FirmenStammdaten) fd).Konfigurationen.Formulartext(155, Sprache).Wert.Trim() + ") =";
                        s += BetragString(Math.Abs(wert)).PadLeft(15, Convert.ToChar(" "));
                        s += wert < 0 ? "-" : "";

                        draw[0] = s;

                        Y = DrawItemsLine(Spaltenbreiten, draw, MLReport.StandardFont, Y);
                    }
                }

                if(drewzeile)
                    Y += 5;
            }

            // Thirteen columns in value/sign pairs: 0/1 containers, 2/3 drinks, 4 a zero-width
            // spacer, 5/6 net, 7 rate, 8/9 VAT amount, 10 currency, 11/12 gross (colBetrag + 4 and
            // colBetragVZ + 4).
            Spaltenbreiten = new Spalte[] {	new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(156, Sprache).Wert.Trim() + ' ' +
                ((FirmenStammdaten) fd).Konfigurationen.Formulartext(158, Sprache).Wert.Trim(), 
														25, false, MLReport.sfRight),
                                           new Spalte("", 2, true, MLReport.sfRight),
                                           new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(156, Sprache).Wert.Trim() + ' ' +
                                               ((FirmenStammdaten) fd).Konfigurationen.Formulartext(157, Sprache).Wert.Trim(),
														25, false, MLReport.sfRight),
														new Spalte("", 2, false, MLReport.sfRight),
                                           new Spalte("", 0, false, MLReport.sfRight),
                                           new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(136, Sprache).Wert.Trim(), 
                                                20, false, MLReport.sfRight),
														new Spalte("", 2, true, MLReport.sfRight),														
                                           new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(137, Sprache).Wert.Trim(), 
                                                20, false, MLReport.sfRight),
														new Spalte(((FirmenStammdaten) fd).Konfigurationen.Formulartext(138, Sprache).Wert.Trim(), 
                                                30, false, MLReport.sfRight),
														new Spalte("", 2, true, MLReport.sfRight),														
                                           new Spalte("", 10, false, MLReport.sfLeftTrim),
														new Spalte(Betragbezeichnung, 30, false, MLReport.sfRight),
														new Spalte("", 2, false, MLReport.sfRight)		
													};

            Scale(Spaltenbreiten);

            // The column array itself is passed as the row values for the heading line.
            object[] ziel = Spaltenbreiten;

            Y = DrawItemsLine(Spaltenbreiten, ziel, MLReport.StandardFont, Y);

            Y += 0.3f;

            double NormalVerkaufswert = 0;
            double PfandVerkaufswert = 0;
            string NormalBez = "";
            string PfandBez = "";

            // Only the two fixed buckets are read here, each paired with a label made of form text
            // 140 and a second form text.
            foreach(System.Collections.DictionaryEntry de in WarengruppenSummierungen)
            {
                string WGrp = ((string) de.Key);
                double Wert = (double) de.Value;

                if(WGrp == "Gebinde")
                {
                    PfandBez = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(140, Sprache).Wert.Trim() + " " +
                               ((FirmenStammdaten) fd).Konfigurationen.Formulartext(158, Sprache).Wert.Trim();
                    PfandVerkaufswert = Wert;
                }
                else if(WGrp == "Getränke")
                {
                    NormalBez = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(140, Sprache).Wert.Trim() + " " +
                                ((FirmenStammdaten) fd).Konfigurationen.Formulartext(157, Sprache).Wert.Trim();
                    NormalVerkaufswert = Wert;
                }
            }

            // When the heading contains form text 113, both bucket values are printed as absolute
            // values.
            if(Überschrift.IndexOf(((FirmenStammdaten) fd).Konfigurationen.Formulartext(113, Sprache).Wert.Trim()) > -1)
            {
                if(NormalVerkaufswert < 0)
                    NormalVerkaufswert = NormalVerkaufswert * -1;

                if(PfandVerkaufswert < 0)
                    PfandVerkaufswert = PfandVerkaufswert * -1;

            }

            //UST-Positionen drucken
            if(USTPositionen.Length == 1 && BruttoAuftragswerte.Length == 1 && Auftragsrabatte.Count == 0)
            {
                double b1;
                //wenn nur eine MWST-Position vorkommt, dann diese unter die einzelnen Warengruppen drucken
                //Spaltenanzahl anpassen an die Anzahl der Spalten
                b1 = (double) BruttoAuftragswerte[0].Betrag - Gesamtauftragsrabatt;

                object[] draw = new object[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };

                draw[0] = BetragString(PfandVerkaufswert);
                draw[1] = "";

                draw[2] = BetragString(NormalVerkaufswert);
                draw[3] = "";

                draw[5] = BetragString(Math.Abs(USTPositionen[0].Netto));
                draw[6] = USTPositionen[0].Netto < 0 ? "-" : "";

                draw[7] = BetragString(USTPositionen[0].Umsatzsteuer);

                draw[8] = BetragString(Math.Abs(b1 - USTPositionen[0].Netto));
                draw[9] = (b1 - USTPositionen[0].Netto) < 0 ? "-" : "";

                draw[10] = BruttoAuftragswerte[0].Währung;

                draw[11] = BetragString(Math.Abs(b1));
                draw[12] = b1 < 0 ? "-" : "";

                Y = DrawItemsLine(Spaltenbreiten, draw, MLReport.StandardFont, Y);
            }
            else
            {
                // With several rates, each rate gets its own row, and Y then goes back to the
                // start of the last VAT row. The first gross row therefore shares that line, where
                // columns 10 to 12 are still empty.
                float hmy = Y;

                for(int i = 0; i < USTPositionen.Length; i++)
                {
                    object[] draw = new object[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };

                    draw[0] = BetragString(PfandVerkaufswert);
                    draw[1] = "";

                    draw[2] = BetragString(NormalVerkaufswert);
                    draw[3] = "";

                    draw[5] = BetragString(Math.Abs(USTPositionen[i].Netto));
                    draw[6] = USTPositionen[i].Netto < 0 ? "-" : "";

                    draw[7] = BetragString(USTPositionen[i].Umsatzsteuer);

                    draw[8] = BetragString(Math.Abs(USTPositionen[i].Umsatzsteuerbetrag));
                    draw[9] = USTPositionen[i].Umsatzsteuerbetrag < 0 ? "-" : "";

                    hmy = Y;

                    Y = DrawItemsLine(Spaltenbreiten, draw, MLReport.StandardFont, Y);

                    if(i < USTPositionen.Length - 1)
                        hmy = Y;
                }

                Y = hmy;

                foreach(BruttoAuftragswert bw in BruttoAuftragswerte)
                {
                    object[] draw = new object[] { "", "", "", "", "", "", "", "", "", "", "", "", "" };

                    draw[10] = bw.Währung;

                    // Each currency's gross value is reduced by the total order discount before it
                    // is printed.
                    double c = (double) bw.Betrag - Gesamtauftragsrabatt;

                    draw[colBetrag + 4] = BetragString(Math.Abs(c));
                    draw[colBetragVZ + 4] = c < 0 ? "-" : "";

                    //bei mehreren Mwst-Werte den Total-Brutto-Auftragswert drucken                                           
                    Y = DrawItemsLine(Spaltenbreiten, draw, MLReport.StandardFont, Y);
                }
            }


            //Linie nach Zusammenfassung über die Mwst-Sätze
            float x1 = Margins.Left;

            // The double rule covers the currency and gross columns and starts after the widths of
            // columns 0 to 9.
            for(int i = 0; i < 10; i++)
                x1 += Spaltenbreiten[i].Width;

            float xd = Spaltenbreiten[10].Width + Spaltenbreiten[colBetrag + 4].Width + Spaltenbreiten[colBetragVZ + 4].Width;

            DrawHorizontalLine(x1, Y, xd);

            Y += 0.5f;

            DrawHorizontalLine(x1, Y, xd);

            MLReport.StandardFont = oft;

            return Y + 0.5f;
        }

        /// <summary>
        /// Zeichnet den Report-Fuß
        /// </summary>
        /// <param name="Y">Y-Position, ab der gedruckt werden kann</param>
        /// <returns>true, wenn der Fuß nicht mehr auf die Seite passt</returns>
        protected override bool DrawReportFooter(float Y)
        {
            //zuerst der Firmenlogo aus dem FooterbereichFooter
            float FooterLogoHeight = 0;

            // The footer logo comes from FirmenLogo2Datei, only when that path is set and the file
            // exists; its height is reserved in the footer.
            if(FirmenLogoDrucken)
            {
                if(((FirmenStammdaten) fd).FirmenLogo2Datei != "" && File.Exists(((FirmenStammdaten) fd).FirmenLogo2Datei))
                {
                    FooterLogoHeight = DrawFooterLogo(new Bitmap(((FirmenStammdaten) fd).FirmenLogo2Datei));
                }
            }

            Y += 5;

            float FooterHöhe = FooterLogoHeight;
            string TGewichtString = "";

            // Rounding to two decimals first means values that round to zero print no weight line;
            // the format adds digit grouping and two decimals, for example 1234.5 becomes
            // "1,234.50 kg" in a culture using those separators.
            TotalGewicht = Math.Round(TotalGewicht, 2);

            if(TotalGewicht != 0 && Gewichtandrucken == true)
            {
                TGewichtString = ((FirmenStammdaten) fd).Konfigurationen.Formulartext(175, Sprache).Wert.Trim() + ' ' +
                    TotalGewicht.ToString("###,###,##0.00") + " kg";
                TGewichtString = TGewichtString.Trim();
                FooterHöhe += TextHeight(TGewichtString, MLReport.StandardFont);
            }

            // Line count for the totals block. The single-rate case needs 2 lines, heading plus
            // combined row. Otherwise it is 1 + rates + currencies, for example 1 + 2 + 1 = 4, one
            // more than printed, because the first gross row shares a line.
            if(MitSumme)
            {
                int x = 1;

                //Wenn nur eine USTPosition vorhanden ist und es gibt keine BruttoAuftragswerts darf
                //nur eine Zeile gerechnet werden!

                //Wenn bei der Auftragssumme nur 1 USt angewedet wird - keine Titelzeile, die Preise werden nach den 
                //Warengruppen eingetragen, siehe Methode DrawAuftragssummen()
                if(USTPositionen.Length == 1 && BruttoAuftragswerte.Length == 1 && Auftragsrabatte.Count == 0)
                    x++;
                else
                {
                    //Wenn mehrere USTPositionen vorhanden sind kommen immer ca. 3 Zeilen heraus:
                    //1. Titelzeile
                    //2..Anzahl USTPosition+1: USTPositionen
                    //über alle BruttoAuftragswerte = +Anzahl BruttoAuftragswerte
                    //deswegen muss USTPositionen.Length+BruttoAuftragswerte.Length gerechnet werden
                    x = x + USTPositionen.Length + BruttoAuftragswerte.Length;
                }

                // One more line for the VAT exemption text, under the same condition that prints
                // it below.
                if(USTBetrag == 0 && USTBefreiungstext != "" && _Belegart != Belegart.Lieferscheinmonatsrechnung && !(_Belegart == Belegart.Auftragsbestätigung))
                    x++;

                FooterHöhe += TextHeight(MLReport.StandardFont) * x + 5;
            }

            //Zusatzinfo-String prüfen
            float ZusatzinfoHöhe = TextHeight(Zusatztext, Margins.Width, MLReport.SmallFont);

            //Auftragshinweis-String prüfen
            float AuftragshinweisHöhe = TextHeight(MLReport.Lizenznehmer, Margins.Width, MLReport.StandardFont);

            FooterHöhe = FooterHöhe + ZusatzinfoHöhe + AuftragshinweisHöhe + 5;

            if(Werbetext != "")
                FooterHöhe = FooterHöhe + TextHeight(Werbetext, Margins.Width, MLReport.StandardFont) + 5;

            //Zeilenzahl der alles-WGRP-Summierungen prüfen
            int ZeilenzahlWGRPs = 0;

            // Counts the group lines that DrawWarengruppenZusammenfassung will print, leaving out
            // the two fixed buckets.
            foreach(System.Collections.DictionaryEntry de in WarengruppenSummierungen)
            {
                string warengrp = ((string) de.Key);
                double betrag = (double) de.Value;

                if(warengrp != "Gebinde" && warengrp != "Getränke")
                {
                    ZeilenzahlWGRPs++;
                }
            }
            FooterHöhe = FooterHöhe + Auftragsrabatte.Count * TextHeight(MLReport.StandardFont);

            if(Auftragsrabatte.Count > 0)
                FooterHöhe += 5;

            FooterHöhe = FooterHöhe + ZeilenzahlWGRPs * TextHeight(MLReport.StandardFont);

            if(ZeilenzahlWGRPs > 0)
                FooterHöhe += 5;

            // Both the footer end and the bottom margin are rounded down to whole units plus 1
            // before comparing, so an overshoot of under one unit still fits: 780.4 and 780.9 both
            // become 781.
            float _Y = Y + FooterHöhe - (Y + FooterHöhe) % 1 + 1;
            float FBY = (Margins.Bottom - Margins.Bottom % 1) + 1;

            if(_Y > FBY)
            {
                // Print passes this true on, and the footer is tried again on a new page.
                return true;
            }

            // The footer is anchored to the bottom margin rather than placed directly under the
            // last position.
            Y = Margins.Bottom - FooterHöhe;

            //vorher müssen alle WGRP-Zusammenspalierungen gedruckt werden
            DrawWarengruppenZusammenfassung(ref Y);

            if(TGewichtString != "")
                Y = DrawTextLine(TGewichtString, MLReport.StandardFont, Y);

            if(Werbetext != "")
            {
                // The advertising text is printed in Times New Roman, and the previous font is
                // restored right after.
                Font of = MLReport.StandardFont;

                MLReport.StandardFont = new Font("Times New Roman", MLReport.StandardFont.Size);

                string RestWerbetext = null;

                Y = DrawTextBlock(Werbetext, MLReport.StandardFont, Y, ref RestWerbetext);

                Y += 5;

                MLReport.StandardFont = of;
            }

            if(MitSumme)
            {
                if(USTBetrag == 0 && USTBefreiungstext != "" && _Belegart != Belegart.Lieferscheinmonatsrechnung && !(_Belegart == Belegart.Auftragsbestätigung))
                    Y = DrawTextLine(USTBefreiungstext, MLReport.StandardFont, Y);

                // Its returned Y is not needed, because the additional text below is placed from
                // the bottom margin.
                DrawAuftrassummen(Y);
            }

            // The additional text starts above the licence line and logo heights, measured up from
            // the bottom margin.
            Y = Margins.Bottom - ZusatzinfoHöhe - AuftragshinweisHöhe - FooterLogoHeight - 1;

            string RestZusatztext = null;

            Y = DrawTextBlock(Zusatztext, MLReport.SmallFont, Y, ref RestZusatztext);

            Y = Margins.Bottom - AuftragshinweisHöhe - 1;

            // False tells Print that the footer is complete and no further page is needed.
            return false;
        }

        #endregion Ende Methoden
    }
}
