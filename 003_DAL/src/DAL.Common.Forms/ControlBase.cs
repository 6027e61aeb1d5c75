using System;
using System.Collections;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Basis aller Bildschirme: Überschrift, Programmkennung, Menüpunkte mit Tastenkürzeln
	/// und die Datenbindung der Eingabefelder an den aktuellen Datensatz.
	/// </summary>
	public class ControlBase : UserControl
	{
		private string _HeaderText="";
		private string _ProgID="";
		private ArrayList _MenuItems=new ArrayList();

		public string HeaderText
		{
			get { return _HeaderText; }
			set { _HeaderText=value; }
		}

		public string ProgID
		{
			get { return _ProgID; }
			set { _ProgID=value; }
		}

		/// <summary>
		/// Bildschirme mit ControlPrint lassen sich drucken
		/// </summary>
		public bool Printable
		{
			get { return this is ControlPrint; }
		}

		/// <summary>
		/// Die Menüpunkte des Bildschirms für das Hauptmenü
		/// </summary>
		public MenuItem[] MenuItems
		{
			get { return (MenuItem[])_MenuItems.ToArray(typeof(MenuItem)); }
		}

		public void AddMenuItem(string Text, EventHandler Handler, Shortcut Shortcut)
		{
			AddMenuItem(new MenuItem(Text,Handler,Shortcut));
		}

		/// <summary>
		/// Fügt den Menüpunkt an; ein übernommener Punkt mit demselben Text (MergeMenu) weicht ihm
		/// </summary>
		public void AddMenuItem(MenuItem Item)
		{
			for(int i=_MenuItems.Count-1;i>=0;i--)
				if(((MenuItem)_MenuItems[i]).Text==Item.Text)
					_MenuItems.RemoveAt(i);
			_MenuItems.Add(Item);
		}

		/// <summary>
		/// Übernimmt die Menüpunkte eines anderen Bildschirms (z.B. der Maske, zu der diese Seite gehört)
		/// </summary>
		public void MergeMenu(ControlBase Control)
		{
			foreach(MenuItem item in Control.MenuItems)
				AddMenuItem(item.CloneMenu());
		}

		/// <summary>
		/// Klickt den Menüpunkt des Bildschirms mit dem Text; hat er keinen, den Menüpunkt des Hauptfensters
		/// mit dieser ID (z.B. "Stammdaten.Adressen")
		/// </summary>
		public void PerformMenuItemClick(string Text)
		{
			bool gefunden=false;
			foreach(MenuItem item in _MenuItems)
				if(item.Text==Text)
				{
					item.PerformClick();
					gefunden=true;
				}
			Form form=FindForm();
			if(!gefunden && form!=null && form.Menu!=null)
				PerformMenuItemClick(form.Menu.MenuItems,Text);
		}

		private static void PerformMenuItemClick(Menu.MenuItemCollection Items, string ID)
		{
			foreach(MenuItem item in Items)
				if(ID.Equals(item.Tag))
					item.PerformClick();
				else
					PerformMenuItemClick(item.MenuItems,ID);
		}

		/// <summary>
		/// Die Tastenkürzel der Menüpunkte wirken, solange der Bildschirm den Fokus hat.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			foreach(MenuItem item in _MenuItems)
				if(item.Shortcut!=Shortcut.None && (Keys)item.Shortcut==keyData && item.Enabled)
				{
					item.PerformClick();
					return true;
				}
			return base.ProcessCmdKey(ref msg,keyData);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			InitViewLists();
		}

		/// <summary>
		/// Das Hauptfenster zeigt den Bildschirm; e ist das Ereignis, mit dem er gewählt wurde
		/// (z.B. WiederholungsdruckEventArg mit der Belegart)
		/// </summary>
		public virtual void Aktivieren(EventArgs e)
		{
		}

		/// <summary>
		/// Füllt die Auswahllisten des Bildschirms
		/// </summary>
		public virtual void InitViewLists()
		{
		}

		/// <summary>
		/// Bindet die Eingabefelder an den aktuellen Datensatz; false, wenn es keinen gibt
		/// </summary>
		public virtual bool BindToData()
		{
			return false;
		}

		/// <summary>
		/// Aktiviert die Felder passend zum aktuellen Datensatz
		/// </summary>
		public virtual void UpdateView()
		{
		}

		/// <summary>
		/// UpdateView als Ereignisbehandlung (z.B. nach einer Auswahl)
		/// </summary>
		public void UpdateView(object sender, EventArgs e)
		{
			UpdateView();
		}

		/// <summary>
		/// Bindet neu an den aktuellen Datensatz; ein leeres Feld schreibt null in den Datensatz
		/// </summary>
		public void SetupDataBindings()
		{
			ClearDataBindings();
			BindToData();
			foreach(Control c in AllControls(this))
				foreach(Binding b in c.DataBindings)
					b.DataSourceNullValue=null;
		}

		/// <summary>
		/// Löst die Bindungen; unter Mono bleibt eine entfernte Bindung am Validating ihres Feldes hängen,
		/// daher schreibt und liest sie vorher nichts mehr (sonst gingen die Eingaben auch in den alten Datensatz)
		/// </summary>
		public virtual void ClearDataBindings()
		{
			foreach(Control c in AllControls(this))
			{
				foreach(Binding b in c.DataBindings)
				{
					b.DataSourceUpdateMode=DataSourceUpdateMode.Never;
					b.ControlUpdateMode=ControlUpdateMode.Never;
				}
				c.DataBindings.Clear();
			}
		}

		/// <summary>
		/// Schreibt die Eingaben in den Datensatz
		/// </summary>
		public virtual void EndCurrentEdit()
		{
			foreach(Control c in AllControls(this))
				foreach(Binding b in c.DataBindings)
					b.WriteValue();
		}

		/// <summary>
		/// Verwirft die Eingaben und zeigt wieder den Datensatz
		/// </summary>
		public virtual void CancelCurrentEdit()
		{
			foreach(Control c in AllControls(this))
				foreach(Binding b in c.DataBindings)
					b.ReadValue();
		}

		private static IEnumerable AllControls(Control Parent)
		{
			ArrayList list=new ArrayList();
			foreach(Control c in Parent.Controls)
			{
				list.Add(c);
				if(!(c is ControlBase))
					list.AddRange((ICollection)AllControls(c));
			}
			return list;
		}
	}
}
