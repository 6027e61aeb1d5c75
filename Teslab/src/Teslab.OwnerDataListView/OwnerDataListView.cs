using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.OwnerDataListView
{
	/// <summary>
	/// Listenansicht, die ihre Zeilen nicht selbst hält: sie kennt nur die Anzahl (ItemCount) und fragt
	/// die Texte jeder sichtbaren Zeile über GetItemText bei der abgeleiteten Klasse ab. Enthält eine
	/// ListView im virtuellen Modus, bietet selbst aber keine Spalten-Auflistung an.
	/// </summary>
	public class OwnerDataListView : UserControl
	{
		private ListView _ListView;
		private int _ItemCount=0;

		/// <summary>Wird ausgelöst, wenn sich die gewählte Zeile ändert.</summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>Wird bei einem Doppelklick mit der linken Maustaste auf eine Zeile ausgelöst.</summary>
		public event EventHandler LButtonDblClick;

		/// <summary>Wird beim Klick auf einen Spaltenkopf ausgelöst (zum Sortieren).</summary>
		public event ColumnClickEventHandler ColumnClick;

		public OwnerDataListView()
		{
			_ListView=new ListView();
			_ListView.Dock=DockStyle.Fill;
			_ListView.View=View.Details;
			_ListView.FullRowSelect=true;
			_ListView.HideSelection=false;
			_ListView.MultiSelect=false;
			_ListView.GridLines=false;
			_ListView.VirtualMode=true;
			_ListView.VirtualListSize=0;
			_ListView.RetrieveVirtualItem+=new RetrieveVirtualItemEventHandler(ListView_RetrieveVirtualItem);
			_ListView.SelectedIndexChanged+=new EventHandler(ListView_SelectedIndexChanged);
			_ListView.MouseDoubleClick+=new MouseEventHandler(ListView_MouseDoubleClick);
			_ListView.ColumnClick+=new ColumnClickEventHandler(ListView_ColumnClick);
			_ListView.KeyDown+=new KeyEventHandler(ListView_KeyDown);
			Controls.Add(_ListView);
		}

		#region Spalten
		/// <summary>Fügt eine linksbündige Spalte hinzu.</summary>
		public void AddColumn(string Text, int Width)
		{
			AddColumn(Text, Width, HorizontalAlignment.Left);
		}

		/// <summary>Fügt eine Spalte mit der angegebenen Ausrichtung hinzu.</summary>
		public void AddColumn(string Text, int Width, HorizontalAlignment Alignment)
		{
			_ListView.Columns.Add(Text, Width, Alignment);
		}
		#endregion

		#region Daten
		/// <summary>Anzahl der Zeilen; beim Setzen werden alle Zeilen neu abgefragt.</summary>
		[DefaultValue(0)]
		public int ItemCount
		{
			get { return _ItemCount; }
			set
			{
				int selected=SelectedItem;
				_ItemCount=Math.Max(0, value);
				_ListView.BeginUpdate();
				try
				{
					if(selected>=_ItemCount) _ListView.SelectedIndices.Clear();
					_ListView.VirtualListSize=_ItemCount;
				}
				finally
				{
					_ListView.EndUpdate();
				}
				_ListView.Invalidate();
			}
		}

		/// <summary>
		/// Liefert die Spaltentexte und den Bildindex (-1 = kein Bild) der Zeile iItem.
		/// Texts = null ergibt eine leere Zeile.
		/// </summary>
		public virtual void GetItemText(uint iItem, out string[] Texts, out int Image)
		{
			Texts=null;
			Image=-1;
		}

		/// <summary>
		/// Wie GetItemText, dazu ob die Zeile als aktiv (Enabled) oder ausgegraut angezeigt wird.
		/// </summary>
		public virtual void GetItemText(uint iItem, out string[] Texts, out int Image, out bool Enabled)
		{
			Enabled=true;
			GetItemText(iItem, out Texts, out Image);
		}

		private void ListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			string[] texts=null;
			int image=-1;
			bool enabled=true;
			// Zeilen jenseits von ItemCount (beim Verkleinern der Liste) gibt es nicht mehr
			if(e.ItemIndex<_ItemCount)
				GetItemText((uint)e.ItemIndex, out texts, out image, out enabled);

			ListViewItem item=new ListViewItem(texts!=null && texts.Length>0 ? texts[0] : "");
			int spalten=Math.Max(_ListView.Columns.Count, texts!=null ? texts.Length : 0);
			for(int i=1;i<spalten;++i)
				item.SubItems.Add(texts!=null && i<texts.Length && texts[i]!=null ? texts[i] : "");
			item.ImageIndex=image;
			if(!enabled) item.ForeColor=SystemColors.GrayText;
			e.Item=item;
		}
		#endregion

		#region Auswahl
		/// <summary>Index der gewählten Zeile, -1 = keine. Werte außerhalb der Liste werden nicht übernommen.</summary>
		[DefaultValue(-1)]
		public int SelectedItem
		{
			get { return _ListView.SelectedIndices.Count==0 ? -1 : _ListView.SelectedIndices[0]; }
			set
			{
				if(value<-1 || value>=_ItemCount) return;
				if(value==SelectedItem) return;

				_ListView.SelectedIndices.Clear();
				if(value==-1) return;

				_ListView.SelectedIndices.Add(value);
				_ListView.FocusedItem=_ListView.Items[value];
				_ListView.EnsureVisible(value);
			}
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			if(SelectedIndexChanged!=null) SelectedIndexChanged(this, e);
		}

		private void ListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedIndexChanged(e);
		}

		private void ListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if(e.Button!=MouseButtons.Left || _ListView.GetItemAt(e.X, e.Y)==null) return;
			if(LButtonDblClick!=null) LButtonDblClick(this, EventArgs.Empty);
		}

		private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if(ColumnClick!=null) ColumnClick(this, e);
		}

		private void ListView_KeyDown(object sender, KeyEventArgs e)
		{
			// Tasten der Liste gelten als Tasten dieses Steuerelements
			OnKeyDown(e);
		}
		#endregion

		#region Darstellung
		/// <summary>
		/// Hintergrundfarbe der Liste als RGB-Wert wie bei Windows (LVM_SETBKCOLOR): der Alphawert
		/// wird nicht beachtet, die Farbe ist immer deckend.
		/// </summary>
		public Color BkColor
		{
			get { return _ListView.BackColor; }
			set { _ListView.BackColor=Color.FromArgb(255, value); }
		}

		/// <summary>Bilder der Zeilen (ImageIndex aus GetItemText).</summary>
		[DefaultValue(null)]
		public ImageList ImageList
		{
			get { return _ListView.SmallImageList; }
			set { _ListView.SmallImageList=value; }
		}

		protected override void OnContextMenuChanged(EventArgs e)
		{
			base.OnContextMenuChanged(e);
			_ListView.ContextMenu=ContextMenu;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			_ListView.Focus();
		}
		#endregion
	}
}
