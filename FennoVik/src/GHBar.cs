/*
 * Draws a horizontal bar chart with one band per value index stacked down the frame. Each band
 * holds either one thinner bar per series side by side, or all series laid end to end when
 * gControl.Sum is set. CalcFrame stores the frame in location, and X and Y map values and indices
 * to pixels from it, so CalcFrame must run before Draw.
 */
using System;
using System.Drawing;

namespace FennoVik
{
	public class GHBar :GrfxElement {
		public GHBar(Graph gc) :base (gc) {}
		
		public override void  CalcFrame(Graphics grfx, ref Rectangle frame) {
			location=new Rectangle(frame.X,frame.Y,frame.Width,frame.Height);
		}
        public override void Draw(Graphics grfx, Rectangle frame) {
			// Returning early also keeps the division by NVal on the next line from dividing by
			// zero.
			if(gControl.NVal<=0 ||gControl.NSer<=0)return;
            Rectangle r = frame;
            r.Height /= gControl.NVal;
            for (int idx = 0; idx < gControl.NVal; idx++) {
                r.Y = (int)Y(idx);
                if (gControl.Sum) DrawBarStack(grfx, r, idx);	
				else              DrawBarSide(grfx,r,idx);
			}
        }	

        public void DrawBarSide(Graphics grfx, Rectangle r, int idx) {
            // Shrinks the band by 4 pixels top and bottom, so neighbouring value indices stay
            // separate.
            r.Inflate(0, -4);
            r.Height /= gControl.NSer;
            // Starts at the bottom slot and moves up while counting series down, so series 0 ends
            // on top.
            r.Y += r.Height * (gControl.NSer - 1);
            for (int ser = gControl.NSer - 1; ser >= 0; ser--) {
                r.X = (int)X(0);
                r.Width = (int)X(gControl.Val(ser, idx))-(int)X(0);
                if (gControl.Is3D) gControl.DrawingItem[ser].DrawBarRised(grfx, r, gControl.X3d, gControl.Y3d);
                else gControl.DrawingItem[ser].DrawBar(grfx, r);
                r.Y -= r.Height;
            }
        }

        public void DrawBarStack(Graphics grfx, Rectangle r, int idx) {
            r.Inflate(0, -4);
            double sum = 0;
            for (int ser = 0; ser < gControl.NSer; ser++) {
                // Each series starts where the running sum of the earlier series ended, so the
                // bars join end to end.
                r.X = (int)X(sum);
                r.Width = (int)X(gControl.Val(ser, idx) + sum) - r.X;
                if (gControl.Is3D) gControl.DrawingItem[ser].DrawBarRised(grfx, r, gControl.X3d, gControl.Y3d);
                else gControl.DrawingItem[ser].DrawBar(grfx, r);
                sum += gControl.Val(ser,idx);
            }
        }

        /// <summary>
        /// With Top 10, Height 200 and NVal 4, Y(1) = 10 + 200/4 = 60.
        /// </summary>
        public double Y(int i) {
            return location.Top +(double)i*location.Height/gControl.NVal;
        }
        
		public double X(double i) {
            // VMin maps to the left edge and VMin + VWidth to the right edge: with X 0, Width 300,
            // VMin 0 and VWidth 100, a value of 50 gives 150; results left of location.X are
            // clamped to it.
            double temp=location.X+(i-gControl.VMin)*location.Width/(gControl.VWidth);
			return Math.Max(temp,location.X);	
		}
	}
}
