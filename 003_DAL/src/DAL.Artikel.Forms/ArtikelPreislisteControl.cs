/*
 * Lets the user edit the price list entries of the article currently held by the owning
 * ArtikelControl. The top panel edits one entry and the list view below shows all entries of that
 * article. Picking a row in the list sets the price list combo box. The combo box's change handler
 * looks up the matching entry in the article, rebinds the edit fields to it and refreshes the
 * view. The menu actions for new, save and delete reset, store or remove that entry, and the list
 * is then reloaded from the article.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DBAL;
using DBAL.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Konstante;
using DAL.Konstante.Forms;

using Teslab.DoubleTextBox;
using Teslab.AutoScalePanel ;
using Teslab.OwnerDataListView ;

namespace DAL.Artikel.Forms
{
	public class ArtikelPreislisteControl : DAL.Common.Forms.ControlBase
	{
		private AutoScalePanel Panel;
		private DAL.Common.Forms.PreisTextBox TextBoxPreislisteVerkaufspreis;
		private System.Windows.Forms.DateTimePicker DateTimePickerGültigAb;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreisliste;
		private System.Windows.Forms.Label LabelPreisliste;
		private System.Windows.Forms.Label LAbelGültigAb;
		private System.Windows.Forms.Label LabelPreislisteWährung;
		private System.Windows.Forms.Label LabelPreislisteVerrechnungseinheit;
		private System.Windows.Forms.Label LabelPreislisteVerkaufspreis;
		private DAL.Konstante.Forms.ComboBoxKonstante ComboBoxPreislisteVerrechnungsmengeEinheit; 
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxPreislisteVerrechnungsmenge;
		private PreislisteListView PreislisteListView ;

		/// <summary>
		/// Owner that supplies the current article and the company data; it stays null when the
		/// parameterless constructor is used.
		/// </summary>
		private ArtikelControl _ArtikelControl=null;
		/// <summary>
		/// Entry being edited; null means no entry is selected, and UpdateView then lets only the
		/// price list combo box be used.
		/// </summary>
		private PreislisteItem _AktuellePreisliste=null;

		public ArtikelPreislisteControl()
		{
			InitializeComponent();
		}
		public ArtikelPreislisteControl(ArtikelControl _ArtikelControl)
		{
			this._ArtikelControl=_ArtikelControl ;

			InitializeComponent();

			// The menu of the article control is merged in before the three price list commands
			// (F2, F6, F7) are added.
			this.MergeMenu((DAL.Common.Forms.ControlBase)_ArtikelControl) ;

			this.AddMenuItem (new MenuItem ("Neuer Preislisteneintrag", new EventHandler (NewPreisliste_Click), Shortcut.F2));
			this.AddMenuItem (new MenuItem ("Speichern", new EventHandler (SaveArtikel_Click), Shortcut.F6));
			this.AddMenuItem (new MenuItem ("Preislisteneintrag entfernen", new EventHandler (DeletePreisliste_Click), Shortcut.F7));
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxPreislisteVerkaufspreis = new DAL.Common.Forms.PreisTextBox();
			this.DateTimePickerGültigAb = new System.Windows.Forms.DateTimePicker();
			this.ComboBoxPreisliste = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.LabelPreisliste = new System.Windows.Forms.Label();
			this.LAbelGültigAb = new System.Windows.Forms.Label();
			this.LabelPreislisteWährung = new System.Windows.Forms.Label();
			this.LabelPreislisteVerrechnungseinheit = new System.Windows.Forms.Label();
			this.LabelPreislisteVerkaufspreis = new System.Windows.Forms.Label();
			this.ComboBoxPreislisteVerrechnungsmengeEinheit = new DAL.Konstante.Forms.ComboBoxKonstante();
			this.TextBoxPreislisteVerrechnungsmenge = new Teslab.DoubleTextBox.DoubleTextBox();
			this.PreislisteListView = new PreislisteListView();

			this.Panel.SuspendLayout();
			this.SuspendLayout();

			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {this.TextBoxPreislisteVerkaufspreis,
																				this.DateTimePickerGültigAb,
																				this.ComboBoxPreisliste,
																				this.LabelPreisliste,
																				this.LAbelGültigAb,
																				this.LabelPreislisteWährung,
																				this.LabelPreislisteVerrechnungseinheit,
																				this.LabelPreislisteVerkaufspreis,
																				this.ComboBoxPreislisteVerrechnungsmengeEinheit,
																				this.TextBoxPreislisteVerrechnungsmenge});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(408, 104);
			this.Panel.TabIndex = 0;
			// 
			// TextBoxPreislisteVerkaufspreis
			// 
			this.TextBoxPreislisteVerkaufspreis.AllowNegativeNumbers = false;
			this.TextBoxPreislisteVerkaufspreis.Decimal = 2;
			this.TextBoxPreislisteVerkaufspreis.Location = new System.Drawing.Point(176, 72);
			this.TextBoxPreislisteVerkaufspreis.Name = "TextBoxPreislisteVerkaufspreis";
			this.TextBoxPreislisteVerkaufspreis.TabIndex = 23;
			this.TextBoxPreislisteVerkaufspreis.Text = "";
			this.TextBoxPreislisteVerkaufspreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreislisteVerkaufspreis.Value = 0;
			//
			//DateTimePickerGültigAb
			//
			this.DateTimePickerGültigAb.Location = new System.Drawing.Point(176, 24);
			this.DateTimePickerGültigAb.Name = "DateTimePickerGültigAb";
			this.DateTimePickerGültigAb.Size = new System.Drawing.Size(232, 22);
			this.DateTimePickerGültigAb.TabIndex = 19;
			// 
			// ComboBoxPreisliste
			// 
			this.ComboBoxPreisliste.DALItemViewList = null;
			this.ComboBoxPreisliste.Location = new System.Drawing.Point(176, 0);
			this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
			this.ComboBoxPreisliste.SelectedDALItemView = null;
			this.ComboBoxPreisliste.SelectedKonstante = null;
			this.ComboBoxPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxPreisliste.Size = new System.Drawing.Size(232, 24);
			this.ComboBoxPreisliste.TabIndex = 18;
			this.ComboBoxPreisliste.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPreisliste_SelectedIndexChanged);
			// 
			// LabelPreisliste
			// 
			this.LabelPreisliste.Location = new System.Drawing.Point(16, 0);
			this.LabelPreisliste.Name = "LabelPreisliste";
			this.LabelPreisliste.Size = new System.Drawing.Size(144, 20);
			this.LabelPreisliste.TabIndex = 26;
			this.LabelPreisliste.Text = "Preisliste";
			this.LabelPreisliste.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LAbelGültigAb
			// 
			this.LAbelGültigAb.Location = new System.Drawing.Point(16, 24);
			this.LAbelGültigAb.Name = "LAbelGültigAb";
			this.LAbelGültigAb.Size = new System.Drawing.Size(144, 20);
			this.LAbelGültigAb.TabIndex = 25;
			this.LAbelGültigAb.Text = "gültig ab";
			this.LAbelGültigAb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelPreislisteWährung
			// 
			this.LabelPreislisteWährung.Location = new System.Drawing.Point(280, 72);
			this.LabelPreislisteWährung.Name = "LabelPreislisteWährung";
			this.LabelPreislisteWährung.Size = new System.Drawing.Size(128, 20);
			this.LabelPreislisteWährung.TabIndex = 28;
			this.LabelPreislisteWährung.Text = "keine Währung";
			this.LabelPreislisteWährung.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			//LabelPreislisteVerrechnungseinheit
			//
			this.LabelPreislisteVerrechnungseinheit.Location = new System.Drawing.Point(16, 48);
			this.LabelPreislisteVerrechnungseinheit.Name = "LabelPreislisteVerrechnungseinheit";
			this.LabelPreislisteVerrechnungseinheit.Size = new System.Drawing.Size(144, 20);
			this.LabelPreislisteVerrechnungseinheit.TabIndex = 27;
			this.LabelPreislisteVerrechnungseinheit.Text = "Verrechnungseinheit";
			this.LabelPreislisteVerrechnungseinheit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//LabelPreislisteVerkaufspreis
			//
			this.LabelPreislisteVerkaufspreis.Location = new System.Drawing.Point(16, 72);
			this.LabelPreislisteVerkaufspreis.Name = "LabelPreislisteVerkaufspreis";
			this.LabelPreislisteVerkaufspreis.Size = new System.Drawing.Size(144, 20);
			this.LabelPreislisteVerkaufspreis.TabIndex = 24;
			this.LabelPreislisteVerkaufspreis.Text = "Verkaufspreis";
			this.LabelPreislisteVerkaufspreis.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboBoxPreislisteVerrechnungsmengeEinheit
			// 
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.DALItemViewList = null;
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.Location = new System.Drawing.Point(280, 48);
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.Name = "ComboBoxPreislisteVerrechnungsmengeEinheit";
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.SelectedDALItemView = null;
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.SelectedKonstante = null;
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.SelectedKonstanteWert = "";
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.Size = new System.Drawing.Size(128, 24);
			this.ComboBoxPreislisteVerrechnungsmengeEinheit.TabIndex = 22;
			// 
			// TextBoxPreislisteVerrechnungsmenge
			// 
			this.TextBoxPreislisteVerrechnungsmenge.AllowNegativeNumbers = false;
			this.TextBoxPreislisteVerrechnungsmenge.Decimal = 0;
			this.TextBoxPreislisteVerrechnungsmenge.Location = new System.Drawing.Point(176, 48);
			this.TextBoxPreislisteVerrechnungsmenge.Name = "TextBoxPreislisteVerrechnungsmenge";
			this.TextBoxPreislisteVerrechnungsmenge.TabIndex = 21;
			this.TextBoxPreislisteVerrechnungsmenge.Text = "";
			this.TextBoxPreislisteVerrechnungsmenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreislisteVerrechnungsmenge.Value = 0;
			// 
			// PreislisteListView
			// 
			this.PreislisteListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.PreislisteListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PreislisteListView.ImageList = null;
			this.PreislisteListView.ItemCount = 0;
			this.PreislisteListView.Location = new System.Drawing.Point(0, 104);
			this.PreislisteListView.Name = "PreislisteListView";
			this.PreislisteListView.PreislisteList = null;
			this.PreislisteListView.SelectedItem = -1;
			this.PreislisteListView.SelectedPreisliste = null;
			this.PreislisteListView.Size = new System.Drawing.Size(408, 184);
			this.PreislisteListView.TabIndex = 2;
			this.PreislisteListView.Text = "preislisteListView1";
			this.PreislisteListView.SelectedIndexChanged += new System.EventHandler(this.PreislisteListView_SelectedIndexChanged);

			// 
			// ArtikelPreislisteControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.PreislisteListView, this.Panel});
			this.Name = "ArtikelPreislisteControl";
			this.Size = new System.Drawing.Size(408, 288);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Preislisten
		/// <summary>
		/// Passing true also drops the edited entry; the list view's setter recounts its rows from
		/// the article's current Preislisten.
		/// </summary>
		public void UpdatePreislisteViewList (bool Clear_AktuellePreisliste)
		{
			if(Clear_AktuellePreisliste) _AktuellePreisliste=null ;
			
			PreislisteListView.PreislisteList=_ArtikelControl._AktuellerArtikel.Preislisten ;
		}
		#endregion
	
		#region Virtual Function
		public override void InitViewLists() 
		{
			// In the designer the parameterless constructor leaves _ArtikelControl null, so the
			// lookups below would fail.
			if(this.DesignMode) return ;

			Konstanten _Konstanten=_ArtikelControl._FirmenDaten.Konstanten;

			ComboBoxPreisliste.Konstanten=_Konstanten.Preisliste;
			ComboBoxPreislisteVerrechnungsmengeEinheit.Konstanten=_Konstanten.Mengeneinheit ;
		}
		public override bool BindToData() 
		{
			// Returning false leaves every edit field unbound when there is no article or no
			// selected entry.
			if(_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return false ;
			if(_AktuellePreisliste == null) return false ;

			//Pflege Preisliste
			DateTimePickerGültigAb.DataBindings.Add("Value",_AktuellePreisliste,"GültikkeitAb") ; 
			TextBoxPreislisteVerkaufspreis.DataBindings.Add("Value",_AktuellePreisliste,"Verkaufspreis");

			// Sets the decimal places from the company data before binding, so the bound quantity
			// is shown with that precision.
			TextBoxPreislisteVerrechnungsmenge.Decimal=_ArtikelControl._FirmenDaten.VerrechnungsmengeNachkommastellen ;
			TextBoxPreislisteVerrechnungsmenge.DataBindings.Add("Value",_AktuellePreisliste,"Verrechnungsmenge");
			ComboBoxPreislisteVerrechnungsmengeEinheit.DataBindings.Add("SelectedKonstante",_AktuellePreisliste,"VerrechnungsmengeEinheit");

			return true;
		}
		public override void UpdateView()
		{
			if(_ArtikelControl == null || _ArtikelControl._AktuellerArtikel.Empty) return ;

			this.SuspendLayout();
			//Preisliste
			try
			{
				// Finds the currency for the selected price list; any exception, such as when
				// nothing is selected, blanks the currency label.
				PreislistenKonstanteView _PreislisteKonstantenView=new PreislistenKonstanteView
					(ComboBoxPreisliste.SelectedKonstante,_ArtikelControl._FirmenDaten.Konstanten.Währung);

				LabelPreislisteWährung.Text=_PreislisteKonstantenView.Währung.Bezeichnung ;
			}
			catch(Exception)
			{
				LabelPreislisteWährung.Text="" ;
			}

			// With no entry the fields are reset to today and empty text, and the combo box
			// selection is cleared.
			if(_AktuellePreisliste == null)
			{
				DateTimePickerGültigAb.Value=System.DateTime.Today ;
				TextBoxPreislisteVerkaufspreis.Text="";
				TextBoxPreislisteVerrechnungsmenge.Text="";
				ComboBoxPreisliste.SelectedIndex=-1;
			}
			
 			// Exactly one side is editable: the combo box when no entry is chosen, otherwise the
 			// entry's date, price, quantity and unit.
 			ComboBoxPreisliste.Enabled=_AktuellePreisliste==null ;
			DateTimePickerGültigAb.Enabled=_AktuellePreisliste!=null ;
			TextBoxPreislisteVerkaufspreis.Enabled=_AktuellePreisliste!=null ;
			TextBoxPreislisteVerrechnungsmenge.Enabled=_AktuellePreisliste!=null ;
			ComboBoxPreislisteVerrechnungsmengeEinheit.Enabled=_AktuellePreisliste!=null ;

			this.ResumeLayout();
		}
		#endregion

		#region Tool Events
		private void SaveArtikel_Click(object sender, System.EventArgs e)
		{
			// Commits the pending edits into the bound entry before it is stored.
			EndCurrentEdit();

			// An entry not yet attached to the article is added to its Preislisten first; an
			// existing one is only updated.
			if(_AktuellePreisliste!= null && _AktuellePreisliste.Detached)
				_ArtikelControl._AktuellerArtikel.Preislisten.Add(_AktuellePreisliste)	;
			_ArtikelControl._AktuellerArtikel.Update();
			// Passing false keeps the saved entry as the current one.
			UpdatePreislisteViewList(false) ;
		}
		private void NewPreisliste_Click(object sender, System.EventArgs e)
		{
			// Drops unsaved edits and unbinds the fields, so the cleared view does not write into
			// the previous entry.
			CancelCurrentEdit();
			ClearDataBindings();
			_AktuellePreisliste=null;

			this.SetupDataBindings ();

			UpdateView();
		}
		private void DeletePreisliste_Click(object sender, System.EventArgs e)
		{
			if(_AktuellePreisliste==null ) return ;

			CancelCurrentEdit();
			ClearDataBindings();

			// The deletion is written at once through Update, then the list is reloaded and the
			// current entry is cleared.
			_ArtikelControl._AktuellerArtikel.Preislisten.Delete(_AktuellePreisliste);
			_ArtikelControl._AktuellerArtikel.Update () ;

			UpdatePreislisteViewList(true) ;

			// Selecting row 0 goes through the list view's change handler and the combo box, which
			// loads that entry. When the list is empty, the view is reset instead.
			if(PreislisteListView.PreislisteList.Count>0)	PreislisteListView.SelectedItem=0 ;
		    else
			{
				_AktuellePreisliste=null ;
				UpdateView() ;
			}
		}
		#endregion

		#region Preisliste Events
		private void PreislisteListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PreislisteItem item=PreislisteListView.SelectedPreisliste ;
			if(item==null) return ;

			// Setting the combo box makes its change handler load and bind this entry.
			ComboBoxPreisliste.SelectedKonstante=item.Preisliste ;
		}
		#endregion

		#region Comnobox Events
		private void ComboBoxPreisliste_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();

			if(_ArtikelControl==null) return ;
			// The article returns its entry for the chosen price list; a null result leaves the
			// view in its no-entry state.
			_AktuellePreisliste=_ArtikelControl._AktuellerArtikel.Preisliste(ComboBoxPreisliste.SelectedKonstante);	
		
			this.SetupDataBindings ();

			UpdateView();
		}
		#endregion
	}
}
