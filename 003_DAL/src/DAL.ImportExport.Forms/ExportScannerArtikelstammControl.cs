/*
 * Exports article batch records to a fixed-width text file for a scanner. InitViewLists builds the
 * nested SQL command from the company data and shows the record count, so it must run before Save
 * uses that command. Save asks for confirmation and picks the target file, defaulting to a
 * configured path. It then writes one line per reader row: a 6-digit article number, a batch
 * number of at least 4 digits and a 25-character description. The file ends with character 26.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Teslab.BlinkLabel;
using System.IO;

using DAL;
using DAL.Common;
using DAL.Konstante;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Common.Forms;
using System.Data;
using DBAL;
using System.Text;
using DBAL.SQL.Client;

namespace DAL.ImportExport.Forms
{
	public class ExportScannerArtikelstammControl : DAL.Common.Forms.ControlBaseFirmenDaten
    {
        private Label LabelAnzahlInfo;
        private BlinkLabel LabelProgrammState;
        private Button ButtonCheckDatabase;
        private Label LabelArtikelanzahl;
        private ExportScannerArtikelStammCommand cmdArtikelExport;
        /// <summary>
        /// Record count as text, cached for the "done/Total" progress label so the loop does not
        /// re-run the count query.
        /// </summary>
        private string Total = "0";

        public ExportScannerArtikelstammControl()
            : base((FirmenDaten)null)
        {
            InitializeComponent();
        }

        public ExportScannerArtikelstammControl(FirmenDaten fd)
            : base(fd)
        {
            InitializeComponent();
            // Only this constructor adds the menu entry; the parameterless one used by the
            // designer has no company data and no menu item.
            AddMenuItem("Artikelstamm für Scanner exportieren", new System.EventHandler(this.Save), Shortcut.F6);
        }


        #region MyRegion
        public override void InitViewLists()
        {
            // In the designer there is no company data to build the command from.
            if (DesignMode) return;

            cmdArtikelExport = new ExportScannerArtikelStammCommand(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
            // Reading RowCount executes the whole command batch once.
            Total = Convert.ToString(cmdArtikelExport.RowCount);
            LabelArtikelanzahl.Text = "0/" + Total;
        }
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ButtonCheckDatabase = new System.Windows.Forms.Button();
            this.LabelProgrammState = new Teslab.BlinkLabel.BlinkLabel();
            this.LabelArtikelanzahl = new System.Windows.Forms.Label();
            this.LabelAnzahlInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ButtonCheckDatabase
            // 
            this.ButtonCheckDatabase.Location = new System.Drawing.Point(8, 56);
            this.ButtonCheckDatabase.Name = "ButtonCheckDatabase";
            this.ButtonCheckDatabase.Size = new System.Drawing.Size(232, 24);
            this.ButtonCheckDatabase.TabIndex = 207;
            this.ButtonCheckDatabase.Text = "Artikelstamm für Scanner exportieren";
            this.ButtonCheckDatabase.Click += new System.EventHandler(this.Save);
            // 
            // LabelProgrammState
            // 
            this.LabelProgrammState.Blinken = true;
            this.LabelProgrammState.BlinkFarbe = System.Drawing.Color.Red;
            this.LabelProgrammState.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelProgrammState.ForeColor = System.Drawing.SystemColors.Control;
            this.LabelProgrammState.Location = new System.Drawing.Point(304, 56);
            this.LabelProgrammState.Name = "LabelProgrammState";
            this.LabelProgrammState.Size = new System.Drawing.Size(248, 23);
            this.LabelProgrammState.TabIndex = 203;
            this.LabelProgrammState.Text = "Programm arbeitet......";
            this.LabelProgrammState.Visible = false;
            // 
            // LabelArtikelanzahl
            // 
            this.LabelArtikelanzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelanzahl.Location = new System.Drawing.Point(232, 8);
            this.LabelArtikelanzahl.Name = "LabelArtikelanzahl";
            this.LabelArtikelanzahl.TabIndex = 202;
            this.LabelArtikelanzahl.Text = "0";
            // 
            // LabelAnzahlInfo
            // 
            this.LabelAnzahlInfo.Location = new System.Drawing.Point(8, 8);
            this.LabelAnzahlInfo.Name = "LabelAnzahlInfo";
            this.LabelAnzahlInfo.Size = new System.Drawing.Size(216, 23);
            this.LabelAnzahlInfo.TabIndex = 201;
            this.LabelAnzahlInfo.Text = "Anzahl der zu exportierenden Artikel:";
            // 
            // ExportScannerArtikelstammControl
            // 
            this.Controls.Add(this.LabelAnzahlInfo);
            this.Controls.Add(this.LabelProgrammState);
            this.Controls.Add(this.ButtonCheckDatabase);
            this.Controls.Add(this.LabelArtikelanzahl);
            this.HeaderText = "Export Scanner Artikelstamm";
            this.Name = "ExportScannerArtikelstammControl";
            this.ProgID = "P850:";
            this.Size = new System.Drawing.Size(576, 96);
            this.ResumeLayout(false);

        }
		#endregion

        private void Save(object sender, System.EventArgs e)
        {

            object[] ValueRow = null;
            string Artikelnummer = "";
            string Batchnummer = "";
            string Bezeichnung = "";
            string OutputFilename = @"C:\ARTSTAMM.DAT";
            int Zähler = 0;

            // RowCount re-executes the batch, so this checks the current count; when it is zero,
            // Save returns without any message.
            if (cmdArtikelExport.RowCount == 0)
                return;

            DialogResult Antwort = MessageBox.Show(this, "Soll der Artikelstamm für den Scanner exportiert werden?",
                "Artikelstamm für Scanner exportieren", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

            if (Antwort != DialogResult.Yes) return;




            SaveFileDialog sf = new SaveFileDialog();
            
            // The default path is replaced by the value of the constant entry with Nummer 1; if
            // several entries have Nummer 1, the last one wins.
            KonstantenViewList cl = (KonstantenViewList)((FirmenStammdaten)_FirmenDaten).Konstanten[KonstantenKennung.ExportScannerArtikelStamm];
            foreach (KonstantenItemView civ in cl)
            {
                if (civ.Nummer == 1)
                    OutputFilename = civ.Wert;
            }

            // Splits at the last backslash: "D:\Export\ART.DAT" gives directory "D:\Export" and
            // file "ART.DAT". With no backslash, or only one at index 0, the whole string becomes
            // the file name.
            int LastBackslashIndex = OutputFilename.LastIndexOf((char)92);
            if (LastBackslashIndex > 0)
            {
                sf.InitialDirectory = ""+OutputFilename.Substring(0, LastBackslashIndex);
                sf.FileName = ""+OutputFilename.Substring(LastBackslashIndex+1);
            }
            else
            {
                sf.InitialDirectory = "";
                sf.FileName = OutputFilename;
            }

            sf.Filter = "Daten Datei (*.dat)|*.dat";
            sf.FilterIndex = 1;
            sf.RestoreDirectory = true;

            if (sf.ShowDialog() == DialogResult.OK)
            {
                Cursor currentCursor = base.Cursor;

                ButtonCheckDatabase.Enabled = false;
                this.LabelProgrammState.Visible = true;
                LabelProgrammState.Blinken = true;
                // The export loop runs on the UI thread without pumping messages, so labels are
                // repainted explicitly.
                LabelProgrammState.Refresh();
                base.Cursor = Cursors.WaitCursor;	// Set wait cursor.

                bool Fehler = false;
                Stream s;
                if ((s = sf.OpenFile()) != null)
                {
                    System.IO.StreamWriter sw = new StreamWriter(s, System.Text.Encoding.Default);
                    IDataReader dataReader = null;
                    try
                    {
                        dataReader = cmdArtikelExport.ExecuteReader();

                        while (dataReader.Read())
                        {
                            ValueRow = new object[dataReader.FieldCount];
                            dataReader.GetValues(ValueRow);

                            // Column 0 is parsed as a number, which drops leading zeros. Text that
                            // is not numeric throws and ends the export in the catch block.
                            // "00123" becomes "000123"; "1234567" is cut to its first six digits,
                            // "123456".
                            Artikelnummer = Convert.ToString(Convert.ToInt32((string)ValueRow[0]));

                            if (Artikelnummer.Length > 6)
                            {
                                Artikelnummer = Artikelnummer.Substring(0, 6);
                            }
                            Artikelnummer = Artikelnummer.PadLeft(6, '0');
                            // The batch number is padded but not cut, so 12345 stays five
                            // characters and shifts the description one column right.
                            Batchnummer = Convert.ToString((int)ValueRow[1]).PadLeft(4, '0');
                            Bezeichnung = (string)ValueRow[2];
                            if (Bezeichnung.Length > 25)
                            {
                                Bezeichnung = Bezeichnung.Substring(0, 25);
                            }
                            // Pads with spaces, giving a 25-character description field.
                            Bezeichnung = Bezeichnung.PadRight(25, (char)32);
                            sw.WriteLine("" + Artikelnummer + Batchnummer + Bezeichnung);
                            Zähler++;
                            LabelArtikelanzahl.Text = Convert.ToString(Zähler) + "/" + Total;
                            LabelArtikelanzahl.Refresh();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Lines written before the error stay in the file, and the file is still
                        // closed with its end marker below.
                        Fehler = true;
                        MessageBox.Show("Fehler beim Export des Artikelstamms nach " + Convert.ToString(Zähler) + " Sätzen: " + ex.Message, "Scanner Export",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // Errors on closing are ignored, including when ExecuteReader threw and no
                        // reader exists, so the file is still finished.
                        try { dataReader.Close(); }
                        catch (Exception) { }
                    }
                    // Character 26 is appended after the last line, on success and after an error
                    // alike.
                    sw.Write(Convert.ToChar(26));
                    sw.Flush();
                    sw.Close();

                }

                LabelProgrammState.Blinken = false;
                this.LabelProgrammState.Visible = false;
                base.Cursor = currentCursor;

                // The success message only appears when no exception occurred; the button is
                // re-enabled in both cases.
                if (!Fehler)
                    MessageBox.Show("Artikelstamm erfolgreich exportiert! Anzahl Sätze: " + Convert.ToString(Zähler), "Scanner Export",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ButtonCheckDatabase.Enabled = true;
            }



        }
        public class ExportScannerArtikelStammCommand : SqlCommand
        {
            public ExportScannerArtikelStammCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)
            {
                this.Connection = DbConnection;

                CommandText = "SELECT $ARTIKELBATCHNUMMER$.Artikelnummer, $ARTIKELBATCHNUMMER$.Batchnummer, " +
                              "$ARTIKEL$.Bezeichnung FROM $ARTIKELBATCHNUMMER$, $ARTIKEL$ " +
                              "WHERE $ARTIKELBATCHNUMMER$.ArtikelID = $ARTIKEL$.ID AND $ARTIKEL$.Gelöscht = 0 " +
                              "SET @RowCount = (SELECT COUNT(*) FROM $ARTIKELBATCHNUMMER$, $ARTIKEL$ " +
                              "WHERE $ARTIKELBATCHNUMMER$.ArtikelID = $ARTIKEL$.ID AND $ARTIKEL$.Gelöscht = 0 )";

                // Replaces the $ARTIKEL$ and $ARTIKELBATCHNUMMER$ placeholders with the company's
                // actual table names.
                CommandText = Tabellennamen.ReplaceTablenames(CommandText);

                SqlParameter p1 = new SqlParameter("@RowCount", SqlDbType.Int);
                p1.Direction = ParameterDirection.Output;
                this.Parameters.Add(p1);
            }

            public int RowCount
            {
                get
                {
                    // Runs the full batch, discarding the SELECT rows, because the output
                    // parameter is only set after execution.
                    this.ExecuteNonQuery();
                    object O = ((SqlParameter)this.Parameters["@RowCount"]).Value;
                    return Convert.ToInt32(O);
                }
            }
        }

    }
}
