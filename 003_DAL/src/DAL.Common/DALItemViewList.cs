using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace DAL.Common
{
	/// <summary>
	/// Liste von DALItemViews. Mit einem DALItemViewReader wird sie einmal aus der Datenbank
	/// gefüllt; der Typ der Views braucht dann einen Konstruktor (IDataRecord).
	/// </summary>
	public class DALItemViewList : IEnumerable
	{
		protected List<DALItemView> _Views=new List<DALItemView>();
		private string _Description="";

		public DALItemViewList()
		{
		}

		public DALItemViewList(DALItemViewReader Reader, Type ItemViewType)
		{
			ConstructorInfo ctor=ItemViewType.GetConstructor(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance,null,new Type[] {typeof(IDataRecord)},null);
			if(ctor==null)
				throw new ArgumentException(ItemViewType.Name+" hat keinen Konstruktor (IDataRecord).");
			foreach(IDataRecord r in Reader.Zeilen())
				_Views.Add((DALItemView)ctor.Invoke(new object[] {r}));
		}

		/// <summary>
		/// Beschreibung der Auswahl (Listenkopf der Reports)
		/// </summary>
		public string Description
		{
			get { return _Description; }
			set { _Description=value==null ? "" : value; }
		}

		public int Count
		{
			get { return _Views.Count; }
		}

		public DALItemView this[int Index]
		{
			get { return _Views[Index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return _Views.GetEnumerator();
		}

		/// <summary>
		/// Position des ersten Eintrags, dessen Wert gleich Text ist oder, nicht Exakt, so beginnt; -1 = keiner
		/// </summary>
		protected int IndexOf(Func<DALItemView,string> Wert, string Text, bool Exakt)
		{
			Text=Text==null ? "" : Text.Trim();
			for(int i=0;i<_Views.Count;i++)
			{
				string wert=Wert(_Views[i]);
				if(string.Equals(wert,Text,StringComparison.CurrentCultureIgnoreCase) ||
					(!Exakt && wert.StartsWith(Text,StringComparison.CurrentCultureIgnoreCase)))
					return i;
			}
			return -1;
		}
	}
}
