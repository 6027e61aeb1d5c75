/*
 * Shows a modal picker around a list view whose type is given at construction and created by
 * reflection. Double-clicking an entry and clicking OK run the same handler, which closes with
 * DialogResult.OK only while an entry is selected. Abbrechen or Escape closes with Cancel, and the
 * caller reads the chosen entry through DALItemListView after ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Auswahl eines Eintrags aus einer DALItemListView des gegebenen Typs; Doppelklick oder OK übernimmt ihn.
	/// </summary>
	public class DALItemViewSelectDialog : Form
	{
		private DALItemListView _DALItemListView;

		public DALItemViewSelectDialog(Type ListViewType)
		{
			// The type needs a public parameterless constructor and must derive from
			// DALItemListView, otherwise CreateInstance or the cast throws.
			_DALItemListView=(DALItemListView)Activator.CreateInstance(ListViewType);
			_DALItemListView.Dock=DockStyle.Fill;
			_DALItemListView.DALItemDblClick+=new EventHandler(ButtonOK_Click);
			Button ok=new Button();
			ok.Text="OK";
			ok.Click+=new EventHandler(ButtonOK_Click);
			Button abbrechen=new Button();
			abbrechen.Text="Abbrechen";
			abbrechen.DialogResult=DialogResult.Cancel;
			FlowLayoutPanel buttons=new FlowLayoutPanel();
			buttons.FlowDirection=FlowDirection.RightToLeft;
			buttons.Dock=DockStyle.Bottom;
			buttons.Height=36;
			buttons.Controls.Add(abbrechen);
			buttons.Controls.Add(ok);
			Controls.Add(_DALItemListView);
			Controls.Add(buttons);
			AcceptButton=ok;
			CancelButton=abbrechen;
			ClientSize=new Size(640,400);
			StartPosition=FormStartPosition.CenterParent;
			Text="Auswahl";
		}

		public DALItemListView DALItemListView
		{
			get { return _DALItemListView; }
		}

		/// <summary>
		/// Zeile, die beim Öffnen gewählt ist
		/// </summary>
		public int SelectedRow
		{
			get { return _DALItemListView.SelectedItem; }
			set { _DALItemListView.SelectedItem=value; }
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// With nothing selected, OK and double-click do nothing and the dialog stays open.
			if(_DALItemListView.SelectedDALItemView==null)
				return;
			DialogResult=DialogResult.OK;
			Close();
		}
	}
}
