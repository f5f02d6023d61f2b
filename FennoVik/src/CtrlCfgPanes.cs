/*
 * Settings panes, each a CtrlCfgPane tied to a Graph through its graph field, that let the user
 * change one part of the chart. The event handlers here write into the graph or its parts, then
 * call graph.UpdateCtrl so the chart redraws. CtrlCfgPie also reads the graph back into its
 * controls in UpdateControls. Each type takes its layout and texts from its own resources in
 * InitializeComponent, and InitCustomAppearence then restyles the border and title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// Settings pane for the chart's background fill.
	/// </summary>
	public class CtrlCfgBack : CtrlCfgPane
	{
		public FennoVik.CtrlColor ctrlColor1;
		public CtrlCfgBack()
		{
			InitializeComponent();
			InitCustomAppearence();
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgBack));
			this.ctrlColor1 = new FennoVik.CtrlColor();
			this.SuspendLayout();
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.ctrlColor1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ctrlColor1, "ctrlColor1");
			this.ctrlColor1.Message = "Color";
			this.ctrlColor1.Name = "ctrlColor1";
			this.Controls.Add(this.ctrlColor1);
			this.Name = "CtrlCfgBack";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Settings pane for the title's font and colour.
	/// </summary>
	public class CtrlCfgTitle : CtrlCfgPane
	{
		private Button btnFont;
		public CtrlCfgTitle()
		{
			InitializeComponent();
			InitCustomAppearence();
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgTitle));
			this.btnFont = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.labelTitle, "labelTitle");
			resources.ApplyResources(this.btnFont, "btnFont");
			this.btnFont.Name = "btnFont";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			this.Controls.Add(this.btnFont);
			this.Name = "CtrlCfgTitle";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		void btnFont_Click(object sender, EventArgs e)
		{
			FontDialog dlgFont = new FontDialog();
			dlgFont.ShowColor = true;
			// The dialog opens on the title's current font and colour; on Cancel the graph is left
			// unchanged.
			dlgFont.Font = graph.title.font;
			dlgFont.Color = graph.title.TxtColor;
			if (dlgFont.ShowDialog(this) == DialogResult.OK)
			{
				graph.title.font = dlgFont.Font;
				graph.title.TxtColor = dlgFont.Color;
				graph.UpdateCtrl();
			}
		}
	}

	/// <summary>
	/// Settings pane of the pie view: 3D and legend.
	/// </summary>
	public class CtrlCfgPie : CtrlCfgPane
	{
		private CheckBox cb3D;
		private CheckBox cbLegend;
		public CtrlCfgPie()
		{
			InitializeComponent();
			InitCustomAppearence();
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgPie));
			this.cb3D = new System.Windows.Forms.CheckBox();
			this.cbLegend = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			resources.ApplyResources(this.labelTitle, "labelTitle");
			resources.ApplyResources(this.cb3D, "cb3D");
			this.cb3D.Name = "cb3D";
			this.cb3D.CheckedChanged += new System.EventHandler(this.cb3D_CheckedChanged);
			resources.ApplyResources(this.cbLegend, "cbLegend");
			this.cbLegend.Name = "cbLegend";
			this.cbLegend.CheckedChanged += new System.EventHandler(this.cbLegend_CheckedChanged);
			this.Controls.Add(this.cbLegend);
			this.Controls.Add(this.cb3D);
			this.Name = "CtrlCfgPie";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		public override void UpdateControls()
		{
			// Setting Checked raises CheckedChanged only when the value changes; the handler then
			// writes the same value back and calls UpdateCtrl.
			base.UpdateControls();
			cb3D.Checked = graph.Is3D;
			cbLegend.Checked = graph.ShowLegend;
		}
		private void cb3D_CheckedChanged(object sender, EventArgs e)
		{
			graph.Is3D = cb3D.Checked;
			graph.UpdateCtrl();
		}
		private void cbLegend_CheckedChanged(object sender, EventArgs e)
		{
			graph.ShowLegend = cbLegend.Checked;
			graph.UpdateCtrl();
		}
	}

	/// <summary>
	/// Settings pane of the horizontal-bar view: the bar view's settings under its own title.
	/// </summary>
	public class CtrlCfgHBar : CtrlCfgBar
	{
		public CtrlCfgHBar()
		{
			// The base CtrlCfgBar constructor has already built the pane; this only replaces the
			// title text and name from this type's resources.
			InitializeComponent();
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgHBar));
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.Name = "CtrlCfgHBar";
		}
	}

	/// <summary>
	/// Settings pane of the browse views: the grid's font.
	/// </summary>
	public class CtrlCfgGrid : CtrlCfgPane
	{
		private Button btnFont;
		public CtrlCfgGrid()
		{
			InitializeComponent();
			InitCustomAppearence();
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgGrid));
			this.btnFont = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.labelTitle, "labelTitle");
			resources.ApplyResources(this.btnFont, "btnFont");
			this.btnFont.Name = "btnFont";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			this.Controls.Add(this.btnFont);
			this.Name = "CtrlCfgGrid";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
		void btnFont_Click(object sender, EventArgs e)
		{
			FontDialog dlgFont = new FontDialog();
			dlgFont.Font = graph.DGrid.dataGrid.Font;
			if (dlgFont.ShowDialog(this) == DialogResult.OK)
			{
				graph.DGrid.dataGrid.Font = dlgFont.Font;
				graph.UpdateCtrl();
			}
		}
	}
}
