/*
 * Lets the user pick an Excel workbook and, one row at a time after the header row, writes the
 * price from the second column into the matching article of the current firm's article table, with
 * today's date. Each data row with an article number adds one line to the list box, giving its
 * sheet row number and the result. The label then shows how many prices were changed. Processing
 * starts from the F6 menu entry registered in the constructor.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DBAL.SQL.Client;
using ExcelDataReader;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Valdarel Excel-Verarbeitung: liest eine Preisliste aus einer Excel-Datei (.xlsx oder .xls, erstes
	/// Blatt; erste Zeile Überschriften, Spalte A Artikelnummer, Spalte B Verkaufspreis) und setzt den
	/// Verkaufspreis der Artikel mit dem Datum von heute. Jede Zeile wird mit ihrem Ergebnis gelistet.
	/// </summary>
	public class ValdarelExcelVerarbeitung : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private ListBox ListBoxZeilen;
		private Label LabelErgebnis;

		public ValdarelExcelVerarbeitung(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Excel-Datei verarbeiten",new EventHandler(Verarbeiten),Shortcut.F6);
		}

		private void InitializeComponent()
		{
			ListBoxZeilen=new ListBox();
			LabelErgebnis=new Label();
			SuspendLayout();
			LabelErgebnis.Dock=DockStyle.Top;
			LabelErgebnis.Height=23;
			LabelErgebnis.Text="Excel-Datei: Spalte A Artikelnummer, Spalte B Verkaufspreis, erste Zeile Überschriften";
			ListBoxZeilen.Dock=DockStyle.Fill;
			ListBoxZeilen.IntegralHeight=false;
			Controls.Add(ListBoxZeilen);
			Controls.Add(LabelErgebnis);
			HeaderText="Valdarel Excel-Verarbeitung";
			Name="ValdarelExcelVerarbeitung";
			Size=new System.Drawing.Size(576,300);
			ResumeLayout(false);
		}

		private void Verarbeiten(object sender, EventArgs e)
		{
			OpenFileDialog ofd=new OpenFileDialog();
			ofd.Filter="Excel-Dateien (*.xlsx;*.xls)|*.xlsx;*.xls";
			ofd.RestoreDirectory=true;
			if(ofd.ShowDialog()!=DialogResult.OK)
				return;

			FirmenStammdaten fs=(FirmenStammdaten)_FirmenDaten;
			ListBoxZeilen.Items.Clear();
			// Starts at 1 for the header row, so the first data row is reported as row 2, as in
			// Excel.
			int zeile=1;
			int geändert=0;
			using(FileStream datei=File.Open(ofd.FileName,FileMode.Open,FileAccess.Read))
			using(IExcelDataReader excel=ExcelReaderFactory.CreateReader(datei))
			{
				// Skips the header row.
				excel.Read();
				while(excel.Read())
				{
					zeile++;
					string artikelnummer=Convert.ToString(excel.GetValue(0),CultureInfo.InvariantCulture);
					if(artikelnummer==null || artikelnummer.Trim()=="")
						continue;
					artikelnummer=artikelnummer.Trim();
					double preis;
					try
					{
						preis=Convert.ToDouble(excel.GetValue(1) ?? DBNull.Value);
					}
					catch(Exception)
					{
						ListBoxZeilen.Items.Add("Zeile "+zeile+": "+artikelnummer+"  kein Preis");
						continue;
					}
					// $ARTIKEL$ resolves to the firm's article table; rows marked as deleted are
					// never changed.
					SqlCommand cmd=fs.Tabellennamen.Command(fs.Database.ServerConnection,
						"UPDATE $ARTIKEL$ SET Verkaufspreis = @Verkaufspreis, Verkaufspreisdatum = @Datum WHERE Artikelnummer = @Artikelnummer AND Gelöscht = 0");
					cmd.Parameters.Add(new SqlParameter("@Verkaufspreis",preis));
					cmd.Parameters.Add(new SqlParameter("@Datum",DateTime.Today));
					cmd.Parameters.Add(new SqlParameter("@Artikelnummer",DAL.Statistik.Reports.ArtikelnummerConverter.ToDBValue(artikelnummer)));
					// Zero affected rows means no non-deleted article has this number.
					if(cmd.ExecuteNonQuery()>0)
					{
						ListBoxZeilen.Items.Add("Zeile "+zeile+": "+artikelnummer+"  "+preis.ToString("0.00")+"  geändert");
						geändert++;
					}
					else
						ListBoxZeilen.Items.Add("Zeile "+zeile+": "+artikelnummer+"  Artikel nicht gefunden");
				}
			}
			LabelErgebnis.Text=ofd.FileName+": "+geändert+" Verkaufspreise geändert";
		}
	}
}
