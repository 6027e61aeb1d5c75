using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.YesNoControl
{
	/// <summary>
	/// Auswahl zwischen zwei Möglichkeiten (meist "Ja" und "Nein") mit zwei Optionsfeldern;
	/// Value ist true, wenn die erste Möglichkeit gewählt ist. Über DataBindings an "Value" bindbar.
	/// </summary>
	public class YesNoControl : UserControl
	{
		private RadioButton RadioButtonAuswahl1;
		private RadioButton RadioButtonAuswahl2;
		private bool _Value=false;

		/// <summary>Wird ausgelöst, wenn sich Value ändert.</summary>
		public event EventHandler ValueChanged;

		public YesNoControl()
		{
			RadioButtonAuswahl1=new RadioButton();
			RadioButtonAuswahl2=new RadioButton();

			RadioButtonAuswahl1.Text="&Ja";
			RadioButtonAuswahl1.TabIndex=0;
			RadioButtonAuswahl1.TabStop=true;
			RadioButtonAuswahl1.CheckedChanged+=new EventHandler(RadioButton_CheckedChanged);

			RadioButtonAuswahl2.Text="&Nein";
			RadioButtonAuswahl2.TabIndex=1;
			RadioButtonAuswahl2.Checked=true;
			RadioButtonAuswahl2.CheckedChanged+=new EventHandler(RadioButton_CheckedChanged);

			Controls.Add(RadioButtonAuswahl1);
			Controls.Add(RadioButtonAuswahl2);
			Size=new Size(160, 24);
		}

		/// <summary>Beschriftung der ersten Möglichkeit (Value = true).</summary>
		[DefaultValue("&Ja")]
		public string Auswahl1
		{
			get { return RadioButtonAuswahl1.Text; }
			set { RadioButtonAuswahl1.Text=value; }
		}

		/// <summary>Beschriftung der zweiten Möglichkeit (Value = false).</summary>
		[DefaultValue("&Nein")]
		public string Auswahl2
		{
			get { return RadioButtonAuswahl2.Text; }
			set { RadioButtonAuswahl2.Text=value; }
		}

		/// <summary>true, wenn die erste Möglichkeit gewählt ist.</summary>
		[Bindable(true)]
		public bool Value
		{
			get { return _Value; }
			set
			{
				if(value)
					RadioButtonAuswahl1.Checked=true;
				else
					RadioButtonAuswahl2.Checked=true;
				SetValue(value);
			}
		}

		protected virtual void OnValueChanged(EventArgs e)
		{
			if(ValueChanged!=null) ValueChanged(this, e);
		}

		private void SetValue(bool value)
		{
			if(_Value==value) return;
			_Value=value;
			OnValueChanged(EventArgs.Empty);
		}

		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if(!((RadioButton)sender).Checked) return;
			SetValue(sender==RadioButtonAuswahl1);
		}

		/// <summary>Beide Optionsfelder teilen sich die Breite nebeneinander.</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if(RadioButtonAuswahl1==null) return;
			int halbe=ClientSize.Width/2;
			RadioButtonAuswahl1.SetBounds(0, 0, halbe, ClientSize.Height);
			RadioButtonAuswahl2.SetBounds(halbe, 0, ClientSize.Width-halbe, ClientSize.Height);
		}

		/// <summary>Der Fokus geht an das gewählte Optionsfeld.</summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if(_Value) RadioButtonAuswahl1.Focus(); else RadioButtonAuswahl2.Focus();
		}
	}
}
