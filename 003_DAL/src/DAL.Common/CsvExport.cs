using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DAL.Common
{
	/// <summary>
	/// Baut eine CSV-Datei Zeile für Zeile: AddRow beginnt eine Zeile, this[Feld] setzt einen Wert.
	/// Die Spalten stehen in der Reihenfolge, in der ihre Namen zum ersten Mal gesetzt wurden.
	/// </summary>
	public class CsvExport
	{
		private string _Trennzeichen;
		private bool _Trennzeichenzeile;
		private bool _Kopfzeile;
		private List<string> _Felder=new List<string>();
		private List<Dictionary<string,string>> _Zeilen=new List<Dictionary<string,string>>();

		/// <param name="Trennzeichen">Trennzeichen der Spalten</param>
		/// <param name="Trennzeichenzeile">true: erste Zeile "sep=…" für Excel</param>
		/// <param name="Kopfzeile">true: eine Zeile mit den Feldnamen vor den Daten</param>
		public CsvExport(string Trennzeichen, bool Trennzeichenzeile, bool Kopfzeile)
		{
			_Trennzeichen=Trennzeichen;
			_Trennzeichenzeile=Trennzeichenzeile;
			_Kopfzeile=Kopfzeile;
		}

		public void AddRow()
		{
			_Zeilen.Add(new Dictionary<string,string>());
		}

		/// <summary>
		/// Wert des Feldes in der zuletzt begonnenen Zeile
		/// </summary>
		public string this[string Feld]
		{
			set
			{
				if(!_Felder.Contains(Feld))
					_Felder.Add(Feld);
				_Zeilen[_Zeilen.Count-1][Feld]=value;
			}
		}

		/// <summary>
		/// Der Text der Datei, jede Zeile mit Zeilenende
		/// </summary>
		public string Export()
		{
			StringBuilder sb=new StringBuilder();
			if(_Trennzeichenzeile)
				sb.AppendLine("sep="+_Trennzeichen);
			if(_Kopfzeile)
				sb.AppendLine(string.Join(_Trennzeichen,_Felder.ConvertAll(Wert).ToArray()));
			foreach(Dictionary<string,string> zeile in _Zeilen)
				sb.AppendLine(string.Join(_Trennzeichen,_Felder.ConvertAll(delegate(string f) { return Wert(zeile.ContainsKey(f) ? zeile[f] : ""); }).ToArray()));
			return sb.ToString();
		}

		/// <summary>
		/// Schreibt die Datei neu; ohne Encoding als UTF-8 wie File.AppendText
		/// </summary>
		public void ExportToFile(string Pfad, Encoding Encoding)
		{
			File.WriteAllText(Pfad,Export(),Encoding ?? new UTF8Encoding(false));
		}

		/// <summary>
		/// Wert ohne Leerzeichen am Rand; mit Trennzeichen, Anführungszeichen oder Zeilenende in Anführungszeichen
		/// </summary>
		private string Wert(string Text)
		{
			string s=(Text ?? "").Trim();
			if(s.Contains(_Trennzeichen) || s.Contains("\"") || s.Contains("\n") || s.Contains("\r"))
				s="\""+s.Replace("\"","\"\"")+"\"";
			return s;
		}
	}
}
