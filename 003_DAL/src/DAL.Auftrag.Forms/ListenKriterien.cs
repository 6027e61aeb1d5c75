using System;
using System.Drawing;
using System.Windows.Forms;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Baut die Masken der Listen (Bereiche von/bis untereinander, Beschriftung links) und liest ihre Zahlen
	/// </summary>
	internal class ListenKriterien
	{
		private readonly Control Maske;
		private int Y=8;

		public ListenKriterien(Control Maske)
		{
			this.Maske=Maske;
		}

		/// <summary>
		/// Eine Zeile: Beschriftung und ein Feld, bei einem Bereich daneben "bis" und das zweite Feld
		/// </summary>
		public void Zeile(string Beschriftung, Control Von, Control Bis)
		{
			Label l=new Label();
			l.Text=Beschriftung;
			l.Location=new Point(8,Y+3);
			l.Size=new Size(150,20);
			Maske.Controls.Add(l);
			Von.Location=new Point(160,Y);
			Von.Size=new Size(Bis==null && !(Von is TextBox) ? 300 : 140,20);
			Von.TabIndex=Maske.Controls.Count;
			Maske.Controls.Add(Von);
			if(Bis!=null)
			{
				Label b=new Label();
				b.Text="bis";
				b.Location=new Point(310,Y+3);
				b.Size=new Size(30,20);
				Maske.Controls.Add(b);
				Bis.Location=new Point(345,Y);
				Bis.Size=new Size(140,20);
				Bis.TabIndex=Maske.Controls.Count;
				Maske.Controls.Add(Bis);
			}
			Y+=28;
		}

		/// <summary>
		/// Ein Textfeld mit einer Zahl vorbelegt
		/// </summary>
		public static TextBox Zahlfeld(int Wert)
		{
			TextBox t=new TextBox();
			t.Text=Wert.ToString();
			return t;
		}

		/// <summary>
		/// Auswahl aus festen Einträgen, der erste gewählt
		/// </summary>
		public static ComboBox Auswahl(params string[] Einträge)
		{
			ComboBox c=new ComboBox();
			c.DropDownStyle=ComboBoxStyle.DropDownList;
			c.Items.AddRange(Einträge);
			c.SelectedIndex=0;
			return c;
		}

		/// <summary>
		/// Die Zahl im Feld; ohne gültige Zahl der Ersatzwert (leeres Von = 0, leeres Bis = alle)
		/// </summary>
		public static int Zahl(TextBox Feld, int Ersatz)
		{
			int i;
			return int.TryParse(Feld.Text.Trim(),out i) ? i : Ersatz;
		}
	}
}
