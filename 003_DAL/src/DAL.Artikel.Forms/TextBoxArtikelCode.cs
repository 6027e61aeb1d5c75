/*
 * Wraps one TextBoxArtikel whose SearchColumn is CodiertartikelNummerCode, and passes the article
 * properties and the ArtikelChanged event of that box through. When ArtikelSuchen is true and a
 * list is set, Return looks up the typed text as an exact article code. A hit becomes the selected
 * article and raises ArtikelChanged. A miss opens the inner box's search instead. Without
 * ArtikelSuchen the box only edits text, which AddDataBinding can tie to an item's ArtikelCode.
 */
using System;
using System.Windows.Forms;
using DAL.Firmendaten;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Eingabe des Artikelcodes: mit ArtikelSuchen wählt Enter den Artikel mit dem Code (sonst
	/// die Übersicht, F10), ohne wird der Code des gebundenen Artikels bearbeitet.
	/// </summary>
	public class TextBoxArtikelCode : UserControl
	{
		/// <summary>
		/// This is the only child control, and every article property below reads and writes it
		/// directly.
		/// </summary>
		private TextBoxArtikel _TextBoxArtikelCodeNormal=new TextBoxArtikel();
		/// <summary>
		/// Starts as true, so Return looks up the code unless a caller turns the lookup off.
		/// </summary>
		private bool _ArtikelSuchen=true;
		private FirmenDaten _FirmenDaten;

		public event EventHandler ArtikelChanged;

		public TextBoxArtikelCode()
		{
			_TextBoxArtikelCodeNormal.SearchColumn=ArtikelViewListSortColumns.CodiertartikelNummerCode;
			_TextBoxArtikelCodeNormal.Dock=DockStyle.Fill;
			_TextBoxArtikelCodeNormal.ArtikelChanged+=new EventHandler(TextBox_ArtikelChanged);
			_TextBoxArtikelCodeNormal.KeyDown+=new KeyEventHandler(TextBox_KeyDown);
			Controls.Add(_TextBoxArtikelCodeNormal);
			// The control takes the inner box's height so that the filled box fits it.
			Height=_TextBoxArtikelCodeNormal.Height;
		}

		public TextBox TextBoxArtikelCodeNormal
		{
			get { return _TextBoxArtikelCodeNormal; }
		}

		/// <summary>
		/// Die Firma, deren Artikel gewählt werden
		/// </summary>
		public FirmenDaten FirmenDaten
		{
			get { return _FirmenDaten; }
			set { _FirmenDaten=value; }
		}

		public bool ArtikelSuchen
		{
			get { return _ArtikelSuchen; }
			set { _ArtikelSuchen=value; }
		}

		public bool AllowNewArtikelnummer
		{
			get { return _TextBoxArtikelCodeNormal.AllowNewArtikelnummer; }
			set { _TextBoxArtikelCodeNormal.AllowNewArtikelnummer=value; }
		}

		public ArtikelItemView ArtikelItemView
		{
			get { return _TextBoxArtikelCodeNormal.ArtikelItemView; }
			set { _TextBoxArtikelCodeNormal.ArtikelItemView=value; }
		}

		public ArtikelItemView DefaultValue
		{
			get { return _TextBoxArtikelCodeNormal.DefaultValue; }
			set { _TextBoxArtikelCodeNormal.DefaultValue=value; }
		}

		public ArtikelViewList ArtikelViewList
		{
			get { return _TextBoxArtikelCodeNormal.ArtikelViewList; }
			set { _TextBoxArtikelCodeNormal.ArtikelViewList=value; }
		}

		public ArtikelViewList FilteredArtikelViewList
		{
			get { return _TextBoxArtikelCodeNormal.FilteredArtikelViewList; }
			set { _TextBoxArtikelCodeNormal.FilteredArtikelViewList=value; }
		}

		/// <summary>
		/// Setzt den Text, ohne einen Artikel zu wählen (Grenzen von Bereichen)
		/// </summary>
		public string SetTextValue
		{
			set { _TextBoxArtikelCodeNormal.Text=value; }
		}

		/// <summary>
		/// Bindet das Feld an den Artikelcode des Artikels
		/// </summary>
		public void AddDataBinding(ArtikelItem Artikel)
		{
			_TextBoxArtikelCodeNormal.DataBindings.Add("Text",Artikel,"ArtikelCode");
		}

		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode!=Keys.Return || !_ArtikelSuchen || ArtikelViewList==null)
				return;
			// Exakt is true, so only an equal code counts. The list rereads the articles from the
			// database before searching, and texts match ignoring case, so typing " ab12 " finds
			// the code "AB12".
			int index=ArtikelViewList.IndexOf(ArtikelViewListSortColumns.ArtikelCode,_TextBoxArtikelCodeNormal.Text,true);
			if(index==-1)
			{
				// With no equal code, the search dialog opens instead of picking the nearest code.
				_TextBoxArtikelCodeNormal.SearchArtikel_Click(this,EventArgs.Empty);
				return;
			}
			// The hit from the freshly reread list is passed to the inner box.
			ArtikelItemView=ArtikelViewList[index];
			// Raises ArtikelChanged directly with the chosen article as the event argument.
			TextBox_ArtikelChanged(this,new ArtikelChangedEventArgs(ArtikelItemView));
		}

		private void TextBox_ArtikelChanged(object sender, EventArgs e)
		{
			// Sent with this control as the sender, while the inner box's arguments pass on
			// unchanged.
			if(ArtikelChanged!=null)
				ArtikelChanged(this,e);
		}
	}
}
