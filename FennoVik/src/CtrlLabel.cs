using System.Drawing;
using System.Windows.Forms;

namespace FennoVik
{
	public class CtrlLabel : System.Windows.Forms.Label
	{
		private System.Windows.Forms.Label label1;
		
		public CtrlLabel()
		{
			// The text shows only as the Paint handler draws it, not also in the label's own colour.
			this.ForeColor = Color.Transparent;
			this.Paint += new PaintEventHandler(label_Paint);
		}
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label1.Location = new System.Drawing.Point(17, 17);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
		}
		/// <summary>
		/// Text is drawn white first, then dark blue one pixel higher, leaving a light edge under
		/// the letters.
		/// </summary>
		private void label_Paint(object sender, PaintEventArgs e)
		{	//label Draw (White(+1+1), Blue)
			Point location = new Point(0, 1);
			e.Graphics.DrawString(this.Text, this.Font, Brushes.White, location);
			location.Y -= 1;
			e.Graphics.DrawString(this.Text, this.Font, Brushes.DarkBlue, location);
		}
	}
}
