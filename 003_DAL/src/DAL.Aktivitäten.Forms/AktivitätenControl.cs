/*
 * Hosts the activity overview: a filter panel docked on top and an activity list filling the rest,
 * kept in step through the panel's AktivitätenSelectionChanged event. That event rebuilds the list
 * from the panel's criteria and keeps the list's current sort column. InitViewLists must run
 * before the list can show data, because until then the panel has no FirmenDaten and returns no
 * list. Return or a double-click opens the selected activity by switching to the address menu item
 * and then raising AktivitätSelected.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Teslab.OwnerDataListView;
using DAL.Common.Forms;
using DAL.Konstante;
using DAL.Kontakte;

using DAL.Kontakte.Forms;
using Teslab.AutoScalePanel;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Aktivitäten.Reports;
using DAL.Aktivitäten.DBAL;
using IDbConnection = System.Data.IDbConnection;
using DAL.Stammdaten.Forms.Aktivitäten;

namespace DAL.Aktivitäten.Forms {
    /// <summary>
    /// Inhalt / Einstiegsseite der Aktivitätenverwaltung
    /// </summary>
    public class AktivitätenControl : ControlBaseFirmenDaten, ControlPrint {
        private AktivitätenListView AktivitätenListView;
        private AktivitätenSelectControl AktivitätenSelectControl;

        /// <summary>
        /// Builds the controls without FirmenDaten and registers no menu shortcuts.
        /// </summary>
        public AktivitätenControl() : base(null) {
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AktivitätenControl(FirmenDaten fd) : base(fd) {
            InitializeComponent();

            // F3 and F4 move the selection one row, F7 deletes the selected row and reloads, and
            // F8 prints or F9 previews the whole current list.
            AddMenuItem("Vorige Aktivität", new EventHandler(BackwardActivity_Click), Shortcut.F3);
            AddMenuItem("Nächste Aktivität", new EventHandler(ForwardActivity_Click), Shortcut.F4);
            AddMenuItem("Aktivität Löschen", new EventHandler(DeleteActivity_Click), Shortcut.F7);
            AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
            AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
        }


        protected override void OnCreateControl() {
            base.OnCreateControl();

            // nach Benutzerfilter
            _FirmenDaten.BenutzerfilterChanged +=
                new EventHandler(BenutzerfilterChangedHandler);
            AktivitätenListView.LButtonDblClick +=
                new EventHandler(FireActivitätSelected);
            // Set before the first load so that AktivitätenSelectionChanged copies SuchStatus onto
            // the new list.
            AktivitätenListView.SortColumn = AktivitätenViewListSortColumns.SuchStatus;
            // Loads the initial list; if InitViewLists has not run yet, the panel yields null and
            // null is assigned to the list.
            AktivitätenSelectionChanged(this, null);
        }


        public override void InitViewLists() {
            AktivitätenSelectControl
                .InitViewLists(_FirmenDaten);
        }


        private void BenutzerfilterChangedHandler(object sender, EventArgs e) {
            AktivitätenListView.AktivitätenViewList
                = AktivitätenSelectControl.SelectedAktivitäten;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.AktivitätenListView = new AktivitätenListView();
            this.AktivitätenSelectControl = new DAL.Stammdaten.Forms.Aktivitäten.AktivitätenSelectControl();
            this.SuspendLayout();
            // 
            // AktivitätenListView
            // 
            this.AktivitätenListView.AktivitätenViewList = null;
            this.AktivitätenListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.AktivitätenListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AktivitätenListView.ImageList = null;
            this.AktivitätenListView.ItemCount = 0;
            this.AktivitätenListView.Location = new System.Drawing.Point(0, 112);
            this.AktivitätenListView.Name = "AktivitätenListView";
            this.AktivitätenListView.SelectedItem = -1;
            this.AktivitätenListView.Size = new System.Drawing.Size(820, 336);
            this.AktivitätenListView.SortColumn = null;
            this.AktivitätenListView.TabIndex = 0;
            this.AktivitätenListView.Text = "AktivitätenListView";
            // 
            // AktivitätenSelectControl
            // 
            this.AktivitätenSelectControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.AktivitätenSelectControl.Location = new System.Drawing.Point(0, 0);
            this.AktivitätenSelectControl.Name = "AktivitätenSelectControl";
            this.AktivitätenSelectControl.Size = new System.Drawing.Size(820, 112);
            this.AktivitätenSelectControl.TabIndex = 1;
            this.AktivitätenSelectControl.AktivitätenSelectionChanged += new System.EventHandler(this.AktivitätenSelectionChanged);
            // 
            // AktivitätenControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.AktivitätenListView,
            this.AktivitätenSelectControl});
            this.HeaderText = "Aktivitäten";
            this.Name = "AktivitätenControl";
            this.ProgID = "S200:";
            this.Size = new System.Drawing.Size(820, 448);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Return while the list has focus opens the selected activity and reports the key as
        /// handled, so it never reaches the base handling; other keys, or Return elsewhere, go to
        /// the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (keyData == Keys.Return) {
                if (ActiveControl == AktivitätenListView) {
                    FireActivitätSelected(null, null);
                    return true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }

        public void DeleteActivity_Click(object sender, EventArgs e) {
            // With no selected row nothing is deleted.
            if (AktivitätenListView.SelectedAktivitätView == null) return;

            DeleteAktivitätenCommand deleteAktivitätenCommand =
                new DeleteAktivitätenCommand(
                _FirmenDaten.Database.ServerConnection,
                _FirmenDaten.Tabellennamen);
            deleteAktivitätenCommand.Delete(
                AktivitätenListView.SelectedAktivitätView.ID);
            // Reloads the list through the panel's criteria so the deleted row no longer appears.
            AktivitätenSelectionChanged(this, null);
        }

        public void ForwardActivity_Click(object sender, EventArgs e) {
            AktivitätenListView.SelectedItem++;
        }

        public void BackwardActivity_Click(object sender, EventArgs e) {
            AktivitätenListView.SelectedItem--;
        }

        /// <summary>
        /// Opens the next row only if the index actually changed; if the list leaves SelectedItem
        /// as it was, no event is raised.
        /// </summary>
        public void ExternForwardActivity_Click(object sender, EventArgs e) {
            int selectedItem = AktivitätenListView.SelectedItem;
            AktivitätenListView.SelectedItem++;
            if (selectedItem != AktivitätenListView.SelectedItem)
                FireActivitätSelected(null, null);
        }

        public void ExternBackwardActivity_Click(object sender, EventArgs e) {
            int selectedItem = AktivitätenListView.SelectedItem;
            AktivitätenListView.SelectedItem--;
            if (selectedItem != AktivitätenListView.SelectedItem)
                FireActivitätSelected(null, null);
        }

        /// <summary>
        /// Switches to the Stammdaten.Adressen menu item first, then raises AktivitätSelected with
        /// the selected item view as sender and null event args; without a selection nothing
        /// happens.
        /// </summary>
        void FireActivitätSelected(object sender, EventArgs e) {
            if (AktivitätenListView.SelectedAktivitätView == null) return;

            PerformMenuItemClick("Stammdaten.Adressen");
            if (AktivitätSelected != null)
                AktivitätSelected(
                    AktivitätenListView.SelectedAktivitätView, null);
        }

        public event EventHandler AktivitätSelected = null;

        /// <summary>
        /// Prints the list as currently shown, together with the active user filter.
        /// </summary>
        public void Print(object sender, EventArgs e) {
            AktivitätenReport aktivitätenReport =
                new AktivitätenReport(
                    AktivitätenListView.AktivitätenViewList,
                    _FirmenDaten.Benutzerfilter);
            aktivitätenReport.PrintToPrinter(1);
        }

        public void PrintPreview(object sender, EventArgs e) {
            AktivitätenReport aktivitätenReport =
                new AktivitätenReport(
                    AktivitätenListView.AktivitätenViewList,
                    _FirmenDaten.Benutzerfilter);
            MLReportPreview.Show(aktivitätenReport);
        }

        /// <summary>
        /// Sortierung der Liste entspricht der SelectControl-Liste
        /// </summary>
        public void AktivitätenSelectionChanged(object sender, EventArgs e) {
            // Each call builds a new list from the panel's criteria; copying the list view's sort
            // column onto it keeps the user's chosen order, e.g. SuchStatus after OnCreateControl.
            // A null list, as before InitViewLists, is assigned unchanged.
            AktivitätenViewList rlvl = AktivitätenSelectControl.SelectedAktivitäten;
            if (rlvl != null)
                rlvl.SortColumn = this.AktivitätenListView.SortColumn;
            AktivitätenListView.AktivitätenViewList = rlvl;
        }
    }
}
