/*
 * Tests for the offer, order and material lists, billing release, day-end closing, open items,
 * dunning, accounting export, invoice journal, combined invoice, order proposal and commission
 * settlement. Beleg creates documents through Kopfzeile with one position of quantity × 10.00 at
 * 20 %. Each test then shows the matching screen with TestDatenbank.Zeigen and sets its private
 * controls through TestDatenbank.Feld. It reads results from the non-public Report or Reports
 * property, or by invoking private methods through reflection. The assertions expect document
 * numbers 1, 2, 3 in the order the Beleg calls run.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Auftrag.Reports;
using DAL.Auftragsbearbeitung;
using DAL.Auftragsbearbeitung.Forms;
using DAL.Auftragsbearbeitung.Reports;
using DAL.Bestellwesen;
using DAL.Bestellwesen.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Rechnungsjournal.Forms;
using DAL.Statistik.Forms;
using DAL.Statistik.Reports;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Angebots-, Auftrags- und Materiallisten (A6), Fakturierungsfreigabe, Tagesabschluss, Offene Posten, Mahnung,
	/// Fibu, Rechnungsjournal, Zusammenfassende Rechnung (A7),
	/// Bestellvorschlag und offene Bestellungen (A8), Provisionsabrechnung (M15) über Belege der Beleg-Klassen
	/// </summary>
	public class AuftragslistenTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for every test, so each test gets its own TestDatenbank and
		/// starts from the data seeded in the constructor.
		/// </summary>
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private Artikel artikel;

		public AuftragslistenTests()
		{
			// All documents, screens and reports below share this company data object.
			fd=db.Firma("Benutzer");
			// The two customers have different postal codes, 8010 and 1010, so the PLZ sorting and
			// the PLZ filter can tell them apart; number 20 has address type "V" and is the one
			// found through VertreterViewList.
			Adresse(5,"Huber","K","8010");
			Adresse(6,"Maier","K","1010");
			Adresse(20,"Vertreter","V","1010");
			// The one article every position refers to by ID; the order proposal test changes its
			// stock values by SQL.
			artikel=new Artikel(fd);
			artikel.New(ArtikelnummerConverter.ToDBValue("4711"),fd.Standardwerte);
			artikel.Bezeichnung="Schraube M6";
			artikel.Update();
		}

		public void Dispose()
		{
			db.Dispose();
		}

		private void Adresse(int Nummer, string Zuname, string Adressart, string PLZ)
		{
			// Writes only these four columns straight into F1_Adressen, without going through a
			// screen.
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart, PLZ) VALUES ("+Nummer+", '"+Zuname+"', '"+Adressart+"', '"+PLZ+"')");
		}

		private static KontakteItemView Kontakt(KontakteViewList Liste, int Nummer)
		{
			// The position IndexOf returns for the number in the Nummer column is used directly as
			// the list index.
			return Liste[Liste.IndexOf(KontakteViewListSortColumns.Nummer,Nummer,true)];
		}

		/// <summary>
		/// Ein Beleg des Kunden mit einer Position Menge × 10,00
		/// </summary>
		private Kopfzeile Beleg(Kopfzeilenart Art, int Kunde, DateTime Datum, double Menge)
		{
			// All three dates get the same value so that every list's date filter matches the
			// document, whichever date it uses. Example: Menge 2 gives 20.00 net, 4.00 tax and
			// 24.00 gross.
			Kopfzeile k=new Kopfzeile(fd,Art);
			k.New();
			k.Kunde=Kontakt(fd.KundenViewList,Kunde);
			k.Währung=fd.Standardwerte[KonstantenKennung.Währung];
			k.Angebotsdatum=k.Auftragsdatum=k.Lieferdatum=Datum;
			Position p=k.NeuePosition();
			p.ArtikelID=artikel.ID;
			p.Artikelnummer="4711";
			p.Bezeichnung="Schraube M6";
			p.Bestellmenge=Menge;
			p.Preis=10;
			p.Umsatzsteuer=20;
			// One Update saves the header and its position; callers keep the returned object for
			// Rechnung, Lieferschein or more positions.
			k.Update();
			return k;
		}

		private static MLReport Report(Control Bildschirm)
		{
			// Reads the non-public instance property "Report" by reflection; tests call this again
			// after changing a filter so that they get a report built with the new criteria.
			return (MLReport)Bildschirm.GetType().GetProperty("Report",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(Bildschirm,null);
		}

		private static int[] Nummern(MLReport Liste, string Feld)
		{
			// The row order is kept, so comparing the result with an array checks the filtering
			// and the sorting together.
			IList zeilen=TestDatenbank.Feld<IList>(Liste,Feld);
			int[] n=new int[zeilen.Count];
			for(int i=0;i<n.Length;i++)
				n[i]=((AuftraglistenZeile)zeilen[i]).Auftragsnummer;
			return n;
		}

		[Fact]
		public void AngebotslisteImNummernUndKundenbereich()
		{
			DateTime heute=DateTime.Today;
			// Offers 1, 2 and 3 go to customers 5, 6 and 5 with 1, 2 and 3 pieces; the order
			// created afterwards must not appear in an offer list.
			Beleg(Kopfzeilenart.Angebot,5,heute,1);
			Beleg(Kopfzeilenart.Angebot,6,heute,2);
			Beleg(Kopfzeilenart.Angebot,5,heute,3);
			Beleg(Kopfzeilenart.Auftrag,5,heute,4);
			AngebotsListenControl c=new AngebotsListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumVon").Value=heute;
				TestDatenbank.Feld<TextBox>(c,"TextBoxAngebotsnummerVon").Text="2";
				MLReport liste=Report(c);
				Assert.Equal(new int[] {2,3},Nummern(liste,"Aufträge"));
				// Offers 2 and 3 carry 2 and 3 pieces at 10.00, so the EUR sum is 20 + 30 = 50,
				// without the 20 % tax.
				Assert.Equal(50.0,(double)TestDatenbank.Feld<SortedList>(liste,"Auftragssummen")["EUR"]);
				TestDatenbank.Feld<TextBox>(c,"TextBoxKundennummerVon").Text="5";
				TestDatenbank.Feld<TextBox>(c,"TextBoxKundennummerBis").Text="5";
				// Selection 2 switches to the position list; with customer 5 and offers from
				// number 2, only offer 3 with 3 pieces remains.
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxListe").SelectedIndex=2;
				IList positionen=TestDatenbank.Feld<IList>(Report(c),"Auftragspositionen");
				Assert.Single(positionen);
				Assert.Equal(3.0,((AuftraglisteEinzelpositionZeile)positionen[0]).Bestellmenge);
			}
		}

		[Fact]
		public void AuftragslisteNachLieferdatumUndPLZ()
		{
			DateTime heute=DateTime.Today;
			Kopfzeile a=Beleg(Kopfzeilenart.Auftrag,5,heute,1);
			// Order 2 has yesterday as its order date and a delivery date five days ahead, so
			// sorting by order date and sorting by delivery date give different results.
			Kopfzeile b=Beleg(Kopfzeilenart.Auftrag,6,heute.AddDays(-1),1);
			b.Lieferdatum=heute.AddDays(5);
			b.Update();
			Beleg(Kopfzeilenart.Auftrag,6,heute,1);
			// Invoicing order 1 makes its row show the status "Rechnung" below.
			a.Rechnung();
			AuftragsListenControl c=new AuftragsListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumVon").Value=heute.AddDays(-1);
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumBis").Value=heute.AddDays(5);
				// By order date, order 2 (yesterday) comes first; orders 1 and 3 from today
				// follow.
				Assert.Equal(new int[] {2,1,3},Nummern(Report(c),"Aufträge"));
				// am selben Tag nach der PLZ: 1010 vor 8010
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxNachPLZ").Checked=true;
				Assert.Equal(new int[] {2,3,1},Nummern(Report(c),"Aufträge"));
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxNachPLZ").Checked=false;
				// Sorting 1 orders the rows by delivery date: 1 and 3 today, then 2 five days
				// later.
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").SelectedIndex=1;
				MLReport liste=Report(c);
				Assert.Equal(new int[] {1,3,2},Nummern(liste,"Aufträge"));
				Assert.Equal("Rechnung",((AuftraglistenZeile)TestDatenbank.Feld<IList>(liste,"Aufträge")[0]).Status);
				TestDatenbank.Feld<TextBox>(c,"TextBoxPLZVon").Text="8000";
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxArchiv").Checked=false;
				// With postal codes from 8000 only customer 5 (8010) is left, and that is order 1.
				Assert.Equal(new int[] {1},Nummern(Report(c),"Aufträge"));
			}
		}

		/// <summary>
		/// Die Auftragsliste ohne Archiv nach PLZ, die mitschreibt, auf welchen Seiten sie Titel und Kriterien druckt
		/// </summary>
		private class AuftragslisteOhneArchivNachPLZ : AuftragslisteOhneArchivGesamtPLZ
		{
			/// <summary>
			/// Page numbers of every drawn report header, in drawing order.
			/// </summary>
			public ArrayList TitelAufSeite=new ArrayList();

			public AuftragslisteOhneArchivNachPLZ(FirmenDaten fd) : base(fd,0,999999,0,999999,0,99999,DateTime.Today,DateTime.Today,false,false)
			{
			}

			protected override float DrawReportHeader(float Y)
			{
				// Only calls made while Draw is set are recorded, so calls with Draw false do not
				// add a page.
				if(Draw)
					TitelAufSeite.Add(PageNumber);
				return base.DrawReportHeader(Y);
			}
		}

		[Fact]
		public void AuftragslisteOhneArchivNachPLZDrucktDenTitelAufSeiteEins()
		{
			Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,1);
			AuftragslisteOhneArchivNachPLZ liste=new AuftragslisteOhneArchivNachPLZ(fd);
			BelegdruckTests.Seitenansicht(liste);
			// With a single order, the title and criteria appear on page 1 only.
			Assert.Equal(new object[] {1},liste.TitelAufSeite.ToArray());
		}

		/// <summary>
		/// Die Aufträge eines Tages füllen die erste Seite ganz: die Tagessummen kommen auf die zweite Seite
		/// </summary>
		[Theory]
		[InlineData(false,false)]
		[InlineData(true,false)]
		[InlineData(true,true)]
		public void LetzteTagessummenAufDerNächstenSeite(bool NachPLZ, bool Archiv)
		{
			Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,1);
			AuftragsListenControl c=new AuftragsListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxListe").SelectedIndex=1;
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxNachPLZ").Checked=NachPLZ;
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxArchiv").Checked=Archiv;
				MLReport liste=Report(c);
				// The private row list is padded to 200 copies of the one order so that the report
				// runs over page 1.
				ArrayList aufträge=TestDatenbank.Feld<ArrayList>(liste,"Aufträge");
				while(aufträge.Count<200)
					aufträge.Add(aufträge[0]);
				ArrayList seitenanfang=new ArrayList();
				// Records iIndex each time PrintPage fires; the value stored for the second page
				// marks where page 2 started.
				liste.PrintPage+=delegate { seitenanfang.Add(liste.iIndex); };
				BelegdruckTests.Seitenansicht(liste);
				// Cuts the rows to exactly those printed before page 2, so they fill page 1
				// completely and only the day totals are left for page 2.
				aufträge.RemoveRange((int)seitenanfang[1],aufträge.Count-(int)seitenanfang[1]);
				Assert.Equal(2,BelegdruckTests.Seitenansicht(liste).Length);
				// After this printout the day totals collection is empty.
				Assert.Empty(TestDatenbank.Feld<SortedList>(liste,"Tagessummen"));
			}
		}

		[Fact]
		public void ProvisionsabrechnungDesVertreters()
		{
			// Preisliste "keine", wie der Bildschirm Vertreterprovisionen sie vorgibt, gilt für alle Belege
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Vertreterprovisionen (Vertreter, Preisliste, GültigVon, GültigBis, Bis_Menge_1, Provision_1, Provision_2) "+
				"SELECT ID, (SELECT ID FROM F1_Konstanten WHERE Kennung = 'PREISLISTE' AND Nummer = 0), '2000-01-01', '2999-12-31', 5, 10, 4 FROM F1_Adressen WHERE Nummer = 20");
			// The representative with number 20, for whom the commission row above was inserted.
			KontakteItemView vertreter=Kontakt(fd.VertreterViewList,20);
			foreach(double menge in new double[] {2,10})
			{
				Kopfzeile k=Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,menge);
				k.Vertreter1=vertreter;
				k.Rechnung();
			}
			// Customer 6's invoice of 7 pieces has no representative and must not appear in the
			// settlement.
			Beleg(Kopfzeilenart.Auftrag,6,DateTime.Today,7).Rechnung();
			ProvisionsabrechnungControl c=new ProvisionsabrechnungControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxVonVertreternummer").Text="20";
				TestDatenbank.Feld<TextBox>(c,"TextBoxBisVertreternummer").Text="20";
				// Reads the non-public "Reports" property; the assertion expects one report for
				// the single representative in the range 20 to 20.
				ArrayList reports=(ArrayList)c.GetType().GetProperty("Reports",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c,null);
				Provisionsabrechnung p=(Provisionsabrechnung)Assert.Single(reports);
				// Two commission rows, one for each invoice of representative 20.
				Assert.Equal(2,TestDatenbank.Feld<ArrayList>(p,"Prosvisionszeilen").Count);
				// 2 × 10,00 zu 10 % und 10 × 10,00 über der Staffel von 5 zu 4 %
				Assert.Equal(6.0,(double)TestDatenbank.Feld<SortedList>(p,"Prosvisionssummen")["EUR"],2);
			}
		}

		private static void Menü(DAL.Common.Forms.ControlBase Bildschirm, string Eintrag)
		{
			// Triggers the screen's menu entry with this text, as a click would.
			Bildschirm.PerformMenuItemClick(Eintrag);
		}

		/// <summary>
		/// Rechnungen mit Menge × 10,00 zu 20 %, dann der Tagesabschluss über seinen Bildschirm
		/// </summary>
		private void Tagesabschluss(params double[] Mengen)
		{
			// Each quantity becomes an invoice at once; with no quantities, only the closing runs
			// again.
			foreach(double menge in Mengen)
				Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,menge).Rechnung();
			DAL.Auftrag.Forms.TagesabschlussControl c=new DAL.Auftrag.Forms.TagesabschlussControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Menü(c,"Tagesabschluss");
		}

		[Fact]
		public void FakturierungsfreigabeRechnetDenLieferscheinAb()
		{
			Kopfzeile a=Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,2);
			a.Lieferschein();
			Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,3);
			FakturierungsfreigabeControl c=new FakturierungsfreigabeControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Menü(c,"Freigeben");
			// Reloads the order from the database so that the invoice number written by the
			// release is visible.
			a.Refresh(a.ID);
			Assert.Equal(1,a.Rechnungsnummer);
			// Only the order that had a delivery note was invoiced; the order without one still
			// has invoice number 0.
			Assert.Equal(1L,Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM F1_Kopfzeilen WHERE Rechnungsnummer <> 0")));
		}

		[Fact]
		public void TagesabschlussÜbernimmtJedeRechnungEinmal()
		{
			Tagesabschluss(1,2);
			// A second closing with no new invoices must add no open items.
			Tagesabschluss();
			Assert.Equal(2L,Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM F1_OffenePosten")));
			// Both invoices at gross: (1 + 2) × 10.00 × 1.2 = 36.00.
			Assert.Equal(36.0,Convert.ToDouble(db.Scalar("SELECT SUM(Auftragswert) FROM F1_OffenePosten")));
		}

		[Fact]
		public void OffenerPostenMitZahlungUndMahnstufen()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Konstanten (Kennung, Nummer, Bezeichnung, Wert) VALUES "+
				"('MAHNUEBER', 1, 'Stufe 1', 'Zahlungserinnerung'), ('MAHNUEBER', 2, 'Stufe 2', '2. Mahnung'), ('MAHNSPESEN', 2, 'Spesen', '500')");
			// One invoice of 12.00 gross becomes one open item.
			Tagesabschluss(1);
			OffenePostenControl op=new OffenePostenControl(fd);
			using(Form f=TestDatenbank.Zeigen(op))
			{
				Menü(op,"Anzeigen");
				ListView posten=TestDatenbank.Feld<ListView>(op,"ListViewPosten");
				posten.Items[0].Selected=true;
				TestDatenbank.Feld<TextBox>(op,"TextBoxZahlung").Text="5";
				Menü(op,"Zahlung buchen");
				// Column 6 holds the balance: 12.00 minus the 5.00 payment is 7.00; the comma is
				// replaced so the check works with any decimal separator.
				Assert.Equal("7.00",posten.Items[0].SubItems[6].Text.Replace(',','.'));
			}
			MahnungDruckControl c=new MahnungDruckControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				MethodInfo mahnungen=c.GetType().GetMethod("Mahnungen",BindingFlags.NonPublic|BindingFlags.Instance);
				// am Fälligkeitstag noch keine Mahnung
				Assert.Empty((IList)mahnungen.Invoke(c,new object[] {true}));
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerMahndatum").Value=DateTime.Today.AddDays(1);
				// One day after the due date the first call returns level 1.
				Assert.Equal("Zahlungserinnerung",TestDatenbank.Feld<string>(((IList)mahnungen.Invoke(c,new object[] {true}))[0],"Mahnueberschrift"));
				// A second call with the same date returns level 2, so each call moves the item
				// one level on.
				Mahnung zweite=(Mahnung)((IList)mahnungen.Invoke(c,new object[] {true}))[0];
				Assert.Equal("2. Mahnung",TestDatenbank.Feld<string>(zweite,"Mahnueberschrift"));
				Assert.Equal(5.0,TestDatenbank.Feld<double>(zweite,"Mahnspesen"));
				// The balance stays 12.00 minus 5.00; the dunning fee is a separate field.
				Assert.Equal(7.0,TestDatenbank.Feld<double>(zweite,"GesamtSaldo"));
			}
		}

		[Fact]
		public void FibuDateiHältDieRechnungenDesTages()
		{
			Tagesabschluss(1,2);
			// The temporary file is deleted at the end of the test.
			string datei=Path.GetTempFileName();
			FibuControl c=new FibuControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxDatei").Text=datei;
				Menü(c,"Übergeben");
				string[] zeilen=File.ReadAllLines(datei);
				Assert.Equal(2,zeilen.Length);
				// The second line belongs to invoice 2: customer 5 Huber, 2 × 10.00 = 20.00 net,
				// 4.00 tax, 24.00 gross in EUR.
				Assert.StartsWith("2;"+DateTime.Today.ToShortDateString()+";5;Huber;20.00;4.00;24.00;EUR;",zeilen[1].Replace(',','.'));
				// übergebene Rechnungen kein zweites Mal
				Menü(c,"Übergeben");
				// The second export overwrites the file with nothing, because both invoices were
				// already exported.
				Assert.Empty(File.ReadAllLines(datei));
			}
			File.Delete(datei);
		}

		[Fact]
		public void RechnungsjournalSummiertJeRechnungsart()
		{
			Tagesabschluss(1,2);
			RechnungsjournalControl c=new RechnungsjournalControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumVon").Value=DateTime.Today;
				MLReport journal=Report(c);
				SortedList summen=(SortedList)TestDatenbank.Feld<SortedList>(journal,"ReSummen")["EUR"];
				// Both invoices in the RE group: 12.00 + 24.00 = 36.00 gross, with tax 2.00 + 4.00
				// = 6.00.
				Assert.Equal(36.0,(double)summen["RE"],2);
				Assert.Equal(6.0,(double)((SortedList)TestDatenbank.Feld<SortedList>(journal,"USTSummen")["EUR"])["RE"],2);
				TestDatenbank.Feld<TextBox>(c,"TextBoxRechnungsnummerVon").Text="2";
				// From invoice number 2 only invoice 2 remains in the journal.
				Assert.Single(TestDatenbank.Feld<ArrayList>(Report(c),"Journaleinträge"));
			}
		}

		[Fact]
		public void ZusammenfassendeRechnungÜberZweiLieferscheine()
		{
			foreach(double menge in new double[] {1,2})
				Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,menge).Lieferschein();
			// Customer 6's delivery note must not be included in customer 5's combined invoice.
			Beleg(Kopfzeilenart.Auftrag,6,DateTime.Today,4).Lieferschein();
			ZusammenfassendeRechnungDruckControl c=new ZusammenfassendeRechnungDruckControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxKundennummer").Text="5";
				MLReport r=Report(c);
				Array lieferscheine=TestDatenbank.Feld<Array>(r,"oplist");
				Assert.Equal(2,lieferscheine.Length);
				// The second delivery note carries 2 pieces: 20.00 net plus 20 % is 24.00.
				Assert.Equal(24.0,((ZMRPosition)lieferscheine.GetValue(1)).Auftragswert,2);
				// The tax total for rate 20.0 covers both notes: 10.00 + 20.00 = 30.00 net.
				Assert.Equal(30.0,((DAL.Auftrag.USTPosition)TestDatenbank.Feld<SortedList>(r,"TotalUST")[20.0]).Netto,2);
			}
		}

		[Fact]
		public void BestellvorschlagErzeugtDieBestellungBisZumHöchstbestand()
		{
			// The supplier has an empty postal code; the SQL below gives it a purchase price of
			// 2.50 for the article.
			Adresse(10,"Lieferant","L","");
			db.Connection.ExecuteSQLQuery("UPDATE F1_Artikel SET Lagerartikel = true, Einkaufspreis = 3; "+
				"UPDATE F1_Artikelzusatzdaten SET Mindestbestand = 10, Höchstbestand = 50; "+
				"INSERT INTO F1_Einkaufspreise (ArtikelID, Lieferant, Einkaufspreis, Datum) SELECT a.ID, l.ID, 2.5, now() FROM F1_Artikel a, F1_Adressen l WHERE l.Nummer = 10; "+
				"INSERT INTO F1_Lagerbewegungen (ArtikelID, Menge, Datum) SELECT ID, 4, now() FROM F1_Artikel");
			// Bestand 4, davon 2 in einem offenen Auftrag: verfügbar 2 unter 10, bis 50 fehlen 48
			Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,2);
			BestellvorschlagControl c=new BestellvorschlagControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				MethodInfo erzeugen=c.GetType().GetMethod("BestellungenErzeugen",BindingFlags.NonPublic|BindingFlags.Instance);
				BestellKopfzeile b=((BestellKopfzeile[])erzeugen.Invoke(c,null))[0];
				Assert.Equal("Lieferant",b.Zuname);
				// The proposal fills stock up to 50 from the 2 available pieces: 48.
				Assert.Equal(48.0,b.Positionen[0].Bestellmenge);
				// The supplier price of 2.50 is used, not the article's purchase price of 3.
				Assert.Equal(2.5,b.Positionen[0].Preis);
				// bestellt ist verfügbar: kein Vorschlag mehr
				Assert.Empty((BestellKopfzeile[])erzeugen.Invoke(c,null));
			}
			BestellListenControl l=new BestellListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(l))
			{
				OffeneLieferungItemView offen=(OffeneLieferungItemView)Assert.Single(TestDatenbank.Feld<OffeneLieferungItemView[]>(Report(l),"OffeneLieferungen"));
				// All 48 ordered pieces are still open, next to the stock of 4 from the stock
				// movement.
				Assert.Equal(48.0,offen.OffeneMenge);
				Assert.Equal(4.0,offen.Bestand);
				Assert.Equal(48.0,offen.InBeMenge);
			}
		}

		[Fact]
		public void MateriallisteNurMitDenNochNichtGedrucktenPositionen()
		{
			Beleg(Kopfzeilenart.Materialerfassung,5,DateTime.Today,2);
			Kopfzeile b=Beleg(Kopfzeilenart.Materialerfassung,5,DateTime.Today,3);
			MaterialListenControl c=new MaterialListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				PropertyInfo reports=c.GetType().GetProperty("Reports",BindingFlags.NonPublic|BindingFlags.Instance);
				// The first material document with 2 pieces is left out by the number filter, so
				// only document 2 with 3 pieces remains.
				TestDatenbank.Feld<TextBox>(c,"TextBoxNummerVon").Text="2";
				Materialliste liste=(Materialliste)Assert.Single((IList)reports.GetValue(c,null));
				Assert.Equal(3.0,((MateriallistenPositionsZeile)Assert.Single(liste.Positionen)).Bestellmenge);
				// gedruckt, dann eine Position dazu: nur sie ist eine Änderung
				db.Connection.ExecuteSQLQuery("UPDATE F1_Positionen SET LKZ = 21");
				Position p=b.NeuePosition();
				p.ArtikelID=artikel.ID;
				p.Bezeichnung="Mutter";
				p.Bestellmenge=7;
				b.Update();
				TestDatenbank.Feld<TextBox>(c,"TextBoxNummerVon").Text="0";
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxNurÄnderungen").Checked=true;
				liste=(Materialliste)Assert.Single((IList)reports.GetValue(c,null));
				// Only the new position of 7 pieces is listed as a change.
				Assert.Equal(7.0,((MateriallistenPositionsZeile)Assert.Single(liste.Positionen)).Bestellmenge);
			}
		}

		[Fact]
		public void MateriallisteFasstGleichePositionenUndWarengruppenZusammen()
		{
			Kopfzeile b=Beleg(Kopfzeilenart.Materialerfassung,5,DateTime.Today,2);
			Position p=b.NeuePosition();
			p.ArtikelID=artikel.ID;
			p.Artikelnummer="4711";
			p.Bezeichnung="Schraube M6";
			p.Bestellmenge=2;
			p.Preis=10;
			// The second position repeats article, number, text and price, so combining the
			// positions adds them up: (2 + 2) × 10.00 = 40.00.
			b.Update();
			MaterialListenControl c=new MaterialListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxPositionen").Checked=true;
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxWarengruppen").Checked=true;
				Materialliste liste=(Materialliste)Assert.Single((IList)c.GetType().GetProperty("Reports",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c,null));
				Assert.Equal(40.0,((MateriallistenPositionsZeile)Assert.Single(liste.Positionen)).Positionswert);
			}
		}
	}
}
