/*
 * Collects the criteria for commission statements: a representative number range, a date range and
 * an evaluation date. It turns them into one Provisionsabrechnung report per representative whose
 * number lies in the range. Print sends each report to the printer once and PrintPreview shows
 * each one in a preview. Both rebuild the report list from the current inputs through the Reports
 * property.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Teslab.AutoScalePanel;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Kontakte.Forms;
using DAL.Common.Forms;
using DAL.Kontakte;
using DAL.Statistik.Reports;
using DAL.Stammdaten;

namespace DAL.Statistik.Forms
{
	/// <summary>
	/// Summary description for ProvisionsabrechnungControl.
	/// </summary>
	public class ProvisionsabrechnungControl : ControlBaseFirmenDaten, ControlPrint
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelVonVertreternummer;
		private System.Windows.Forms.Label LabelVonDatum;
		private System.Windows.Forms.Label LabelBisVertreternummer;
		private System.Windows.Forms.Label LabelBisDatum;
		private System.Windows.Forms.DateTimePicker DateTimePickerVonDatum;
		private TextBoxKontakt TextBoxVonVertreternummer;
		private TextBoxKontakt TextBoxBisVertreternummer;
		private System.Windows.Forms.Label LabelAuswertungsdatum;
		private System.Windows.Forms.DateTimePicker DateTimePickerAuswertungsdatum;
		private System.Windows.Forms.DateTimePicker DateTimePickerBisDatum;

		/// <summary>
		/// Passes a null FirmenDaten and registers no Drucken or Vorschau menu items.
		/// </summary>
		public ProvisionsabrechnungControl() : base((FirmenDaten)null)
		{
			InitializeComponent();
		}
		
		public ProvisionsabrechnungControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			AddMenuItem ("Drucken", new EventHandler(Print), Shortcut.F8);
			AddMenuItem ("Vorschau", new EventHandler(PrintPreview), Shortcut.F9);
		}

		public override void InitViewLists()
		{
            if (DesignMode)
                return;

			TextBoxVonVertreternummer.AllowNewKontaktnummer = true;
			TextBoxBisVertreternummer.AllowNewKontaktnummer = true;

			DateTimePickerBisDatum.Value = DateTime.Today;
			// Subtracting Day minus one days gives the first of the current month: on the 17th,
			// AddDays(-16) lands on the 1st, so the default range runs from the start of the month
			// to today.
			DateTimePickerVonDatum.Value = DateTime.Today.AddDays(-DateTime.Today.Day+1);

			KontakteViewList kvl = ((FirmenStammdaten)_FirmenDaten).VertreterViewList;

			TextBoxVonVertreternummer.KontakteViewList = kvl;
			TextBoxBisVertreternummer.KontakteViewList = kvl;
		}

		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.DateTimePickerVonDatum = new System.Windows.Forms.DateTimePicker();
			this.LabelVonVertreternummer = new System.Windows.Forms.Label();
			this.LabelVonDatum = new System.Windows.Forms.Label();
			this.LabelBisVertreternummer = new System.Windows.Forms.Label();
			this.LabelBisDatum = new System.Windows.Forms.Label();
			this.DateTimePickerBisDatum = new System.Windows.Forms.DateTimePicker();
			this.TextBoxVonVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelAuswertungsdatum = new System.Windows.Forms.Label();
			this.DateTimePickerAuswertungsdatum = new System.Windows.Forms.DateTimePicker();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.DateTimePickerVonDatum);
			this.Panel.Controls.Add(this.LabelVonVertreternummer);
			this.Panel.Controls.Add(this.LabelVonDatum);
			this.Panel.Controls.Add(this.LabelBisVertreternummer);
			this.Panel.Controls.Add(this.LabelBisDatum);
			this.Panel.Controls.Add(this.DateTimePickerBisDatum);
			this.Panel.Controls.Add(this.TextBoxVonVertreternummer);
			this.Panel.Controls.Add(this.TextBoxBisVertreternummer);
			this.Panel.Controls.Add(this.LabelAuswertungsdatum);
			this.Panel.Controls.Add(this.DateTimePickerAuswertungsdatum);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(584, 104);
			this.Panel.TabIndex = 0;
			// 
			// DateTimePickerVonDatum
			// 
			this.DateTimePickerVonDatum.Location = new System.Drawing.Point(144, 40);
			this.DateTimePickerVonDatum.Name = "DateTimePickerVonDatum";
			this.DateTimePickerVonDatum.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerVonDatum.TabIndex = 8;
			// 
			// LabelVonVertreternummer
			// 
			this.LabelVonVertreternummer.Location = new System.Drawing.Point(8, 8);
			this.LabelVonVertreternummer.Name = "LabelVonVertreternummer";
			this.LabelVonVertreternummer.Size = new System.Drawing.Size(128, 23);
			this.LabelVonVertreternummer.TabIndex = 0;
			this.LabelVonVertreternummer.Text = "Von Vertreter";
			// 
			// LabelVonDatum
			// 
			this.LabelVonDatum.Location = new System.Drawing.Point(8, 40);
			this.LabelVonDatum.Name = "LabelVonDatum";
			this.LabelVonDatum.Size = new System.Drawing.Size(128, 23);
			this.LabelVonDatum.TabIndex = 0;
			this.LabelVonDatum.Text = "Von Datum";
			// 
			// LabelBisVertreternummer
			// 
			this.LabelBisVertreternummer.Location = new System.Drawing.Point(336, 8);
			this.LabelBisVertreternummer.Name = "LabelBisVertreternummer";
			this.LabelBisVertreternummer.Size = new System.Drawing.Size(48, 23);
			this.LabelBisVertreternummer.TabIndex = 0;
			this.LabelBisVertreternummer.Text = "bis";
			// 
			// LabelBisDatum
			// 
			this.LabelBisDatum.Location = new System.Drawing.Point(336, 40);
			this.LabelBisDatum.Name = "LabelBisDatum";
			this.LabelBisDatum.Size = new System.Drawing.Size(48, 23);
			this.LabelBisDatum.TabIndex = 0;
			this.LabelBisDatum.Text = "bis";
			// 
			// DateTimePickerBisDatum
			// 
			this.DateTimePickerBisDatum.Location = new System.Drawing.Point(384, 40);
			this.DateTimePickerBisDatum.Name = "DateTimePickerBisDatum";
			this.DateTimePickerBisDatum.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerBisDatum.TabIndex = 9;
			// 
			// TextBoxVonVertreternummer
			// 
			this.TextBoxVonVertreternummer.DefaultValue = null;
			this.TextBoxVonVertreternummer.KontaktView = null;
			this.TextBoxVonVertreternummer.Location = new System.Drawing.Point(144, 8);
			this.TextBoxVonVertreternummer.MaxLength = 6;
			this.TextBoxVonVertreternummer.Name = "TextBoxVonVertreternummer";
			this.TextBoxVonVertreternummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
			this.TextBoxVonVertreternummer.TabIndex = 2;
			this.TextBoxVonVertreternummer.Text = "0";
			this.TextBoxVonVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxBisVertreternummer
			// 
			this.TextBoxBisVertreternummer.DefaultValue = null;
			this.TextBoxBisVertreternummer.KontaktView = null;
			this.TextBoxBisVertreternummer.Location = new System.Drawing.Point(384, 8);
			this.TextBoxBisVertreternummer.MaxLength = 6;
			this.TextBoxBisVertreternummer.Name = "TextBoxBisVertreternummer";
			this.TextBoxBisVertreternummer.SearchColumn = DAL.Kontakte.KontakteViewListSortColumns.Nummer;
			this.TextBoxBisVertreternummer.TabIndex = 3;
			this.TextBoxBisVertreternummer.Text = "999999";
			this.TextBoxBisVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelAuswertungsdatum
			// 
			this.LabelAuswertungsdatum.Location = new System.Drawing.Point(8, 72);
			this.LabelAuswertungsdatum.Name = "LabelAuswertungsdatum";
			this.LabelAuswertungsdatum.Size = new System.Drawing.Size(128, 23);
			this.LabelAuswertungsdatum.TabIndex = 0;
			this.LabelAuswertungsdatum.Text = "Auswertungsdatum";
			// 
			// DateTimePickerAuswertungsdatum
			// 
			this.DateTimePickerAuswertungsdatum.Location = new System.Drawing.Point(144, 72);
			this.DateTimePickerAuswertungsdatum.Name = "DateTimePickerAuswertungsdatum";
			this.DateTimePickerAuswertungsdatum.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerAuswertungsdatum.TabIndex = 8;
			// 
			// ProvisionsabrechnungControl
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Provisionsabrechnung";
			this.Name = "ProvisionsabrechnungControl";
			this.ProgID = "P730:";
			this.Size = new System.Drawing.Size(584, 104);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public void Print (object sender, EventArgs e)
		{
			foreach (MLReport report in Reports)
				report.PrintToPrinter(1);
		}

		public void PrintPreview (object sender, EventArgs e)
		{
			foreach (MLReport report in Reports)
				MLReportPreview.Show (report);
		}

		private ArrayList Reports
		{
			get
			{
				ArrayList reports = new ArrayList();

				int von = 0;
				int bis = 0;

				// A number that fails to parse leaves its bound at 0, and if the first fails the
				// second is not parsed at all: with "abc" as lower bound both stay 0 and only
				// representative number 0 matches.
				try
				{
					von = int.Parse(TextBoxVonVertreternummer.Text);
					bis	= int.Parse(TextBoxBisVertreternummer.Text);
				}
				catch (Exception)
				{

				}

				// Both bounds are inclusive: with 100 and 200, numbers 100 and 200 are reported,
				// while 99 and 201 are skipped.
				foreach (KontakteItemView kiv in ((FirmenStammdaten)_FirmenDaten).VertreterViewList)
				{
					if (kiv.Nummer<von)
						continue;

					if (kiv.Nummer>bis)
						continue;

					reports.Add(new Provisionsabrechnung(_FirmenDaten, kiv, DateTimePickerAuswertungsdatum.Value, DateTimePickerVonDatum.Value, DateTimePickerBisDatum.Value));
				}
				
				return reports;
			}
		}
	}
}
