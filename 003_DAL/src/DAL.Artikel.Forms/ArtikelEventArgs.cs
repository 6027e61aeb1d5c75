using System;

namespace DAL.Artikel.Forms
{
	/// <summary> EventArguments welche übergeben werden, falls der aktuelle Artikel auf einer Ihrer View's
    ///           geändert wird.</summary>
	public class ArtikelChangedEventArgs : EventArgs
	{ 
        /// <summary> Nummernanteil der neuen ArtikelnummerView des aktuellen Artikel</summary>
		public string ArtikelnummerView;
        /// <summary> <see cref="ArtikelItemView"/> 
        ///           des aktuellen Artikel (kann auch null sein, falls sich nur die 
        ///           ArtikelnummerView geändert hat)</summary>
        public readonly ArtikelItemView ArtikelView;

        /// <summary> Konstruktur für ChangedEventArgs in denen die aktuelle ArtikelView
        ///           übergeben werden soll</summary>
        /// <param name="ArtikelView">die gewählte <see cref="ArtikelItemView"/></param>
		public ArtikelChangedEventArgs(ArtikelItemView ArtikelView)
		{
			this.ArtikelView = ArtikelView;
			// ArtikelView must not be null: its number is read here, so a null argument throws a
			// NullReferenceException. Use the string constructor when there is no view.
			this.ArtikelnummerView = ArtikelView.ArtikelnummerView;
		}
        /// <summary> Konstruktur für ChangedEventArgs in denen nur die die 
        ///           ArtikelnummerView übergeben wird (der Artikel also neu ist)</summary>
        /// <param name="ArtikelnummerView">Nummernanteil der neuen ArtikelnummerView</param>
		public ArtikelChangedEventArgs(string ArtikelnummerView)
		{
            // Null marks a new article known only by its number, so handlers must test ArtikelView
            // before using it.
            this.ArtikelView = null;
            this.ArtikelnummerView = ArtikelnummerView;
		}
	}
}
