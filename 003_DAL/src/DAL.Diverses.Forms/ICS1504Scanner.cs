using System;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Der Barcodescanner Symbol CS1504, wie BarcodeCS1504Einlesen ihn braucht: die gespeicherten
	/// Barcodes auslesen und danach im Gerät löschen
	/// </summary>
	public interface ICS1504Scanner
	{
		/// <summary>
		/// Die im Scanner gespeicherten Barcodes, einer je Scan
		/// </summary>
		string[] Auslesen();

		/// <summary>
		/// Löscht die gespeicherten Barcodes im Scanner
		/// </summary>
		void Löschen();
	}
}
