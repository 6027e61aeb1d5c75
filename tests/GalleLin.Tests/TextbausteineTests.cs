/*
 * Enters text modules through TextbausteineControl as a user would and checks that they come back
 * in the list, the edit fields and the ComboBoxTextbaustein selection. Anlegen fills the private
 * fields and drives the menu items in a form that is disposed afterwards. A second module with the
 * same Kennung and Nummer must fail in the database.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Textbaustein.Forms;
using DAL.Textbausteine.Forms;
using Teslab.DoubleTextBox;
using Xunit;

namespace GalleLin.Tests
{
	/// <summary>
	/// Textbausteine (M3): eingeben, speichern, in der Liste und der Auswahl wiederfinden
	/// </summary>
	public class TextbausteineTests : IDisposable
	{
		private TestDatenbank db=new TestDatenbank(true);
		private FirmenDaten fd;

		public TextbausteineTests()
		{
			fd=db.Firma("Benutzer");
		}

		public void Dispose()
		{
			db.Dispose();
		}

		/// <summary>
		/// Legt über den Bildschirm einen Textbaustein an und speichert ihn
		/// </summary>
		private void Anlegen(string Kennung, int Nummer, string Bezeichnung, string Text)
		{
			TextbausteineControl c=new TextbausteineControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				c.PerformMenuItemClick("Neuer Textbaustein");
				TestDatenbank.Feld<TextBox>(c,"TxtKennung").Text=Kennung;
				TestDatenbank.Feld<DoubleTextBox>(c,"TxtNummer").Value=Nummer;
				TestDatenbank.Feld<TextBox>(c,"TxtBezeichnung").Text=Bezeichnung;
				TestDatenbank.Feld<TextBox>(c,"TxtValue").Text=Text;
				c.PerformMenuItemClick("Speichern");
			}
		}

		[Fact]
		public void TextbausteinKommtInListeUndAuswahlZurück()
		{
			// Product group 0 is renamed first, so the default group of the new module can be
			// recognised by name.
			db.Connection.ExecuteSQLQuery("UPDATE F1_Konstanten SET Bezeichnung = 'Allgemein' WHERE Kennung = 'WARENGRP' AND Nummer = 0");
			Anlegen("MAHN",2,"Zweite Mahnung","Bitte zahlen Sie umgehend.");

			TextbausteineControl c=new TextbausteineControl(fd);
			using(Form f=TestDatenbank.Zeigen(c))
			{
				TextbausteinListView liste=TestDatenbank.Feld<TextbausteinListView>(c,"ListViewTextbausteine");
				Assert.Equal(1,liste.TextbausteineViewList.Count);
				// Selecting the only entry and pumping events lets the screen fill its fields from
				// it.
				liste.SelectedItem=0;
				Application.DoEvents();
				Assert.Equal("Bitte zahlen Sie umgehend.",TestDatenbank.Feld<TextBox>(c,"TxtValue").Text);
				Assert.Equal(2.0,TestDatenbank.Feld<DoubleTextBox>(c,"TxtNummer").Value);
				// ein neuer Textbaustein bekommt die Warengruppe mit der Nummer 0
				Assert.Equal("Allgemein",TestDatenbank.Feld<ComboBoxKonstante>(c,"ComboBoxWarengruppe").SelectedKonstante.Bezeichnung);
			}

			ComboBoxTextbaustein auswahl=new ComboBoxTextbaustein();
			using(Form f=new Form())
			{
				f.Controls.Add(auswahl);
				f.Show();
				// Textbausteine is assigned after Show; choosing the Kennung MAHN selects the
				// module saved under it.
				auswahl.Textbausteine=fd.Textbausteine;
				TestDatenbank.Feld<ComboBox>(auswahl,"ComboBoxTextbausteinKennungen").SelectedItem="MAHN";
				Assert.Equal("Zweite Mahnung",auswahl.SelectedTextbaustein.Bezeichnung);
			}
		}

		[Fact]
		public void ZweiterTextbausteinMitGleicherKennungUndNummerWirdNichtGespeichert()
		{
			Anlegen("MAHN",1,"Erste Mahnung","Text A");
			// Saving the duplicate throws PostgresException out of Anlegen, the using block still
			// disposes its form, and only the first row remains.
			Assert.Throws<Npgsql.PostgresException>(() => Anlegen("MAHN",1,"Doppelt","Text B"));
			Assert.Equal(1L,db.Scalar("SELECT count(*) FROM F1_Textbausteine"));
		}
	}
}
