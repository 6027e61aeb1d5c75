/*
 * Reads the window-envelope address position for the company from StorablePageSettings into two
 * numeric fields. Only OK writes both values back, as one Point. Abbrechen or Escape closes
 * without saving. The company's Bezeichnung is the key for both the read and the write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Lokale Einstellungen des Benutzers für eine Firma: die Lage des Fensterkuverts in mm
	/// (linker Rand und Unterkante der Anschrift), nach der die Belege die Anschrift drucken.
	/// </summary>
	public class LocalSettingsDialog : Form
	{
		private FirmenDaten _FirmenDaten;
		private NumericUpDown _X=new NumericUpDown();
		private NumericUpDown _Y=new NumericUpDown();

		public LocalSettingsDialog(FirmenDaten FirmenDaten)
		{
			_FirmenDaten=FirmenDaten;
			Point rand=StorablePageSettings.GetFensterkuvertMargin(FirmenDaten.Bezeichnung);
			Label labelX=new Label();
			labelX.Text="Fensterkuvert: linker Rand der Anschrift (mm)";
			labelX.SetBounds(12,16,280,23);
			_X.SetBounds(296,12,70,23);
			// Maximum is set before Value because NumericUpDown throws if Value lies outside
			// Minimum (default 0) to Maximum, so a stored X above 200 or below 0 makes the
			// constructor fail.
			_X.Maximum=200;
			_X.Value=rand.X;
			Label labelY=new Label();
			labelY.Text="Fensterkuvert: Unterkante der Anschrift (mm)";
			labelY.SetBounds(12,48,280,23);
			_Y.SetBounds(296,44,70,23);
			// The same ordering and range rule applies to Y, with 0 to 290.
			_Y.Maximum=290;
			_Y.Value=rand.Y;
			Button ok=new Button();
			ok.Text="OK";
			ok.SetBounds(206,84,75,25);
			ok.Click+=new EventHandler(ButtonOK_Click);
			Button abbrechen=new Button();
			abbrechen.Text="Abbrechen";
			abbrechen.SetBounds(291,84,75,25);
			abbrechen.DialogResult=DialogResult.Cancel;
			Controls.AddRange(new Control[] { labelX, _X, labelY, _Y, ok, abbrechen });
			AcceptButton=ok;
			CancelButton=abbrechen;
			ClientSize=new Size(380,120);
			FormBorderStyle=FormBorderStyle.FixedDialog;
			StartPosition=FormStartPosition.CenterParent;
			Text="Lokale Einstellungen - "+FirmenDaten.Bezeichnung;
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// The decimal field values are cast to int; with the default of no decimal places they
			// already hold whole millimetres.
			StorablePageSettings.SetFensterkuvertMargin(_FirmenDaten.Bezeichnung,new Point((int)_X.Value,(int)_Y.Value));
			DialogResult=DialogResult.OK;
			Close();
		}
	}
}
