/*
 * Lays out an order document page by page, splitting each article code into article, size and
 * colour columns. InitReport fixes the column indices and builds the column array: 14 columns when
 * prices or sums are printed, 12 otherwise. Print is called once per page and resets its running
 * state on page 1. It then walks Positionszeilen from iIndex, which keeps its value between calls,
 * so each page resumes where the last one stopped. Marker rows steer page breaks, group sums and
 * subtotals, and Übertrag carries the running total from page to page.
 */
using System;
using DAL.Common.Reports;
using DAL.Auftragsbearbeitung;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Stammdaten;
using System.Drawing;
using System.Data;
using System.Collections;

namespace DAL.Auftrag.Reports  
{  
	#region Velnolor_ABRELI  

	/// <summary>
	/// Reuses the base report's drawing helpers and state and replaces only the column layout and
	/// the per-page printing loop.
	/// </summary>
	public class Velnolor_ABRELI : Standard_ABRELI
	{    		
		/// <summary>
		/// Size of the full layout, with price and amount columns plus their sign columns.
		/// </summary>
		private const int colAnzahl = 14;  
		/// <summary>
		/// Size of the layout without price output; it is also the index of the amount column,
		/// which directly follows these 12 columns.
		/// </summary>
		private const int colAnzahlOhnePreis = 12;  

		public Velnolor_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart,   
			Drucker Drucker, string Projektschalter)  
			: base(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
		{
		}

		public Velnolor_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart,   
			Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken)  
			: this(fd, dsBeleg, _Belegart, Drucker, Projektschalter)
		{  
			// Runs after the five-argument constructor, so it overrides whatever value that chain
			// set for the logo flag.
			FirmenLogoDrucken = Firmenlogo_drucken;
		}  

		public Velnolor_ABRELI(FirmenDaten fd, DataSet dsBeleg, Belegart _Belegart,   
			Drucker Drucker, string Projektschalter, bool Firmenlogo_drucken, bool Kundennummer_drucken)  
			: this(fd, dsBeleg, _Belegart, Drucker, Projektschalter, Firmenlogo_drucken)
		{  
			// Chains through the logo overload, so both flags are set in order: the logo flag
			// first, then this one.
			Kundennummer_andrucken = Kundennummer_drucken;
		}

