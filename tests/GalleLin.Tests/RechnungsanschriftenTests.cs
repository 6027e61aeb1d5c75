/*
 * Checks that a billing address saved for a customer takes over the UID number of the chosen
 * address, and that the address appears again when the screen is reopened. Both addresses, the
 * customer extra data and the postcode are inserted with SQL before the company data is loaded.
 * The screen is driven through its menu items, and Eingeben simulates typing into and leaving the
 * address fields.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Kontakte.Forms;
using DAL.Rechnungsanschriften.Forms;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Rechnungsanschriften (M7): die Rechnungsanschrift eines Kunden mit der UID-Nummer der Anschrift
	/// </summary>
	public class RechnungsanschriftenTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Tippt die Nummer in das Adressfeld und verlässt es
		/// </summary>
		private static void Eingeben(TextBoxKontakt Feld, string Nummer)
		{
			Feld.Text=Nummer;
			// OnLeave is protected on Control, so it is called through reflection.
			// MethodInfo.Invoke dispatches virtually, so an override in TextBoxKontakt still runs.
			typeof(Control).GetMethod("OnLeave",BindingFlags.NonPublic|BindingFlags.Instance).Invoke(Feld,new object[] {EventArgs.Empty});
		}

		[Fact]
		public void RechnungsanschriftMitUIDNummerKommtZurück()
		{
			// The billing address gets a known ID, so the saved row can be found by AnschriftID.
			Guid anschrift=Guid.NewGuid();
			db.Connection.ExecuteSQLQuery("INSERT INTO F1_Adressen (Nummer, Zuname, Adressart) VALUES (10, 'Filiale', 'K');"+
				"INSERT INTO F1_Adressen (ID, Nummer, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Adressart) VALUES ('"+anschrift+"', 20, 'Firma', 'Zentrale', 'Hans', 'Ring 1', 'A', '1010', 'K');"+
				"INSERT INTO F1_Kundenzusatzdaten (Kontakt, UID_NR) VALUES ('"+anschrift+"', 'ATU12345678');"+
				"INSERT INTO F1_Postleitzahlen (PLZ, Ort) VALUES ('1010', 'Wien')");
			FirmenDaten fd=db.Firma("Benutzer");

			RechnungsanschriftenControl c=new RechnungsanschriftenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Eingeben(TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKundennummer"),"10");
				c.PerformMenuItemClick("Neu");
				Eingeben(TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxAnschriftNummer"),"20");
				c.PerformMenuItemClick("Speichern");
				Assert.Equal(1,c.RechnungsanschriftenListView.ItemCount);
			}
			// UID_Nr is expected to be copied from the address's customer extra data into the
			// billing address row.
			Assert.Equal("ATU12345678",db.Scalar("SELECT UID_Nr FROM F1_Rechnungsanschriften WHERE AnschriftID = '"+anschrift+"'"));

			// neu geöffnet zeigt die Maske die erste Rechnungsanschrift
			c=new RechnungsanschriftenControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				Assert.Equal("10",TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxKundennummer").Text);
				// The address row holds no town: "Wien" can only come from F1_Postleitzahlen
				// through PLZ 1010.
				Assert.Equal("Firma Zentrale Hans Ring 1 A 1010 Wien",string.Join(" ",new string[] {
					TestDatenbank.Feld<TextBox>(c,"TextBoxAnrede").Text,TestDatenbank.Feld<TextBox>(c,"TextBoxZuname").Text,
					TestDatenbank.Feld<TextBox>(c,"TextBoxVorname").Text,TestDatenbank.Feld<TextBox>(c,"TextBoxStrasse").Text,
					TestDatenbank.Feld<TextBox>(c,"TextBoxLand").Text,TestDatenbank.Feld<TextBoxKontakt>(c,"TextBoxPLZ").Text,
					TestDatenbank.Feld<ComboBoxKontaktOrt>(c,"ComboBoxOrt").Text}));
			}
		}
	}
}
