using System;
using System.Drawing;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The settings pane: holds the CtrlCfg panes and stacks the visible ones top to bottom.
	/// Hidden until GControlGraph.Config shows it.
	/// </summary>
	public class PropertyEdit : System.Windows.Forms.Panel
	{
		public PropertyEdit()
		{
			AutoScroll = true;
			Visible = false;
		}
		public void UpdCtrls()
		{
			int y = AutoScrollPosition.Y;
			foreach (Control c in Controls)
			{
				if (!c.Visible) continue;
				c.Location = new Point(0, y);
				y += c.Height;
			}
		}
		/// <summary>
		/// A pane counts as visible only while this panel is shown, so the stack is made again then.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			UpdCtrls();
		}
	}
}
