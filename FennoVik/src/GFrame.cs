/*
 * Plot background of a Graph. CalcFrame records the area left for the plot, shrinking it for the
 * 3D depth offset. Draw fills that area with the DwgItem style and overlays optional grid lines in
 * bar, line and area views.
 */
using System.Drawing;
namespace FennoVik
{
#region Classes
#region Class GFrame
/// <summary>
/// GFrame is the canvas of the graph, and occupy the major part of the control
/// </summary>
public class GFrame : GrfxElement
{
	public DwgItem dwgItem = new DwgItem();
	public bool HPenVisible;
	public bool VPenVisible;
	public Pen HPen = new Pen(Color.Gray);
	public Pen VPen = new Pen(Color.Gray);
	public GFrame(Graph gc): base(gc)
	{
		dwgItem.color1 = Color.Lavender;
		dwgItem.color2 = Color.Wheat;
		dwgItem.DwgStyle = DwgItem.enumDwgStyle.GradV;
	}
#region CalcFrame
	public override void CalcFrame(Graphics grfx, ref Rectangle frame)
	{
		if (gControl.Is3D)
		{
			// In 3D the frame loses X3d on the right and Y3d at the top. This leaves room for the
			// grid, which Draw shifts right by X3d and up by Y3d.
			frame.Width -= gControl.X3d;
			frame.Height -= gControl.Y3d;
			frame.Y += gControl.Y3d;
		}
		location = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height);
	}
#endregion
#region Draw
	public override void Draw(Graphics grfx, Rectangle frame)
	{
		if (gControl.Is3D)
			dwgItem.DrawBarSunken(grfx, frame, gControl.X3d, gControl.Y3d );
		else
			dwgItem.DrawBar(grfx, frame);
		Rectangle rFrame = frame;
		if (gControl.Is3D)
			rFrame.Offset(gControl.X3d, -gControl.Y3d);
		switch (gControl.TypeView)
		{
		case Graph.enumTypeView.viewBar:
		case Graph.enumTypeView.viewLine:
		case Graph.enumTypeView.viewArea:
			//Vertical lines
			if ((gControl.NVal>1)&&(VPenVisible))
			{
				for (int i = 1; i < gControl.NVal; i++)
				{
					// Puts one line between each pair of values, e.g. NVal 4 on a 200-pixel frame
					// gives lines at 50, 100 and 150 from the left.
					int x = (int)(rFrame.X + (float)i * rFrame.Width / gControl.NVal);
					grfx.DrawLine(VPen,  new Point(x, rFrame.Bottom), new Point(x, rFrame.Top));
				}
			}
			//Horizontal lines
			if ((gControl.NStep>1)&&(HPenVisible))
			{
				for (int i = 1; i < gControl.NStep; i++)
				{
					// Splits the height into NStep bands, counted up from the bottom edge.
					float y = rFrame.Bottom - (float)i * rFrame.Height / (float)gControl.NStep;
					grfx.DrawLine(HPen,  new Point(rFrame.X, (int)y), new Point(rFrame.Right, (int)y));
				}
			}
			break;
		default:
			break;
		}
	}
#endregion
}
#endregion
#endregion
}
// <EOF>