		protected override void InitReport()  
		{  
			colArtikel = 0;  
			colT1 = 1;
			colSize = 2;
			colT2 = 3;
			colColorit = 4;
			colARTPH = 5;
			colBezeichnung = 6;  
			colMenge = 7;  
			colMengeVZ = 8;  
			colME = 9;  
			colPreis = 10;  
			colPreisVZ = 11;  
			// Index 12 equals colAnzahlOhnePreis, which puts the amount column right after the
			// last column that always exists.
			colBetrag = colAnzahlOhnePreis;  
			colBetragVZ = 13;              
			
			Liefertermintext = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(169, Sprache).Wert.Trim();
			kwText = ((FirmenStammdaten)fd).Konfigurationen.Formulartext(180, Sprache).Wert.Trim();
			// The trailing space separates the week label from the week value when they are
			// concatenated; an empty label stays empty and adds no space.
			if (kwText.Length > 0)
				kwText += " ";

			// With 12 slots, index 12 and above do not exist, so colBetrag and colBetragVZ may
			// only be touched under the same MitPreis || MitSumme condition.
			Spalten = new Spalte[(MitPreis || MitSumme) ? colAnzahl : colAnzahlOhnePreis];  

			Spalten[colArtikel] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(128, Sprache).Wert.Trim(), 15, false, MLReport.sfLeft);  
			Spalten[colT1] = new Spalte("/", 2, false, MLReport.sfLeft);  
			Spalten[colSize] = new Spalte("Size", 10, false, MLReport.sfLeft);  
			Spalten[colT2] = new Spalte("/", 2, false, MLReport.sfLeft);  
			Spalten[colColorit] = new Spalte("Col", 10, false, MLReport.sfLeft);  
			Spalten[colARTPH] = new Spalte("", 2, false, MLReport.sfLeftTrim);  
			Spalten[colBezeichnung] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(129, Sprache).Wert.Trim(), 0, true, true, MLReport.sfLeftTrim);  
			Spalten[colMenge] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(126, Sprache).Wert.Trim(), 20, false, MLReport.sfRight);  
			Spalten[colMengeVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);  
			Spalten[colME] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(127, Sprache).Wert.Trim(), 15, false, MLReport.sfRight);
			// The configuration flag chooses between plain Spalte and PreisSpalte for the price
			// and amount columns; the indices and widths stay the same either way.
			if (((FirmenStammdaten)fd).Konfigurationen.PreisAnfangPos.Value) 
			{
				Spalten[colPreis] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, MLReport.sfRight);  
				Spalten[colPreisVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);  
				// This guard is required because in the 12-column array indices 12 and 13 would be
				// out of range.
				if (MitPreis || MitSumme)  
				{  
					Spalten[colBetrag] = new Spalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20, false, MLReport.sfRight);  
					Spalten[colBetragVZ] = new Spalte("", 2, false, MLReport.sfLeftTrim);
				}  
			}
			else
			{
				Spalten[colPreis] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(130, Sprache).Wert.Trim(), 20, false, MLReport.sfRight, false);  
				Spalten[colPreisVZ] = new PreisSpalte("", 2, false, MLReport.sfLeftTrim, false);  
				if (MitPreis || MitSumme)  
				{  
					Spalten[colBetrag] = new PreisSpalte(((FirmenStammdaten)fd).Konfigurationen.Formulartext(131, Sprache).Wert.Trim(), 20, false, MLReport.sfRight, false);  
					Spalten[colBetragVZ] = new PreisSpalte("", 2, false, MLReport.sfLeftTrim, false);
				}  
			}
		}  

		protected override bool Print(int Pagenumber)  
		{  
			bool first = true;
			// Running totals and group state are reset only when the first page is printed; later
			// pages continue from the values left by the previous call.
			if (Pagenumber == 1)
			{
				iIndex = 0;  
				Übertrag = 0;  
				Zwischensumme = 0;
				
				SummenpositionsTexte = new ArrayList();
				SummenpositionsWerte = new ArrayList();
				AktuelleSummenposition = -1;
				LastSummedSummenposition = -1;

				AktuelleZusammenfassungSummenposition = -1;
				
				LastLieferscheinnummer = 0;
			}
			float yPos = Margins.Top;  

			if (Pagenumber == 1)   
			{  
				yPos = DrawReportHeader(yPos);
			}  

			yPos = DrawPageHeader(yPos);  

			// Spacing is added only if DrawCutItems actually moved the position down.
			float yPosNeu = DrawCutItems(MLReport.StandardFont, yPos);
			if (yPosNeu > yPos) yPos = yPosNeu + LeerzeilenZwischenPositionen*5;

			// nur sinnvoll im Hochformat:
			float PageFooterHeigth = 2 * TextHeight(MLReport.StandardFont) + 2;

			try
			{
				#region Monatsrechnungstexte
				// Monthly-invoice delivery-note text is printed once, before the positions on the
				// first page, and only for Rechnungsart 2 with a non-empty list.
				if (PageNumber == 1)   
				{  
					if (Rechnungsart == 2)  
					{  
						if (Lieferscheine != "")  
						{  
							yPos = DrawMonatsrechnung(Lieferscheine, yPos);  
						}  
					}   
				}  
				#endregion

				while(iIndex < Positionszeilen.Length)   
				{   
					Positionszeile p = Positionszeilen[iIndex];

					#region Check for pagebreaks
					// The marker row is consumed before returning, so the next page starts with
					// the row after it.
					if (p.Artikelnummer == "__PAGE__BREAK__")
					{
						iIndex++;
						return true;
					}
					#endregion

					#region Behandelt Summenpositionen (Texte)
					if (p.Artikelnummer == "__POS__")
					{
						// A new group starts while the previous one still has no printed sum. The
						// sum is drawn and the page ends without advancing iIndex, so this same
						// row is read again on the next call.
						if (LastSummedSummenposition != AktuelleSummenposition) //Summenposition ist soeben aufgetreten
						{
							DrawSummenpositionSummierung(ref yPos);
							return true;
						}

						// Each group adds one text and one running value of 0.0 together, so both
						// lists stay the same length and the last index is AktuelleSummenposition.
						SummenpositionsTexte.Add(p.Text);
						SummenpositionsWerte.Add(0.0);
						AktuelleSummenposition++;
					}
					#endregion
					#region Behandelt Zwischensummen
					if (p.Artikelnummer == "__ZWISU__")
					{
						p.Preis = 0;
						p.Mengeneinheit = "Leer";
						// The subtotal is the total since the previous subtotal. With Übertrag 150
						// and Zwischensumme 100, this row shows 50 and Zwischensumme becomes 150.
						p.Positionspreis = Übertrag - Zwischensumme;
						p.Zusatztext = "";
						Zwischensumme += p.Positionspreis;
					}
					#endregion

					// The estimated row height adds one standard line per printed discount or tax
					// line, plus the wrapped piece-length text.
					float TextHoehe = TextHeight(p.Text, Spalten[colBezeichnung].Width, MLReport.StandardFont);
					if(p.KonditionenrabattWert != 0 && MitSumme)
						TextHoehe += TextHeight(MLReport.StandardFont);
					if(p.SonderrabattWert != 0 && MitSumme)
						TextHoehe += TextHeight(MLReport.StandardFont);
					if(p.BiersteuerWert != 0 && MitSumme)
						TextHoehe += TextHeight(MLReport.StandardFont);
					if(p.Stücklängen != "")
						TextHoehe += TextHeight(p.Stücklängen, Spalten[colBezeichnung].Width, MLReport.SmallFont);
					// The height used for the fit test is capped at 40, so a very tall row still
					// starts on this page instead of being pushed forward forever.
					if (TextHoehe > 40)	TextHoehe = 40;
					if((yPos + TextHoehe) > (Margins.Bottom - PageFooterHeigth)) 
					{
						// The row is handed back and iIndex is not advanced, so the same row is
						// tried again on the next page.
						PositionszeileZurücksetzen(p);
						return true;
					}
					else
					{
						// One empty string per column of the 14-column layout, so any column not
						// set below prints blank.
						object[] parameters = {"", "", "", "", "", "", "", "", "", "", "", "", "", ""}; 
						string BezText;

						#region Sammelrechnungskopf
						// A change of delivery-note number starts a new block. A header is drawn
						// only for Rechnungsart 1, but the last number is tracked for every type.
						if (p.Lieferscheinnummer != LastLieferscheinnummer)
						{
							if (Rechnungsart == 1)
							{
								if (Spedition)
								{
									// With Spedition, the header height of six lines plus 10.5 is
									// checked first, so the header never starts at the foot of a
									// page.
									float KopfHoehe = 6 * TextHeight(MLReport.StandardFont) + 10.5f;
									if ((yPos + KopfHoehe) > (Margins.Bottom - PageFooterHeigth))
									{
										PositionszeileZurücksetzen(p);
										return true;
									}
								}
								yPos = DrawSammelrechnungHeader(p.Lieferscheinnummer, p.Lieferscheindatum, yPos, ref first, PageFooterHeigth);
							}
							LastLieferscheinnummer = p.Lieferscheinnummer;
							// The header may have used the remaining space, so the row's fit is
							// checked again.
							if ((yPos + TextHoehe) > (Margins.Bottom - PageFooterHeigth))
							{
								PositionszeileZurücksetzen(p);
								return true;
							}
						}
						#endregion

						#region Printing Position Data
						// Zero quantities and rows with unit "Leer", such as subtotals, leave the
						// quantity columns blank. The sign goes into its own column beside the
						// absolute value.
						if (p.Menge != 0 && p.Mengeneinheit != "Leer")  
						{  
							parameters[colMenge] = MengenString(Math.Abs(p.Menge), p.Nachkommastellen); 
							parameters[colMengeVZ] = p.Menge < 0 ? "-" : "";
							parameters[colME] = p.Mengeneinheit;  
						}  
						#endregion

						#region Vorbelegung BezText
						if ( p.Artikelnummer != "" 
							&& p.Artikelnummer != "__POS__" 
							&& p.Artikelnummer != "__ZWISU__")  
						{  
							// Artikelnummer setzt sich
							//   SS15-904/CO50-1010

							p.Artikelcode = p.Artikelcode.PadRight(20, ' ');
							
							// Padding to 20 characters keeps these Substring calls in range for
							// short codes. A code "AB12345678XL   RED  " yields "AB12345678", "XL"
							// and "RED"; characters beyond position 20 are not printed.
							parameters[colArtikel] = p.Artikelcode.Substring(0, 10).Trim();
                            parameters[colT1] = "/";
							parameters[colSize] = p.Artikelcode.Substring(10, 5).Trim();
                            parameters[colT2] = "/";
                            parameters[colColorit] = p.Artikelcode.Substring(15, 5).Trim();
                            
							//Artikelnummer wurde bereits ausgegeben
							BezText = p.Text;  

							if (_Belegart == Belegart.Lieferschein)
							{
								// Only dates after the year 2000 are appended, so a default
								// DateTime (year 1) never appears. The date is shown either as a
								// date or as a calendar week, depending on LieferdatumalsDatum.
								if (p.Lieferscheindatum.Year > 2000)
								{
									if (LieferdatumalsDatum)
									{
										if (Liefertermintext != "")
											BezText += "\n" + Liefertermintext + " " + p.Lieferscheindatum.ToShortDateString();
										else
											BezText += "\n" + p.Lieferscheindatum.ToShortDateString();
									}
									else
									{
										DateTimeKW LieferterminKW = new DateTimeKW(p.Lieferscheindatum);

										if (Liefertermintext != "")
											BezText += "\n" + Liefertermintext + " " + kwText + LieferterminKW.ToString();
										else
											BezText += "\n" + kwText + LieferterminKW.ToString();
									}
								}
							}

						}  
						else  
						{  
							BezText = p.Text;  
						}  

						parameters[colBezeichnung] = BezText;  
						#endregion

						#region Printing Preis Data
						if (MitPreis && p.Preis != 0) 
						{  
							// Price and amount print their absolute value, with "-" in the
							// adjacent sign column when the value is negative.
							parameters[colPreis] = PreisString(Math.Abs(p.Preis), p.Verrechnungsmenge);  
							parameters[colPreisVZ] = p.Preis < 0 ? "-" : "";  
						}

						if (MitSumme && p.Positionspreis != 0) 
						{  
							parameters[colBetrag] = BetragString(Math.Abs(p.Positionspreis));  
							parameters[colBetragVZ] = p.Positionspreis < 0 ? "-" : "";  
						}
						#endregion

						#region Zwischensumme unterstreichen
						// The underline is drawn only in the 14-column layout. Its x position is
						// the left margin plus the widths of columns 0 through 11, and it spans
						// the amount and sign columns.
						if(p.Artikelnummer == "__ZWISU__" && Spalten.Length > colBetragVZ)
						{
							float HorizontalStart = Margins.Left;
							for (int i=0; i < colBetrag; i++)
								HorizontalStart += Spalten[i].Width;

							DrawHorizontalLine(HorizontalStart, yPos, Spalten[colBetrag].Width+Spalten[colBetragVZ].Width); 
							yPos += 1;
						}

						#endregion

						yPos = DrawItemsLine(parameters, MLReport.StandardFont, yPos, PageFooterHeigth); 

						#region Wert der Zwischensumme zurücksetzen
						// Zeroing the subtotal after drawing keeps it out of Übertrag and out of
						// the group sum below, so amounts are not counted twice.
						if(p.Artikelnummer == "__ZWISU__")
							p.Positionspreis = 0;
						#endregion

						Übertrag += p.Positionspreis;  

						if(p.Stücklängen != "") 
						{
							object[] parameters3 = {"", "", "", "", "", "", "", "", "", "", "", "", "", ""}; 
							parameters3[colBezeichnung] = p.Stücklängen;
							yPos = DrawItemsLine(parameters3, MLReport.SmallFont, yPos);
						}
						if(p.KonditionenrabattWert != 0 && MitSumme)
						{
							object[] parameters4 = {"", "", "", "", "", "", "", "", "", "", "", "", "", ""}; 
							parameters4[colBezeichnung] = p.Konditionenrabatt + "% " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(141, Sprache).Wert.Trim();
							parameters4[colBetrag] = BetragString(p.KonditionenrabattWert);
							// Discounts print with inverted sign: a positive discount shows "-"
							// and is subtracted from Übertrag. The beer tax below is added with
							// its own sign.
							parameters4[colBetragVZ] = p.KonditionenrabattWert < 0 ? "" : "-";
							Übertrag -= p.KonditionenrabattWert;
							yPos = DrawItemsLine(parameters4, MLReport.StandardFont, yPos);
						}

						if(p.SonderrabattWert != 0 && MitSumme)
						{
							object[] parameters5 = {"", "", "", "", "", "", "", "", "", "", "", "", "", ""}; 
							parameters5[colBezeichnung] = p.Sonderrabatt + "% " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(142, Sprache).Wert.Trim();
							parameters5[colBetrag] = BetragString(p.SonderrabattWert);
							parameters5[colBetragVZ] = p.SonderrabattWert < 0 ? "" : "-";
							Übertrag -= p.SonderrabattWert;
							yPos = DrawItemsLine(parameters5, MLReport.StandardFont, yPos);
						}

						if(p.BiersteuerWert != 0 && MitSumme)
						{
							object[] parameters6 = {"", "", "", "", "", "", "", "", "", "", "", "", "", ""}; 
							parameters6[colBezeichnung] = "+ " + ((FirmenStammdaten)fd).Konfigurationen.Formulartext(143, Sprache).Wert.Trim();
							parameters6[colBetrag] = BetragString(p.BiersteuerWert);
							parameters6[colBetragVZ] = p.BiersteuerWert < 0 ? "-" : "";
							Übertrag += p.BiersteuerWert;
							yPos = DrawItemsLine(parameters6, MLReport.StandardFont, yPos);
						}

						#region Sumiere Summenpositionspreis auf den aktuellen Wert drauf
						if(AktuelleSummenposition >= 0) 
						{
							// Adds the row's net value (price, minus both discounts, plus beer
							// tax) to the open group. The read index and the write index Count-1
							// point to the same entry.
							double val = (double)SummenpositionsWerte[AktuelleSummenposition];
							val += p.Positionspreis;
							val -= p.KonditionenrabattWert;
							val -= p.SonderrabattWert;
							val += p.BiersteuerWert;
							SummenpositionsWerte[SummenpositionsWerte.Count-1] = val;
						}
						#endregion

						#region Mindestbestellwert-Meldung
						// The position's buffer is cleared and reused for an extra line that
						// carries only Zusatztext.
						for (int i=0; i < parameters.Length; i++)
						{
							parameters[i] = "";
						}
						parameters[colBezeichnung] = p.Zusatztext;
						yPos = DrawItemsLine(parameters, MLReport.StandardFont, yPos, PageFooterHeigth);
						#endregion
						
						iIndex++;
						yPos = yPos + LeerzeilenZwischenPositionen*5;
					}
				}  

				#region Testing...
				// Once all rows are done, a group whose sum is still unprinted gets it now, and
				// the report continues on another page.
				if(LastSummedSummenposition != AktuelleSummenposition)
				{
					DrawSummenpositionSummierung(ref yPos);
					return true;
				}
				#endregion
			}
			finally  
			{  
				// The finally block runs on every exit, including each early return, so every page
				// except the last ends with the carry-forward line at the footer position.
				if (PageNumber < PageCount)  
					DrawÜbertrag(((FirmenStammdaten)fd).Konfigurationen.Formulartext(144, Sprache).Wert.Trim(), Margins.Bottom - PageFooterHeigth);  
			}

			#region Testing...
			// The group summary comes after all positions. If it needs another page, Print returns
			// true, and the report footer is drawn only after the summary is finished.
			if (DrawSummenpositionZusammenfassung(ref yPos))
				return true;
			else
				return DrawReportFooter(yPos); 
			#endregion
		}  
	} 
	#endregion
}
