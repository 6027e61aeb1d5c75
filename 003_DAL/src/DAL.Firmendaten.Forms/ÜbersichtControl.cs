using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Firmendaten.Forms
{
	/// <summary>
	/// Übersicht (U1-U6, Benutzerrolle D): die Zahlen eines Bereichs als Liste, die sie nur zeigt, mit einer
	/// Zeile "Summe" der Beträge und Mengen (Spalten mit double); jedes Anzeigen liest sie neu
	/// </summary>
	public abstract class ÜbersichtControl : ControlBaseFirmenDaten
	{
		private ListView ListViewZahlen=new ListView();

		protected ÜbersichtControl(FirmenDaten fd, string HeaderText, string ProgID, params string[] Spalten) : base(fd)
		{
			ListViewZahlen.View=View.Details;
			ListViewZahlen.FullRowSelect=true;
			ListViewZahlen.GridLines=true;
			ListViewZahlen.Dock=DockStyle.Fill;
			for(int i=0;i<Spalten.Length;i++)
				ListViewZahlen.Columns.Add(Spalten[i],120,i==0 ? HorizontalAlignment.Left : HorizontalAlignment.Right);
			Controls.Add(ListViewZahlen);
			this.HeaderText=HeaderText;
			this.ProgID=ProgID;
		}

		/// <summary>
		/// Die Zeilen der Übersicht, je Spalte ein Wert
		/// </summary>
		protected abstract List<object[]> Zeilen();

		public override void InitViewLists()
		{
			Anzeigen();
		}

		public override void Aktivieren(EventArgs e)
		{
			Anzeigen();
		}

		private void Anzeigen()
		{
			ListViewZahlen.Items.Clear();
			List<object[]> zeilen=Zeilen();
			object[] summe=new object[ListViewZahlen.Columns.Count];
			summe[0]="Summe";
			foreach(object[] zeile in zeilen)
			{
				ListViewZahlen.Items.Add(new ListViewItem(Array.ConvertAll(zeile,Text)));
				for(int i=1;i<zeile.Length;i++)
					if(zeile[i] is double)
						summe[i]=(summe[i]==null ? 0 : (double)summe[i])+(double)zeile[i];
			}
			ListViewZahlen.Items.Add(new ListViewItem(Array.ConvertAll(summe,Text)));
		}

		private static string Text(object Wert)
		{
			if(Wert is double)
				return ((double)Wert).ToString("#,##0.00");
			if(Wert is DateTime)
				return ((DateTime)Wert).ToShortDateString();
			return Convert.ToString(Wert);
		}

		/// <summary>
		/// Die Zeilen einer Abfrage (Tabellen als $NAME$)
		/// </summary>
		protected List<object[]> Abfrage(string Query, params SqlParameter[] Parameter)
		{
			FirmenStammdaten firma=_FirmenDaten;
			SqlCommand cmd=firma.Tabellennamen.Command(firma.Database.ServerConnection,Query);
			foreach(SqlParameter p in Parameter)
				cmd.Parameters.Add(p);
			List<object[]> zeilen=new List<object[]>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					object[] zeile=new object[r.FieldCount];
					r.GetValues(zeile);
					zeilen.Add(zeile);
				}
			return zeilen;
		}
	}
}
