using System.Drawing;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// Base of the settings panes: a title label, and the graph the pane edits (set through obj).
	/// </summary>
	public class CtrlCfgPane : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.Label labelTitle;
		public Graph graph;
		public object obj
		{
			get {return graph;}
			set {graph=(Graph)value;}
		}
		public CtrlCfgPane()
		{
			labelTitle = new System.Windows.Forms.Label();
			labelTitle.Name = "labelTitle";
			Controls.Add(labelTitle);
		}
		/// <summary>
		/// Loads the pane's controls from the graph; the base repaints the pane.
		/// </summary>
		public virtual void UpdateControls()
		{
			Invalidate(true);
		}
		protected void InitCustomAppearence()
		{
			BorderStyle = BorderStyle.FixedSingle;
			labelTitle.Font = new Font(labelTitle.Font, FontStyle.Bold);
			labelTitle.ForeColor = Color.DarkBlue;
		}
	}
}
