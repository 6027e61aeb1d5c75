/*
 * Draws the tabs in one row, highlights the active one, and turns mouse input into tab selection
 * and scrolling. Berechnen computes the whole layout from _ErsterTab, the font and the client
 * size: the tab rectangles, the scroll buttons and _LastVisibleTab. OnPaint and the mouse handlers
 * only read that layout. Property setters and tab changes go through Neuzeichnen, which recomputes
 * the layout and then repaints. A left click on another tab sets ActiveTab, which scrolls the tab
 * into view, and then raises TabChange; setting ActiveTab in code does not raise it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.TabControl
{
	/// <summary>
	/// Reiterleiste ohne eigene Seiten: zeigt die Reiter in einer Zeile, der gewählte Reiter
	/// (ActiveTab) ist hervorgehoben. Ein Mausklick auf einen Reiter wählt ihn und löst TabChange
	/// aus; haben nicht alle Reiter Platz, wird mit den Blätterknöpfen geblättert.
	/// </summary>
	public class TabCtl : UserControl
	{
		private TabCollection _Tabs;
		/// <summary>
		/// Index into Tabs, or -1 for no selection.
		/// </summary>
		private int _ActiveTab=-1;
		/// <summary>
		/// First index Berechnen starts laying out from; hidden tabs from there on are skipped.
		/// </summary>
		private int _ErsterTab=0;
		/// <summary>
		/// Written only by Berechnen; -1 when no tab fits completely.
		/// </summary>
		private int _LastVisibleTab=-1;
		private int _HotTab=-1;
		/// <summary>
		/// -1 while the mouse is over the back button, 1 over the forward button, 0 otherwise.
		/// </summary>
		private int _HotButton=0;
		private Border3DStyle _BorderStyle=Border3DStyle.RaisedInner;
		private TabDirection _Direction=TabDirection.Right;
		private SB _SBVisible=SB.NORMAL;
		private SBPos _SBPosition=SBPos.RIGHT;
		/// <summary>
		/// Width of each scroll button; the pair takes 2*_SBWidth.
		/// </summary>
		private short _SBWidth=16;
		private int _TopMargin=3;
		private int _BottomMargin=0;
		private int _HorLineWidth=3;
		private Color _HorLineColor=SystemColors.Control;
		private Color _SeparatorColor=Color.DarkGray;
		private Color _SBBackColor=SystemColors.Control;
		private Color _SBForeColor=Color.Black;
		private Color _SBHotBackColor=SystemColors.Control;
		private Color _SBHotForeColor=Color.Blue;
		private Color _SBDisableBackColor=SystemColors.Control;
		private Color _SBDisableForeColor=Color.DarkGray;
		private Border3DStyle _SBActiveBorderStyle=Border3DStyle.Flat;
		private Border3DStyle _SBHotBorderStyle=Border3DStyle.Flat;
		private Cursor _HotTabCursor=Cursors.Hand;

		// Lage der angezeigten Reiter (Index in Tabs -> Rechteck) und der Blätterknöpfe
		private Dictionary<int, Rectangle> _TabRechtecke=new Dictionary<int, Rectangle>();
		/// <summary>
		/// Rectangle.Empty while no buttons are shown, so Contains fails and clicks on them do
		/// nothing.
		/// </summary>
		private Rectangle _ButtonZurück=Rectangle.Empty;
		private Rectangle _ButtonVor=Rectangle.Empty;

		/// <summary>Wird ausgelöst, wenn der Benutzer einen anderen Reiter wählt.</summary>
		public event TabChangeEventHandler TabChange;

		public TabCtl()
		{
			// The collection keeps this control as owner so Add and the Tab setters can call
			// TabsGeändert.
			_Tabs=new TabCollection(this);
			// UserPaint with double buffering; ResizeRedraw repaints on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer|ControlStyles.ResizeRedraw|ControlStyles.UserPaint, true);
			Size=new Size(300, 21);
		}

		#region Reiter
		/// <summary>Die Reiter in ihrer Reihenfolge.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TabCollection Tabs
		{
			get { return _Tabs; }
		}

		/// <summary>Index des gewählten Reiters (-1 = keiner); setzen wählt ohne TabChange.</summary>
		public int ActiveTab
		{
			get { return _ActiveTab; }
			set
			{
				// Out-of-range values are ignored silently; -1 clears the selection.
				if(value<-1 || value>=_Tabs.Count) return;
				_ActiveTab=value;
				if(value>=0) SichtbarMachen(value);
				Neuzeichnen();
			}
		}

		/// <summary>Index des letzten ganz angezeigten Reiters; setzen blättert ihn in die Anzeige.</summary>
		public int LastVisibleTab
		{
			get { return _LastVisibleTab; }
			set
			{
				// The field is not assigned: Berechnen recomputes it, so reading it back can
				// return a later index if more tabs fit behind value.
				if(value>=0 && value<_Tabs.Count) SichtbarMachen(value);
				Neuzeichnen();
			}
		}

		internal void TabsGeändert()
		{
			// Keeps _ActiveTab a valid index; a hidden active tab stays selected but is not drawn,
			// because it has no rectangle.
			if(_ActiveTab>=_Tabs.Count) _ActiveTab=-1;
			Neuzeichnen();
		}

		private bool TabSichtbar(int index)
		{
			// False outside 0..Count-1, so loops may probe -1 or Count.
			return index>=0 && index<_Tabs.Count && _Tabs[index].Visible;
		}

		/// <summary>Blättert so, dass der Reiter index ganz angezeigt wird.</summary>
		private void SichtbarMachen(int index)
		{
			if(index<_ErsterTab) _ErsterTab=index;
			Berechnen();
			// Advances one tab at a time, recomputing each time, until index gets a rectangle;
			// stops at index or if index is hidden.
			while(_ErsterTab<index && !_TabRechtecke.ContainsKey(index) && TabSichtbar(index))
			{
				++_ErsterTab;
				Berechnen();
			}
		}
		#endregion

		#region Darstellung
		public new Border3DStyle BorderStyle { get { return _BorderStyle; } set { _BorderStyle=value; Neuzeichnen(); } }
		public TabDirection Direction { get { return _Direction; } set { _Direction=value; Neuzeichnen(); } }
		public int TopMargin { get { return _TopMargin; } set { _TopMargin=value; Neuzeichnen(); } }
		public int BottomMargin { get { return _BottomMargin; } set { _BottomMargin=value; Neuzeichnen(); } }
		public Color HorLineColor { get { return _HorLineColor; } set { _HorLineColor=value; Neuzeichnen(); } }
		public int HorLineWidth { get { return _HorLineWidth; } set { _HorLineWidth=value; Neuzeichnen(); } }
		public Color SeparatorColor { get { return _SeparatorColor; } set { _SeparatorColor=value; Neuzeichnen(); } }
		public Cursor HotTabCursor { get { return _HotTabCursor; } set { _HotTabCursor=value; } }
		public SB SBVisible { get { return _SBVisible; } set { _SBVisible=value; Neuzeichnen(); } }
		public SBPos SBPosition { get { return _SBPosition; } set { _SBPosition=value; Neuzeichnen(); } }
		public short SBWidth { get { return _SBWidth; } set { _SBWidth=value; Neuzeichnen(); } }
		public Color SBBackColor { get { return _SBBackColor; } set { _SBBackColor=value; Neuzeichnen(); } }
		public Color SBForeColor { get { return _SBForeColor; } set { _SBForeColor=value; Neuzeichnen(); } }
		public Color SBHotBackColor { get { return _SBHotBackColor; } set { _SBHotBackColor=value; Neuzeichnen(); } }
		public Color SBHotForeColor { get { return _SBHotForeColor; } set { _SBHotForeColor=value; Neuzeichnen(); } }
		public Color SBDisableBackColor { get { return _SBDisableBackColor; } set { _SBDisableBackColor=value; Neuzeichnen(); } }
		public Color SBDisableForeColor { get { return _SBDisableForeColor; } set { _SBDisableForeColor=value; Neuzeichnen(); } }
		public Border3DStyle SBActiveBorderStyle { get { return _SBActiveBorderStyle; } set { _SBActiveBorderStyle=value; Neuzeichnen(); } }
		public Border3DStyle SBHotBorderStyle { get { return _SBHotBorderStyle; } set { _SBHotBorderStyle=value; Neuzeichnen(); } }

		private void Neuzeichnen()
		{
			// The layout is recomputed first so the next paint reads the current rectangles.
			Berechnen();
			Invalidate();
		}

		private int TabBreite(int index)
		{
			// Caption width plus 12 px; a null caption counts as empty. The active tab is drawn
			// bold in the same rectangle, and EndEllipsis shortens its text if it no longer fits.
			return TextRenderer.MeasureText(_Tabs[index].Text ?? "", Font).Width+12;
		}

		/// <summary>Verteilt die sichtbaren Reiter ab _ErsterTab und legt die Blätterknöpfe fest.</summary>
		private void Berechnen()
		{
			_TabRechtecke.Clear();
			_ButtonZurück=_ButtonVor=Rectangle.Empty;
			_LastVisibleTab=-1;

			// Total width of all visible tabs; under SB.NORMAL it decides whether buttons are
			// needed.
			int gesamt=0;
			for(int i=0;i<_Tabs.Count;++i)
				if(TabSichtbar(i)) gesamt+=TabBreite(i);

			// Band between the top margin and the horizontal line; the height is clamped at 0.
			Rectangle bereich=new Rectangle(0, _TopMargin, ClientSize.Width, Math.Max(0, ClientSize.Height-_TopMargin-_BottomMargin-_HorLineWidth));
			// Example: three tabs of 100 px on a 250 px control with NORMAL gives 300 > 250, so
			// the buttons appear.
			bool knöpfe=_SBVisible==SB.ALWAYS || (_SBVisible==SB.NORMAL && gesamt>ClientSize.Width);
			// Without buttons there is no way to scroll back, so the row restarts at the first
			// tab.
			if(!knöpfe) _ErsterTab=0;
			if(knöpfe)
			{
				// Example: width 300, _SBWidth 16, RIGHT gives x=268: back button 268–284, forward
				// button 284–300, and 268 px left for the tabs.
				int x=_SBPosition==SBPos.LEFT ? 0 : ClientSize.Width-2*_SBWidth;
				_ButtonZurück=new Rectangle(x, bereich.Y, _SBWidth, bereich.Height);
				_ButtonVor=new Rectangle(x+_SBWidth, bereich.Y, _SBWidth, bereich.Height);
				bereich.Width-=2*_SBWidth;
				if(_SBPosition==SBPos.LEFT) bereich.X+=2*_SBWidth;
			}

			List<int> reihe=new List<int>();
			int breite=0;
			for(int i=_ErsterTab;i<_Tabs.Count;++i)
			{
				if(!TabSichtbar(i)) continue;
				int b=TabBreite(i);
				// Stops at the first tab that no longer fits, but always takes at least one tab,
				// even one wider than the area.
				if(breite+b>bereich.Width && reihe.Count>0) break;
				reihe.Add(i);
				breite+=b;
			}

			// Right alignment: with bereich.Right 268 and breite 200, the row starts at 68.
			// Math.Min makes a single oversized tab start at bereich.X.
			int links=_Direction==TabDirection.Left ? bereich.X : bereich.Right-Math.Min(breite, bereich.Width);
			foreach(int i in reihe)
			{
				int b=TabBreite(i);
				_TabRechtecke[i]=new Rectangle(links, bereich.Y, b, bereich.Height);
				// Only tabs ending inside the area count; a single oversized tab gets a rectangle
				// but leaves _LastVisibleTab at -1.
				if(links+b<=bereich.Right) _LastVisibleTab=i;
				links+=b;
			}
		}

		private bool KannZurück()
		{
			for(int i=_ErsterTab-1;i>=0;--i) if(TabSichtbar(i)) return true;
			return false;
		}

		private bool KannVor()
		{
			// Starts after the larger of the two, because _LastVisibleTab is -1 when not even the
			// first tab fits.
			for(int i=Math.Max(_LastVisibleTab, _ErsterTab)+1;i<_Tabs.Count;++i) if(TabSichtbar(i)) return true;
			return false;
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Layout only; the repaint on resize comes from ResizeRedraw.
			Berechnen();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Neuzeichnen();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g=e.Graphics;
			g.Clear(BackColor);

			// Top of the line above the bottom margin; the tab rectangles end exactly here.
			int linieY=ClientSize.Height-_BottomMargin-_HorLineWidth;
			if(_HorLineWidth>0)
				using(SolidBrush brush=new SolidBrush(_HorLineColor))
					g.FillRectangle(brush, 0, linieY, ClientSize.Width, _HorLineWidth);

			foreach(KeyValuePair<int, Rectangle> eintrag in _TabRechtecke)
			{
				Rectangle r=eintrag.Value;
				string text=_Tabs[eintrag.Key].Text ?? "";
				// The active tab is filled in the line colour down through the line and framed
				// only left, top and right, so it merges into the line.
				if(eintrag.Key==_ActiveTab)
				{
					// der gewählte Reiter geht in die Linie darunter über
					using(SolidBrush brush=new SolidBrush(_HorLineColor))
						g.FillRectangle(brush, r.X, r.Y, r.Width, r.Height+_HorLineWidth);
					ControlPaint.DrawBorder3D(g, new Rectangle(r.X, r.Y, r.Width, r.Height+_HorLineWidth), _BorderStyle, Border3DSide.Left|Border3DSide.Top|Border3DSide.Right);
					using(Font fett=new Font(Font, FontStyle.Bold))
						TextRenderer.DrawText(g, text, fett, r, ForeColor, TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter|TextFormatFlags.SingleLine|TextFormatFlags.EndEllipsis);
				}
				else
				{
					// A hovered inactive tab uses _SBHotForeColor for its text. The separator sits
					// 1 px inside the right edge, 3 px short at the top and bottom.
					TextRenderer.DrawText(g, text, Font, r, eintrag.Key==_HotTab ? _SBHotForeColor : ForeColor, TextFormatFlags.HorizontalCenter|TextFormatFlags.VerticalCenter|TextFormatFlags.SingleLine|TextFormatFlags.EndEllipsis);
					using(Pen pen=new Pen(_SeparatorColor))
						g.DrawLine(pen, r.Right-1, r.Y+3, r.Right-1, r.Bottom-3);
				}
			}

			// Berechnen sets both buttons together, so testing one of them is enough.
			if(!_ButtonZurück.IsEmpty)
			{
				KnopfZeichnen(g, _ButtonZurück, KannZurück(), _HotButton==-1, true);
				KnopfZeichnen(g, _ButtonVor, KannVor(), _HotButton==1, false);
			}
		}

		private void KnopfZeichnen(Graphics g, Rectangle r, bool aktiv, bool hot, bool zurück)
		{
			// Disabled wins over hot, for both colours.
			Color hinten=!aktiv ? _SBDisableBackColor : hot ? _SBHotBackColor : _SBBackColor;
			Color vorn=!aktiv ? _SBDisableForeColor : hot ? _SBHotForeColor : _SBForeColor;
			using(SolidBrush brush=new SolidBrush(hinten))
				g.FillRectangle(brush, r);
			// The hot border is used only when the button is enabled and hovered.
			ControlPaint.DrawBorder3D(g, r, aktiv && hot ? _SBHotBorderStyle : _SBActiveBorderStyle);

			// Arrow half-height is a quarter of the smaller side, at least 2. Example: 16×18 gives
			// s=4, so the back arrow is (mx+2,my-4), (mx+2,my+4), (mx-3,my).
			int mx=r.X+r.Width/2, my=r.Y+r.Height/2, s=Math.Max(2, Math.Min(r.Width, r.Height)/4);
			Point[] pfeil=zurück
				? new Point[] { new Point(mx+s/2, my-s), new Point(mx+s/2, my+s), new Point(mx-s/2-1, my) }
				: new Point[] { new Point(mx-s/2, my-s), new Point(mx-s/2, my+s), new Point(mx+s/2+1, my) };
			using(SolidBrush brush=new SolidBrush(vorn))
				g.FillPolygon(brush, pfeil);
		}
		#endregion

		#region Maus
		/// <summary>
		/// Only laid-out tabs can be hit; returns -1 elsewhere.
		/// </summary>
		private int TabAn(Point p)
		{
			foreach(KeyValuePair<int, Rectangle> eintrag in _TabRechtecke)
				if(eintrag.Value.Contains(p)) return eintrag.Key;
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int hotTab=TabAn(e.Location);
			int hotButton=_ButtonZurück.Contains(e.Location) ? -1 : _ButtonVor.Contains(e.Location) ? 1 : 0;
			// The hand cursor appears only over a tab other than the active one.
			Cursor=hotTab>=0 && hotTab!=_ActiveTab ? _HotTabCursor : Cursors.Default;
			// Repaints only when the hover target changes.
			if(hotTab==_HotTab && hotButton==_HotButton) return;
			_HotTab=hotTab;
			_HotButton=hotButton;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_HotTab=-1;
			_HotButton=0;
			Cursor=Cursors.Default;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if(e.Button!=MouseButtons.Left) return;

			// The buttons are checked before the tabs. KannZurück guarantees a visible tab below
			// _ErsterTab, so the loop stops on it; KannVor does the same for the forward loop.
			if(_ButtonZurück.Contains(e.Location) && KannZurück())
			{
				do --_ErsterTab; while(!TabSichtbar(_ErsterTab));
				Neuzeichnen();
				return;
			}
			if(_ButtonVor.Contains(e.Location) && KannVor())
			{
				do ++_ErsterTab; while(!TabSichtbar(_ErsterTab));
				Neuzeichnen();
				return;
			}

			int tab=TabAn(e.Location);
			// Clicking the active tab or an empty area raises no event.
			if(tab<0 || tab==_ActiveTab) return;
			// The setter scrolls and repaints before the event, so handlers already see the new
			// selection.
			ActiveTab=tab;
			OnTabChange(new TabChangeEventArgs(_Tabs[tab]));
		}

		protected virtual void OnTabChange(TabChangeEventArgs e)
		{
			if(TabChange!=null) TabChange(this, e);
		}
		#endregion
	}
}
