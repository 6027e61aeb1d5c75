/*
 * Shows and edits the yes/no flags and the label form of the current article that the owning
 * ArtikelControl holds. InitViewLists loads the label-form choices from the owner's company data.
 * BindToData ties each toggle to one article property, and the combo box to the label form.
 * UpdateView then enables the panel only for an article that has a stored article number, and
 * otherwise resets every toggle. Both price fields use a toggle whose choices read Brutto and
 * Netto instead of Ja and Nein.
 */
using System;
using DAL.Common;
using DAL.Stammdaten;
using DAL.Common.Forms;
using System.Drawing;
using Teslab.AutoScalePanel;
using System.Windows.Forms;
using DAL.Artikel;

namespace DAL.Artikel.Forms
{
	public class ArtikelDiverseKennzeichenControl : ControlBase
	{
		/// <summary>
		/// Supplies the current article and the company data. It stays null with the parameterless
		/// constructor, so BindToData then returns false and UpdateView does nothing.
		/// </summary>
		private ArtikelControl _ArtikelControl = null;

        private AutoScalePanel Panel;
        private Teslab.YesNoControl.YesNoControl YesNoControlHersteller;
        private Label LabelAktiv;
        private Label LabelBNEnkaufspreis;
        private Label LabelBNVerkaufspreis;
        private Label LabelEtikettenart;
        private Label Labeletikettendruck;
        private Label LabelSeriennummer;
        private Label LabelRückstand;
        private Label LabelTeilelieferung;
        private Label LabelLagerartikel;
        private Label LabelHersteller;
        private Teslab.YesNoControl.YesNoControl YesNoControlLagerartikel;
        private Teslab.YesNoControl.YesNoControl YesNoControlTeilelieferung;
        private Teslab.YesNoControl.YesNoControl YesNoControlRückstand;
        private Teslab.YesNoControl.YesNoControl YesNoControlSeriennummer;
        private Teslab.YesNoControl.YesNoControl YesNoControlEtikettendruck;
        private BrutoNettoAuswahlControl YesNoControlVerkaufspreis;
        private BrutoNettoAuswahlControl YesNoControlEinkaufspreis;
        private Teslab.YesNoControl.YesNoControl YesNoControlAktiv;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxEtikettenformular;

        public ArtikelDiverseKennzeichenControl( )
		{
			InitializeComponent();
		}
		public ArtikelDiverseKennzeichenControl( ArtikelControl _ArtikelControl )
		{
			this._ArtikelControl = _ArtikelControl;
			MergeMenu( this._ArtikelControl );
			InitializeComponent();
		}
		
