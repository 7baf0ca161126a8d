// Stand-in for SG2005.VisualModels of the outside grid library SG2005 (shaped like SourceGrid 2),
// which no package registry serves: how a cell is painted (colours, font, alignment, word wrap,
// image, border), with the members the program sets (ColumnStyle, PropertyStyle, ReportGrid,
// DataGridWrapper, Jizdy, Prikaz).
using System;
using System.Drawing;
using SG2005.Cells.Real;
using ContentAlignment = SL2005.Drawing.ContentAlignment;

namespace SG2005.VisualModels
{
	public interface IVisualModel
	{
		Color BackColor { get; set; }

		ContentAlignment TextAlignment { get; set; }

		bool WordWrap { get; set; }
	}

	/// <summary>
	/// Base of the visual models. A model made read-only (the shared statics such as
	/// FlatHeader.ColumnHeader) refuses changes; Clone(false) gives a copy that can be changed.
	/// </summary>
	public abstract class VisualModelBase : IVisualModel
	{
		private bool _readOnly;
		private Color _backColor = Color.White;
		private ContentAlignment _textAlignment = ContentAlignment.MiddleLeft;
		private bool _wordWrap;

		internal VisualModelBase(bool readOnly)
		{
			_readOnly = readOnly;
		}

		public Color BackColor
		{
			get { return _backColor; }
			set
			{
				CheckWritable();
				_backColor = value;
			}
		}

		public ContentAlignment TextAlignment
		{
			get { return _textAlignment; }
			set
			{
				CheckWritable();
				_textAlignment = value;
			}
		}

		public bool WordWrap
		{
			get { return _wordWrap; }
			set
			{
				CheckWritable();
				_wordWrap = value;
			}
		}

		/// <summary>
		/// A copy of the same class, read-only or not as asked.
		/// </summary>
		public object Clone(bool readOnly)
		{
			VisualModelBase copy = (VisualModelBase)MemberwiseClone();
			copy._readOnly = readOnly;
			return copy;
		}

		/// <summary>
		/// Makes a model read-only once it is set up.
		/// </summary>
		internal void Freeze()
		{
			_readOnly = true;
		}

		internal void CheckWritable()
		{
			if (_readOnly)
			{
				throw new InvalidOperationException("Vizuální model je jen pro čtení; změňte jeho kopii z Clone(false).");
			}
		}

		/// <summary>
		/// Paints the cell into its rectangle.
		/// </summary>
		internal abstract void Draw(Graphics graphics, Rectangle rect, Cell cell, Font gridFont);

		internal static StringFormat MakeFormat(ContentAlignment alignment, bool wordWrap)
		{
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			switch (alignment)
			{
				case ContentAlignment.MiddleCenter:
					format.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.MiddleRight:
					format.Alignment = StringAlignment.Far;
					break;
				default:
					format.Alignment = StringAlignment.Near;
					break;
			}
			if (!wordWrap)
			{
				format.FormatFlags |= StringFormatFlags.NoWrap;
			}
			format.Trimming = StringTrimming.Character;
			return format;
		}

		/// <summary>
		/// Left edge of an item of the given width placed in the rectangle by the alignment.
		/// </summary>
		internal static int AlignedLeft(ContentAlignment alignment, Rectangle rect, int width)
		{
			switch (alignment)
			{
				case ContentAlignment.MiddleCenter:
					return rect.Left + (rect.Width - width) / 2;
				case ContentAlignment.MiddleRight:
					return rect.Right - width - 2;
				default:
					return rect.Left + 2;
			}
		}
	}

	/// <summary>
	/// An ordinary cell: background, optional image, the cell's display text and its border
	/// (by default thin grey lines on the right and at the bottom).
	/// </summary>
	public class Common : VisualModelBase
	{
		internal static readonly Common DefaultCell = new Common(true);
		internal static readonly Common DefaultLink = MakeLink();

		private Color _foreColor = Color.Black;
		private Font _font;
		private Image _image;
		private ContentAlignment _imageAlignment = ContentAlignment.MiddleLeft;
		private RectangleBorder _border = new RectangleBorder(new Border(Color.LightGray, 1), new Border(Color.LightGray, 1));

		public Common() : this(false)
		{
		}

		public Common(bool readOnly) : base(readOnly)
		{
		}

		public Color ForeColor
		{
			get { return _foreColor; }
			set
			{
				CheckWritable();
				_foreColor = value;
			}
		}

		/// <summary>
		/// The font of the text; null takes the grid's font.
		/// </summary>
		public Font Font
		{
			get { return _font; }
			set
			{
				CheckWritable();
				_font = value;
			}
		}

