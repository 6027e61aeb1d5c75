using System;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Ein Bildschirm, der sich drucken und in der Seitenansicht zeigen lässt (Datei.Drucken, Datei.Seitenansicht)
	/// </summary>
	public interface ControlPrint
	{
		void Print(object sender, EventArgs e);
		void PrintPreview(object sender, EventArgs e);
	}
}
