using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Teslab.DoubleTextBox
{
	/// <summary>
	/// Textfeld für Zahlen: nimmt nur Ziffern, das Dezimaltrennzeichen (bei Nachkommastellen)
	/// und ein führendes Minus (bei AllowNegativeNumbers) an und zeigt den Wert nach dem Verlassen
	/// mit Decimal Nachkommastellen an. Über DataBindings an "Value" (oder "Text") bindbar.
	/// </summary>
	public class DoubleTextBox : TextBox
	{
		private byte _Decimal=2;
		private bool _AllowNegativeNumbers=true;
		private double _Value=0;

		/// <summary>Wird ausgelöst, wenn sich Value ändert.</summary>
		public event EventHandler ValueChanged;

		public DoubleTextBox()
		{
			Text=Formatieren(0);
		}

		/// <summary>Anzahl der Nachkommastellen.</summary>
		[DefaultValue((byte)2)]
		public byte Decimal
		{
			get { return _Decimal; }
			set
			{
				_Decimal=value;
				if(Text.Trim().Length>0) Text=Formatieren(Value);
			}
		}

		/// <summary>Ob negative Zahlen eingegeben werden dürfen.</summary>
		[DefaultValue(true)]
		public bool AllowNegativeNumbers
		{
			get { return _AllowNegativeNumbers; }
			set
			{
				_AllowNegativeNumbers=value;
				if(!value && Value<0) Value=-Value;
			}
		}

		/// <summary>Der eingegebene Wert; ein leeres oder unlesbares Feld gilt als 0.</summary>
		[Bindable(true)]
		public double Value
		{
			get { return _Value; }
			set
			{
				Text=Formatieren(value);
			}
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if(ValueChanged!=null) ValueChanged(this, e);
		}

		/// <summary>Liest den Wert bei jeder Textänderung neu.</summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			double value=Lesen(Text);
			if(value==_Value) return;
			_Value=value;
			OnValueChanged(EventArgs.Empty);
		}

		/// <summary>Lässt nur Zeichen zu, die zu einer Zahl gehören.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if(e.Handled || Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)) return;

			NumberFormatInfo nfi=CultureInfo.CurrentCulture.NumberFormat;
			string zeichen=e.KeyChar.ToString();
			if(_Decimal>0 && (zeichen==nfi.NumberDecimalSeparator || e.KeyChar=='.' || e.KeyChar==','))
			{
				if(Text.IndexOf(nfi.NumberDecimalSeparator)<0 || SelectedText.IndexOf(nfi.NumberDecimalSeparator)>=0)
				{
					// Punkt und Komma gelten beide als Dezimaltrennzeichen
					e.Handled=true;
					SelectedText=nfi.NumberDecimalSeparator;
					return;
				}
			}
			else if(_AllowNegativeNumbers && zeichen==nfi.NegativeSign && SelectionStart==0 && !Text.StartsWith(nfi.NegativeSign))
				return;
			e.Handled=true;
		}

		/// <summary>Zeigt den Wert nach der Eingabe einheitlich formatiert an; ein leeres Feld bleibt leer.</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if(Text.Trim().Length>0) Text=Formatieren(Lesen(Text));
			base.OnValidating(e);
		}

		private string Formatieren(double value)
		{
			if(!_AllowNegativeNumbers && value<0) value=-value;
			return value.ToString("F"+_Decimal, CultureInfo.CurrentCulture);
		}

		private double Lesen(string text)
		{
			double value;
			if(text==null || !Double.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out value))
				return 0;
			return Math.Round(value, _Decimal);
		}
	}
}
