/*
 * Read-only tool window that shows an article's number, name, storage place and stock figures next
 * to the ordered, delivered and open quantity of one order line.
 */
using System.Drawing;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Common;

namespace DAL.Artikel.Forms
{
	public class Artikelinformation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label LabelArtikelnummer1;
		private System.Windows.Forms.Label LabelArtikelnummer;
		private System.Windows.Forms.Label LblBezeichnung1;
		private System.Windows.Forms.Label LblBezeichnung;
		private System.Windows.Forms.Label LabelBestellteMenge1;
		private System.Windows.Forms.Label LabelBestellteMenge;
		private System.Windows.Forms.Label AnzeigeGelieferteMenge;
		private System.Windows.Forms.Label LabelGelieferteMenge;
		private System.Windows.Forms.Label LabelOffeneMenge1;
		private System.Windows.Forms.Label LabelOffeneMenge;
		private System.Windows.Forms.Label LabelLagerbestand;
		private System.Windows.Forms.Label LabelAuftragsmenge;
		private System.Windows.Forms.Label LabelAuftragsmenge1;
		private System.Windows.Forms.Label LabelLagerbestand1;
		private System.Windows.Forms.Label LabelInBestMenge1;
		private System.Windows.Forms.Label LabelInBestMenge;
		private System.Windows.Forms.Label LabelLagerplatz1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label LabelLagerplatz;
		public Artikelinformation()
		{
			InitializeComponent();
		}
		/// <summary>
		/// A null or empty article leaves the designer's placeholder texts. The cast requires an
		/// ArtikelItem and throws InvalidCastException otherwise.
		/// </summary>
		public Artikelinformation(Artikel Artikel,double Bestellmenge,double GelieferteMenge) : this()
		{
			if(Artikel==null) return;
			if(Artikel.Empty) return;

			ArtikelItem _Artikel=(ArtikelItem)Artikel;

			LabelArtikelnummer.Text=_Artikel.ArtikelnummerView;
			LblBezeichnung.Text=_Artikel.Bezeichnung;
			// An empty storage place is shown as "keine Angabe".
			LabelLagerplatz.Text=_Artikel.Lagerplatz=="" ? "keine Angabe" : _Artikel.Lagerplatz;

			LabelLagerbestand.Text=Artikel.Bestand.ToString();
			LabelAuftragsmenge.Text=Artikel.Rückstand_Menge.ToString();
			LabelInBestMenge.Text=Artikel.InBe_Menge.ToString();

			LabelBestellteMenge.Text=Bestellmenge.ToString();
			AnzeigeGelieferteMenge.Text=GelieferteMenge.ToString();
			// The open quantity is ordered minus delivered, so 10 ordered and 4 delivered shows 6;
			// over-delivery gives a negative value.
			LabelOffeneMenge.Text=(Bestellmenge-GelieferteMenge).ToString();
		}		

