/*
 * Books a single stock movement of one article by hand. Leaving the article number field loads the
 * article into the shared _Artikel and proposes its Lager and Lagerplatz. Buchen (F6) builds a
 * Lagerbewegung from the fields, saves it, and reloads the article to show the new stock.
 * InitViewLists must run before either handler, because it creates _Artikel and fills both combo
 * boxes.
 */
using System;
using System.Windows.Forms;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Konstante.Forms;
using DAL.Statistik.Reports;
using Teslab.DoubleTextBox;

namespace DAL.Lagerbuchhaltung.Forms
{
	/// <summary>
	/// Lagerbewegungen erfassen (L1): Zu- und Abgänge eines Artikels von Hand buchen; eine Satzart
	/// mit dem Wert "-" (Abgang) bucht die Menge negativ
	/// </summary>
	public class LagerbewegungsControl : KriterienControl
	{
		protected TextBox TextBoxArtikelnummer;
		protected Label LabelBezeichnung;
		protected Label LabelBestand;
		protected ComboBoxKonstante ComboBoxSatzart;
		protected ComboBoxKonstante ComboBoxLager;
		protected TextBox TextBoxLagerplatz;
		protected TextBox TextBoxProduktionsID;
		protected DoubleTextBox TextBoxMenge;
		protected DateTimePicker DatumBuchung;
		private DAL.Artikel.Artikel _Artikel;

		public LagerbewegungsControl(FirmenDaten fd) : base(fd)
		{
			TextBoxArtikelnummer=new TextBox();
			TextBoxArtikelnummer.Width=104;
			TextBoxArtikelnummer.Leave+=new EventHandler(Artikelnummer_Leave);
			Zeile("Artikelnummer",TextBoxArtikelnummer,null);
			LabelBezeichnung=new Label();
			LabelBezeichnung.Width=400;
			Zeile("Bezeichnung",LabelBezeichnung,null);
			LabelBestand=new Label();
			Zeile("Bestand",LabelBestand,null);
			ComboBoxSatzart=Auswahl();
			Zeile("Satzart",ComboBoxSatzart,null);
			ComboBoxLager=Auswahl();
			Zeile("Lager",ComboBoxLager,null);
			TextBoxLagerplatz=new TextBox();
			Zeile("Lagerplatz",TextBoxLagerplatz,null);
			TextBoxProduktionsID=new TextBox();
			Zeile("ProduktionsID",TextBoxProduktionsID,null);
			TextBoxMenge=new DoubleTextBox();
			// Negative input is accepted. For a Satzart whose Wert is "-", Buchen_Click makes the
			// quantity negative regardless of the sign typed.
			TextBoxMenge.AllowNegativeNumbers=true;
			Zeile("Menge",TextBoxMenge,null);
			DatumBuchung=new DateTimePicker();
			DatumBuchung.Format=DateTimePickerFormat.Short;
			DatumBuchung.Width=120;
			Zeile("Datum",DatumBuchung,null);
			HeaderText="Lagerbewegungen erfassen";
			AddMenuItem("Buchen",new EventHandler(Buchen_Click),Shortcut.F6);
		}

		public override void InitViewLists()
		{
			_Artikel=new DAL.Artikel.Artikel(_FirmenDaten);
			ComboBoxSatzart.Konstanten=_FirmenDaten.Konstanten.Lagerbewegungsart;
			// Selects the first entry, or none when the list is empty. That leaves
			// SelectedKonstante null, which Buchen_Click checks for the Satzart.
			ComboBoxSatzart.SelectedIndex=ComboBoxSatzart.Items.Count>0 ? 0 : -1;
			ComboBoxLager.Konstanten=_FirmenDaten.Konstanten.Lagernummer;
			ComboBoxLager.SelectedIndex=ComboBoxLager.Items.Count>0 ? 0 : -1;
		}

		/// <summary>
		/// Lädt den Artikel der Nummer und schlägt sein Lager und seinen Lagerplatz vor
		/// </summary>
		private void Artikelnummer_Leave(object sender, EventArgs e)
		{
			// Exact lookup. When no article matches, _Artikel.Empty is true and the Lager and
			// Lagerplatz fields keep their previous values.
			_Artikel.Refresh(ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummer.Text.Trim()),FetchDirection.Exact);
			LabelBezeichnung.Text=_Artikel.Empty ? "Artikel nicht gefunden" : _Artikel.Bezeichnung;
			LabelBestand.Text=_Artikel.Empty ? "" : _Artikel.Bestand.ToString("#,##0.00");
			if(_Artikel.Empty)
				return;
			// The article's Lager replaces the current choice only when the article has one.
			if(_Artikel.Lager!=null)
				ComboBoxLager.SelectedKonstante=_Artikel.Lager;
			TextBoxLagerplatz.Text=_Artikel.Lagerplatz;
		}

		private void Buchen_Click(object sender, EventArgs e)
		{
			// If the number was changed without leaving the field, for example by pressing F6
			// directly, the article is reloaded. This way the booking uses the number in the text
			// box, not a stale article.
			if(_Artikel.ArtikelnummerDB!=ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummer.Text.Trim()))
				Artikelnummer_Leave(sender,e);
			// A quantity of 0 is rejected together with a missing article or Satzart.
			if(_Artikel.Empty || TextBoxMenge.Value==0 || ComboBoxSatzart.SelectedKonstante==null)
			{
				MessageBox.Show("Bitte Artikel, Satzart und Menge angeben.","Lagerbewegung");
				return;
			}
			Lagerbewegung lb=new Lagerbewegung(_FirmenDaten);
			// New fills defaults from the article, including Lager and Lagerplatz. The next lines
			// overwrite those two with the form's values.
			lb.New(_Artikel.ID,ComboBoxSatzart.SelectedKonstante.Nummer);
			lb.Lager=ComboBoxLager.SelectedKonstante;
			lb.Lagerplatz=TextBoxLagerplatz.Text.Trim();
			lb.ProduktionsID=TextBoxProduktionsID.Text.Trim();
			// With Wert "-", both 5 and -5 become -5. For any other Satzart the value is kept as
			// typed, so -5 stays -5.
			lb.Menge=ComboBoxSatzart.SelectedKonstante.Wert=="-" ? -Math.Abs(TextBoxMenge.Value) : TextBoxMenge.Value;
			// Only the date part is stored; the picker's time of day is dropped.
			lb.Datum=DatumBuchung.Value.Date;
			lb.Update();
			TextBoxMenge.Value=0;
			// Reloads by ID after saving so the stock label includes the new movement. Focus then
			// returns to the article number for the next entry.
			_Artikel.Refresh(_Artikel.ID);
			LabelBestand.Text=_Artikel.Bestand.ToString("#,##0.00");
			TextBoxArtikelnummer.Focus();
		}
	}
}
