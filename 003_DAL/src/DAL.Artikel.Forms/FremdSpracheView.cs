using DAL.Stammdaten;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Virtual list view that reads its rows on demand from a FremdSpracheList.
	/// </summary>
	public class FremdSpracheView : Teslab.OwnerDataListView.OwnerDataListView
	{
		FremdSpracheList _FremdSpracheList = null;



		// misc stuff
		public void UpdateItemCount()
		{
			// Before the handle exists the count is set later by OnCreateControl.
			if(!Created)
				return;
			ItemCount = ( _FremdSpracheList == null ? 0 : _FremdSpracheList.Count );
		}

		// properties
		public FremdSpracheList FremdSpracheList
		{
			get
			{
				return _FremdSpracheList;
			}
			set
			{
				_FremdSpracheList = value;
				UpdateItemCount();
			}
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// Column order must match the Texts indices in GetItemText.
			AddColumn("Sprache", 100);
			AddColumn("Bezeichnung", 350, System.Windows.Forms.HorizontalAlignment.Left);
			AddColumn("Verpackungs-ME", 100);
			AddColumn("Verrechnungs-ME", 100);

			UpdateItemCount();
		}

		/// <summary>
		/// Returns the column texts for a specific list item.
		/// </summary>
		/// <param name="iItem">The index of the item to get the texts for.</param>
		/// <param name="Texts">Value to receive the texts, or null if there is no list.</param>
		/// <param name="Image">Value to receive the image index, always -1.</param>
		public override void GetItemText(uint iItem, out string[] Texts, out int Image)	
		{	
			Texts = null;
			Image = -1;
			if(_FremdSpracheList == null)
				return;

			FremdSpracheItem FremdSpracheitem = (FremdSpracheItem) _FremdSpracheList[(int) iItem];

			Texts = new string[4];
			Texts[0] = FremdSpracheitem . Sprache.Bezeichnung;
			Texts[1] = FremdSpracheitem . Bezeichnung;
			Texts[2] = FremdSpracheitem . VerpackungsmengeEinheit;
			Texts[3] = FremdSpracheitem . VerrechnungsmengeEinheit;
		}

		public FremdSpracheItem SelectedFremdsprache
		{
			get 
			{
				if(_FremdSpracheList == null)
					return null;

				int idx = SelectedItem;
				// -1 means no row is selected.
				if(idx == -1)
					return null;

				return (FremdSpracheItem) _FremdSpracheList[idx];
			}
			set
			{
				if(_FremdSpracheList == null)
					return;
				// Matches by reference; a value not in the list leaves the selection unchanged.
				for(int i = 0; i < _FremdSpracheList.Count; i ++)
				{
					if(((FremdSpracheItem) _FremdSpracheList[i]) == value)
					{
						SelectedItem = i;
						return;
					}
				}
			}
		}
	}
}
