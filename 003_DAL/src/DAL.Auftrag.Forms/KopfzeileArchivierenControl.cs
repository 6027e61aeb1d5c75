using System;
using System.Drawing;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using Teslab.DoubleTextBox;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Archivverwaltung der Belege einer Kopfzeilenart: verschiebt die Belege eines Nummernbereichs
	/// mit ihren Positionen ins Archiv ($KOPFZEILENARCHIV$, $POSITIONENARCHIV$) bzw. zurück.
	/// Aufträge kommen erst mit ihrer Rechnung ins Archiv.
	/// </summary>
	public class KopfzeileArchivierenControl : ControlBaseFirmenDaten
	{
		private Kopfzeilenart _Kopfzeilenart;

		private Panel Panel;
		private DoubleTextBox TxtVon;
		private DoubleTextBox TxtBis;

		public KopfzeileArchivierenControl(FirmenDaten fd, Kopfzeilenart Kopfzeilenart) : base(fd)
		{
			_Kopfzeilenart=Kopfzeilenart;
			InitializeComponent();
			AddMenuItem("Archivieren",new EventHandler(Archivieren_Click),Shortcut.F8);
			AddMenuItem("Zurückholen",new EventHandler(Zurückholen_Click),Shortcut.F9);
		}

		private void InitializeComponent()
		{
			string name=Belegfolge.Name(_Kopfzeilenart);
			Panel=new Panel();
			Panel.Dock=DockStyle.Top;
			Panel.Height=70;
			TxtVon=Belegfolge.Feld<DoubleTextBox>(Panel,name+" Nr. von",8);
			TxtVon.Decimal=0;
			TxtBis=Belegfolge.Feld<DoubleTextBox>(Panel,"bis",32);
			TxtBis.Decimal=0;
			TxtBis.Value=999999;
			Controls.Add(Panel);
			HeaderText=(_Kopfzeilenart==Kopfzeilenart.Angebot ? "Angebote" : "Aufträge")+" archivieren";
			ProgID=_Kopfzeilenart==Kopfzeilenart.Angebot ? "A130:" : "A230:";
			Name="KopfzeileArchivierenControl";
			Size=new Size(600,400);
		}

		private void Archivieren_Click(object sender, EventArgs e)
		{
			int anzahl=Verschieben((FirmenStammdaten)_FirmenDaten,_Kopfzeilenart,(int)TxtVon.Value,(int)TxtBis.Value,true);
			MessageBox.Show(anzahl+" Belege archiviert.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		private void Zurückholen_Click(object sender, EventArgs e)
		{
			int anzahl=Verschieben((FirmenStammdaten)_FirmenDaten,_Kopfzeilenart,(int)TxtVon.Value,(int)TxtBis.Value,false);
			MessageBox.Show(anzahl+" Belege aus dem Archiv zurückgeholt.",HeaderText,MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Verschiebt die Belege der Kopfzeilenart mit einer Nummer von bis samt Positionen ins Archiv
		/// (InsArchiv) bzw. aus dem Archiv zurück, in einem Befehl; Aufträge ins Archiv nur mit Rechnung.
		/// Gibt die Anzahl der Belege zurück.
		/// </summary>
		internal static int Verschieben(FirmenStammdaten Firma, Kopfzeilenart Kopfzeilenart, int Von, int Bis, bool InsArchiv)
		{
			string kopf=InsArchiv ? "$KOPFZEILEN$" : "$KOPFZEILENARCHIV$";
			string pos=InsArchiv ? "$POSITIONEN$" : "$POSITIONENARCHIV$";
			string kopfziel=InsArchiv ? "$KOPFZEILENARCHIV$" : "$KOPFZEILEN$";
			string posziel=InsArchiv ? "$POSITIONENARCHIV$" : "$POSITIONEN$";
			string bedingung="Kopfzeilenart = @Art AND Verwaltungsnummer BETWEEN @Von AND @Bis";
			if(InsArchiv && Kopfzeilenart==Kopfzeilenart.Auftrag)
				bedingung+=" AND Rechnungsnummer <> 0";
			SqlCommand anzahl=Befehl(Firma,"SELECT COUNT(*) FROM "+kopf+" WHERE "+bedingung,Kopfzeilenart,Von,Bis);
			int n=Convert.ToInt32(anzahl.ExecuteScalar());
			if(n==0)
				return 0;
			string belege="(SELECT ID FROM "+kopf+" WHERE "+bedingung+")";
			Befehl(Firma,
				"INSERT INTO "+posziel+" SELECT * FROM "+pos+" WHERE KopfzeileID IN "+belege+"; "+
				"DELETE FROM "+pos+" WHERE KopfzeileID IN "+belege+"; "+
				"INSERT INTO "+kopfziel+" SELECT * FROM "+kopf+" WHERE "+bedingung+"; "+
				"DELETE FROM "+kopf+" WHERE "+bedingung,Kopfzeilenart,Von,Bis).ExecuteNonQuery();
			return n;
		}

		private static SqlCommand Befehl(FirmenStammdaten Firma, string Query, Kopfzeilenart Kopfzeilenart, int Von, int Bis)
		{
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@Art",(int)Kopfzeilenart));
			cmd.Parameters.Add(new SqlParameter("@Von",Von));
			cmd.Parameters.Add(new SqlParameter("@Bis",Bis));
			return cmd;
		}
	}
}
