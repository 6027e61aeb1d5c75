using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using DAL.Auftrag.Reports;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Statistik.Forms;
using DAL.Statistik.Reports;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Angebots- und Auftragslisten (A6), Provisionsabrechnung (M15) über Belege der Beleg-Klassen
	/// </summary>
	public class AuftragslistenTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private Artikel artikel;

		public AuftragslistenTests()
		{
			fd=db.Firma("Benutzer");
			Adresse(5,"Huber","K","8010");
			Adresse(6,"Maier","K","1010");
			Adresse(20,"Vertreter","V","1010");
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
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart, PLZ) VALUES ("+Nummer+", '"+Zuname+"', '"+Adressart+"', '"+PLZ+"')");
		}

		private static KontakteItemView Kontakt(KontakteViewList Liste, int Nummer)
		{
			return Liste[Liste.IndexOf(KontakteViewListSortColumns.Nummer,Nummer,true)];
		}

		/// <summary>
		/// Ein Beleg des Kunden mit einer Position Menge × 10,00
		/// </summary>
		private Kopfzeile Beleg(Kopfzeilenart Art, int Kunde, DateTime Datum, double Menge)
		{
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
			k.Update();
			return k;
		}

		private static MLReport Report(Control Bildschirm)
		{
			return (MLReport)Bildschirm.GetType().GetProperty("Report",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(Bildschirm,null);
		}

		private static int[] Nummern(MLReport Liste, string Feld)
		{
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
				Assert.Equal(50.0,(double)TestDatenbank.Feld<SortedList>(liste,"Auftragssummen")["EUR"]);
				TestDatenbank.Feld<TextBox>(c,"TextBoxKundennummerVon").Text="5";
				TestDatenbank.Feld<TextBox>(c,"TextBoxKundennummerBis").Text="5";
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
			Kopfzeile b=Beleg(Kopfzeilenart.Auftrag,6,heute.AddDays(-1),1);
			b.Lieferdatum=heute.AddDays(5);
			b.Update();
			a.Rechnung();
			AuftragsListenControl c=new AuftragsListenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumVon").Value=heute.AddDays(-1);
				TestDatenbank.Feld<DateTimePicker>(c,"DateTimePickerDatumBis").Value=heute.AddDays(5);
				Assert.Equal(new int[] {2,1},Nummern(Report(c),"Aufträge"));
				TestDatenbank.Feld<ComboBox>(c,"ComboBoxSortierung").SelectedIndex=1;
				MLReport liste=Report(c);
				Assert.Equal(new int[] {1,2},Nummern(liste,"Aufträge"));
				Assert.Equal("Rechnung",((AuftraglistenZeile)TestDatenbank.Feld<IList>(liste,"Aufträge")[0]).Status);
				TestDatenbank.Feld<TextBox>(c,"TextBoxPLZVon").Text="8000";
				TestDatenbank.Feld<CheckBox>(c,"CheckBoxArchiv").Checked=false;
				Assert.Equal(new int[] {1},Nummern(Report(c),"Aufträge"));
			}
		}

		[Fact]
		public void ProvisionsabrechnungDesVertreters()
		{
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Vertreterprovisionen (Vertreter, GültigVon, GültigBis, Bis_Menge_1, Provision_1, Provision_2) "+
				"SELECT ID, '2000-01-01', '2999-12-31', 5, 10, 4 FROM F1_Adressen WHERE Nummer = 20");
			KontakteItemView vertreter=Kontakt(fd.VertreterViewList,20);
			foreach(double menge in new double[] {2,10})
			{
				Kopfzeile k=Beleg(Kopfzeilenart.Auftrag,5,DateTime.Today,menge);
				k.Vertreter1=vertreter;
				k.Rechnung();
			}
			Beleg(Kopfzeilenart.Auftrag,6,DateTime.Today,7).Rechnung();
			ProvisionsabrechnungControl c=new ProvisionsabrechnungControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxVonVertreternummer").Text="20";
				TestDatenbank.Feld<TextBox>(c,"TextBoxBisVertreternummer").Text="20";
				ArrayList reports=(ArrayList)c.GetType().GetProperty("Reports",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(c,null);
				Provisionsabrechnung p=(Provisionsabrechnung)Assert.Single(reports);
				Assert.Equal(2,TestDatenbank.Feld<ArrayList>(p,"Prosvisionszeilen").Count);
				// 2 × 10,00 zu 10 % und 10 × 10,00 über der Staffel von 5 zu 4 %
				Assert.Equal(6.0,(double)TestDatenbank.Feld<SortedList>(p,"Prosvisionssummen")["EUR"],2);
			}
		}
	}
}
