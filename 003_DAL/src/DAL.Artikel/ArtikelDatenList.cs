using System;
using System.Collections;
using System.Collections.Generic;

namespace DAL.Artikel
{
	/// <summary>
	/// Die Zeilen einer Tabelle eines Artikels; Add und Delete wirken mit Artikel.Update.
	/// </summary>
	public class ArtikelDatenList<T> : IEnumerable where T : ArtikelDatenItem
	{
		private List<T> _Items=new List<T>();
		private List<T> _Entfernt=new List<T>();

		public int Count
		{
			get { return _Items.Count; }
		}

		public T this[int Index]
		{
			get { return _Items[Index]; }
		}

		public void Add(T Item)
		{
			Item.Detached=false;
			_Items.Add(Item);
		}

		/// <summary>
		/// Nimmt den Eintrag aus der Liste; gespeichert wird er beim nächsten Artikel.Update gelöscht
		/// </summary>
		public void Delete(T Item)
		{
			if(_Items.Remove(Item))
				_Entfernt.Add(Item);
		}

		public IEnumerator GetEnumerator()
		{
			return _Items.GetEnumerator();
		}

		internal void Update()
		{
			foreach(T item in _Entfernt)
				item.Delete();
			_Entfernt.Clear();
			foreach(T item in _Items)
				item.Update();
		}

		/// <summary>
		/// Alle Einträge werden als neue Zeilen geschrieben (Kopie des Artikels)
		/// </summary>
		internal void Neu()
		{
			_Entfernt.Clear();
			foreach(T item in _Items)
				item.Neu();
		}
	}

	public class PreislisteList : ArtikelDatenList<PreislisteItem>
	{
	}

	public class FremdSpracheList : ArtikelDatenList<FremdSpracheItem>
	{
	}

	public class EinkaufspreiseList : ArtikelDatenList<EinkaufspreisItem>
	{
	}
}
