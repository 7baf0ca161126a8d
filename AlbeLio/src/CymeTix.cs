/*
 * A Windows Forms user control for picking a year from a grid of year labels and a month from a
 * 3×4 grid of labels numbered 1 to 12. A label click, or a call to VybratRok or VybratMesic,
 * clears the borders and hover colors of its group, stores the chosen number, draws a single-line
 * border around the matching label and raises ZmenaVybranehoRoku or ZmenaVybranehoMesice. The
 * selection is held only in _vybranyRok and _vybranyMesic and is read back through VybranyRok and
 * VybranyMesic. RokyVypnout and MesiceVypnout gray out a whole group, while RokZapnout and
 * MesicZapnout turn single entries black again, so a caller grays everything first and then
 * re-enables the allowed values. Gray text is only a color: the click handlers never check it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlbeLio
{
	// Control pro vyber roku a mesice
	public class CymeTix : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Dark red header strip above the year grid; it holds only the "Rok" caption.
		/// </summary>
		private System.Windows.Forms.Panel _panelRok;
		private System.Windows.Forms.Label _labelRok;
		/// <summary>
		/// White container for all the year labels; the handlers below change the labels inside it,
		/// never the panel.
		/// </summary>
		private System.Windows.Forms.Panel _panelRoky;
        // Roky
		private System.Windows.Forms.Label _r10;
		/// <summary>
		/// Each year label's Text is the year it shows, for example _r09 shows 2006 and _r23 shows
		/// 2020; Rok_Click and VybratRok go by this text, not by the field name.
		/// </summary>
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
        /// _r05 to _r08 (2002 to 2005) start hidden, and nothing in this control makes them
        /// visible.
        /// </summary>
        private System.Windows.Forms.Label _r07;
        private System.Windows.Forms.Label _r06;
        private System.Windows.Forms.Label _r05;
        private System.Windows.Forms.Label _r08;
        /// <summary>
        /// _r01 to _r04 show 1998 to 2001 and are visible from the start.
        /// </summary>
        private System.Windows.Forms.Label _r01;
        private System.Windows.Forms.Label _r02;
        private System.Windows.Forms.Label _r03;
        private System.Windows.Forms.Label _r04;

        /// <summary>
        /// Dark red header strip for the month grid, placed at x=139 so it sits to the right of the
        /// year panel.
        /// </summary>
        private System.Windows.Forms.Panel _panelMesic;
        private System.Windows.Forms.Label _labelMesic;
        /// <summary>
        /// Month labels are laid out in rows of four: 1 to 4 at y=2, 5 to 8 at y=20, 9 to 12 at
        /// y=38.
        /// </summary>
        private System.Windows.Forms.Panel _panelMesice;
        // Mesice
        private System.Windows.Forms.Label _m1;
        /// <summary>
        /// Each month label has its own Click, MouseMove and MouseLeave handler that names the
        /// label directly, instead of using the sender.
        /// </summary>
        private System.Windows.Forms.Label _m2;
        private System.Windows.Forms.Label _m3;
        private System.Windows.Forms.Label _m4;
        private System.Windows.Forms.Label _m7;
        private System.Windows.Forms.Label _m6;
        private System.Windows.Forms.Label _m5;
        private System.Windows.Forms.Label _m8;
        private System.Windows.Forms.Label _m10;
        private System.Windows.Forms.Label _m9;
        private System.Windows.Forms.Label _m12;
        private System.Windows.Forms.Label _m11;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container _components = null;

		/// <summary>
		/// Raised after every year selection, whether from a click or from VybratRok, and even when
		/// the chosen year matches no label.
		/// </summary>
		public event System.EventHandler ZmenaVybranehoRoku;
		/// <summary>
		/// Raised by every VybratMesic call, including those from month clicks and those with a
		/// number outside 1 to 12.
		/// </summary>
		public event System.EventHandler ZmenaVybranehoMesice;
		/// <summary>
		/// Cut-off date the constructor compares with the current local time to decide whether to
		/// show the 2021 to 2024 labels.
		/// </summary>
		private DateTime limitVerze2020		= new DateTime(2020, 12, 31);

		/// <summary>
		/// InitializeComponent must run first, because it creates the labels the date check then
		/// changes.
		/// </summary>
		public CymeTix()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Tento kod zobrazi roky az do 2024

			if (limitVerze2020 < DateTime.Now)
			{
				// Only once the local clock is past 31 Dec 2020 do the labels for 2021 to 2024
				// become visible; before that they keep Visible = false from InitializeComponent.
				_r24.Visible = true;
				_r25.Visible = true;
				_r26.Visible = true;
				_r27.Visible = true;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is false, only the base class runs, and the component container is
			// left alone.
			if( disposing )
			{
				// _components starts as null and is only set through the Components property.
				if (_components != null) 
				{
					_components.Dispose();
				}
			}
			// The base class disposes the child panels and labels added to Controls.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            _panelRok = new Panel();
            _labelRok = new Label();
            _panelRoky = new Panel();
            _r10 = new Label();
            _r09 = new Label();
            _r12 = new Label();
            _r11 = new Label();
            _r13 = new Label();
            _r14 = new Label();
            _r15 = new Label();
            _r16 = new Label();
            _r17 = new Label();
            _r18 = new Label();
            _r19 = new Label();
            _r20 = new Label();
            _r21 = new Label();
            _r22 = new Label();
            _r23 = new Label();
            _r24 = new Label();
            _r25 = new Label();
            _r26 = new Label();
            _r27 = new Label();
            _r07 = new Label();
            _r06 = new Label();
            _r05 = new Label();
            _r08 = new Label();
            _r01 = new Label();
            _r02 = new Label();
            _r03 = new Label();
            _r04 = new Label();
            _panelMesic = new Panel();
            _labelMesic = new Label();
            _panelMesice = new Panel();
            _m1 = new Label();
            _m2 = new Label();
            _m3 = new Label();
            _m4 = new Label();
            _m7 = new Label();
            _m6 = new Label();
            _m5 = new Label();
            _m8 = new Label();
            _m10 = new Label();
            _m9 = new Label();
            _m12 = new Label();
            _m11 = new Label();
            _panelRok.SuspendLayout();
            _panelRoky.SuspendLayout();
            _panelMesic.SuspendLayout();
            _panelMesice.SuspendLayout();
            SuspendLayout();
            // 
            // _panelRok
            // 
            _panelRok.BackColor = Color.FromArgb(158, 11, 14);
            _panelRok.BorderStyle = BorderStyle.FixedSingle;
            _panelRok.Controls.Add(_labelRok);
            _panelRok.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _panelRok.Location = new Point(0, 0);
            _panelRok.Name = "_panelRok";
            _panelRok.Size = new Size(140, 18);
            _panelRok.TabIndex = 0;
            // 
            // _labelRok
            // 
            _labelRok.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            _labelRok.ForeColor = SystemColors.ActiveCaptionText;
            _labelRok.Location = new Point(8, 4);
            _labelRok.Name = "_labelRok";
            _labelRok.Size = new Size(122, 9);
            _labelRok.TabIndex = 0;
            _labelRok.Text = "Rok";
            _labelRok.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _panelRoky
            // 
            _panelRoky.BackColor = Color.White;
            _panelRoky.BorderStyle = BorderStyle.FixedSingle;
            _panelRoky.Controls.Add(_r10);
            _panelRoky.Controls.Add(_r09);
            _panelRoky.Controls.Add(_r12);
            _panelRoky.Controls.Add(_r11);
            _panelRoky.Controls.Add(_r13);
            _panelRoky.Controls.Add(_r14);
            _panelRoky.Controls.Add(_r15);
            _panelRoky.Controls.Add(_r16);
            _panelRoky.Controls.Add(_r17);
            _panelRoky.Controls.Add(_r18);
            _panelRoky.Controls.Add(_r19);
            _panelRoky.Controls.Add(_r20);
            _panelRoky.Controls.Add(_r21);
            _panelRoky.Controls.Add(_r22);
            _panelRoky.Controls.Add(_r23);
            _panelRoky.Controls.Add(_r24);
            _panelRoky.Controls.Add(_r25);
            _panelRoky.Controls.Add(_r26);
            _panelRoky.Controls.Add(_r27);
            _panelRoky.Controls.Add(_r07);
            _panelRoky.Controls.Add(_r06);
            _panelRoky.Controls.Add(_r05);
            _panelRoky.Controls.Add(_r08);
            _panelRoky.Controls.Add(_r01);
            _panelRoky.Controls.Add(_r02);
            _panelRoky.Controls.Add(_r03);
            _panelRoky.Controls.Add(_r04);
            _panelRoky.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _panelRoky.Location = new Point(0, 17);
            _panelRoky.Name = "_panelRoky";
            _panelRoky.Size = new Size(140, 115);
            _panelRoky.TabIndex = 1;
            // 
            // _r10
            // 
            _r10.BackColor = Color.White;
            _r10.Cursor = Cursors.Hand;
            _r10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r10.Location = new Point(36, 3);
            _r10.Name = "_r10";
            _r10.Size = new Size(32, 16);
            _r10.TabIndex = 0;
            _r10.Text = "2007";
            _r10.TextAlign = ContentAlignment.MiddleCenter;
            _r10.Click += Rok_Click;
            _r10.MouseLeave += Rok_MouseLeave;
            _r10.MouseMove += Rok_MouseMove;
            // 
            // _r09
            // 
            _r09.BackColor = Color.White;
            _r09.Cursor = Cursors.Hand;
            _r09.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r09.Location = new Point(2, 3);
            _r09.Name = "_r09";
            _r09.Size = new Size(32, 16);
            _r09.TabIndex = 0;
            _r09.Text = "2006";
            _r09.TextAlign = ContentAlignment.MiddleCenter;
            _r09.Click += Rok_Click;
            _r09.MouseLeave += Rok_MouseLeave;
            _r09.MouseMove += Rok_MouseMove;
            // 
            // _r12
            // 
            _r12.BackColor = Color.White;
            _r12.Cursor = Cursors.Hand;
            _r12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r12.Location = new Point(104, 3);
            _r12.Name = "_r12";
            _r12.Size = new Size(32, 16);
            _r12.TabIndex = 0;
            _r12.Text = "2009";
            _r12.TextAlign = ContentAlignment.MiddleCenter;
            _r12.Click += Rok_Click;
            _r12.MouseLeave += Rok_MouseLeave;
            _r12.MouseMove += Rok_MouseMove;
            // 
            // _r11
            // 
            _r11.BackColor = Color.White;
            _r11.Cursor = Cursors.Hand;
            _r11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r11.Location = new Point(70, 3);
            _r11.Name = "_r11";
            _r11.Size = new Size(32, 16);
            _r11.TabIndex = 0;
            _r11.Text = "2008";
            _r11.TextAlign = ContentAlignment.MiddleCenter;
            _r11.Click += Rok_Click;
            _r11.MouseLeave += Rok_MouseLeave;
            _r11.MouseMove += Rok_MouseMove;
            // 
            // _r13
            // 
            _r13.BackColor = Color.White;
            _r13.Cursor = Cursors.Hand;
            _r13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r13.Location = new Point(2, 21);
            _r13.Name = "_r13";
            _r13.Size = new Size(32, 16);
            _r13.TabIndex = 0;
            _r13.Text = "2010";
            _r13.TextAlign = ContentAlignment.MiddleCenter;
            _r13.Click += Rok_Click;
            _r13.MouseLeave += Rok_MouseLeave;
            _r13.MouseMove += Rok_MouseMove;
            // 
            // _r14
            // 
            _r14.BackColor = Color.White;
            _r14.Cursor = Cursors.Hand;
            _r14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r14.Location = new Point(36, 21);
            _r14.Name = "_r14";
            _r14.Size = new Size(32, 16);
            _r14.TabIndex = 0;
            _r14.Text = "2011";
            _r14.TextAlign = ContentAlignment.MiddleCenter;
            _r14.Click += Rok_Click;
            _r14.MouseLeave += Rok_MouseLeave;
            _r14.MouseMove += Rok_MouseMove;
            // 
            // _r15
            // 
            _r15.BackColor = Color.White;
            _r15.Cursor = Cursors.Hand;
            _r15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r15.Location = new Point(70, 21);
            _r15.Name = "_r15";
            _r15.Size = new Size(32, 16);
            _r15.TabIndex = 0;
            _r15.Text = "2012";
            _r15.TextAlign = ContentAlignment.MiddleCenter;
            _r15.Click += Rok_Click;
            _r15.MouseLeave += Rok_MouseLeave;
            _r15.MouseMove += Rok_MouseMove;
            // 
            // _r16
            // 
            _r16.BackColor = Color.White;
            _r16.Cursor = Cursors.Hand;
            _r16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r16.Location = new Point(104, 21);
            _r16.Name = "_r16";
            _r16.Size = new Size(32, 16);
            _r16.TabIndex = 0;
            _r16.Text = "2013";
            _r16.TextAlign = ContentAlignment.MiddleCenter;
            _r16.Click += Rok_Click;
            _r16.MouseLeave += Rok_MouseLeave;
            _r16.MouseMove += Rok_MouseMove;
            // 
            // _r17
            // 
            _r17.BackColor = Color.White;
            _r17.Cursor = Cursors.Hand;
            _r17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r17.Location = new Point(2, 39);
            _r17.Name = "_r17";
            _r17.Size = new Size(32, 16);
            _r17.TabIndex = 0;
            _r17.Text = "2014";
            _r17.TextAlign = ContentAlignment.MiddleCenter;
            _r17.Click += Rok_Click;
            _r17.MouseLeave += Rok_MouseLeave;
            _r17.MouseMove += Rok_MouseMove;
            // 
            // _r18
            // 
            _r18.BackColor = Color.White;
            _r18.Cursor = Cursors.Hand;
            _r18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r18.Location = new Point(36, 39);
            _r18.Name = "_r18";
            _r18.Size = new Size(32, 16);
            _r18.TabIndex = 0;
            _r18.Text = "2015";
            _r18.TextAlign = ContentAlignment.MiddleCenter;
            _r18.Click += Rok_Click;
            _r18.MouseLeave += Rok_MouseLeave;
            _r18.MouseMove += Rok_MouseMove;
            // 
            // _r19
            // 
            _r19.BackColor = Color.White;
            _r19.Cursor = Cursors.Hand;
            _r19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r19.Location = new Point(70, 39);
            _r19.Name = "_r19";
            _r19.Size = new Size(32, 16);
            _r19.TabIndex = 0;
            _r19.Text = "2016";
            _r19.TextAlign = ContentAlignment.MiddleCenter;
            _r19.Click += Rok_Click;
            _r19.MouseLeave += Rok_MouseLeave;
            _r19.MouseMove += Rok_MouseMove;
            // 
            // _r20
            // 
            _r20.BackColor = Color.White;
            _r20.Cursor = Cursors.Hand;
            _r20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r20.Location = new Point(104, 39);
            _r20.Name = "_r20";
            _r20.Size = new Size(32, 16);
            _r20.TabIndex = 0;
            _r20.Text = "2017";
            _r20.TextAlign = ContentAlignment.MiddleCenter;
            _r20.Click += Rok_Click;
            _r20.MouseLeave += Rok_MouseLeave;
            _r20.MouseMove += Rok_MouseMove;
            // 
            // _r21
            // 
            _r21.BackColor = Color.White;
            _r21.Cursor = Cursors.Hand;
            _r21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r21.Location = new Point(2, 57);
            _r21.Name = "_r21";
            _r21.Size = new Size(32, 16);
            _r21.TabIndex = 1;
            _r21.Text = "2018";
            _r21.TextAlign = ContentAlignment.MiddleCenter;
            _r21.Click += Rok_Click;
            _r21.MouseLeave += Rok_MouseLeave;
            _r21.MouseMove += Rok_MouseMove;
            // 
            // _r22
            // 
            _r22.BackColor = Color.White;
            _r22.Cursor = Cursors.Hand;
            _r22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r22.Location = new Point(36, 57);
            _r22.Name = "_r22";
            _r22.Size = new Size(32, 16);
            _r22.TabIndex = 2;
            _r22.Text = "2019";
            _r22.TextAlign = ContentAlignment.MiddleCenter;
            _r22.Click += Rok_Click;
            _r22.MouseLeave += Rok_MouseLeave;
            _r22.MouseMove += Rok_MouseMove;
            // 
            // _r23
            // 
            _r23.BackColor = Color.White;
            _r23.Cursor = Cursors.Hand;
            _r23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r23.Location = new Point(70, 57);
            _r23.Name = "_r23";
            _r23.Size = new Size(32, 16);
            _r23.TabIndex = 3;
            _r23.Text = "2020";
            _r23.TextAlign = ContentAlignment.MiddleCenter;
            _r23.Click += Rok_Click;
            // 
            // _r24
            // 
            _r24.BackColor = Color.White;
            _r24.Cursor = Cursors.Hand;
            _r24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r24.Location = new Point(104, 57);
            _r24.Name = "_r24";
            _r24.Size = new Size(32, 16);
            _r24.TabIndex = 4;
            _r24.Text = "2021";
            _r24.TextAlign = ContentAlignment.MiddleCenter;
            _r24.Visible = false;
            _r24.Click += Rok_Click;
            // 
            // _r25
            // 
            _r25.BackColor = Color.White;
            _r25.Cursor = Cursors.Hand;
            _r25.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r25.Location = new Point(2, 74);
            _r25.Name = "_r25";
            _r25.Size = new Size(32, 16);
            _r25.TabIndex = 5;
            _r25.Text = "2022";
            _r25.TextAlign = ContentAlignment.MiddleCenter;
            _r25.Visible = false;
            _r25.Click += Rok_Click;
            // 
            // _r26
            // 
            _r26.BackColor = Color.White;
            _r26.Cursor = Cursors.Hand;
            _r26.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r26.Location = new Point(36, 74);
            _r26.Name = "_r26";
            _r26.Size = new Size(32, 16);
            _r26.TabIndex = 6;
            _r26.Text = "2023";
            _r26.TextAlign = ContentAlignment.MiddleCenter;
            _r26.Visible = false;
            _r26.Click += Rok_Click;
            // 
            // _r27
            // 
            _r27.BackColor = Color.White;
            _r27.Cursor = Cursors.Hand;
            _r27.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r27.Location = new Point(70, 74);
            _r27.Name = "_r27";
            _r27.Size = new Size(32, 16);
            _r27.TabIndex = 7;
            _r27.Text = "2024";
            _r27.TextAlign = ContentAlignment.MiddleCenter;
            _r27.Visible = false;
            _r27.Click += Rok_Click;
            // 
            // _r07
            // 
            _r07.BackColor = Color.White;
            _r07.Cursor = Cursors.Hand;
            _r07.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r07.Location = new Point(70, 1);
            _r07.Name = "_r07";
            _r07.Size = new Size(32, 16);
            _r07.TabIndex = 0;
            _r07.Text = "2004";
            _r07.TextAlign = ContentAlignment.MiddleCenter;
            _r07.Visible = false;
            _r07.Click += Rok_Click;
            _r07.MouseLeave += Rok_MouseLeave;
            _r07.MouseMove += Rok_MouseMove;
            // 
            // _r06
            // 
            _r06.BackColor = Color.White;
            _r06.Cursor = Cursors.Hand;
            _r06.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r06.Location = new Point(36, 1);
            _r06.Name = "_r06";
            _r06.Size = new Size(32, 16);
            _r06.TabIndex = 0;
            _r06.Text = "2003";
            _r06.TextAlign = ContentAlignment.MiddleCenter;
            _r06.Visible = false;
            _r06.Click += Rok_Click;
            _r06.MouseLeave += Rok_MouseLeave;
            _r06.MouseMove += Rok_MouseMove;
            // 
            // _r05
            // 
            _r05.BackColor = Color.White;
            _r05.Cursor = Cursors.Hand;
            _r05.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r05.Location = new Point(2, 1);
            _r05.Name = "_r05";
            _r05.Size = new Size(32, 16);
            _r05.TabIndex = 0;
            _r05.Text = "2002";
            _r05.TextAlign = ContentAlignment.MiddleCenter;
            _r05.Visible = false;
            _r05.Click += Rok_Click;
            _r05.MouseLeave += Rok_MouseLeave;
            _r05.MouseMove += Rok_MouseMove;
            // 
            // _r08
            // 
            _r08.BackColor = Color.White;
            _r08.Cursor = Cursors.Hand;
            _r08.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r08.Location = new Point(104, 1);
            _r08.Name = "_r08";
            _r08.Size = new Size(32, 16);
            _r08.TabIndex = 0;
            _r08.Text = "2005";
            _r08.TextAlign = ContentAlignment.MiddleCenter;
            _r08.Visible = false;
            _r08.Click += Rok_Click;
            _r08.MouseLeave += Rok_MouseLeave;
            _r08.MouseMove += Rok_MouseMove;
            // 
            // _r01
            // 
            _r01.BackColor = Color.White;
            _r01.Cursor = Cursors.Hand;
            _r01.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r01.Location = new Point(2, 2);
            _r01.Name = "_r01";
            _r01.Size = new Size(32, 16);
            _r01.TabIndex = 0;
            _r01.Text = "1998";
            _r01.TextAlign = ContentAlignment.MiddleCenter;
            _r01.Click += Rok_Click;
            _r01.MouseLeave += Rok_MouseLeave;
            _r01.MouseMove += Rok_MouseMove;
            // 
            // _r02
            // 
            _r02.BackColor = Color.White;
            _r02.Cursor = Cursors.Hand;
            _r02.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r02.Location = new Point(36, 2);
            _r02.Name = "_r02";
            _r02.Size = new Size(32, 16);
            _r02.TabIndex = 0;
            _r02.Text = "1999";
            _r02.TextAlign = ContentAlignment.MiddleCenter;
            _r02.Click += Rok_Click;
            _r02.MouseLeave += Rok_MouseLeave;
            _r02.MouseMove += Rok_MouseMove;
            // 
            // _r03
            // 
            _r03.BackColor = Color.White;
            _r03.Cursor = Cursors.Hand;
            _r03.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r03.Location = new Point(70, 2);
            _r03.Name = "_r03";
            _r03.Size = new Size(32, 16);
            _r03.TabIndex = 0;
            _r03.Text = "2000";
            _r03.TextAlign = ContentAlignment.MiddleCenter;
            _r03.Click += Rok_Click;
            _r03.MouseLeave += Rok_MouseLeave;
            _r03.MouseMove += Rok_MouseMove;
            // 
            // _r04
            // 
            _r04.BackColor = Color.White;
            _r04.Cursor = Cursors.Hand;
            _r04.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _r04.Location = new Point(104, 2);
            _r04.Name = "_r04";
            _r04.Size = new Size(32, 16);
            _r04.TabIndex = 0;
            _r04.Text = "2001";
            _r04.TextAlign = ContentAlignment.MiddleCenter;
            _r04.Click += Rok_Click;
            _r04.MouseLeave += Rok_MouseLeave;
            _r04.MouseMove += Rok_MouseMove;
            // 
            // _panelMesic
            // 
            _panelMesic.BackColor = Color.FromArgb(158, 11, 14);
            _panelMesic.BorderStyle = BorderStyle.FixedSingle;
            _panelMesic.Controls.Add(_labelMesic);
            _panelMesic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _panelMesic.Location = new Point(139, 0);
            _panelMesic.Name = "_panelMesic";
            _panelMesic.Size = new Size(96, 18);
            _panelMesic.TabIndex = 2;
            // 
            // _labelMesic
            // 
            _labelMesic.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            _labelMesic.ForeColor = SystemColors.ActiveCaptionText;
            _labelMesic.Location = new Point(8, 1);
            _labelMesic.Name = "_labelMesic";
            _labelMesic.Size = new Size(80, 15);
            _labelMesic.TabIndex = 0;
            _labelMesic.Text = "Měsíc";
            _labelMesic.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _panelMesice
            // 
            _panelMesice.BackColor = Color.White;
            _panelMesice.BorderStyle = BorderStyle.FixedSingle;
            _panelMesice.Controls.Add(_m1);
            _panelMesice.Controls.Add(_m2);
            _panelMesice.Controls.Add(_m3);
            _panelMesice.Controls.Add(_m4);
            _panelMesice.Controls.Add(_m7);
            _panelMesice.Controls.Add(_m6);
            _panelMesice.Controls.Add(_m5);
            _panelMesice.Controls.Add(_m8);
            _panelMesice.Controls.Add(_m10);
            _panelMesice.Controls.Add(_m9);
            _panelMesice.Controls.Add(_m12);
            _panelMesice.Controls.Add(_m11);
            _panelMesice.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _panelMesice.Location = new Point(139, 17);
            _panelMesice.Name = "_panelMesice";
            _panelMesice.Size = new Size(96, 58);
            _panelMesice.TabIndex = 3;
            // 
            // _m1
            // 
            _m1.BackColor = Color.White;
            _m1.Cursor = Cursors.Hand;
            _m1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m1.Location = new Point(2, 2);
            _m1.Name = "_m1";
            _m1.Size = new Size(25, 16);
            _m1.TabIndex = 0;
            _m1.Text = "1";
            _m1.TextAlign = ContentAlignment.MiddleCenter;
            _m1.Click += M1_Click;
            _m1.MouseLeave += M1_MouseLeave;
            _m1.MouseMove += M1_MouseMove;
            // 
            // _m2
            // 
            _m2.BackColor = Color.White;
            _m2.Cursor = Cursors.Hand;
            _m2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m2.Location = new Point(28, 2);
            _m2.Name = "_m2";
            _m2.Size = new Size(23, 16);
            _m2.TabIndex = 0;
            _m2.Text = "2";
            _m2.TextAlign = ContentAlignment.MiddleCenter;
            _m2.Click += M2_Click;
            _m2.MouseLeave += M2_MouseLeave;
            _m2.MouseMove += M2_MouseMove;
            // 
            // _m3
            // 
            _m3.BackColor = Color.White;
            _m3.Cursor = Cursors.Hand;
            _m3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m3.Location = new Point(52, 2);
            _m3.Name = "_m3";
            _m3.Size = new Size(21, 16);
            _m3.TabIndex = 0;
            _m3.Text = "3";
            _m3.TextAlign = ContentAlignment.MiddleCenter;
            _m3.Click += M3_Click;
            _m3.MouseLeave += M3_MouseLeave;
            _m3.MouseMove += M3_MouseMove;
            // 
            // _m4
            // 
            _m4.BackColor = Color.White;
            _m4.Cursor = Cursors.Hand;
            _m4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m4.Location = new Point(74, 2);
            _m4.Name = "_m4";
            _m4.Size = new Size(19, 16);
            _m4.TabIndex = 0;
            _m4.Text = "4";
            _m4.TextAlign = ContentAlignment.MiddleCenter;
            _m4.Click += M4_Click;
            _m4.MouseLeave += M4_MouseLeave;
            _m4.MouseMove += M4_MouseMove;
            // 
            // _m7
            // 
            _m7.BackColor = Color.White;
            _m7.Cursor = Cursors.Hand;
            _m7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m7.Location = new Point(52, 20);
            _m7.Name = "_m7";
            _m7.Size = new Size(21, 16);
            _m7.TabIndex = 0;
            _m7.Text = "7";
            _m7.TextAlign = ContentAlignment.MiddleCenter;
            _m7.Click += M7_Click;
            _m7.MouseLeave += M7_MouseLeave;
            _m7.MouseMove += M7_MouseMove;
            // 
            // _m6
            // 
            _m6.BackColor = Color.White;
            _m6.Cursor = Cursors.Hand;
            _m6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m6.Location = new Point(28, 20);
            _m6.Name = "_m6";
            _m6.Size = new Size(23, 16);
            _m6.TabIndex = 0;
            _m6.Text = "6";
            _m6.TextAlign = ContentAlignment.MiddleCenter;
            _m6.Click += M6_Click;
            _m6.MouseLeave += M6_MouseLeave;
            _m6.MouseMove += M6_MouseMove;
            // 
            // _m5
            // 
            _m5.BackColor = Color.White;
            _m5.Cursor = Cursors.Hand;
            _m5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m5.ForeColor = SystemColors.ControlText;
            _m5.Location = new Point(2, 20);
            _m5.Name = "_m5";
            _m5.Size = new Size(25, 16);
            _m5.TabIndex = 0;
            _m5.Text = "5";
            _m5.TextAlign = ContentAlignment.MiddleCenter;
            _m5.Click += M5_Click;
            _m5.MouseLeave += M5_MouseLeave;
            _m5.MouseMove += M5_MouseMove;
            // 
            // _m8
            // 
            _m8.BackColor = Color.White;
            _m8.Cursor = Cursors.Hand;
            _m8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m8.Location = new Point(74, 20);
            _m8.Name = "_m8";
            _m8.Size = new Size(19, 16);
            _m8.TabIndex = 0;
            _m8.Text = "8";
            _m8.TextAlign = ContentAlignment.MiddleCenter;
            _m8.Click += M8_Click;
            _m8.MouseLeave += M8_MouseLeave;
            _m8.MouseMove += M8_MouseMove;
            // 
            // _m10
            // 
            _m10.BackColor = Color.White;
            _m10.Cursor = Cursors.Hand;
            _m10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m10.Location = new Point(28, 38);
            _m10.Name = "_m10";
            _m10.Size = new Size(23, 16);
            _m10.TabIndex = 0;
            _m10.Text = "10";
            _m10.TextAlign = ContentAlignment.MiddleCenter;
            _m10.Click += M10_Click;
            _m10.MouseLeave += M10_MouseLeave;
            _m10.MouseMove += M10_MouseMove;
            // 
            // _m9
            // 
            _m9.BackColor = Color.White;
            _m9.Cursor = Cursors.Hand;
            _m9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m9.Location = new Point(2, 38);
            _m9.Name = "_m9";
            _m9.Size = new Size(25, 16);
            _m9.TabIndex = 0;
            _m9.Text = "9";
            _m9.TextAlign = ContentAlignment.MiddleCenter;
            _m9.Click += M9_Click;
            _m9.MouseLeave += M9_MouseLeave;
            _m9.MouseMove += M9_MouseMove;
            // 
            // _m12
            // 
            _m12.BackColor = Color.White;
            _m12.Cursor = Cursors.Hand;
            _m12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m12.Location = new Point(74, 38);
            _m12.Name = "_m12";
            _m12.Size = new Size(19, 16);
            _m12.TabIndex = 0;
            _m12.Text = "12";
            _m12.TextAlign = ContentAlignment.MiddleCenter;
            _m12.Click += M12_Click;
            _m12.MouseLeave += M12_MouseLeave;
            _m12.MouseMove += M12_MouseMove;
            // 
            // _m11
            // 
            _m11.BackColor = Color.White;
            _m11.Cursor = Cursors.Hand;
            _m11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 238);
            _m11.Location = new Point(52, 38);
            _m11.Name = "_m11";
            _m11.Size = new Size(21, 16);
            _m11.TabIndex = 0;
            _m11.Text = "11";
            _m11.TextAlign = ContentAlignment.MiddleCenter;
            _m11.Click += M11_Click;
            _m11.MouseLeave += M11_MouseLeave;
            _m11.MouseMove += M11_MouseMove;
            // 
            // CymeTix
            // 
            BackColor = SystemColors.Control;
            Controls.Add(_panelRoky);
            Controls.Add(_panelMesice);
            Controls.Add(_panelMesic);
            Controls.Add(_panelRok);
            Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            Name = "CymeTix";
            Size = new Size(236, 112);
            _panelRok.ResumeLayout(false);
            _panelRoky.ResumeLayout(false);
            _panelMesic.ResumeLayout(false);
            _panelMesice.ResumeLayout(false);
            ResumeLayout(false);
        }
		#endregion

        // Udalosti - roky
		private int _vybranyRok = DateTime.Now.Year;

		/// <summary>
		/// Does the same work as VybratRok, but reads the year from the clicked label's text.
		/// </summary>
		private void Rok_Click(object sender, EventArgs e)
		{
			// Any Label can send this event; each year label, including the hidden and grayed
			// ones, routes its Click here.
			Label r = sender as Label;

			// Borders are cleared before a new one is drawn, so at most one year label carries a
			// border; clearing the hover colors also removes the gray the mouse may have left on
			// the clicked label.
			VymazatVsechnyRameckyRoku ();
			VymazatVsechnaZvyrazneniRoku ();

			// If the sender is not a Label, the selection stays unchanged, but all borders are
			// still cleared and the event still fires.
			if (r != null)
			{
				// The label text is parsed as a number, so a label showing "2007" sets the
				// selected year to 2007.
				_vybranyRok = Convert.ToInt32 (r.Text);
				r.BorderStyle = BorderStyle.FixedSingle;
			}

			// The event is raised only if at least one handler has subscribed.
			if (ZmenaVybranehoRoku != null)
			{
				ZmenaVybranehoRoku(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Resets the hover color. Only the labels for 1998 to 2019 are wired to this handler; 2020
		/// to 2024 have only Click.
		/// </summary>
		private void Rok_MouseLeave(object sender, EventArgs e)
		{
			Label r = sender as Label;
			if (r != null)
			{
				r.BackColor = _barvaPozadiNezvyraznena;
			}
		}

		/// <summary>
		/// Sets the hover color on every mouse move over a wired year label, so the color reflects
		/// BarvaPozadiZvyraznena as it is at that moment.
		/// </summary>
		private void Rok_MouseMove(object sender, MouseEventArgs e)
		{
			Label r = sender as Label;
			if (r != null)
			{
				r.BackColor = _barvaPozadiZvyraznena;
			}
		}

		/// <summary>
		/// Selects a year from code: clears all year borders and hover colors, stores rok, and then
		/// draws a border around every label whose text equals rok.
		/// </summary>
		public void VybratRok (int rok)
		{
			VymazatVsechnyRameckyRoku ();
			VymazatVsechnaZvyrazneniRoku ();

			// Stored even when no label matches, so VybranyRok can report a year the grid does not
			// show, for example 1990.
			_vybranyRok	= rok;

			// Matching is by exact text, so 2010 matches the label "2010" and nothing else.
			string hledanyRok = rok.ToString();

			// Hidden labels are checked too; a year such as 2003 gets a border that does not show,
			// because its label is invisible.
			if (_r01.Text.Equals (hledanyRok)) {_r01.BorderStyle = BorderStyle.FixedSingle;}
			if (_r02.Text.Equals (hledanyRok)) {_r02.BorderStyle = BorderStyle.FixedSingle;}
			if (_r03.Text.Equals (hledanyRok)) {_r03.BorderStyle = BorderStyle.FixedSingle;}
			if (_r04.Text.Equals (hledanyRok)) {_r04.BorderStyle = BorderStyle.FixedSingle;}
			if (_r05.Text.Equals (hledanyRok)) {_r05.BorderStyle = BorderStyle.FixedSingle;}
			if (_r06.Text.Equals (hledanyRok)) {_r06.BorderStyle = BorderStyle.FixedSingle;}
			if (_r07.Text.Equals (hledanyRok)) {_r07.BorderStyle = BorderStyle.FixedSingle;}
			if (_r08.Text.Equals (hledanyRok)) {_r08.BorderStyle = BorderStyle.FixedSingle;}
			if (_r09.Text.Equals (hledanyRok)) {_r09.BorderStyle = BorderStyle.FixedSingle;}
			if (_r10.Text.Equals (hledanyRok)) {_r10.BorderStyle = BorderStyle.FixedSingle;}
			if (_r11.Text.Equals (hledanyRok)) {_r11.BorderStyle = BorderStyle.FixedSingle;}
			if (_r12.Text.Equals (hledanyRok)) {_r12.BorderStyle = BorderStyle.FixedSingle;}
			if (_r13.Text.Equals (hledanyRok)) {_r13.BorderStyle = BorderStyle.FixedSingle;}
			if (_r14.Text.Equals (hledanyRok)) {_r14.BorderStyle = BorderStyle.FixedSingle;}
			if (_r15.Text.Equals (hledanyRok)) {_r15.BorderStyle = BorderStyle.FixedSingle;}
			if (_r16.Text.Equals (hledanyRok)) {_r16.BorderStyle = BorderStyle.FixedSingle;}
			if (_r17.Text.Equals (hledanyRok)) {_r17.BorderStyle = BorderStyle.FixedSingle;}
			if (_r18.Text.Equals (hledanyRok)) {_r18.BorderStyle = BorderStyle.FixedSingle;}
			if (_r19.Text.Equals (hledanyRok)) {_r19.BorderStyle = BorderStyle.FixedSingle;}
			if (_r20.Text.Equals (hledanyRok)) {_r20.BorderStyle = BorderStyle.FixedSingle;}
			if (_r21.Text.Equals (hledanyRok)) {_r21.BorderStyle = BorderStyle.FixedSingle;}
			if (_r22.Text.Equals (hledanyRok)) {_r22.BorderStyle = BorderStyle.FixedSingle;}
			if (_r23.Text.Equals (hledanyRok)) {_r23.BorderStyle = BorderStyle.FixedSingle;}
			if (_r24.Text.Equals (hledanyRok)) {_r24.BorderStyle = BorderStyle.FixedSingle;}
			if (_r25.Text.Equals (hledanyRok)) {_r25.BorderStyle = BorderStyle.FixedSingle;}
			if (_r26.Text.Equals (hledanyRok)) {_r26.BorderStyle = BorderStyle.FixedSingle;}
			if (_r27.Text.Equals (hledanyRok)) {_r27.BorderStyle = BorderStyle.FixedSingle;}

			// Fires even when the year is unchanged or not shown, so handlers may run on every
			// call.
			if (ZmenaVybranehoRoku != null)
			{
				ZmenaVybranehoRoku(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Background for year and month labels that are not under the mouse; read each time labels
		/// are reset, so a new value only shows when a label is next reset or the mouse leaves it.
		/// </summary>
		private Color _barvaPozadiNezvyraznena = System.Drawing.Color.White;

		/// <summary>
		/// Setting this does not repaint the labels right away.
		/// </summary>
		public System.Drawing.Color BarvaPozadiNezvyraznena
		{
			get { return _barvaPozadiNezvyraznena; }
			set { _barvaPozadiNezvyraznena = value; }
		}

		/// <summary>
		/// Background for the label under the mouse, applied by the MouseMove handlers.
		/// </summary>
		private Color _barvaPozadiZvyraznena = System.Drawing.Color.LightGray;

		/// <summary>
		/// Setting this does not repaint the labels right away; the new color shows on the next
		/// mouse move over a label.
		/// </summary>
		public System.Drawing.Color BarvaPozadiZvyraznena
		{
			get { return _barvaPozadiZvyraznena; }
			set { _barvaPozadiZvyraznena = value; }
		}

		/// <summary>
		/// Turns the label for one year black. Years not shown in the grid change nothing; the
		/// label's visibility and click behavior stay as they are.
		/// </summary>
		public void RokZapnout (int rok)
		{
			// Compared with each label's text in the same way as in VybratRok.
			string hledanyRok	= rok.ToString ();

			if (_r01.Text.Equals (hledanyRok)) {_r01.ForeColor	= Color.Black;}
			if (_r02.Text.Equals (hledanyRok)) {_r02.ForeColor	= Color.Black;}
			if (_r03.Text.Equals (hledanyRok)) {_r03.ForeColor	= Color.Black;}
			if (_r04.Text.Equals (hledanyRok)) {_r04.ForeColor	= Color.Black;}
			if (_r05.Text.Equals (hledanyRok)) {_r05.ForeColor	= Color.Black;}
			if (_r06.Text.Equals (hledanyRok)) {_r06.ForeColor	= Color.Black;}
			if (_r07.Text.Equals (hledanyRok)) {_r07.ForeColor	= Color.Black;}
			if (_r08.Text.Equals (hledanyRok)) {_r08.ForeColor	= Color.Black;}
			if (_r09.Text.Equals (hledanyRok)) {_r09.ForeColor	= Color.Black;}
			if (_r10.Text.Equals (hledanyRok)) {_r10.ForeColor	= Color.Black;}
			if (_r11.Text.Equals (hledanyRok)) {_r11.ForeColor	= Color.Black;}
			if (_r12.Text.Equals (hledanyRok)) {_r12.ForeColor	= Color.Black;}
			if (_r13.Text.Equals (hledanyRok)) {_r13.ForeColor	= Color.Black;}
			if (_r14.Text.Equals (hledanyRok)) {_r14.ForeColor	= Color.Black;}
			if (_r15.Text.Equals (hledanyRok)) {_r15.ForeColor	= Color.Black;}
			if (_r16.Text.Equals (hledanyRok)) {_r16.ForeColor	= Color.Black;}
			if (_r17.Text.Equals (hledanyRok)) {_r17.ForeColor	= Color.Black;}
			if (_r18.Text.Equals (hledanyRok)) {_r18.ForeColor	= Color.Black;}
			if (_r19.Text.Equals (hledanyRok)) {_r19.ForeColor	= Color.Black;}
			if (_r20.Text.Equals (hledanyRok)) {_r20.ForeColor	= Color.Black;}
			if (_r21.Text.Equals (hledanyRok)) {_r21.ForeColor	= Color.Black;}
			if (_r22.Text.Equals (hledanyRok)) {_r22.ForeColor	= Color.Black;}
			if (_r23.Text.Equals (hledanyRok)) {_r23.ForeColor	= Color.Black;}
			if (_r24.Text.Equals (hledanyRok)) {_r24.ForeColor	= Color.Black;}
			if (_r25.Text.Equals (hledanyRok)) {_r25.ForeColor	= Color.Black;}
			if (_r26.Text.Equals (hledanyRok)) {_r26.ForeColor	= Color.Black;}
			if (_r27.Text.Equals (hledanyRok)) {_r27.ForeColor	= Color.Black;}
		}

		/// <summary>
		/// Removes the selection border from all 27 year labels; used before a new year is marked.
		/// </summary>
		private void VymazatVsechnyRameckyRoku ()
		{
			_r01.BorderStyle	= BorderStyle.None;
			_r02.BorderStyle	= BorderStyle.None;
			_r03.BorderStyle	= BorderStyle.None;
			_r04.BorderStyle	= BorderStyle.None;
			_r05.BorderStyle	= BorderStyle.None;
			_r06.BorderStyle	= BorderStyle.None;
			_r07.BorderStyle	= BorderStyle.None;
			_r08.BorderStyle	= BorderStyle.None;
			_r09.BorderStyle	= BorderStyle.None;
			_r10.BorderStyle	= BorderStyle.None;
			_r11.BorderStyle	= BorderStyle.None;
			_r12.BorderStyle	= BorderStyle.None;
			_r13.BorderStyle	= BorderStyle.None;
			_r14.BorderStyle	= BorderStyle.None;
			_r15.BorderStyle	= BorderStyle.None;
			_r16.BorderStyle	= BorderStyle.None;
			_r17.BorderStyle	= BorderStyle.None;
			_r18.BorderStyle	= BorderStyle.None;
			_r19.BorderStyle	= BorderStyle.None;
			_r20.BorderStyle	= BorderStyle.None;
			_r21.BorderStyle	= BorderStyle.None;
			_r22.BorderStyle	= BorderStyle.None;
			_r23.BorderStyle	= BorderStyle.None;
			_r24.BorderStyle	= BorderStyle.None;
			_r25.BorderStyle	= BorderStyle.None;
			_r26.BorderStyle	= BorderStyle.None;
			_r27.BorderStyle	= BorderStyle.None;
		}

		/// <summary>
		/// Resets every year label to the current unhighlighted color, clearing any hover color
		/// left behind.
		/// </summary>
		private void VymazatVsechnaZvyrazneniRoku ()
		{
			_r01.BackColor	= _barvaPozadiNezvyraznena;
			_r02.BackColor	= _barvaPozadiNezvyraznena;
			_r03.BackColor	= _barvaPozadiNezvyraznena;
			_r04.BackColor	= _barvaPozadiNezvyraznena;
			_r05.BackColor	= _barvaPozadiNezvyraznena;
			_r06.BackColor	= _barvaPozadiNezvyraznena;
			_r07.BackColor	= _barvaPozadiNezvyraznena;
			_r08.BackColor	= _barvaPozadiNezvyraznena;
			_r09.BackColor	= _barvaPozadiNezvyraznena;
			_r10.BackColor	= _barvaPozadiNezvyraznena;
			_r11.BackColor	= _barvaPozadiNezvyraznena;
			_r12.BackColor	= _barvaPozadiNezvyraznena;
			_r13.BackColor	= _barvaPozadiNezvyraznena;
			_r14.BackColor	= _barvaPozadiNezvyraznena;
			_r15.BackColor	= _barvaPozadiNezvyraznena;
			_r16.BackColor	= _barvaPozadiNezvyraznena;
			_r17.BackColor	= _barvaPozadiNezvyraznena;
			_r18.BackColor	= _barvaPozadiNezvyraznena;
			_r19.BackColor	= _barvaPozadiNezvyraznena;
			_r20.BackColor	= _barvaPozadiNezvyraznena;
			_r21.BackColor	= _barvaPozadiNezvyraznena;
			_r22.BackColor	= _barvaPozadiNezvyraznena;
			_r23.BackColor	= _barvaPozadiNezvyraznena;
			_r24.BackColor	= _barvaPozadiNezvyraznena;
			_r25.BackColor	= _barvaPozadiNezvyraznena;
			_r26.BackColor	= _barvaPozadiNezvyraznena;
			_r27.BackColor	= _barvaPozadiNezvyraznena;
		}

		/// <summary>
		/// Read-only; starts at the current calendar year at construction, before any label is
		/// marked, and changes only through Rok_Click or VybratRok.
		/// </summary>
		public int VybranyRok
		{
			get { return _vybranyRok; }
		}

		// Udalosti - mesice
		private int _vybranyMesic = DateTime.Now.Month;

		/// <summary>
		/// Shared path for month clicks and for code: clears the group, stores mesic, borders the
		/// matching label and raises the event.
		/// </summary>
		public void VybratMesic (int mesic)
		{
			VymazatVsechnyRameckyMesice ();
			VymazatVsechnaZvyrazneniMesice ();

			// Stored before the switch, so 0 or 13 is kept as the selected month even though no
			// label gets a border.
			_vybranyMesic	= mesic;

			// Values outside 1 to 12 match no case and leave every month label without a border.
			switch (mesic)
			{
				case 1: _m1.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 2: _m2.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 3: _m3.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 4: _m4.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 5: _m5.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 6: _m6.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 7: _m7.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 8: _m8.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 9: _m9.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 10: _m10.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 11: _m11.BorderStyle	= BorderStyle.FixedSingle;	break;
				case 12: _m12.BorderStyle	= BorderStyle.FixedSingle;	break;
			}

			// The event is raised only if at least one handler has subscribed.
			if (ZmenaVybranehoMesice != null) 
			{
				ZmenaVybranehoMesice(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Turns one month label black; values outside 1 to 12 change nothing.
		/// </summary>
		public void MesicZapnout (int mesic)
		{
			switch (mesic)
			{
				case 1: _m1.ForeColor	= Color.Black;	break;
				case 2: _m2.ForeColor	= Color.Black;	break;
				case 3: _m3.ForeColor	= Color.Black;	break;
				case 4: _m4.ForeColor	= Color.Black;	break;
				case 5: _m5.ForeColor	= Color.Black;	break;
				case 6: _m6.ForeColor	= Color.Black;	break;
				case 7: _m7.ForeColor	= Color.Black;	break;
				case 8: _m8.ForeColor	= Color.Black;	break;
				case 9: _m9.ForeColor	= Color.Black;	break;
				case 10: _m10.ForeColor	= Color.Black;	break;
				case 11: _m11.ForeColor	= Color.Black;	break;
				case 12: _m12.ForeColor	= Color.Black;	break;
			}
		}

		/// <summary>
		/// Grays all twelve month labels; call this before MesicZapnout so only the re-enabled
		/// months are black.
		/// </summary>
		public void MesiceVypnout ()
		{
			_m1.ForeColor	= Color.DarkGray;
			_m2.ForeColor	= Color.DarkGray;
			_m3.ForeColor	= Color.DarkGray;
			_m4.ForeColor	= Color.DarkGray;
			_m5.ForeColor	= Color.DarkGray;
			_m6.ForeColor	= Color.DarkGray;
			_m7.ForeColor	= Color.DarkGray;
			_m8.ForeColor	= Color.DarkGray;
			_m9.ForeColor	= Color.DarkGray;
			_m10.ForeColor	= Color.DarkGray;
			_m11.ForeColor	= Color.DarkGray;
			_m12.ForeColor	= Color.DarkGray;
		}

		/// <summary>
		/// Grays all 27 year labels, the hidden ones included; RokZapnout then restores single
		/// years.
		/// </summary>
		public void RokyVypnout ()
		{
			_r01.ForeColor	= Color.DarkGray;
			_r02.ForeColor	= Color.DarkGray;
			_r03.ForeColor	= Color.DarkGray;
			_r04.ForeColor	= Color.DarkGray;
			_r05.ForeColor	= Color.DarkGray;
			_r06.ForeColor	= Color.DarkGray;
			_r07.ForeColor	= Color.DarkGray;
			_r08.ForeColor	= Color.DarkGray;
			_r09.ForeColor	= Color.DarkGray;
			_r10.ForeColor	= Color.DarkGray;
			_r11.ForeColor	= Color.DarkGray;
			_r12.ForeColor	= Color.DarkGray;
			_r13.ForeColor	= Color.DarkGray;
			_r14.ForeColor	= Color.DarkGray;
			_r15.ForeColor	= Color.DarkGray;
			_r16.ForeColor	= Color.DarkGray;
			_r17.ForeColor	= Color.DarkGray;
			_r18.ForeColor	= Color.DarkGray;
			_r19.ForeColor	= Color.DarkGray;
			_r20.ForeColor	= Color.DarkGray;
			_r21.ForeColor	= Color.DarkGray;
			_r22.ForeColor	= Color.DarkGray;
			_r23.ForeColor	= Color.DarkGray;
			_r24.ForeColor	= Color.DarkGray;
			_r25.ForeColor	= Color.DarkGray;
			_r26.ForeColor	= Color.DarkGray;
			_r27.ForeColor	= Color.DarkGray;
		}

		/// <summary>
		/// Removes the selection border from all twelve month labels, so at most one month is
		/// marked after VybratMesic.
		/// </summary>
		private void VymazatVsechnyRameckyMesice ()
		{
			_m1.BorderStyle		= BorderStyle.None;
			_m2.BorderStyle		= BorderStyle.None;
			_m3.BorderStyle		= BorderStyle.None;
			_m4.BorderStyle		= BorderStyle.None;
			_m5.BorderStyle		= BorderStyle.None;
			_m6.BorderStyle		= BorderStyle.None;
			_m7.BorderStyle		= BorderStyle.None;
			_m8.BorderStyle		= BorderStyle.None;
			_m9.BorderStyle		= BorderStyle.None;
			_m10.BorderStyle	= BorderStyle.None;
			_m11.BorderStyle	= BorderStyle.None;
			_m12.BorderStyle	= BorderStyle.None;
		}

		/// <summary>
		/// Resets every month label to the unhighlighted color as it is when this method runs.
		/// </summary>
		private void VymazatVsechnaZvyrazneniMesice ()
		{
			_m1.BackColor		= _barvaPozadiNezvyraznena;
			_m2.BackColor		= _barvaPozadiNezvyraznena;
			_m3.BackColor		= _barvaPozadiNezvyraznena;
			_m4.BackColor		= _barvaPozadiNezvyraznena;
			_m5.BackColor		= _barvaPozadiNezvyraznena;
			_m6.BackColor		= _barvaPozadiNezvyraznena;
			_m7.BackColor		= _barvaPozadiNezvyraznena;
			_m8.BackColor		= _barvaPozadiNezvyraznena;
			_m9.BackColor		= _barvaPozadiNezvyraznena;
			_m10.BackColor		= _barvaPozadiNezvyraznena;
			_m11.BackColor		= _barvaPozadiNezvyraznena;
			_m12.BackColor		= _barvaPozadiNezvyraznena;
		}

		/// <summary>
		/// Each month click handler passes its fixed month number, so month clicks behave exactly
		/// like VybratMesic from code and raise the same event.
		/// </summary>
		private void M1_Click(object sender, EventArgs e)
		{
			VybratMesic (1);
		}

		private void M2_Click(object sender, EventArgs e)
		{
			VybratMesic (2);
		}

		private void M3_Click(object sender, EventArgs e)
		{
			VybratMesic (3);
		}

		private void M4_Click(object sender, EventArgs e)
		{
			VybratMesic (4);
		}

		private void M5_Click(object sender, EventArgs e)
		{
			VybratMesic (5);
		}

		private void M6_Click(object sender, EventArgs e)
		{
			VybratMesic (6);
		}

		private void M7_Click(object sender, EventArgs e)
		{
			VybratMesic (7);
		}

		private void M8_Click(object sender, EventArgs e)
		{
			VybratMesic (8);
		}

		private void M9_Click(object sender, EventArgs e)
		{
			VybratMesic (9);
		}

		private void M10_Click(object sender, EventArgs e)
		{
			VybratMesic (10);
		}

		private void M11_Click(object sender, EventArgs e)
		{
			VybratMesic (11);
		}

		private void M12_Click(object sender, EventArgs e)
		{
			VybratMesic (12);
		}

		/// <summary>
		/// Each month MouseLeave handler restores the unhighlighted color on its own label only.
		/// </summary>
		private void M1_MouseLeave(object sender, EventArgs e)
		{
			_m1.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M2_MouseLeave(object sender, EventArgs e)
		{
			_m2.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M3_MouseLeave(object sender, EventArgs e)
		{
			_m3.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M4_MouseLeave(object sender, EventArgs e)
		{
			_m4.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M5_MouseLeave(object sender, EventArgs e)
		{
			_m5.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M6_MouseLeave(object sender, EventArgs e)
		{
			_m6.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M7_MouseLeave(object sender, EventArgs e)
		{
			_m7.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M8_MouseLeave(object sender, EventArgs e)
		{
			_m8.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M9_MouseLeave(object sender, EventArgs e)
		{
			_m9.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M10_MouseLeave(object sender, EventArgs e)
		{
			_m10.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M11_MouseLeave(object sender, EventArgs e)
		{
			_m11.BackColor	= _barvaPozadiNezvyraznena;
		}

		private void M12_MouseLeave(object sender, EventArgs e)
		{
			_m12.BackColor	= _barvaPozadiNezvyraznena;
		}

		/// <summary>
		/// Each month MouseMove handler applies the hover color to its own label on every mouse
		/// move over it.
		/// </summary>
		private void M1_MouseMove(object sender, MouseEventArgs e)
		{
			_m1.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M2_MouseMove(object sender, MouseEventArgs e)
		{
			_m2.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M3_MouseMove(object sender, MouseEventArgs e)
		{
			_m3.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M4_MouseMove(object sender, MouseEventArgs e)
		{
			_m4.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M5_MouseMove(object sender, MouseEventArgs e)
		{
			_m5.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M6_MouseMove(object sender, MouseEventArgs e)
		{
			_m6.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M7_MouseMove(object sender, MouseEventArgs e)
		{
			_m7.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M8_MouseMove(object sender, MouseEventArgs e)
		{
			_m8.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M9_MouseMove(object sender, MouseEventArgs e)
		{
			_m9.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M10_MouseMove(object sender, MouseEventArgs e)
		{
			_m10.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M11_MouseMove(object sender, MouseEventArgs e)
		{
			_m11.BackColor	= _barvaPozadiZvyraznena;
		}

		private void M12_MouseMove(object sender, MouseEventArgs e)
		{
			_m12.BackColor	= _barvaPozadiZvyraznena;
		}

		/// <summary>
		/// Read-only; may hold a value outside 1 to 12 if VybratMesic was called with one.
		/// </summary>
		public int VybranyMesic
		{
			get { return _vybranyMesic; }
		}

		/// <summary>
		/// The container set here is the one Dispose disposes; replacing it does not dispose the
		/// previous one.
		/// </summary>
		public System.ComponentModel.Container Components
		{
			get { return _components; }
			set { _components = value; }
		}
	}
}
