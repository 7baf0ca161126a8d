// Stand-in for the daReport library: a PrintDocument that draws a report from a template named by
// setXML (a plain XML file beside the program), the values given to SetParameters and the table
// given to AddData. The template format is this stand-in's own, in hundredths of an inch from the
// page's margins:
//   <report landscape="1">
//     <text x y [w] [size] [bold="1"] [align="right|center"]>Firma: {firma}</text>
//     <table y [size] [rowheight]><column source header w [align]/>...</table>
//     <text .../>
//   </report>
// {name} stands for a parameter. Texts before the table are drawn on every page; the table goes on
// over as many pages as its rows need, with its header on each; texts after the table follow its
// last row (y counted from there), on a new page when they do not fit.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace daReport
{
	public class DaPrintDocument : PrintDocument
	{
		private XmlElement _sablona;
		private Hashtable _parametry = new Hashtable();
		private DataTable _data;
		/// <summary>the next row of the table to draw</summary>
		private int _radek;
		/// <summary>the texts drawn on each page of the last run, one list per page</summary>
		private ArrayList _stranky = new ArrayList();

		public void AddData(DataTable data)
		{
			_data = data;
		}

		public void SetParameters(Hashtable parametry)
		{
			_parametry = parametry;
		}

		public void setXML(string sablona)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sablona));
			_sablona = doc.DocumentElement;
			DefaultPageSettings.Landscape = _sablona.GetAttribute("landscape") == "1";
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			_radek = 0;
			_stranky.Clear();
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			ArrayList texty = new ArrayList();
			_stranky.Add(texty);
			Rectangle okraje = e.MarginBounds;
			if (e.PageSettings.Landscape && e.PageBounds.Width < e.PageBounds.Height)
			{
				// Mono's preview gives a landscape page portrait paper: the page is turned onto it
				e.Graphics.TranslateTransform(e.PageBounds.Width, 0);
				e.Graphics.RotateTransform(90);
			}
			bool zaTabulkou = false;
			float konecTabulky = okraje.Top;
			foreach (XmlNode uzel in _sablona.ChildNodes)
			{
				XmlElement prvek = uzel as XmlElement;
				if (prvek == null) continue;
				if (prvek.Name == "table")
				{
					zaTabulkou = true;
					konecTabulky = Tabulka(e.Graphics, prvek, okraje, texty);
					if (_radek < Radku)
					{
						break;
					}
				}
				else if (prvek.Name == "text" && !zaTabulkou)
				{
					Text(e.Graphics, prvek, okraje.Left, okraje.Top, texty);
				}
				else if (prvek.Name == "text")
				{
					float y = konecTabulky + Cislo(prvek, "y", 0);
					if (y + Vyska(prvek) > okraje.Bottom && konecTabulky > Cislo(Tabulka(), "y", 0) + okraje.Top)
					{
						// no room left under the table: the rest on the next page
						e.HasMorePages = true;
						return;
					}
					Text(e.Graphics, prvek, okraje.Left, konecTabulky, texty);
				}
			}
			e.HasMorePages = _radek < Radku;
		}

		private int Radku
		{
			get { return _data == null ? 0 : _data.Rows.Count; }
		}

		private XmlElement Tabulka()
		{
			return (XmlElement)_sablona.SelectSingleNode("table");
		}

		/// <summary>
		/// Draws the table's header and as many of the remaining rows as fit on the page; returns
		/// where the table ends.
		/// </summary>
		private float Tabulka(Graphics g, XmlElement tabulka, Rectangle okraje, ArrayList texty)
		{
			float y = okraje.Top + Cislo(tabulka, "y", 0);
			if (_radek >= Radku && _radek > 0)
			{
				return y;
			}
			float vyska = Cislo(tabulka, "rowheight", 2 * Cislo(tabulka, "size", 8));
			using (Font font = new Font("Arial", Cislo(tabulka, "size", 8)))
			using (Font tucne = new Font("Arial", Cislo(tabulka, "size", 8), FontStyle.Bold))
			{
				Radek(g, tabulka, y, vyska, tucne, null, texty, okraje.Left);
				y += vyska;
				while (_radek < Radku && y + vyska <= okraje.Bottom)
				{
					Radek(g, tabulka, y, vyska, font, _data.Rows[_radek], texty, okraje.Left);
					_radek++;
					y += vyska;
				}
			}
			return y;
		}

		/// <summary>One row of the table in its cells: the column headers, or the values of a data row.</summary>
		private void Radek(Graphics g, XmlElement tabulka, float y, float vyska, Font font, DataRow radek, ArrayList texty, float x)
		{
			foreach (XmlElement sloupec in tabulka.SelectNodes("column"))
			{
				RectangleF bunka = new RectangleF(x, y, Cislo(sloupec, "w", 50), vyska);
				string text = sloupec.GetAttribute("header");
				if (radek != null)
				{
					string zdroj = sloupec.GetAttribute("source");
					text = radek.Table.Columns.Contains(zdroj) ? Convert.ToString(radek[zdroj]) : "";
				}
				g.DrawRectangle(Pens.Black, bunka.X, bunka.Y, bunka.Width, bunka.Height);
				bunka.Inflate(-2, 0);
				Kresli(g, text, font, bunka, sloupec.GetAttribute("align"), texty);
				x += Cislo(sloupec, "w", 50);
			}
		}

		private void Text(Graphics g, XmlElement prvek, float x, float y, ArrayList texty)
		{
			string text = Regex.Replace(prvek.InnerText, @"\{([\w-]+)\}", delegate(Match m) { return Convert.ToString(_parametry[m.Groups[1].Value]); });
			RectangleF misto = new RectangleF(x + Cislo(prvek, "x", 0), y + Cislo(prvek, "y", 0), Cislo(prvek, "w", 1000), Vyska(prvek));
			using (Font font = new Font("Arial", Cislo(prvek, "size", 9), prvek.GetAttribute("bold") == "1" ? FontStyle.Bold : FontStyle.Regular))
			{
				Kresli(g, text, font, misto, prvek.GetAttribute("align"), texty);
			}
		}

		private static void Kresli(Graphics g, string text, Font font, RectangleF misto, string zarovnani, ArrayList texty)
		{
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.Alignment = zarovnani == "right" ? StringAlignment.Far : zarovnani == "center" ? StringAlignment.Center : StringAlignment.Near;
				g.DrawString(text, font, Brushes.Black, misto, format);
			}
			texty.Add(text);
		}

		private static float Vyska(XmlElement prvek)
		{
			return 2 * Cislo(prvek, "size", 9);
		}

		private static float Cislo(XmlElement prvek, string atribut, float vychozi)
		{
			string hodnota = prvek.GetAttribute(atribut);
			return hodnota.Length == 0 ? vychozi : float.Parse(hodnota, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
