using System;
using DAL.Artikel;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Stammdaten;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Eine Vertreterprovision zum Bearbeiten: laden (Refresh), neu, kopieren, speichern, löschen
	/// </summary>
	public class Vertreterprovisionen : VertreterprovisionenItem
	{
		public Vertreterprovisionen(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten)
		{
		}

		/// <summary>
		/// Lädt die Vertreterprovision der Zeile einer Liste
		/// </summary>
		public void Refresh(VertreterprovisionenItemView View)
		{
			Refresh(View.ID);
		}

		/// <summary>
		/// Beginnt eine neue Vertreterprovision des Vertreters
		/// </summary>
		public void New(KontakteItemView Vertreter, KontakteItemView Kunde, KonstantenItemView Preisliste, KonstantenItemView Warengruppe, ArtikelItemView Artikel)
		{
			Neu(new KontakteItemView[] {Vertreter, Kunde},Preisliste,Warengruppe,Artikel);
		}
	}
}
