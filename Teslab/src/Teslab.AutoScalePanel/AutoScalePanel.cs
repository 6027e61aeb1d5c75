using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.AutoScalePanel
{
	/// <summary>
	/// Panel, das seine Steuerelemente mit seiner Breite mitwachsen lässt: ist das Panel breiter als
	/// der Inhalt im Entwurf (rechtester Rand plus linker Rand), werden Position und Breite der oben
	/// links verankerten Steuerelemente im selben Verhältnis gestreckt; schmaler als im Entwurf wird
	/// nichts gestaucht.
	/// </summary>
	public class AutoScalePanel : Panel
	{
		private Dictionary<Control, Rectangle> _Entwurf=new Dictionary<Control, Rectangle>();
		private int _BorderBottom=8;
		private bool _Skaliert=false;
		private double _Faktor=1;

		public AutoScalePanel()
		{
		}

		/// <summary>Rand unter dem untersten Steuerelement, wenn die Höhe nach dem Inhalt bemessen wird.</summary>
		[DefaultValue(8)]
		public int BorderBottom
		{
			get { return _BorderBottom; }
			set { _BorderBottom=value; }
		}

		/// <summary>Unterer Rand des untersten sichtbaren Steuerelements.</summary>
		public int GetMaxBottom()
		{
			int bottom=0;
			foreach(Control control in Controls)
				if(control.Visible && control.Bottom-AutoScrollPosition.Y>bottom)
					bottom=control.Bottom-AutoScrollPosition.Y;
			return bottom;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.LocationChanged+=new EventHandler(Control_BoundsChanged);
			e.Control.SizeChanged+=new EventHandler(Control_BoundsChanged);
			Merken(e.Control);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			e.Control.LocationChanged-=new EventHandler(Control_BoundsChanged);
			e.Control.SizeChanged-=new EventHandler(Control_BoundsChanged);
			_Entwurf.Remove(e.Control);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Skalieren();
		}

		/// <summary>Ob das Steuerelement mitgestreckt wird (nur oben links verankert, nicht angedockt).</summary>
		private static bool Skalierbar(Control control)
		{
			return control.Dock==DockStyle.None && control.Anchor==(AnchorStyles.Top|AnchorStyles.Left);
		}

		/// <summary>Merkt sich Position und Breite eines Steuerelements, auf den Entwurf zurückgerechnet.</summary>
		private void Merken(Control control)
		{
			Rectangle bounds=control.Bounds;
			bounds.X=(int)Math.Round((bounds.X-AutoScrollPosition.X)/_Faktor);
			bounds.Width=(int)Math.Round(bounds.Width/_Faktor);
			_Entwurf[control]=bounds;
		}

		private void Control_BoundsChanged(object sender, EventArgs e)
		{
			// vom Programm verschobene Steuerelemente behalten ihre neue Lage als Entwurf
			if(!_Skaliert) Merken((Control)sender);
		}

		private void Skalieren()
		{
			if(_Skaliert || _Entwurf.Count==0) return;

			int links=Int32.MaxValue, rechts=0;
			foreach(KeyValuePair<Control, Rectangle> eintrag in _Entwurf)
			{
				if(!Skalierbar(eintrag.Key)) continue;
				links=Math.Min(links, eintrag.Value.Left);
				rechts=Math.Max(rechts, eintrag.Value.Right);
			}
			if(rechts==0) return;

			double faktor=Math.Max(1.0, ClientSize.Width/(double)(rechts+Math.Max(links, 0)));
			if(faktor==_Faktor) return;

			_Skaliert=true;
			try
			{
				_Faktor=faktor;
				foreach(KeyValuePair<Control, Rectangle> eintrag in new List<KeyValuePair<Control, Rectangle>>(_Entwurf))
				{
					if(!Skalierbar(eintrag.Key)) continue;
					eintrag.Key.SetBounds(
						(int)Math.Round(eintrag.Value.X*faktor)+AutoScrollPosition.X, 0,
						(int)Math.Round(eintrag.Value.Width*faktor), 0,
						BoundsSpecified.X|BoundsSpecified.Width);
				}
			}
			finally
			{
				_Skaliert=false;
			}
		}
	}
}
