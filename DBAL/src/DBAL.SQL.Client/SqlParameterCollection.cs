/*
 * Keeps parameters in insertion order in a list, reachable by position or by name. Add returns its
 * argument, so the caller can go on setting fields on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// Die Parameter eines SqlCommand, auch über ihren Namen erreichbar
	/// </summary>
	public class SqlParameterCollection : IEnumerable
	{
		private List<SqlParameter> _Parameters=new List<SqlParameter>();

		public SqlParameter Add(SqlParameter Parameter)
		{
			_Parameters.Add(Parameter);
			return Parameter;
		}

		public void Clear()
		{
			_Parameters.Clear();
		}

		public int Count
		{
			get { return _Parameters.Count; }
		}

		public SqlParameter this[int Index]
		{
			get { return _Parameters[Index]; }
		}

		public SqlParameter this[string ParameterName]
		{
			get
			{
				string name=ParameterName.TrimStart('@');
				// Ignores case and leading @, so @id matches ID; returns the first match or null,
				// and Add does not reject duplicates.
				return _Parameters.Find(delegate(SqlParameter p) { return string.Compare(p.ParameterName.TrimStart('@'),name,true)==0; });
			}
		}

		public IEnumerator GetEnumerator()
		{
			return _Parameters.GetEnumerator();
		}
	}
}
