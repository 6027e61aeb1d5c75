using System;
using DAL.Artikel;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Eine Verkaufskondition zum Bearbeiten: laden (Refresh), neu, kopieren, speichern, löschen
	/// </summary>
	public class Verkaufskonditionen : VerkaufskonditionenItem
	{
		public Verkaufskonditionen(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten)
		{
		}

		/// <summary>
		/// Lädt die Verkaufskondition der Zeile einer Liste
		/// </summary>
		public void Refresh(VerkaufskonditionenItemView View)
		{
			Refresh(View.ID);
		}

		/// <summary>
		/// Beginnt eine neue Verkaufskondition des Kunden
		/// </summary>
		public void New(KontakteItemView Kunde, KonstantenItemView Preisliste, KonstantenItemView Warengruppe, ArtikelItemView Artikel)
		{
			Neu(new KontakteItemView[] {Kunde},Preisliste,Warengruppe,Artikel);
		}
	}
}