		public Image Image
		{
			get { return _image; }
			set
			{
				CheckWritable();
				_image = value;
			}
		}

		public ContentAlignment ImageAlignment
		{
			get { return _imageAlignment; }
			set
			{
				CheckWritable();
				_imageAlignment = value;
			}
		}

		public RectangleBorder Border
		{
			get { return _border; }
			set
			{
				CheckWritable();
				_border = value;
			}
		}

		private static Common MakeLink()
		{
			Common link = new Common(false);
			link.ForeColor = Color.Blue;
			link.Freeze();
			return link;
		}

		internal override void Draw(Graphics graphics, Rectangle rect, Cell cell, Font gridFont)
		{
			using (SolidBrush back = new SolidBrush(BackColor))
			{
				graphics.FillRectangle(back, rect);
			}
			DrawContent(graphics, rect, cell, _font != null ? _font : gridFont);
			_border.Draw(graphics, rect);
		}

		internal virtual void DrawContent(Graphics graphics, Rectangle rect, Cell cell, Font font)
		{
			if (_image != null)
			{
				int left = AlignedLeft(_imageAlignment, rect, _image.Width);
				int top = rect.Top + (rect.Height - _image.Height) / 2;
				graphics.DrawImage(_image, left, top, _image.Width, _image.Height);
			}
			string text = cell.DisplayText;
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			Rectangle textRect = Rectangle.Inflate(rect, -2, -1);
			using (SolidBrush fore = new SolidBrush(_foreColor))
			using (StringFormat format = MakeFormat(TextAlignment, WordWrap))
			{
				graphics.DrawString(text, font, fore, textRect, format);
			}
		}
	}

	/// <summary>
	/// Header cells: flat, in the control colour, with darker lines on the right and at the
	/// bottom. Default is the corner cell, ColumnHeader the column captions (centred), RowHeader
	/// the row captions.
	/// </summary>
	public class FlatHeader : Common
	{
		public static readonly FlatHeader Default = new FlatHeader(ContentAlignment.MiddleCenter);
		public static readonly FlatHeader ColumnHeader = new FlatHeader(ContentAlignment.MiddleCenter);
		public static readonly FlatHeader RowHeader = new FlatHeader(ContentAlignment.MiddleLeft);

		private FlatHeader(ContentAlignment alignment) : base(false)
		{
			BackColor = SystemColors.Control;
			TextAlignment = alignment;
			Border = new RectangleBorder(new Border(SystemColors.ControlDark, 1), new Border(SystemColors.ControlDark, 1));
			// The statics are shared by every grid; the program changes copies of them.
			Freeze();
		}
	}

	/// <summary>
	/// A check box cell: a box drawn in the fore colour, ticked when the cell's value is true,
	/// placed by TextAlignment.
	/// </summary>
	public class CheckBox : Common
	{
		internal static readonly CheckBox DefaultCheckBox = new CheckBox(true);

		public CheckBox(bool readOnly) : base(readOnly)
		{
		}

		internal override void DrawContent(Graphics graphics, Rectangle rect, Cell cell, Font font)
		{
			const int size = 13;
			int left = AlignedLeft(TextAlignment, rect, size);
			int top = rect.Top + (rect.Height - size) / 2;
			Rectangle box = new Rectangle(left, top, size - 1, size - 1);
			using (Pen pen = new Pen(ForeColor))
			{
				graphics.FillRectangle(Brushes.White, box);
				graphics.DrawRectangle(pen, box);
			}
			object value = cell.Value;
			if (value is bool && (bool)value)
			{
				using (Pen tick = new Pen(ForeColor, 2))
				{
					graphics.DrawLines(tick, new Point[]
					{
						new Point(box.Left + 3, box.Top + 6),
						new Point(box.Left + 5, box.Top + 9),
						new Point(box.Left + 10, box.Top + 3)
					});
				}
			}
		}
	}

	/// <summary>
	/// The push button drawn for a Button cell.
	/// </summary>
	internal class ButtonModel : Common
	{
		internal static readonly ButtonModel DefaultButton = new ButtonModel();

		private ButtonModel() : base(false)
		{
			BackColor = SystemColors.Control;
			TextAlignment = ContentAlignment.MiddleCenter;
			Freeze();
		}

		internal override void Draw(Graphics graphics, Rectangle rect, Cell cell, Font gridFont)
		{
			System.Windows.Forms.ControlPaint.DrawButton(graphics, rect, System.Windows.Forms.ButtonState.Normal);
			DrawContent(graphics, rect, cell, Font != null ? Font : gridFont);
		}
	}
}
