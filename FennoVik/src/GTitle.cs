/*
 * Draws a centred one-line title in TxtColor, using a band cut from the top of the layout frame.
 */
using System.Drawing;


namespace FennoVik
{
	public class GTitle:GrfxElement {
		public string Text {
			set {text=value;}
			get {return text;}
		}
		private string text;
		public Font font=new Font("arial",12);
		public Color TxtColor=new Color();

        public GTitle(Graph gc) :base (gc) {
			Text="Title";
			TxtColor=Color.Blue;
        }

		/// <summary>
		/// Takes one font line from the top of the frame and shrinks the frame by that much, so
		/// elements laid out afterwards sit below the title.
		/// </summary>
		public override void  CalcFrame(Graphics grfx, ref Rectangle frame) {
			location=frame;
			location.Height= (int)font.GetHeight();
			frame.Y+=location.Height;
			frame.Height-=location.Height;
        }

        public override void  Draw(Graphics grfx, Rectangle frame)	{
			SolidBrush b=new SolidBrush(TxtColor);
			StringFormat sf=new StringFormat();
			sf.LineAlignment=StringAlignment.Center;
			sf.Alignment    =StringAlignment.Center;
			grfx.DrawString (Text,font,b,location,sf);
			b.Dispose();
			sf.Dispose();
        }
	}
}
