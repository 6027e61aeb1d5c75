/*
 * A Windows Forms control that shows ten rows of quantity threshold and price pairs for the
 * current article. It binds each pair to the matching properties of that article's Staffelpreise
 * item. Everything depends on the owning ArtikelControl given to the second constructor. That
 * constructor merges the owner's menu before the layout is built. BindToData then attaches the
 * bindings from the owner's current article, and UpdateView enables or disables the whole panel.
 * Without an owner, or with an empty current article, both methods return before touching the
 * controls.
 */
using System;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Maintain a list of Staffelpreise.
	/// </summary>
	public class ArtikelstaffelpreiseControl : DAL.Common.Forms.ControlBase
	{
		#region Designer Sachen

		/// <summary>
		/// Designer fields, one row per tier. Row n has its quantity box at x=102 and its price box
		/// at x=337, with rows 26 pixels apart from y=14. Row 10 therefore sits at 14 + 9 × 26 =
		/// 248. Quantity box n gets TabIndex 2n+1 and price box n gets 2n+2, so tabbing alternates
		/// quantity, price down the rows; labels all use TabIndex 0.
		/// </summary>
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis1;
		private System.Windows.Forms.Label LabelPreis1;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge1;
		private System.Windows.Forms.Label LabelAbMenge1;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis2;
		private System.Windows.Forms.Label LabelPreis2;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge2;
		private System.Windows.Forms.Label LabelAbMenge2;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis3;
		private System.Windows.Forms.Label LabelPreis3;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge3;
		private System.Windows.Forms.Label LabelAbMenge3;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis4;
		private System.Windows.Forms.Label LabelPreis4;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge4;
		private System.Windows.Forms.Label LabelAbMenge4;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis5;
		private System.Windows.Forms.Label LabelPreis5;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge5;
		private System.Windows.Forms.Label LabelAbMenge5;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis6;
		private System.Windows.Forms.Label LabelPreis6;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge6;
		private System.Windows.Forms.Label LabelAbMenge6;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis7;
		private System.Windows.Forms.Label LabelPreis7;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge7;
		private System.Windows.Forms.Label LabelAbMenge7;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis8;
		private System.Windows.Forms.Label LabelPreis8;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge8;
		private System.Windows.Forms.Label LabelAbMenge8;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis9;
		private System.Windows.Forms.Label LabelPreis9;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge9;
		private System.Windows.Forms.Label LabelAbMenge9;
		private DAL.Common.Forms.PreisTextBox TextBoxPreis10;
		private System.Windows.Forms.Label LabelPreis10;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxAbMenge10;
		private System.Windows.Forms.Label LabelAbMenge10;

		#endregion

		/// <summary>
		/// Stays null when the parameterless constructor is used. BindToData and UpdateView then
		/// return at their first guard.
		/// </summary>
		private ArtikelControl _ArtikelControl = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ArtikelstaffelpreiseControl()
		{
			// Leaves the control without an owner, so it shows only the unbound zero-valued
			// layout.
			InitializeComponent();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ArtikelstaffelpreiseControl(ArtikelControl _ArtikelControl)
		{
			this._ArtikelControl = _ArtikelControl;

			// Runs before InitializeComponent, so the owner's menu is merged while this control's
			// child controls do not exist yet.
			MergeMenu((DAL.Common.Forms.ControlBase)_ArtikelControl);
			
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// All twenty input boxes reject negative numbers, use two decimal places and start at
		/// value 0. The panel is docked to fill the 427 by 280 control and holds every box and
		/// label.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxPreis1 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis1 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge1 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge1 = new System.Windows.Forms.Label();
			this.TextBoxPreis2 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis2 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge2 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge2 = new System.Windows.Forms.Label();
			this.TextBoxPreis3 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis3 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge3 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge3 = new System.Windows.Forms.Label();
			this.TextBoxPreis4 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis4 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge4 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge4 = new System.Windows.Forms.Label();
			this.TextBoxPreis5 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis5 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge5 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge5 = new System.Windows.Forms.Label();
			this.TextBoxPreis6 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis6 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge6 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge6 = new System.Windows.Forms.Label();
			this.TextBoxPreis7 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis7 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge7 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge7 = new System.Windows.Forms.Label();
			this.TextBoxPreis8 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis8 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge8 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge8 = new System.Windows.Forms.Label();
			this.TextBoxPreis9 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis9 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge9 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge9 = new System.Windows.Forms.Label();
			this.TextBoxPreis10 = new DAL.Common.Forms.PreisTextBox();
			this.LabelPreis10 = new System.Windows.Forms.Label();
			this.TextBoxAbMenge10 = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAbMenge10 = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxPreis1);
			this.Panel.Controls.Add(this.LabelPreis1);
			this.Panel.Controls.Add(this.TextBoxAbMenge1);
			this.Panel.Controls.Add(this.LabelAbMenge1);
			this.Panel.Controls.Add(this.TextBoxPreis2);
			this.Panel.Controls.Add(this.LabelPreis2);
			this.Panel.Controls.Add(this.TextBoxAbMenge2);
			this.Panel.Controls.Add(this.LabelAbMenge2);
			this.Panel.Controls.Add(this.TextBoxPreis3);
			this.Panel.Controls.Add(this.LabelPreis3);
			this.Panel.Controls.Add(this.TextBoxAbMenge3);
			this.Panel.Controls.Add(this.LabelAbMenge3);
			this.Panel.Controls.Add(this.TextBoxPreis4);
			this.Panel.Controls.Add(this.LabelPreis4);
			this.Panel.Controls.Add(this.TextBoxAbMenge4);
			this.Panel.Controls.Add(this.LabelAbMenge4);
			this.Panel.Controls.Add(this.TextBoxPreis5);
			this.Panel.Controls.Add(this.LabelPreis5);
			this.Panel.Controls.Add(this.TextBoxAbMenge5);
			this.Panel.Controls.Add(this.LabelAbMenge5);
			this.Panel.Controls.Add(this.TextBoxPreis6);
			this.Panel.Controls.Add(this.LabelPreis6);
			this.Panel.Controls.Add(this.TextBoxAbMenge6);
			this.Panel.Controls.Add(this.LabelAbMenge6);
			this.Panel.Controls.Add(this.TextBoxPreis7);
			this.Panel.Controls.Add(this.LabelPreis7);
			this.Panel.Controls.Add(this.TextBoxAbMenge7);
			this.Panel.Controls.Add(this.LabelAbMenge7);
			this.Panel.Controls.Add(this.TextBoxPreis8);
			this.Panel.Controls.Add(this.LabelPreis8);
			this.Panel.Controls.Add(this.TextBoxAbMenge8);
			this.Panel.Controls.Add(this.LabelAbMenge8);
			this.Panel.Controls.Add(this.TextBoxPreis9);
			this.Panel.Controls.Add(this.LabelPreis9);
			this.Panel.Controls.Add(this.TextBoxAbMenge9);
			this.Panel.Controls.Add(this.LabelAbMenge9);
			this.Panel.Controls.Add(this.TextBoxPreis10);
			this.Panel.Controls.Add(this.LabelPreis10);
			this.Panel.Controls.Add(this.TextBoxAbMenge10);
			this.Panel.Controls.Add(this.LabelAbMenge10);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(427, 280);
			this.Panel.TabIndex = 0;
			// 
			// TextBoxPreis1
			// 
			this.TextBoxPreis1.AllowNegativeNumbers = false;
			this.TextBoxPreis1.Decimal = 2;
			this.TextBoxPreis1.Location = new System.Drawing.Point(337, 14);
			this.TextBoxPreis1.Name = "TextBoxPreis1";
			this.TextBoxPreis1.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis1.TabIndex = 4;
			this.TextBoxPreis1.Text = "0,00";
			this.TextBoxPreis1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis1.Value = 0;
			// 
			// LabelPreis1
			// 
			this.LabelPreis1.Location = new System.Drawing.Point(266, 14);
			this.LabelPreis1.Name = "LabelPreis1";
			this.LabelPreis1.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis1.TabIndex = 0;
			this.LabelPreis1.Text = "Preis 1";
			this.LabelPreis1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge1
			// 
			this.TextBoxAbMenge1.AllowNegativeNumbers = false;
			this.TextBoxAbMenge1.Decimal = 2;
			this.TextBoxAbMenge1.Location = new System.Drawing.Point(102, 14);
			this.TextBoxAbMenge1.Name = "TextBoxAbMenge1";
			this.TextBoxAbMenge1.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge1.TabIndex = 3;
			this.TextBoxAbMenge1.Text = "0";
			this.TextBoxAbMenge1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge1.Value = 0;
			// 
			// LabelAbMenge1
			// 
			this.LabelAbMenge1.Location = new System.Drawing.Point(16, 14);
			this.LabelAbMenge1.Name = "LabelAbMenge1";
			this.LabelAbMenge1.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge1.TabIndex = 0;
			this.LabelAbMenge1.Text = "Ab Menge 1";
			this.LabelAbMenge1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis2
			// 
			this.TextBoxPreis2.AllowNegativeNumbers = false;
			this.TextBoxPreis2.Decimal = 2;
			this.TextBoxPreis2.Location = new System.Drawing.Point(337, 40);
			this.TextBoxPreis2.Name = "TextBoxPreis2";
			this.TextBoxPreis2.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis2.TabIndex = 6;
			this.TextBoxPreis2.Text = "0,00";
			this.TextBoxPreis2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis2.Value = 0;
			// 
			// LabelPreis2
			// 
			this.LabelPreis2.Location = new System.Drawing.Point(266, 40);
			this.LabelPreis2.Name = "LabelPreis2";
			this.LabelPreis2.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis2.TabIndex = 0;
			this.LabelPreis2.Text = "Preis 2";
			this.LabelPreis2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge2
			// 
			this.TextBoxAbMenge2.AllowNegativeNumbers = false;
			this.TextBoxAbMenge2.Decimal = 2;
			this.TextBoxAbMenge2.Location = new System.Drawing.Point(102, 40);
			this.TextBoxAbMenge2.Name = "TextBoxAbMenge2";
			this.TextBoxAbMenge2.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge2.TabIndex = 5;
			this.TextBoxAbMenge2.Text = "0";
			this.TextBoxAbMenge2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge2.Value = 0;
			// 
			// LabelAbMenge2
			// 
			this.LabelAbMenge2.Location = new System.Drawing.Point(16, 40);
			this.LabelAbMenge2.Name = "LabelAbMenge2";
			this.LabelAbMenge2.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge2.TabIndex = 0;
			this.LabelAbMenge2.Text = "Ab Menge 2";
			this.LabelAbMenge2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis3
			// 
			this.TextBoxPreis3.AllowNegativeNumbers = false;
			this.TextBoxPreis3.Decimal = 2;
			this.TextBoxPreis3.Location = new System.Drawing.Point(337, 66);
			this.TextBoxPreis3.Name = "TextBoxPreis3";
			this.TextBoxPreis3.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis3.TabIndex = 8;
			this.TextBoxPreis3.Text = "0,00";
			this.TextBoxPreis3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis3.Value = 0;
			// 
			// LabelPreis3
			// 
			this.LabelPreis3.Location = new System.Drawing.Point(266, 66);
			this.LabelPreis3.Name = "LabelPreis3";
			this.LabelPreis3.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis3.TabIndex = 0;
			this.LabelPreis3.Text = "Preis 3";
			this.LabelPreis3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge3
			// 
			this.TextBoxAbMenge3.AllowNegativeNumbers = false;
			this.TextBoxAbMenge3.Decimal = 2;
			this.TextBoxAbMenge3.Location = new System.Drawing.Point(102, 66);
			this.TextBoxAbMenge3.Name = "TextBoxAbMenge3";
			this.TextBoxAbMenge3.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge3.TabIndex = 7;
			this.TextBoxAbMenge3.Text = "0";
			this.TextBoxAbMenge3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge3.Value = 0;
			// 
			// LabelAbMenge3
			// 
			this.LabelAbMenge3.Location = new System.Drawing.Point(16, 66);
			this.LabelAbMenge3.Name = "LabelAbMenge3";
			this.LabelAbMenge3.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge3.TabIndex = 0;
			this.LabelAbMenge3.Text = "Ab Menge 3";
			this.LabelAbMenge3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis4
			// 
			this.TextBoxPreis4.AllowNegativeNumbers = false;
			this.TextBoxPreis4.Decimal = 2;
			this.TextBoxPreis4.Location = new System.Drawing.Point(337, 92);
			this.TextBoxPreis4.Name = "TextBoxPreis4";
			this.TextBoxPreis4.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis4.TabIndex = 10;
			this.TextBoxPreis4.Text = "0,00";
			this.TextBoxPreis4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis4.Value = 0;
			// 
			// LabelPreis4
			// 
			this.LabelPreis4.Location = new System.Drawing.Point(266, 92);
			this.LabelPreis4.Name = "LabelPreis4";
			this.LabelPreis4.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis4.TabIndex = 0;
			this.LabelPreis4.Text = "Preis 4";
			this.LabelPreis4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge4
			// 
			this.TextBoxAbMenge4.AllowNegativeNumbers = false;
			this.TextBoxAbMenge4.Decimal = 2;
			this.TextBoxAbMenge4.Location = new System.Drawing.Point(102, 92);
			this.TextBoxAbMenge4.Name = "TextBoxAbMenge4";
			this.TextBoxAbMenge4.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge4.TabIndex = 9;
			this.TextBoxAbMenge4.Text = "0";
			this.TextBoxAbMenge4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge4.Value = 0;
			// 
			// LabelAbMenge4
			// 
			this.LabelAbMenge4.Location = new System.Drawing.Point(16, 92);
			this.LabelAbMenge4.Name = "LabelAbMenge4";
			this.LabelAbMenge4.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge4.TabIndex = 0;
			this.LabelAbMenge4.Text = "Ab Menge 4";
			this.LabelAbMenge4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis5
			// 
			this.TextBoxPreis5.AllowNegativeNumbers = false;
			this.TextBoxPreis5.Decimal = 2;
			this.TextBoxPreis5.Location = new System.Drawing.Point(337, 118);
			this.TextBoxPreis5.Name = "TextBoxPreis5";
			this.TextBoxPreis5.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis5.TabIndex = 12;
			this.TextBoxPreis5.Text = "0,00";
			this.TextBoxPreis5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis5.Value = 0;
			// 
			// LabelPreis5
			// 
			this.LabelPreis5.Location = new System.Drawing.Point(266, 118);
			this.LabelPreis5.Name = "LabelPreis5";
			this.LabelPreis5.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis5.TabIndex = 0;
			this.LabelPreis5.Text = "Preis 5";
			this.LabelPreis5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge5
			// 
			this.TextBoxAbMenge5.AllowNegativeNumbers = false;
			this.TextBoxAbMenge5.Decimal = 2;
			this.TextBoxAbMenge5.Location = new System.Drawing.Point(102, 118);
			this.TextBoxAbMenge5.Name = "TextBoxAbMenge5";
			this.TextBoxAbMenge5.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge5.TabIndex = 11;
			this.TextBoxAbMenge5.Text = "0";
			this.TextBoxAbMenge5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge5.Value = 0;
			// 
			// LabelAbMenge5
			// 
			this.LabelAbMenge5.Location = new System.Drawing.Point(16, 118);
			this.LabelAbMenge5.Name = "LabelAbMenge5";
			this.LabelAbMenge5.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge5.TabIndex = 0;
			this.LabelAbMenge5.Text = "Ab Menge 5";
			this.LabelAbMenge5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis6
			// 
			this.TextBoxPreis6.AllowNegativeNumbers = false;
			this.TextBoxPreis6.Decimal = 2;
			this.TextBoxPreis6.Location = new System.Drawing.Point(337, 144);
			this.TextBoxPreis6.Name = "TextBoxPreis6";
			this.TextBoxPreis6.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis6.TabIndex = 14;
			this.TextBoxPreis6.Text = "0,00";
			this.TextBoxPreis6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis6.Value = 0;
			// 
			// LabelPreis6
			// 
			this.LabelPreis6.Location = new System.Drawing.Point(266, 144);
			this.LabelPreis6.Name = "LabelPreis6";
			this.LabelPreis6.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis6.TabIndex = 0;
			this.LabelPreis6.Text = "Preis 6";
			this.LabelPreis6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge6
			// 
			this.TextBoxAbMenge6.AllowNegativeNumbers = false;
			this.TextBoxAbMenge6.Decimal = 2;
			this.TextBoxAbMenge6.Location = new System.Drawing.Point(102, 144);
			this.TextBoxAbMenge6.Name = "TextBoxAbMenge6";
			this.TextBoxAbMenge6.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge6.TabIndex = 13;
			this.TextBoxAbMenge6.Text = "0";
			this.TextBoxAbMenge6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge6.Value = 0;
			// 
			// LabelAbMenge6
			// 
			this.LabelAbMenge6.Location = new System.Drawing.Point(16, 144);
			this.LabelAbMenge6.Name = "LabelAbMenge6";
			this.LabelAbMenge6.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge6.TabIndex = 0;
			this.LabelAbMenge6.Text = "Ab Menge 6";
			this.LabelAbMenge6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis7
			// 
			this.TextBoxPreis7.AllowNegativeNumbers = false;
			this.TextBoxPreis7.Decimal = 2;
			this.TextBoxPreis7.Location = new System.Drawing.Point(337, 170);
			this.TextBoxPreis7.Name = "TextBoxPreis7";
			this.TextBoxPreis7.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis7.TabIndex = 16;
			this.TextBoxPreis7.Text = "0,00";
			this.TextBoxPreis7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis7.Value = 0;
			// 
			// LabelPreis7
			// 
			this.LabelPreis7.Location = new System.Drawing.Point(266, 170);
			this.LabelPreis7.Name = "LabelPreis7";
			this.LabelPreis7.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis7.TabIndex = 0;
			this.LabelPreis7.Text = "Preis 7";
			this.LabelPreis7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge7
			// 
			this.TextBoxAbMenge7.AllowNegativeNumbers = false;
			this.TextBoxAbMenge7.Decimal = 2;
			this.TextBoxAbMenge7.Location = new System.Drawing.Point(102, 170);
			this.TextBoxAbMenge7.Name = "TextBoxAbMenge7";
			this.TextBoxAbMenge7.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge7.TabIndex = 15;
			this.TextBoxAbMenge7.Text = "0";
			this.TextBoxAbMenge7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge7.Value = 0;
			// 
			// LabelAbMenge7
			// 
			this.LabelAbMenge7.Location = new System.Drawing.Point(16, 170);
			this.LabelAbMenge7.Name = "LabelAbMenge7";
			this.LabelAbMenge7.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge7.TabIndex = 0;
			this.LabelAbMenge7.Text = "Ab Menge 7";
			this.LabelAbMenge7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis8
			// 
			this.TextBoxPreis8.AllowNegativeNumbers = false;
			this.TextBoxPreis8.Decimal = 2;
			this.TextBoxPreis8.Location = new System.Drawing.Point(337, 196);
			this.TextBoxPreis8.Name = "TextBoxPreis8";
			this.TextBoxPreis8.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis8.TabIndex = 18;
			this.TextBoxPreis8.Text = "0,00";
			this.TextBoxPreis8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis8.Value = 0;
			// 
			// LabelPreis8
			// 
			this.LabelPreis8.Location = new System.Drawing.Point(266, 196);
			this.LabelPreis8.Name = "LabelPreis8";
			this.LabelPreis8.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis8.TabIndex = 0;
			this.LabelPreis8.Text = "Preis 8";
			this.LabelPreis8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge8
			// 
			this.TextBoxAbMenge8.AllowNegativeNumbers = false;
			this.TextBoxAbMenge8.Decimal = 2;
			this.TextBoxAbMenge8.Location = new System.Drawing.Point(102, 196);
			this.TextBoxAbMenge8.Name = "TextBoxAbMenge8";
			this.TextBoxAbMenge8.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge8.TabIndex = 17;
			this.TextBoxAbMenge8.Text = "0";
			this.TextBoxAbMenge8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge8.Value = 0;
			// 
			// LabelAbMenge8
			// 
			this.LabelAbMenge8.Location = new System.Drawing.Point(16, 196);
			this.LabelAbMenge8.Name = "LabelAbMenge8";
			this.LabelAbMenge8.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge8.TabIndex = 0;
			this.LabelAbMenge8.Text = "Ab Menge 8";
			this.LabelAbMenge8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis9
			// 
			this.TextBoxPreis9.AllowNegativeNumbers = false;
			this.TextBoxPreis9.Decimal = 2;
			this.TextBoxPreis9.Location = new System.Drawing.Point(337, 222);
			this.TextBoxPreis9.Name = "TextBoxPreis9";
			this.TextBoxPreis9.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis9.TabIndex = 20;
			this.TextBoxPreis9.Text = "0,00";
			this.TextBoxPreis9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis9.Value = 0;
			// 
			// LabelPreis9
			// 
			this.LabelPreis9.Location = new System.Drawing.Point(266, 222);
			this.LabelPreis9.Name = "LabelPreis9";
			this.LabelPreis9.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis9.TabIndex = 0;
			this.LabelPreis9.Text = "Preis 9";
			this.LabelPreis9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge9
			// 
			this.TextBoxAbMenge9.AllowNegativeNumbers = false;
			this.TextBoxAbMenge9.Decimal = 2;
			this.TextBoxAbMenge9.Location = new System.Drawing.Point(102, 222);
			this.TextBoxAbMenge9.Name = "TextBoxAbMenge9";
			this.TextBoxAbMenge9.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge9.TabIndex = 19;
			this.TextBoxAbMenge9.Text = "0";
			this.TextBoxAbMenge9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge9.Value = 0;
			// 
			// LabelAbMenge9
			// 
			this.LabelAbMenge9.Location = new System.Drawing.Point(16, 222);
			this.LabelAbMenge9.Name = "LabelAbMenge9";
			this.LabelAbMenge9.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge9.TabIndex = 0;
			this.LabelAbMenge9.Text = "Ab Menge 9";
			this.LabelAbMenge9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxPreis10
			// 
			this.TextBoxPreis10.AllowNegativeNumbers = false;
			this.TextBoxPreis10.Decimal = 2;
			this.TextBoxPreis10.Location = new System.Drawing.Point(337, 248);
			this.TextBoxPreis10.Name = "TextBoxPreis10";
			this.TextBoxPreis10.Size = new System.Drawing.Size(85, 20);
			this.TextBoxPreis10.TabIndex = 22;
			this.TextBoxPreis10.Text = "0,00";
			this.TextBoxPreis10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxPreis10.Value = 0;
			// 
			// LabelPreis10
			// 
			this.LabelPreis10.Location = new System.Drawing.Point(266, 248);
			this.LabelPreis10.Name = "LabelPreis10";
			this.LabelPreis10.Size = new System.Drawing.Size(65, 20);
			this.LabelPreis10.TabIndex = 0;
			this.LabelPreis10.Text = "Preis 10";
			this.LabelPreis10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TextBoxAbMenge10
			// 
			this.TextBoxAbMenge10.AllowNegativeNumbers = false;
			this.TextBoxAbMenge10.Decimal = 2;
			this.TextBoxAbMenge10.Location = new System.Drawing.Point(102, 248);
			this.TextBoxAbMenge10.Name = "TextBoxAbMenge10";
			this.TextBoxAbMenge10.Size = new System.Drawing.Size(85, 20);
			this.TextBoxAbMenge10.TabIndex = 21;
			this.TextBoxAbMenge10.Text = "0";
			this.TextBoxAbMenge10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbMenge10.Value = 0;
			// 
			// LabelAbMenge10
			// 
			this.LabelAbMenge10.Location = new System.Drawing.Point(16, 248);
			this.LabelAbMenge10.Name = "LabelAbMenge10";
			this.LabelAbMenge10.Size = new System.Drawing.Size(80, 20);
			this.LabelAbMenge10.TabIndex = 0;
			this.LabelAbMenge10.Text = "Ab Menge 10";
			this.LabelAbMenge10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ArtikelstaffelpreiseControl
			// 
			this.Controls.Add(this.Panel);
			this.Name = "ArtikelstaffelpreiseControl";
			this.Size = new System.Drawing.Size(427, 280);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Method called to initialize the list views of the
		/// child controls.
		/// </summary>
		public override void InitViewLists()
		{
			// if in 'Design Mode' it's better to do nothing here.
			// cause you won't see the needed connection object
			// and so will get nothing...
			if(DesignMode) return;

			FirmenDaten _FirmenDaten = _ArtikelControl._FirmenDaten;
			Konstanten _Konstanten = _FirmenDaten.Konstanten;
		}

		/// <summary> 
		/// Method called to bind GUI elements to data sources.
		/// </summary>
		public override bool BindToData()
		{			
			// Returns false without adding any binding, so the boxes keep their designer zeros.
			if(_ArtikelControl == null) return false;
			// An empty current article also yields false, leaving the controls unbound.
			if(_ArtikelControl._AktuellerArtikel.Empty) return false;

			ArtikelItem _ArtikelItem = (ArtikelItem) _ArtikelControl._AktuellerArtikel;
			// This one Staffelpreise item is the data source for all twenty bindings below; the
			// asserts check it only in debug builds.
			ArtikelstaffelpreiseItem _ArtikelstaffelpreiseItem = _ArtikelControl._AktuellerArtikel.Artikelstaffelpreise;
			System.Diagnostics.Debug.Assert(_ArtikelItem != null);
			System.Diagnostics.Debug.Assert(_ArtikelstaffelpreiseItem != null);

			// binding
			TextBoxAbMenge1.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge1");
			// Each box binds its Value property to Ab_MengeN or PreisN of the same tier number.
			// WinForms allows only one binding per control property, so calling this method again
			// without clearing DataBindings throws.
			TextBoxPreis1.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis1");
			TextBoxAbMenge2.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge2");
			TextBoxPreis2.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis2");
			TextBoxAbMenge3.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge3");
			TextBoxPreis3.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis3");
			TextBoxAbMenge4.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge4");
			TextBoxPreis4.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis4");
			TextBoxAbMenge5.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge5");
			TextBoxPreis5.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis5");
			TextBoxAbMenge6.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge6");
			TextBoxPreis6.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis6");
			TextBoxAbMenge7.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge7");
			TextBoxPreis7.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis7");
			TextBoxAbMenge8.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge8");
			TextBoxPreis8.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis8");
			TextBoxAbMenge9.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge9");
			TextBoxPreis9.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis9");
			TextBoxAbMenge10.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Ab_Menge10");
			TextBoxPreis10.DataBindings.Add("Value", _ArtikelstaffelpreiseItem, "Preis10");

			// True tells the caller that the bindings were attached.
			return true;
		}
		
		/// <summary>
		/// Method called to update the GUI elements.
		/// </summary>
		public override void UpdateView()
		{
			// Same owner and empty-article guards as BindToData; here they leave Panel.Enabled
			// unchanged.
			if(_ArtikelControl == null) return;
			if(_ArtikelControl._AktuellerArtikel.Empty) return;

			// Layout is suspended around the Enabled change and resumed at the end.
			this.SuspendLayout();

			ArtikelItem artikelitem = (ArtikelItem)_ArtikelControl._AktuellerArtikel;

			// Every box and label is a child of Panel, so this one assignment enables or disables
			// all twenty inputs together.
			Panel.Enabled = (artikelitem == null ? false : true);

			this.ResumeLayout();
		}
	}
}
