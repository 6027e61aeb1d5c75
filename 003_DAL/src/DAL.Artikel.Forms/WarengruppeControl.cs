using System;
using System.Windows.Forms;
using DAL.Konstante;
using DAL.Konstante.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Auswahl einer Warengruppe (DefaultValue z.B. "alle Warengruppen"); darunter die
	/// Warengruppe des gewählten Artikels (WarengruppeString)
	/// </summary>
	public class WarengruppeControl : UserControl
	{
		private ComboBoxKonstante _ComboBox=new ComboBoxKonstante();
		private Label _Label=new Label();

		public WarengruppeControl()
		{
			_ComboBox.Dock=DockStyle.Top;
			_Label.Dock=DockStyle.Fill;
			Controls.Add(_Label);
			Controls.Add(_ComboBox);
		}

		public KonstantenViewList Warengruppen
		{
			get { return _ComboBox.Konstanten; }
			set { _ComboBox.Konstanten=value; }
		}

		public KonstantenItemView DefaultValue
		{
			get { return _ComboBox.DefaultValue as KonstantenItemView; }
			set { _ComboBox.DefaultValue=value; }
		}

		public KonstantenItemView Warengruppe
		{
			get { return _ComboBox.SelectedKonstante; }
			set { _ComboBox.SelectedKonstante=value; }
		}

		/// <summary>
		/// Warengruppe des Artikels der Kondition
		/// </summary>
		public string WarengruppeString
		{
			set { _Label.Text=value; }
		}
	}
}
