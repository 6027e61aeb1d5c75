using System;
using DAL.Common;
using DAL.Berechtigungen;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Kontakte;
using DAL.Masterdaten;
using DBAL.SQL.Client;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Die Datenschicht der Konfigurationsmasken auf einer Datenbank mit Schema
	/// </summary>
	public class DatenTests
	{
		private static FirmenDaten Firma(TestDatenbank db, string Benutzername)
		{
			FirmaItemView f=db.MasterDaten.Firmen[0];
			Tabellennamen tn=new Tabellennamen(f.TabellenPräfix,f.Adresstabelle,f.Artikeltabelle,f.Konstantentabelle,f.Textbausteintabelle);
			return new FirmenDaten(db.Connection.CurrentDatabase,f,tn,db.MasterDaten,Benutzername);
		}

		[Fact]
		public void EineGespeicherteKonstanteKommtAusDerDatenbankZurück()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				FirmenDaten fd=Firma(db,"Administrator");
				Konstante k=new Konstante(fd.Database.ServerConnection,fd.Tabellennamen);
				k.New();
				k.Kennung="BESTART";
				k.Nummer=7;
				k.Bezeichnung="Lagerbestellung";
				k.Wert="L";
				k.Update();
				k.Bezeichnung="Lagerbestellung geändert";
				k.Update();

				KonstantenViewList liste=fd.Konstanten.Bestellart;
				Assert.Equal(2,liste.Count);
				Assert.Equal("Lagerbestellung geändert",liste[1].Bezeichnung);
				Assert.Equal("L",liste[1].Wert);

				k.Refresh(liste[1].ID);
				k.Delete();
				Assert.Equal(1,fd.Konstanten.Bestellart.Count);
			}
		}

		[Fact]
		public void BelegnummerUndBelegdruckWerdenGespeichert()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				FirmenDaten fd=Firma(db,"Administrator");
				Konfiguration re=new Konfiguration(fd.Database.ServerConnection,fd.Tabellennamen);
				re.Refresh(KonfigurationKennung.LetztenVerweisungen,(int)Belegart.Rechnung);
				Assert.True(re.Empty);
				re.New(KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.LetztenVerweisungen],(int)Belegart.Rechnung);
				new IntegerKonfigurationItem(re).Value=4711;
				re.Update();

				Konfiguration druck=new Konfiguration(fd.Database.ServerConnection,fd.Tabellennamen);
				druck.Refresh(KonfigurationKennung.BelegkonfigRechnung,1);
				druck.New(fd.Konfigurationen.Rechnung(new KonstantenItemView("Standard","",1)),1);
				BelegKonfigurationItem beleg=new BelegKonfigurationItem(druck);
				beleg[BelegKonfigId.Preis]=false;
				beleg.LeerzeilenZwischenPositionen=3;
				druck.Update();
				fd.RefreshKonfigurationen();

				Konfiguration gelesen=new Konfiguration(fd.Database.ServerConnection,fd.Tabellennamen);
				gelesen.Refresh(KonfigurationKennung.LetztenVerweisungen,(int)Belegart.Rechnung);
				Assert.Equal(4711,new IntegerKonfigurationItem(gelesen).Value);
				gelesen.Refresh(KonfigurationKennung.BelegkonfigRechnung,1);
				BelegKonfigurationItem b=new BelegKonfigurationItem(gelesen);
				Assert.False(b[BelegKonfigId.Preis]);
				Assert.True(b[BelegKonfigId.AuftragsnummerAndrucken]);
				Assert.Equal(3,b.LeerzeilenZwischenPositionen);
			}
		}

		[Fact]
		public void EineBerechtigungBestimmtDieBenutzerrolle()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				FirmenDaten fd=Firma(db,"Benutzer");
				Assert.Equal("",fd.Benutzerrolle);
				Berechtigungen b=new Berechtigungen(fd.Database.ServerConnection,fd.Tabellennamen);
				b.New();
				b.Benutzername="Benutzer";
				b.Benutzerrolle="*";
				b.Update();
				Assert.Equal("*",fd.Benutzerrolle);

				BerechtigungenViewList liste=fd.Berechtigungen;
				Assert.Equal(1,liste.Count);
				Assert.Equal("Kein Zugriff auf die Firma",liste[0].Rollenbezeichnung);
				b.Refresh(liste[0].ID);
				b.Benutzerrolle="D";
				b.Update();
				Assert.Equal("D",fd.Benutzerrolle);
				b.Delete();
				Assert.Equal(0,fd.Berechtigungen.Count);
			}
		}

		[Fact]
		public void AdressenWerdenNachNummerUndTextGesuchtUndSortiert()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				FirmenDaten fd=Firma(db,"Administrator");
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=fd.Database.ServerConnection;
				cmd.CommandText=fd.Tabellennamen.ReplaceTablenames("INSERT INTO $ADRESSEN$ (Nummer, MatchCode, Zuname, Vorname, PLZ, Ort, Gelöscht) VALUES "+
					"(3, 'MUELLER A', 'Müller', 'Anna', '8010', 'Graz', 0), (1, 'ZACH', 'Zach', 'Karl', '1010', 'Wien', 0), "+
					"(2, 'MUELLER B', 'Müller', 'Bernd', '4020', 'Linz', 0), (4, 'ALT', 'Alt', 'Otto', '', '', 1)");
				cmd.ExecuteNonQuery();

				KontakteViewList liste=new KontakteViewList(fd.Database.ServerConnection,fd.Tabellennamen);
				Assert.Equal(3,liste.Count);
				Assert.Equal(1,liste.IndexOf(KontakteViewListSortColumns.Default,"2",true));
				Assert.Equal(-1,liste.IndexOf(KontakteViewListSortColumns.Default,4,true));
				Assert.Equal(-1,liste.IndexOf(KontakteViewListSortColumns.MatchCode,"mueller",true));
				Assert.Equal(0,liste.IndexOf(KontakteViewListSortColumns.MatchCode,"zach",true));
				Assert.True(liste.IsUnique(KontakteViewListSortColumns.MatchCode,"mueller b"));
				Assert.False(liste.IsUnique(KontakteViewListSortColumns.Zuname,"Müller"));

				liste.SortColumn=KontakteViewListSortColumns.Zuname;
				Assert.Equal(new int[] {2,3,1},new int[] {liste[0].Nummer,liste[1].Nummer,liste[2].Nummer});
				Assert.Equal(0,liste.IndexOf(KontakteViewListSortColumns.Zuname,"Mü",false));
				Assert.Equal(2,liste.IndexOf(KontakteViewListSortColumns.Zuname,"Schmid",false));
				Assert.Equal("4020 Linz",liste[0].Adresse);
			}
		}
	}
}
