/*
 * Shows payment terms as a label built from the constant selected in a ComboBoxKonstante, and
 * disables itself when there is none.
 */
namespace DAL.Konstante.Forms
{
	using System;
	using System.Windows.Forms;

	using DAL.Common;
	using DAL.Common.Forms;
	using DAL.Stammdaten;

	public class ZahlungsbedingungControl : Label
	{
		private ZahlungsbedingungenItemView _Zahlungsbedingung = null;

		/// <summary>
		/// Ignores senders that are not a ComboBoxKonstante; a cleared selection sets the terms to
		/// null.
		/// </summary>
		public void ZahlungsbedingungChanged(object sender, EventArgs e)
		{
			ComboBoxKonstante cbk = sender as ComboBoxKonstante;
			if(cbk == null) return;
			KonstantenItemView kiv = cbk.SelectedKonstante;
			this.Zahlungsbedingung = (kiv == null) ? null : new ZahlungsbedingungenItemView(kiv);
		}
		/// <summary>
		/// Setting the value rebuilds Text: a nonzero Tage1 and a nonzero Tage2 each add days and
		/// percent, and Tage3 is always shown, e.g. 10/2, 0 and 30 give 10 Tage 2%, 30 Tage netto.
		/// </summary>
		public ZahlungsbedingungenItemView Zahlungsbedingung
		{
			get { return _Zahlungsbedingung; }
			set 
			{
				_Zahlungsbedingung = value;
				this.Enabled = _Zahlungsbedingung != null;
				if(_Zahlungsbedingung == null) this.Text = "keine Angabe";
				else
				{
					this.Text ="";
					if(_Zahlungsbedingung.Tage1 != 0) 
					{
						this.Text = this.Text + _Zahlungsbedingung.Tage1.ToString() +" Tage " + _Zahlungsbedingung.Prozent1.ToString() +"%, ";
					}
					if(_Zahlungsbedingung.Tage2 != 0) 
					{
						this.Text = this.Text + _Zahlungsbedingung.Tage2.ToString() +" Tage " + _Zahlungsbedingung.Prozent2.ToString() +"%, ";
					}
					this.Text = this.Text + _Zahlungsbedingung.Tage3.ToString() + " Tage netto";
				}
			}
		}
	}
}
