/*
 * A ComboBox that presents its base class's DAL item view list and selection as constants, and
 * lets callers read or pick an entry by its Wert or Nummer. When nothing is selected, the getters
 * return "" or -1. The setters scan Items in order and select the first match. If no item matches,
 * or the scan throws, they fall back to index -1.
 */
using System;
using System.Windows.Forms; 

namespace DAL.Konstante.Forms
{
	/// <summary>
	/// Combobox zur Auswahl einer DAL-Konstanten 
	/// </summary>
	public class ComboBoxKonstante : DAL.Common.Forms.ComboBoxDALItemView
	{    
		public KonstantenViewList Konstanten
		{
			get{return (KonstantenViewList)DALItemViewList;}
			set{DALItemViewList = value;}
		}
		public KonstantenItemView SelectedKonstante
		{
			get{return SelectedDALItemView as KonstantenItemView;}
			set{SelectedDALItemView = value;}
		}
		public string SelectedKonstanteWert
		{
			get
			{
				return (SelectedIndex == -1)? "": ((KonstantenItemView)Items[SelectedIndex]).Wert;
			}
			set 
			{
				try
				{   
					// With duplicate Wert values, the lowest index wins because the loop returns
					// on its first hit.
					for(int i=0;i<Items.Count;i++)
						if(((KonstantenItemView)Items[i]).Wert == value)
						{
							SelectedIndex = i;
							return;
						}
				}
				catch(Exception){}
				SelectedIndex = -1;
			}
		}
		public int SelectedKonstanteNummer
		{
			get
			{
				return (SelectedIndex == -1)? -1: ((KonstantenItemView)Items[SelectedIndex]).Nummer;
			}
			set 
			{
				try
				{   
					for(int i=0;i<Items.Count;i++)
						if(((KonstantenItemView)Items[i]).Nummer == value)
						{
							SelectedIndex = i;
							return;
						}
				}
				catch(Exception){}
				SelectedIndex = -1;
			}
		}
	}
} 
