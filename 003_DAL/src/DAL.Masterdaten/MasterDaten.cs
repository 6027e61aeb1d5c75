/*
 * Reads the version, users and companies lazily: each property queries the server connection on
 * its first read and keeps the result until Clear sets the fields back to null, after which the
 * next read queries again. Read runs one query and yields the same open reader for every row, so
 * callers must take their values from a record before the next step. The reader is closed only
 * when the enumeration ends or is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;

namespace DAL.Masterdaten
{
	/// <summary>
	/// Die firmenübergreifenden Daten der Datenbank: Version, Benutzer und Firmen.
	/// Sie werden beim ersten Zugriff gelesen und nach Clear() neu.
	/// </summary>
	public class MasterDaten
	{
		private Database _Database;
		private DatenbankVersion _Version;
		private BenutzerItemView[] _Benutzer;
		private FirmaItemView[] _Firmen;

		public MasterDaten(Database Database)
		{
			_Database=Database;
		}

		public Database Database
		{
			get { return _Database; }
		}

		/// <summary>
		/// Version des Datenbankschemas; 0.0.0 in einer leeren Datenbank
		/// </summary>
		public DatenbankVersion Version
		{
			get
			{
				if(_Version==null)
				{
					// The empty version is stored before the table check, so a database without a
					// Version table answers 0.0.0 and is not asked again until Clear.
					_Version=new DatenbankVersion();
					// The query asks PostgreSQL's to_regclass whether a relation named version
					// exists before the Version table is read.
					if(_Database.ServerConnection.ExecuteScalar("SELECT to_regclass('version')::text")!=null)
						foreach(IDataRecord r in Read("SELECT Major, Minor, Build, Datum FROM Version"))
							_Version=new DatenbankVersion(r.GetInt32(0),r.GetInt32(1),r.GetInt32(2),r.GetDateTime(3));
				}
				return _Version;
			}
		}

		public BenutzerItemView[] Benutzer
		{
			get
			{
				if(_Benutzer==null)
				{
					List<BenutzerItemView> list=new List<BenutzerItemView>();
					// Sorted by user name in SQL, so the array is already in display order.
					foreach(IDataRecord r in Read("SELECT ID, Benutzername, Passwort FROM Benutzer ORDER BY Benutzername"))
						list.Add(new BenutzerItemView(r.GetGuid(0),r.GetString(1),r.GetString(2)));
					_Benutzer=list.ToArray();
				}
				return _Benutzer;
			}
		}

		public FirmaItemView[] Firmen
		{
			get
			{
				if(_Firmen==null)
				{
					List<FirmaItemView> list=new List<FirmaItemView>();
					foreach(IDataRecord r in Read("SELECT ID, Bezeichnung, TabellenPräfix, Adresstabelle, Artikeltabelle, Konstantentabelle, Textbausteintabelle FROM Firmen ORDER BY Bezeichnung"))
						list.Add(new FirmaItemView(r.GetGuid(0),r.GetString(1),r.GetString(2),r.GetString(3),r.GetString(4),r.GetString(5),r.GetString(6)));
					_Firmen=list.ToArray();
				}
				return _Firmen;
			}
		}

		/// <summary>
		/// Verwirft die gelesenen Daten (z.B. nach einem Datenbankupdate)
		/// </summary>
		public void Clear()
		{
			_Version=null;
			_Benutzer=null;
			_Firmen=null;
		}

		private IEnumerable<IDataRecord> Read(string Query)
		{
			SqlCommand cmd=new SqlCommand();
			cmd.Connection=_Database.ServerConnection;
			cmd.CommandText=Query;
			using(IDataReader reader=cmd.ExecuteReader())
				while(reader.Read())
					yield return reader;
		}
	}
}
