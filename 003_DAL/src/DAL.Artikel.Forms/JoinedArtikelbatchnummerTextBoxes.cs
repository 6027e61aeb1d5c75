/*
 * Keeps several batch-number text boxes showing the same batch item and, optionally, a label with
 * that item's text. Each box's ArtikelbatchnummerChanged is routed to one handler. The handler
 * copies the new view into the other boxes, raises the change again with this object as sender,
 * and updates the label only when the args carry a view. Setters write to every box, while getters
 * read only the first box, so the array needs at least one element and the boxes are expected to
 * stay in step.
 */
using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Artikel.Forms
{
	public class JoinedArtikelbatchnummerTextBoxes
	{
		private TextBoxArtikelbatchnummer[] _ArtikelbatchnummerTextboxes;
		/// <summary>
		/// Optional; left untouched when null.
		/// </summary>
		public Label _ArtikelbatchnummerInfoLabel;

		public event EventHandler ArtikelbatchnummerChanged;

        public JoinedArtikelbatchnummerTextBoxes(TextBoxArtikelbatchnummer first, TextBoxArtikelbatchnummer sec)
            : this(new TextBoxArtikelbatchnummer[] { first, sec })
        { }

        public JoinedArtikelbatchnummerTextBoxes(TextBoxArtikelbatchnummer first, TextBoxArtikelbatchnummer sec, Label ArtikelbatchnummerInfoLabel)
            : this(new TextBoxArtikelbatchnummer[] { first, sec }, ArtikelbatchnummerInfoLabel)
        { }

        public JoinedArtikelbatchnummerTextBoxes(TextBoxArtikelbatchnummer[] ArtikelbatchnummerTextboxes) : this(ArtikelbatchnummerTextboxes, null) { }

		/// <summary>
		/// Subscribes once per box; passing the same box twice would make it call the handler twice
		/// per change.
		/// </summary>
		public JoinedArtikelbatchnummerTextBoxes(TextBoxArtikelbatchnummer[] ArtikelbatchnummerTextboxes, Label ArtikelbatchnummerInfoLabel)
		{
			_ArtikelbatchnummerInfoLabel = ArtikelbatchnummerInfoLabel;
			_ArtikelbatchnummerTextboxes = ArtikelbatchnummerTextboxes;
			foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
				ArtikelbatchnummerTextbox.ArtikelbatchnummerChanged += new  EventHandler(ArtikelbatchnummerChangedHandler);
		}


		/// <summary>
		/// Assigning the boxes' view does not raise their change event, so no handler runs as a
		/// side effect.
		/// </summary>
		public ArtikelBatchnummerItemView ArtikelbatchnummerView
		{
			get
			{
				return _ArtikelbatchnummerTextboxes[0].ArtikelBatchnummerItemView;
			}
			set
			{
				foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
					ArtikelbatchnummerTextbox.ArtikelBatchnummerItemView = value;
				if (_ArtikelbatchnummerInfoLabel != null)
					_ArtikelbatchnummerInfoLabel.Text = value.ToString();
			}
		}

		/// <summary>
		/// Boxes that already hold a view keep it; only empty boxes take the default. The label
		/// then shows the first box's effective view, which falls back to the default.
		/// </summary>
		public ArtikelBatchnummerItemView DefaultValue
		{
			get
			{
				return _ArtikelbatchnummerTextboxes[0].DefaultValue;
			}
			set
			{
				foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
					ArtikelbatchnummerTextbox.DefaultValue = value;
				if (_ArtikelbatchnummerInfoLabel != null && ArtikelbatchnummerView != null)
					_ArtikelbatchnummerInfoLabel.Text = ArtikelbatchnummerView.ToString();
			}
		}

		/// <summary>
		/// Shared as the source for each box's search dialog and Return-key lookup.
		/// </summary>
		public ArtikelBatchnummerViewList ArtikelBatchnummerViewList
		{
			get
			{
				return _ArtikelbatchnummerTextboxes[0].ArtikelBatchnummerViewList;
			}
			set
			{
				foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
					ArtikelbatchnummerTextbox.ArtikelBatchnummerViewList = value;
			}
		}
        /// <summary>
        /// Copied to every box; the getter reports the first box's list.
        /// </summary>
        public ArtikelBatchnummerViewList FilteredArtikelBatchnummerViewList
        {
            get
            {
                return _ArtikelbatchnummerTextboxes[0].FilteredArtikelBatchnummerViewList;
            }
            set
            {
                foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
                    ArtikelbatchnummerTextbox.FilteredArtikelBatchnummerViewList = value;
            }
        }

        /// <summary>
        /// Expects ArtikelBatchnummerChangedEventArgs, as raised by TextBoxArtikelbatchnummer. When
        /// a new number was typed, the args carry only text and a null view, so the other boxes are
        /// set to null and show empty text.
        /// </summary>
        public void ArtikelbatchnummerChangedHandler(object sender, EventArgs e)
        {
            ArtikelBatchnummerChangedEventArgs ce = (ArtikelBatchnummerChangedEventArgs)e;
            foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
                if (ArtikelbatchnummerTextbox != sender)
                    ArtikelbatchnummerTextbox.ArtikelBatchnummerItemView = ce.ArtikelBatchnummerView;
            // Listeners receive this object as sender but the original args, so they can still
            // read the typed number.
            if (ArtikelbatchnummerChanged != null)
                ArtikelbatchnummerChanged(this, e);
            // Skipped for text-only args, so the label keeps its previous text.
            if (_ArtikelbatchnummerInfoLabel != null && ce.ArtikelBatchnummerView != null)
                _ArtikelbatchnummerInfoLabel.Text = ce.ArtikelBatchnummerView.ToString();
        }

		/// <summary>
		/// Enables or disables all boxes together.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return _ArtikelbatchnummerTextboxes[0].Enabled;
			}
			set
			{
				foreach (TextBoxArtikelbatchnummer ArtikelbatchnummerTextbox in _ArtikelbatchnummerTextboxes)
					ArtikelbatchnummerTextbox.Enabled = value;
			}
		}

	}
}
