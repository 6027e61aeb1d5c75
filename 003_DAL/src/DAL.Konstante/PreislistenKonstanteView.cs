using System;

namespace DAL.Konstante
{
	/// <summary>
	/// Eine Preisliste (Konstante PREISLISTE), deren Wert die Bezeichnung ihrer Währung nennt;
	/// ohne Wert gilt die Währung mit der Nummer 0
	/// </summary>
	public class PreislistenKonstanteView
	{
		private WährungsView _Währung;

		public PreislistenKonstanteView(KonstantenItemView Preisliste, KonstantenViewList Währungen)
		{
			KonstantenItemView gefunden=null;
			foreach(KonstantenItemView w in Währungen)
				if(Preisliste.Wert.Trim()=="" ? w.Nummer==0 : w.Bezeichnung==Preisliste.Wert.Trim())
					gefunden=w;
			_Währung=new WährungsView(gefunden);
		}

		public WährungsView Währung
		{
			get { return _Währung; }
		}
	}
}
