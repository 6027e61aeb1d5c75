using System;
using DAL.Artikel;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Lagerbuchhaltung;
using DAL.Lagerbuchhaltung.Reports;
using DAL.Statistik.Reports;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Lagerbuchhaltung (L1-L4): Lagerbewegungen, Bestände und ihre Listen
	/// </summary>
	public class LagerTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public LagerTests()
		{
			fd=db.Firma("Benutzer");
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('AUFTRAGART', 0, 'Auftragsart 00', ' ')");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		private Artikel NeuerArtikel(string Nummer, string Bezeichnung)
		{
			Artikel a=new Artikel(fd);
			a.New(ArtikelnummerConverter.ToDBValue(Nummer),fd.Standardwerte);
			a.Bezeichnung=Bezeichnung;
			a.Update();
			return a;
		}

		private LagerbewegungslisteRestrictions AlleBewegungen()
		{
			LagerbewegungslisteRestrictions k=new LagerbewegungslisteRestrictions();
			KonstantenViewList satzarten=fd.Konstanten.Lagerbewegungsart;
			KonstantenViewList lager=fd.Konstanten.Lagernummer;
			k.SatzartVon=satzarten[0];
			k.SatzartBis=satzarten[satzarten.Count-1];
			k.LagerVon=lager[0];
			k.LagerBis=lager[lager.Count-1];
			k.ArtikelVon=k.ArtikelBis=k.LagerplatzVon="";
			k.LagerplatzBis="ZZZZZZZZZZZZZZZZZZZZ";
			k.DatumVon=DateTime.Today.AddDays(-1);
			k.DatumBis=DateTime.Today.AddDays(1);
			return k;
		}

		[Fact]
		public void GebuchteLagerbewegungÄndertDenBestandUndStehtInDerListe()
		{
			Artikel a=NeuerArtikel("12","Fliese weiß");
			Lagerbewegung lb=new Lagerbewegung(fd);
			lb.New(a.ID,1);
			lb.Menge=8;
			lb.Update();
			a.Refresh(a.ID);
			Assert.Equal(8,a.Bestand);
			LagerbewegungRestrictedViewList liste=new LagerbewegungRestrictedViewList(new LagerbewegungRestrictedViewDataAdapter(fd.Database.ServerConnection,fd.Tabellennamen,AlleBewegungen()));
			Assert.Equal(1,liste.Count);
			lb.Refresh((LagerbewegungItemView)liste[0]);
			Assert.Equal("Zugang",lb.Satzart.Bezeichnung);
			Assert.Equal("12",lb.Artikel.ArtikelnummerView);
		}
	}
}
