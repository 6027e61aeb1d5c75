/*
 * Keeps several article text boxes showing the same article and, optionally, a label with that
 * article's text. The constructor subscribes to each box's ArtikelChanged. When one box reports a
 * change, the other boxes are set to the new article, the change is raised again with this object
 * as sender, and the label is refreshed. Setters push values into every box, while getters read
 * only the first box, so at least one box is required.
 */
using System;
using System.Windows.Forms;

using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	public class JoinedArtikelTextBoxes
	{
		private TextBoxArtikel[] _ArtikelTextboxes;
		/// <summary>
		/// Optional; every update checks it for null first.
		/// </summary>
		public Label _ArtikelInfoLabel;

		public event EventHandler ArtikelChanged;

        public JoinedArtikelTextBoxes(TextBoxArtikel first, TextBoxArtikel sec) : this (new TextBoxArtikel[]{first, sec}) {}

        public JoinedArtikelTextBoxes(TextBoxArtikel first, TextBoxArtikel sec, Label ArtikelInfoLabel) : this (new TextBoxArtikel[]{first, sec}, ArtikelInfoLabel) {}

        public JoinedArtikelTextBoxes(TextBoxArtikel[] ArtikelTextboxes) : this (ArtikelTextboxes, null){ }

		public JoinedArtikelTextBoxes(TextBoxArtikel[] ArtikelTextboxes, Label ArtikelInfoLabel)
		{
			_ArtikelInfoLabel = ArtikelInfoLabel;
			_ArtikelTextboxes = ArtikelTextboxes;
			foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
				ArtikelTextbox.ArtikelChanged += new  EventHandler(ArtikelChangedHandler);
		}


		/// <summary>
		/// Setting the boxes' value does not raise their ArtikelChanged, so this setter never
		/// triggers ArtikelChangedHandler.
		/// </summary>
		public ArtikelItemView ArtikelView
		{
			get
			{
				return _ArtikelTextboxes[0].ArtikelItemView;
			}
			set
			{
				foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
					ArtikelTextbox.ArtikelItemView = value;
				if (_ArtikelInfoLabel != null)
					_ArtikelInfoLabel.Text = value.ToString();
			}
		}                                               

		/// <summary>
		/// A box adopts the default only if it holds no article of its own yet; the label is then
		/// refreshed from the first box.
		/// </summary>
		public ArtikelItemView DefaultValue
		{
			get
			{
				return _ArtikelTextboxes[0].DefaultValue;
			}
			set
			{
				foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
					ArtikelTextbox.DefaultValue = value;
				if (_ArtikelInfoLabel != null && ArtikelView != null)
					_ArtikelInfoLabel.Text = ArtikelView.ToString();
			}
		}

		public ArtikelViewList ArtikelViewList
		{
			get
			{
				return _ArtikelTextboxes[0].ArtikelViewList;
			}
			set
			{
				foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
					ArtikelTextbox.ArtikelViewList = value;
			}
		}
        public ArtikelViewList FilteredArtikelViewList
        {
            get
            {
                return _ArtikelTextboxes[0].FilteredArtikelViewList;
            }
            set
            {
                foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
                    ArtikelTextbox.FilteredArtikelViewList = value;
            }
        }

        /// <summary>
        /// Expects ArtikelChangedEventArgs, as raised by TextBoxArtikel. The sender is skipped
        /// because it already shows the new value, and the setter used here raises no further
        /// events, so the boxes cannot loop.
        /// </summary>
        public void ArtikelChangedHandler(object sender, EventArgs e)
        {
            ArtikelChangedEventArgs ce = (ArtikelChangedEventArgs)e;
            foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
                if (ArtikelTextbox != sender)
                    ArtikelTextbox.ArtikelItemView = ce.ArtikelView;
            // Raised again with this object as sender and the original args.
            if (ArtikelChanged != null)
                ArtikelChanged(this, e);
            if (_ArtikelInfoLabel != null)
                _ArtikelInfoLabel.Text = ce.ArtikelView.ToString();
        }

		/// <summary>
		/// Enables or disables all boxes together.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return _ArtikelTextboxes[0].Enabled;
			}
			set
			{
				foreach (TextBoxArtikel ArtikelTextbox in _ArtikelTextboxes)
					ArtikelTextbox.Enabled = value;
			}
		}

	}
}
