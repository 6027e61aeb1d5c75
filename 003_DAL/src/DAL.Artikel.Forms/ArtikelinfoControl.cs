/*
 * Shows read-only ordering information for one article: its description, stock, maximum and
 * minimum stock, backorder and on-order quantities, purchase and cost price, unit and currency.
 * EinkaufspreisListView is a virtual list that draws supplier purchase prices row by row from an
 * EinkaufspreiseList. ArtikelinfoControl links an article-number box and a matchcode box. When
 * they report a new article, ChangeArtikel reloads the single Artikel it holds and UpdateView
 * refills every label from it. F3 and F4 page backward and forward through articles by number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.DBAL;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Statistik.Reports;

namespace DAL.Artikel.Forms
{
	#region EinkaufspreisListView

	public class EinkaufspreisListView : Teslab.OwnerDataListView.OwnerDataListView
	{
		public void UpdateItemCount()
		{
			// ItemCount is only set once the window exists; OnCreateControl calls this again, so a
			// list assigned before creation is shown then.
			if(!this.Created) return;
			ItemCount = (_EinkaufspreiseList == null)? 0 : _EinkaufspreiseList.Count;
		}

		public EinkaufspreiseList EinkaufspreiseList
		{
			set
			{
				_EinkaufspreiseList = value;
				UpdateItemCount();
			}
			get
			{
				return _EinkaufspreiseList;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			base.AddColumn("Lieferant",   200);
			base.AddColumn("Einkaufspreis",  125, HorizontalAlignment.Right);
			base.AddColumn("Datum",  125, HorizontalAlignment.Right);
			UpdateItemCount();
		}

		/// <summary>
		/// Called by the owner-data list for each visible row; iItem indexes straight into the
		/// list. Prices use "#0.00", so 12.5 shows as "12.50" and 0.5 as "0.50".
		/// </summary>
		public override void GetItemText (uint iItem,
											out string[] Texts,
											out int      Image)
		{
			Texts = null;
			Image = -1;
			if(_EinkaufspreiseList == null) return;
			EinkaufspreisItem Preis = (EinkaufspreisItem)_EinkaufspreiseList[(int)iItem];
			Texts = new String[3];
			Texts[0] = Preis.Lieferant.Name;
			Texts[1] = Preis.Einkaufspreis.ToString("#0.00");
			Texts[2] = Preis.Datum.ToString();
		}

		private EinkaufspreiseList _EinkaufspreiseList = null;

		public EinkaufspreisItem SelectedEinkaufspreis
		{
			get
			{
				// Returns null both when no list is set and when SelectedItem is -1 (nothing
				// selected).
				if(_EinkaufspreiseList ==null) return null;
				int iIndex = SelectedItem;
				if(iIndex == -1)
				{
					return null;
				}
				return (EinkaufspreisItem)_EinkaufspreiseList[iIndex];
			}
			set
			{
				if(_EinkaufspreiseList == null) return;
				// Selects the first row whose item matches with ==. If nothing matches, or no list
				// is set, the current selection stays as it is.
				for(int i=0; i < _EinkaufspreiseList.Count; i++)
				{
					if(((EinkaufspreisItem)_EinkaufspreiseList[i]) == value)
					{
						SelectedItem = i;
						return;
					}
				}
			}
		}

	}
	#endregion

	#region ArtikelinfoControl
	public class ArtikelinfoControl : ControlBaseFirmenDaten
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		public ArtikelinfoControl() : base(null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only this constructor adds the F3/F4 paging menu items. The parameterless one, which
		/// passes null firm data, has none.
		/// </summary>
		public ArtikelinfoControl(FirmenDaten Firmendaten) : base(Firmendaten)
		{
			InitializeComponent();
			base.AddMenuItem(new MenuItem("Rückwärts",
				new EventHandler(BackwardArtikel_Click), Shortcut.F3));
			base.AddMenuItem(new MenuItem("Vorwärts",
				new EventHandler(ForwardArtikel_Click), Shortcut.F4));
		}

		private TextBoxArtikel		TextBoxMatchCode;
		private TextBoxArtikel		TextBoxArtikelnummer;

		private System.Windows.Forms.Label			LabelArtikelnummer;
		private System.Windows.Forms.Label			LabelMachCode;

		private void InitializeComponent() 
		{
			Panel	= new Teslab.AutoScalePanel.AutoScalePanel();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.LabelLagerbestand = new System.Windows.Forms.Label();
			this.LabelAuftragsmenge = new System.Windows.Forms.Label();
			this.LabelAuftragsmenge1 = new System.Windows.Forms.Label();
			this.LabelLagerbestand1 = new System.Windows.Forms.Label();
			this.LabelInBestMenge1 = new System.Windows.Forms.Label();
			this.LabelInBestMenge = new System.Windows.Forms.Label();
			this.LblBezeichnung1 = new System.Windows.Forms.Label();
			TextBoxMatchCode = new TextBoxArtikel();
			TextBoxArtikelnummer = new TextBoxArtikel();
			LabelArtikelnummer	= new System.Windows.Forms.Label();
			LabelMachCode		= new System.Windows.Forms.Label();
			this.LabelHBestand = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.LabelMBestand = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.LabelME1 = new System.Windows.Forms.Label();
			this.LabelME2 = new System.Windows.Forms.Label();
			this.LabelME3 = new System.Windows.Forms.Label();
			this.LabelEinstandspreis = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.LabelEinkaufspreis = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.LabelWährung1 = new System.Windows.Forms.Label();
			this.LabelWährung2 = new System.Windows.Forms.Label();
			this.LabelME4 = new System.Windows.Forms.Label();
			this.LabelME5 = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.TxtBezeichnung,
																				this.LabelLagerbestand,
																				this.LabelAuftragsmenge,
																				this.LabelAuftragsmenge1,
																				this.LabelLagerbestand1,
																				this.LabelInBestMenge1,
																				this.LabelInBestMenge,
																				this.LblBezeichnung1,
																				this.TextBoxMatchCode,
																				this.TextBoxArtikelnummer,
																				this.LabelArtikelnummer,
																				this.LabelMachCode,
																				this.LabelHBestand,
																				this.label2,
																				this.LabelMBestand,
																				this.label4,
																				this.LabelME1,
																				this.LabelME2,
																				this.LabelME3,
																				this.LabelEinstandspreis,
																				this.label3,
																				this.LabelEinkaufspreis,
																				this.label6,
																				this.LabelWährung1,
																				this.LabelWährung2,
																				this.LabelME4,
																				this.LabelME5});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(632, 312);
			this.Panel.TabIndex = 0;
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Location = new System.Drawing.Point(128, 48);
			this.TxtBezeichnung.MaxLength = 4000;
			this.TxtBezeichnung.Multiline = true;
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			this.TxtBezeichnung.ReadOnly = true;
			this.TxtBezeichnung.Size = new System.Drawing.Size(456, 80);
			this.TxtBezeichnung.TabIndex = 74;
			this.TxtBezeichnung.Text = "";
			// 
			// LabelLagerbestand
			// 
			this.LabelLagerbestand.Location = new System.Drawing.Point(136, 152);
			this.LabelLagerbestand.Name = "LabelLagerbestand";
			this.LabelLagerbestand.Size = new System.Drawing.Size(72, 23);
			this.LabelLagerbestand.TabIndex = 71;
			this.LabelLagerbestand.Text = "0";
			this.LabelLagerbestand.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelAuftragsmenge
			// 
			this.LabelAuftragsmenge.Location = new System.Drawing.Point(480, 248);
			this.LabelAuftragsmenge.Name = "LabelAuftragsmenge";
			this.LabelAuftragsmenge.Size = new System.Drawing.Size(64, 23);
			this.LabelAuftragsmenge.TabIndex = 72;
			this.LabelAuftragsmenge.Text = "0";
			this.LabelAuftragsmenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelAuftragsmenge1
			// 
			this.LabelAuftragsmenge1.Location = new System.Drawing.Point(352, 248);
			this.LabelAuftragsmenge1.Name = "LabelAuftragsmenge1";
			this.LabelAuftragsmenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelAuftragsmenge1.TabIndex = 73;
			this.LabelAuftragsmenge1.Text = "Auftragsmenge:";
			// 
			// LabelLagerbestand1
			// 
			this.LabelLagerbestand1.Location = new System.Drawing.Point(8, 152);
			this.LabelLagerbestand1.Name = "LabelLagerbestand1";
			this.LabelLagerbestand1.Size = new System.Drawing.Size(120, 23);
			this.LabelLagerbestand1.TabIndex = 68;
			this.LabelLagerbestand1.Text = "Lagerbestand:";
			// 
			// LabelInBestMenge1
			// 
			this.LabelInBestMenge1.Location = new System.Drawing.Point(352, 272);
			this.LabelInBestMenge1.Name = "LabelInBestMenge1";
			this.LabelInBestMenge1.Size = new System.Drawing.Size(120, 23);
			this.LabelInBestMenge1.TabIndex = 69;
			this.LabelInBestMenge1.Text = "Inbest.-Menge:";
			// 
			// LabelInBestMenge
			// 
			this.LabelInBestMenge.Location = new System.Drawing.Point(480, 272);
			this.LabelInBestMenge.Name = "LabelInBestMenge";
			this.LabelInBestMenge.Size = new System.Drawing.Size(64, 23);
			this.LabelInBestMenge.TabIndex = 70;
			this.LabelInBestMenge.Text = "0";
			this.LabelInBestMenge.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LblBezeichnung1
			// 
			this.LblBezeichnung1.Location = new System.Drawing.Point(8, 48);
			this.LblBezeichnung1.Name = "LblBezeichnung1";
			this.LblBezeichnung1.Size = new System.Drawing.Size(120, 23);
			this.LblBezeichnung1.TabIndex = 67;
			this.LblBezeichnung1.Text = "Bezeichnung:";
			// 
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.ArtikelItemView = null;
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(456, 8);
			this.TextBoxMatchCode.MaxLength = 45;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.MatchCode;
			this.TextBoxMatchCode.Size = new System.Drawing.Size(128, 22);
			this.TextBoxMatchCode.TabIndex = 2;
			this.TextBoxMatchCode.Text = "";
			// 
			// TextBoxArtikelnummer
			// 
			this.TextBoxArtikelnummer.ArtikelItemView = null;
			this.TextBoxArtikelnummer.DefaultValue = null;
			this.TextBoxArtikelnummer.Location = new System.Drawing.Point(128, 8);
			this.TextBoxArtikelnummer.MaxLength = 20;
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummer.TabIndex = 1;
			this.TextBoxArtikelnummer.Text = "";
			this.TextBoxArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelnummer
			// 
			LabelArtikelnummer.Location			= new System.Drawing.Point( 8,8);
			LabelArtikelnummer.Name				= "LabelArtikelnummer";
			LabelArtikelnummer.Size				= new System.Drawing.Size(120, 23);
			LabelArtikelnummer.TabIndex			= 64;
			LabelArtikelnummer.Text				= "Artikelnummer";
			// LabelMachCode
			// 
			LabelMachCode.Location				= new System.Drawing.Point(344, 8);
			LabelMachCode.Name					= "LabelMachCode";
			LabelMachCode.TabIndex				= 65;
			LabelMachCode.Text					= "Matchcode";
			// 
			// LabelHBestand
			// 
			this.LabelHBestand.Location = new System.Drawing.Point(136, 176);
			this.LabelHBestand.Name = "LabelHBestand";
			this.LabelHBestand.Size = new System.Drawing.Size(72, 23);
			this.LabelHBestand.TabIndex = 71;
			this.LabelHBestand.Text = "0";
			this.LabelHBestand.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 68;
			this.label2.Text = "Höchstbestand:";
			// 
			// LabelMBestand
			// 
			this.LabelMBestand.Location = new System.Drawing.Point(136, 200);
			this.LabelMBestand.Name = "LabelMBestand";
			this.LabelMBestand.Size = new System.Drawing.Size(72, 23);
			this.LabelMBestand.TabIndex = 71;
			this.LabelMBestand.Text = "0";
			this.LabelMBestand.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 200);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.TabIndex = 68;
			this.label4.Text = "Mindestbestand:";
			// 
			// LabelME1
			// 
			this.LabelME1.Location = new System.Drawing.Point(224, 152);
			this.LabelME1.Name = "LabelME1";
			this.LabelME1.Size = new System.Drawing.Size(56, 23);
			this.LabelME1.TabIndex = 71;
			this.LabelME1.Text = "Stk.";
			// 
			// LabelME2
			// 
			this.LabelME2.Location = new System.Drawing.Point(224, 176);
			this.LabelME2.Name = "LabelME2";
			this.LabelME2.Size = new System.Drawing.Size(56, 23);
			this.LabelME2.TabIndex = 71;
			this.LabelME2.Text = "Stk.";
			// 
			// LabelME3
			// 
			this.LabelME3.Location = new System.Drawing.Point(224, 200);
			this.LabelME3.Name = "LabelME3";
			this.LabelME3.Size = new System.Drawing.Size(56, 23);
			this.LabelME3.TabIndex = 71;
			this.LabelME3.Text = "Stk.";
			// 
			// LabelEinstandspreis
			// 
			this.LabelEinstandspreis.Location = new System.Drawing.Point(136, 272);
			this.LabelEinstandspreis.Name = "LabelEinstandspreis";
			this.LabelEinstandspreis.Size = new System.Drawing.Size(72, 23);
			this.LabelEinstandspreis.TabIndex = 70;
			this.LabelEinstandspreis.Text = "0";
			this.LabelEinstandspreis.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 272);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 23);
			this.label3.TabIndex = 69;
			this.label3.Text = "Einstandspreis";
			// 
			// LabelEinkaufspreis
			// 
			this.LabelEinkaufspreis.Location = new System.Drawing.Point(136, 248);
			this.LabelEinkaufspreis.Name = "LabelEinkaufspreis";
			this.LabelEinkaufspreis.Size = new System.Drawing.Size(72, 23);
			this.LabelEinkaufspreis.TabIndex = 72;
			this.LabelEinkaufspreis.Text = "0";
			this.LabelEinkaufspreis.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 248);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 23);
			this.label6.TabIndex = 73;
			this.label6.Text = "Einkaufspreis:";
			// 
			// LabelWährung1
			// 
			this.LabelWährung1.Location = new System.Drawing.Point(224, 248);
			this.LabelWährung1.Name = "LabelWährung1";
			this.LabelWährung1.Size = new System.Drawing.Size(120, 23);
			this.LabelWährung1.TabIndex = 71;
			this.LabelWährung1.Text = "€";
			// 
			// LabelWährung2
			// 
			this.LabelWährung2.Location = new System.Drawing.Point(224, 272);
			this.LabelWährung2.Name = "LabelWährung2";
			this.LabelWährung2.Size = new System.Drawing.Size(120, 23);
			this.LabelWährung2.TabIndex = 71;
			this.LabelWährung2.Text = "€";
			// 
			// LabelME4
			// 
			this.LabelME4.Location = new System.Drawing.Point(552, 248);
			this.LabelME4.Name = "LabelME4";
			this.LabelME4.Size = new System.Drawing.Size(72, 23);
			this.LabelME4.TabIndex = 71;
			this.LabelME4.Text = "Stk.";
			// 
			// LabelME5
			// 
			this.LabelME5.Location = new System.Drawing.Point(552, 272);
			this.LabelME5.Name = "LabelME5";
			this.LabelME5.Size = new System.Drawing.Size(72, 23);
			this.LabelME5.TabIndex = 71;
			this.LabelME5.Text = "Stk.";
			// 
			// ArtikelinfoControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Panel});
			this.HeaderText = "Bestellinformationen pro Artikel";
			this.Name = "ArtikelinfoControl";
			this.ProgID = "P510:";
			this.Size = new System.Drawing.Size(632, 312);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Eigene Methoden

		protected override void OnCreateControl()
		{
			// Both objects are created here. InitViewLists, ChangeArtikel and the paging handlers
			// use them, so those handlers need the control to have been created first.
			_AktuellerArtikel = new Artikel((FirmenStammdaten)_FirmenDaten);
			_JoinedArtikelTextBoxes				= new JoinedArtikelTextBoxes(
				TextBoxArtikelnummer,
				TextBoxMatchCode);
			// Starts with no article selected in the linked boxes.
			_JoinedArtikelTextBoxes.ArtikelView	= ArtikelItemView.KeinArtikel;
			_JoinedArtikelTextBoxes.ArtikelChanged += new EventHandler(ChangeArtikel);

			 base.OnCreateControl ();
		}


		public override void InitViewLists()
		{
			// In the designer there is no firm data to load the article list from.
			if(DesignMode) return;
			_JoinedArtikelTextBoxes.ArtikelViewList
							= ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			UpdateView();
		}

		public override void UpdateView()
		{
			SuspendLayout();
			// A missing or empty article resets the figures to "0" and clears the currency. The
			// unit labels are assigned their own current text, so they keep what they last showed.
			if(_AktuellerArtikel == null || _AktuellerArtikel.Empty)
			{
				TxtBezeichnung.Text						= "";
				LabelLagerbestand.Text					= "0";
				LabelHBestand.Text						= "0";
				LabelMBestand.Text						= "0";
				LabelME1.Text							= LabelME1.Text;
				LabelME2.Text							= LabelME1.Text;
				LabelME3.Text							= LabelME1.Text;
				LabelME4.Text							= LabelME1.Text;
				LabelME5.Text							= LabelME1.Text;
				LabelWährung1.Text						= "";
				LabelWährung2.Text						= LabelWährung1.Text;
				LabelAuftragsmenge.Text					= "0";
				LabelInBestMenge.Text					= "0";
				LabelEinkaufspreis.Text					= "0";
				LabelEinstandspreis.Text				= "0";
			}
			else
			{
				ArtikelItem 				artikelItem			= _AktuellerArtikel;
				// Maximum and minimum stock come from the additional data loaded together with the
				// article.
				ArtikelzusatzdatenItem	artikelzusatzdaten	= _AktuellerArtikel.Artikelzusatzdaten;
				
				TxtBezeichnung.Text			= artikelItem.Bezeichnung;
				LabelLagerbestand.Text		= _AktuellerArtikel.Bestand.ToString();
				LabelHBestand.Text			= artikelzusatzdaten.Höchstbestand.ToString();
				LabelMBestand.Text			= artikelzusatzdaten.Mindestbestand.ToString();
				LabelME1.Text				= artikelItem.VerrechnungsmengeEinheit.Bezeichnung;
				LabelME2.Text				= LabelME1.Text;
				LabelME3.Text				= LabelME1.Text;
				LabelME4.Text				= LabelME1.Text;
				LabelME5.Text				= LabelME1.Text;
				LabelWährung1.Text			= artikelItem.Währung.Bezeichnung;
				LabelWährung2.Text			= artikelItem.Währung.Bezeichnung;
				LabelAuftragsmenge.Text		= _AktuellerArtikel.Rückstand_Menge.ToString();
				LabelInBestMenge.Text		= _AktuellerArtikel.InBe_Menge.ToString();
				// Same "#0.00" format as the purchase-price list, e.g. 3 becomes "3.00".
				LabelEinkaufspreis.Text		= artikelItem.Einkaufspreis.ToString("#0.00");
				LabelEinstandspreis.Text	= artikelItem.Einstandspreis.ToString("#0.00");

			}
			ResumeLayout();
		}

		private void ChangeArtikel(object sender, EventArgs e)
		{
			// Any pending edit and data bindings are dropped before the held article is replaced
			// underneath them.
			CancelCurrentEdit();
			ClearDataBindings();

			ArtikelChangedEventArgs eArgs = (ArtikelChangedEventArgs)e;
			// A null view means the boxes were cleared, so the article is emptied instead of
			// looked up.
			if(eArgs.ArtikelView == null)
			{
				_AktuellerArtikel.Clear();
			}
			else
			{
				// The shown number is converted to its database form and looked up as an exact
				// key.
				_AktuellerArtikel.Refresh(ArtikelnummerConverter.ToDBValue(eArgs.ArtikelnummerView),
											FetchDirection.fdFindKey);
			}
			UpdateView();
			// Focus goes back to the number box with its text selected, ready for the next entry.
			TextBoxArtikelnummer.SelectAll();
			TextBoxArtikelnummer.Select();
		  
		}


		private void BackwardArtikel_Click(object sender, EventArgs e)
		{
			// With no article loaded, paging starts from the number "0"; otherwise it starts from
			// the current article's number.
			if(_AktuellerArtikel.Empty)
				_AktuellerArtikel.Refresh("0", FetchDirection.fdPrior);
			else
				_AktuellerArtikel.Refresh(FetchDirection.fdPrior);

			// Writes the article just loaded back into the linked boxes so they show its number
			// and matchcode.
			_JoinedArtikelTextBoxes.ArtikelView	= new ArtikelItemView(_AktuellerArtikel);
			UpdateView();
		}

		private void ForwardArtikel_Click(object sender, EventArgs e)
		{
			// Mirrors BackwardArtikel_Click in the forward direction.
			if(_AktuellerArtikel.Empty)
				_AktuellerArtikel.Refresh("0", FetchDirection.fdNext);
			else
				_AktuellerArtikel.Refresh(FetchDirection.fdNext);

			_JoinedArtikelTextBoxes.ArtikelView	= new ArtikelItemView(_AktuellerArtikel);
			UpdateView();
		}

		/// <summary>
		/// One instance is reused for every load; ChangeArtikel and paging refresh it rather than
		/// replace it.
		/// </summary>
		private Artikel					_AktuellerArtikel;
		
		private JoinedArtikelTextBoxes	_JoinedArtikelTextBoxes;
		private System.Windows.Forms.TextBox TxtBezeichnung;
		private System.Windows.Forms.Label LabelLagerbestand;
		private System.Windows.Forms.Label LabelAuftragsmenge;
		private System.Windows.Forms.Label LabelAuftragsmenge1;
		private System.Windows.Forms.Label LabelLagerbestand1;
		private System.Windows.Forms.Label LabelInBestMenge1;
		private System.Windows.Forms.Label LabelInBestMenge;
		private System.Windows.Forms.Label LblBezeichnung1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label LabelHBestand;
		private System.Windows.Forms.Label LabelMBestand;
		private System.Windows.Forms.Label LabelME1;
		private System.Windows.Forms.Label LabelME2;
		private System.Windows.Forms.Label LabelME3;
		private System.Windows.Forms.Label LabelEinstandspreis;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LabelEinkaufspreis;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label LabelWährung1;
		private System.Windows.Forms.Label LabelME4;
		private System.Windows.Forms.Label LabelME5;
		private System.Windows.Forms.Label LabelWährung2;

		#endregion
	}
	#endregion
}
