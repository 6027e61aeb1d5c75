using System;
using System.Drawing;
using System.Windows.Forms;
using Teslab.OwnerDataListView;
using DAL.Kontakte;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Summary description for AktivitätDetailListView.
	/// </summary>
	public class AktivitätDetailListView : OwnerDataListView
	{
		/// <summary>
		/// Does nothing before the control is created; OnCreateControl calls it again, so a list
		/// set earlier is counted then. A null list gives zero rows.
		/// </summary>
		public void UpdateItemCount ()
		{
			if (!Created)
				return;

			ItemCount	= _AktivitätList == null ? 0 : _AktivitätList.Count;
		}

		// ---------------------------------------------------------------
		// --- Properties
		// ---------------------------------------------------------------

		public Aktivitäten.AktivitätenList AktivitätenList
		{
			get
			{
				return _AktivitätList;
			}
			set
			{
				// Only the count is refreshed; after the list changes in place, reassign it or
				// call UpdateItemCount.
				_AktivitätList	= value;
				UpdateItemCount	();
			}
		}

		private		Aktivitäten.AktivitätenList		_AktivitätList	=	null;

		// ---------------------------------------------------------------
		// --- Callbacks
		// ---------------------------------------------------------------

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Column order must match the Texts indices filled in GetItemText.
			AddColumn ("Erfasser"      , 100);
			AddColumn ("Termin"        ,  80, HorizontalAlignment.Right);
			AddColumn ("KW"            ,  50, HorizontalAlignment.Right);
			AddColumn ("Aktivität"     , 100);
			AddColumn ("Verantwortlicher", 125);
			AddColumn ("Bemerkung"     , 300);
			AddColumn ("Status"        , 100);

			UpdateItemCount();
		}

		public override void GetItemText(uint iItem, out string[] Texts, out int Image)
		{
			Texts	= null;
			Image	= -1;

			if (_AktivitätList == null) return;

			// iItem must be below the list count, and Erfasser and Verantwortlicher must be
			// non-null.
			Aktivitäten.AktivitätenItem sr = (Aktivitäten.AktivitätenItem)_AktivitätList[(int)iItem];

			Texts		= new string[7];

			Texts [0]	= sr.Erfasser.Name;
			Texts [1]	= sr.Termin.ToShortDateString ();
			Texts [2]	= sr.TerminKalenderWoche.ToString ();
			Texts [3]	= sr.Beschreibung;
			Texts [4]	= sr.Verantwortlicher.Name;
			Texts [5]	= sr.Bemerkung;
			Texts [6]	= sr.Status.ToString();
		}

		/// <summary>
		/// Gets or sets the activity at the currently selected position.
		/// </summary>
		/// <remarks>
		/// If the given activity cannot be found, the selection is left unchanged.
		/// </remarks>
		public Aktivitäten.AktivitätenItem SelectedAktivität
		{
			get
			{
				if (_AktivitätList == null)
					return null;

				// -1 means no row is selected.
				int	Index	=	SelectedItem;

				if (Index == -1)
					return null;

				return (Aktivitäten.AktivitätenItem)_AktivitätList[Index];
			}
			set
			{
				if (_AktivitätList == null) return;

				// Compared with ==, unlike SelectedAktivitätView which matches by ID; the first
				// match wins.
				for (int i = 0 ; i < _AktivitätList.Count; i++)
					if ((Aktivitäten.AktivitätenItem)_AktivitätList[i] == value)
					{
						SelectedItem = i;
						return;
					}
			}
		}

		/// <summary>
		/// Selects the activity with the ID of the given activity view.
		/// </summary>
		/// <remarks>
		/// If no activity with that ID can be found, the selection is left unchanged.
		/// </remarks>
		public Aktivitäten.AktivitätenItemView SelectedAktivitätView
		{
			set
			{
				if (value == null)
					return;

				if (_AktivitätList == null) return;

				for (int i = 0 ; i < _AktivitätList.Count; i++)
					if (((Aktivitäten.AktivitätenItem)_AktivitätList[i]).ID == value.ID)
					{
						SelectedItem = i;
						return;
					}
			}
		}
	}
}
