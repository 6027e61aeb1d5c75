using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Der CS1504 an einer seriellen Schnittstelle, über csp2.dll von Symbol (liegt dem Scanner bei,
	/// nur unter Windows). Ein Barcode kommt als Paket: Länge, Symbologie, Zeichen, 4 Bytes Zeitstempel.
	/// </summary>
	public class CS1504Scanner : ICS1504Scanner
	{
		[DllImport("csp2.dll")] private static extern int cspInit(int nComPort);
		[DllImport("csp2.dll")] private static extern int cspRestore();
		[DllImport("csp2.dll")] private static extern int cspReadData();
		[DllImport("csp2.dll")] private static extern int cspClearBarCodes();
		[DllImport("csp2.dll")] private static extern int cspGetBarcode(byte[] szBarData, int nBarcodeNumber, int nMaxLength);

		private int _ComPort;

		/// <summary>
		/// Der Scanner an COM1, COM2 … (ComPort 1, 2 …)
		/// </summary>
		public CS1504Scanner(int ComPort)
		{
			_ComPort=ComPort;
		}

		public string[] Auslesen()
		{
			Öffnen();
			try
			{
				int anzahl=cspReadData();
				if(anzahl<0)
					throw new Exception("Der Scanner an COM"+_ComPort+" antwortet nicht (Fehler "+anzahl+").");
				string[] barcodes=new string[anzahl];
				byte[] paket=new byte[64];
				for(int i=0;i<anzahl;i++)
				{
					cspGetBarcode(paket,i,paket.Length);
					barcodes[i]=Encoding.ASCII.GetString(paket,2,paket[0]-5);
				}
				return barcodes;
			}
			finally
			{
				cspRestore();
			}
		}

		public void Löschen()
		{
			Öffnen();
			try
			{
				cspClearBarCodes();
			}
			finally
			{
				cspRestore();
			}
		}

		private void Öffnen()
		{
			if(cspInit(_ComPort-1)!=0)
				throw new Exception("Die Schnittstelle COM"+_ComPort+" lässt sich nicht öffnen.");
		}
	}
}
