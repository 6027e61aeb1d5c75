using System;
using DAL.Artikel;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Statistik.Reports;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Artikel (M2): speichern und wieder lesen, Suche in der Artikelliste, Artikelnummern
	/// </summary>
	public class ArtikelTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public ArtikelTests()
		{
			fd=db.Firma("Benutzer");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		[Fact]
		public void ArtikelnummerStehtMitNullenInDerDatenbank()
		{
			Assert.Equal("00000000000000000042",ArtikelnummerConverter.ToDBValue("42"));
			Assert.Equal("42",ArtikelnummerConverter.ToView("00000000000000000042"));
		}

		[Fact]
		public void ArtikelListeFindetNachNummerUndBlättert()
		{
			foreach(string nr in new string[] {"9","10","100"})
			{
				Artikel a=new Artikel(fd);
				a.New(ArtikelnummerConverter.ToDBValue(nr),fd.Standardwerte);
				a.Bezeichnung="Artikel "+nr;
				a.Update();
			}
			ArtikelViewList liste=fd.ArtikelViewList();
			Assert.Equal("10",liste[liste.IndexOf(ArtikelViewListSortColumns.Artikelnummer,"10",true)].ArtikelnummerView);
			Assert.Equal("100",liste[liste.IndexOf(ArtikelViewListSortColumns.Artikelnummer,"11")].ArtikelnummerView);
			Artikel b=new Artikel(fd);
			b.Refresh("",FetchDirection.Next);
			b.Refresh(FetchDirection.Next);
			Assert.Equal("Artikel 10",b.Bezeichnung);
		}
	}
}
