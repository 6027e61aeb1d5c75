using System;
using Teslab.DoubleTextBox;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Eingabe eines Preises: eine DoubleTextBox mit zwei Nachkommastellen
	/// </summary>
	public class PreisTextBox : DoubleTextBox
	{
		public PreisTextBox()
		{
			Decimal=2;
		}
	}
}
