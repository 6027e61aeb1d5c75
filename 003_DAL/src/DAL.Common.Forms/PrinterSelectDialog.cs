/*
 * Builds one row per printer role: a label and a drop-down of the installed printers, 32 pixels
 * apart (Y 12, 44, 76), with the buttons below. Each list starts on the name Druckerauswahl
 * resolves for this company. OK saves every list that has a selection, and Abbrechen saves
 * nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DAL.Common.Reports;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Druckereinstellungen einer Firma: Standarddrucker, Laserdrucker und Drucker für den Auftragsdruck
	/// aus den installierten Druckern (Druckerauswahl).
	/// </summary>
	public class PrinterSelectDialog : Form
	{
		private string _Firmenbezeichnung;
		/// <summary>
		/// Parallel to _Auswahl and to the labels in the constructor, so index i is the same role
		/// in all three.
		/// </summary>
		private Drucker[] _Drucker=new Drucker[] { Drucker.Standard, Drucker.Laser, Drucker.Auftragsdruck };
		private ComboBox[] _Auswahl=new ComboBox[3];

		public PrinterSelectDialog(string Firmenbezeichnung)
		{
			_Firmenbezeichnung=Firmenbezeichnung;
			string[] beschriftung=new string[] { "Standarddrucker", "Laserdrucker", "Auftragsdruck" };
			for(int i=0;i<_Drucker.Length;i++)
			{
				Label label=new Label();
				label.Text=beschriftung[i];
				label.SetBounds(12,16+i*32,120,23);
				_Auswahl[i]=new ComboBox();
				_Auswahl[i].DropDownStyle=ComboBoxStyle.DropDownList;
				_Auswahl[i].SetBounds(136,12+i*32,280,23);
				foreach(string name in PrinterSettings.InstalledPrinters)
					_Auswahl[i].Items.Add(name);
				// Laser and Auftragsdruck fall back to the company's standard printer, so a list
				// can show it with no own choice stored; OK then stores it for that role. A name
				// not among the items, such as "" with no printer installed, leaves the list
				// without a selection.
				_Auswahl[i].SelectedItem=Druckerauswahl.GetDruckername(Firmenbezeichnung,_Drucker[i]);
				Controls.Add(label);
				Controls.Add(_Auswahl[i]);
			}
			Button ok=new Button();
			ok.Text="OK";
			ok.SetBounds(256,116,75,25);
			ok.Click+=new EventHandler(ButtonOK_Click);
			Button abbrechen=new Button();
			abbrechen.Text="Abbrechen";
			abbrechen.SetBounds(341,116,75,25);
			abbrechen.DialogResult=DialogResult.Cancel;
			Controls.Add(ok);
			Controls.Add(abbrechen);
			AcceptButton=ok;
			CancelButton=abbrechen;
			ClientSize=new Size(430,152);
			FormBorderStyle=FormBorderStyle.FixedDialog;
			StartPosition=FormStartPosition.CenterParent;
			Text="Druckereinstellungen - "+Firmenbezeichnung;
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			for(int i=0;i<_Drucker.Length;i++)
				if(_Auswahl[i].SelectedItem!=null)
					Druckerauswahl.SetDruckername(_Firmenbezeichnung,_Drucker[i],(string)_Auswahl[i].SelectedItem);
			DialogResult=DialogResult.OK;
			Close();
		}
	}
}
