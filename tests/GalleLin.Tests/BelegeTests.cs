using System;
using System.Collections.Generic;
using System.Data;
using DAL.Auftrag;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Stammdaten;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Belege (A1, A2): Angebote, Aufträge mit Lieferschein und Rechnung, Bestellungen, Materialscheine
	/// </summary>
	public class BelegeTests
	{
		private static Position Position(Kopfzeile k, double Menge, double Preis, double Konditionenrabatt, double Sonderrabatt, double Biersteuer, double Umsatzsteuer)
		{
			Position p=k.NeuePosition();
			p.ArtikelID=Guid.NewGuid();
			p.Bestellmenge=Menge;
			p.Preis=Preis;
			p.Konditionenrabatt=Konditionenrabatt;
			p.Sonderrabatt=Sonderrabatt;
			p.Biersteuer=Biersteuer;
			p.Umsatzsteuer=Umsatzsteuer;
			return p;
		}

		[Fact]
		public void SummenMitRabattZuschlagUndSteuerJeSatz()
		{
			Kopfzeile k=new Kopfzeile(null,Kopfzeilenart.Auftrag);
			// 10 × 20,00 = 200,00 − 10 % = 180,00 − 5 % = 171,00 + Biersteuer 10 × 0,50 = 176,00
			Assert.Equal(176.0,Position(k,10,20,10,5,0.5,20).Nettowert);
			Position(k,4,2.5,0,0,0,10);
			Assert.Equal(186.0,k.Nettobetrag);
			Assert.Equal(36.2,k.Umsatzsteuerbetrag);
			// Auftragsrabatt −10 (Prozent) mindert jeden Satz
			k.Auftragsrabatt=-10;
			Assert.Equal(new Dictionary<double,double> {{10,9.0},{20,158.4}},new Dictionary<double,double>(k.NettoJeSteuersatz));
			Assert.Equal(199.98,k.Bruttobetrag);
			// Auftragsrabatt 18,60 (Betrag) anteilig
			k.Auftragsrabatt=18.6;
			Assert.Equal(167.4,k.Nettobetrag);
			// Bruttopreise: der Satz ist enthalten
			k.Auftragsrabatt=0;
			k.BN_Preis=true;
			Assert.Equal(146.67,k.NettoJeSteuersatz[20]);
			Assert.Equal(186.0,k.Bruttobetrag);
		}
	}
}
