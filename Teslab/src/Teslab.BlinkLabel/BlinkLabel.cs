/*
 * Label that alternates its text colour on a 500 ms WinForms timer. Each tick flips _BlinkPhase
 * and invalidates the label. OnPaint then either lets Label draw normally or draws the text itself
 * in _BlinkFarbe. The Blinken setter and OnVisibleChanged both keep the timer running only while
 * blinking is on and the label is visible. The timer is disposed together with the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.BlinkLabel
{
	/// <summary>
	/// Beschriftung, die bei Blinken = true ihre Schrift im halben Sekundentakt zwischen ForeColor
	/// und BlinkFarbe wechseln lässt.
	/// </summary>
	public class BlinkLabel : Label
	{
		private Timer _Timer;
		private bool _Blinken=false;
		/// <summary>
		/// When false the label draws normally; only this flag changes per tick, never ForeColor.
		/// </summary>
		private bool _BlinkPhase=false;
		private Color _BlinkFarbe=Color.Red;

		public BlinkLabel()
		{
			_Timer=new Timer();
			_Timer.Interval=500;
			_Timer.Tick+=new EventHandler(Timer_Tick);
		}

		/// <summary>Farbe der Schrift im zweiten Takt.</summary>
		public Color BlinkFarbe
		{
			get { return _BlinkFarbe; }
			set { _BlinkFarbe=value; Invalidate(); }
		}

		/// <summary>Ob die Beschriftung blinkt.</summary>
		[DefaultValue(false)]
		public bool Blinken
		{
			get { return _Blinken; }
			set
			{
				_Blinken=value;
				// Resetting the phase means switching blinking off always leaves the label in its
				// normal colour.
				_BlinkPhase=false;
				_Timer.Enabled=value && Visible;
				Invalidate();
			}
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			_BlinkPhase=!_BlinkPhase;
			Invalidate();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Stops ticking while the label is hidden and resumes when it is shown if Blinken is
			// still set; the phase is kept.
			_Timer.Enabled=_Blinken && Visible;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if(!_BlinkPhase)
			{
				base.OnPaint(e);
				return;
			}
			// im Blinktakt die Schrift in BlinkFarbe zeichnen, ForeColor selbst bleibt unverändert
			TextFormatFlags flags=TextFormatFlags.WordBreak;
			// TextAlign is mapped to TextFormatFlags by hand, and Left and Top need no flag; for
			// example, MiddleRight adds Right and VerticalCenter.
			if(TextAlign==ContentAlignment.TopCenter || TextAlign==ContentAlignment.MiddleCenter || TextAlign==ContentAlignment.BottomCenter) flags|=TextFormatFlags.HorizontalCenter;
			if(TextAlign==ContentAlignment.TopRight || TextAlign==ContentAlignment.MiddleRight || TextAlign==ContentAlignment.BottomRight) flags|=TextFormatFlags.Right;
			if(TextAlign==ContentAlignment.MiddleLeft || TextAlign==ContentAlignment.MiddleCenter || TextAlign==ContentAlignment.MiddleRight) flags|=TextFormatFlags.VerticalCenter;
			if(TextAlign==ContentAlignment.BottomLeft || TextAlign==ContentAlignment.BottomCenter || TextAlign==ContentAlignment.BottomRight) flags|=TextFormatFlags.Bottom;
			// Draws within the whole ClientRectangle with word wrapping.
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, _BlinkFarbe, flags);
		}

		protected override void Dispose(bool disposing)
		{
			// The timer is not in Controls, so it has to be disposed here explicitly.
			if(disposing) _Timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
