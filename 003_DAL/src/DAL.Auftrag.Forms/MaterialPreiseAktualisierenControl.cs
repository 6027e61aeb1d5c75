/*
 * Under F8, loads the material slips that Belegfolge.Belege returns for the entered number range.
 * It re-applies each article position's current article data, saves every slip and reports how
 * many positions and slips were updated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Stammdaten;
using Teslab.DoubleTextBox;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Materialerfassung: gibt den Artikelpositionen der Materialscheine eines Nummernbereichs die
	/// aktuellen Preise ihrer Artikel (wie beim Erfassen: Preisliste, Staffelpreis oder Verkaufspreis);
	/// der Text der Position bleibt.
	/// </summary>
	public class MaterialPreiseAktualisierenControl : ControlBaseFirmenDaten
	{
		private Panel Panel;
		private DoubleTextBox TxtVon;
		private DoubleTextBox TxtBis;

		public MaterialPreiseAktualisierenControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Preise aktualisieren",new EventHandler(Aktualisieren_Click),Shortcut.F8);
		}

		private void InitializeComponent()
		{
			Panel=new Panel();
			Panel.Dock=DockStyle.Top;
			Panel.Height=70;
			TxtVon=Belegfolge.Feld<DoubleTextBox>(Panel,"Materialschein Nr. von",8);
			TxtVon.Decimal=0;
			TxtBis=Belegfolge.Feld<DoubleTextBox>(Panel,"bis",32);
			TxtBis.Decimal=0;
			TxtBis.Value=999999;
			Controls.Add(Panel);
			HeaderText="Materialscheine: Preise aktualisieren";
			ProgID="A320:";
			Name="MaterialPreiseAktualisierenControl";
			Size=new Size(600,400);
		}

		private void Aktualisieren_Click(object sender, EventArgs e)
		{
			FirmenStammdaten firma=(FirmenStammdaten)_FirmenDaten;
			int scheine=0;
			int positionen=0;
			// Both bounds are cut to int; the upper one starts at 999999, so usually only the
			// lower one needs entering.
			foreach(Kopfzeile k in Belegfolge.Belege(firma,Belegart.Material,(int)TxtVon.Value,(int)TxtBis.Value))
			{
				foreach(Position p in k.Positionen)
				{
					// Positions without an article are left as they are and not counted.
					if(p.ArtikelID==Guid.Empty)
						continue;
					DAL.Artikel.Artikel a=new DAL.Artikel.Artikel(firma);
					a.Refresh(p.ArtikelID);
					// A position whose article no longer loads keeps its old values.
					if(a.Empty)
						continue;
					// The position's text is saved and put back, so whatever ArtikelÜbernehmen
					// writes into Bezeichnung does not stay.
					string text=p.Bezeichnung;
					p.ArtikelÜbernehmen(a);
					p.Bezeichnung=text;
					positionen++;
				}
				// der Kopf schreibt den neuen Auftragswert
				k.Auftragsrabatt=k.Auftragsrabatt;
				k.Update();
				scheine++;
			}
			MessageBox.Show(positionen+" Positionen in "+scheine+" Materialscheinen aktualisiert.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
