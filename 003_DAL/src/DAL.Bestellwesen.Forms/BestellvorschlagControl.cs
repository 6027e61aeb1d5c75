/*
 * Lets the user choose a range of supplier numbers, prints or previews the order suggestions for
 * it, and turns those suggestions into saved supplier orders. Each use of the Vorschläge property
 * runs the suggestion query again with the current range. BestellungenErzeugen walks the
 * suggestions in supplier order, opens a new BestellKopfzeile whenever the supplier changes and
 * saves each finished one. Erzeugen_Click then previews the list of created orders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Bestellwesen.Reports;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte;

namespace DAL.Bestellwesen.Forms
{
	/// <summary>
	/// Bestellvorschlag (A8): schlägt für die Lagerartikel unter ihrem Mindestbestand die Menge bis zum
	/// Höchstbestand vor (Liste) und erzeugt daraus je Lieferant eine Bestellung (Liste der erzeugten Bestellungen)
	/// </summary>
	public class BestellvorschlagControl : ControlBaseFirmenDaten
	{
		private TextBox TextBoxLieferantVon=ListenKriterien.Zahlfeld(0);
		private TextBox TextBoxLieferantBis=ListenKriterien.Zahlfeld(999999999);

		public BestellvorschlagControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Lieferant von",TextBoxLieferantVon,TextBoxLieferantBis);
			HeaderText="Bestellvorschlag";
			ProgID="A320:";
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Vorschau",new EventHandler(PrintPreview),Shortcut.F9);
			AddMenuItem("Bestellungen erzeugen",new EventHandler(Erzeugen_Click),Shortcut.F10);
		}

		private BestellvorschlagViewList Vorschläge
		{
			get
			{
				// The range bounds fall back to 0 and int.MaxValue, the defaults given to
				// ListenKriterien.Zahl.
				return new BestellvorschlagViewList(_FirmenDaten,ListenKriterien.Zahl(TextBoxLieferantVon,0),ListenKriterien.Zahl(TextBoxLieferantBis,int.MaxValue));
			}
		}

		private void Print(object sender, EventArgs e)
		{
			new Bestellvorschlagsliste(_FirmenDaten,Vorschläge).Print();
		}

		private void PrintPreview(object sender, EventArgs e)
		{
			MLReportPreview.Show(new Bestellvorschlagsliste(_FirmenDaten,Vorschläge));
		}

		private void Erzeugen_Click(object sender, EventArgs e)
		{
			MLReportPreview.Show(new ErzeugteBestellungen(_FirmenDaten,BestellungenErzeugen()));
		}

		/// <summary>
		/// Je Lieferant eine Bestellung über seine Vorschläge (Preis aus dem Einkaufspreis des Artikels);
		/// Vorschläge ohne Lieferant bleiben
		/// </summary>
		private BestellKopfzeile[] BestellungenErzeugen()
		{
			KontakteViewList lieferanten=_FirmenDaten.LieferantenViewList;
			List<BestellKopfzeile> bestellungen=new List<BestellKopfzeile>();
			BestellKopfzeile b=null;
			foreach(BestellvorschlagItemView v in Vorschläge)
			{
				// Suggestions whose supplier IndexOf cannot find in the supplier list are skipped
				// and get no order.
				int l=lieferanten.IndexOf(v.LieferantID);
				if(l<0)
					continue;
				// Grouping works because BestellvorschlagViewList sorts by supplier number, so
				// each supplier's rows arrive together. When the supplier changes, the previous
				// order is saved before a new one starts.
				if(b==null || b.Kunde.ID!=v.LieferantID)
				{
					if(b!=null)
						b.Update();
					b=new BestellKopfzeile(_FirmenDaten);
					b.New();
					b.Kunde=lieferanten[l];
					bestellungen.Add(b);
				}
				DAL.Artikel.Artikel artikel=new DAL.Artikel.Artikel(_FirmenDaten);
				// Loaded by the suggestion's ID, which is the article ID, so ArtikelÜbernehmen can
				// copy that article's data into the position.
				artikel.Refresh(v.ID);
				Position p=b.NeuePosition();
				// Sets the quantity that fills stock up to its target level.
				p.Bestellmenge=v.Vorschlagsmenge;
				p.ArtikelÜbernehmen(artikel);
			}
			// The last order is saved here, because inside the loop an order is only saved when
			// the supplier changes.
			if(b!=null)
				b.Update();
			return bestellungen.ToArray();
		}
	}
}
