using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;
using DAL.Konstante;
using DAL.Stammdaten;
using Teslab.DoubleTextBox;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Stapeldruck: druckt die Belege einer Belegart (Angebote, Auftragsbestätigungen, Lieferscheine,
	/// Rechnungen) mit einer Nummer von bis nacheinander über die ABRELI-Belege auf den
	/// Auftragsdrucker bzw. zeigt sie in der Seitenansicht.
	/// </summary>
	public class StapeldruckControl : ControlBaseFirmenDaten
	{
		private Belegart[] _Belegarten;

		private Panel Panel;
		private ComboBox ComboBoxBelegart;
		private DoubleTextBox TxtVon;
		private DoubleTextBox TxtBis;

		public StapeldruckControl(FirmenDaten fd) : this(fd,false)
		{
		}

		/// <summary>
		/// Einzeln: nur eine Belegnummer (Wiederholungsdruck)
		/// </summary>
		protected StapeldruckControl(FirmenDaten fd, bool Einzeln) : base(fd)
		{
			InitializeComponent(Einzeln);
			Belegarten(Belegart.Angebot,Belegart.Bestätigung,Belegart.Lieferschein,Belegart.Rechnung);
			AddMenuItem("Drucken",new EventHandler(Drucken_Click),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(Druckvorschau_Click),Shortcut.F9);
		}

		private void InitializeComponent(bool Einzeln)
		{
			Panel=new Panel();
			Panel.Dock=DockStyle.Top;
			Panel.Height=90;
			ComboBoxBelegart=Belegfolge.Feld<ComboBox>(Panel,"Belegart",8);
			ComboBoxBelegart.DropDownStyle=ComboBoxStyle.DropDownList;
			ComboBoxBelegart.Width=160;
			TxtVon=Belegfolge.Feld<DoubleTextBox>(Panel,Einzeln ? "Belegnummer" : "Belegnummer von",32);
			TxtVon.Decimal=0;
			if(!Einzeln)
			{
				TxtBis=Belegfolge.Feld<DoubleTextBox>(Panel,"bis",56);
				TxtBis.Decimal=0;
				TxtBis.Value=999999;
			}
			Controls.Add(Panel);
			HeaderText="Stapeldruck";
			ProgID="A150:";
			Name="StapeldruckControl";
			Size=new Size(600,400);
		}

		/// <summary>
		/// Die Belegarten, die der Bildschirm zur Wahl stellt
		/// </summary>
		protected void Belegarten(params Belegart[] Belegarten)
		{
			_Belegarten=Belegarten;
			ComboBoxBelegart.Items.Clear();
			foreach(Belegart art in Belegarten)
				switch(art)
				{
					case Belegart.Angebot: ComboBoxBelegart.Items.Add("Angebote"); break;
					case Belegart.Bestätigung: ComboBoxBelegart.Items.Add("Auftragsbestätigungen"); break;
					case Belegart.Lieferschein: ComboBoxBelegart.Items.Add("Lieferscheine"); break;
					case Belegart.Rechnung: ComboBoxBelegart.Items.Add("Rechnungen"); break;
					default: ComboBoxBelegart.Items.Add("Bestellungen"); break;
				}
			ComboBoxBelegart.SelectedIndex=0;
			ComboBoxBelegart.Enabled=Belegarten.Length>1;
		}

		private Belegart Belegart
		{
			get { return _Belegarten[ComboBoxBelegart.SelectedIndex]; }
		}

		/// <summary>
		/// Die Belege der gewählten Belegart im Nummernbereich; ohne einen meldet er das
		/// </summary>
		private List<Kopfzeile> Belege()
		{
			int von=(int)TxtVon.Value;
			List<Kopfzeile> belege=Belegfolge.Belege((FirmenStammdaten)_FirmenDaten,Belegart,von,TxtBis!=null ? (int)TxtBis.Value : von);
			if(belege.Count==0)
				MessageBox.Show("Zu dieser Nummer gibt es keinen Beleg.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return belege;
		}

		/// <summary>
		/// Der Beleg als ABRELI-Bericht der gewählten Belegart (Variante nach dem Projektschalter der Firma)
		/// </summary>
		private MLReport Bericht(Kopfzeile Beleg)
		{
			return DAL.Auftrag.Reports.ABRELI.Create(_FirmenDaten,Beleg.BelegDataSet(Belegart),Belegart,Drucker.Auftragsdruck,((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.Kunde));
		}

		private void Drucken_Click(object sender, EventArgs e)
		{
			foreach(Kopfzeile k in Belege())
			{
				Bericht(k).PrintToPrinter(1);
				k.GedrucktZählen();
			}
		}

		private void Druckvorschau_Click(object sender, EventArgs e)
		{
			foreach(Kopfzeile k in Belege())
				MLReportPreview.Show(Bericht(k));
		}
	}
}