        #region InitializeComponent
        private void InitializeComponent()
        {
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.ComboBoxEtikettenformular = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.YesNoControlHersteller = new Teslab.YesNoControl.YesNoControl();
            this.LabelAktiv = new System.Windows.Forms.Label();
            this.LabelBNEnkaufspreis = new System.Windows.Forms.Label();
            this.LabelBNVerkaufspreis = new System.Windows.Forms.Label();
            this.LabelEtikettenart = new System.Windows.Forms.Label();
            this.Labeletikettendruck = new System.Windows.Forms.Label();
            this.LabelSeriennummer = new System.Windows.Forms.Label();
            this.LabelRückstand = new System.Windows.Forms.Label();
            this.LabelTeilelieferung = new System.Windows.Forms.Label();
            this.LabelLagerartikel = new System.Windows.Forms.Label();
            this.LabelHersteller = new System.Windows.Forms.Label();
            this.YesNoControlLagerartikel = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlTeilelieferung = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlRückstand = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlSeriennummer = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlEtikettendruck = new Teslab.YesNoControl.YesNoControl();
            this.YesNoControlVerkaufspreis = new DAL.Artikel.Forms.BrutoNettoAuswahlControl();
            this.YesNoControlEinkaufspreis = new DAL.Artikel.Forms.BrutoNettoAuswahlControl();
            this.YesNoControlAktiv = new Teslab.YesNoControl.YesNoControl();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.ComboBoxEtikettenformular,
            this.YesNoControlHersteller,
            this.LabelAktiv,
            this.LabelBNEnkaufspreis,
            this.LabelBNVerkaufspreis,
            this.LabelEtikettenart,
            this.Labeletikettendruck,
            this.LabelSeriennummer,
            this.LabelRückstand,
            this.LabelTeilelieferung,
            this.LabelLagerartikel,
            this.LabelHersteller,
            this.YesNoControlLagerartikel,
            this.YesNoControlTeilelieferung,
            this.YesNoControlRückstand,
            this.YesNoControlSeriennummer,
            this.YesNoControlEtikettendruck,
            this.YesNoControlVerkaufspreis,
            this.YesNoControlEinkaufspreis,
            this.YesNoControlAktiv});
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(336, 240);
            this.Panel.TabIndex = 0;
            // 
            // ComboBoxEtikettenformular
            // 
            this.ComboBoxEtikettenformular.DALItemViewList = null;
            this.ComboBoxEtikettenformular.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxEtikettenformular.Location = new System.Drawing.Point(152, 144);
            this.ComboBoxEtikettenformular.Name = "ComboBoxEtikettenformular";
            this.ComboBoxEtikettenformular.SelectedDALItemView = null;
            this.ComboBoxEtikettenformular.SelectedKonstante = null;
            this.ComboBoxEtikettenformular.SelectedKonstanteWert = "";
            this.ComboBoxEtikettenformular.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxEtikettenformular.TabIndex = 7;
            // 
            // YesNoControlHersteller
            // 
            this.YesNoControlHersteller.Auswahl1 = "&Ja";
            this.YesNoControlHersteller.Auswahl2 = "&Nein";
            this.YesNoControlHersteller.Location = new System.Drawing.Point(152, 0);
            this.YesNoControlHersteller.Name = "YesNoControlHersteller";
            this.YesNoControlHersteller.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlHersteller.TabIndex = 1;
            this.YesNoControlHersteller.Value = true;
            // 
            // LabelAktiv
            // 
            this.LabelAktiv.Location = new System.Drawing.Point(16, 216);
            this.LabelAktiv.Name = "LabelAktiv";
            this.LabelAktiv.Size = new System.Drawing.Size(136, 20);
            this.LabelAktiv.TabIndex = 45;
            this.LabelAktiv.Text = "Aktiv";
            this.LabelAktiv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelBNEnkaufspreis
            // 
            this.LabelBNEnkaufspreis.Location = new System.Drawing.Point(16, 192);
            this.LabelBNEnkaufspreis.Name = "LabelBNEnkaufspreis";
            this.LabelBNEnkaufspreis.Size = new System.Drawing.Size(136, 20);
            this.LabelBNEnkaufspreis.TabIndex = 44;
            this.LabelBNEnkaufspreis.Text = "Einkaufspreis";
            this.LabelBNEnkaufspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelBNVerkaufspreis
            // 
            this.LabelBNVerkaufspreis.Location = new System.Drawing.Point(16, 168);
            this.LabelBNVerkaufspreis.Name = "LabelBNVerkaufspreis";
            this.LabelBNVerkaufspreis.Size = new System.Drawing.Size(136, 20);
            this.LabelBNVerkaufspreis.TabIndex = 43;
            this.LabelBNVerkaufspreis.Text = "Verkaufspreis";
            this.LabelBNVerkaufspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelEtikettenart
            // 
            this.LabelEtikettenart.Location = new System.Drawing.Point(16, 144);
            this.LabelEtikettenart.Name = "LabelEtikettenart";
            this.LabelEtikettenart.Size = new System.Drawing.Size(136, 20);
            this.LabelEtikettenart.TabIndex = 42;
            this.LabelEtikettenart.Text = "Etikettenart";
            this.LabelEtikettenart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Labeletikettendruck
            // 
            this.Labeletikettendruck.Location = new System.Drawing.Point(16, 120);
            this.Labeletikettendruck.Name = "Labeletikettendruck";
            this.Labeletikettendruck.Size = new System.Drawing.Size(136, 20);
            this.Labeletikettendruck.TabIndex = 41;
            this.Labeletikettendruck.Text = "Etikettendruck";
            this.Labeletikettendruck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelSeriennummer
            // 
            this.LabelSeriennummer.Location = new System.Drawing.Point(16, 96);
            this.LabelSeriennummer.Name = "LabelSeriennummer";
            this.LabelSeriennummer.Size = new System.Drawing.Size(136, 20);
            this.LabelSeriennummer.TabIndex = 40;
            this.LabelSeriennummer.Text = "Seriennummer";
            this.LabelSeriennummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelRückstand
            // 
            this.LabelRückstand.Location = new System.Drawing.Point(16, 72);
            this.LabelRückstand.Name = "LabelRückstand";
            this.LabelRückstand.Size = new System.Drawing.Size(136, 20);
            this.LabelRückstand.TabIndex = 39;
            this.LabelRückstand.Text = "Rückstand";
            this.LabelRückstand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTeilelieferung
            // 
            this.LabelTeilelieferung.Location = new System.Drawing.Point(16, 48);
            this.LabelTeilelieferung.Name = "LabelTeilelieferung";
            this.LabelTeilelieferung.Size = new System.Drawing.Size(136, 20);
            this.LabelTeilelieferung.TabIndex = 38;
            this.LabelTeilelieferung.Text = "Teillieferung";
            this.LabelTeilelieferung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelLagerartikel
            // 
            this.LabelLagerartikel.Location = new System.Drawing.Point(16, 24);
            this.LabelLagerartikel.Name = "LabelLagerartikel";
            this.LabelLagerartikel.Size = new System.Drawing.Size(136, 20);
            this.LabelLagerartikel.TabIndex = 37;
            this.LabelLagerartikel.Text = "Lager-Artikel";
            this.LabelLagerartikel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelHersteller
            // 
            this.LabelHersteller.Location = new System.Drawing.Point(16, 0);
            this.LabelHersteller.Name = "LabelHersteller";
            this.LabelHersteller.Size = new System.Drawing.Size(136, 20);
            this.LabelHersteller.TabIndex = 36;
            this.LabelHersteller.Text = "Hersteller";
            this.LabelHersteller.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // YesNoControlLagerartikel
            // 
            this.YesNoControlLagerartikel.Auswahl1 = "&Ja";
            this.YesNoControlLagerartikel.Auswahl2 = "&Nein";
            this.YesNoControlLagerartikel.Location = new System.Drawing.Point(152, 24);
            this.YesNoControlLagerartikel.Name = "YesNoControlLagerartikel";
            this.YesNoControlLagerartikel.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlLagerartikel.TabIndex = 2;
            this.YesNoControlLagerartikel.Value = true;
            // 
            // YesNoControlTeilelieferung
            // 
            this.YesNoControlTeilelieferung.Auswahl1 = "&Ja";
            this.YesNoControlTeilelieferung.Auswahl2 = "&Nein";
            this.YesNoControlTeilelieferung.Location = new System.Drawing.Point(152, 48);
            this.YesNoControlTeilelieferung.Name = "YesNoControlTeilelieferung";
            this.YesNoControlTeilelieferung.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlTeilelieferung.TabIndex = 3;
            this.YesNoControlTeilelieferung.Value = true;
            // 
            // YesNoControlRückstand
            // 
            this.YesNoControlRückstand.Auswahl1 = "&Ja";
            this.YesNoControlRückstand.Auswahl2 = "&Nein";
            this.YesNoControlRückstand.Location = new System.Drawing.Point(152, 72);
            this.YesNoControlRückstand.Name = "YesNoControlRückstand";
            this.YesNoControlRückstand.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlRückstand.TabIndex = 4;
            this.YesNoControlRückstand.Value = true;
            // 
            // YesNoControlSeriennummer
            // 
            this.YesNoControlSeriennummer.Auswahl1 = "&Ja";
            this.YesNoControlSeriennummer.Auswahl2 = "&Nein";
            this.YesNoControlSeriennummer.Location = new System.Drawing.Point(152, 96);
            this.YesNoControlSeriennummer.Name = "YesNoControlSeriennummer";
            this.YesNoControlSeriennummer.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlSeriennummer.TabIndex = 5;
            this.YesNoControlSeriennummer.Value = true;
            // 
            // YesNoControlEtikettendruck
            // 
            this.YesNoControlEtikettendruck.Auswahl1 = "&Ja";
            this.YesNoControlEtikettendruck.Auswahl2 = "&Nein";
            this.YesNoControlEtikettendruck.Location = new System.Drawing.Point(152, 120);
            this.YesNoControlEtikettendruck.Name = "YesNoControlEtikettendruck";
            this.YesNoControlEtikettendruck.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlEtikettendruck.TabIndex = 6;
            this.YesNoControlEtikettendruck.Value = true;
            // 
            // YesNoControlVerkaufspreis
            // 
            this.YesNoControlVerkaufspreis.Location = new System.Drawing.Point(152, 168);
            this.YesNoControlVerkaufspreis.Name = "YesNoControlVerkaufspreis";
            this.YesNoControlVerkaufspreis.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlVerkaufspreis.TabIndex = 8;
            this.YesNoControlVerkaufspreis.Value = true;
            // 
            // YesNoControlEinkaufspreis
            // 
            this.YesNoControlEinkaufspreis.Location = new System.Drawing.Point(152, 192);
            this.YesNoControlEinkaufspreis.Name = "YesNoControlEinkaufspreis";
            this.YesNoControlEinkaufspreis.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlEinkaufspreis.TabIndex = 9;
            this.YesNoControlEinkaufspreis.Value = true;
            // 
            // YesNoControlAktiv
            // 
            this.YesNoControlAktiv.Auswahl1 = "&Ja";
            this.YesNoControlAktiv.Auswahl2 = "&Nein";
            this.YesNoControlAktiv.Location = new System.Drawing.Point(152, 216);
            this.YesNoControlAktiv.Name = "YesNoControlAktiv";
            this.YesNoControlAktiv.Size = new System.Drawing.Size(160, 24);
            this.YesNoControlAktiv.TabIndex = 10;
            this.YesNoControlAktiv.Value = true;
            // 
            // ArtikelDiverseKennzeichenControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.Panel});
            this.Name = "ArtikelDiverseKennzeichenControl";
            this.Size = new System.Drawing.Size(336, 240);
            this.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        public override void InitViewLists()
		{
            // The company data is cast to FirmenStammdaten to reach its list of label-form
            // constants.
            this.ComboBoxEtikettenformular.Konstanten = ( ( FirmenStammdaten )this._ArtikelControl._FirmenDaten ).Konstanten.Etikettenformular;
        }

