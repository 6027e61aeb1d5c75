using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAL.Diverses.Forms;
using DAL.Firmendaten;
using DAL.ImportExport.Forms;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Diverses (D1–D8): Datenbanksicherung, Datenbank prüfen, Datenbank-Werkzeuge, Import und
	/// Export der Stammdaten, Valdarel Excel-Verarbeitung, Barcode CS1504 einlesen, CocaCola-Statistik
	/// </summary>
	public class DiversesTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;
		private string datei;

		public DiversesTests()
		{
			fd=db.Firma("Benutzer");
			datei=Path.Combine(Path.GetTempPath(),db.Name);
		}

		public void Dispose()
		{
			db.Dispose();
			foreach(string f in Directory.GetFiles(Path.GetTempPath(),db.Name+"*"))
				File.Delete(f);
		}

		/// <summary>
		/// Beantwortet die Dialoge, die während Aktion aufgehen: ein Dateidialog bekommt den Pfad
		/// (Speichern/Öffnen), eine Meldung wird mit Ja bzw. OK geschlossen.
		/// </summary>
		private static void Dialoge(string Pfad, Action Aktion)
		{
			Timer timer=new Timer();
			timer.Interval=200;
			timer.Tick+=delegate
			{
				foreach(Form f in Application.OpenForms)
					if(f.Modal && f.Visible)
					{
						foreach(Control c in f.Controls)
							if(c.GetType()==typeof(ComboBox) && !c.Text.Contains("*"))
								c.Text=Pfad;
						foreach(string knopf in new string[] {"Save","Open","Yes","OK"})
							foreach(Control c in f.Controls)
								if(c is Button && c.Text==knopf)
								{
									((Button)c).PerformClick();
									return;
								}
					}
			};
			timer.Start();
			try
			{
				Aktion();
			}
			finally
			{
				timer.Stop();
			}
		}

		private void Artikel(string Artikelnummer, string Bezeichnung)
		{
			db.Scalar("INSERT INTO F1_Artikel (Artikelnummer, Bezeichnung) VALUES ('"+Artikelnummer+"', '"+Bezeichnung+"')");
		}

		[Fact]
		public void WiederherstellungBringtEinenGeloeschtenArtikelZurueck()
		{
			Artikel("100","Apfelsaft");
			SicherungControl c=new SicherungControl(db.Connection.CurrentDatabase,db.MasterDaten);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank sichern"));
				db.Scalar("DELETE FROM F1_Artikel");
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank wiederherstellen"));
				Assert.Equal("Wiederhergestellt aus "+datei+".sql",TestDatenbank.Feld<Label>(c,"LabelLetzteDatei").Text);
			}
			Assert.Equal("Apfelsaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel"));
		}

		[Fact]
		public void WiederherstellungAusEinerFalschenDateiLaesstDieDatenbankWieSieWar()
		{
			Artikel("100","Apfelsaft");
			File.WriteAllText(datei+".sql","CREATE TABLE kaputt (;");
			SicherungControl c=new SicherungControl(db.Connection.CurrentDatabase,db.MasterDaten);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Dialoge(datei+".sql",() => c.PerformMenuItemClick("Datenbank wiederherstellen"));
				Assert.DoesNotContain("Wiederhergestellt",TestDatenbank.Feld<Label>(c,"LabelLetzteDatei").Text);
			}
			Assert.Equal("Apfelsaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel"));
		}

		[Fact]
		public void PruefungFindetGenauDieFehlendeTabelleUndSpalte()
		{
			db.Scalar("DROP TABLE F1_Textbausteine; ALTER TABLE F1_Artikel DROP COLUMN Rückstand_Menge");
			CheckDatabaseControl c=new CheckDatabaseControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Datenbank prüfen");
				Assert.Equal(new object[] {"Tabelle F1_Textbausteine fehlt","Spalte F1_Artikel.Rückstand_Menge fehlt"},
					TestDatenbank.Feld<ListBox>(c,"ListBoxErgebnis").Items.Cast<object>().ToArray());
			}
		}

		[Fact]
		public void PruefungEinerVollstaendigenDatenbank()
		{
			CheckDatabaseControl c=new CheckDatabaseControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Datenbank prüfen");
				Assert.Equal("Die Datenbank entspricht dem Schema des Programms.",TestDatenbank.Feld<ListBox>(c,"ListBoxErgebnis").Items[0]);
			}
		}

		[Fact]
		public void WerkzeugeFuehrenSqlMitDenTabellenDerFirmaAus()
		{
			Artikel("100","Apfelsaft");
			DatabaseTools c=new DatabaseTools(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TestDatenbank.Feld<TextBox>(c,"TextBoxSQL").Text="UPDATE $ARTIKEL$ SET Bezeichnung = 'Birnensaft'";
				c.PerformMenuItemClick("SQL ausführen");
				Assert.Equal("Ausgeführt, 1 Zeilen betroffen",TestDatenbank.Feld<Label>(c,"LabelErgebnis").Text);
				TestDatenbank.Feld<TextBox>(c,"TextBoxSQL").Text="SELECT Artikelnummer, Bezeichnung FROM $ARTIKEL$";
				c.PerformMenuItemClick("SQL ausführen");
				DataTable ergebnis=(DataTable)TestDatenbank.Feld<DataGridView>(c,"GridErgebnis").DataSource;
				Assert.Equal("Birnensaft",ergebnis.Rows[0]["Bezeichnung"]);
			}
		}

		[Fact]
		public void ExportSchreibtDieStammdatenInDieDatei()
		{
			Artikel("100","Apfelsaft");
			ExportControl c=new ExportControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Dialoge(datei+".xml",() => c.PerformMenuItemClick("Stammdaten exportieren"));
			DataSet ds=new DataSet();
			ds.ReadXml(datei+".xml");
			Assert.Equal("Apfelsaft",ds.Tables["ARTIKEL"].Rows[0]["Bezeichnung"]);
			Assert.Equal(db.Scalar("SELECT COUNT(*) FROM F1_Konstanten"),(long)ds.Tables["KONSTANTEN"].Rows.Count);
		}

		[Fact]
		public void ImportFuegtArtikelEinUndErsetztDieKonstanteMitGleicherKennungUndNummer()
		{
			DataSet ds=new DataSet("Stammdaten");
			DataTable artikel=ds.Tables.Add("ARTIKEL");
			artikel.Columns.Add("ID",typeof(Guid));
			artikel.Columns.Add("Artikelnummer");
			artikel.Columns.Add("Bezeichnung");
			artikel.Rows.Add(Guid.NewGuid(),"200","Orangensaft");
			DataTable konstanten=ds.Tables.Add("KONSTANTEN");
			konstanten.Columns.Add("ID",typeof(Guid));
			konstanten.Columns.Add("Kennung");
			konstanten.Columns.Add("Nummer",typeof(int));
			konstanten.Columns.Add("Bezeichnung");
			konstanten.Rows.Add(Guid.NewGuid(),"MENGENEINH",0,"Flasche");
			ds.WriteXml(datei+".xml",XmlWriteMode.WriteSchema);

			ImportControl c=new ImportControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
				Dialoge(datei+".xml",() => c.PerformMenuItemClick("Stammdaten importieren"));
			Assert.Equal("Orangensaft",db.Scalar("SELECT Bezeichnung FROM F1_Artikel WHERE Artikelnummer = '200'"));
			Assert.Equal("Flasche",db.Scalar("SELECT string_agg(Bezeichnung, ',') FROM F1_Konstanten WHERE Kennung = 'MENGENEINH'"));
		}
	}
}
