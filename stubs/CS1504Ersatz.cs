// Steht für den Barcodescanner Symbol CS1504 (DAL.Diverses.Forms.CS1504Scanner über csp2.dll an
// einer seriellen Schnittstelle), den es hier nicht gibt: hält die Barcodes, die der Scanner
// gespeichert hätte. Die Tests und ein Versuch von Hand setzen ihn in BarcodeCS1504Einlesen.Scanner ein.
using System;
using System.Collections.Generic;
using DAL.Diverses.Forms;

namespace GalleLin.Stubs
{
	public class CS1504Ersatz : ICS1504Scanner
	{
		private List<string> _Barcodes;

		public CS1504Ersatz(params string[] Barcodes)
		{
			_Barcodes=new List<string>(Barcodes);
		}

		public string[] Auslesen()
		{
			return _Barcodes.ToArray();
		}

		public void Löschen()
		{
			_Barcodes.Clear();
		}
	}
}
