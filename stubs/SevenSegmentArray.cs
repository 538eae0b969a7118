/*
 * Stand-in for the third-party control DmitryBrant.CustomControls.SevenSegmentArray, which no
 * package registry serves. Written from StartupForm's calls, with only the members it uses: it
 * draws ArrayCount seven-segment elements side by side, segments a-g and a decimal point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DmitryBrant.CustomControls
{
	public class SevenSegmentArray : Control
	{
		// Segments a-g are bits 0-6 of a pattern, the decimal point is bit 7.
		const string Characters = "0123456789ABCDEF- ";
		static readonly int[] Patterns = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F, 0x77, 0x7C, 0x39, 0x5E, 0x79, 0x71, 0x40, 0x00 };

		int[] lit = new int[4];
		string shown = "";
		string segmentStr = "";

		public Color ColorBackground { get; set; } = SystemColors.Control;
		public Color ColorDark { get; set; } = Color.DimGray;
		public Color ColorLight { get; set; } = Color.Red;
		public bool DecimalShow { get; set; } = true;
		public Padding ElementPadding { get; set; } = new Padding(4);
		public int ElementWidth { get; set; } = 10;
		public float ItalicFactor { get; set; }

		public SevenSegmentArray()
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public int ArrayCount
		{
			get { return lit.Length; }
			set
			{
				Array.Resize(ref lit, Math.Max(1, value));
				Invalidate();
			}
		}

		/// <summary>
		/// Shows one character per element: digits 0-9, A-F, '-' and blank.
		/// </summary>
		public string Value
		{
			get { return shown; }
			set
			{
				shown = value ?? "";
				for (int i = 0; i < lit.Length; i++)
				{
					int c = i < shown.Length ? Characters.IndexOf(char.ToUpper(shown[i])) : -1;
					lit[i] = c < 0 ? 0 : Patterns[c];
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Each element takes the next 8 characters as segments a-g and the point; '1' lights one.
		/// </summary>
		public string SegmentStr
		{
			get { return segmentStr; }
			set
			{
				segmentStr = value ?? "";
				for (int i = 0; i < lit.Length; i++)
				{
					lit[i] = 0;
					for (int s = 0; s < 8; s++)
						if (i * 8 + s < segmentStr.Length && segmentStr[i * 8 + s] == '1') lit[i] |= 1 << s;
				}
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(ColorBackground);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			float width = (float)Width / lit.Length;
			for (int i = 0; i < lit.Length; i++)
			{
				DrawElement(e.Graphics, new RectangleF(i * width + ElementPadding.Left, ElementPadding.Top,
					width - ElementPadding.Horizontal, Height - ElementPadding.Vertical), lit[i]);
			}
			base.OnPaint(e);
		}

		void DrawElement(Graphics g, RectangleF r, int pattern)
		{
			float t = ElementWidth, x = r.X, y = r.Y, h = r.Height;
			float digit = r.Width - 1.5f * t, upright = (h - 3 * t) / 2;
			RectangleF[] parts =
			{
				new RectangleF(x + t, y, digit - 2 * t, t),
				new RectangleF(x + digit - t, y + t, t, upright),
				new RectangleF(x + digit - t, y + (h + t) / 2, t, upright),
				new RectangleF(x + t, y + h - t, digit - 2 * t, t),
				new RectangleF(x, y + (h + t) / 2, t, upright),
				new RectangleF(x, y + t, t, upright),
				new RectangleF(x + t, y + (h - t) / 2, digit - 2 * t, t),
				new RectangleF(x + r.Width - t, y + h - t, t, t)
			};
			for (int s = 0; s < (DecimalShow ? 8 : 7); s++)
			{
				RectangleF p = parts[s];
				PointF[] corners = { new PointF(p.Left, p.Top), new PointF(p.Right, p.Top), new PointF(p.Right, p.Bottom), new PointF(p.Left, p.Bottom) };
				for (int k = 0; k < 4; k++)
					corners[k].X += (r.Bottom - corners[k].Y) * ItalicFactor;
				using (Brush brush = new SolidBrush((pattern >> s & 1) != 0 ? ColorLight : ColorDark))
					g.FillPolygon(brush, corners);
			}
		}
	}
}