		/// <summary>
		/// Every key that reaches dialog processing closes the window, not only Esc, and returning
		/// true marks the key as handled.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keydata)
		{
			//wegen Tastendruck (Esc)
			Close();
			return true;
		}

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.LabelArtikelnummer1 = new System.Windows.Forms.Label();
			this.LabelArtikelnummer = new System.Windows.Forms.Label();
			this.LblBezeichnung1 = new System.Windows.Forms.Label();
			this.LblBezeichnung = new System.Windows.Forms.Label();
			this.LabelBestellteMenge1 = new System.Windows.Forms.Label();
			this.LabelBestellteMenge = new System.Windows.Forms.Label();
			this.AnzeigeGelieferteMenge = new System.Windows.Forms.Label();
			this.LabelGelieferteMenge = new System.Windows.Forms.Label();
			this.LabelOffeneMenge1 = new System.Windows.Forms.Label();
			this.LabelOffeneMenge = new System.Windows.Forms.Label();
			this.LabelLagerbestand = new System.Windows.Forms.Label();
			this.LabelAuftragsmenge = new System.Windows.Forms.Label();
			this.LabelAuftragsmenge1 = new System.Windows.Forms.Label();
			this.LabelLagerbestand1 = new System.Windows.Forms.Label();
			this.LabelInBestMenge1 = new System.Windows.Forms.Label();
			this.LabelInBestMenge = new System.Windows.Forms.Label();
			this.LabelLagerplatz1 = new System.Windows.Forms.Label();
			this.LabelLagerplatz = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// LabelArtikelnummer1
			// 
			this.LabelArtikelnummer1.Location = new System.Drawing.Point(16, 24);
			this.LabelArtikelnummer1.Name = "LabelArtikelnummer1";
			this.LabelArtikelnummer1.Size = new System.Drawing.Size(120, 23);
			this.LabelArtikelnummer1.TabIndex = 0;
			this.LabelArtikelnummer1.Text = "Artikelnummer:";
			// 
			// LabelArtikelnummer
			// 
			this.LabelArtikelnummer.Location = new System.Drawing.Point(136, 24);
			this.LabelArtikelnummer.Name = "LabelArtikelnummer";
			this.LabelArtikelnummer.TabIndex = 0;
			this.LabelArtikelnummer.Text = "0";
			// 
			// LblBezeichnung1
			// 
			this.LblBezeichnung1.Location = new System.Drawing.Point(16, 48);
			this.LblBezeichnung1.Name = "LblBezeichnung1";
			this.LblBezeichnung1.Size = new System.Drawing.Size(120, 23);
			this.LblBezeichnung1.TabIndex = 0;
			this.LblBezeichnung1.Text = "Bezeichnung:";
			// 
			// LblBezeichnung
			// 
			this.LblBezeichnung.Location = new System.Drawing.Point(136, 48);
			this.LblBezeichnung.Name = "LblBezeichnung";
			this.LblBezeichnung.Size = new System.Drawing.Size(376, 80);
			this.LblBezeichnung.TabIndex = 0;
			this.LblBezeichnung.Text = "Bezeichnung";
			// 
			// LabelBestellteMenge1
			// 
			this.LabelBestellteMenge1.Location = new System.Drawing.Point(16, 160);
			this.LabelBestellteMenge1.Name = "LabelBestellteMenge1";
			this.LabelBestellteMenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelBestellteMenge1.TabIndex = 0;
			this.LabelBestellteMenge1.Text = "Bestellte Menge:";
			// 
			// LabelBestellteMenge
			// 
			this.LabelBestellteMenge.Location = new System.Drawing.Point(136, 160);
			this.LabelBestellteMenge.Name = "LabelBestellteMenge";
			this.LabelBestellteMenge.TabIndex = 0;
			this.LabelBestellteMenge.Text = "0";
			this.LabelBestellteMenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// AnzeigeGelieferteMenge
			// 
			this.AnzeigeGelieferteMenge.Location = new System.Drawing.Point(136, 184);
			this.AnzeigeGelieferteMenge.Name = "LabelGelieferteMenge";
			this.AnzeigeGelieferteMenge.TabIndex = 0;
			this.AnzeigeGelieferteMenge.Text = "0";
			this.AnzeigeGelieferteMenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelGelieferteMenge
			// 
			this.LabelGelieferteMenge.Location = new System.Drawing.Point(16, 184);
			this.LabelGelieferteMenge.Name = "LabelGelieferteMenge1";
			this.LabelGelieferteMenge.Size = new System.Drawing.Size(120, 23);
			this.LabelGelieferteMenge.TabIndex = 0;
			this.LabelGelieferteMenge.Text = "Gelieferte Menge:";
			// 
			// LabelOffeneMenge1
			// 
			this.LabelOffeneMenge1.Location = new System.Drawing.Point(16, 208);
			this.LabelOffeneMenge1.Name = "LabelOffeneMenge1";
			this.LabelOffeneMenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelOffeneMenge1.TabIndex = 0;
			this.LabelOffeneMenge1.Text = "Offene Menge:";
			// 
			// LabelOffeneMenge
			// 
			this.LabelOffeneMenge.Location = new System.Drawing.Point(136, 208);
			this.LabelOffeneMenge.Name = "LabelOffeneMenge";
			this.LabelOffeneMenge.TabIndex = 0;
			this.LabelOffeneMenge.Text = "0";
			this.LabelOffeneMenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelLagerbestand
			// 
			this.LabelLagerbestand.Location = new System.Drawing.Point(408, 160);
			this.LabelLagerbestand.Name = "LabelLagerbestand";
			this.LabelLagerbestand.TabIndex = 0;
			this.LabelLagerbestand.Text = "0";
			this.LabelLagerbestand.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelAuftragsmenge
			// 
			this.LabelAuftragsmenge.Location = new System.Drawing.Point(408, 184);
			this.LabelAuftragsmenge.Name = "LabelAuftragsmenge";
			this.LabelAuftragsmenge.TabIndex = 0;
			this.LabelAuftragsmenge.Text = "0";
			this.LabelAuftragsmenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelAuftragsmenge1
			// 
			this.LabelAuftragsmenge1.Location = new System.Drawing.Point(288, 184);
			this.LabelAuftragsmenge1.Name = "LabelAuftragsmenge1";
			this.LabelAuftragsmenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelAuftragsmenge1.TabIndex = 0;
			this.LabelAuftragsmenge1.Text = "Auftragsmenge:";
			// 
			// LabelLagerbestand1
			// 
			this.LabelLagerbestand1.Location = new System.Drawing.Point(288, 160);
			this.LabelLagerbestand1.Name = "LabelLagerbestand1";
			this.LabelLagerbestand1.Size = new System.Drawing.Size(120, 23);
			this.LabelLagerbestand1.TabIndex = 0;
			this.LabelLagerbestand1.Text = "Lagerbestand:";
			// 
			// LabelInBestMenge1
			// 
			this.LabelInBestMenge1.Location = new System.Drawing.Point(288, 208);
			this.LabelInBestMenge1.Name = "LabelInBestMenge1";
			this.LabelInBestMenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelInBestMenge1.TabIndex = 0;
			this.LabelInBestMenge1.Text = "Inbest.-Menge:";
			// 
			// LabelInBestMenge
			// 
			this.LabelInBestMenge.Location = new System.Drawing.Point(408, 208);
			this.LabelInBestMenge.Name = "LabelInBestMenge";
			this.LabelInBestMenge.TabIndex = 0;
			this.LabelInBestMenge.Text = "0";
			this.LabelInBestMenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelLagerplatz1
			// 
			this.LabelLagerplatz1.Location = new System.Drawing.Point(288, 24);
			this.LabelLagerplatz1.Name = "LabelLagerplatz1";
			this.LabelLagerplatz1.Size = new System.Drawing.Size(120, 23);
			this.LabelLagerplatz1.TabIndex = 0;
			this.LabelLagerplatz1.Text = "Lagerplatz:";
			// 
			// LabelLagerplatz
			// 
			this.LabelLagerplatz.Location = new System.Drawing.Point(408, 24);
			this.LabelLagerplatz.Name = "LabelLagerplatz";
			this.LabelLagerplatz.TabIndex = 0;
			this.LabelLagerplatz.Text = "0";
			this.LabelLagerplatz.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Location = new System.Drawing.Point(0, 140);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(536, 2);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// Artikelinformation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(530, 240);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.LabelArtikelnummer1,
																		  this.LabelArtikelnummer,
																		  this.LblBezeichnung1,
																		  this.LblBezeichnung,
																		  this.LabelBestellteMenge1,
																		  this.LabelBestellteMenge,
																		  this.AnzeigeGelieferteMenge,
																		  this.LabelGelieferteMenge,
																		  this.LabelOffeneMenge1,
																		  this.LabelOffeneMenge,
																		  this.LabelLagerbestand,
																		  this.LabelAuftragsmenge,
																		  this.LabelAuftragsmenge1,
																		  this.LabelLagerbestand1,
																		  this.LabelInBestMenge1,
																		  this.LabelInBestMenge,
																		  this.LabelLagerplatz1,
																		  this.LabelLagerplatz});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Artikelinformation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Artikelinformation";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
