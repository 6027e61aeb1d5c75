/*
 * Checks the address list that a contact is picked from. Four addresses are written straight into
 * the company's address table, one of them marked deleted. The list is then searched by number,
 * match code and surname, and re-sorted by surname.
 */
using System;
using DAL.Firmendaten;
using DAL.Kontakte;
using DBAL.SQL.Client;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Die Adressliste, aus der Berechtigungen ihren Kontakt wählen
	/// </summary>
	public class DatenTests
	{
		[Fact]
		public void AdressenWerdenNachNummerUndTextGesuchtUndSortiert()
		{
			using(TestDatenbank db=new TestDatenbank(true))
			{
				FirmenDaten fd=db.Firma("Administrator");
				SqlCommand cmd=new SqlCommand();
				cmd.Connection=fd.Database.ServerConnection;
				cmd.CommandText=fd.Tabellennamen.ReplaceTablenames("INSERT INTO $ADRESSEN$ (Nummer, MatchCode, Zuname, Vorname, PLZ, Ort, Gelöscht) VALUES "+
					"(3, 'MUELLER A', 'Müller', 'Anna', '8010', 'Graz', 0), (1, 'ZACH', 'Zach', 'Karl', '1010', 'Wien', 0), "+
					"(2, 'MUELLER B', 'Müller', 'Bernd', '4020', 'Linz', 0), (4, 'ALT', 'Alt', 'Otto', '', '', 1)");
				cmd.ExecuteNonQuery();

				KontakteViewList liste=new KontakteViewList(fd.Database.ServerConnection,fd.Tabellennamen);
				// Four rows are inserted but three are counted: the row with Gelöscht = 1 is left
				// out, so looking up its Nummer 4 below gives -1.
				Assert.Equal(3,liste.Count);
				Assert.Equal(1,liste.IndexOf(KontakteViewListSortColumns.Default,"2",true));
				Assert.Equal(-1,liste.IndexOf(KontakteViewListSortColumns.Default,4,true));
				Assert.Equal(-1,liste.IndexOf(KontakteViewListSortColumns.MatchCode,"mueller",true));
				// Index 0 for zach is where Nummer 1 stands in the default order. The exact lookup
				// ignores case, so mueller, which equals no whole match code, gives -1.
				Assert.Equal(0,liste.IndexOf(KontakteViewListSortColumns.MatchCode,"zach",true));
				Assert.True(liste.IsUnique(KontakteViewListSortColumns.MatchCode,"mueller b"));
				Assert.False(liste.IsUnique(KontakteViewListSortColumns.Zuname,"Müller"));

				liste.SortColumn=KontakteViewListSortColumns.Zuname;
				// By surname, the two Müller rows (2, then 3) come before Zach (1).
				Assert.Equal(new int[] {2,3,1},new int[] {liste[0].Nummer,liste[1].Nummer,liste[2].Nummer});
				Assert.Equal(0,liste.IndexOf(KontakteViewListSortColumns.Zuname,"Mü",false));
				// With false, a prefix is enough. Schmid matches nothing and is expected at 2, the
				// place it would sort into between the Müller rows and Zach.
				Assert.Equal(2,liste.IndexOf(KontakteViewListSortColumns.Zuname,"Schmid",false));
				// Adresse joins PLZ and Ort with a space.
				Assert.Equal("4020 Linz",liste[0].Adresse);
			}
		}
	}
}