		public override bool BindToData()
		{

			// Nothing is bound when there is no owner or the current article is Empty, and false
			// reports that to the caller.
			if( this._ArtikelControl == null || this._ArtikelControl._AktuellerArtikel.Empty )
				return false;
			ArtikelItem ding = ( ArtikelItem )_ArtikelControl._AktuellerArtikel;


			this.YesNoControlAktiv.DataBindings.Add( "Value", ding, "Aktiv" );
			this.YesNoControlEinkaufspreis.DataBindings.Add( "Value", ding, "BN_Einkaufspreis" );
			this.YesNoControlEtikettendruck.DataBindings.Add( "Value", ding, "Etikettendruck" );
			this.YesNoControlHersteller.DataBindings.Add( "Value", ding, "Hersteller" );
			this.YesNoControlLagerartikel.DataBindings.Add( "Value", ding, "Lagerartikel" );
			this.YesNoControlRückstand.DataBindings.Add( "Value", ding, "Rückstand" );
			this.YesNoControlSeriennummer.DataBindings.Add( "Value", ding, "Seriennummer" );
			this.YesNoControlTeilelieferung.DataBindings.Add( "Value", ding, "Teillieferung" );
			this.YesNoControlVerkaufspreis.DataBindings.Add( "Value", ding, "BN_Verkaufspreis" );
			// The combo box binds SelectedKonstante rather than Value, so the article property
			// receives the chosen constant object.
			this.ComboBoxEtikettenformular.DataBindings.Add("SelectedKonstante", ding, "Etikettenformular");


			return true;
		}
		public override void UpdateView()
		{
			if( _ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty )
				return;
            SuspendLayout();
			ArtikelItem ding = ( ArtikelItem )_ArtikelControl._AktuellerArtikel;
            // An empty ArtikelnummerDB, for example "", disables the whole panel.
            Panel.Enabled = ding!=null && ding.ArtikelnummerDB!=String.Empty;

            // In that case every toggle is set to false and SelectedIndex -1 leaves the combo box
            // with no selection.
            if( ding==null || ding.ArtikelnummerDB == String.Empty )
			{
				YesNoControlAktiv.Value = false;
				YesNoControlEinkaufspreis.Value = false;
				YesNoControlEtikettendruck.Value = false;
				YesNoControlHersteller.Value = false;
				YesNoControlLagerartikel.Value = false;
				YesNoControlRückstand.Value = false;
				YesNoControlSeriennummer.Value = false;
				YesNoControlTeilelieferung.Value = false;
				YesNoControlVerkaufspreis.Value = false;
				this.ComboBoxEtikettenformular.SelectedIndex = -1;
			}
            ResumeLayout();
        }
	}
	/// <summary>
	/// A yes/no toggle that only relabels its two choices as Brutto and Netto.
	/// </summary>
	internal class BrutoNettoAuswahlControl : Teslab.YesNoControl.YesNoControl
	{
		public BrutoNettoAuswahlControl( )
		{
			this.Auswahl1 = "&Brutto";
			this.Auswahl2 = "&Netto";
		}
	}
}
