/*
 * Builds an article sales price list report. The constructor loads article rows from the database,
 * then prices each article through getVerkaufsPreise. Depending on the criteria, it inserts
 * quantity-tier or scale-price rows directly below the article, overrides its price, or drops the
 * article. The resulting flat list in data is either drawn page by page by Print or written to a
 * semicolon-separated file by Save. Three flags set in the constructor select one of six column
 * layouts in InitSpalten, and Print and Save must fill their value arrays in the same order and
 * length as those columns. The inherited iIndex cursor is shared by the constructor loop, Print
 * and Save.
 */
using System;
using System.Collections.Generic;
using DAL.Common.Reports;
using DAL.Artikel;
using System.Drawing;

namespace DAL.Statistik.Reports
{
	/// <summary>
	/// Zusammenfassung für Verkaufspreisliste.
	/// </summary>
	public class Verkaufspreisliste : StatistikReport
	{
	  /// <summary>
	  /// Selection and sorting criteria. They also supply the optional customer, the price list and
	  /// the flag that restricts the list to articles with sales conditions.
	  /// </summary>
	  private VerkaufspreislisteReportRestrictions Kriterien;
	  /// <summary>
	  /// When set, every layout gets a beer tax column (Biersteuer) as its last column. It is
	  /// passed in by the caller, not read from the company settings.
	  /// </summary>
	  private bool Getränkebrache;
	  /// <summary>
	  /// True when the outgoing delivery note project switch contains the token tested in the
	  /// constructor. The padded article code then replaces the numeric article number as the first
	  /// column.
	  /// </summary>
	  private bool Artikelcode;
		/// <summary>
		/// Only matters when Artikelcode is also set: the 20-character padded code is then split
		/// into three columns of 10, 5 and 5 characters.
		/// </summary>
		private bool Artikelcodesplit;
	  private DAL.Firmendaten.FirmenDaten firmenDaten;
	  /// <summary>
	  /// Flat list of output rows: article rows from the database, each followed by any inserted
	  /// tier rows. Print and Save walk it in this order.
	  /// </summary>
	  private List<VerkaufspreislisteData> data;
	  /// <summary>
	  /// Quantity tiers up to a maximum quantity for the article last passed to getVerkaufsPreise,
	  /// refilled on each call. The last entry has BisMenge 0 to mark the open upper tier.
	  /// </summary>
	  private List<VerkaufsPreise> bisPreise;
	  /// <summary>
	  /// Scale prices from a minimum quantity for the article last passed to getVerkaufsPreise,
	  /// refilled on each call.
	  /// </summary>
	  private List<VerkaufsPreise> abPreise;
	  /// <summary>
	  /// Current price list entry of the article last passed to getVerkaufsPreise, or null if it
	  /// has none.
	  /// </summary>
	  private DAL.Artikel.PreislisteItem preisliste;
	  /// <summary>
	  /// Reference date for the price lookups, fixed at construction so every article is priced for
	  /// the same day.
	  /// </summary>
	  private System.DateTime Datum = System.DateTime.Today;

	#region  constructor & destructor
	  public Verkaufspreisliste(DAL.Firmendaten.FirmenDaten fd, VerkaufspreislisteReportRestrictions Kriterien, bool GetränkeBranche) : base(fd)
	  {
	    this.firmenDaten  = fd;
	    this.Kriterien = Kriterien;
	    this.data = new List<VerkaufspreislisteData>();
			Getränkebrache = GetränkeBranche;
			// Both flags come from the same project switch string by substring search, so the
			// split option only has an effect together with the code option. They must be set
			// before InitSpalten runs at the end of the constructor.
			Artikelcode = (fd.Projektschalter(DAL.Konstante.ProjektschalterID.Ausgehende_Lieferscheine).IndexOf("VELNOLOR") != -1);
			Artikelcodesplit = (fd.Projektschalter(DAL.Konstante.ProjektschalterID.Ausgehende_Lieferscheine).IndexOf("ARTIKELCODESPLIT") != -1);

	    this.Überschrift = "Artikelverkaufspreisliste vom " + DateTime.Today.ToShortDateString();
	    this.ListenbeschreibungText = "";

	    // The description shows sort key and price list. Customer number, name and address are
	    // appended only when the report is restricted to a customer.
	    this.Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium +
	                              "\nPreisliste: " + Kriterien.PreislisteNummer + " " + Kriterien.Preislistebezeichung;
	    if (Kriterien.Kunde != null)
	      this.Listenbeschreibung = this.Listenbeschreibung + "\nfür Kunde: " + Kriterien.Kunde.Nummer + "\n" + Kriterien.Kunde.Name + ", " + Kriterien.Kunde.Adresse;

	    // Loads the base article rows selected by Kriterien. Each result row becomes one
	    // VerkaufspreislisteData in data, in the order the command returns them.
	    DAL.Statistik.DBAL.VerkaufspreislisteSQLCommand cmd = new DAL.Statistik.DBAL.VerkaufspreislisteSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen, Kriterien);
	    System.Data.IDataReader reader = cmd.ExecuteReader();
	    VerkaufspreislisteData d;
	    while (reader.Read())
	    {
	      d = new VerkaufspreislisteData();
	      d.Warengruppenummer = System.Convert.ToString(reader["Warengruppenummer"]);
	      d.Warengruppebezeichnung = System.Convert.ToString(reader["Warengruppebezeichnung"]);
	      d.Artikelnummer = System.Convert.ToString(reader["Artikelnummer"]);
	      d.Artikelbezeichnung = System.Convert.ToString(reader["Artikelbezeichnung"]);
	      d.MatchCode = System.Convert.ToString(reader["Matchcode"]);
	      d.Verkaufspreis = System.Convert.ToDouble(reader["Verkaufspreis"]);
	      d.Menge = System.Convert.ToDouble(reader["Menge"]);
	      d.VRMengeeinheit = System.Convert.ToString(reader["VRMengeeinheit"]);
        d.VPMenge = System.Convert.ToDouble(reader["VPMenge"]);
        d.VPMengeeinheit = System.Convert.ToString(reader["VPMengeeinheit"]);
	      d.Biersteuer = System.Convert.ToDouble(reader["Biersteuer"]);
	      d.ArtikelID = System.Convert.ToString(reader["ArtikelID"]);
				// Left-padding to 20 characters right-aligns shorter codes and keeps the
				// fixed-width Substring calls in Print and Save in range. For example, the
				// 12-character code 123456789012 becomes 8 spaces followed by the code.
				d.Artikelcode = System.Convert.ToString(reader["Artikelcode"]).PadLeft(20, ' ');
				data.Add(d);
	    }
	    // The reader is closed before the loop below, whose fallback query opens another reader on
	    // the same fd.Database.ServerConnection.
	    reader.Close();

