/*
 * Couples two TextBoxKontakt fields so that they show the same contact, and optionally shows that
 * contact's text in a label. The setters write to both boxes, while the getters read only from the
 * first. When either box raises KontaktChanged, the handler copies the contact into the other box,
 * raises the event again from this object with the same arguments, and refreshes the label.
 */
using System;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Summary description for JoinedKontaktTextBoxes.
	/// </summary>
	public class JoinedKontaktTextBoxes
	{
		public event EventHandler KontaktChanged;

		private TextBoxKontakt _First;
		private TextBoxKontakt _Second;
        public System.Windows.Forms.Label _KundenInfoLabel;
        
		public JoinedKontaktTextBoxes(TextBoxKontakt First, TextBoxKontakt Second) : this (First, Second, null)
        {
        }

        public JoinedKontaktTextBoxes(TextBoxKontakt First, TextBoxKontakt Second, System.Windows.Forms.Label KundenInfoLabel)
		{
            _KundenInfoLabel = KundenInfoLabel;
			_First = First;
			_Second = Second;

			// Both boxes share one handler, which uses sender to tell which box changed.
			_First.KontaktChanged+=new EventHandler(this.KontaktChangedHandler);
			_Second.KontaktChanged+=new EventHandler(this.KontaktChangedHandler);
		}

		public KontakteItemView KontaktView
		{
			get { return _First.KontaktView; }
			set 
			{
				_First.KontaktView = value;
				_Second.KontaktView = value;
                // The label shows the contact's ToString, or is cleared when the value is null.
                if (_KundenInfoLabel != null) _KundenInfoLabel.Text = value == null ? String.Empty : value.ToString();
			}
		}

		public KontakteItemView DefaultValue
		{
			get { return _First.DefaultValue; }
			set 
			{
				_First.DefaultValue = value; 
				_Second.DefaultValue = value;
                // KontaktView falls back to the first box's default, so setting only a default can
                // already fill the label.
                if (_KundenInfoLabel != null && KontaktView != null)
                    _KundenInfoLabel.Text = KontaktView.ToString();
			}
		}


		public KontakteViewList KontakteViewList
		{
			get { return _First.KontakteViewList; }
			set 
			{
				_First.KontakteViewList = value;
				_Second.KontakteViewList = value;
			}
		}

		public void KontaktChangedHandler(object sender, EventArgs e)
		{
			KontaktChangedEventArgs args = (KontaktChangedEventArgs) e;
			// Setting KontaktView on the other box only updates its text and tooltip and raises no
			// event of its own, so changes do not bounce back and forth between the two boxes.
			if (sender == _First)
				_Second.KontaktView = args.KontaktView;
			else
				_First.KontaktView = args.KontaktView;

			if (KontaktChanged != null)
				KontaktChanged(this, e);

            if (_KundenInfoLabel != null)
                _KundenInfoLabel.Text = args.KontaktView.ToString();
		}

        public bool Enabled
        {
            get { return _First.Enabled; }
            set 
            {
                _First.Enabled = value; 
                _Second.Enabled = value; 
            }
        }

	}

}
