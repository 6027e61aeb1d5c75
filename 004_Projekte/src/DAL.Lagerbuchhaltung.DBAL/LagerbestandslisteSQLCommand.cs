/*
 * Creates the stock list query on the given connection. The SQL text is read from an embedded
 * script, its table names are mapped through Tabellennamen, and nine parameters from the
 * restrictions are attached.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Lagerbuchhaltung.Reports;
using DAL.Common;
using SqlParameter = DBAL.SQL.Client.SqlParameter;
using SqlCommand = DBAL.SQL.Client.SqlCommand;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Ermittelt in Abhängigkeit von den übergebenen Einschränkungen 
	/// (Klasse "LagerbestandslisteRestrictions") die zu selektierenden Datensätze.
	/// </summary>
	public class LagerbestandslisteSQLCommand : SqlCommand
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="DBConnection">Datenbank-Verbingung</param>
		/// <param name="Tabellennamen">Tabellennamen</param>
		/// <param name="restrictions">Einschränkungen für die zu selektierenden Datensätze.</param>
		public LagerbestandslisteSQLCommand(
			IDbConnection DBConnection, Tabellennamen Tabellennamen, LagerbestandslisteRestrictions restrictions)
		{
			Connection = DBConnection;

			// Must match the manifest name of the embedded script. If the name is not found,
			// GetManifestResourceStream returns null and constructing the StreamReader throws.
			const string sqlScriptResourceName = "Reports.SqlScripts.LagerlisteWGRP.Reader.sql";

			// Decoded with Encoding.Default, the platform's default encoding.
			CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(sqlScriptResourceName), Encoding.Default).ReadToEnd();
			CommandText = Tabellennamen.ReplaceTablenames(CommandText);

			// Parameter angeben
			Parameters.Clear();
			// Parameter names must match those used in the script; each Von/Bis pair bounds one
			// range, and the last parameter passes the delivery-note booking flag.
			Parameters.Add(new SqlParameter("@LagerVon", restrictions.LagerVon));
			Parameters.Add(new SqlParameter("@LagerBis", restrictions.LagerBis));
			Parameters.Add(new SqlParameter("@LagerplatzVon", restrictions.LagerplatzVon));
			Parameters.Add(new SqlParameter("@LagerplatzBis", restrictions.LagerplatzBis));
			Parameters.Add(new SqlParameter("@WarengruppeVon", restrictions.WarengruppeVon));
			Parameters.Add(new SqlParameter("@WarengruppeBis", restrictions.WarengruppeBis));
			Parameters.Add(new SqlParameter("@ArtikelVon", restrictions.ArtikelVon));
			Parameters.Add(new SqlParameter("@ArtikelBis", restrictions.ArtikelBis));
			Parameters.Add(new SqlParameter("@LagerabbuchungBeiLSDruck", restrictions.LagerabbuchungBeiLSDruck));
		}

	}
}