	    // The inherited iIndex is the cursor because rows are inserted and removed while
	    // iterating. After tier rows are inserted, the cursor sits on the last of them, so the
	    // loop increment skips them and only database rows get priced. After RemoveAt, the cursor
	    // is decremented so the row shifted into this slot is not skipped.
	    for (this.iIndex = 0; this.iIndex < data.Count; this.iIndex++)
	    {
	      // getVerkaufsPreise refills bisPreise, abPreise and preisliste for this article and
	      // reports whether any of them has content.
	      if (this.getVerkaufsPreise(data[this.iIndex].ArtikelID))
	      {
	        // With only sales conditions requested, an article is kept only if it has at least one
	        // quantity tier. A price list entry or scale prices alone are not enough.
	        if (this.Kriterien.NurVerkaufskonditionen)
	        {
	          if (this.bisPreise.Count > 0)
	          {
	            foreach (VerkaufsPreise p in this.bisPreise)
	            {
	              if (p.BisMenge > -1)
	              {
	                d = new VerkaufspreislisteData();
	                d.Artikelcode = "".PadLeft(20, ' ');
	                d.Artikelbezeichnung = "Staffelpreis lt. Vereinbarung ";
	                // BisMenge 0 marks the last tier. With several tiers it reads "darüber"; with
	                // a single tier the generic agreement label stays. For example, tiers 10, 50
	                // and 100 are stored as 10, 50, 0 and print as "Staffelpreis bis 10",
	                // "Staffelpreis bis 50", "darüber".
	                if (p.BisMenge == 0)
	                {
	                  if (bisPreise.Count != 1)
	                    d.Artikelbezeichnung = "darüber";
	                }
	                else
	                  d.Artikelbezeichnung = "Staffelpreis bis " + p.BisMenge;
	                // A tier discount is shown in the WGRP column, e.g. 5 becomes 5.0 % and 12.34
	                // becomes 12.3 %, with the decimal separator of the current culture. A zero
	                // discount leaves the cell empty.
	                if (p.Konditionenrabatt != 0)
	                  d.Warengruppenummer = p.Konditionenrabatt.ToString("##0.0") + " %";
	                d.Verkaufspreis = p.Preis;
	                // Incrementing before Insert places each tier directly after the previous one,
	                // so the tiers appear below their article in bisPreise order.
	                this.iIndex++;
	                data.Insert(this.iIndex, d);
	              }
	            }
	          }
	          else
	          {
	            // Without a tier the article row is removed, and the decrement keeps the cursor on
	            // the row that moves into this slot.
	            data.RemoveAt(this.iIndex);
	            this.iIndex--;
	          }
	        }
	        else
	        {
	          // Without the restriction, quantity tiers take precedence: when any exist, the price
	          // list entry and the scale prices are not shown for this article.
	          if (this.bisPreise.Count > 0)
	          {
	            foreach (VerkaufsPreise p in this.bisPreise)
	            {
	              if (p.BisMenge > -1)
	              {
	                d = new VerkaufspreislisteData();
	                d.Artikelcode = "".PadLeft(20, ' ');
	                d.Artikelbezeichnung = "Staffelpreis lt. Vereinbarung ";
	                if (p.BisMenge == 0)
	                {
	                  if (bisPreise.Count != 1)
	                    d.Artikelbezeichnung = "darüber";
	                }
	                else
	                  d.Artikelbezeichnung = "Staffelpreis bis " + p.BisMenge;
	                if (p.Konditionenrabatt != 0)
	                  d.Warengruppenummer = p.Konditionenrabatt.ToString("##0.0") + " %";
	                d.Verkaufspreis = p.Preis;
	                this.iIndex++;
	                data.Insert(this.iIndex, d);
	              }
	            }
	          }
	          else
	          {
	            // Without tiers, the price list entry replaces the database price, quantity and
	            // unit of the article row. Scale prices are then listed below it.
	            if (this.preisliste != null)
	            {
	              data[this.iIndex].Verkaufspreis = this.preisliste.Verkaufspreis;
	              data[this.iIndex].Menge = this.preisliste.Verrechnungsmenge;
	              data[this.iIndex].VRMengeeinheit = this.preisliste.VerrechnungsmengeEinheit.Bezeichnung;
	            }
	            foreach (VerkaufsPreise p in this.abPreise)
	            {
	              d = new VerkaufspreislisteData();
	              d.Artikelcode = "".PadLeft(20, ' ');
	              // Scale price rows carry only a label with the minimum quantity, a blank code
	              // and the price.
	              d.Artikelbezeichnung = "Staffelpreis ab " + p.AbMenge;
	              d.Verkaufspreis = p.Preis;
	              this.iIndex++;
	              data.Insert(this.iIndex, d);
	            }
	          }
	        }
	      }
	      else if (this.Kriterien.NurVerkaufskonditionen)
	      {
	        // An article with no condition, price list entry or scale price is dropped when only
	        // sales conditions are wanted. The decrement keeps the cursor on the row that moves
	        // into this slot.
	        data.RemoveAt(this.iIndex);
	        this.iIndex--;
	      }
	      else if (this.Kriterien.PreislisteNummer > 0)
	      {
	        // Fallback when getVerkaufsPreise found nothing but a price list number was chosen: a
	        // direct query for this article and Kriterien.Preisliste. If it returns a row, its
	        // price, quantity and unit replace the database values; otherwise the row keeps them.
	        DAL.Statistik.DBAL.VerkaufspreislistePreislisteLesenSQLCommand cmdPreisliste = new DAL.Statistik.DBAL.VerkaufspreislistePreislisteLesenSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen, data[iIndex].ArtikelID, Kriterien.Preisliste.ToString());
	        System.Data.IDataReader readerPreis = cmdPreisliste.ExecuteReader();
	        if (readerPreis.Read())
	        {
	          data[iIndex].Verkaufspreis = System.Convert.ToDouble(readerPreis["Verkaufspreis"]);
	          data[iIndex].Menge = System.Convert.ToDouble(readerPreis["Menge"]);
	          data[iIndex].VRMengeeinheit = System.Convert.ToString(readerPreis["VRMengeeinheit"]);
	        }
	        readerPreis.Close();
	      }
	    }

