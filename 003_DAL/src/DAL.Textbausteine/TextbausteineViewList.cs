/*
 * Reads every row of $TEXTBAUSTEINE$ once in the constructor, ordered by Kennung and Nummer, into
 * view items; the list is not reloaded afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Alle Textbausteine der Firma nach Kennung und Nummer
	/// </summary>
	public class TextbausteineViewList : DALItemViewList
	{
		public TextbausteineViewList(ServerConnection Connection, Tabellennamen Tabellennamen)
		{
			SqlCommand cmd=Tabellennamen.Command(Connection,"SELECT ID, Kennung, Nummer, Bezeichnung, Text FROM $TEXTBAUSTEINE$ ORDER BY Kennung, Nummer");
			using(IDataReader r=cmd.ExecuteReader())
				while(r.Read())
					_Views.Add(new TextbausteineItemView(r));
		}

		/// <summary>
		/// Hides the base indexer so callers get the typed view without a cast.
		/// </summary>
		public new TextbausteineItemView this[int Index]
		{
			get { return (TextbausteineItemView)_Views[Index]; }
		}

		/// <summary>
		/// Die verschiedenen Kennungen der Liste in ihrer Reihenfolge
		/// </summary>
		public string[] Kennungen
		{
			// Keeps each Kennung at its first occurrence; since rows are sorted by Kennung, the
			// result is sorted and distinct, for example A, A, B gives A, B.
			get
			{
				List<string> kennungen=new List<string>();
				foreach(TextbausteineItemView view in _Views)
					if(!kennungen.Contains(view.Kennung))
						kennungen.Add(view.Kennung);
				return kennungen.ToArray();
			}
		}
	}
}
