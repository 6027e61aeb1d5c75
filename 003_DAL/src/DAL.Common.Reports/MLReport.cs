using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Nicht bedruckbare Ränder des Druckers in mm: der Ursprung von g liegt beim Druck dort, in der Seitenansicht in der Blattecke.
	/// </summary>
	public struct DeviceMargins
	{
		public float leftMargin;
		public float topMargin;

		public DeviceMargins(float leftMargin, float topMargin)
		{
			this.leftMargin=leftMargin;
			this.topMargin=topMargin;
		}
	}

	/// <summary>
	/// Basis der Berichte. Ein Bericht überschreibt Print(Seitennummer), zeichnet die Seite ab Margins.Top mit den
	/// Zeichenhilfen (Y-Koordinate in mm, jede gibt das Y unter dem Gezeichneten zurück) und meldet, ob weitere Seiten folgen.
	/// Vor dem Druck läuft der Bericht einmal ohne zu zeichnen (Draw false), um PageCount zu zählen.
	/// Jede Seite trägt unten die Lizenzzeile.
	/// </summary>
	public class MLReport : PrintDocument
	{
		/// <summary>
		/// Höhe der Lizenzzeile unter Margins.Bottom in mm
		/// </summary>
		private const float Fußzeilenhöhe=8f;
		private const int HöchsteSeitenzahl=10000;
		/// <summary>
		/// Ränder der Berichte in 1/100 Zoll: links 15 mm, sonst 10 mm
		/// </summary>
		private static readonly System.Drawing.Printing.Margins Seitenränder=new System.Drawing.Printing.Margins(59,39,39,39);

		private static string _Firmenbezeichnung="";
		private static string _Lizenznehmer="Dieses Programm wurde unrechtsmäßig erworben!";
		private static bool _Lizenziert=false;
		private static string _ProgID="";

		/// <summary>
		/// Einheiten von g je mm: g zeichnet in 1/100 Zoll (GraphicsUnit.Display), die Welttransformation rechnet mm um
		/// </summary>
		private const float EinheitenJeMm=100f/25.4f;

		private static Font _StandardFont=Schrift("Arial",9f,FontStyle.Regular);
		private static Font _StandardFontBold=Schrift("Arial",9f,FontStyle.Bold);
		private static Font _SmallFont=Schrift("Arial",8f,FontStyle.Regular);
		private static Font _SmallFontBold=Schrift("Arial",8f,FontStyle.Bold);
		private static Font _ÜberschriftFont=Schrift("Arial",14f,FontStyle.Bold);
		private static Font _StandardFontBig=Schrift("Arial",11f,FontStyle.Regular);

		private static StringFormat _sfLeft=NewStringFormat(StringAlignment.Near,StringTrimming.Word);
		private static StringFormat _sfLeftTrim=NewStringFormat(StringAlignment.Near,StringTrimming.EllipsisCharacter);
		private static StringFormat _sfRight=NewStringFormat(StringAlignment.Far,StringTrimming.Character);
		private static StringFormat _sfCenter=NewStringFormat(StringAlignment.Center,StringTrimming.Word);

		private Drucker _Drucker;
		private RectangleF _Margins;
		private DeviceMargins _DeviceMargins;
		private Graphics _g;
		private Graphics _Messgrafik;
		private bool _Draw=true;
		private int _PageNumber=0;
		private int _PageCount=0;

		private string _Überschrift="";
		private string _Listenbeschreibung="";
		private string _ListenbeschreibungText="";
		private string _Werbetext="";
		private bool _Kopie=false;
		private Spalte[] _Spalten;
		private int _iIndex=0;

		/// <summary>
		/// Rest einer am Seitenende abgeschnittenen Zeile, von DrawCutItems auf der nächsten Seite gedruckt
		/// </summary>
		private Spalte[] CutSpalten;
		private object[] CutTexte;

		/// <summary>
		/// Bericht für den Standarddrucker der Firma
		/// </summary>
		public MLReport() : this(Drucker.Standard)
		{
		}

		public MLReport(Drucker Drucker)
		{
			_Drucker=Drucker;
			try
			{
				DefaultPageSettings.Margins=Seitenränder;
			}
			catch(InvalidPrinterException)
			{
			}
			if(Drucker!=Drucker.CurrentPrinter)
			{
				string name=Druckerauswahl.GetDruckername(_Firmenbezeichnung,Drucker);
				if(name!="")
					PrinterSettings.PrinterName=name;
			}
			BerechneMargins(DefaultPageSettings);
		}

		#region Lizenz und Firma
		/// <summary>
		/// Bezeichnung der aktuellen Firma, die die Berichte drucken
		/// </summary>
		public static string Firmenbezeichnung
		{
			get { return _Firmenbezeichnung; }
			set { _Firmenbezeichnung=value ?? ""; }
		}

		/// <summary>
		/// Lizenznehmer (ohne Lizenz der Hinweis, dass das Programm unrechtmäßig erworben wurde)
		/// </summary>
		public static string Lizenznehmer
		{
			get { return _Lizenznehmer; }
			set { _Lizenznehmer=value ?? ""; }
		}

		public static bool Lizenziert
		{
			get { return _Lizenziert; }
			set { _Lizenziert=value; }
		}

		/// <summary>
		/// Programmkennung der Maske, die druckt (steht vor der Überschrift)
		/// </summary>
		public static string ProgID
		{
			get { return _ProgID; }
			set { _ProgID=value ?? ""; }
		}
		#endregion

		#region Schriften und Formate
		/// <summary>
		/// Schrift der Positionen; eine gesetzte Schrift wird in mm umgerechnet (Größe in Punkt bleibt).
		/// new Font(Familie, StandardFont.Size) wechselt nur die Familie: Size der Berichtsschriften ist in mm.
		/// </summary>
		public static Font StandardFont
		{
			get { return _StandardFont; }
			set
			{
				if(value.Unit==GraphicsUnit.World)
					_StandardFont=value;
				else
					_StandardFont=Schrift(value.FontFamily.Name,value.Size==_StandardFont.Size ? _StandardFont.Size*72f/25.4f : value.SizeInPoints,value.Style);
			}
		}

		public static Font StandardFontBold
		{
			get { return _StandardFontBold; }
		}

		/// <summary>
		/// kleinere Schrift für Positionen mit vielen Spalten
		/// </summary>
		public static Font SmallFont
		{
			get { return _SmallFont; }
		}

		public static Font SmallFontBold
		{
			get { return _SmallFontBold; }
		}

		public static Font ÜberschriftFont
		{
			get { return _ÜberschriftFont; }
		}

		/// <summary>
		/// größere Schrift für die Anschrift im Fenster des Kuverts
		/// </summary>
		public static Font StandardFontBig
		{
			get { return _StandardFontBig; }
		}

		public static Brush StandardBrush
		{
			get { return Brushes.Black; }
		}

		/// <summary>
		/// linksbündig, zu langer Text endet mit "…"
		/// </summary>
		public static StringFormat sfLeftTrim
		{
			get { return _sfLeftTrim; }
		}

		public static StringFormat sfRight
		{
			get { return _sfRight; }
		}

		/// <summary>
		/// linksbündig, zu langer Text wird am Wort abgeschnitten
		/// </summary>
		public static StringFormat sfLeft
		{
			get { return _sfLeft; }
		}

		public static StringFormat sfCenter
		{
			get { return _sfCenter; }
		}

		/// <summary>
		/// Schrift der Größe Punkte in Welteinheiten (mm), damit sie unter der Welttransformation von g richtig groß ist
		/// </summary>
		private static Font Schrift(string Name, float Punkte, FontStyle Style)
		{
			return new Font(Name,Punkte*25.4f/72f,Style,GraphicsUnit.World);
		}

		private static StringFormat NewStringFormat(StringAlignment Alignment, StringTrimming Trimming)
		{
			StringFormat sf=new StringFormat(StringFormat.GenericTypographic);
			sf.Alignment=Alignment;
			sf.LineAlignment=StringAlignment.Near;
			sf.Trimming=Trimming;
			sf.FormatFlags=StringFormatFlags.MeasureTrailingSpaces;
			return sf;
		}

		/// <summary>
		/// Ein Betrag mit Tausenderpunkten und zwei Nachkommastellen
		/// </summary>
		public static string BetragString(double Betrag)
		{
			return Betrag.ToString("#,##0.00");
		}

		/// <summary>
		/// Ein Betrag, ohne Vorzeichen (Vorzeichen false) als Betrag des Werts
		/// </summary>
		public static string BetragString(double Betrag, bool Vorzeichen)
		{
			return BetragString(Vorzeichen ? Betrag : Math.Abs(Betrag));
		}

		/// <summary>
		/// Eine Menge mit Tausenderpunkten und Nachkommastellen Stellen
		/// </summary>
		public static string MengenString(double Menge, int Nachkommastellen)
		{
			return Menge.ToString(Nachkommastellen>0 ? "#,##0."+new string('0',Nachkommastellen) : "#,##0");
		}

		/// <summary>
		/// Ein Preis je Verrechnungsmenge: "12,50", bei einer Verrechnungsmenge außer 1 "12,50/100"
		/// </summary>
		public static string PreisString(double Preis, double Verrechnungsmenge)
		{
			if(Verrechnungsmenge==1 || Verrechnungsmenge==0)
				return BetragString(Preis);
			return BetragString(Preis)+"/"+Verrechnungsmenge.ToString("#,##0.###");
		}
		#endregion

		#region Seitenmodell
		/// <summary>
		/// Zeichenfläche der Seite in mm (von der Blattecke), ohne die Zeile der Lizenz
		/// </summary>
		public RectangleF Margins
		{
			get { return _Margins; }
		}

		public DeviceMargins DeviceMargins
		{
			get { return _DeviceMargins; }
		}

		/// <summary>
		/// Grafik der Seite in mm (Welttransformation; Schriften in GraphicsUnit.World); außerhalb des Drucks eine Messgrafik
		/// </summary>
		public Graphics g
		{
			get
			{
				if(_g!=null)
					return _g;
				if(_Messgrafik==null)
				{
					Bitmap bmp=new Bitmap(1,1);
					bmp.SetResolution(100f,100f);
					_Messgrafik=Graphics.FromImage(bmp);
					AufMillimeter(_Messgrafik,1f);
				}
				return _Messgrafik;
			}
		}

		/// <summary>
		/// false beim Zählen der Seiten: die Zeichenhilfen messen nur
		/// </summary>
		public bool Draw
		{
			get { return _Draw; }
		}

		public int PageNumber
		{
			get { return _PageNumber; }
		}

		/// <summary>
		/// Seitenzahl des Berichts (0 beim Zählen)
		/// </summary>
		public int PageCount
		{
			get { return _PageCount; }
		}

		public string Überschrift
		{
			get { return _Überschrift; }
			set { _Überschrift=value ?? ""; }
		}

		/// <summary>
		/// Auswahl oder Sortierung der Liste, mehrzeilig mit "\n"
		/// </summary>
		public string Listenbeschreibung
		{
			get { return _Listenbeschreibung; }
			set { _Listenbeschreibung=value ?? ""; }
		}

		/// <summary>
		/// Bezeichnung vor der Listenbeschreibung (z. B. "Auswahl:")
		/// </summary>
		public string ListenbeschreibungText
		{
			get { return _ListenbeschreibungText; }
			set { _ListenbeschreibungText=value ?? ""; }
		}

		/// <summary>
		/// Werbetext, den ein Beleg über seinen Summen druckt
		/// </summary>
		public string Werbetext
		{
			get { return _Werbetext; }
			set { _Werbetext=value ?? ""; }
		}

		/// <summary>
		/// true beim Druck der zweiten und weiteren Exemplare (PrintToPrinter)
		/// </summary>
		public bool Kopie
		{
			get { return _Kopie; }
		}

		/// <summary>
		/// Spalten der Positionszeilen (DrawItemsLine); vor dem Zeichnen auf die Seitenbreite skaliert
		/// </summary>
		public Spalte[] Spalten
		{
			get { return _Spalten; }
			set { _Spalten=value; }
		}

		/// <summary>
		/// Index der nächsten zu druckenden Position, über die Seiten hinweg
		/// </summary>
		public int iIndex
		{
			get { return _iIndex; }
			set { _iIndex=value; }
		}

		/// <summary>
		/// Vor jedem Druck (auch vor dem Zählen) aufgerufen
		/// </summary>
		protected virtual void InitReport()
		{
		}

		/// <summary>
		/// Zeichnet Seite Pagenumber; true wenn weitere Seiten folgen.
		/// </summary>
		protected virtual bool Print(int Pagenumber)
		{
			float Y=Margins.Top;
			if(Pagenumber==1)
				Y=DrawReportHeader(Y);
			DrawPageHeader(Y);
			return false;
		}

		/// <summary>
		/// Kopf des Berichts: Überschrift, Listenbeschreibung und Firma
		/// </summary>
		protected virtual float DrawReportHeader(float Y)
		{
			string kopf=(ProgID+" "+Überschrift).Trim();
			if(kopf!="")
				Y=DrawTextLine(kopf,ÜberschriftFont,Y);

			float einzug=Math.Max(TextWidth(ListenbeschreibungText,StandardFont),TextWidth("Firma: ",StandardFont))+0.5f;
			if(Listenbeschreibung!="")
			{
				DrawTextLine(ListenbeschreibungText,StandardFont,Y);
				foreach(string zeile in Listenbeschreibung.Split('\n'))
					Y=DrawTextLine(zeile,StandardFont,Margins.Left+einzug,Y);
			}
			Y+=2f;
			DrawTextLine("Firma: ",StandardFont,Y);
			Y=DrawTextLine(Firmenbezeichnung,StandardFontBold,Margins.Left+einzug,Y);
			return Y+3f;
		}

		/// <summary>
		/// Kopf jeder Seite: Seitennummer und Spaltenüberschriften
		/// </summary>
		protected virtual float DrawPageHeader(float Y)
		{
			return DrawPageHeader(Y,StandardFontBold,true);
		}

		/// <summary>
		/// Spaltenüberschriften in StandardFontBold, die Seitennummer nur auf Wunsch
		/// </summary>
		protected float DrawPageHeader(float Y, bool Seitennummer)
		{
			return DrawPageHeader(Y,StandardFontBold,Seitennummer);
		}

		/// <summary>
		/// Spaltenüberschriften der Spalten in ItemsFont mit Linie darunter; Seitennummer: vorher "Seite n/m" rechts (bei mehr als einer Seite)
		/// </summary>
		protected float DrawPageHeader(float Y, Font ItemsFont, bool Seitennummer)
		{
			if(Seitennummer && PageCount>1)
				Y=DrawTextLine("Seite "+PageNumber+"/"+PageCount,StandardFont,Margins.Left,Y,Margins.Width,sfRight);
			if(Spalten==null)
				return Y;
			object[] titel=new object[Spalten.Length];
			for(int i=0;i<Spalten.Length;i++)
				titel[i]=Spalten[i]==null ? "" : Spalten[i].Bezeichnung;
			Y=ZeichneZeile(Spalten,titel,ItemsFont,Y,0f,false);
			return DrawHorizontalLine(Y);
		}

		/// <summary>
		/// Kopf der Seite eines Belegs: ab Seite 2 "Seite n von m" (in den Formulartexten der Sprache) und die Spaltenüberschriften
		/// </summary>
		protected float DrawPageHeader(float Y, string Seite, string von)
		{
			Y=DrawPageNumber(Y,Seite,von);
			return DrawPageHeader(Y,StandardFontBold,false);
		}

		/// <summary>
		/// "Seite n von m" rechts, ab Seite 2 (auf Seite 1 druckt der Beleg sie neben der Überschrift)
		/// </summary>
		public float DrawPageNumber(float Y, string Seite, string von)
		{
			if(PageNumber<2)
				return Y;
			return DrawTextLine((Seite+" "+PageNumber+" "+von+" "+PageCount).Trim(),StandardFont,Y,_sfRight);
		}

		/// <summary>
		/// "Seite n von m" rechts, ab Seite 2
		/// </summary>
		public float DrawPageNumber(float Y)
		{
			return DrawPageNumber(Y,"Seite","von");
		}

		/// <summary>
		/// Überschrift des Belegs links oben auf den Folgeseiten (neben der Seitennummer)
		/// </summary>
		public void DrawPageInfo(float Y, string Überschrift)
		{
			DrawTextLine(Überschrift,StandardFontBold,Y);
		}

		/// <summary>
		/// Ende des Berichts nach der letzten Position: eine Linie; false, es folgt keine Seite mehr
		/// </summary>
		protected virtual bool DrawReportFooter(float Y)
		{
			DrawHorizontalLine(Y);
			return false;
		}

		/// <summary>
		/// Druckt den Bericht Anzahl mal auf seinen Drucker.
		/// </summary>
		public void PrintToPrinter(int Anzahl)
		{
			try
			{
				for(int i=0;i<Anzahl;i++)
				{
					_Kopie=i>0;
					Print();
				}
			}
			catch(InvalidPrinterException ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message,"Drucken",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
			finally
			{
				_Kopie=false;
			}
		}

		/// <summary>
		/// Bringt die Breiten der Spalten auf die Seitenbreite.
		/// </summary>
		public void Scale()
		{
			Scale(Spalten);
		}

		/// <summary>
		/// Bringt die Breiten auf Margins.Width: die variablen Spalten teilen sich den freien Platz
		/// (reicht er nicht, schrumpfen sie anteilig, danach die festen).
		/// </summary>
		public void Scale(Spalte[] Spalten)
		{
			if(Spalten==null)
				return;
			float fest=0f, variabel=0f;
			int anzahlVariabel=0;
			foreach(Spalte s in Spalten)
			{
				if(s==null)
					continue;
				if(s.Variabel)
				{
					variabel+=s.Width;
					anzahlVariabel++;
				}
				else
					fest+=s.Width;
			}
			float breite=Margins.Width;
			if(fest>breite)
			{
				foreach(Spalte s in Spalten)
					if(s!=null)
						s.Width=s.Variabel ? 0f : s.Width*breite/fest;
				return;
			}
			if(anzahlVariabel==0)
				return;
			float frei=breite-fest;
			foreach(Spalte s in Spalten)
			{
				if(s==null || !s.Variabel)
					continue;
				if(frei>=variabel)
					s.Width=s.Width+(frei-variabel)/anzahlVariabel;
				else
					s.Width=s.Width*frei/variabel;
			}
		}
		#endregion

		#region Zeichenhilfen
		/// <summary>
		/// Zeilenhöhe der Schrift in mm
		/// </summary>
		public float TextHeight(Font Font)
		{
			return Font.GetHeight(g);
		}

		/// <summary>
		/// Breite des Textes in mm
		/// </summary>
		public float TextWidth(string Text, Font Font)
		{
			if(Text==null || Text=="")
				return 0f;
			return g.MeasureString(Text,Font,new PointF(0f,0f),_sfLeft).Width;
		}

		/// <summary>
		/// Höhe des in Breite umbrochenen Textes in mm: ganze Zeilen, mindestens eine
		/// (libgdiplus misst in ganzen mm, Umlaute machen eine Zeile höher; gezeichnet wird mit einer Zeile Luft)
		/// </summary>
		private float TextHeight(string Text, float Breite, Font Font, StringFormat Format)
		{
			if(Text==null || Text=="")
				return TextHeight(Font);
			float h=g.MeasureString(Text,Font,new SizeF(Math.Max(Breite,0.1f),100000f),Format).Height;
			return Math.Max(1f,(float)Math.Round(h/TextHeight(Font)))*TextHeight(Font);
		}

		/// <summary>
		/// Höhe des Textes (Zeilen mit "\n") ohne Umbruch
		/// </summary>
		public float TextHeight(string Text, Font Font)
		{
			return TextHeight(Text,100000f,Font,_sfLeft);
		}

		/// <summary>
		/// Höhe des in Breite umbrochenen Textes
		/// </summary>
		public float TextHeight(string Text, float Breite, Font Font)
		{
			return TextHeight(Text,Breite,Font,_sfLeft);
		}

		/// <summary>
		/// Text über die ganze Breite ab dem linken Rand
		/// </summary>
		public float DrawTextLine(string Text, Font Font, float Y)
		{
			return DrawTextLine(Text,Font,Margins.Left,Y,Margins.Width,_sfLeft);
		}

		/// <summary>
		/// Text über die ganze Breite, ausgerichtet nach Format
		/// </summary>
		public float DrawTextLine(string Text, Font Font, float Y, StringFormat Format)
		{
			return DrawTextLine(Text,Font,Margins.Left,Y,Margins.Width,Format);
		}

		/// <summary>
		/// Text ab X bis zum rechten Rand
		/// </summary>
		public float DrawTextLine(string Text, Font Font, float X, float Y)
		{
			return DrawTextLine(Text,Font,X,Y,Margins.Right-X,_sfLeft);
		}

		/// <summary>
		/// Text ab X in der Breite, ausgerichtet nach Format
		/// </summary>
		public float DrawTextLine(string Text, Font Font, float X, float Y, float Breite, StringFormat Format)
		{
			float h=TextHeight(Text,Breite,Font,Format);
			if(Draw && Text!=null && Text!="")
				g.DrawString(Text,Font,StandardBrush,
					new RectangleF(X-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin,Breite,h+TextHeight(Font)),Format);
			return Y+h;
		}

		/// <summary>
		/// Eine Zeile in eigenen Spalten (z.B. die Kriterien eines Kopfblatts)
		/// </summary>
		public float DrawTableLine(Spalte[] Spalten, object[] Items, Font Font, float Y)
		{
			return ZeichneZeile(Spalten,Items,Font,Y,0f,false);
		}

		/// <summary>
		/// Linie über die Breite der Seite
		/// </summary>
		public float DrawHorizontalLine(float Y)
		{
			DrawHorizontalLine(Margins.Left,Y+0.5f,Margins.Width);
			return Y+1f;
		}

		/// <summary>
		/// Linie von X in der Breite, bei Y; gibt Y darunter zurück
		/// </summary>
		public float DrawHorizontalLine(float X, float Y, float Breite)
		{
			if(Draw)
				using(Pen pen=new Pen(Color.Black,0.2f))
					g.DrawLine(pen,X-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin,X+Breite-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin);
			return Y+1f;
		}

		/// <summary>
		/// Ein Textblock ab X, Y in der Breite, umbrochen, bis Y + Höhe (Höhe 0: bis Margins.Bottom).
		/// Was nicht mehr passt, steht danach in Rest ("" wenn alles gedruckt ist).
		/// </summary>
		public float DrawTextBlock(string Text, Font Font, float X, float Y, float Breite, float Höhe, ref string Rest)
		{
			return ZeichneBlock(Text,Font,X,Y,Breite,Höhe,_sfLeft,ref Rest);
		}

		/// <summary>
		/// Ein Textblock ab X bis zum rechten Rand
		/// </summary>
		public float DrawTextBlock(string Text, Font Font, float X, float Y, ref string Rest)
		{
			return ZeichneBlock(Text,Font,X,Y,Margins.Right-X,0f,_sfLeft,ref Rest);
		}

		/// <summary>
		/// Ein Textblock über die ganze Breite
		/// </summary>
		public float DrawTextBlock(string Text, Font Font, float Y, ref string Rest)
		{
			return ZeichneBlock(Text,Font,Margins.Left,Y,Margins.Width,0f,_sfLeft,ref Rest);
		}

		/// <summary>
		/// Ein Textblock über die ganze Breite, ausgerichtet nach Format
		/// </summary>
		public float DrawTextBlock(string Text, Font Font, float Y, StringFormat Format, ref string Rest)
		{
			return ZeichneBlock(Text,Font,Margins.Left,Y,Margins.Width,0f,Format,ref Rest);
		}

		private float ZeichneBlock(string Text, Font Font, float X, float Y, float Breite, float Höhe, StringFormat Format, ref string Rest)
		{
			Rest="";
			if(Text==null || Text=="")
				return Y;
			float platz=(Höhe>0f ? Y+Höhe : Margins.Bottom)-Y;
			if(TextHeight(Text,Breite,Font,Format)>platz)
			{
				int zeichen=PassendeZeichen(Text,Font,Breite,Format,platz);
				Rest=Text.Substring(zeichen).TrimStart(' ','\r','\n');
				Text=Text.Substring(0,zeichen).TrimEnd();
			}
			return DrawTextLine(Text,Font,X,Y,Breite,Format);
		}

		/// <summary>
		/// Eine Positionszeile in den Spalten; umbrochener Text, der nicht mehr auf die Seite passt, kommt mit DrawCutItems auf die nächste.
		/// </summary>
		public float DrawItemsLine(object[] Items, Font Font, float Y)
		{
			return ZeichneZeile(Spalten,Items,Font,Y,0f,true);
		}

		/// <summary>
		/// Eine Positionszeile, die über Margins.Bottom - Reserve nicht hinausgeht
		/// </summary>
		public float DrawItemsLine(object[] Items, Font Font, float Y, float Reserve)
		{
			return ZeichneZeile(Spalten,Items,Font,Y,Reserve,true);
		}

		/// <summary>
		/// Eine Zeile in eigenen Spalten (z. B. Summen); die Werte dürfen die Spalten selbst sein (ihre Überschriften)
		/// </summary>
		public float DrawItemsLine(Spalte[] Spalten, object[] Items, Font Font, float Y)
		{
			return ZeichneZeile(Spalten,Items,Font,Y,0f,true);
		}

		public float DrawItemsLine(Spalte[] Spalten, object[] Items, Font Font, float Y, float Reserve)
		{
			return ZeichneZeile(Spalten,Items,Font,Y,Reserve,true);
		}

		/// <summary>
		/// Druckt den Rest der auf der Vorseite abgeschnittenen Zeile; gibt Y zurück, wenn es keinen gibt.
		/// </summary>
		public float DrawCutItems(Font Font, float Y)
		{
			if(CutTexte==null)
				return Y;
			Spalte[] spalten=CutSpalten;
			object[] texte=CutTexte;
			CutSpalten=null;
			CutTexte=null;
			return ZeichneZeile(spalten,texte,Font,Y,0f,true);
		}

		/// <summary>
		/// Firmenlogo oben am Rand der ersten Seite
		/// </summary>
		public void DrawLogo(Image Logo)
		{
			DrawLogo(Logo,Margins.Top);
		}

		/// <summary>
		/// Firmenlogo bei Y in seiner Größe (höchstens Seitenbreite und Logohöhe); gibt das Y darunter zurück
		/// </summary>
		public float DrawLogo(Image Logo, float Y)
		{
			SizeF größe=Logogröße(Logo);
			if(Draw)
				g.DrawImage(Logo,Margins.Left-DeviceMargins.leftMargin,Y-DeviceMargins.topMargin,größe.Width,größe.Height);
			return Y+größe.Height;
		}

		/// <summary>
		/// Zweites Firmenlogo unten über Margins.Bottom; gibt seine Höhe zurück
		/// </summary>
		public float DrawFooterLogo(Image Logo)
		{
			SizeF größe=Logogröße(Logo);
			if(Draw)
				g.DrawImage(Logo,Margins.Left-DeviceMargins.leftMargin,Margins.Bottom-größe.Height-DeviceMargins.topMargin,größe.Width,größe.Height);
			return größe.Height;
		}

		/// <summary>
		/// Höhe, die ein Logo höchstens einnimmt, in mm
		/// </summary>
		private const float Logohöhe=35f;

		/// <summary>
		/// Größe des Bildes in mm nach seiner Auflösung, verkleinert auf Seitenbreite und Logohöhe
		/// </summary>
		private SizeF Logogröße(Image Logo)
		{
			float breite=Logo.Width*25.4f/Logo.HorizontalResolution, höhe=Logo.Height*25.4f/Logo.VerticalResolution;
			float faktor=Math.Min(1f,Math.Min(Margins.Width/breite,Logohöhe/höhe));
			return new SizeF(breite*faktor,höhe*faktor);
		}

		/// <summary>
		/// Anzahl der Spalten mit abgeschnittenem Rest
		/// </summary>
		internal int CutItemsCount
		{
			get
			{
				int n=0;
				if(CutTexte!=null)
					foreach(object o in CutTexte)
						if(o!=null && o.ToString()!="")
							n++;
				return n;
			}
		}

		/// <summary>
		/// Zeichnet eine Zeile; Platz bis Margins.Bottom-Reserve. Abschneiden: Umbruchspalten, die nicht passen, werden
		/// geteilt und der Rest (mit den Werten der PreisSpalten) für DrawCutItems gemerkt. Eine Zeile ohne Text nimmt keinen Platz ein.
		/// </summary>
		private float ZeichneZeile(Spalte[] Spalten, object[] Items, Font Font, float Y, float Reserve, bool Abschneiden)
		{
			if(Spalten==null || Items==null || Array.TrueForAll(Items,delegate(object o) { return o==null || o.ToString()==""; }))
				return Y;
			Scale(Spalten);
			int n=Math.Min(Spalten.Length,Items.Length);
			float zeile=TextHeight(Font);
			string[] texte=new string[n];
			StringFormat[] formate=new StringFormat[n];
			float[] höhen=new float[n];
			float höhe=zeile;
			for(int i=0;i<n;i++)
			{
				texte[i]=Items[i]==null ? "" : Items[i].ToString();
				if(Spalten[i]==null)
					continue;
				formate[i]=Format(Spalten[i]);
				höhen[i]=TextHeight(texte[i],Spalten[i].Width,Font,formate[i]);
				höhe=Math.Max(höhe,höhen[i]);
			}

			float platz=Margins.Bottom-Reserve-Y;
			bool geteilt=false;
			if(Abschneiden && höhe>platz && platz>=zeile)
			{
				int zeilen=(int)Math.Floor(platz/zeile);
				object[] rest=new object[n];
				for(int i=0;i<n;i++)
					rest[i]="";
				for(int i=0;i<n;i++)
				{
					if(Spalten[i]==null || !Spalten[i].Umbruch || höhen[i]<=platz)
						continue;
					int zeichen=PassendeZeichen(texte[i],Font,Spalten[i].Width,formate[i],zeilen*zeile+zeile/2f);
					string r=texte[i].Substring(zeichen).TrimStart(' ');
					if(r.StartsWith("\r\n"))
						r=r.Substring(2);
					else if(r.StartsWith("\n"))
						r=r.Substring(1);
					texte[i]=texte[i].Substring(0,zeichen).TrimEnd();
					rest[i]=r;
					höhen[i]=TextHeight(texte[i],Spalten[i].Width,Font,formate[i]);
					geteilt=true;
				}
				if(geteilt)
				{
					for(int i=0;i<n;i++)
						if(Spalten[i]!=null && Spalten[i].AmEnde)
						{
							rest[i]=texte[i];
							texte[i]="";
							höhen[i]=zeile;
						}
					CutSpalten=Spalten;
					CutTexte=rest;
					höhe=zeile;
					for(int i=0;i<n;i++)
						höhe=Math.Max(höhe,höhen[i]);
				}
			}

			float X=Margins.Left;
			for(int i=0;i<n;i++)
			{
				if(Spalten[i]==null)
					continue;
				if(Draw && texte[i]!="")
				{
					float y=Spalten[i].AmEnde ? Y+höhe-höhen[i] : Y;
					// ein rechtsbündiger Wert, breiter als seine Spalte, ragt nach links hinaus, statt vorn Zeichen (Vorzeichen, Ziffern) zu verlieren
					float breite=Spalten[i].Width;
					if(formate[i].Alignment==StringAlignment.Far && !Spalten[i].Umbruch)
						breite=Math.Max(breite,TextWidth(texte[i],Font));
					g.DrawString(texte[i],Font,StandardBrush,
						new RectangleF(X+Spalten[i].Width-breite-DeviceMargins.leftMargin,y-DeviceMargins.topMargin,breite,höhen[i]+zeile),formate[i]);
				}
				X+=Spalten[i].Width;
			}
			return Y+höhe;
		}

		/// <summary>
		/// Länge des längsten Anfangs des Textes bis zu einem Wortende, der umbrochen in Breite nicht höher als Höhe ist
		/// (MeasureString liefert unter Mono die passenden Zeichen nicht).
		/// </summary>
		private int PassendeZeichen(string Text, Font Font, float Breite, StringFormat Format, float Höhe)
		{
			System.Collections.Generic.List<int> enden=new System.Collections.Generic.List<int>();
			for(int i=1;i<Text.Length;i++)
				if((Text[i]==' ' || Text[i]=='\n') && Text[i-1]!=' ')
					enden.Add(i);
			enden.Add(Text.Length);
			int unten=0, oben=enden.Count-1, passend=0;
			while(unten<=oben)
			{
				int mitte=(unten+oben)/2;
				if(TextHeight(Text.Substring(0,enden[mitte]),Breite,Font,Format)<=Höhe)
				{
					passend=enden[mitte];
					unten=mitte+1;
				}
				else
					oben=mitte-1;
			}
			return passend;
		}

		/// <summary>
		/// Format der Spalte; ohne Umbruch bleibt der Text in einer Zeile.
		/// </summary>
		private static StringFormat Format(Spalte Spalte)
		{
			StringFormat sf=new StringFormat(Spalte.StringFormat ?? _sfLeftTrim);
			if(!Spalte.Umbruch)
				sf.FormatFlags|=StringFormatFlags.NoWrap;
			return sf;
		}
		#endregion

		#region Druckablauf
		/// <summary>
		/// Margins aus Blattgröße und Rändern der Seiteneinstellungen (1/100 Zoll); ohne Drucker A4 hochkant
		/// </summary>
		private void BerechneMargins(PageSettings ps)
		{
			float breite=210f, höhe=297f;
			System.Drawing.Printing.Margins m=Seitenränder;
			try
			{
				// Blattgröße aus PaperSize: Mono liefert in PageSettings.Bounds das Blatt ohne Ränder
				PaperSize papier=ps.PaperSize;
				breite=(ps.Landscape ? papier.Height : papier.Width)*0.254f;
				höhe=(ps.Landscape ? papier.Width : papier.Height)*0.254f;
				m=ps.Margins;
			}
			catch(InvalidPrinterException)
			{
			}
			float links=m.Left*0.254f, rechts=m.Right*0.254f, oben=m.Top*0.254f, unten=m.Bottom*0.254f;
			_Margins=new RectangleF(links,oben,breite-links-rechts,höhe-oben-unten-Fußzeilenhöhe);
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			if(Überschrift!="")
				DocumentName=Überschrift;
			_PageNumber=0;
			_PageCount=0;
			CutSpalten=null;
			CutTexte=null;
			BerechneMargins(DefaultPageSettings);
			InitReport();
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			bool vorschau=PrintController!=null && PrintController.IsPreview;
			if(vorschau)
			{
				_g=e.Graphics;
				AufMillimeter(_g,1f);
				_DeviceMargins=new DeviceMargins(0f,0f);
				Seite(e);
				return;
			}

			// Für den Drucker wird die Seite wie in der Vorschau als Bild gezeichnet:
			// libgdiplus (Mono) setzt auf Druckflächen Text in Layout-Rechtecken nicht.
			PaperSize papier=e.PageSettings.PaperSize;
			int breite=e.PageSettings.Landscape ? papier.Height : papier.Width;
			int höhe=e.PageSettings.Landscape ? papier.Width : papier.Height;
			using(Bitmap bild=new Bitmap(breite*DruckbildFaktor,höhe*DruckbildFaktor))
			{
				using(Graphics bg=Graphics.FromImage(bild))
				{
					bg.Clear(Color.White);
					_g=bg;
					AufMillimeter(_g,DruckbildFaktor);
					_DeviceMargins=new DeviceMargins(0f,0f);
					Seite(e);
				}
				e.Graphics.PageUnit=GraphicsUnit.Display;
				e.Graphics.DrawImage(bild,new RectangleF(-e.PageSettings.HardMarginX,-e.PageSettings.HardMarginY,breite,höhe));
			}
		}

		/// <summary>
		/// Bildpunkte des Druckbilds je 1/100 Zoll (3 = 300 dpi)
		/// </summary>
		private const int DruckbildFaktor=3;

		private void Seite(PrintPageEventArgs e)
		{
			if(_PageCount==0)
				ZähleSeiten();

			_PageNumber++;
			bool weiter=Print(_PageNumber) || CutTexte!=null;
			DrawLizenzzeile();
			e.HasMorePages=weiter && _PageNumber<HöchsteSeitenzahl;
		}

		/// <summary>
		/// Koordinaten in mm. Nicht über PageUnit Millimeter: libgdiplus (Mono) setzt Text dann in Gerätepunkten.
		/// </summary>
		private static void AufMillimeter(Graphics g, float Faktor)
		{
			g.PageUnit=GraphicsUnit.Display;
			g.PageScale=1f;
			g.ResetTransform();
			g.ScaleTransform(EinheitenJeMm*Faktor,EinheitenJeMm*Faktor);
			g.TextRenderingHint=System.Drawing.Text.TextRenderingHint.AntiAlias;
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			_g=null;
		}

		/// <summary>
		/// Läuft den Bericht einmal ohne zu zeichnen durch und setzt PageCount.
		/// </summary>
		private void ZähleSeiten()
		{
			GraphicsState zustand=_g.Save();
			_Draw=false;
			try
			{
				_PageNumber=0;
				bool weiter;
				do
				{
					_PageNumber++;
					weiter=Print(_PageNumber) || CutTexte!=null;
				}
				while(weiter && _PageNumber<HöchsteSeitenzahl);
				_PageCount=_PageNumber;
			}
			finally
			{
				_Draw=true;
				_g.Restore(zustand);
				_PageNumber=0;
				CutSpalten=null;
				CutTexte=null;
			}
		}

		/// <summary>
		/// Lizenzzeile unter Margins.Bottom, auf jeder Seite
		/// </summary>
		private void DrawLizenzzeile()
		{
			string text=Lizenziert ? "Lizenznehmer: "+Lizenznehmer : Lizenznehmer;
			if(text.Trim()=="")
				return;
			DrawTextLine(text,Lizenziert ? StandardFont : StandardFontBold,Margins.Left,Margins.Bottom+2f,Margins.Width,_sfCenter);
		}
		#endregion
	}
}
