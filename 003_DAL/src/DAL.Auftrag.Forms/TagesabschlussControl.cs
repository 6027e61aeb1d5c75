/*
 * Finds the orders that have an invoice number, an invoice date up to and including the chosen
 * day, and no open-item row yet. It turns each of them into an open item and then, depending on
 * the K8 settings, resets backorder quantities, deletes text positions and archives the order.
 * Abschliessen collects all matching IDs first, works through them one by one and returns their
 * number, which the F8 handler shows in the result label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBAL.SQL.Client;
using DAL.Auftragsbearbeitung;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Tagesabschluss (A7): übernimmt die Rechnungen bis zum Abschlussdatum, die noch keinen offenen Posten
	/// haben, in die Offenen Posten und führt mit ihren Aufträgen die Aktionen aus, die die Einstellungen
	/// Tagesabschluss (K8) wählen: Rückstandsmengen auf 0, Textpositionen löschen, Aufträge archivieren
	/// </summary>
	public class TagesabschlussControl : ControlBaseFirmenDaten
	{
		private DateTimePicker DateTimePickerDatum=new DateTimePicker();
		private Label LabelErgebnis=new Label();

		public TagesabschlussControl(FirmenDaten fd) : base(fd)
		{
			ListenKriterien k=new ListenKriterien(this);
			k.Zeile("Abschluss bis",DateTimePickerDatum,null);
			k.Zeile("",LabelErgebnis,null);
			LabelErgebnis.Size=new Size(500,60);
			HeaderText="Tagesabschluss";
			ProgID="A270:";
			AddMenuItem("Tagesabschluss",new EventHandler(Tagesabschluss_Click),Shortcut.F8);
		}

		private void Tagesabschluss_Click(object sender, EventArgs e)
		{
			// Value.Date drops the picker's time of day, so the boundary is the whole chosen day.
			LabelErgebnis.Text=Abschliessen(DateTimePickerDatum.Value.Date)+" Rechnungen in die Offenen Posten übernommen.";
		}

		/// <summary>
		/// Schließt die Rechnungen bis zum Datum ab; gibt ihre Anzahl zurück
		/// </summary>
		private int Abschliessen(DateTime Datum)
		{
			FirmenStammdaten firma=_FirmenDaten;
			// Only order headers with a non-zero invoice number and no row in the open items
			// qualify, so an invoice that was already taken over is not taken again.
			SqlCommand cmd=firma.Tabellennamen.Command(firma.Database.ServerConnection,
				"SELECT ID FROM $KOPFZEILEN$ WHERE Kopfzeilenart = @Art AND Rechnungsnummer <> 0 AND Rechnungsdatum < @Bis "+
				"AND ID NOT IN (SELECT KopfzeileID FROM $OFFENEPOSTEN$) ORDER BY Rechnungsnummer");
			cmd.Parameters.Add(new SqlParameter("@Art",(int)Kopfzeilenart.Auftrag));
			// The limit is the day after the chosen date. With Rechnungsdatum < @Bis, an invoice
			// dated 31.03. at 14:00 is included when closing up to 31.03., but one dated 01.04. is
			// not.
			cmd.Parameters.Add(new SqlParameter("@Bis",Datum.AddDays(1)));
			// The IDs are gathered and the reader closed before the loop issues its own commands
			// on the same connection.
			List<Guid> ids=new List<Guid>();
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					ids.Add(r.GetGuid(0));
			foreach(Guid id in ids)
			{
				Kopfzeile k=new Kopfzeile(firma,Kopfzeilenart.Auftrag);
				k.Refresh(id);
				OffenePostenItem op=new OffenePostenItem(firma);
				// The open item is built from the loaded header and written before the positions
				// are changed or the order is archived.
				op.New(k);
				op.Update();
				if(Ja(firma.Konfigurationen.ResetRückstandsmengen.Wert))
					Positionen(firma,"UPDATE $POSITIONEN$ SET Bestellmenge = Liefermenge WHERE KopfzeileID = @ID",id);
				if(Ja(firma.Konfigurationen.DeleteIndividualtexte.Wert))
					Positionen(firma,"DELETE FROM $POSITIONEN$ WHERE KopfzeileID = @ID AND ArtikelID IS NULL",id);
				if(Ja(firma.Konfigurationen.AufträgeArchivieren.Wert))
					KopfzeileArchivierenControl.Verschieben(firma,Kopfzeilenart.Auftrag,k.Verwaltungsnummer,k.Verwaltungsnummer,true);
			}
			return ids.Count;
		}

		private static bool Ja(string Wert)
		{
			// A setting counts as yes when its text begins with "J".
			return Wert.StartsWith("J");
		}

		private static void Positionen(FirmenStammdaten Firma, string Query, Guid KopfzeileID)
		{
			// Runs one statement against the positions of a single header, passing the header ID
			// as @ID.
			SqlCommand cmd=Firma.Tabellennamen.Command(Firma.Database.ServerConnection,Query);
			cmd.Parameters.Add(new SqlParameter("@ID",KopfzeileID));
			cmd.ExecuteNonQuery();
		}
	}
}
