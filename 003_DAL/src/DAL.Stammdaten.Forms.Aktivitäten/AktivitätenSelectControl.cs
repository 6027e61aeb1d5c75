/*
 * Provides the activity filter panel, with a from and a to control each for appointment date,
 * responsible person, address and status. A change in any of these controls is forwarded as
 * AktivitätenSelectionChanged, but only after InitViewLists has supplied FirmenDaten. Before that,
 * notifications are dropped and SelectedAktivitäten returns null. SelectedAktivitäten queries
 * FirmenDaten with all eight bounds on every read, so consumers get a fresh list after each
 * change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Kontakte;
using Teslab.AutoScalePanel;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Aktivitäten;


namespace DAL.Stammdaten.Forms.Aktivitäten {
    /// <summary>
    /// Serves to select data for reports
    /// </summary>
    public class AktivitätenSelectControl : UserControl {
        private AutoScalePanel PanelAuswahl;
        private Label LabelDatumVon;
        private Label LabelStatus;
        private Label LabelVerantwortlicherVon;
        private Label LabelVerantwortlicherBis;
        private Label LabelDatumBis;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxStatusVon;
        private Label label1;
        private DateTimePicker DateTimePickerVon;
        private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxStatusBis;
        private DateTimePicker DateTimePickerBis;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxAdresseVon;
        private Label LabelAdresseVon;
        private Label label3;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVerantwortlicherBis;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVerantwortlicherVon;
        private DAL.Kontakte.Forms.TextBoxKontakt TextBoxAdresseBis;
        /// <summary>
        /// Set only by InitViewLists; while null it suppresses both the event and the query.
        /// </summary>
        private FirmenDaten _FirmenDaten = null;

        public event EventHandler AktivitätenSelectionChanged;

        public AktivitätenSelectControl() {
            //
            // Required for Windows Forms Designer support
            //
            InitializeComponent();

            // Vorbelegung der Termindatumsfelder mit Von/Bis im zeitlichen Abstand von einem Jahr
            DateTimePickerBis.Value = System.DateTime.Today.AddYears(1);
            // Both assignments raise ValueChanged, which SelectionChanged ignores here because
            // _FirmenDaten is still null.
            DateTimePickerVon.Value = System.DateTime.Today.AddYears(-1);
        }


        // wird einmalig  aufgerufen;
        // erstellt die ListBox-Inhalte;
        public void InitViewLists(FirmenDaten _FirmenDaten) {
            // Stored first, so the SelectedIndex changes below already raise
            // AktivitätenSelectionChanged.
            this._FirmenDaten = _FirmenDaten;

            KontakteViewList kontakteViewList = _FirmenDaten.KontakteViewList;
            // All four contact boxes share the company's contact list and default to KeineAdresse.
            TextBoxVerantwortlicherBis.DefaultValue = KontakteItemView.KeineAdresse;
            TextBoxVerantwortlicherVon.DefaultValue = KontakteItemView.KeineAdresse;
            TextBoxVerantwortlicherBis.KontakteViewList = kontakteViewList;
            TextBoxVerantwortlicherVon.KontakteViewList = kontakteViewList;
            TextBoxAdresseBis.DefaultValue = KontakteItemView.KeineAdresse;
            TextBoxAdresseVon.DefaultValue = KontakteItemView.KeineAdresse;
            TextBoxAdresseBis.KontakteViewList = kontakteViewList;
            TextBoxAdresseVon.KontakteViewList = kontakteViewList;

            Konstanten zk = _FirmenDaten.Konstanten;
            ComboBoxStatusVon.Konstanten = zk.AktivitätStatus;
            ComboBoxStatusBis.Konstanten = zk.AktivitätStatus;
            // Selects the first to last status, the widest range; with five entries the indices
            // are 0 and 4. At least one status entry is needed, because setting index 0 on an
            // empty combo box throws.
            ComboBoxStatusVon.SelectedIndex = 0;
            ComboBoxStatusBis.SelectedIndex = ComboBoxStatusBis.Items.Count - 1;
        }

        /***
         * Schnittstelle für Reportklassen
         ***/
        public AktivitätenViewList SelectedAktivitäten {
            get {
                // Returns null until InitViewLists has run; otherwise builds a new list on each
                // read.
                return _FirmenDaten == null
                    ? null
                    : _FirmenDaten.AktivitätenViewList(
                        DateTimePickerVon.Value, DateTimePickerBis.Value,
                        TextBoxVerantwortlicherVon.KontaktView, TextBoxVerantwortlicherBis.KontaktView,
                        TextBoxAdresseVon.KontaktView, TextBoxAdresseBis.KontaktView,
                        ComboBoxStatusVon.SelectedKonstante, ComboBoxStatusBis.SelectedKonstante);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PanelAuswahl = new AutoScalePanel();
            this.LabelDatumVon = new System.Windows.Forms.Label();
            this.LabelStatus = new System.Windows.Forms.Label();
            this.LabelVerantwortlicherVon = new System.Windows.Forms.Label();
            this.LabelVerantwortlicherBis = new System.Windows.Forms.Label();
            this.TextBoxVerantwortlicherBis = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelDatumBis = new System.Windows.Forms.Label();
            this.ComboBoxStatusVon = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.label1 = new System.Windows.Forms.Label();
            this.DateTimePickerVon = new System.Windows.Forms.DateTimePicker();
            this.ComboBoxStatusBis = new DAL.Konstante.Forms.ComboBoxKonstante();
            this.TextBoxVerantwortlicherVon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.DateTimePickerBis = new System.Windows.Forms.DateTimePicker();
            this.TextBoxAdresseVon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelAdresseVon = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TextBoxAdresseBis = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.PanelAuswahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelAuswahl
            // 
            this.PanelAuswahl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.LabelDatumVon,
            this.LabelStatus,
            this.LabelVerantwortlicherVon,
            this.LabelVerantwortlicherBis,
            this.TextBoxVerantwortlicherBis,
            this.LabelDatumBis,
            this.ComboBoxStatusVon,
            this.label1,
            this.DateTimePickerVon,
            this.ComboBoxStatusBis,
            this.TextBoxVerantwortlicherVon,
            this.DateTimePickerBis,
            this.TextBoxAdresseVon,
            this.LabelAdresseVon,
            this.label3,
            this.TextBoxAdresseBis});
            this.PanelAuswahl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelAuswahl.Name = "PanelAuswahl";
            this.PanelAuswahl.Size = new System.Drawing.Size(736, 112);
            this.PanelAuswahl.TabIndex = 19;
            // 
            // LabelDatumVon
            // 
            this.LabelDatumVon.Location = new System.Drawing.Point(8, 8);
            this.LabelDatumVon.Name = "LabelDatumVon";
            this.LabelDatumVon.Size = new System.Drawing.Size(160, 23);
            this.LabelDatumVon.TabIndex = 10;
            this.LabelDatumVon.Text = "Datum von";
            // 
            // LabelStatus
            // 
            this.LabelStatus.Location = new System.Drawing.Point(8, 80);
            this.LabelStatus.Name = "LabelStatus";
            this.LabelStatus.Size = new System.Drawing.Size(160, 23);
            this.LabelStatus.TabIndex = 16;
            this.LabelStatus.Text = "Status";
            // 
            // LabelVerantwortlicherVon
            // 
            this.LabelVerantwortlicherVon.Location = new System.Drawing.Point(8, 32);
            this.LabelVerantwortlicherVon.Name = "LabelVerantwortlicherVon";
            this.LabelVerantwortlicherVon.Size = new System.Drawing.Size(160, 23);
            this.LabelVerantwortlicherVon.TabIndex = 8;
            this.LabelVerantwortlicherVon.Text = "Verantwortlicher von";
            // 
            // LabelVerantwortlicherBis
            // 
            this.LabelVerantwortlicherBis.Location = new System.Drawing.Point(424, 32);
            this.LabelVerantwortlicherBis.Name = "LabelVerantwortlicherBis";
            this.LabelVerantwortlicherBis.Size = new System.Drawing.Size(48, 23);
            this.LabelVerantwortlicherBis.TabIndex = 9;
            this.LabelVerantwortlicherBis.Text = "bis";
            // 
            // TextBoxVerantwortlicherBis
            // 
            this.TextBoxVerantwortlicherBis.KontaktView = null;
            this.TextBoxVerantwortlicherBis.Location = new System.Drawing.Point(472, 32);
            this.TextBoxVerantwortlicherBis.MaxLength = 35;
            this.TextBoxVerantwortlicherBis.Name = "TextBoxVerantwortlicherBis";
            this.TextBoxVerantwortlicherBis.SearchColumn = KontakteViewListSortColumns.SuchName;
            this.TextBoxVerantwortlicherBis.Size = new System.Drawing.Size(232, 22);
            this.TextBoxVerantwortlicherBis.TabIndex = 15;
            this.TextBoxVerantwortlicherBis.Text = "";
            this.TextBoxVerantwortlicherBis.KontaktChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // LabelDatumBis
            // 
            this.LabelDatumBis.Location = new System.Drawing.Point(424, 8);
            this.LabelDatumBis.Name = "LabelDatumBis";
            this.LabelDatumBis.Size = new System.Drawing.Size(48, 23);
            this.LabelDatumBis.TabIndex = 11;
            this.LabelDatumBis.Text = "bis";
            // 
            // ComboBoxStatusVon
            // 
            this.ComboBoxStatusVon.DALItemViewList = null;
            this.ComboBoxStatusVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxStatusVon.Location = new System.Drawing.Point(176, 80);
            this.ComboBoxStatusVon.Name = "ComboBoxStatusVon";
            this.ComboBoxStatusVon.SelectedDALItemView = null;
            this.ComboBoxStatusVon.SelectedKonstante = null;
            this.ComboBoxStatusVon.SelectedKonstanteWert = "";
            this.ComboBoxStatusVon.Size = new System.Drawing.Size(232, 24);
            this.ComboBoxStatusVon.TabIndex = 17;
            this.ComboBoxStatusVon.SelectedIndexChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(424, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "bis";
            // 
            // DateTimePickerVon
            // 
            this.DateTimePickerVon.Location = new System.Drawing.Point(176, 8);
            this.DateTimePickerVon.Name = "DateTimePickerVon";
            this.DateTimePickerVon.Size = new System.Drawing.Size(232, 22);
            this.DateTimePickerVon.TabIndex = 12;
            this.DateTimePickerVon.ValueChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // ComboBoxStatusBis
            // 
            this.ComboBoxStatusBis.DALItemViewList = null;
            this.ComboBoxStatusBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxStatusBis.Location = new System.Drawing.Point(472, 80);
            this.ComboBoxStatusBis.Name = "ComboBoxStatusBis";
            this.ComboBoxStatusBis.SelectedDALItemView = null;
            this.ComboBoxStatusBis.SelectedKonstante = null;
            this.ComboBoxStatusBis.SelectedKonstanteWert = "";
            this.ComboBoxStatusBis.Size = new System.Drawing.Size(232, 24);
            this.ComboBoxStatusBis.TabIndex = 17;
            this.ComboBoxStatusBis.SelectedIndexChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // TextBoxVerantwortlicherVon
            // 
            this.TextBoxVerantwortlicherVon.KontaktView = null;
            this.TextBoxVerantwortlicherVon.Location = new System.Drawing.Point(176, 32);
            this.TextBoxVerantwortlicherVon.MaxLength = 35;
            this.TextBoxVerantwortlicherVon.Name = "TextBoxVerantwortlicherVon";
            this.TextBoxVerantwortlicherVon.SearchColumn = KontakteViewListSortColumns.SuchName;
            this.TextBoxVerantwortlicherVon.Size = new System.Drawing.Size(232, 22);
            this.TextBoxVerantwortlicherVon.TabIndex = 14;
            this.TextBoxVerantwortlicherVon.Text = "";
            this.TextBoxVerantwortlicherVon.KontaktChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // DateTimePickerBis
            // 
            this.DateTimePickerBis.Location = new System.Drawing.Point(472, 8);
            this.DateTimePickerBis.Name = "DateTimePickerBis";
            this.DateTimePickerBis.Size = new System.Drawing.Size(232, 22);
            this.DateTimePickerBis.TabIndex = 13;
            this.DateTimePickerBis.ValueChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // TextBoxAdresseVon
            // 
            this.TextBoxAdresseVon.KontaktView = null;
            this.TextBoxAdresseVon.Location = new System.Drawing.Point(176, 56);
            this.TextBoxAdresseVon.MaxLength = 35;
            this.TextBoxAdresseVon.Name = "TextBoxAdresseVon";
            this.TextBoxAdresseVon.SearchColumn = KontakteViewListSortColumns.SuchName;
            this.TextBoxAdresseVon.Size = new System.Drawing.Size(232, 22);
            this.TextBoxAdresseVon.TabIndex = 14;
            this.TextBoxAdresseVon.Text = "";
            this.TextBoxAdresseVon.KontaktChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // LabelAdresseVon
            // 
            this.LabelAdresseVon.Location = new System.Drawing.Point(8, 56);
            this.LabelAdresseVon.Name = "LabelAdresseVon";
            this.LabelAdresseVon.Size = new System.Drawing.Size(160, 23);
            this.LabelAdresseVon.TabIndex = 8;
            this.LabelAdresseVon.Text = "Adresse von";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(424, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 9;
            this.label3.Text = "bis";
            // 
            // TextBoxAdresseBis
            // 
            this.TextBoxAdresseBis.KontaktView = null;
            this.TextBoxAdresseBis.Location = new System.Drawing.Point(472, 56);
            this.TextBoxAdresseBis.MaxLength = 35;
            this.TextBoxAdresseBis.Name = "TextBoxAdresseBis";
            this.TextBoxAdresseBis.SearchColumn = KontakteViewListSortColumns.SuchName;
            this.TextBoxAdresseBis.Size = new System.Drawing.Size(232, 22);
            this.TextBoxAdresseBis.TabIndex = 15;
            this.TextBoxAdresseBis.Text = "";
            this.TextBoxAdresseBis.KontaktChanged += new System.EventHandler(this.SelectionChanged);
            // 
            // AktivitätenSelectControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.PanelAuswahl});
            this.Name = "AktivitätenSelectControl";
            this.Size = new System.Drawing.Size(736, 112);
            this.PanelAuswahl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private void SelectionChanged(object sender, EventArgs e) {
            // Drops notifications raised during construction and before InitViewLists.
            if (_FirmenDaten == null) return;

            // Passes this control as sender and null as event args.
            if (AktivitätenSelectionChanged != null) AktivitätenSelectionChanged(this, null);
        }
    }
}
