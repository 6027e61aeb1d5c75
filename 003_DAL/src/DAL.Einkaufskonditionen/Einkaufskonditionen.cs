using System;
using DAL.Artikel;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Eine Einkaufskondition zum Bearbeiten: laden (Refresh), neu, kopieren, speichern, löschen
	/// </summary>
	public class Einkaufskonditionen : EinkaufskonditionenItem
	{
		public Einkaufskonditionen(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten)
		{
		}

		/// <summary>
		/// Lädt die Einkaufskondition der Zeile einer Liste
		/// </summary>
		public void Refresh(EinkaufskonditionenItemView View)
		{
			Refresh(View.ID);
		}

		/// <summary>
		/// Beginnt eine neue Einkaufskondition des Lieferanten
		/// </summary>
		public void New(KontakteItemView Lieferant, KonstantenItemView Preisliste, KonstantenItemView Warengruppe, ArtikelItemView Artikel)
		{
			Neu(new KontakteItemView[] {Lieferant},Preisliste,Warengruppe,Artikel);
		}
	}
}
