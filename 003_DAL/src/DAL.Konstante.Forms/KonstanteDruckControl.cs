/*
 * Lets the user pick a range of Kennung values and a range of Nummer values, then shows the
 * company's constants that fall inside both ranges in the list view. It can also print or preview
 * them as a report. InitViewLists fills the two combo boxes from the full constant list and sets
 * the number bounds to 0 and 9999. Search rebuilds the filtered list and redraws it. Print and
 * PrintPreview run Search first, so the report matches the current filter, then attach a text of
 * the chosen bounds as the report description.
 */
namespace DAL.Konstante.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DAL.Common;
	using DAL.Common.Forms;
	using DAL.Firmendaten;
	using DAL.Stammdaten;

	public class KonstanteDruckControl : ControlBaseFirmenDaten, ControlPrint
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxNummerBis;
		private System.Windows.Forms.Label LabelNummerVon;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxNummerVon;
		private System.Windows.Forms.Label LabelNummerBis;
		private System.Windows.Forms.ComboBox ComboBoxKennungVon;
		private System.Windows.Forms.Label LabelKennungVon;
		private System.Windows.Forms.ComboBox ComboBoxKennungBis;
		private System.Windows.Forms.Label LabelKennungBis;
		private KonstanteListView ListViewConstants;
		/// <summary>
		/// Filtered list that is shown and printed; it starts as the full constant list and is
		/// replaced on each Search.
		/// </summary>
		private KonstantenViewList _KonstanteViewList;

		/// <summary>
		/// Builds only the child controls: no list is assigned and no menu items are added.
		/// </summary>
		public KonstanteDruckControl() : base((FirmenDaten)null)
		{
			InitializeComponent();
		}

		public KonstanteDruckControl(FirmenDaten fd) : base(fd)
		{
			_KonstanteViewList = ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle;
			InitializeComponent();
			// F10 runs Search and F8 runs Print from the menu.
			AddMenuItem("Suchen", new EventHandler(Search), Shortcut.F10);
			AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			UpdateView();
		}

		public override void InitViewLists() 
		{
			ComboBoxKennungVon.Items.Clear();
			ComboBoxKennungBis.Items.Clear();
			// i indexes the last Kennung added, so a value equal to the one just added is skipped;
			// only adjacent repeats are removed, e.g. A, A, B, A gives A, B, A.
			int i = -1;
			foreach(KonstantenItemView kiv in ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle)
			{	
				if(i == -1)
				{
					ComboBoxKennungVon.Items.Add(kiv.Kennung);
					ComboBoxKennungBis.Items.Add(kiv.Kennung);
					i = 0;
				}
				else
				{
					if(kiv.Kennung != (string)ComboBoxKennungVon.Items[i])
					{
						ComboBoxKennungVon.Items.Add(kiv.Kennung);
						ComboBoxKennungBis.Items.Add(kiv.Kennung);
						i++;
					}
				}
			}
			// Preselects the first and last entries so the default range runs from the first to
			// the last listed Kennung.
			if(ComboBoxKennungVon.Items.Count > 0)
			{
				ComboBoxKennungVon.Text = ComboBoxKennungVon.Items[0].ToString();
				ComboBoxKennungBis.Text = ComboBoxKennungBis.Items[ComboBoxKennungBis.Items.Count -1].ToString();
			}
			TextBoxNummerVon.Text = "0";
			TextBoxNummerBis.Text = "9999";
			ListViewConstants.KonstantenViewList = _KonstanteViewList;
		}

		private void InitializeComponent()
		{
			this.TextBoxNummerBis = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelKennungVon = new System.Windows.Forms.Label();
			this.LabelNummerVon = new System.Windows.Forms.Label();
			this.TextBoxNummerVon = new Teslab.DoubleTextBox.DoubleTextBox();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelKennungBis = new System.Windows.Forms.Label();
			this.ComboBoxKennungBis = new System.Windows.Forms.ComboBox();
			this.ComboBoxKennungVon = new System.Windows.Forms.ComboBox();
			this.LabelNummerBis = new System.Windows.Forms.Label();
			this.ListViewConstants = new DAL.Konstante.Forms.KonstanteListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxNummerBis
			// 
			this.TextBoxNummerBis.AllowNegativeNumbers = false;
			this.TextBoxNummerBis.Decimal = 0;
			this.TextBoxNummerBis.Location = new System.Drawing.Point(100, 90);
			this.TextBoxNummerBis.MaxLength = 10;
			this.TextBoxNummerBis.Name = "TextBoxNummerBis";
			this.TextBoxNummerBis.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextBoxNummerBis.Size = new System.Drawing.Size(180, 20);
			this.TextBoxNummerBis.TabIndex = 1;
			this.TextBoxNummerBis.Text = "0";
			this.TextBoxNummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxNummerBis.Value = 0D;
			this.TextBoxNummerBis.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxNummerBis_Validating);
			// 
			// LabelKennungVon
			// 
			this.LabelKennungVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKennungVon.Location = new System.Drawing.Point(1, 16);
			this.LabelKennungVon.Name = "LabelKennungVon";
			this.LabelKennungVon.Size = new System.Drawing.Size(80, 20);
			this.LabelKennungVon.TabIndex = 50;
			this.LabelKennungVon.Text = "Kennung von";
			// 
			// LabelNummerVon
			// 
			this.LabelNummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelNummerVon.Location = new System.Drawing.Point(1, 64);
			this.LabelNummerVon.Name = "LabelNummerVon";
			this.LabelNummerVon.Size = new System.Drawing.Size(80, 20);
			this.LabelNummerVon.TabIndex = 57;
			this.LabelNummerVon.Text = "Nummer von";
			// 
			// TextBoxNummerVon
			// 
			this.TextBoxNummerVon.AllowNegativeNumbers = false;
			this.TextBoxNummerVon.Decimal = 0;
			this.TextBoxNummerVon.Location = new System.Drawing.Point(100, 64);
			this.TextBoxNummerVon.MaxLength = 10;
			this.TextBoxNummerVon.Name = "TextBoxNummerVon";
			this.TextBoxNummerVon.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TextBoxNummerVon.Size = new System.Drawing.Size(180, 20);
			this.TextBoxNummerVon.TabIndex = 2;
			this.TextBoxNummerVon.Text = "0";
			this.TextBoxNummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxNummerVon.Value = 0D;
			this.TextBoxNummerVon.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxNummerVon_Validating);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelKennungBis);
			this.Panel.Controls.Add(this.ComboBoxKennungBis);
			this.Panel.Controls.Add(this.ComboBoxKennungVon);
			this.Panel.Controls.Add(this.LabelNummerBis);
			this.Panel.Controls.Add(this.LabelKennungVon);
			this.Panel.Controls.Add(this.LabelNummerVon);
			this.Panel.Controls.Add(this.TextBoxNummerBis);
			this.Panel.Controls.Add(this.TextBoxNummerVon);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(720, 197);
			this.Panel.TabIndex = 60;
			// 
			// LabelKennungBis
			// 
			this.LabelKennungBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKennungBis.Location = new System.Drawing.Point(1, 40);
			this.LabelKennungBis.Name = "LabelKennungBis";
			this.LabelKennungBis.Size = new System.Drawing.Size(80, 20);
			this.LabelKennungBis.TabIndex = 61;
			this.LabelKennungBis.Text = "Kennung bis";
			// 
			// ComboBoxKennungBis
			// 
			this.ComboBoxKennungBis.Location = new System.Drawing.Point(100, 39);
			this.ComboBoxKennungBis.Name = "ComboBoxKennungBis";
			this.ComboBoxKennungBis.Size = new System.Drawing.Size(180, 21);
			this.ComboBoxKennungBis.TabIndex = 60;
			// 
			// ComboBoxKennungVon
			// 
			this.ComboBoxKennungVon.Location = new System.Drawing.Point(100, 16);
			this.ComboBoxKennungVon.Name = "ComboBoxKennungVon";
			this.ComboBoxKennungVon.Size = new System.Drawing.Size(180, 21);
			this.ComboBoxKennungVon.TabIndex = 59;
			// 
			// LabelNummerBis
			// 
			this.LabelNummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelNummerBis.Location = new System.Drawing.Point(1, 88);
			this.LabelNummerBis.Name = "LabelNummerBis";
			this.LabelNummerBis.Size = new System.Drawing.Size(80, 20);
			this.LabelNummerBis.TabIndex = 58;
			this.LabelNummerBis.Text = "Nummer bis";
			// 
			// ListViewConstants
			// 
			this.ListViewConstants.BackColor = System.Drawing.SystemColors.Info;
			this.ListViewConstants.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListViewConstants.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListViewConstants.FullRowSelect = true;
			this.ListViewConstants.HideSelection = false;
			this.ListViewConstants.KonstantenViewList = null;
			this.ListViewConstants.Location = new System.Drawing.Point(0, 197);
			this.ListViewConstants.Name = "ListViewConstants";
			this.ListViewConstants.SelectedKonstante = null;
			this.ListViewConstants.ShowBezeichnungOnly = false;
			this.ListViewConstants.Size = new System.Drawing.Size(720, 307);
			this.ListViewConstants.TabIndex = 4;
			this.ListViewConstants.UseCompatibleStateImageBehavior = false;
			this.ListViewConstants.View = System.Windows.Forms.View.Details;
			// 
			// KonstanteDruckControl
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.ListViewConstants);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Konstantenliste";
			this.Name = "KonstanteDruckControl";
			this.ProgID = "D040:";
			this.Size = new System.Drawing.Size(720, 504);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);
		}
		public override void UpdateView()
		{
			SuspendLayout();
			ListViewConstants.KonstantenViewList = _KonstanteViewList;
			ListViewConstants.Refresh();
			ResumeLayout();
		}
		public void Print(object sender, EventArgs e)
		{
			Search(sender, e);
			_KonstanteViewList.Description = MakeReportDescription();

			DAL.Konstante.Reports.Konstantenliste kl = new DAL.Konstante.Reports.Konstantenliste(_KonstanteViewList);
			kl.PrintToPrinter(1);
		}
		public void PrintPreview(object sender, EventArgs e)
		{
			Search(sender, e);
			_KonstanteViewList.Description = MakeReportDescription();

			DAL.Konstante.Reports.Konstantenliste kl = new DAL.Konstante.Reports.Konstantenliste(_KonstanteViewList);
			DAL.Common.Forms.MLReportPreview.Show(kl);		
		}
		public void Search(object sender, EventArgs e)
		{
			FillKonstantenViewList();
			UpdateView();		
		}
		/// <summary>
		/// Both ranges are inclusive and Kennung is compared upper-cased: with von AA and bis AC,
		/// Kennung ab passes since AB &gt;= AA and AB is not &gt; AC; with bounds 0 and 9999, any
		/// Nummer from 0 to 9999 passes.
		/// </summary>
		private void FillKonstantenViewList()
		{
			KonstantenViewList sourceList = ((FirmenStammdaten)_FirmenDaten).Konstanten.Alle;
			_KonstanteViewList = KonstantenViewList.Empty;
			foreach(KonstantenItemView KIV in sourceList)
			{
				if((String.Compare(KIV.Kennung.ToUpper(), ComboBoxKennungVon.Text.ToUpper()) >= 0)	&&
					!(String.Compare(KIV.Kennung.ToUpper(), ComboBoxKennungBis.Text.ToUpper()) > 0)		)
				{
					if((KIV.Nummer >= System.Convert.ToInt32(TextBoxNummerVon.Text)) &&
						!(KIV.Nummer > System.Convert.ToInt32(TextBoxNummerBis.Text))	)
					{
						_KonstanteViewList.Add(KIV);
					}
				}
			}
		}
		/// <summary>
		/// Returns an empty string when both von fields are empty; e.g. A to Z and 0 to 9999 give a
		/// newline, Kennung von: A bis: Z, a newline, then Nummer von:  0 bis: 9999.
		/// </summary>
		private string MakeReportDescription()
		{
			string s = "";
			if(ComboBoxKennungVon.Text != "")
			{
				s = "\nKennung von: " + ComboBoxKennungVon.Text + " bis: " + ComboBoxKennungBis.Text + "\n";
			}
			if(TextBoxNummerVon.Text != "")
			{
				s += "Nummer von:  " + TextBoxNummerVon.Text + " bis: " + TextBoxNummerBis.Text;
			}
			return s;
		}
		/// <summary>
		/// Setting e.Cancel keeps focus in the box until bis is not below von; an empty box is
		/// reset to 9999, and any conversion exception is swallowed so the input is accepted as
		/// typed.
		/// </summary>
		private void TextBoxNummerBis_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(TextBoxNummerBis.Text != "")
				{
					if(System.Convert.ToInt32(TextBoxNummerBis.Text) < System.Convert.ToInt32(TextBoxNummerVon.Text))
					{
						MessageBox.Show("'Bis-Nummer' kann nicht kleiner sein als 'Von-Nummer'"); 
						e.Cancel = true;
					}
				}
				else 
				{
					TextBoxNummerBis.Text = "9999";
				}
			}
			catch
			{}
		}
		/// <summary>
		/// Mirror of the bis check: rejects a von above bis and resets an empty box to 0.
		/// </summary>
		private void TextBoxNummerVon_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if(TextBoxNummerVon.Text != "")
				{
					if(System.Convert.ToInt32(TextBoxNummerVon.Text) > System.Convert.ToInt32(TextBoxNummerBis.Text))
					{
						MessageBox.Show("'Von-Nummer' kann nicht grösser sein als 'Bis-Nummer'"); 
						e.Cancel = true;
					}
				}
				else 
				{
					TextBoxNummerVon.Text = "0";
				}
			}
			catch
			{}

		}
	}
}