	    // Built last because the layout depends on the three flags set above. The column order
	    // here must match the value arrays filled by Print and Save.
	    this.Spalten = this.InitSpalten();
	  }
	  #endregion

	  #region  Print
	  /// <summary>
	  /// Diese Funktion gibt den Report aus.
	  /// </summary>
	  /// <param name="Pagenumber">Die Aktuelle Seite</param>
	  /// <returns>true, falls die Seite voll geworden ist</returns>
	  protected override bool Print(int Pagenumber)
	  {
      object[] para;
			// Drawing position, starting at the top margin and advanced by each Draw call's return
			// value.
			float lastHeight = Margins.Top;

			// The constructor loop leaves iIndex at data.Count, so page 1 resets it and draws the
			// report header once. Later pages continue from the row where the previous page
			// stopped.
			if (Pagenumber == 1)
	    {
	      this.iIndex = 0;
				lastHeight = this.DrawReportHeader(lastHeight);
	    }

			lastHeight = this.DrawPageHeader(lastHeight);

	    while (iIndex < this.data.Count)
	    {
				// Checks for room for one more line before drawing. If there is none, the page is
				// closed with a line and true is returned with iIndex unchanged, so the same row
				// opens the next page. Height is measured with the standard font although rows are
				// drawn in the small font.
				if ((lastHeight + this.TextHeight(MLReport.StandardFont) > Margins.Bottom))
	      {
					lastHeight = DrawHorizontalLine(lastHeight);
					return true;
	      }

	      VerkaufspreislisteData PrintData = (VerkaufspreislisteData) data[iIndex];
				// Each branch fills para in the column order of the matching InitSpalten layout.
				// That gives 13 values with beverage trade and split code and 11 with beverage
				// trade otherwise; without beverage trade it gives 12 or 10. Spacer columns get a
				// single space.
				if (Getränkebrache)
				{
					if (Artikelcode)
					{
						if (Artikelcodesplit)
						{
							para = new object[13];
							// Fixed slices of the padded code: characters 0-9, 10-14 and 15-19.
							// The padded 123456789012 gives 12, 34567 and 89012. Tier rows have an
							// all-blank code and give three empty cells.
							para[0] = PrintData.Artikelcode.Substring(0, 10).Trim();
							para[1] = PrintData.Artikelcode.Substring(10, 5).Trim();
							para[2] = PrintData.Artikelcode.Substring(15, 5).Trim();
							para[3] = " ";
							para[4] = PrintData.Artikelbezeichnung.Trim();
							para[5] = " ";
							para[6] = PrintData.Warengruppenummer;

							// Zero values become empty cells, so tier rows and rows without a
							// price show no 0.00. The price uses #,##0.00, e.g. 1234.5 gives
							// 1,234.50 with the separators of the current culture.
							if (PrintData.Verkaufspreis != 0)
								para[7] = PrintData.Verkaufspreis.ToString("#,##0.00");
							else
								para[7] = "";
							// Quantity is passed as a double without a format string, unlike the
							// price.
							if (PrintData.Menge != 0)
								para[8] = PrintData.Menge;
							else
								para[8] = "";
							para[9] = PrintData.VRMengeeinheit.Trim();
              if (PrintData.VPMenge != 0)
                para[10] = PrintData.VPMenge;
              else
                para[10] = "";
              para[11] = PrintData.VPMengeeinheit.Trim();
							// Beer tax appears only when positive; zero or negative values give an
							// empty cell.
							if (PrintData.Biersteuer > 0)
								para[12] = PrintData.Biersteuer.ToString("#,##0.00");
							else
								para[12] = "";
						}
						else
						{
							para = new object[11];
							para[0] = PrintData.Artikelcode.Trim();
							para[1] = " ";
							para[2] = PrintData.Artikelbezeichnung.Trim();
							para[3] = " ";
							para[4] = PrintData.Warengruppenummer;

							if (PrintData.Verkaufspreis != 0)
								para[5] = PrintData.Verkaufspreis.ToString("#,##0.00");
							else
								para[5] = "";
							if (PrintData.Menge != 0)
								para[6] = PrintData.Menge;
							else
								para[6] = "";
							para[7] = PrintData.VRMengeeinheit.Trim();
              if (PrintData.VPMenge != 0)
                para[8] = PrintData.VPMenge;
              else
                para[8] = "";
              para[9] = PrintData.VPMengeeinheit.Trim();
							if (PrintData.Biersteuer > 0)
								para[10] = PrintData.Biersteuer.ToString("#,##0.00");
							else
								para[10] = "";
						}
					}
					else
					{
						para = new object[11];
						// Without article codes, the number is converted to an integer, which
						// drops leading zeros and requires a numeric Artikelnummer;
						// Convert.ToInt32 throws a FormatException otherwise. An empty number
						// gives an empty cell.
						if (PrintData.Artikelnummer != "")
							para[0] = System.Convert.ToInt32(PrintData.Artikelnummer);
						else
							para[0] = "";
						para[1] = " ";
						para[2] = PrintData.Artikelbezeichnung.Trim();
						para[3] = " ";
						para[4] = PrintData.Warengruppenummer;

						if (PrintData.Verkaufspreis != 0)
							para[5] = PrintData.Verkaufspreis.ToString("#,##0.00");
						else
							para[5] = "";
						if (PrintData.Menge != 0)
							para[6] = PrintData.Menge;
						else
							para[6] = "";
						para[7] = PrintData.VRMengeeinheit.Trim();
            if (PrintData.VPMenge != 0)
              para[8] = PrintData.VPMenge;
            else
              para[8] = "";
            para[9] = PrintData.VPMengeeinheit.Trim();
						if (PrintData.Biersteuer > 0)
							para[10] = PrintData.Biersteuer.ToString("#,##0.00");
						else
							para[10] = "";
					}
				}
				else
				{
					if (Artikelcode)
					{
						if (Artikelcodesplit)
						{
							para = new object[12];
							para[0] = PrintData.Artikelcode.Substring(0, 10).Trim();
							para[1] = PrintData.Artikelcode.Substring(10, 5).Trim();
							para[2] = PrintData.Artikelcode.Substring(15, 5).Trim();
							para[3] = " ";
							para[4] = PrintData.Artikelbezeichnung.Trim();
							para[5] = " ";
							para[6] = PrintData.Warengruppenummer;

							if (PrintData.Verkaufspreis != 0)
								para[7] = PrintData.Verkaufspreis.ToString("#,##0.00");
							else
								para[7] = "";
							if (PrintData.Menge != 0)
								para[8] = PrintData.Menge;
							else
								para[8] = "";
							para[9] = PrintData.VRMengeeinheit.Trim();
              if (PrintData.VPMenge != 0)
                para[10] = PrintData.VPMenge;
              else
                para[10] = "";
              para[11] = PrintData.VPMengeeinheit.Trim();
						}
						else
						{
							para = new object[10];
							para[0] = PrintData.Artikelcode.Trim();
							para[1] = " ";
							para[2] = PrintData.Artikelbezeichnung.Trim();
							para[3] = " ";
							para[4] = PrintData.Warengruppenummer;

							if (PrintData.Verkaufspreis != 0)
								para[5] = PrintData.Verkaufspreis.ToString("#,##0.00");
							else
								para[5] = "";
							if (PrintData.Menge != 0)
								para[6] = PrintData.Menge;
							else
								para[6] = "";
							para[7] = PrintData.VRMengeeinheit.Trim();
              if (PrintData.VPMenge != 0)
                para[8] = PrintData.VPMenge;
              else
                para[8] = "";
              para[9] = PrintData.VPMengeeinheit.Trim();
						}
					}
					else
					{
						para = new object[10];
						if (PrintData.Artikelnummer != "")
							para[0] = System.Convert.ToInt32(PrintData.Artikelnummer);
						else
							para[0] = "";
						para[1] = " ";
						para[2] = PrintData.Artikelbezeichnung.Trim();
						para[3] = " ";
						para[4] = PrintData.Warengruppenummer;

						if (PrintData.Verkaufspreis != 0)
							para[5] = PrintData.Verkaufspreis.ToString("#,##0.00");
						else
							para[5] = "";
						if (PrintData.Menge != 0)
							para[6] = PrintData.Menge;
						else
							para[6] = "";
						para[7] = PrintData.VRMengeeinheit.Trim();
            if (PrintData.VPMenge != 0)
              para[8] = PrintData.VPMenge;
            else
              para[8] = "";
            para[9] = PrintData.VPMengeeinheit.Trim();
					}
				}

        // Each row is drawn in the small font at the current height, and the returned height
        // becomes the position of the next row.
        lastHeight = DrawItemsLine(para, MLReport.SmallFont, lastHeight);
	      this.iIndex++;
	    }

			// Reached only after the last row: a small gap, a line and the row count. data.Count
			// includes inserted tier rows, so the footer counts rows, not articles.
			lastHeight = lastHeight + 5;
			lastHeight = DrawHorizontalLine(lastHeight);
			lastHeight = DrawTextLine(this.data.Count + " Sätze gelistet", MLReport.StandardFont, lastHeight);
	    // False tells the caller that this page finished the report and no further page is needed.
	    return false;
	  }
	  #endregion

	  #region  Save
	  /// <summary>
	  /// Writes the same rows and columns as Print to a semicolon-separated text file in
	  /// Encoding.Default. Any existing file is overwritten because append is false.
	  /// </summary>
	  public void Save(string fileName)
	  {
      object[] para;

	    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.Default))
      {
	      // The header lists only columns with a non-blank title, so spacer columns are left out.
	      // Every field, including the last, is followed by a semicolon.
	      for (int i = 0; i < this.Spalten.Length; i++)
	      {
	        if (Spalten[i].Bezeichnung.Trim() != "")
	        {
	          sw.Write(Spalten[i].Bezeichnung);
	          sw.Write(";");
	        }
	      }
	      sw.WriteLine();

	      // Reuses the inherited iIndex cursor and leaves it at data.Count. Print resets it only
	      // when drawing page 1.
	      this.iIndex = 0;
	      while (iIndex < this.data.Count)
				{
					// Value arrays are built exactly as in Print. A layout change must be made
					// here, in Print and in InitSpalten together.
					VerkaufspreislisteData SaveData = data[iIndex];
					if (Getränkebrache)
					{
						if (Artikelcode)
						{
							if (Artikelcodesplit)
							{
								para = new object[13];
								para[0] = SaveData.Artikelcode.Substring(0, 10).Trim();
								para[1] = SaveData.Artikelcode.Substring(10, 5).Trim();
								para[2] = SaveData.Artikelcode.Substring(15, 5).Trim();
								para[3] = " ";
								para[4] = SaveData.Artikelbezeichnung.Trim();
								para[5] = " ";
								para[6] = SaveData.Warengruppenummer;
								if (SaveData.Verkaufspreis != 0)
									para[7] = SaveData.Verkaufspreis.ToString("#,##0.00");
								else
									para[7] = "";
								if (SaveData.Menge != 0)
									para[8] = SaveData.Menge;
								else
									para[8] = "";
								para[9] = SaveData.VRMengeeinheit.Trim();
                if (SaveData.VPMenge != 0)
                  para[10] = SaveData.VPMenge;
                else
                  para[10] = "";
                para[11] = SaveData.VPMengeeinheit.Trim();
								if (SaveData.Biersteuer > 0)
									para[12] = SaveData.Biersteuer.ToString("#,##0.00");
								else
									para[12] = "";
							}
							else
							{
								para = new object[11];
								para[0] = SaveData.Artikelcode.Trim();
								para[1] = " ";
								para[2] = SaveData.Artikelbezeichnung.Trim();
								para[3] = " ";
								para[4] = SaveData.Warengruppenummer;
								if (SaveData.Verkaufspreis != 0)
									para[5] = SaveData.Verkaufspreis.ToString("#,##0.00");
								else
									para[5] = "";
								if (SaveData.Menge != 0)
									para[6] = SaveData.Menge;
								else
									para[6] = "";
								para[7] = SaveData.VRMengeeinheit.Trim();
                if (SaveData.VPMenge != 0)
                  para[8] = SaveData.VPMenge;
                else
                  para[8] = "";
                para[9] = SaveData.VPMengeeinheit.Trim();
								if (SaveData.Biersteuer > 0)
									para[10] = SaveData.Biersteuer.ToString("#,##0.00");
								else
									para[10] = "";
							}
						}
						else
						{
							para = new object[11];
							if (SaveData.Artikelnummer != "")
								para[0] = System.Convert.ToInt32(SaveData.Artikelnummer);
							else
								para[0] = "";
							para[1] = " ";
							para[2] = SaveData.Artikelbezeichnung.Trim();
							para[3] = " ";
							para[4] = SaveData.Warengruppenummer;

							if (SaveData.Verkaufspreis != 0)
								para[5] = SaveData.Verkaufspreis.ToString("#,##0.00");
							else
								para[5] = "";
							if (SaveData.Menge != 0)
								para[6] = SaveData.Menge;
							else
								para[6] = "";
							para[7] = SaveData.VRMengeeinheit.Trim();
              if (SaveData.VPMenge != 0)
                para[8] = SaveData.VPMenge;
              else
                para[8] = "";
              para[9] = SaveData.VPMengeeinheit.Trim();
							if (SaveData.Biersteuer > 0)
								para[10] = SaveData.Biersteuer.ToString("#,##0.00");
							else
								para[10] = "";
						}
					}
					else
					{
						if (Artikelcode)
						{
							if (Artikelcodesplit)
							{
								para = new object[12];
								para[0] = SaveData.Artikelcode.Substring(0, 10).Trim();
								para[1] = SaveData.Artikelcode.Substring(10, 5).Trim();
								para[2] = SaveData.Artikelcode.Substring(15, 5).Trim();
								para[3] = " ";
								para[4] = SaveData.Artikelbezeichnung.Trim();
								para[5] = " ";
								para[6] = SaveData.Warengruppenummer;
								if (SaveData.Verkaufspreis != 0)
									para[7] = SaveData.Verkaufspreis.ToString("#,##0.00");
								else
									para[7] = "";
								if (SaveData.Menge != 0)
									para[8] = SaveData.Menge;
								else
									para[8] = "";
								para[9] = SaveData.VRMengeeinheit.Trim();
                if (SaveData.VPMenge != 0)
                  para[10] = SaveData.VPMenge;
                else
                  para[10] = "";
                para[11] = SaveData.VPMengeeinheit.Trim();
							}
							else
							{
								para = new object[10];
								para[0] = SaveData.Artikelcode.Trim();
								para[1] = " ";
								para[2] = SaveData.Artikelbezeichnung.Trim();
								para[3] = " ";
								para[4] = SaveData.Warengruppenummer;
								if (SaveData.Verkaufspreis != 0)
									para[5] = SaveData.Verkaufspreis.ToString("#,##0.00");
								else
									para[5] = "";
								if (SaveData.Menge != 0)
									para[6] = SaveData.Menge;
								else
									para[6] = "";
								para[7] = SaveData.VRMengeeinheit.Trim();
                if (SaveData.VPMenge != 0)
                  para[8] = SaveData.VPMenge;
                else
                  para[8] = "";
                para[9] = SaveData.VPMengeeinheit.Trim();
							}
						}
						else
						{
							para = new object[10];
							if (SaveData.Artikelnummer != "")
								para[0] = System.Convert.ToInt32(SaveData.Artikelnummer);
							else
								para[0] = "";
							para[1] = " ";
							para[2] = SaveData.Artikelbezeichnung.Trim();
							para[3] = " ";
							para[4] = SaveData.Warengruppenummer;

							if (SaveData.Verkaufspreis != 0)
								para[5] = SaveData.Verkaufspreis.ToString("#,##0.00");
							else
								para[5] = "";
							if (SaveData.Menge != 0)
								para[6] = SaveData.Menge;
							else
								para[6] = "";
							para[7] = SaveData.VRMengeeinheit.Trim();
              if (SaveData.VPMenge != 0)
                para[8] = SaveData.VPMenge;
              else
                para[8] = "";
              para[9] = SaveData.VPMengeeinheit.Trim();
						}
					}

	        // Writes para[i] only for titled columns, skipping the same spacer indices as the
	        // header so values line up with their titles. Values are written unquoted through
	        // their ToString.
	        for (int i = 0; i < this.Spalten.Length; i++)
	        {
	          if (Spalten[i].Bezeichnung.Trim() != "")
	          {
	            sw.Write(para[i]);
	            sw.Write(";");
	          }
	        }
					sw.WriteLine();
	        this.iIndex++;
				}

	      // The using block would also close the writer on dispose. If an exception occurs while
	      // writing, the file is still closed but holds only the lines written so far.
	      sw.Flush();
	      sw.Close();
	    }
	  }
	  #endregion

	  #region  private Function
	  /// <summary>
	  /// Chooses one of six column layouts from Getränkebrache, Artikelcode and Artikelcodesplit. A
	  /// split code takes three narrow columns instead of one, and beverage trade appends
	  /// Biersteuer. Array length and order define the indices Print and Save fill, and blank
	  /// titles mark 1-unit spacer columns that Save omits.
	  /// </summary>
	  private Spalte[] InitSpalten()
	  {
	    Spalte[] Spalten;
			if (Getränkebrache)
			{
				if (Artikelcode)
				{
					if (Artikelcodesplit)
					{
						Spalten = new Spalte[13];
						Spalten[0] = new Spalte("Artikel", 15.0f, false, false, MLReport.sfRight);
						Spalten[1] = new Spalte("Size", 10.0f, false, false, MLReport.sfRight);
						Spalten[2] = new Spalte("Col", 10.0f, false, false, MLReport.sfRight);
						Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[4] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
						Spalten[5] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[6] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
						Spalten[7] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
						Spalten[8] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
						Spalten[9] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[10] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
						Spalten[11] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[12] = new Spalte("Biersteuer", 20.0f, false, false, MLReport.sfRight);
					}
					else
					{
						Spalten = new Spalte[11];
						Spalten[0] = new Spalte("Artikelcode", 20.0f, false, false, MLReport.sfRight);
						Spalten[1] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[2] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
						Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[4] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
						Spalten[5] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
						Spalten[6] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
						Spalten[7] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[8] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
						Spalten[9] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[10] = new Spalte("Biersteuer", 20.0f, false, false, MLReport.sfRight);
					}
				}
				else
				{
					Spalten = new Spalte[11];
					// The numeric article column is created with a shorter Spalte constructor
					// overload than the other columns.
					Spalten[0] = new Spalte("Artikel", 15.0f, false, MLReport.sfRight);
					Spalten[1] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
					Spalten[2] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
					Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
					Spalten[4] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
					Spalten[5] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
					Spalten[6] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
					Spalten[7] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
					Spalten[8] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
					Spalten[9] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
					Spalten[10] = new Spalte("Biersteuer", 20.0f, false, false, MLReport.sfRight);
				}
			}
			else
			{
				if (Artikelcode)
				{
					if (Artikelcodesplit)
					{
						Spalten = new Spalte[12];
						Spalten[0] = new Spalte("Artikel", 15.0f, false, false, MLReport.sfRight);
						Spalten[1] = new Spalte("Size", 10.0f, false, false, MLReport.sfRight);
						Spalten[2] = new Spalte("Col", 10.0f, false, false, MLReport.sfRight);
						Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[4] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
						Spalten[5] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[6] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
						Spalten[7] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
						Spalten[8] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
						Spalten[9] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[10] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
						Spalten[11] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
					}
					else
					{
						Spalten = new Spalte[10];
						Spalten[0] = new Spalte("Artikelcode", 20.0f, false, false, MLReport.sfRight);
						Spalten[1] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[2] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
						Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
						Spalten[4] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
						Spalten[5] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
						Spalten[6] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
						Spalten[7] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
						Spalten[8] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
						Spalten[9] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
					}
				}
				else
				{
					Spalten = new Spalte[10];
					Spalten[0] = new Spalte("Artikel", 15.0f, false, MLReport.sfRight);
					Spalten[1] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
					Spalten[2] = new Spalte("Artikelbezeichnung", 60.0f, false, true, MLReport.sfLeftTrim);
					Spalten[3] = new Spalte("", 1.0f, false, false, MLReport.sfLeft);
					Spalten[4] = new Spalte("WGRP", 15.0f, false, false, MLReport.sfRight);
					Spalten[5] = new Spalte("Verkaufspreis", 25.0f, false, false, MLReport.sfRight);
					Spalten[6] = new Spalte("Menge", 15.0f, false, false, MLReport.sfRight);
					Spalten[7] = new Spalte("ME", 15.0f, false, false, MLReport.sfLeftTrim);
					Spalten[8] = new Spalte("VP-Menge", 20.0f, false, false, MLReport.sfRight);
					Spalten[9] = new Spalte("VP-ME", 15.0f, false, false, MLReport.sfLeftTrim);
				}
			}
	    return Spalten;
	  }

	  /// <summary>
	  /// Collects the price information for one article into the shared fields bisPreise, abPreise
	  /// and preisliste, which the constructor reads right after the call. Returns true if a price
	  /// list entry exists or at least one tier or scale price was collected.
	  /// </summary>
	  private bool getVerkaufsPreise(string artikelID)
	  {
	    // Fresh lists on every call, so nothing from the previous article carries over.
	    this.bisPreise = new List<VerkaufsPreise>();
	    this.abPreise = new List<VerkaufsPreise>();

	    DAL.Artikel.Artikel item = new DAL.Artikel.Artikel(this.firmenDaten);
			// Prices are looked up for the selected customer (Guid.Empty without one), the
			// selected price list and Datum. artikelID must be in Guid format, otherwise the Guid
			// constructor throws.
			item.RefreshVerkauf(new Guid(artikelID), Kriterien.Kunde == null ? Guid.Empty : Kriterien.Kunde.ID, Guid.Empty, Kriterien.Preisliste, Datum);
	    if (item.AktuelleVerkaufskondition != null)
	    {
	      // Up to five condition tiers, checked in order 1 to 5. A tier is taken if its upper
	      // quantity is positive and it has a non-zero price or discount. A skipped tier does not
	      // stop the later ones.
	      if (item.AktuelleVerkaufskondition.Bis_Menge_1 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_1;
	        p.Preis = item.AktuelleVerkaufskondition.Verkaufspreis_1;
	        p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_1;
	        if (p.Preis != 0 || p.Konditionenrabatt != 0)
	          this.bisPreise.Add(p);
	      }
	      if (item.AktuelleVerkaufskondition.Bis_Menge_2 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_2;
	        p.Preis = item.AktuelleVerkaufskondition.Verkaufspreis_2;
	        p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_2;
	        if (p.Preis != 0 || p.Konditionenrabatt != 0)
	          this.bisPreise.Add(p);
	      }
	      if (item.AktuelleVerkaufskondition.Bis_Menge_3 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_3;
	        p.Preis = item.AktuelleVerkaufskondition.Verkaufspreis_3;
	        p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_3;
	        if (p.Preis != 0 || p.Konditionenrabatt != 0)
	          this.bisPreise.Add(p);
	      }
	      if (item.AktuelleVerkaufskondition.Bis_Menge_4 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_4;
	        p.Preis = item.AktuelleVerkaufskondition.Verkaufspreis_4;
	        p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_4;
	        if (p.Preis != 0 || p.Konditionenrabatt != 0)
	          this.bisPreise.Add(p);
	      }
	      if (item.AktuelleVerkaufskondition.Bis_Menge_5 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_5;
	        p.Preis = item.AktuelleVerkaufskondition.Verkaufspreis_5;
	        p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_5;
	        if (p.Preis != 0 || p.Konditionenrabatt != 0)
	          this.bisPreise.Add(p);
	      }
	    }

	    if (item.Artikelstaffelpreise != null)
	    {
	      // Up to ten scale prices, checked in order. Each needs both a positive minimum quantity
	      // and a positive price.
	      if (item.Artikelstaffelpreise.Ab_Menge1 > 0 && item.Artikelstaffelpreise.Preis1 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge1;
	        p.Preis = item.Artikelstaffelpreise.Preis1;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge2 > 0 && item.Artikelstaffelpreise.Preis2 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge2;
	        p.Preis = item.Artikelstaffelpreise.Preis2;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge3 > 0 && item.Artikelstaffelpreise.Preis3 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge3;
	        p.Preis = item.Artikelstaffelpreise.Preis3;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge4 > 0 && item.Artikelstaffelpreise.Preis4 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge4;
	        p.Preis = item.Artikelstaffelpreise.Preis4;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge5 > 0 && item.Artikelstaffelpreise.Preis5 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge5;
	        p.Preis = item.Artikelstaffelpreise.Preis5;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge6 > 0 && item.Artikelstaffelpreise.Preis6 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge6;
	        p.Preis = item.Artikelstaffelpreise.Preis6;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge7 > 0 && item.Artikelstaffelpreise.Preis7 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge7;
	        p.Preis = item.Artikelstaffelpreise.Preis7;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge8 > 0 && item.Artikelstaffelpreise.Preis8 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge8;
	        p.Preis = item.Artikelstaffelpreise.Preis8;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge9 > 0 && item.Artikelstaffelpreise.Preis9 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge9;
	        p.Preis = item.Artikelstaffelpreise.Preis9;
	        this.abPreise.Add(p);
	      }
	      if (item.Artikelstaffelpreise.Ab_Menge10 > 0 && item.Artikelstaffelpreise.Preis10 > 0)
	      {
	        VerkaufsPreise p = new VerkaufsPreise();
	        p.AbMenge = item.Artikelstaffelpreise.Ab_Menge10;
	        p.Preis = item.Artikelstaffelpreise.Preis10;
	        this.abPreise.Add(p);
	      }
	    }

	    if (this.bisPreise.Count == 0)
	    {
	      if (item.AktuelleVerkaufskondition != null)
	      {
	        if (item.AktuelleVerkaufskondition.Bis_Menge_1 > 0 && item.AktuelleVerkaufskondition.Rabatt_1 > 0)
	        {
	          VerkaufsPreise p = new VerkaufsPreise();
	          p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_1;
	          p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_1;
	          this.bisPreise.Add(p);
	        }
	        if (item.AktuelleVerkaufskondition.Bis_Menge_2 > 0 && item.AktuelleVerkaufskondition.Rabatt_2 > 0)
	        {
	          VerkaufsPreise p = new VerkaufsPreise();
	          p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_2;
	          p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_2;
	          this.bisPreise.Add(p);
	        }
	        if (item.AktuelleVerkaufskondition.Bis_Menge_3 > 0 && item.AktuelleVerkaufskondition.Rabatt_3 > 0)
	        {
	          VerkaufsPreise p = new VerkaufsPreise();
	          p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_3;
	          p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_3;
	          this.bisPreise.Add(p);
	        }
	        if (item.AktuelleVerkaufskondition.Bis_Menge_4 > 0 && item.AktuelleVerkaufskondition.Rabatt_4 > 0)
	        {
	          VerkaufsPreise p = new VerkaufsPreise();
	          p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_4;
	          p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_4;
	          this.bisPreise.Add(p);
	        }
	        if (item.AktuelleVerkaufskondition.Bis_Menge_5 > 0 && item.AktuelleVerkaufskondition.Rabatt_5 > 0)
	        {
	          VerkaufsPreise p = new VerkaufsPreise();
	          p.BisMenge = item.AktuelleVerkaufskondition.Bis_Menge_5;
	          p.Konditionenrabatt = item.AktuelleVerkaufskondition.Rabatt_5;
	          this.bisPreise.Add(p);
	        }
	      }
	    }
	    // The last collected tier becomes open-ended: its BisMenge is overwritten with 0, which
	    // the constructor prints as "darüber". For example, tiers up to 10 and 50 are kept as 10
	    // and 0.
	    if (this.bisPreise.Count > 0)
	    {
	      this.bisPreise[this.bisPreise.Count - 1].BisMenge = 0;
	    }
	    // Stored for the constructor, which applies it to the article row only when no tier
	    // exists.
	    preisliste = item.AktuellePreisliste;
	    // True sends the article into the tier and price list handling in the constructor. False
	    // leads there to removal or to the direct price list query.
	    return (preisliste != null || bisPreise.Count > 0 || abPreise.Count > 0);
	  }
	  #endregion
	}
}
