/*
 * Chart parts drawn by Graph. Each GrfxElement gets CalcFrame with the rectangle still free, may
 * take a strip of it as its location and shrink it, and later gets Draw with the final plot
 * rectangle. The plotting parts map values through Graph's ValToX, ValToY and BaseVal, which
 * depend on the plot and scale set before Draw, and take their fills from Graph.DrawingItem: one
 * per series, or one per value in the pie. GXAxis and GTable need CalcFrame before Draw, since
 * Draw uses the labels and row height stored there.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The background of the whole chart.
	/// </summary>
	public class GBack : GrfxElement
	{
		/// <summary>
		/// The style stays Solid, so only the white shows until the style is changed.
		/// </summary>
		public DwgItem dwgItem = new DwgItem();
		public GBack(Graph gc) : base(gc)
		{
			dwgItem.color1 = Color.White;
			dwgItem.color2 = Color.AliceBlue;
		}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			// Takes the whole rectangle without shrinking it, so the other parts are laid out on
			// top of the background.
			location = frame;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			dwgItem.DrawBar(grfx, location);
		}
	}

	/// <summary>
	/// The axis under the plot: the value labels under their bands, or the scale in horizontal-bar
	/// view. ShowVertTab writes the value labels upright.
	/// </summary>
	public class GXAxis : GrfxElement
	{
		public Font font = new Font("arial", 8f);
		public Color TxtColor = Color.Black;
		public Pen AxPen = new Pen(Color.Black);
		public ArrayList aLabel = new ArrayList();
		public GXAxis(Graph gc) : base(gc) {}

		/// <summary>
		/// Only views with value bands write their labels upright; in horizontal-bar view this axis
		/// shows the scale and stays flat.
		/// </summary>
		bool Upright {get {return gControl.ShowVertTab && gControl.TypeView != Graph.enumTypeView.viewHBar;}}

		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			// Labels are rebuilt on each layout; in horizontal-bar view they are the NStep+1 scale
			// marks, e.g. VMin 0, VStep 5 and NStep 4 give 0, 5, 10, 15, 20.
			aLabel.Clear();
			if (gControl.TypeView == Graph.enumTypeView.viewHBar)
				for (int j = 0; j <= gControl.NStep; j++) aLabel.Add(Convert.ToString(gControl.VMin + j * gControl.VStep));
			else
				for (int i = 0; i < gControl.NVal; i++) aLabel.Add(gControl.LabelVal(i));
			// The strip is one text line high, or as high as the widest label when upright, plus 6
			// pixels, and is cut from the bottom of frame.
			int h = (int)font.GetHeight();
			if (Upright)
				foreach (string s in aLabel) h = Math.Max(h, (int)grfx.MeasureString(s, font).Width);
			h += 6;
			location = new Rectangle(frame.X, frame.Bottom - h, frame.Width, h);
			frame.Height -= h;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			grfx.DrawLine(AxPen, frame.Left, frame.Bottom, frame.Right, frame.Bottom);
			Brush b = new SolidBrush(TxtColor);
			StringFormat sf = new StringFormat();
			sf.Alignment = Upright ? StringAlignment.Near : StringAlignment.Center;
			sf.LineAlignment = Upright ? StringAlignment.Center : StringAlignment.Near;
			for (int i = 0; i < aLabel.Count; i++)
			{
				// Scale marks spread evenly from edge to edge, with Max keeping a single label
				// from dividing by zero; value labels sit mid-band, e.g. a band from 100 to 140
				// puts its label at 120.
				float x = gControl.TypeView == Graph.enumTypeView.viewHBar
					? frame.Left + (float)i * frame.Width / Math.Max(1, aLabel.Count - 1)
					: (gControl.ValToX(i) + gControl.ValToX(i + 1)) / 2f;
				GraphicsState st = grfx.Save();
				grfx.TranslateTransform(x, location.Top + 3);
				// Upright text runs downward from 3 pixels below the strip's top.
				if (Upright) grfx.RotateTransform(90);
				grfx.DrawString((string)aLabel[i], font, b, 0, 0, sf);
				grfx.Restore(st);
			}
		}
	}

	/// <summary>
	/// Vertical bars: a band a value, the series side by side in it, or stacked with Sum.
	/// </summary>
	public class GBar : GrfxElement
	{
		public GBar(Graph gc) : base(gc) {}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			location = frame;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			// Also keeps the division of the band's width by NSer below from dividing by zero.
			if (gControl.NVal <= 0 || gControl.NSer <= 0) return;
			int y0 = gControl.ValToY(gControl.BaseVal);
			for (int idx = 0; idx < gControl.NVal; idx++)
			{
				int left = gControl.ValToX(idx) + 4;
				int width = gControl.ValToX(idx + 1) - 4 - left;
				double pos = 0, neg = 0;
				for (int ser = 0; ser < gControl.NSer; ser++)
				{
					double v = gControl.Val(ser, idx);
					Rectangle r;
					if (gControl.Sum)
					{
						// Positives stack up from the positive running total and negatives down
						// from the negative one, e.g. values 3, -2, 4 give bars 0 to 3, 0 to -2
						// and 3 to 7.
						double from = v >= 0 ? pos : neg;
						int yFrom = gControl.ValToY(from), yTo = gControl.ValToY(from + v);
						r = new Rectangle(left, yTo, width, yFrom - yTo);
						if (v >= 0) pos += v; else neg += v;
					}
					else
					{
						// Each series gets an equal share of the band; bars start at the base line
						// y0, and a value below the base gives a negative height that DrawBar
						// normalises.
						int w = width / gControl.NSer;
						int y = gControl.ValToY(v);
						r = new Rectangle(left + ser * w, y, w, y0 - y);
					}
					// Indexing by ser relies on DrawingItem holding an entry for each series,
					// which Graph adds as data arrives.
					if (gControl.Is3D) gControl.DrawingItem[ser].DrawBarRised(grfx, r, gControl.X3d, gControl.Y3d);
					else gControl.DrawingItem[ser].DrawBar(grfx, r);
				}
			}
		}
	}

	/// <summary>
	/// A line a series through the middles of the value bands.
	/// </summary>
	public class GLine : GrfxElement
	{
		public GLine(Graph gc) : base(gc) {}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			location = frame;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			for (int ser = 0; ser < gControl.NSer; ser++)
			{
				// No below offset here, so lines are not stacked even with Sum.
				Point[] p = Points(gControl, ser, null);
				// DrawLines needs two points; a single value shows only as its 6-pixel marker.
				if (p.Length > 1) grfx.DrawLines(new Pen(gControl.DrawingItem[ser].Color, 2), p);
				foreach (Point q in p) gControl.DrawingItem[ser].DrawBar(grfx, new Rectangle(q.X - 3, q.Y - 3, 6, 6));
			}
		}
		/// <summary>
		/// The points of a series, each value raised by the matching entry of below.
		/// </summary>
		public static Point[] Points(Graph g, int ser, double[] below)
		{
			// X is the band's middle; with below given, the point is raised by the totals of the
			// series drawn before, as GArea does with Sum.
			Point[] p = new Point[g.NVal];
			for (int idx = 0; idx < g.NVal; idx++)
				p[idx] = new Point((g.ValToX(idx) + g.ValToX(idx + 1)) / 2, g.ValToY(g.Val(ser, idx) + (below == null ? 0 : below[idx])));
			return p;
		}
	}

	/// <summary>
	/// The area under each series' line, down to the base or, with Sum, to the series below it.
	/// </summary>
	public class GArea : GrfxElement
	{
		public GArea(Graph gc) : base(gc) {}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			location = frame;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			if (gControl.NVal <= 0) return;
			// The running total, per value, of the series drawn so far; it stays zero without Sum.
			double[] below = new double[gControl.NVal];
			int y0 = gControl.ValToY(gControl.BaseVal);
			for (int ser = 0; ser < gControl.NSer; ser++)
			{
				Point[] top = GLine.Points(gControl, ser, gControl.Sum ? below : null);
				// The corners run along the top points from left to right, then back along the
				// bottom edge in reverse, closing the shape; 3 points give 6 corners.
				Point[] poly = new Point[top.Length * 2];
				for (int i = 0; i < top.Length; i++)
				{
					poly[i] = top[i];
					int y = y0;
					if (gControl.Sum) y = gControl.ValToY(below[i]);
					poly[poly.Length - 1 - i] = new Point(top[i].X, y);
				}
				// The brush spans the whole plot, so a gradient runs across the chart, not across
				// each area's own bounds.
				grfx.FillPolygon(gControl.DrawingItem[ser].GetBrush(frame), poly);
				grfx.DrawPolygon(new Pen(ControlPaint.Dark(gControl.DrawingItem[ser].Color)), poly);
				// Raised only after drawing, so the next series sits on top of this one.
				if (gControl.Sum)
					for (int i = 0; i < below.Length; i++) below[i] += gControl.Val(ser, i);
			}
		}
	}

	/// <summary>
	/// A pie a series, a slice a value in DrawingItem's colours; with Is3D a tilted pie with depth.
	/// </summary>
	public class GPie : GrfxElement
	{
		public Font font = new Font("arial", 8f);
		public GPie(Graph gc) : base(gc) {}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			location = frame;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			if (gControl.NSer <= 0 || gControl.NVal <= 0) return;
			int lh = (int)font.GetHeight() + 4;
			// One equal cell per series; the diameter fits the cell and the height left over by
			// the label, less 10, e.g. a 600 by 300 frame with 3 series and lh 17 gives d =
			// min(200, 283) - 10 = 190.
			int cell = frame.Width / gControl.NSer;
			int d = Math.Min(cell, frame.Height - lh) - 10;
			if (d <= 0) return;
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			for (int ser = 0; ser < gControl.NSer; ser++)
			{
				double total = 0;
				// Slices use absolute values, so a negative value takes a share by its size; a
				// series totalling 0 draws no slices.
				for (int idx = 0; idx < gControl.NVal; idx++) total += Math.Abs(gControl.Val(ser, idx));
				int h = gControl.Is3D ? d * 2 / 3 : d;
				int depth = gControl.Is3D ? gControl.Y3d * 2 : 0;
				Rectangle r = new Rectangle(frame.X + ser * cell + (cell - d) / 2, frame.Y + (frame.Height - lh - h - depth) / 2, d, h);
				// Darkened copies shifted down by k form the edge, and the top face at k = 0 is
				// drawn last in the fill's own brush, over them.
				for (int k = depth; k >= 0; k--)
				{
					float start = -90;
					for (int idx = 0; idx < gControl.NVal && total > 0; idx++)
					{
						float sweep = (float)(360 * Math.Abs(gControl.Val(ser, idx)) / total);
						Rectangle rk = r;
						rk.Offset(0, k);
						Brush b = k > 0 ? new SolidBrush(ControlPaint.Dark(gControl.DrawingItem[idx].Color)) : gControl.DrawingItem[idx].GetBrush(rk);
						if (sweep > 0) grfx.FillPie(b, rk, start, sweep);
						start += sweep;
					}
				}
				grfx.DrawString(gControl.LabelSer(ser), font, Brushes.Black, new RectangleF(frame.X + ser * cell, r.Bottom + depth + 2, cell, lh), sf);
			}
		}
	}

	/// <summary>
	/// The values table under the X axis: a row a series, a cell a value under its band.
	/// </summary>
	public class GTable : GrfxElement
	{
		public Font font = new Font("arial", 8f);
		public Color TxtColor = Color.Black;
		private int rowHeight;
		public GTable(Graph gc) : base(gc) {}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			// With Show false the table takes no room and draws nothing.
			if (!Show) return;
			rowHeight = (int)font.GetHeight() + 4;
			int h = rowHeight * gControl.NSer;
			location = new Rectangle(frame.X, frame.Bottom - h, frame.Width, h);
			frame.Height -= h + 2;
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			if (!Show) return;
			Brush b = new SolidBrush(TxtColor);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			sf.LineAlignment = StringAlignment.Center;
			for (int ser = 0; ser < gControl.NSer; ser++)
			{
				int y = location.Y + ser * rowHeight;
				// Series names go right-aligned in the space between the table's left edge and the
				// plot, 2 pixels short of the plot.
				grfx.DrawString(gControl.LabelSer(ser), font, b, new RectangleF(location.X, y, frame.Left - location.X - 2, rowHeight), sf);
				for (int idx = 0; idx < gControl.NVal; idx++)
				{
					// Cells use the value bands' edges, so columns line up with the bars and axis
					// labels above.
					Rectangle c = new Rectangle(gControl.ValToX(idx), y, gControl.ValToX(idx + 1) - gControl.ValToX(idx), rowHeight);
					grfx.DrawRectangle(Pens.Gray, c);
					grfx.DrawString(gControl.Val(ser, idx).ToString(DBDoc.Mask), font, b, c, sf);
				}
			}
		}
	}
}
