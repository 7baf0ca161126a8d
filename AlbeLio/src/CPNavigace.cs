/*
 * Provides a WinForms user control that shows a fixed grid of year labels under a heading bar and
 * lets the user pick one year. A click on a label, or a call to VybratRok, clears every frame and
 * hover colour, frames the chosen label, stores the year behind VybranyRok and then raises
 * ZmenaVybranehoRoku, so subscribers read the new value from the property. Hover handlers swap a
 * label's background between two configurable colours. RokyVypnout greys every label and
 * RokZapnout blackens the ones matching a given year, so the usual order is to grey all of them
 * and then re-enable the allowed years.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlbeLio
{
	public class CPNavigace : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// _panelRoky holds the 27 year labels in rows of up to seven, spaced about 34 pixels
		/// apart. _r01 to _r07 start hidden and sit at the same positions as _r08 to _r14, so the
		/// two sets would overlap if both were shown.
		/// </summary>
		private System.Windows.Forms.Panel _panelRoky;
		private System.Windows.Forms.Panel _panelRok;
		private System.Windows.Forms.Label _labelRok;
		private readonly System.ComponentModel.Container _components;
		/// <summary>
		/// Each label carries one year as its Text. Every method finds a label by comparing this
		/// Text with the year's string, and Rok_Click parses it with Convert.ToInt32, so the Text
		/// must stay a plain integer.
		/// </summary>
		private System.Windows.Forms.Label _r01;
		private System.Windows.Forms.Label _r02;
		private System.Windows.Forms.Label _r03;
		private System.Windows.Forms.Label _r04;
		private System.Windows.Forms.Label _r07;
		private System.Windows.Forms.Label _r06;
		private System.Windows.Forms.Label _r05;
		private System.Windows.Forms.Label _r08;
		private System.Windows.Forms.Label _r10;
		private System.Windows.Forms.Label _r09;
		private System.Windows.Forms.Label _r12;
		private System.Windows.Forms.Label _r11;
		private System.Windows.Forms.Label _r13;
		private System.Windows.Forms.Label _r14;
		private System.Windows.Forms.Label _r15;
		private System.Windows.Forms.Label _r16;
		private System.Windows.Forms.Label _r17;
		private System.Windows.Forms.Label _r18;
		private System.Windows.Forms.Label _r19;
		private System.Windows.Forms.Label _r20;
		private System.Windows.Forms.Label _r21;
		private System.Windows.Forms.Label _r22;
		private System.Windows.Forms.Label _r23;
		private System.Windows.Forms.Label _r24;
		private System.Windows.Forms.Label _r25;
		private System.Windows.Forms.Label _r26;
		private System.Windows.Forms.Label _r27;
		/// <summary>
		/// Raised after _vybranyRok is updated, both by a click and by VybratRok. It carries no
		/// year, so handlers read VybranyRok. It fires even when the selected year has not changed.
		/// </summary>
		public event System.EventHandler ZmenaVybranehoRoku;
		//vytvo¦˙¡íme si k tomu datum, kterÈho. Do roku 2020 bude vûdy vypadat pagecontrol tak, jako by tento datum jeötÏ neprok·zal.
		private DateTime limitVerze2020 = new DateTime(2020,12,31);

		public CPNavigace()
		{
			InitializeComponent();
			//jde o speci·lnÌ vypnut˙ verzi navigace.
			if(limitVerze2020 < DateTime.Now)
			{
				// Once the local clock is past limitVerze2020, the four hidden labels of the last
				// row are shown. The check runs once at construction, so a control created before
				// the cutoff keeps them hidden for its whole lifetime.
				this._r24.Visible = true;
				this._r25.Visible = true;
				this._r26.Visible = true;
				this._r27.Visible = true;
			}
		}

		// Clean up any resources being used.
		protected override void Dispose( bool disposing)
		{
			// Managed cleanup happens only on an explicit Dispose. base.Dispose then releases the
			// child panels and labels.
			if( disposing )
			{
				if (_components != null)
				{
					_components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._panelRoky = new System.Windows.Forms.Panel();
            this._r08 = new System.Windows.Forms.Label();
            this._r10 = new System.Windows.Forms.Label();
            this._r09 = new System.Windows.Forms.Label();
            this._r12 = new System.Windows.Forms.Label();
            this._r11 = new System.Windows.Forms.Label();
            this._r13 = new System.Windows.Forms.Label();
            this._r14 = new System.Windows.Forms.Label();
            this._r15 = new System.Windows.Forms.Label();
            this._r16 = new System.Windows.Forms.Label();
            this._r17 = new System.Windows.Forms.Label();
            this._r18 = new System.Windows.Forms.Label();
            this._r19 = new System.Windows.Forms.Label();
            this._r20 = new System.Windows.Forms.Label();
            this._r21 = new System.Windows.Forms.Label();
            this._r22 = new System.Windows.Forms.Label();
            this._r23 = new System.Windows.Forms.Label();
            this._r24 = new System.Windows.Forms.Label();
            this._r25 = new System.Windows.Forms.Label();
            this._r26 = new System.Windows.Forms.Label();
            this._r27 = new System.Windows.Forms.Label();
            this._r01 = new System.Windows.Forms.Label();
            this._r02 = new System.Windows.Forms.Label();
            this._r03 = new System.Windows.Forms.Label();
            this._r04 = new System.Windows.Forms.Label();
            this._r07 = new System.Windows.Forms.Label();
            this._r06 = new System.Windows.Forms.Label();
            this._r05 = new System.Windows.Forms.Label();
            this._panelRok = new System.Windows.Forms.Panel();
            this._labelRok = new System.Windows.Forms.Label();
            this._panelRoky.SuspendLayout();
            this._panelRok.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelRoky
            // 
            this._panelRoky.BackColor = System.Drawing.Color.White;
            this._panelRoky.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panelRoky.Controls.Add(this._r08);
            this._panelRoky.Controls.Add(this._r10);
            this._panelRoky.Controls.Add(this._r09);
            this._panelRoky.Controls.Add(this._r12);
            this._panelRoky.Controls.Add(this._r11);
            this._panelRoky.Controls.Add(this._r13);
            this._panelRoky.Controls.Add(this._r14);
            this._panelRoky.Controls.Add(this._r15);
            this._panelRoky.Controls.Add(this._r16);
            this._panelRoky.Controls.Add(this._r17);
            this._panelRoky.Controls.Add(this._r18);
            this._panelRoky.Controls.Add(this._r19);
            this._panelRoky.Controls.Add(this._r20);
            this._panelRoky.Controls.Add(this._r21);
            this._panelRoky.Controls.Add(this._r22);
            this._panelRoky.Controls.Add(this._r23);
            this._panelRoky.Controls.Add(this._r24);
            this._panelRoky.Controls.Add(this._r25);
            this._panelRoky.Controls.Add(this._r26);
            this._panelRoky.Controls.Add(this._r27);
            this._panelRoky.Controls.Add(this._r01);
            this._panelRoky.Controls.Add(this._r02);
            this._panelRoky.Controls.Add(this._r03);
            this._panelRoky.Controls.Add(this._r04);
            this._panelRoky.Controls.Add(this._r07);
            this._panelRoky.Controls.Add(this._r06);
            this._panelRoky.Controls.Add(this._r05);
            this._panelRoky.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._panelRoky.Location = new System.Drawing.Point(0, 16);
            this._panelRoky.Name = "_panelRoky";
            this._panelRoky.Size = new System.Drawing.Size(233, 61);
            this._panelRoky.TabIndex = 5;
            // 
            // _r08
            // 
            this._r08.BackColor = System.Drawing.Color.White;
            this._r08.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r08.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r08.Location = new System.Drawing.Point(-1, 2);
            this._r08.Name = "_r08";
            this._r08.Size = new System.Drawing.Size(32, 16);
            this._r08.TabIndex = 0;
            this._r08.Text = "2005";
            this._r08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r08.Click += new System.EventHandler(this.Rok_Click);
            this._r08.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r08.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r10
            // 
            this._r10.BackColor = System.Drawing.Color.White;
            this._r10.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r10.Location = new System.Drawing.Point(67, 2);
            this._r10.Name = "_r10";
            this._r10.Size = new System.Drawing.Size(32, 16);
            this._r10.TabIndex = 0;
            this._r10.Text = "2007";
            this._r10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r10.Click += new System.EventHandler(this.Rok_Click);
            this._r10.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r10.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r09
            // 
            this._r09.BackColor = System.Drawing.Color.White;
            this._r09.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r09.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r09.Location = new System.Drawing.Point(33, 2);
            this._r09.Name = "_r09";
            this._r09.Size = new System.Drawing.Size(32, 16);
            this._r09.TabIndex = 0;
            this._r09.Text = "2006";
            this._r09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r09.Click += new System.EventHandler(this.Rok_Click);
            this._r09.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r09.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r12
            // 
            this._r12.BackColor = System.Drawing.Color.White;
            this._r12.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r12.Location = new System.Drawing.Point(135, 2);
            this._r12.Name = "_r12";
            this._r12.Size = new System.Drawing.Size(32, 16);
            this._r12.TabIndex = 0;
            this._r12.Text = "2009";
            this._r12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r12.Click += new System.EventHandler(this.Rok_Click);
            this._r12.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r12.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r11
            // 
            this._r11.BackColor = System.Drawing.Color.White;
            this._r11.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r11.Location = new System.Drawing.Point(101, 2);
            this._r11.Name = "_r11";
            this._r11.Size = new System.Drawing.Size(32, 16);
            this._r11.TabIndex = 0;
            this._r11.Text = "2008";
            this._r11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r11.Click += new System.EventHandler(this.Rok_Click);
            this._r11.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r13
            // 
            this._r13.BackColor = System.Drawing.Color.White;
            this._r13.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r13.Location = new System.Drawing.Point(169, 2);
            this._r13.Name = "_r13";
            this._r13.Size = new System.Drawing.Size(32, 16);
            this._r13.TabIndex = 0;
            this._r13.Text = "2010";
            this._r13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r13.Click += new System.EventHandler(this.Rok_Click);
            this._r13.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r13.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r14
            // 
            this._r14.BackColor = System.Drawing.Color.White;
            this._r14.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r14.Location = new System.Drawing.Point(202, 2);
            this._r14.Name = "_r14";
            this._r14.Size = new System.Drawing.Size(32, 16);
            this._r14.TabIndex = 0;
            this._r14.Text = "2011";
            this._r14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r14.Click += new System.EventHandler(this.Rok_Click);
            this._r14.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r14.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r15
            // 
            this._r15.BackColor = System.Drawing.Color.White;
            this._r15.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r15.Location = new System.Drawing.Point(-1, 20);
            this._r15.Name = "_r15";
            this._r15.Size = new System.Drawing.Size(32, 16);
            this._r15.TabIndex = 0;
            this._r15.Text = "2012";
            this._r15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r15.Click += new System.EventHandler(this.Rok_Click);
            this._r15.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r15.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r16
            // 
            this._r16.BackColor = System.Drawing.Color.White;
            this._r16.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r16.Location = new System.Drawing.Point(33, 20);
            this._r16.Name = "_r16";
            this._r16.Size = new System.Drawing.Size(32, 16);
            this._r16.TabIndex = 1;
            this._r16.Text = "2013";
            this._r16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r16.Click += new System.EventHandler(this.Rok_Click);
            this._r16.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r16.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r17
            // 
            this._r17.BackColor = System.Drawing.Color.White;
            this._r17.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r17.Location = new System.Drawing.Point(67, 20);
            this._r17.Name = "_r17";
            this._r17.Size = new System.Drawing.Size(32, 16);
            this._r17.TabIndex = 1;
            this._r17.Text = "2014";
            this._r17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r17.Click += new System.EventHandler(this.Rok_Click);
            this._r17.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r17.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r18
            // 
            this._r18.BackColor = System.Drawing.Color.White;
            this._r18.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r18.Location = new System.Drawing.Point(101, 20);
            this._r18.Name = "_r18";
            this._r18.Size = new System.Drawing.Size(32, 16);
            this._r18.TabIndex = 2;
            this._r18.Text = "2015";
            this._r18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r18.Click += new System.EventHandler(this.Rok_Click);
            this._r18.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r18.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r19
            // 
            this._r19.BackColor = System.Drawing.Color.White;
            this._r19.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r19.Location = new System.Drawing.Point(135, 20);
            this._r19.Name = "_r19";
            this._r19.Size = new System.Drawing.Size(32, 16);
            this._r19.TabIndex = 2;
            this._r19.Text = "2016";
            this._r19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r19.Click += new System.EventHandler(this.Rok_Click);
            this._r19.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r19.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r20
            // 
            this._r20.BackColor = System.Drawing.Color.White;
            this._r20.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r20.Location = new System.Drawing.Point(169, 20);
            this._r20.Name = "_r20";
            this._r20.Size = new System.Drawing.Size(32, 16);
            this._r20.TabIndex = 3;
            this._r20.Text = "2017";
            this._r20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r20.Click += new System.EventHandler(this.Rok_Click);
            this._r20.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r20.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r21
            // 
            this._r21.BackColor = System.Drawing.Color.White;
            this._r21.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r21.Location = new System.Drawing.Point(201, 20);
            this._r21.Name = "_r21";
            this._r21.Size = new System.Drawing.Size(32, 16);
            this._r21.TabIndex = 4;
            this._r21.Text = "2018";
            this._r21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r21.Click += new System.EventHandler(this.Rok_Click);
            this._r21.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r21.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r22
            // 
            this._r22.BackColor = System.Drawing.Color.White;
            this._r22.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r22.Location = new System.Drawing.Point(-1, 38);
            this._r22.Name = "_r22";
            this._r22.Size = new System.Drawing.Size(32, 16);
            this._r22.TabIndex = 5;
            this._r22.Text = "2019";
            this._r22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r22.Click += new System.EventHandler(this.Rok_Click);
            this._r22.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r22.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r23
            // 
            this._r23.BackColor = System.Drawing.Color.White;
            this._r23.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r23.Location = new System.Drawing.Point(33, 38);
            this._r23.Name = "_r23";
            this._r23.Size = new System.Drawing.Size(32, 16);
            this._r23.TabIndex = 6;
            this._r23.Text = "2020";
            this._r23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r23.Click += new System.EventHandler(this.Rok_Click);
            // 
            // _r24
            // 
            this._r24.BackColor = System.Drawing.Color.White;
            this._r24.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r24.Location = new System.Drawing.Point(67, 38);
            this._r24.Name = "_r24";
            this._r24.Size = new System.Drawing.Size(32, 16);
            this._r24.TabIndex = 7;
            this._r24.Text = "2021";
            this._r24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r24.Visible = false;
            this._r24.Click += new System.EventHandler(this.Rok_Click);
            // 
            // _r25
            // 
            this._r25.BackColor = System.Drawing.Color.White;
            this._r25.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r25.Location = new System.Drawing.Point(101, 38);
            this._r25.Name = "_r25";
            this._r25.Size = new System.Drawing.Size(32, 16);
            this._r25.TabIndex = 8;
            this._r25.Text = "2022";
            this._r25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r25.Visible = false;
            this._r25.Click += new System.EventHandler(this.Rok_Click);
            // 
            // _r26
            // 
            this._r26.BackColor = System.Drawing.Color.White;
            this._r26.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r26.Location = new System.Drawing.Point(135, 38);
            this._r26.Name = "_r26";
            this._r26.Size = new System.Drawing.Size(32, 16);
            this._r26.TabIndex = 9;
            this._r26.Text = "2023";
            this._r26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r26.Visible = false;
            this._r26.Click += new System.EventHandler(this.Rok_Click);
            // 
            // _r27
            // 
            this._r27.BackColor = System.Drawing.Color.White;
            this._r27.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r27.Location = new System.Drawing.Point(169, 38);
            this._r27.Name = "_r27";
            this._r27.Size = new System.Drawing.Size(32, 16);
            this._r27.TabIndex = 10;
            this._r27.Text = "2024";
            this._r27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r27.Visible = false;
            this._r27.Click += new System.EventHandler(this.Rok_Click);
            // 
            // _r01
            // 
            this._r01.BackColor = System.Drawing.Color.White;
            this._r01.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r01.Location = new System.Drawing.Point(-1, 2);
            this._r01.Name = "_r01";
            this._r01.Size = new System.Drawing.Size(32, 16);
            this._r01.TabIndex = 0;
            this._r01.Text = "1998";
            this._r01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r01.Visible = false;
            this._r01.Click += new System.EventHandler(this.Rok_Click);
            this._r01.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r01.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r02
            // 
            this._r02.BackColor = System.Drawing.Color.White;
            this._r02.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r02.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r02.Location = new System.Drawing.Point(33, 2);
            this._r02.Name = "_r02";
            this._r02.Size = new System.Drawing.Size(32, 16);
            this._r02.TabIndex = 0;
            this._r02.Text = "1999";
            this._r02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r02.Visible = false;
            this._r02.Click += new System.EventHandler(this.Rok_Click);
            this._r02.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r02.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r03
            // 
            this._r03.BackColor = System.Drawing.Color.White;
            this._r03.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r03.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r03.Location = new System.Drawing.Point(67, 2);
            this._r03.Name = "_r03";
            this._r03.Size = new System.Drawing.Size(32, 16);
            this._r03.TabIndex = 0;
            this._r03.Text = "2000";
            this._r03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r03.Visible = false;
            this._r03.Click += new System.EventHandler(this.Rok_Click);
            this._r03.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r03.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r04
            // 
            this._r04.BackColor = System.Drawing.Color.White;
            this._r04.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r04.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r04.Location = new System.Drawing.Point(101, 2);
            this._r04.Name = "_r04";
            this._r04.Size = new System.Drawing.Size(32, 16);
            this._r04.TabIndex = 0;
            this._r04.Text = "2001";
            this._r04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r04.Visible = false;
            this._r04.Click += new System.EventHandler(this.Rok_Click);
            this._r04.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r04.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r07
            // 
            this._r07.BackColor = System.Drawing.Color.White;
            this._r07.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r07.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r07.Location = new System.Drawing.Point(202, 2);
            this._r07.Name = "_r07";
            this._r07.Size = new System.Drawing.Size(32, 16);
            this._r07.TabIndex = 0;
            this._r07.Text = "2004";
            this._r07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r07.Visible = false;
            this._r07.Click += new System.EventHandler(this.Rok_Click);
            this._r07.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r07.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r06
            // 
            this._r06.BackColor = System.Drawing.Color.White;
            this._r06.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r06.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r06.Location = new System.Drawing.Point(169, 2);
            this._r06.Name = "_r06";
            this._r06.Size = new System.Drawing.Size(32, 16);
            this._r06.TabIndex = 0;
            this._r06.Text = "2003";
            this._r06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r06.Visible = false;
            this._r06.Click += new System.EventHandler(this.Rok_Click);
            this._r06.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r06.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _r05
            // 
            this._r05.BackColor = System.Drawing.Color.White;
            this._r05.Cursor = System.Windows.Forms.Cursors.Hand;
            this._r05.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._r05.Location = new System.Drawing.Point(135, 2);
            this._r05.Name = "_r05";
            this._r05.Size = new System.Drawing.Size(32, 16);
            this._r05.TabIndex = 0;
            this._r05.Text = "2002";
            this._r05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._r05.Visible = false;
            this._r05.Click += new System.EventHandler(this.Rok_Click);
            this._r05.MouseLeave += new System.EventHandler(this.Rok_MouseLeave);
            this._r05.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Rok_MouseMove);
            // 
            // _panelRok
            // 
            this._panelRok.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(11)))), ((int)(((byte)(14)))));
            this._panelRok.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panelRok.Controls.Add(this._labelRok);
            this._panelRok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._panelRok.Location = new System.Drawing.Point(0, 0);
            this._panelRok.Name = "_panelRok";
            this._panelRok.Size = new System.Drawing.Size(234, 18);
            this._panelRok.TabIndex = 4;
            // 
            // _labelRok
            // 
            this._labelRok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._labelRok.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this._labelRok.Location = new System.Drawing.Point(8, 4);
            this._labelRok.Name = "_labelRok";
            this._labelRok.Size = new System.Drawing.Size(122, 9);
            this._labelRok.TabIndex = 0;
            this._labelRok.Text = "Rok";
            this._labelRok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CPNavigace
            // 
            this.Controls.Add(this._panelRoky);
            this.Controls.Add(this._panelRok);
            this.Name = "CPNavigace";
            this.Size = new System.Drawing.Size(239, 83);
            this._panelRoky.ResumeLayout(false);
            this._panelRok.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		//poté, co se vybere rok
		#region void Rok_Click(object sender, System.EventArgs e)
		private void Rok_Click(object sender, System.EventArgs e)
		{
			// Uses "as" rather than a cast: a sender that is not a Label skips the selection step
			// but still clears all marks and still raises the event.
			Label lbl=sender as Label;
			// Clearing frames and highlights first means at most one label ends up framed. It also
			// resets the hover colour still showing on the clicked label.
			VymazatVsechnyRameckyRoku();
			VymazatVsechnaZvyrazneniRoku();
			if(lbl!=null)
			{
				// The label text is parsed back to an int, so the text "2005" gives 2005. The year
				// is stored before the event fires so that handlers see it.
				this._vybranyRok=Convert.ToInt32(lbl.Text);
				lbl.BorderStyle=BorderStyle.FixedSingle;
			}

			if(this.ZmenaVybranehoRoku != null)
			{
				this.ZmenaVybranehoRoku(this,new EventArgs());
			}
		}
		#endregion

		//aby se dal dobr¸ pocit
		private void Rok_MouseLeave(object sender, System.EventArgs e)
		{
			// A direct cast is safe here only because labels alone subscribe to this handler; any
			// other sender would throw InvalidCastException.
			Label lbl=(Label)sender;
			lbl.BackColor = this._barvaPozadiNezvyraznena;
		}

		//zv˝raznÌ se samo od sebe pozadÌ roku, nad kter˝m se najede
		private void Rok_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses MouseMove rather than MouseEnter, so the colour is reassigned on every
			// movement. _r23 to _r27 subscribe to neither hover event and keep their background
			// while hovered.
			Label lbl=(Label)sender;
			lbl.BackColor = this._barvaPozadiZvyraznena;
		}

		//metoda, kterou mohu vybrat rok z konfigurace SYGu a je to vidÏt na navigaci roku
		public void VybratRok(int rok)
		{
			// Performs the same reset as a click, but the year comes from the caller and need not
			// match any label. For example, VybratRok(5) compares against "5", frames nothing, yet
			// still stores 5 and raises the event.
			this.VymazatVsechnyRameckyRoku();
			this.VymazatVsechnaZvyrazneniRoku();
			this._vybranyRok=rok;

			// Each label is checked on its own, so hidden labels are matched and framed as well.
			string roky=rok.ToString();
			if(_r01.Text.Equals(roky)){this._r01.BorderStyle=BorderStyle.FixedSingle;}
			if(_r02.Text.Equals(roky)){this._r02.BorderStyle=BorderStyle.FixedSingle;}
			if(_r03.Text.Equals(roky)){this._r03.BorderStyle=BorderStyle.FixedSingle;}
			if(_r04.Text.Equals(roky)){this._r04.BorderStyle=BorderStyle.FixedSingle;}
			if(_r05.Text.Equals(roky)){this._r05.BorderStyle=BorderStyle.FixedSingle;}
			if(_r06.Text.Equals(roky)){this._r06.BorderStyle=BorderStyle.FixedSingle;}
			if(_r07.Text.Equals(roky)){this._r07.BorderStyle=BorderStyle.FixedSingle;}
			if(_r08.Text.Equals(roky)){this._r08.BorderStyle=BorderStyle.FixedSingle;}
			if(_r09.Text.Equals(roky)){this._r09.BorderStyle=BorderStyle.FixedSingle;}
			if(_r10.Text.Equals(roky)){this._r10.BorderStyle=BorderStyle.FixedSingle;}
			if(_r11.Text.Equals(roky)){this._r11.BorderStyle=BorderStyle.FixedSingle;}
			if(_r12.Text.Equals(roky)){this._r12.BorderStyle=BorderStyle.FixedSingle;}
			if(_r13.Text.Equals(roky)){this._r13.BorderStyle=BorderStyle.FixedSingle;}
			if(_r14.Text.Equals(roky)){this._r14.BorderStyle=BorderStyle.FixedSingle;}
			if(_r15.Text.Equals(roky)){this._r15.BorderStyle=BorderStyle.FixedSingle;}
			if(_r16.Text.Equals(roky)){this._r16.BorderStyle=BorderStyle.FixedSingle;}
			if(_r17.Text.Equals(roky)){this._r17.BorderStyle=BorderStyle.FixedSingle;}
			if(_r18.Text.Equals(roky)){this._r18.BorderStyle=BorderStyle.FixedSingle;}
			if(_r19.Text.Equals(roky)){this._r19.BorderStyle=BorderStyle.FixedSingle;}
			if(_r20.Text.Equals(roky)){this._r20.BorderStyle=BorderStyle.FixedSingle;}
			if(_r21.Text.Equals(roky)){this._r21.BorderStyle=BorderStyle.FixedSingle;}
			if(_r22.Text.Equals(roky)){this._r22.BorderStyle=BorderStyle.FixedSingle;}
			if(_r23.Text.Equals(roky)){this._r23.BorderStyle=BorderStyle.FixedSingle;}
			if(_r24.Text.Equals(roky)){this._r24.BorderStyle=BorderStyle.FixedSingle;}
			if(_r25.Text.Equals(roky)){this._r25.BorderStyle=BorderStyle.FixedSingle;}
			if(_r26.Text.Equals(roky)){this._r26.BorderStyle=BorderStyle.FixedSingle;}
			if(_r27.Text.Equals(roky)){this._r27.BorderStyle=BorderStyle.FixedSingle;}

			if(this.ZmenaVybranehoRoku != null)
			{
				this.ZmenaVybranehoRoku(this,new EventArgs());
			}
		}

		#region public color BarvaPozadiNezvyraznena
		/// <summary>
		/// Resting background colour. Setting it does not repaint the labels; the new colour
		/// appears on the next MouseLeave, click or VybratRok call.
		/// </summary>
		private Color _barvaPozadiNezvyraznena=Color.White;
		public Color BarvaPozadiNezvyraznena
		{
			set
			{
				this._barvaPozadiNezvyraznena=value;
			}
			get
			{
				return this._barvaPozadiNezvyraznena;
			}
		}
		#endregion

		#region public color BarvaPozadiZvyraznena
		/// <summary>
		/// Hover background applied by Rok_MouseMove. A new value takes effect on the next mouse
		/// movement over a label.
		/// </summary>
		private Color _barvaPozadiZvyraznena=Color.LightGray;
		public Color BarvaPozadiZvyraznena
		{
			set
			{
				this._barvaPozadiZvyraznena=value;
			}
			get
			{
				return this._barvaPozadiZvyraznena;
			}
		}
		#endregion


		/***************************************/
		//CAST KODU TYKAJIC SE NASTAVENI PRISTUPNOSTI
		/***************************************/
		#region public void RokZapnout(int rok)
		public void RokZapnout(int rok)
		{
			// Changes only ForeColor. Rok_Click never checks the colour, so a greyed label can
			// still be selected. Typical use is RokyVypnout, then RokZapnout for each allowed
			// year; a year with no matching label is ignored.
			string roky=rok.ToString();
			if(_r01.Text.Equals(roky)){this._r01.ForeColor=Color.Black;}
			if(_r02.Text.Equals(roky)){this._r02.ForeColor=Color.Black;}
			if(_r03.Text.Equals(roky)){this._r03.ForeColor=Color.Black;}
			if(_r04.Text.Equals(roky)){this._r04.ForeColor=Color.Black;}
			if(_r05.Text.Equals(roky)){this._r05.ForeColor=Color.Black;}
			if(_r06.Text.Equals(roky)){this._r06.ForeColor=Color.Black;}
			if(_r07.Text.Equals(roky)){this._r07.ForeColor=Color.Black;}
			if(_r08.Text.Equals(roky)){this._r08.ForeColor=Color.Black;}
			if(_r09.Text.Equals(roky)){this._r09.ForeColor=Color.Black;}
			if(_r10.Text.Equals(roky)){this._r10.ForeColor=Color.Black;}
			if(_r11.Text.Equals(roky)){this._r11.ForeColor=Color.Black;}
			if(_r12.Text.Equals(roky)){this._r12.ForeColor=Color.Black;}
			if(_r13.Text.Equals(roky)){this._r13.ForeColor=Color.Black;}
			if(_r14.Text.Equals(roky)){this._r14.ForeColor=Color.Black;}
			if(_r15.Text.Equals(roky)){this._r15.ForeColor=Color.Black;}
			if(_r16.Text.Equals(roky)){this._r16.ForeColor=Color.Black;}
			if(_r17.Text.Equals(roky)){this._r17.ForeColor=Color.Black;}
			if(_r18.Text.Equals(roky)){this._r18.ForeColor=Color.Black;}
			if(_r19.Text.Equals(roky)){this._r19.ForeColor=Color.Black;}
			if(_r20.Text.Equals(roky)){this._r20.ForeColor=Color.Black;}
			if(_r21.Text.Equals(roky)){this._r21.ForeColor=Color.Black;}
			if(_r22.Text.Equals(roky)){this._r22.ForeColor=Color.Black;}
			if(_r23.Text.Equals(roky)){this._r23.ForeColor=Color.Black;}
			if(_r24.Text.Equals(roky)){this._r24.ForeColor=Color.Black;}
			if(_r25.Text.Equals(roky)){this._r25.ForeColor=Color.Black;}
			if(_r26.Text.Equals(roky)){this._r26.ForeColor=Color.Black;}
			if(_r27.Text.Equals(roky)){this._r27.ForeColor=Color.Black;}
		}
		#endregion

		#region public void RokyVypnout()
		/// <summary>
		/// Greys all 27 labels, hidden ones included, which resets the enabled set before any
		/// RokZapnout calls.
		/// </summary>
		public void RokyVypnout()
		{
			this._r01.ForeColor=Color.DarkGray;
			this._r02.ForeColor=Color.DarkGray;
			this._r03.ForeColor=Color.DarkGray;
			this._r04.ForeColor=Color.DarkGray;
			this._r05.ForeColor=Color.DarkGray;
			this._r06.ForeColor=Color.DarkGray;
			this._r07.ForeColor=Color.DarkGray;
			this._r08.ForeColor=Color.DarkGray;
			this._r09.ForeColor=Color.DarkGray;
			this._r10.ForeColor=Color.DarkGray;
			this._r11.ForeColor=Color.DarkGray;
			this._r12.ForeColor=Color.DarkGray;
			this._r13.ForeColor=Color.DarkGray;
			this._r14.ForeColor=Color.DarkGray;
			this._r15.ForeColor=Color.DarkGray;
			this._r16.ForeColor=Color.DarkGray;
			this._r17.ForeColor=Color.DarkGray;
			this._r18.ForeColor=Color.DarkGray;
			this._r19.ForeColor=Color.DarkGray;
			this._r20.ForeColor=Color.DarkGray;
			this._r21.ForeColor=Color.DarkGray;
			this._r22.ForeColor=Color.DarkGray;
			this._r23.ForeColor=Color.DarkGray;
			this._r24.ForeColor=Color.DarkGray;
			this._r25.ForeColor=Color.DarkGray;
			this._r26.ForeColor=Color.DarkGray;
			this._r27.ForeColor=Color.DarkGray;
		}
		#endregion

		#region private void VymazatVsechnyRameckyRoku()
		/// <summary>
		/// Removes the selection frame from every label, so a later selection leaves exactly one
		/// frame, or none if nothing matches.
		/// </summary>
		private void VymazatVsechnyRameckyRoku()
		{
			this._r01.BorderStyle=BorderStyle.None;
			this._r02.BorderStyle=BorderStyle.None;
			this._r03.BorderStyle=BorderStyle.None;
			this._r04.BorderStyle=BorderStyle.None;
			this._r05.BorderStyle=BorderStyle.None;
			this._r06.BorderStyle=BorderStyle.None;
			this._r07.BorderStyle=BorderStyle.None;
			this._r08.BorderStyle=BorderStyle.None;
			this._r09.BorderStyle=BorderStyle.None;
			this._r10.BorderStyle=BorderStyle.None;
			this._r11.BorderStyle=BorderStyle.None;
			this._r12.BorderStyle=BorderStyle.None;
			this._r13.BorderStyle=BorderStyle.None;
			this._r14.BorderStyle=BorderStyle.None;
			this._r15.BorderStyle=BorderStyle.None;
			this._r16.BorderStyle=BorderStyle.None;
			this._r17.BorderStyle=BorderStyle.None;
			this._r18.BorderStyle=BorderStyle.None;
			this._r19.BorderStyle=BorderStyle.None;
			this._r20.BorderStyle=BorderStyle.None;
			this._r21.BorderStyle=BorderStyle.None;
			this._r22.BorderStyle=BorderStyle.None;
			this._r23.BorderStyle=BorderStyle.None;
			this._r24.BorderStyle=BorderStyle.None;
			this._r25.BorderStyle=BorderStyle.None;
			this._r26.BorderStyle=BorderStyle.None;
			this._r27.BorderStyle=BorderStyle.None;
		}
		#endregion

		#region private void VymazatVsechnaZvyrazneniRoku()
		/// <summary>
		/// Resets every background to the resting colour. This also clears a hover highlight left
		/// on a label the pointer has not yet left, such as the one just clicked.
		/// </summary>
		private void VymazatVsechnaZvyrazneniRoku()
		{
			this._r01.BackColor=this._barvaPozadiNezvyraznena;
			this._r02.BackColor=this._barvaPozadiNezvyraznena;
			this._r03.BackColor=this._barvaPozadiNezvyraznena;
			this._r04.BackColor=this._barvaPozadiNezvyraznena;
			this._r05.BackColor=this._barvaPozadiNezvyraznena;
			this._r06.BackColor=this._barvaPozadiNezvyraznena;
			this._r07.BackColor=this._barvaPozadiNezvyraznena;
			this._r08.BackColor=this._barvaPozadiNezvyraznena;
			this._r09.BackColor=this._barvaPozadiNezvyraznena;
			this._r10.BackColor=this._barvaPozadiNezvyraznena;
			this._r11.BackColor=this._barvaPozadiNezvyraznena;
			this._r12.BackColor=this._barvaPozadiNezvyraznena;
			this._r13.BackColor=this._barvaPozadiNezvyraznena;
			this._r14.BackColor=this._barvaPozadiNezvyraznena;
			this._r15.BackColor=this._barvaPozadiNezvyraznena;
			this._r16.BackColor=this._barvaPozadiNezvyraznena;
			this._r17.BackColor=this._barvaPozadiNezvyraznena;
			this._r18.BackColor=this._barvaPozadiNezvyraznena;
			this._r19.BackColor=this._barvaPozadiNezvyraznena;
			this._r20.BackColor=this._barvaPozadiNezvyraznena;
			this._r21.BackColor=this._barvaPozadiNezvyraznena;
			this._r22.BackColor=this._barvaPozadiNezvyraznena;
			this._r23.BackColor=this._barvaPozadiNezvyraznena;
			this._r24.BackColor=this._barvaPozadiNezvyraznena;
			this._r25.BackColor=this._barvaPozadiNezvyraznena;
			this._r26.BackColor=this._barvaPozadiNezvyraznena;
			this._r27.BackColor=this._barvaPozadiNezvyraznena;
		}
		#endregion

		//aby se dal pouûÌt i rok jako property
		#region public int VybranyRok
		private int _vybranyRok=DateTime.Now.Year;
		/// <summary>
		/// Read-only. It starts as the current year at construction, while no label is framed, so
		/// it can name a year that no label shows as selected until VybratRok or a click runs.
		/// </summary>
		public int VybranyRok
		{
			get
			{
				return this._vybranyRok;
			}
		}
		#endregion
	}
}
