/*
 * Base WinForms control for the stock accounting and inventory screens that ask for criteria. The
 * row-building methods place each label and field at _Y in the panel and then move _Y down, so
 * rows appear in the order the methods are called. InitViewLists fills the Lager and Warengruppe
 * choices for the rows that were actually built. The protected properties then read the chosen
 * bounds and fall back to defaults when nothing is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstante;
using DAL.Konstante.Forms;
using DAL.Statistik.Reports;

namespace DAL.Lagerbuchhaltung.Forms
{
	/// <summary>
	/// Bildschirm der Lagerbuchhaltung und Inventur mit Auswahlkriterien: jede Zeile ein Feld oder ein
	/// Bereich von - bis, untereinander im Panel. Die Bereiche von Lager und Warengruppe stehen auf dem
	/// ersten und letzten Eintrag, Lagerplatz und Artikelnummer auf allen.
	/// </summary>
	public class KriterienControl : ControlBaseFirmenDaten
	{
		protected Panel Panel;
		protected DateTimePicker DatumStichtag;
		protected ComboBoxKonstante ComboBoxLagerVon;
		protected ComboBoxKonstante ComboBoxLagerBis;
		protected ComboBoxKonstante ComboBoxWarengruppeVon;
		protected ComboBoxKonstante ComboBoxWarengruppeBis;
		protected TextBox TextBoxLagerplatzVon;
		protected TextBox TextBoxLagerplatzBis;
		protected TextBox TextBoxArtikelnummerVon;
		protected TextBox TextBoxArtikelnummerBis;
		/// <summary>
		/// Top edge of the next row: 8 for the first row, then 26 more for each row.
		/// </summary>
		private int _Y=8;

		public KriterienControl(FirmenDaten fd) : base(fd)
		{
			Panel=new Panel();
			Panel.AutoScroll=true;
			Panel.Dock=DockStyle.Fill;
			Controls.Add(Panel);
			Size=new Size(728,512);
		}

		/// <summary>
		/// Eine Zeile: Beschriftung, Feld und, wenn Bis nicht null ist, "bis" und das zweite Feld
		/// </summary>
		protected void Zeile(string Text, Control Von, Control Bis)
		{
			Label label=new Label();
			label.Text=Text;
			// The label sits 3 pixels lower so that its text lines up with the field.
			label.Location=new Point(8,_Y+3);
			label.Size=new Size(110,20);
			Panel.Controls.Add(label);
			Von.Location=new Point(119,_Y);
			// Fields narrower than 100 are widened to 184. The 120 of the date picker keeps its
			// width, and a control narrower than 100 would be widened.
			if(Von.Width<100) Von.Width=184;
			Panel.Controls.Add(Von);
			if(Bis!=null)
			{
				Label bis=new Label();
				bis.Text="bis";
				bis.Location=new Point(312,_Y+3);
				bis.Size=new Size(30,20);
				Panel.Controls.Add(bis);
				// Example of the layout: the label runs from 8 to 118, the first field from 119 to
				// 303, "bis" starts at 312, and the second field runs from 345 to 529.
				Bis.Location=new Point(345,_Y);
				Bis.Width=184;
				Panel.Controls.Add(Bis);
			}
			// Moves the next row 26 pixels down, also when a row has only one field.
			_Y+=26;
		}

		protected void StichtagZeile(string Text)
		{
			DatumStichtag=new DateTimePicker();
			DatumStichtag.Format=DateTimePickerFormat.Short;
			DatumStichtag.Width=120;
			Zeile(Text,DatumStichtag,null);
		}

		/// <summary>
		/// Die Bereiche Lager, Warengruppe, Lagerplatz und Artikelnummer
		/// </summary>
		protected void Bereichszeilen()
		{
			LagerZeile();
			ComboBoxWarengruppeVon=Auswahl();
			ComboBoxWarengruppeBis=Auswahl();
			Zeile("Warengruppe von",ComboBoxWarengruppeVon,ComboBoxWarengruppeBis);
			LagerplatzZeile();
			ArtikelZeile();
		}

		protected void LagerZeile()
		{
			ComboBoxLagerVon=Auswahl();
			ComboBoxLagerBis=Auswahl();
			Zeile("Lager von",ComboBoxLagerVon,ComboBoxLagerBis);
		}

		protected void LagerplatzZeile()
		{
			TextBoxLagerplatzVon=new TextBox();
			TextBoxLagerplatzBis=new TextBox();
			// The Lagerplatz range starts with an empty lower bound and this preset upper bound.
			TextBoxLagerplatzBis.Text="ZZZZZZZZZZZZZZZZZZZZ";
			Zeile("Lagerplatz von",TextBoxLagerplatzVon,TextBoxLagerplatzBis);
		}

		protected void ArtikelZeile()
		{
			TextBoxArtikelnummerVon=new TextBox();
			TextBoxArtikelnummerBis=new TextBox();
			// The Artikelnummer range starts as 0 to 999999999 until the user changes it.
			TextBoxArtikelnummerVon.Text="0";
			TextBoxArtikelnummerBis.Text="999999999";
			Zeile("Artikelnummer von",TextBoxArtikelnummerVon,TextBoxArtikelnummerBis);
		}

		protected static ComboBoxKonstante Auswahl()
		{
			ComboBoxKonstante c=new ComboBoxKonstante();
			c.DropDownStyle=ComboBoxStyle.DropDownList;
			c.Width=184;
			return c;
		}

		protected static CheckBox Ankreuzfeld(string Text)
		{
			CheckBox c=new CheckBox();
			c.Text=Text;
			return c;
		}

		/// <summary>
		/// Füllt die Auswahl der Bereiche (erster und letzter Eintrag)
		/// </summary>
		public override void InitViewLists()
		{
			// The null checks skip the ranges this screen did not build. Rows built after this
			// call are left unfilled.
			if(ComboBoxLagerVon!=null)
				Füllen(ComboBoxLagerVon,ComboBoxLagerBis,_FirmenDaten.Konstanten.Lagernummer);
			if(ComboBoxWarengruppeVon!=null)
				Füllen(ComboBoxWarengruppeVon,ComboBoxWarengruppeBis,_FirmenDaten.Konstanten.Warengruppen);
		}

		protected static void Füllen(ComboBoxKonstante Von, ComboBoxKonstante Bis, KonstantenViewList Konstanten)
		{
			Von.Konstanten=Konstanten;
			Bis.Konstanten=Konstanten;
			// Example: 5 constants select indices 0 and 4. An empty list gives -1 for both fields.
			Von.SelectedIndex=Konstanten.Count>0 ? 0 : -1;
			Bis.SelectedIndex=Konstanten.Count-1;
		}

		/// <summary>
		/// Die gewählte Konstante; ohne Auswahl (keine Warengruppen angelegt) eine mit der Nummer Ohne
		/// </summary>
		protected static KonstantenItemView Gewählt(ComboBoxKonstante Auswahl, int Ohne)
		{
			// Without a selection, the result is a new constant with empty text and the number
			// Ohne.
			return Auswahl.SelectedKonstante!=null ? Auswahl.SelectedKonstante : new KonstantenItemView("","",Ohne);
		}

		protected KonstantenItemView LagerVon { get { return Gewählt(ComboBoxLagerVon,0); } }
		protected KonstantenItemView LagerBis { get { return Gewählt(ComboBoxLagerBis,0); } }
		protected KonstantenItemView WarengruppeVon { get { return Gewählt(ComboBoxWarengruppeVon,0); } }
		/// <summary>
		/// With no Warengruppen the range falls back to 0 to 9999, so the upper bound is not 0 as
		/// it is for Lager.
		/// </summary>
		protected KonstantenItemView WarengruppeBis { get { return Gewählt(ComboBoxWarengruppeBis,9999); } }
		/// <summary>
		/// Requires ArtikelZeile to have run, because the text boxes are created there. The trimmed
		/// text is passed through ArtikelnummerConverter.ToDBValue.
		/// </summary>
		protected string ArtikelVon { get { return ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerVon.Text.Trim()); } }
		protected string ArtikelBis { get { return ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerBis.Text.Trim()); } }
	}
}
