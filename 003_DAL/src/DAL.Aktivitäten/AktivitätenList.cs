using System;
using System.Collections;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Die Aktivitäten eines Kontakts, der späteste Termin zuerst. Neue Aktivitäten kommen mit Add
	/// hinein, Update schreibt alle neuen und geänderten, Delete löscht eine sofort.
	/// </summary>
	public class AktivitätenList : ArrayList
	{
		private ServerConnection _Connection;
		private Tabellennamen _Tabellennamen;
		private Guid _Kontakt;

		public AktivitätenList(ServerConnection Connection, Tabellennamen Tabellennamen, Guid Kontakt)
		{
			_Connection=Connection;
			_Tabellennamen=Tabellennamen;
			_Kontakt=Kontakt;
			SqlCommand cmd=Tabellennamen.Command(Connection,AktivitätenItem.Select+" WHERE a.Kontakt = @Kontakt ORDER BY a.Termin DESC, a.ErfassungsDatum DESC");
			cmd.Parameters.Add(new SqlParameter("@Kontakt",Kontakt));
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					base.Add(new AktivitätenItem(Connection,Tabellennamen,r));
		}

		public new AktivitätenItem this[int Index]
		{
			get { return (AktivitätenItem)base[Index]; }
		}

		/// <summary>
		/// Eine neue Aktivität des Kontakts, noch nicht in der Liste
		/// </summary>
		public AktivitätenItem New()
		{
			return new AktivitätenItem(_Connection,_Tabellennamen,_Kontakt);
		}

		public void Add(AktivitätenItem Item)
		{
			base.Add(Item);
			Item._Detached=false;
		}

		/// <summary>
		/// Nimmt die Aktivität aus der Liste und löscht sie in der Datenbank (ohne Aktivität: nichts)
		/// </summary>
		public void Delete(AktivitätenItem Item)
		{
			if(Item==null)
				return;
			Remove(Item);
			Item.Delete();
		}

		/// <summary>
		/// Schreibt die neuen und geänderten Aktivitäten
		/// </summary>
		public void Update()
		{
			foreach(AktivitätenItem item in this)
				item.Update();
		}
	}
}
