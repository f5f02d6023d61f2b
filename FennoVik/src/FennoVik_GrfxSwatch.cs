/*
 * Legend element for a Graph. CalcFrame cuts a strip off the right of the plotting frame and
 * stores it in location. Draw then lists one sample bar and label per series, or per value when
 * Column is false. CalcFrame must run before Draw, which uses the RowHeight and location it sets.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace FennoVik
{
	#region class GLegend : Legend attempt
	public class GLegend:GrfxElement
	{
		public Font font = new Font("arial", 8.0f);
		public int RowHeight;
		public Color TxtColor = new Color();
		public StringFormat drawFormat = new StringFormat();
		public bool Column;
		public GLegend(Graph gc):base(gc)
		{
			drawFormat.LineAlignment = StringAlignment.Far;
			drawFormat.Alignment = StringAlignment.Near;
			TxtColor = Color.Black ;
			Column = true;
		}
		public override void CalcFrame(Graphics grfx, ref Rectangle frame)
		{
			if (this.Show)
			{
				int w = 0;
				// Row height is the text height plus 4 pixels. Draw's sample square is 4 pixels
				// smaller than this.
				RowHeight = (int)(grfx.MeasureString("X", this.font).Height + 4.0f);
				if (Column)
				{
					for (int i = 0; i < gControl.NSer; i++)
					{
						SizeF s = grfx.MeasureString(gControl.LabelSer(i), this.font);
						w = Math.Max((int)s.Width, w);
					}
				}
				else
				{
					for (int i = 0; i < gControl.NVal; i++)
					{
						SizeF s = grfx.MeasureString(gControl.LabelVal(i), this.font);
						w = Math.Max((int)s.Width, w);
					}
				}
				// Strip width is the widest label plus 20 pixels plus room for the sample. E.g. a
				// 60-pixel label with RowHeight 17 gives 60 + 20 + 34 = 114.
				w += 20 + 2 * RowHeight;
				frame.Width -= w;
				int l = Column ? gControl.NSer : gControl.NVal;
				// Starts the rows so that they sit vertically centred on the frame.
				location = new Rectangle(frame.Right,
					(frame.Top + frame.Bottom) / 2 - l * RowHeight / 2, w, frame.Height);
			}
			else
			{
				// A hidden legend still reserves three "X" widths as a right margin.
				int w = (int)grfx.MeasureString("X", this.font).Width * 3;
				frame.Width -= w;
				location = new Rectangle(frame.Right, frame.Top, w, frame.Height);
			}
		}
		public override void Draw(Graphics grfx, Rectangle frame)
		{
			if (!this.Show) return;
			Rectangle rectLegend = new Rectangle(location.X + 2 + RowHeight / 2, location.Y + 2, RowHeight - 4, RowHeight - 4);
			Brush bTxtColor = new SolidBrush(TxtColor);
			if (Column)
			{
				for (int i = 0; i < gControl.NSer; i++)
				{
					gControl.DrawingItem[i].DrawBar(grfx, rectLegend);
					grfx.DrawString(gControl.LabelSer(i), this.font, bTxtColor, rectLegend.Right + 2, rectLegend.Bottom, drawFormat);
					rectLegend.Offset(0, RowHeight);
				}
			}
			else
			{
				for (int i = 0; i < gControl.NVal; i++)
				{
					gControl.DrawingItem[i].DrawBar(grfx, rectLegend);
					grfx.DrawString(gControl.LabelVal(i), this.font, bTxtColor, rectLegend.Right + 2, rectLegend.Bottom, drawFormat);
					rectLegend.Offset(0, RowHeight);
				}
			}
			bTxtColor.Dispose();
		}
	}
	#endregion
}
// <EOF>
