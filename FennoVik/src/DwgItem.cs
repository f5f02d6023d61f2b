using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The fill of a bar, a slice, a legend box or a background: one colour, or a gradient from
	/// color1 to color2.
	/// </summary>
	public class DwgItem
	{
		public enum enumDwgStyle {Solid, GradH, GradV, GradHCenter, GradVCenter}
		public Color color1 = Color.Blue;
		public Color color2 = Color.White;
		private enumDwgStyle dwgStyle = enumDwgStyle.Solid;

		public Color Color
		{
			get {return color1;}
			set {color1=value;}
		}
		public Color Color2
		{
			get {return color2;}
			set {color2=value;}
		}
		public enumDwgStyle DwgStyle
		{
			get {return dwgStyle;}
			set {dwgStyle=value;}
		}

		/// <summary>
		/// A rectangle of negative width or height is drawn as its normalised rectangle.
		/// </summary>
		public void DrawBar(Graphics grfx, Rectangle r)
		{
			r = Rectangle.FromLTRB(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Max(r.Left, r.Right), Math.Max(r.Top, r.Bottom));
			if (r.Width <= 0 || r.Height <= 0) return;
			grfx.FillRectangle(GetBrush(r), r);
		}

		public Brush GetBrush(Rectangle r)
		{
			switch (dwgStyle)
			{
				case enumDwgStyle.GradH:
				case enumDwgStyle.GradHCenter:
				case enumDwgStyle.GradV:
				case enumDwgStyle.GradVCenter:
					bool h = dwgStyle == enumDwgStyle.GradH || dwgStyle == enumDwgStyle.GradHCenter;
					// One pixel wider than the rectangle, so the gradient does not wrap at its edge.
					Rectangle g = new Rectangle(r.X - 1, r.Y - 1, r.Width + 2, r.Height + 2);
					LinearGradientBrush b = new LinearGradientBrush(g, color1, color2, h ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical);
					if (dwgStyle == enumDwgStyle.GradHCenter || dwgStyle == enumDwgStyle.GradVCenter)
					{
						// color2 on the centre line, color1 on both edges.
						ColorBlend cb = new ColorBlend();
						cb.Colors = new Color[] {color1, color2, color1};
						cb.Positions = new float[] {0f, 0.5f, 1f};
						b.InterpolationColors = cb;
					}
					return b;
				default:
					return new SolidBrush(color1);
			}
		}

		/// <summary>
		/// The bar's front face, then its top and right side faces going back by x3d and up by y3d.
		/// </summary>
		public void DrawBarRised(Graphics grfx, Rectangle r, int x3d, int y3d)
		{
			r = Rectangle.FromLTRB(Math.Min(r.Left, r.Right), Math.Min(r.Top, r.Bottom), Math.Max(r.Left, r.Right), Math.Max(r.Top, r.Bottom));
			Point[] top = {new Point(r.Left, r.Top), new Point(r.Left + x3d, r.Top - y3d), new Point(r.Right + x3d, r.Top - y3d), new Point(r.Right, r.Top)};
			Point[] side = {new Point(r.Right, r.Top), new Point(r.Right + x3d, r.Top - y3d), new Point(r.Right + x3d, r.Bottom - y3d), new Point(r.Right, r.Bottom)};
			grfx.FillPolygon(new SolidBrush(ControlPaint.Light(color1)), top);
			grfx.FillPolygon(new SolidBrush(ControlPaint.Dark(color1)), side);
			DrawBar(grfx, r);
		}

		/// <summary>
		/// The 3D frame: its back wall, moved right by x3d and up by y3d, and its floor and left
		/// side joining the wall to the front rectangle.
		/// </summary>
		public void DrawBarSunken(Graphics grfx, Rectangle r, int x3d, int y3d)
		{
			Rectangle back = r;
			back.Offset(x3d, -y3d);
			Point[] floor = {new Point(r.Left, r.Bottom), new Point(back.Left, back.Bottom), new Point(back.Right, back.Bottom), new Point(r.Right, r.Bottom)};
			Point[] side = {new Point(r.Left, r.Top), new Point(back.Left, back.Top), new Point(back.Left, back.Bottom), new Point(r.Left, r.Bottom)};
			DrawBar(grfx, back);
			grfx.FillPolygon(new SolidBrush(ControlPaint.Dark(color1)), floor);
			grfx.FillPolygon(new SolidBrush(ControlPaint.Light(color1)), side);
		}
	}
}
