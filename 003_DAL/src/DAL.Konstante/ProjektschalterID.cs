namespace DAL.Konstante
{
	/// <summary>
	/// Nummern der Projektschalter (Konstanten mit Kennung PRJSCHALTER); ihr Wert enthält
	/// Schlüsselwörter, die Funktionen des Programms einschalten.
	/// </summary>
	public enum ProjektschalterID
	{
		/// <summary>
		/// The aliases below share these values, so a switch may list only one name per value, and
		/// ToString of 1 or 5 may return any of its names.
		/// </summary>
		Branche=1,
		MenuesFunktionenAktivieren=2,
		FunktionenEinBlenden=3,
		Ladeliste=4,
		AuftragsDispo=5,
		/// <summary>
		/// Namen, unter denen der Belegdruck den Schalter SPEDITION liest
		/// </summary>
		ALLGEMEIN=AuftragsDispo,
		Projekte=AuftragsDispo,
		/// <summary>
		/// Namen, unter denen Bildschirme den Branchenschalter lesen
		/// </summary>
		projVelnolorFlieger=Branche,
		projGroupSize=Branche,
		ArtikelmaskeArtikelzusatzdaten=Branche,
		Artikelnummernvergabe=Branche,
		Eingabetyp=Branche,
		Dritter=Branche,
		Ausgehende_Lieferscheine=Branche,
		Format=Branche,
		FeldeinträgeBenennen=Branche,
		Kunde=Branche,
		Beschriftung_AbwMwStProzentsatz=Branche,
		AN_VALERIE_VELNOLOR=Branche,
		ABSATZDETAILS_MIT_VERKAUFSPREISGRUPPE=Branche,
		Ware_Treuhand=Branche
	}
}
