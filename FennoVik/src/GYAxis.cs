/*
 * Draws the vertical axis at the left of the plot area. CalcFrame must run before Draw: it builds
 * the label list, measures the widest label, saves the axis strip in location, and narrows the
 * frame it is given. Draw then draws the axis line at the left of the frame it is passed and
 * writes labels right-aligned against location.Right.
 */
using System;
using System.Collections;
using System.Drawing;

namespace FennoVik
{
    public class GYAxis : GrfxElement
        {
            public Font font = new Font("arial", 8f); // str format
            public Color TxtColor = new Color(); // str color
            public StringFormat drawFormat = new StringFormat();
            public ArrayList aLabel = new ArrayList(); // array of axis labels
            public Pen AxPen = new Pen(Color.Black); // axis pen

            public GYAxis(Graph gc)
                : base(gc)
            {
                drawFormat.LineAlignment = StringAlignment.Center;
                drawFormat.Alignment = StringAlignment.Far;
                TxtColor = Color.Black;
            }

            public override void CalcFrame(Graphics grfx, ref Rectangle frame)
            {
                int wid = 0;

                aLabel.Clear();

                // Value views get NStep + 1 numeric labels. For example, VMin 0, VStep 25 and
                // NStep 4 give 0, 25, 50, 75, 100. In other views the list stays empty.
                switch (gControl.TypeView)
                {
                    case Graph.enumTypeView.viewBar:
                    case Graph.enumTypeView.viewLine:
                    case Graph.enumTypeView.viewArea:
                        for (int j = 0; j <= gControl.NStep; j++)
                        {
                            aLabel.Add(Convert.ToString(gControl.VMin + j * gControl.VStep));
                        }
                        break;
                    case Graph.enumTypeView.viewHBar:
                        for (int i = 0; i < gControl.NValAll; i++)
                        {
                            aLabel.Add(gControl.LabelVal(i));
                        }
                        break;
                }

                for (int i = 0; i < aLabel.Count; i++)
                {
                    wid = Math.Max((int)grfx.MeasureString((string)aLabel[i], this.font).Width, wid);
                }

                // With no labels wid stays 0, so only this 10-pixel margin is reserved.
                wid += 10; // a margin

                // The strip keeps the frame's original left edge and height. The frame is then
                // moved right and narrowed by the same width so the plot does not cover the
                // labels.
                location = frame;
                location.Width = wid;

                frame.X += wid;
                frame.Width -= wid;
            }

            public override void Draw(Graphics grfx, Rectangle frame)
            {
                SolidBrush TxtBrush = new SolidBrush(TxtColor);

                grfx.DrawLine(AxPen,
                    frame.Left, frame.Top,
                    frame.Left, frame.Bottom);
                switch (gControl.TypeView)
                {
                    case Graph.enumTypeView.viewBar:
                    case Graph.enumTypeView.viewLine:
                    case Graph.enumTypeView.viewArea:
                        // Labels are spaced evenly from the bottom up. With 5 labels and a height
                        // of 200, i * 200 / 4 puts them 50 pixels apart. With a single label the
                        // divisor would be 0, so none are drawn.
                        if (aLabel.Count > 1)
                        {
                            for (int i = 0; i < aLabel.Count; i++)
                            {
                                int y = location.Bottom - i * frame.Height / (aLabel.Count - 1);
                                grfx.DrawString((string)aLabel[i], font, TxtBrush, location.Right, y, drawFormat);
                            }
                        }
                        break;
                    case Graph.enumTypeView.viewHBar:
                        // The list is rebuilt from NVal here. CalcFrame measured NValAll labels,
                        // so the strip width covers NValAll entries.
                        aLabel.Clear();
                        for (int i = 0; i < gControl.NVal; i++)
                        {
                            aLabel.Add(gControl.LabelVal(i));
                        }
                        for (int i = 0; i < aLabel.Count; i++)
                        {
                            grfx.DrawString(aLabel[i].ToString(), font, TxtBrush, location.Right, gControl.LabelToY(i, aLabel.Count), drawFormat);
                        }
                        break;
                }
                TxtBrush.Dispose();
            }
        }
}
