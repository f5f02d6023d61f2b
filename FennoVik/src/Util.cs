using System.Drawing;

namespace FennoVik
{
	/// <summary>
	/// What the controls share: the GRControl that hosts them, and the brushes of the shadowed
	/// captions (dark blue text over a white edge).
	/// </summary>
	public class Util
	{
		public static GRControl GRControlObj;
		public static Brush LabelTxtBrush = new SolidBrush(Color.DarkBlue);
		public static Brush LabelTxtBrushBk = new SolidBrush(Color.White);
	}
}
