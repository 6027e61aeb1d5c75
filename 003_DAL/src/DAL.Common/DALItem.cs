using System;

namespace DAL.Common
{
	/// <summary>
	/// Ein bearbeitbarer Datensatz. New legt ihn im Speicher an, Update schreibt ihn in die
	/// Datenbank (INSERT oder UPDATE), Delete löscht ihn dort sofort, Clear leert ihn.
	/// </summary>
	public abstract class DALItem
	{
		protected DALItemState _State=DALItemState.Empty;

		public DALItemState State
		{
			get { return Zustand; }
		}

		/// <summary>
		/// Speicher des Zustands; Items, die ihre Felder mit anderen teilen, teilen auch ihn
		/// </summary>
		protected virtual DALItemState Zustand
		{
			get { return _State; }
			set { _State=value; }
		}

		/// <summary>
		/// true, solange kein Datensatz geladen oder angelegt ist
		/// </summary>
		public virtual bool Empty
		{
			get { return Zustand==DALItemState.Empty; }
		}

		/// <summary>
		/// Verwirft den Datensatz im Speicher
		/// </summary>
		public virtual void Clear()
		{
			ClearFields();
			Zustand=DALItemState.Empty;
		}

		/// <summary>
		/// Löscht den Datensatz aus der Datenbank und leert das Item
		/// </summary>
		public virtual void Delete()
		{
			if(Zustand==DALItemState.Unchanged || Zustand==DALItemState.Edited)
				DeleteRow();
			Clear();
		}

		/// <summary>
		/// Schreibt einen neuen oder geänderten Datensatz in die Datenbank
		/// </summary>
		public virtual void Update()
		{
			switch(Zustand)
			{
				case DALItemState.New:
					InsertRow();
					Zustand=DALItemState.Unchanged;
					break;
				case DALItemState.Edited:
					UpdateRow();
					Zustand=DALItemState.Unchanged;
					break;
			}
		}

		/// <summary>
		/// Von den Settern der Felder aufzurufen
		/// </summary>
		protected void Geändert()
		{
			if(Zustand==DALItemState.Unchanged)
				Zustand=DALItemState.Edited;
		}

		protected abstract void ClearFields();
		protected abstract void InsertRow();
		protected abstract void UpdateRow();
		protected abstract void DeleteRow();
	}
}
