// Stand-in für den Barcodescanner Symbol CS1504 an einer seriellen Schnittstelle (mit dem Treiber
// csp2.dll, den es hier nicht gibt). Der Speicher des Scanners ist die Textdatei CS1504-COM<n>.txt
// neben dem Programm, ein Barcode je Zeile: wer "scannt", schreibt seine Barcodes dort hinein.
using System;
using System.IO;

namespace DAL.Diverses.Forms
{
	public class CS1504Scanner
	{
		private string _Datei;

		/// <summary>
		/// Der Scanner an COM1, COM2 … (ComPort 1, 2 …)
		/// </summary>
		public CS1504Scanner(int ComPort)
		{
			_Datei=Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"CS1504-COM"+ComPort+".txt");
		}

		/// <summary>
		/// Die im Scanner gespeicherten Barcodes, einer je Scan
		/// </summary>
		public string[] Auslesen()
		{
			if(!File.Exists(_Datei))
				throw new Exception("Der Scanner an "+Path.GetFileNameWithoutExtension(_Datei).Substring(7)+" antwortet nicht.");
			return Array.FindAll(File.ReadAllLines(_Datei),z => z.Trim()!="");
		}

		/// <summary>
		/// Löscht die gespeicherten Barcodes im Scanner
		/// </summary>
		public void Löschen()
		{
			File.WriteAllText(_Datei,"");
		}
	}
}
