/*
 * Virtual list view that shows one article's price list entries. It holds no row objects and asks
 * GetItemText for each row's texts when it needs them. ItemCount follows the assigned list, and
 * the selection property maps between row indexes and entries.
 */
using System.Drawing;
using System.Windows.Forms;
using DBAL;
using DBAL.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Artikel;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Konstante;
using Teslab.DoubleTextBox;
using Teslab.AutoScalePanel ;
using Teslab.OwnerDataListView ;

namespace DAL.Artikel.Forms
{
	public class PreislisteListView : Teslab.OwnerDataListView.OwnerDataListView
	{
		#region Update ItemCount
		public void UpdateItemCount() 
		{
			// Before the control is created the count is left alone. OnCreateControl calls this
			// again, so a list assigned earlier still shows.
			if(!Created) return  ;

			ItemCount= _PreislisteList==null ? 0 : _PreislisteList.Count ;
		}
		#endregion

		#region Spalten
		/// <summary>
		/// The three columns match the three texts that GetItemText returns for each row.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			AddColumn("Preisliste",100) ;
			AddColumn("Verkaufspreis",125,HorizontalAlignment.Right) ;
			AddColumn("Gültig ab",125) ;

			UpdateItemCount() ;
		}
		#endregion

		#region Daten
		private PreislisteList _PreislisteList=null;
		public PreislisteList PreislisteList
		{
			get	{return _PreislisteList;}
			set
			{
				_PreislisteList = value;
				UpdateItemCount() ;
			}
		}
		#endregion

		#region Properties
		public override void GetItemText(uint iItem, out string[] Texts, out int Image)
		{
			Texts=null; Image=-1 ;

			if(_PreislisteList==null) return ;

			PreislisteItem item=(PreislisteItem)_PreislisteList[(int)iItem] ;

			Texts=new string[3];
			Texts[0]=item.Preisliste.Bezeichnung;
			// The price always has two decimals, so 5 is shown as 5.00 with the current culture's
			// decimal separator.
			Texts[1]=item.Verkaufspreis.ToString("#0.00");
			Texts[2]=item.GültikkeitAb.ToShortDateString();
		}
		public PreislisteItem SelectedPreisliste
		{
			get	
			{
				if(_PreislisteList==null) return null ;

				int index=SelectedItem ;
				if(index==-1) return null;

				return (PreislisteItem)_PreislisteList[index];
			}
			set
			{
				if(_PreislisteList==null) return ;

				// Searches the list in order and selects the first row whose entry equals the
				// value. If none matches, the selection stays unchanged.
				for(int i=0;i<_PreislisteList.Count; ++i) 
				{
					if((PreislisteItem) _PreislisteList[i] ==  value) 
					{
						SelectedItem=i;
						return ;
					}
				}
			}
		}
		#endregion
	}
}
