/*
 * Shows and edits the lengths of single pieces (ProduktionsID) of an article that are in stock.
 * Leaving the number field loads the article and creates a Stücklängen for its ID. It then lists
 * each ProduktionsID with non-zero stock per Lager, taken from LagermengenViewList, together with
 * its length. Selecting a row copies the ID and length into the edit fields. Speichern writes the
 * length through the Stücklängen indexer and reloads the list. _Artikel is created in
 * InitViewLists, which must run before the handlers.
 */
using System;
using System.Windows.Forms;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;

namespace DAL.Lagerbuchhaltung.Forms
{
	/// <summary>
	/// Stücklängen (L2): die Längen der Einzelstücke (ProduktionsID) eines Artikels, die auf Lager sind
	/// </summary>
	public class StücklängenControl : KriterienControl
	{
		protected TextBox TextBoxArtikelnummer;
		protected Label LabelBezeichnung;
		protected ListView ListViewStücke;
		protected TextBox TextBoxProduktionsID;
		protected DoubleTextBox TextBoxLänge;
		private DAL.Artikel.Artikel _Artikel;
		private Stücklängen _Stücklängen;

		public StücklängenControl(FirmenDaten fd) : base(fd)
		{
			TextBoxArtikelnummer=new TextBox();
			TextBoxArtikelnummer.Width=104;
			TextBoxArtikelnummer.Leave+=new EventHandler(Artikelnummer_Leave);
			Zeile("Artikelnummer",TextBoxArtikelnummer,null);
			LabelBezeichnung=new Label();
			LabelBezeichnung.Width=400;
			Zeile("Bezeichnung",LabelBezeichnung,null);
			TextBoxProduktionsID=new TextBox();
			Zeile("ProduktionsID",TextBoxProduktionsID,null);
			TextBoxLänge=new DoubleTextBox();
			Zeile("Länge",TextBoxLänge,null);
			ListViewStücke=new ListView();
			ListViewStücke.View=View.Details;
			ListViewStücke.FullRowSelect=true;
			ListViewStücke.MultiSelect=false;
			ListViewStücke.Columns.Add("ProduktionsID",150,HorizontalAlignment.Left);
			ListViewStücke.Columns.Add("Lager",60,HorizontalAlignment.Right);
			ListViewStücke.Columns.Add("Bestand",90,HorizontalAlignment.Right);
			ListViewStücke.Columns.Add("Länge",90,HorizontalAlignment.Right);
			// The list is placed at a fixed position in Panel below the rows, not through Zeile.
			ListViewStücke.SetBounds(8,112,521,300);
			ListViewStücke.SelectedIndexChanged+=new EventHandler(Stück_Selected);
			Panel.Controls.Add(ListViewStücke);
			HeaderText="Stücklängen";
			AddMenuItem("Speichern",new EventHandler(Speichern_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			_Artikel=new DAL.Artikel.Artikel(_FirmenDaten);
		}

		/// <summary>
		/// Zeigt die Einzelstücke des Artikels mit Bestand und Länge
		/// </summary>
		private void Artikelnummer_Leave(object sender, EventArgs e)
		{
			_Artikel.Refresh(ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummer.Text.Trim()),FetchDirection.Exact);
			LabelBezeichnung.Text=_Artikel.Empty ? "Artikel nicht gefunden" : _Artikel.Bezeichnung;
			// The list is cleared before the check, so an unknown article leaves it empty.
			// _Stücklängen keeps the previous article's instance in that case, but Speichern_Click
			// checks _Artikel.Empty first.
			ListViewStücke.Items.Clear();
			if(_Artikel.Empty)
				return;
			_Stücklängen=new Stücklängen(_FirmenDaten,_Artikel.ID);
			// true passes NurMitBestand, so only groups whose summed quantity is not 0 come back.
			// Rows with an empty ProduktionsID are skipped. One ProduktionsID can appear once per
			// Lager.
			foreach(LagermengenItemView m in new LagermengenViewList(_FirmenDaten,_Artikel.ID.ToString(),true))
				if(m.ProduktionsID!="")
					ListViewStücke.Items.Add(new ListViewItem(new string[] {m.ProduktionsID, m.Lagernummer.ToString(), m.Bestand.ToString("#,##0.00"),
						_Stücklängen[m.ProduktionsID].ToString("#,##0.00")}));
		}

		private void Stück_Selected(object sender, EventArgs e)
		{
			if(ListViewStücke.SelectedItems.Count==0)
				return;
			// Text is the first column, the ProduktionsID.
			TextBoxProduktionsID.Text=ListViewStücke.SelectedItems[0].Text;
			TextBoxLänge.Value=_Stücklängen[TextBoxProduktionsID.Text];
		}

		private void Speichern_Click(object sender, EventArgs e)
		{
			// Returns silently without an article, without loaded lengths, or without an ID.
			if(_Artikel.Empty || _Stücklängen==null || TextBoxProduktionsID.Text.Trim()=="")
				return;
			// The ID may be any typed text, not only one picked from the list.
			_Stücklängen[TextBoxProduktionsID.Text.Trim()]=TextBoxLänge.Value;
			// Reloads from the number field to show the saved length. If that number was changed,
			// the list switches to the new article.
			Artikelnummer_Leave(sender,e);
		}
	}
}
