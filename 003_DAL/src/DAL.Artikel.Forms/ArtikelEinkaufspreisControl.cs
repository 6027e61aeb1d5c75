/*
 * Edits the purchase-price entries of the article held by the parent ArtikelControl. Picking an
 * entry in the list view, choosing a supplier or choosing "Neuer Einkaufspreis" follows the same
 * steps: cancel the pending edit, clear the bindings, set _AktuellerEinkaufspreis, bind again and
 * refresh with UpdateView. Saving commits the edit, attaches the entry to the article, can derive
 * the article's own prices and reloads the list. LieferantenTextBoxes exists only after
 * OnCreateControl has run, so InitViewLists and BindToData depend on that call having come first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Reports = DAL.Common.Reports;

namespace DAL.Artikel.Forms
{
	public class ArtikelEinkaufspreisControl : DAL.Common.Forms.ControlBase
	{
		private System.Windows.Forms.Label LabelArtikelmengenEinheit;
		private System.Windows.Forms.TextBox TextBoxArtikelnummer;
		private System.Windows.Forms.Label LableEinkaufspreisArtikelnummer;
		private System.Windows.Forms.Label LabelVKFaktor;
		private System.Windows.Forms.Label LabelEinstandspreis;
		private System.Windows.Forms.Label LabelEinkaufsfaktor;
		private System.Windows.Forms.Label LabelVerpackungsmenge;
		private System.Windows.Forms.Label LabelEinkaufspreis;
		private System.Windows.Forms.Label LabelEinkaufspreisWährung;
		private System.Windows.Forms.Label LabelProduzent;
		private System.Windows.Forms.Label LabelLieferant;
		private System.Windows.Forms.TextBox TxtBezeichnung;
		private System.Windows.Forms.TextBox TextBoxProduzent;
		private DAL.Common.Forms.PreisTextBox TextBoxEinkaufspreis;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxEKFaktor;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxVKFaktor;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxMenge;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxVerrechnungsMenge;
		private System.Windows.Forms.Label LabelEinstandspreis2;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxWährung;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxVerrechnungsmengeEinheit;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxLieferant;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxLieferantMatchCode;
		private System.Windows.Forms.Label LabelMachCode;
		private System.Windows.Forms.Label LabelAdressInfo;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private EinkaufspreisListView EinkaufspreisListView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LabelLieferantenbemerkung;
		private System.Windows.Forms.TextBox TextBoxLieferantenbemerkung;
		private System.Windows.Forms.TextBox TextBoxEANNr;
		private System.Windows.Forms.Label LabelEANNummer;
		/// <summary>
		/// Created in OnCreateControl rather than InitializeComponent, so it stays null until the
		/// control has been created.
		/// </summary>
		private DAL.Kontakte.Forms.JoinedKontaktTextBoxes LieferantenTextBoxes;

		/// <summary>
		/// Supplies the current article and company data. It stays null with the parameterless
		/// constructor, and UpdateView then returns early.
		/// </summary>
		private ArtikelControl _ArtikelControl = null;
		/// <summary>
		/// Null means no entry is selected. In that state only the supplier fields are enabled, and
		/// all other fields are blanked.
		/// </summary>
		public EinkaufspreisItem _AktuellerEinkaufspreis = null;

		public ArtikelEinkaufspreisControl() { InitializeComponent(); }
		/// <summary>
		/// InitializeComponent sets TextBoxLieferant.DefaultValue to null, so the real default has
		/// to be assigned after it runs.
		/// </summary>
		public ArtikelEinkaufspreisControl(ArtikelControl _ArtikelControl)
		{
			this._ArtikelControl = _ArtikelControl;
			MergeMenu(_ArtikelControl);

			AddMenuItem(new MenuItem("Neuer Einkaufspreis", new EventHandler(NewEinkaufspreis_Click), Shortcut.F2));
			AddMenuItem(new MenuItem("Speichern", new EventHandler(SaveArtikel_Click), Shortcut.F6));
			AddMenuItem(new MenuItem("Einkaufspreis entfernen", new EventHandler(DeleteEinkaufspreis_Click), Shortcut.F7));

			InitializeComponent();

			TextBoxLieferant.DefaultValue = DAL.Kontakte.KontakteItemView.KeineAdresse;
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxEANNr = new System.Windows.Forms.TextBox();
			this.LabelEANNummer = new System.Windows.Forms.Label();
			this.LabelAdressInfo = new System.Windows.Forms.Label();
			this.LabelMachCode = new System.Windows.Forms.Label();
			this.TextBoxLieferant = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ComboBoxWährung = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.ComboBoxVerrechnungsmengeEinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelArtikelmengenEinheit = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummer = new System.Windows.Forms.TextBox();
			this.LableEinkaufspreisArtikelnummer = new System.Windows.Forms.Label();
			this.LabelVKFaktor = new System.Windows.Forms.Label();
			this.LabelEinstandspreis = new System.Windows.Forms.Label();
			this.LabelEinkaufsfaktor = new System.Windows.Forms.Label();
			this.LabelVerpackungsmenge = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis = new System.Windows.Forms.Label();
			this.LabelEinkaufspreisWährung = new System.Windows.Forms.Label();
			this.LabelProduzent = new System.Windows.Forms.Label();
			this.LabelLieferant = new System.Windows.Forms.Label();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.TextBoxProduzent = new System.Windows.Forms.TextBox();
			this.TextBoxEinkaufspreis = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxEKFaktor = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxVKFaktor = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxMenge = new Teslab.DoubleTextBox.DoubleTextBox();
			this.TextBoxVerrechnungsMenge = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelEinstandspreis2 = new System.Windows.Forms.Label();
			this.TextBoxLieferantMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.label1 = new System.Windows.Forms.Label();
			this.LabelLieferantenbemerkung = new System.Windows.Forms.Label();
			this.TextBoxLieferantenbemerkung = new System.Windows.Forms.TextBox();
			this.EinkaufspreisListView = new DAL.Artikel.Forms.EinkaufspreisListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxEANNr);
			this.Panel.Controls.Add(this.LabelEANNummer);
			this.Panel.Controls.Add(this.LabelAdressInfo);
			this.Panel.Controls.Add(this.LabelMachCode);
			this.Panel.Controls.Add(this.TextBoxLieferant);
			this.Panel.Controls.Add(this.ComboBoxWährung);
			this.Panel.Controls.Add(this.ComboBoxVerrechnungsmengeEinheit);
			this.Panel.Controls.Add(this.LabelArtikelmengenEinheit);
			this.Panel.Controls.Add(this.TextBoxArtikelnummer);
			this.Panel.Controls.Add(this.LableEinkaufspreisArtikelnummer);
			this.Panel.Controls.Add(this.LabelVKFaktor);
			this.Panel.Controls.Add(this.LabelEinstandspreis);
			this.Panel.Controls.Add(this.LabelEinkaufsfaktor);
			this.Panel.Controls.Add(this.LabelVerpackungsmenge);
			this.Panel.Controls.Add(this.LabelEinkaufspreis);
			this.Panel.Controls.Add(this.LabelEinkaufspreisWährung);
			this.Panel.Controls.Add(this.LabelProduzent);
			this.Panel.Controls.Add(this.LabelLieferant);
			this.Panel.Controls.Add(this.TxtBezeichnung);
			this.Panel.Controls.Add(this.TextBoxProduzent);
			this.Panel.Controls.Add(this.TextBoxEinkaufspreis);
			this.Panel.Controls.Add(this.TextBoxEKFaktor);
			this.Panel.Controls.Add(this.TextBoxVKFaktor);
			this.Panel.Controls.Add(this.TextBoxMenge);
			this.Panel.Controls.Add(this.TextBoxVerrechnungsMenge);
			this.Panel.Controls.Add(this.LabelEinstandspreis2);
			this.Panel.Controls.Add(this.TextBoxLieferantMatchCode);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.LabelLieferantenbemerkung);
			this.Panel.Controls.Add(this.TextBoxLieferantenbemerkung);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(696, 369);
			this.Panel.TabIndex = 0;
			// 
			// TextBoxEANNr
			// 
			this.TextBoxEANNr.Location = new System.Drawing.Point(200, 174);
			this.TextBoxEANNr.Name = "TextBoxEANNr";
			this.TextBoxEANNr.Size = new System.Drawing.Size(282, 20);
			this.TextBoxEANNr.TabIndex = 31;
			// 
			// LabelEANNummer
			// 
			this.LabelEANNummer.Location = new System.Drawing.Point(16, 174);
			this.LabelEANNummer.Name = "LabelEANNummer";
			this.LabelEANNummer.Size = new System.Drawing.Size(136, 20);
			this.LabelEANNummer.TabIndex = 112;
			this.LabelEANNummer.Text = "EAN-Nummer";
			this.LabelEANNummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelAdressInfo
			// 
			this.LabelAdressInfo.Location = new System.Drawing.Point(400, 32);
			this.LabelAdressInfo.Name = "LabelAdressInfo";
			this.LabelAdressInfo.Size = new System.Drawing.Size(296, 48);
			this.LabelAdressInfo.TabIndex = 71;
			// 
			// LabelMachCode
			// 
			this.LabelMachCode.Location = new System.Drawing.Point(400, 0);
			this.LabelMachCode.Name = "LabelMachCode";
			this.LabelMachCode.Size = new System.Drawing.Size(120, 23);
			this.LabelMachCode.TabIndex = 60;
			this.LabelMachCode.Text = "Matchcode";
			// 
			// TextBoxLieferant
			// 
			this.TextBoxLieferant.DefaultValue = null;
			this.TextBoxLieferant.KontaktView = null;
			this.TextBoxLieferant.Location = new System.Drawing.Point(200, 0);
			this.TextBoxLieferant.MaxLength = 6;
			this.TextBoxLieferant.Name = "TextBoxLieferant";
			this.TextBoxLieferant.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.KontaktNummer;
			this.TextBoxLieferant.Size = new System.Drawing.Size(176, 20);
			this.TextBoxLieferant.TabIndex = 0;
			this.TextBoxLieferant.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ComboBoxWährung
			// 
			this.ComboBoxWährung.DefaultValue = null;
			this.ComboBoxWährung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxWährung.Konstanten = null;
			this.ComboBoxWährung.Location = new System.Drawing.Point(200, 246);
			this.ComboBoxWährung.Name = "ComboBoxWährung";
			this.ComboBoxWährung.SelectedKonstante = null;
			this.ComboBoxWährung.SelectedKonstanteNummer = -1;
			this.ComboBoxWährung.SelectedKonstanteWert = "";
			this.ComboBoxWährung.Size = new System.Drawing.Size(168, 21);
			this.ComboBoxWährung.TabIndex = 60;
			// 
			// ComboBoxVerrechnungsmengeEinheit
			// 
			this.ComboBoxVerrechnungsmengeEinheit.DefaultValue = null;
			this.ComboBoxVerrechnungsmengeEinheit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVerrechnungsmengeEinheit.Konstanten = null;
			this.ComboBoxVerrechnungsmengeEinheit.Location = new System.Drawing.Point(296, 270);
			this.ComboBoxVerrechnungsmengeEinheit.Name = "ComboBoxVerrechnungsmengeEinheit";
			this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstante = null;
			this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstanteNummer = -1;
			this.ComboBoxVerrechnungsmengeEinheit.SelectedKonstanteWert = "";
			this.ComboBoxVerrechnungsmengeEinheit.Size = new System.Drawing.Size(144, 21);
			this.ComboBoxVerrechnungsmengeEinheit.TabIndex = 80;
			// 
			// LabelArtikelmengenEinheit
			// 
			this.LabelArtikelmengenEinheit.Location = new System.Drawing.Point(568, 270);
			this.LabelArtikelmengenEinheit.Name = "LabelArtikelmengenEinheit";
			this.LabelArtikelmengenEinheit.Size = new System.Drawing.Size(128, 23);
			this.LabelArtikelmengenEinheit.TabIndex = 59;
			this.LabelArtikelmengenEinheit.Text = "Mengeneinheit";
			this.LabelArtikelmengenEinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxArtikelnummer
			// 
			this.TextBoxArtikelnummer.Location = new System.Drawing.Point(200, 56);
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.Size = new System.Drawing.Size(176, 20);
			this.TextBoxArtikelnummer.TabIndex = 20;
			// 
			// LableEinkaufspreisArtikelnummer
			// 
			this.LableEinkaufspreisArtikelnummer.Location = new System.Drawing.Point(16, 56);
			this.LableEinkaufspreisArtikelnummer.Name = "LableEinkaufspreisArtikelnummer";
			this.LableEinkaufspreisArtikelnummer.Size = new System.Drawing.Size(160, 20);
			this.LableEinkaufspreisArtikelnummer.TabIndex = 58;
			this.LableEinkaufspreisArtikelnummer.Text = "Artikelnummer";
			this.LableEinkaufspreisArtikelnummer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelVKFaktor
			// 
			this.LabelVKFaktor.Location = new System.Drawing.Point(16, 342);
			this.LabelVKFaktor.Name = "LabelVKFaktor";
			this.LabelVKFaktor.Size = new System.Drawing.Size(120, 20);
			this.LabelVKFaktor.TabIndex = 57;
			this.LabelVKFaktor.Text = "VK-Faktor";
			this.LabelVKFaktor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelEinstandspreis
			// 
			this.LabelEinstandspreis.Location = new System.Drawing.Point(16, 318);
			this.LabelEinstandspreis.Name = "LabelEinstandspreis";
			this.LabelEinstandspreis.Size = new System.Drawing.Size(120, 20);
			this.LabelEinstandspreis.TabIndex = 56;
			this.LabelEinstandspreis.Text = "Einstandspreis";
			this.LabelEinstandspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelEinkaufsfaktor
			// 
			this.LabelEinkaufsfaktor.Location = new System.Drawing.Point(16, 294);
			this.LabelEinkaufsfaktor.Name = "LabelEinkaufsfaktor";
			this.LabelEinkaufsfaktor.Size = new System.Drawing.Size(120, 20);
			this.LabelEinkaufsfaktor.TabIndex = 54;
			this.LabelEinkaufsfaktor.Text = "EK-Faktor";
			this.LabelEinkaufsfaktor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelVerpackungsmenge
			// 
			this.LabelVerpackungsmenge.Location = new System.Drawing.Point(16, 270);
			this.LabelVerpackungsmenge.Name = "LabelVerpackungsmenge";
			this.LabelVerpackungsmenge.Size = new System.Drawing.Size(120, 20);
			this.LabelVerpackungsmenge.TabIndex = 53;
			this.LabelVerpackungsmenge.Text = "VR-Einheit";
			this.LabelVerpackungsmenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelEinkaufspreis
			// 
			this.LabelEinkaufspreis.Location = new System.Drawing.Point(16, 222);
			this.LabelEinkaufspreis.Name = "LabelEinkaufspreis";
			this.LabelEinkaufspreis.Size = new System.Drawing.Size(120, 20);
			this.LabelEinkaufspreis.TabIndex = 52;
			this.LabelEinkaufspreis.Text = "Einkaufspreis";
			this.LabelEinkaufspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelEinkaufspreisWährung
			// 
			this.LabelEinkaufspreisWährung.Location = new System.Drawing.Point(16, 246);
			this.LabelEinkaufspreisWährung.Name = "LabelEinkaufspreisWährung";
			this.LabelEinkaufspreisWährung.Size = new System.Drawing.Size(120, 21);
			this.LabelEinkaufspreisWährung.TabIndex = 51;
			this.LabelEinkaufspreisWährung.Text = "Währung";
			this.LabelEinkaufspreisWährung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelProduzent
			// 
			this.LabelProduzent.Location = new System.Drawing.Point(16, 198);
			this.LabelProduzent.Name = "LabelProduzent";
			this.LabelProduzent.Size = new System.Drawing.Size(120, 20);
			this.LabelProduzent.TabIndex = 50;
			this.LabelProduzent.Text = "Produzent";
			this.LabelProduzent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelLieferant
			// 
			this.LabelLieferant.Location = new System.Drawing.Point(16, 0);
			this.LabelLieferant.Name = "LabelLieferant";
			this.LabelLieferant.Size = new System.Drawing.Size(152, 20);
			this.LabelLieferant.TabIndex = 49;
			this.LabelLieferant.Text = "Lieferantennummer";
			this.LabelLieferant.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Location = new System.Drawing.Point(200, 96);
			this.TxtBezeichnung.MaxLength = 1000;
			this.TxtBezeichnung.Multiline = true;
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			this.TxtBezeichnung.Size = new System.Drawing.Size(496, 72);
			this.TxtBezeichnung.TabIndex = 30;
			// 
			// TextBoxProduzent
			// 
			this.TextBoxProduzent.Location = new System.Drawing.Point(200, 198);
			this.TextBoxProduzent.Name = "TextBoxProduzent";
			this.TextBoxProduzent.Size = new System.Drawing.Size(168, 20);
			this.TextBoxProduzent.TabIndex = 40;
			// 
			// TextBoxEinkaufspreis
			// 
			this.TextBoxEinkaufspreis.AllowNegativeNumbers = false;
			this.TextBoxEinkaufspreis.Decimal = 2;
			this.TextBoxEinkaufspreis.Location = new System.Drawing.Point(200, 222);
			this.TextBoxEinkaufspreis.Name = "TextBoxEinkaufspreis";
			this.TextBoxEinkaufspreis.Size = new System.Drawing.Size(168, 20);
			this.TextBoxEinkaufspreis.TabIndex = 50;
			this.TextBoxEinkaufspreis.Text = "0,00";
			this.TextBoxEinkaufspreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEinkaufspreis.Value = 0D;
			// 
			// TextBoxEKFaktor
			// 
			this.TextBoxEKFaktor.AllowNegativeNumbers = false;
			this.TextBoxEKFaktor.Decimal = 3;
			this.TextBoxEKFaktor.Location = new System.Drawing.Point(200, 294);
			this.TextBoxEKFaktor.Name = "TextBoxEKFaktor";
			this.TextBoxEKFaktor.Size = new System.Drawing.Size(168, 20);
			this.TextBoxEKFaktor.TabIndex = 100;
			this.TextBoxEKFaktor.Text = "0";
			this.TextBoxEKFaktor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxEKFaktor.Value = 0D;
			// 
			// TextBoxVKFaktor
			// 
			this.TextBoxVKFaktor.AllowNegativeNumbers = false;
			this.TextBoxVKFaktor.Decimal = 3;
			this.TextBoxVKFaktor.Location = new System.Drawing.Point(200, 342);
			this.TextBoxVKFaktor.Name = "TextBoxVKFaktor";
			this.TextBoxVKFaktor.Size = new System.Drawing.Size(168, 20);
			this.TextBoxVKFaktor.TabIndex = 110;
			this.TextBoxVKFaktor.Text = "0";
			this.TextBoxVKFaktor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVKFaktor.Value = 0D;
			// 
			// TextBoxMenge
			// 
			this.TextBoxMenge.AllowNegativeNumbers = false;
			this.TextBoxMenge.Decimal = 2;
			this.TextBoxMenge.Location = new System.Drawing.Point(200, 270);
			this.TextBoxMenge.Name = "TextBoxMenge";
			this.TextBoxMenge.Size = new System.Drawing.Size(88, 20);
			this.TextBoxMenge.TabIndex = 70;
			this.TextBoxMenge.Text = "0";
			this.TextBoxMenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxMenge.Value = 0D;
			// 
			// TextBoxVerrechnungsMenge
			// 
			this.TextBoxVerrechnungsMenge.AllowNegativeNumbers = false;
			this.TextBoxVerrechnungsMenge.Decimal = 0;
			this.TextBoxVerrechnungsMenge.Location = new System.Drawing.Point(472, 270);
			this.TextBoxVerrechnungsMenge.Name = "TextBoxVerrechnungsMenge";
			this.TextBoxVerrechnungsMenge.Size = new System.Drawing.Size(88, 20);
			this.TextBoxVerrechnungsMenge.TabIndex = 90;
			this.TextBoxVerrechnungsMenge.Text = "0";
			this.TextBoxVerrechnungsMenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxVerrechnungsMenge.Value = 0D;
			// 
			// LabelEinstandspreis2
			// 
			this.LabelEinstandspreis2.Location = new System.Drawing.Point(200, 318);
			this.LabelEinstandspreis2.Name = "LabelEinstandspreis2";
			this.LabelEinstandspreis2.Size = new System.Drawing.Size(168, 20);
			this.LabelEinstandspreis2.TabIndex = 55;
			this.LabelEinstandspreis2.Text = "0.0";
			this.LabelEinstandspreis2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxLieferantMatchCode
			// 
			this.TextBoxLieferantMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxLieferantMatchCode.DefaultValue = null;
			this.TextBoxLieferantMatchCode.KontaktView = null;
			this.TextBoxLieferantMatchCode.Location = new System.Drawing.Point(520, 0);
			this.TextBoxLieferantMatchCode.MaxLength = 45;
			this.TextBoxLieferantMatchCode.Name = "TextBoxLieferantMatchCode";
			this.TextBoxLieferantMatchCode.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.SuchWort;
			this.TextBoxLieferantMatchCode.Size = new System.Drawing.Size(176, 20);
			this.TextBoxLieferantMatchCode.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(448, 270);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 23);
			this.label1.TabIndex = 59;
			this.label1.Text = "á";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelLieferantenbemerkung
			// 
			this.LabelLieferantenbemerkung.Location = new System.Drawing.Point(16, 32);
			this.LabelLieferantenbemerkung.Name = "LabelLieferantenbemerkung";
			this.LabelLieferantenbemerkung.Size = new System.Drawing.Size(152, 20);
			this.LabelLieferantenbemerkung.TabIndex = 49;
			this.LabelLieferantenbemerkung.Text = "Lieferantenbezeichnung";
			this.LabelLieferantenbemerkung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxLieferantenbemerkung
			// 
			this.TextBoxLieferantenbemerkung.Location = new System.Drawing.Point(200, 32);
			this.TextBoxLieferantenbemerkung.MaxLength = 50;
			this.TextBoxLieferantenbemerkung.Name = "TextBoxLieferantenbemerkung";
			this.TextBoxLieferantenbemerkung.Size = new System.Drawing.Size(176, 20);
			this.TextBoxLieferantenbemerkung.TabIndex = 15;
			// 
			// EinkaufspreisListView
			// 
			this.EinkaufspreisListView.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.EinkaufspreisListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EinkaufspreisListView.EinkaufspreiseList = null;
			this.EinkaufspreisListView.ImageList = null;
			this.EinkaufspreisListView.ItemCount = 0;
			this.EinkaufspreisListView.Location = new System.Drawing.Point(0, 369);
			this.EinkaufspreisListView.Name = "EinkaufspreisListView";
			this.EinkaufspreisListView.SelectedEinkaufspreis = null;
			this.EinkaufspreisListView.SelectedItem = -1;
			this.EinkaufspreisListView.Size = new System.Drawing.Size(696, 120);
			this.EinkaufspreisListView.TabIndex = 120;
			this.EinkaufspreisListView.Text = "einkaufspreisListView1";
			this.EinkaufspreisListView.SelectedIndexChanged += new System.EventHandler(this.EinkaufspreisListView_SelectedIndexChanged);
			// 
			// ArtikelEinkaufspreisControl
			// 
			this.Controls.Add(this.EinkaufspreisListView);
			this.Controls.Add(this.Panel);
			this.Name = "ArtikelEinkaufspreisControl";
			this.Size = new System.Drawing.Size(696, 489);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The DesignMode check comes first because _ArtikelControl is null in the designer. The
		/// combo boxes need their constant lists before any binding to SelectedKonstante can show a
		/// value.
		/// </summary>
		public override void InitViewLists()
		{
			if (DesignMode) return;

			DAL.Stammdaten.Konstanten _Konstanten = _ArtikelControl._FirmenDaten.Konstanten;

			ComboBoxVerrechnungsmengeEinheit.Konstanten = _Konstanten.Mengeneinheit;
			ComboBoxWährung.Konstanten = _Konstanten.Währung;
			LieferantenTextBoxes.KontakteViewList = _ArtikelControl._FirmenDaten.LieferantenViewList;
			UpdateView();
		}

		protected override void OnCreateControl()
		{
			if (DesignMode) return;

			// Joins the number box, the matchcode box and the address label. A change of supplier
			// in any of them raises KontaktChanged, which is handled by Lieferant_Changed.
			LieferantenTextBoxes = new DAL.Kontakte.Forms.JoinedKontaktTextBoxes(TextBoxLieferant, TextBoxLieferantMatchCode, LabelAdressInfo);
			LieferantenTextBoxes.DefaultValue = DAL.Kontakte.KontakteItemView.KeineAdresse;
			LieferantenTextBoxes.KontaktChanged += new EventHandler(Lieferant_Changed);
			base.OnCreateControl();
		}

		/// <summary>
		/// Returns false without binding when no entry is selected. Bindings must have been cleared
		/// first, because WinForms rejects a second binding to the same control property.
		/// </summary>
		public override bool BindToData()
		{
			if (_AktuellerEinkaufspreis == null) return false;

			LieferantenTextBoxes.KontaktView = _AktuellerEinkaufspreis.Lieferant;
			TextBoxArtikelnummer.DataBindings.Add("Text", _AktuellerEinkaufspreis, "Lieferant_Artikelnummer");
			TxtBezeichnung.DataBindings.Add("Text", _AktuellerEinkaufspreis, "Lieferant_Bezeichnung");
			TextBoxProduzent.DataBindings.Add("Text", _AktuellerEinkaufspreis, "Produzent");
			TextBoxEinkaufspreis.DataBindings.Add("Value", _AktuellerEinkaufspreis, "Einkaufspreis");
			ComboBoxWährung.DataBindings.Add("SelectedKonstante", _AktuellerEinkaufspreis, "Währung");
			TextBoxMenge.DataBindings.Add("Value", _AktuellerEinkaufspreis, "Menge");
			ComboBoxVerrechnungsmengeEinheit.DataBindings.Add("SelectedKonstante", _AktuellerEinkaufspreis, "VerrechnungsmengeEinheit");
			// The company's decimal places are set before Value is bound, so the bound quantity
			// appears in that format from the start.
			TextBoxVerrechnungsMenge.Decimal = _ArtikelControl._FirmenDaten.VerrechnungsmengeNachkommastellen;
			TextBoxVerrechnungsMenge.DataBindings.Add("Value", _AktuellerEinkaufspreis, "Verrechnungsmenge");
			TextBoxEKFaktor.DataBindings.Add("Value", _AktuellerEinkaufspreis, "Einkaufsfaktor");
			TextBoxVKFaktor.DataBindings.Add("Value", _AktuellerEinkaufspreis, "Verkaufsfaktor");
			TextBoxLieferantenbemerkung.DataBindings.Add("Text", _AktuellerEinkaufspreis, "Lieferant_Bemerkung");
			TextBoxEANNr.DataBindings.Add("Text", _AktuellerEinkaufspreis, "EAN_Nummer");

			return true;
		}
		/// <summary>
		/// With true, the selection is dropped first. The selection handler is then called directly
		/// to rebind to whatever the list view now reports as selected.
		/// </summary>
		public void UpdateEinkaufspreisListView(bool Clear_AktuellerEinkaufspreis)
		{
			if(Clear_AktuellerEinkaufspreis) _AktuellerEinkaufspreis = null;

			EinkaufspreisListView.EinkaufspreiseList = _ArtikelControl._AktuellerArtikel.Einkaufspreise;
			EinkaufspreisListView_SelectedIndexChanged(this, null);
		}
		public override void UpdateView()
		{
			if (DesignMode) return;
			if (_ArtikelControl == null) return;

			SuspendLayout();

			if (_ArtikelControl._AktuellerArtikel == null || _ArtikelControl._AktuellerArtikel.Empty)
				LabelArtikelmengenEinheit.Text = "";
			else
				LabelArtikelmengenEinheit.Text = _ArtikelControl._AktuellerArtikel.VerrechnungsmengeEinheit.Bezeichnung;

			if (_AktuellerEinkaufspreis == null)
			{
				TextBoxLieferant.Text = "";
				TextBoxLieferantMatchCode.Text = "";
				LabelAdressInfo.Text = "";
				TextBoxLieferantenbemerkung.Text = "";
				TextBoxArtikelnummer.Text = "";
				TxtBezeichnung.Text = "";
				TextBoxProduzent.Text = "";
				TextBoxEinkaufspreis.Text = "";
				ComboBoxWährung.SelectedIndex = -1;
				TextBoxMenge.Text = "";
				ComboBoxVerrechnungsmengeEinheit.SelectedIndex = -1;
				TextBoxVerrechnungsMenge.Text = "";
				TextBoxEKFaktor.Text = "";
				TextBoxVKFaktor.Text = "";
				LabelEinstandspreis2.Text = "";
				TextBoxEANNr.Text = "";
			}
			else
			{
				// The landed price is price × EK factor, converted from the selected currency into
				// the standard currency. For example, 10.00 × 1.200 gives 12.00 before conversion.
				// The control values are read, so the figure can differ from the bound item until
				// the edit is committed.
				double _Einstandspreis = new DAL.Konstante.WährungsView(ComboBoxWährung.SelectedKonstante).Umrechnen(TextBoxEinkaufspreis.Value * TextBoxEKFaktor.Value, _ArtikelControl._FirmenDaten.Standardwerte.StandardWährung.Bezeichnung);
				LabelEinstandspreis2.Text = Reports.MLReport.BetragString(_Einstandspreis);
			}
			// The supplier remark fields are shown only when the project switch text contains
			// "RIST".
			bool _LieferantenBemerkungVisible = ((_ArtikelControl._FirmenDaten.Projektschalter(DAL.Konstante.ProjektschalterID.FeldeinträgeBenennen).IndexOf("RIST") != -1));
			LabelLieferantenbemerkung.Visible = _LieferantenBemerkungVisible;
			TextBoxLieferantenbemerkung.Visible = _LieferantenBemerkungVisible;

			// The supplier can be chosen only while no entry is selected, and choosing one is what
			// selects or creates the entry. Every other field needs an entry.
			TextBoxLieferant.Enabled = _AktuellerEinkaufspreis == null;
			TextBoxLieferantMatchCode.Enabled = _AktuellerEinkaufspreis == null;

			TextBoxLieferantenbemerkung.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxArtikelnummer.Enabled = _AktuellerEinkaufspreis != null;
			TxtBezeichnung.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxProduzent.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxEinkaufspreis.Enabled = _AktuellerEinkaufspreis != null;
			ComboBoxWährung.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxMenge.Enabled = _AktuellerEinkaufspreis != null;
			ComboBoxVerrechnungsmengeEinheit.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxVerrechnungsMenge.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxEKFaktor.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxVKFaktor.Enabled = _AktuellerEinkaufspreis != null;
			TextBoxEANNr.Enabled = _AktuellerEinkaufspreis != null;

			ResumeLayout();
		}

		/// <summary>
		/// Pressing Enter in the price or EK-factor box recomputes the displayed landed price,
		/// since UpdateView reads those boxes directly.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (_AktuellerEinkaufspreis != null && keyData == Keys.Return && (ActiveControl == TextBoxEinkaufspreis || ActiveControl == TextBoxEKFaktor)) UpdateView();

			return base.ProcessDialogKey(keyData);
		}

		private void SaveArtikel_Click(object sender, System.EventArgs e)
		{
			// Pushes pending control values into the bound item so the calculations below see what
			// the user typed.
			EndCurrentEdit();

			if (_AktuellerEinkaufspreis != null)
			{
				// The date is stamped unless the entry's state is Edited.
				if (_AktuellerEinkaufspreis.ItemState != DAL.Common.DALItemState.Edited)
					_AktuellerEinkaufspreis.Datum = DateTime.Now;

				// An entry not yet in the article's collection is added here; otherwise Update
				// would not include it.
				if (_AktuellerEinkaufspreis.Detached)
					_ArtikelControl._AktuellerArtikel.Einkaufspreise.Add(_AktuellerEinkaufspreis);

				ArtikelItem _aktuellArtikel = (ArtikelItem)_ArtikelControl._AktuellerArtikel;

				// For example, price 10 with EK factor 1.5 gives 15, which is converted into the
				// article's currency when the two currencies differ.
				double _Einstandspreis = _AktuellerEinkaufspreis.Einkaufspreis * _AktuellerEinkaufspreis.Einkaufsfaktor;
				if (_AktuellerEinkaufspreis.Währung != _aktuellArtikel.Währung)
					_Einstandspreis = new DAL.Konstante.WährungsView(_AktuellerEinkaufspreis.Währung).Umrechnen(_Einstandspreis, _aktuellArtikel.Währung.Bezeichnung);

				// Article prices are filled in only while they are still 0, and the zero-divisor
				// checks skip them. For example, with Verrechnungsmenge 5, Einkaufspreis = 15/5 =
				// 3. With Menge 2 and VK factor 2, Verkaufspreis = 15/(2×5)×2 = 3.
				if (_aktuellArtikel.Einkaufspreis == 0 && _AktuellerEinkaufspreis.Verrechnungsmenge != 0) _aktuellArtikel.Einkaufspreis = _Einstandspreis / _AktuellerEinkaufspreis.Verrechnungsmenge;
				if (_aktuellArtikel.Verkaufspreis == 0 && _AktuellerEinkaufspreis.Menge * _AktuellerEinkaufspreis.Verrechnungsmenge != 0) _aktuellArtikel.Verkaufspreis = _Einstandspreis / (_AktuellerEinkaufspreis.Menge * _AktuellerEinkaufspreis.Verrechnungsmenge) * _AktuellerEinkaufspreis.Verkaufsfaktor;
			}
			// Runs even when no entry is selected, so F6 still saves the article.
			_ArtikelControl._AktuellerArtikel.Update();
			UpdateEinkaufspreisListView(false);
		}

		private void NewEinkaufspreis_Click(object sender, System.EventArgs e)
		{
			// Discards uncommitted field values instead of writing them into the entry that is
			// being left.
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellerEinkaufspreis = null;
			SetupDataBindings();
			UpdateView();
		}

		/// <summary>
		/// Does nothing without a selection. Bindings are cleared before deletion so that no
		/// control stays bound to the removed item.
		/// </summary>
		private void DeleteEinkaufspreis_Click(object sender, System.EventArgs e)
		{
			if (_AktuellerEinkaufspreis == null) return;

			CancelCurrentEdit();
			ClearDataBindings();
			_ArtikelControl._AktuellerArtikel.Einkaufspreise.Delete(_AktuellerEinkaufspreis);
			_AktuellerEinkaufspreis = null;
			UpdateEinkaufspreisListView(true);
		}

		/// <summary>
		/// Also called directly by UpdateEinkaufspreisListView with null arguments.
		/// </summary>
		private void EinkaufspreisListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellerEinkaufspreis = EinkaufspreisListView.SelectedEinkaufspreis;
			SetupDataBindings();
			UpdateView();
		}

		private void Lieferant_Changed(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			// For "no address" _AktuellerEinkaufspreis is left as it was. Otherwise the article
			// supplies its entry for the chosen supplier.
			if (LieferantenTextBoxes.KontaktView != DAL.Kontakte.KontakteItemView.KeineAdresse) 
				_AktuellerEinkaufspreis = _ArtikelControl._AktuellerArtikel.Einkaufspreis(LieferantenTextBoxes.KontaktView);

			SetupDataBindings();
			UpdateView();

			// Focus goes to the matchcode box once a supplier is set, otherwise back to the number
			// box.
			if (LieferantenTextBoxes.KontaktView != DAL.Kontakte.KontakteItemView.KeineAdresse) TextBoxLieferantMatchCode.Select();
			else TextBoxLieferant.Select();
		}
	}
}
