using System;
using System.Collections;
using System.Windows.Forms;

namespace Teslab.Outlookbar
{
	/// <summary>
	/// Navigationsleiste im Stil von Outlook: untereinander die Schaltflächen der Bänder,
	/// unter der des aktuellen Bandes dessen Inhalt (ChildControl), die übrigen Schaltflächen am unteren Rand.
	/// </summary>
	public class OutlookBar : UserControl
	{
		private const int Schaltflächenhöhe=24;
		private OutlookBarBandCollection _Bands;
		private int _CurrentBand=-1;

		/// <summary>
		/// Ein anderes Band wurde gewählt
		/// </summary>
		public event EventHandler BandChanged;

		public OutlookBar()
		{
			_Bands=new OutlookBarBandCollection(this);
		}

		public OutlookBarBandCollection Bands
		{
			get { return _Bands; }
		}

		/// <summary>
		/// Index des aktuellen Bandes; -1 ohne Bänder
		/// </summary>
		public int CurrentBand
		{
			get { return _CurrentBand; }
		}

		public int GetCurrentBand()
		{
			return _CurrentBand;
		}

		/// <summary>
		/// Zeigt das Band mit dem Index und meldet BandChanged
		/// </summary>
		public void SetCurrentBand(int Index)
		{
			if(_CurrentBand>=0)
				_Bands[_CurrentBand].ChildControl.Visible=false;
			_CurrentBand=Index;
			_Bands[Index].ChildControl.Visible=true;
			PerformLayout();
			if(BandChanged!=null)
				BandChanged(this,EventArgs.Empty);
		}

		internal void BandAdded(OutlookBarBand Band)
		{
			Band.Button.Click+=new EventHandler(Button_Click);
			Band.ChildControl.Visible=false;
			Controls.Add(Band.Button);
			Controls.Add(Band.ChildControl);
			PerformLayout();
		}

		private void Button_Click(object sender, EventArgs e)
		{
			for(int i=0;i<_Bands.Count;i++)
				if(_Bands[i].Button==sender && i!=_CurrentBand)
					SetCurrentBand(i);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int anzahl=_Bands.Count;
			for(int i=0;i<anzahl;i++)
			{
				int y=i<=_CurrentBand ? i*Schaltflächenhöhe : ClientSize.Height-(anzahl-i)*Schaltflächenhöhe;
				_Bands[i].Button.SetBounds(0,y,ClientSize.Width,Schaltflächenhöhe);
			}
			if(_CurrentBand>=0)
				_Bands[_CurrentBand].ChildControl.SetBounds(0,(_CurrentBand+1)*Schaltflächenhöhe,ClientSize.Width,Math.Max(0,ClientSize.Height-anzahl*Schaltflächenhöhe));
		}
	}

	/// <summary>
	/// Die Bänder einer OutlookBar
	/// </summary>
	public class OutlookBarBandCollection : CollectionBase
	{
		private OutlookBar _OutlookBar;

		internal OutlookBarBandCollection(OutlookBar OutlookBar)
		{
			_OutlookBar=OutlookBar;
		}

		public OutlookBarBand this[int Index]
		{
			get { return (OutlookBarBand)List[Index]; }
		}

		public void Add(OutlookBarBand Band)
		{
			List.Add(Band);
			_OutlookBar.BandAdded(Band);
		}
	}
}
