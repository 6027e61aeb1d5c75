/*
 * Prints a list of constants with identifier, number, description and value. The constants come
 * either from a whole view list or from the part whose numbers lie in a range. Both constructors
 * copy the selected items into Konst, which Print walks page by page using iIndex.
 */
namespace DAL.Konstante.Reports
{
	using System;
	using System.Collections;
	using DAL.Common;
	using DAL.Common.Reports;

	public class Konstantenliste : MLReportInterne
	{
		protected ArrayList Konst = new System.Collections.ArrayList();

		public Konstantenliste( KonstantenViewList Konstantenlist )
			: base( 0 )
		{

			Überschrift = "Konstantenliste vom: " 
				+ System.DateTime.Today.ToShortDateString();
			Listenbeschreibung = Konstantenlist.Description;
			
			// The caption "Auswahl:" is set only when the list carries a non-empty selection
			// description.
			if(Listenbeschreibung!="")
			{
				ListenbeschreibungText = "Auswahl:";
			}

			
			foreach( KonstantenItemView ki in Konstantenlist )
				Konst.Add( ki );

			Spalten = new Spalte[4];
			Spalten[0] = new Spalte( "Kennung"		, 40	, false	, sfLeftTrim );
			Spalten[1] = new Spalte( "Nr."				, 10 , false	, sfRight );
			Spalten[2] = new Spalte( "Bezeichnung"		, 0		,  true	, sfLeftTrim  );
			Spalten[3] = new Spalte( "Wert"				, 0		,  true	,  true	, sfLeftTrim );
		} // public Konstantenliste( KonstantenViewList Konstantenlist )

		public Konstantenliste( KonstantenViewList Konstantenlist, int VonNummer, int BisNummer )
			: base( 0 )
		{
			Überschrift = "Konstantenliste vom: " 
				+ System.DateTime.Today.ToShortDateString();
			
			foreach( KonstantenItemView ki in Konstantenlist )
				if( ki.Nummer>=VonNummer & ki.Nummer<=BisNummer)
				{
					Konst.Add( ki );
				} // if

			Spalten = new Spalte[4];
			Spalten[0] = new Spalte( "Kennung"		, 40	, false	, sfLeftTrim );
			Spalten[1] = new Spalte( "Nr."			, 10 , false	, sfRight );
			Spalten[2] = new Spalte( "Bezeichnung"	, 0		, true	, sfLeftTrim );
			Spalten[3] = new Spalte( "Wert"			, 0		, true	,  true	, sfLeftTrim );
		} // public Konstantenliste( KonstantenViewList Konstantenlist, int VonNummer, int BisNummer )

		protected override bool Print( int Pagenumber )
		{
			float Y = Margins.Top;

			if( 1 == Pagenumber ) 
				iIndex = 0;
			
			// The report header is drawn on every page here, not just on page 1.
			Y = DrawReportHeader( Y );
			
			float tmp=DrawCutItems( StandardFont, Y );
			// The 3-unit gap is added only when DrawCutItems actually moved Y down.
			if(tmp>Y)
				Y=tmp+3;

			while( iIndex < Konst.Count )
			{
				if( Y + TextHeight( StandardFont ) > Margins.Bottom )
				{
					// A page that breaks is closed with a horizontal line before returning true.
					Y = DrawHorizontalLine( Y );
					return true;
				} // if( Y + TextHeight( StandardFont ) > Margins.Bottom )
				
				KonstantenItemView kiv;
				object[] Items;

				kiv = (KonstantenItemView)Konst[iIndex];
				Items = new object[4];
				Items[0] = kiv.Kennung;
				Items[1] = kiv.Nummer;
				Items[2] = kiv.bezeichnung;
				Items[3] = kiv.wert;
				
				Y = DrawItemsLine( Items, StandardFont, Y );
				iIndex++;
			} // while( iIndex < Konst.Count )
			
			Y += 5;
			Y = DrawHorizontalLine( Y );
			// The count is Konst.Count, the number of all listed items, not of those on this page.
			Y = DrawTextLine( Konst.Count + " Sätze gelistet", StandardFont, Y );

			return false;
		} // protected override bool Print( int Pagenumber )
	} // public class Konstantenliste : DAL.Common.Reports.MLReportInterne
} // namespace DAL.Konstante.Reports
