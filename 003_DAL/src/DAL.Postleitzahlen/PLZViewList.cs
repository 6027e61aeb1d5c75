using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Postleitzahlen
{
	/// <summary>
	/// Die Orte je Postleitzahl: aus der Tabelle $POSTLEITZAHLEN$ und die Orte, die bei den
	/// Adressen zu der Postleitzahl schon stehen
	/// </summary>
	public class PLZViewList
	{
		private Dictionary<string,ArrayList> _Orte=new Dictionary<string,ArrayList>();

		public PLZViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT PLZ, Ort FROM $POSTLEITZAHLEN$ UNION "+
				"SELECT DISTINCT PLZ, Ort FROM $ADRESSEN$ WHERE Gelöscht = 0 AND PLZ <> '' AND Ort <> '' ORDER BY 1, 2");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
				{
					string plz=r.GetString(0).Trim();
					if(!_Orte.ContainsKey(plz))
						_Orte.Add(plz,new ArrayList());
					_Orte[plz].Add(r.GetString(1));
				}
		}

		/// <summary>
		/// Die Orte zur Postleitzahl; null, wenn keiner bekannt ist
		/// </summary>
		public ArrayList this[string PLZ]
		{
			get
			{
				ArrayList orte;
				return _Orte.TryGetValue(PLZ.Trim(),out orte) ? orte : null;
			}
		}
	}
}
