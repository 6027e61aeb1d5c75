using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Belege kopieren, archivieren, in Aufträge umwandeln, Materialpreise aktualisieren (A3, A4),
	/// Stapel- und Wiederholungsdruck (A5)
	/// </summary>
	public class BelegfolgeTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private KontakteItemView huber;
		private KontakteItemView maier;
		private Artikel schraube;

		public BelegfolgeTests()
		{
			fd=db.Firma("Benutzer");
			huber=Adresse(10,"Huber");
			maier=Adresse(11,"Maier");
			schraube=Artikel("1","Schraube",2.5);
		}

		public void Dispose()
		{
			db.Dispose();
		}

		private KontakteItemView Adresse(int Nummer, string Zuname)
		{
			Kontakt k=new Kontakt(fd);
			k.New(Nummer);
			k.Zuname=Zuname;
			k.Adressart="K";
			k.Update();
			return new KontakteItemView(k);
		}

		private Artikel Artikel(string Nummer, string Bezeichnung, double Verkaufspreis)
		{
			Artikel a=new Artikel(fd);
			a.New(ArtikelnummerConverter.ToDBValue(Nummer),fd.Standardwerte);
			a.Bezeichnung=Bezeichnung;
			a.Verkaufspreis=Verkaufspreis;
			a.Update();
			return a;
		}

		/// <summary>
		/// Speichert einen Beleg für Huber mit der Schraube (Menge 4) und einer Textzeile
		/// </summary>
		private Kopfzeile Beleg(Kopfzeilenart Art)
		{
			Kopfzeile k=new Kopfzeile(fd,Art);
			k.New();
			k.Kunde=huber;
			k.Bezeichnung="Baustelle";
			Position p=k.NeuePosition();
			p.Bestellmenge=4;
			p.ArtikelÜbernehmen(schraube);
			k.NeuePosition().Bezeichnung="frei Haus";
			k.Update();
			return k;
		}

		private object Wert(string Sql)
		{
			return db.Scalar(fd.Tabellennamen.ReplaceTablenames(Sql));
		}

		/// <summary>
		/// Gibt im Bildschirm die Nummer des Belegs (und den Kunden) ein und wählt den Menüpunkt
		/// </summary>
		private static void Ausführen(KopfzeileKopierenControl c, string Menüpunkt, int Nummer, KontakteItemView Kunde=null)
		{
			using(Form f=TestDatenbank.Zeigen(c))
			{
				if(Kunde!=null)
					TestDatenbank.Feld<TextBoxKontakt>(c,"TxtKunde").KontaktView=Kunde;
				((DoubleTextBox)typeof(KopfzeileKopierenControl).GetField("TxtNummer",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c)).Value=Nummer;
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick(Menüpunkt); });
			}
		}

		[Fact]
		public void AngebotFürEinenAnderenKundenKopiert()
		{
			Beleg(Kopfzeilenart.Angebot);
			Ausführen(new KopfzeileKopierenControl(fd,Kopfzeilenart.Angebot),"Kopieren",1,maier);
			Kopfzeile kopie=new Kopfzeile(fd,Kopfzeilenart.Angebot);
			kopie.Refresh(2,DAL.Common.DBAL.FetchDirection.Exact);
			Assert.Equal("Maier",kopie.Zuname);
			Assert.Equal("Baustelle",kopie.Bezeichnung);
			Assert.Equal(2,kopie.Positionen.Count);
			Assert.Equal(10.0,kopie.Nettobetrag);
			Assert.Equal("frei Haus",kopie.Positionen[1].Bezeichnung);
		}

		[Fact]
		public void AngebotWirdAuftragMitDerAngebotsnummer()
		{
			Beleg(Kopfzeilenart.Angebot);
			Ausführen(new AngebotAuftragserstellungControl(fd),"Auftrag erstellen",1);
			Assert.Equal(1,Wert("SELECT Angebotsnummer FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 3"));
			Assert.Equal(10.0,Convert.ToDouble(Wert("SELECT Auftragswert FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 3")));
			Assert.Equal(2L,Wert("SELECT count(*) FROM $POSITIONEN$ p JOIN $KOPFZEILEN$ k ON k.ID = p.KopfzeileID WHERE k.Kopfzeilenart = 3"));
			// das Angebot bleibt
			Assert.Equal(1L,Wert("SELECT count(*) FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 2"));
			// ein Angebot, das es nicht gibt, wird kein Auftrag
			Ausführen(new AngebotAuftragserstellungControl(fd),"Auftrag erstellen",7);
			Assert.Equal(1L,Wert("SELECT count(*) FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 3"));
		}

		[Fact]
		public void MaterialscheinWirdAuftragUndKommtInsArchiv()
		{
			Beleg(Kopfzeilenart.Materialerfassung);
			Ausführen(new MaterialscheinAuftragserstellungControl(fd),"Auftrag erstellen",1);
			Assert.Equal("Huber",Wert("SELECT Zuname FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 3"));
			Assert.Equal(0L,Wert("SELECT count(*) FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 8"));
			Assert.Equal(2L,Wert("SELECT count(*) FROM $POSITIONENARCHIV$"));
		}

		[Fact]
		public void AngeboteArchiviertUndZurückgeholt()
		{
			Beleg(Kopfzeilenart.Angebot);
			Beleg(Kopfzeilenart.Angebot);
			KopfzeileArchivierenControl c=new KopfzeileArchivierenControl(fd,Kopfzeilenart.Angebot);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DoubleTextBox>(c,"TxtVon").Value=2;
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Archivieren"); });
				Assert.Equal(2,Wert("SELECT Verwaltungsnummer FROM $KOPFZEILENARCHIV$"));
				Assert.Equal(2L,Wert("SELECT count(*) FROM $POSITIONENARCHIV$"));
				Assert.Equal(2L,Wert("SELECT count(*) FROM $POSITIONEN$"));
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Zurückholen"); });
			}
			Assert.Equal(0L,Wert("SELECT count(*) FROM $KOPFZEILENARCHIV$"));
			Kopfzeile k=new Kopfzeile(fd,Kopfzeilenart.Angebot);
			k.Refresh(2,DAL.Common.DBAL.FetchDirection.Exact);
			Assert.Equal(2,k.Positionen.Count);
		}

		[Fact]
		public void AuftragKommtErstMitDerRechnungInsArchiv()
		{
			Beleg(Kopfzeilenart.Auftrag);
			Beleg(Kopfzeilenart.Auftrag).Rechnung();
			KopfzeileArchivierenControl c=new KopfzeileArchivierenControl(fd,Kopfzeilenart.Auftrag);
			using(Form f=TestDatenbank.Zeigen(c))
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Archivieren"); });
			Assert.Equal(2,Wert("SELECT Verwaltungsnummer FROM $KOPFZEILENARCHIV$"));
		}

		[Fact]
		public void MaterialpreiseAusDemAktuellenArtikelpreis()
		{
			Beleg(Kopfzeilenart.Materialerfassung);
			Kopfzeile angebot=Beleg(Kopfzeilenart.Angebot);
			schraube.Verkaufspreis=3;
			schraube.Update();
			MaterialPreiseAktualisierenControl c=new MaterialPreiseAktualisierenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Preise aktualisieren"); });
			Assert.Equal(3.0,Convert.ToDouble(Wert("SELECT p.Preis FROM $POSITIONEN$ p JOIN $KOPFZEILEN$ k ON k.ID = p.KopfzeileID WHERE k.Kopfzeilenart = 8 AND p.ArtikelID IS NOT NULL")));
			Assert.Equal(12.0,Convert.ToDouble(Wert("SELECT Auftragswert FROM $KOPFZEILEN$ WHERE Kopfzeilenart = 8")));
			// das Angebot behält seinen Preis
			Assert.Equal(2.5,Convert.ToDouble(Wert("SELECT p.Preis FROM $POSITIONEN$ p WHERE p.KopfzeileID = '"+angebot.ID+"' AND p.ArtikelID IS NOT NULL")));
		}

		private static T Feld<T>(StapeldruckControl c, string Name)
		{
			return (T)typeof(StapeldruckControl).GetField(Name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c);
		}

		[Fact]
		public void StapeldruckDrucktDieAngeboteImNummernbereich()
		{
			for(int i=0;i<3;i++)
				Beleg(Kopfzeilenart.Angebot);
			StapeldruckControl c=new StapeldruckControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Feld<DoubleTextBox>(c,"TxtVon").Value=2;
				// gedruckt ohne Fehlermeldung (kein Drucker, kein Beleg)
				Assert.Equal("",TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Drucken"); }));
			}
			Assert.Equal("0,1,1",Wert("SELECT string_agg(Gedruckt::text, ',' ORDER BY Verwaltungsnummer) FROM $KOPFZEILEN$"));
		}

		[Fact]
		public void WiederholungsdruckDerRechnungEinesAuftrags()
		{
			Kopfzeile erster=Beleg(Kopfzeilenart.Auftrag);
			Beleg(Kopfzeilenart.Auftrag).Rechnung();
			erster.Rechnung();
			WiederholungsdruckControl c=new WiederholungsdruckControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.Aktivieren(new WiederholungsdruckEventArg(Belegart.Auftrag));
				Feld<ComboBox>(c,"ComboBoxBelegart").SelectedItem="Rechnungen";
				Feld<DoubleTextBox>(c,"TxtVon").Value=2;
				// gedruckt ohne Fehlermeldung (kein Drucker, kein Beleg)
				Assert.Equal("",TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Drucken"); }));
			}
			// Rechnung 2 ist die des ersten Auftrags
			Assert.Equal("1,0",Wert("SELECT string_agg(Gedruckt::text, ',' ORDER BY Verwaltungsnummer) FROM $KOPFZEILEN$"));
		}
	}
}
