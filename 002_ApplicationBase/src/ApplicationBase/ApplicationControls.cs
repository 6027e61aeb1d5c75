using System;
using System.Collections.Specialized;
using DAL.Common.Forms;

namespace ApplicationBase
{
	/// <summary>
	/// Die Bildschirme, die das Hauptfenster für eine Firma anlegt, unter ihrem Schlüssel,
	/// und welcher von ihnen gerade angezeigt wird.
	/// </summary>
	public class ApplicationControls
	{
		private OrderedDictionary _Controls=new OrderedDictionary();
		private FirmaControl _CurrentActiveControlKey;

		public ControlBase this[FirmaControl Key]
		{
			get { return (ControlBase)_Controls[Key]; }
			set { _Controls[Key]=value; }
		}

		/// <summary>
		/// Schlüssel des angezeigten Bildschirms
		/// </summary>
		public FirmaControl CurrentActiveControlKey
		{
			get { return _CurrentActiveControlKey; }
			set { _CurrentActiveControlKey=value; }
		}

		public ControlBase CurrentActiveControl
		{
			get { return this[_CurrentActiveControlKey]; }
		}

		/// <summary>
		/// Alle Bildschirme in der Reihenfolge, in der sie angelegt wurden
		/// </summary>
		public ControlBase[] AllControls
		{
			get
			{
				ControlBase[] controls=new ControlBase[_Controls.Count];
				_Controls.Values.CopyTo(controls,0);
				return controls;
			}
		}
	}
}
