using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Belege (A1, A2): Angebote, Aufträge mit Lieferschein und Rechnung, Bestellungen, Materialscheine
	/// </summary>
	public class BelegeTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public BelegeTests()
		{
			fd=db.Firma("Benutzer");
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES ('USTSCHL', 1, 'Normal', '20'), ('USTSCHL', 2, 'Ermäßigt', '10')");
			Adresse(10,"Huber","K");
			Adresse(20,"Großhandel","L");
			Artikel("1","Schraube",2.5,12,1);
			Artikel("2","Mutter",4,0,2);
		}

		public void Dispose()
		{
			db.Dispose();
		}

		private void Adresse(int Nummer, string Zuname, string Adressart)
		{
			Kontakt k=new Kontakt(fd);
			k.New(Nummer);
			k.Zuname=Zuname;
			k.Ort="Wien";
			k.Adressart=Adressart;
			k.Update();
		}

		private void Artikel(string Nummer, string Bezeichnung, double Verkaufspreis, double Einkaufspreis, int Umsatzsteuerschlüssel)
		{
			Artikel a=new Artikel(fd);
			a.New(ArtikelnummerConverter.ToDBValue(Nummer),fd.Standardwerte);
			a.Bezeichnung=Bezeichnung;
			a.Verkaufspreis=Verkaufspreis;
			((ArtikelItem)a).Einkaufspreis=Einkaufspreis;
			a.Lagerartikel=true;
			foreach(KonstantenItemView k in fd.Konstanten.Umsatzsteuerschlüssel)
				if(k.Nummer==Umsatzsteuerschlüssel)
					a.Umsatzsteuerschlüssel=k;
			a.Update();
		}

		/// <summary>
		/// Ein Feld des Belegbildschirms (auch in den Schnellerfassungen)
		/// </summary>
		private static T Feld<T>(AuftragControl Bildschirm, string Name)
		{
			return (T)typeof(AuftragControl).GetField(Name,BindingFlags.NonPublic|BindingFlags.Instance).GetValue(Bildschirm);
		}

		private static void Enter(Control Feld)
		{
			Feld.GetType().GetMethod("ProcessDialogKey",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(Feld,new object[] {Keys.Enter});
		}

		/// <summary>
		/// Erfasst im Bildschirm einen neuen Beleg für die Adresse mit Artikeln und Mengen
		/// </summary>
		private static void Erfassen(AuftragControl c, int Adresse, params object[] ArtikelUndMenge)
		{
			if(Feld<Kopfzeile>(c,"_Kopfzeile").State!=DAL.Common.DALItemState.New)
				c.PerformMenuItemClick("Neuer Beleg");
			TextBoxKontakt kunde=Feld<TextBoxKontakt>(c,"TxtKunde");
			kunde.Text=Adresse.ToString();
			Enter(kunde);
			for(int i=0;i<ArtikelUndMenge.Length;i+=2)
			{
				if(i>0)
					c.PerformMenuItemClick("Neue Position");
				TextBoxArtikel artikel=Feld<TextBoxArtikel>(c,"TxtArtikel");
				artikel.Text=(string)ArtikelUndMenge[i];
				Enter(artikel);
				Feld<DoubleTextBox>(c,"TxtMenge").Value=Convert.ToDouble(ArtikelUndMenge[i+1]);
			}
		}

		private long Anzahl(string Query)
		{
			return Convert.ToInt64(db.Scalar(Query));
		}

		[Fact]
		public void AngebotMitZweiPositionenGespeichert()
		{
			AuftragControl c=new AuftragControl(fd,Kopfzeilenart.Angebot);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Erfassen(c,10,"1",4,"2",1);
				c.PerformMenuItemClick("Speichern");
			}
			Assert.Equal("Huber",db.Scalar("SELECT Zuname FROM F1_Kopfzeilen WHERE Kopfzeilenart = 2 AND Verwaltungsnummer = 1"));
			Assert.Equal(14.0,Convert.ToDouble(db.Scalar("SELECT Auftragswert FROM F1_Kopfzeilen")));
			Assert.Equal("Schraube;Mutter",db.Scalar("SELECT string_agg(Bezeichnung, ';' ORDER BY Positionsnummer) FROM F1_Positionen"));
			Assert.Equal(30.0,Convert.ToDouble(db.Scalar("SELECT sum(Umsatzsteuer) FROM F1_Positionen")));
		}

		[Fact]
		public void AuftragGeliefertUndBerechnetMitBelegnummernUndLagerbewegungen()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konfiguration (Kennung, Nummer, Bezeichnung, Wert) VALUES ('LetztenVerweisungen', 5, 'Letzte Belegnummer', '40'), ('LetztenVerweisungen', 6, 'Letzte Belegnummer', '100')");
			AuftragControl c=new AuftragControl(fd,Kopfzeilenart.Auftrag);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Erfassen(c,10,"1",4,"2",1);
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Lieferschein"); });
				// ohne Lagerabbuchung beim Lieferschein bucht erst die Rechnung
				Assert.Equal(0L,Anzahl("SELECT count(*) FROM F1_Lagerbewegungen"));
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Rechnung"); });
			}
			Assert.Equal(41,db.Scalar("SELECT Lieferscheinnummer FROM F1_Kopfzeilen"));
			Assert.Equal(101,db.Scalar("SELECT Rechnungsnummer FROM F1_Kopfzeilen"));
			Assert.Equal(-5.0,Convert.ToDouble(db.Scalar("SELECT sum(Menge) FROM F1_Lagerbewegungen WHERE Belegnummer = 101")));
			Assert.Equal(5.0,Convert.ToDouble(db.Scalar("SELECT sum(Gebucht) FROM F1_Positionen")));
		}

		[Fact]
		public void BestellungUndMaterialscheinGespeichert()
		{
			AuftragControl c=new AuftragControl(fd,Kopfzeilenart.Bestellung);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Erfassen(c,20,"1",100);
				c.PerformMenuItemClick("Speichern");
			}
			c=new AuftragControl(fd,Kopfzeilenart.Materialerfassung);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Erfassen(c,10,"2",3);
				c.PerformMenuItemClick("Speichern");
			}
			// die Bestellung zum Einkaufspreis
			Assert.Equal(1200.0,Convert.ToDouble(db.Scalar("SELECT Auftragswert FROM F1_Kopfzeilen WHERE Kopfzeilenart = 1")));
			Assert.Equal(12.0,Convert.ToDouble(db.Scalar("SELECT Auftragswert FROM F1_Kopfzeilen WHERE Kopfzeilenart = 8")));
		}

		[Fact]
		public void SchnellerfassungStelltRechnungAus()
		{
			RESchnellerfassungControl c=new RESchnellerfassungControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Erfassen(c,10,"2",2);
				TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Speichern"); });
				// gleich der nächste Beleg
				Assert.Equal(DAL.Common.DALItemState.New,Feld<Kopfzeile>(c,"_Kopfzeile").State);
			}
			Assert.Equal(1,db.Scalar("SELECT Rechnungsnummer FROM F1_Kopfzeilen WHERE Kopfzeilenart = 3"));
		}

		[Fact]
		public void BelegOhnePositionenWirdNichtGespeichert()
		{
			AuftragControl c=new AuftragControl(fd,Kopfzeilenart.Angebot);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Neuer Beleg");
				Assert.Contains("Keine Positionen",TestDatenbank.Meldungen(delegate { c.PerformMenuItemClick("Speichern"); }));
			}
			Assert.Equal(0L,Anzahl("SELECT count(*) FROM F1_Kopfzeilen"));
		}

		internal static Position Position(Kopfzeile k, double Menge, double Preis, double Konditionenrabatt, double Sonderrabatt, double Biersteuer, double Umsatzsteuer)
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
