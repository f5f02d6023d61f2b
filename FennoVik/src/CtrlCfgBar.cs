/*
 * A settings pane for bar-chart options: six check boxes and three number boxes mirror properties
 * of the graph object inherited from CtrlCfgPane. UpdateControls copies graph values into the
 * controls. Each control's change handler writes its value back into graph and calls UpdateCtrl to
 * redraw. The check-box handlers call AdjScale first, and the two table toggles then reload the
 * whole pane. The KeyPress handlers limit typed keys to digits and control keys, and the
 * step-count box is held at 1 or more.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace FennoVik
{
	/// <summary>
	/// Descripción breve de CtrlCfgBar.
	/// </summary>
	public class CtrlCfgBar : FennoVik.CtrlCfgPane {
		private System.Windows.Forms.CheckBox cb3D;
		private System.Windows.Forms.CheckBox cbIncremental;
		private System.Windows.Forms.CheckBox cbLegend;
		private System.Windows.Forms.CheckBox cbSum;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// These three boxes hold graph.VMin, VStep and NStep as text, and their TextChanged
		/// handlers read an empty box as 0.
		/// </summary>
		private System.Windows.Forms.TextBox txtVMin;
		private System.Windows.Forms.TextBox txtVStep;
		private System.Windows.Forms.TextBox txtNStep;
		private System.Windows.Forms.CheckBox cbTabVert;
        private System.Windows.Forms.CheckBox cbTable;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		public CtrlCfgBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Runs after InitializeComponent, once every control exists and its handlers are
			// attached.
			InitCustomAppearence();
		}
		
		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// imageList1 and toolTip1 were created with this container, so disposing it
				// releases both.
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Código generado por el Diseñador de componentes
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlCfgBar));
			this.cb3D = new System.Windows.Forms.CheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.cbIncremental = new System.Windows.Forms.CheckBox();
			this.cbLegend = new System.Windows.Forms.CheckBox();
			this.cbSum = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtVMin = new System.Windows.Forms.TextBox();
			this.txtVStep = new System.Windows.Forms.TextBox();
			this.txtNStep = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbTabVert = new System.Windows.Forms.CheckBox();
			this.cbTable = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			// 
			// cb3D
			// 
			resources.ApplyResources(this.cb3D, "cb3D");
			this.cb3D.ImageList = this.imageList1;
			this.cb3D.Name = "cb3D";
			this.toolTip1.SetToolTip(this.cb3D, resources.GetString("cb3D.ToolTip"));
			this.cb3D.CheckedChanged += new System.EventHandler(this.cb3D_CheckedChanged);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			// 
			// cbIncremental
			// 
			resources.ApplyResources(this.cbIncremental, "cbIncremental");
			this.cbIncremental.ImageList = this.imageList1;
			this.cbIncremental.Name = "cbIncremental";
			this.toolTip1.SetToolTip(this.cbIncremental, resources.GetString("cbIncremental.ToolTip"));
			this.cbIncremental.CheckedChanged += new System.EventHandler(this.cbIncremental_CheckedChanged);
			// 
			// cbLegend
			// 
			resources.ApplyResources(this.cbLegend, "cbLegend");
			this.cbLegend.ImageList = this.imageList1;
			this.cbLegend.Name = "cbLegend";
			this.toolTip1.SetToolTip(this.cbLegend, resources.GetString("cbLegend.ToolTip"));
			this.cbLegend.CheckedChanged += new System.EventHandler(this.cbLegend_CheckedChanged);
			// 
			// cbSum
			// 
			resources.ApplyResources(this.cbSum, "cbSum");
			this.cbSum.ImageList = this.imageList1;
			this.cbSum.Name = "cbSum";
			this.toolTip1.SetToolTip(this.cbSum, resources.GetString("cbSum.ToolTip"));
			this.cbSum.CheckedChanged += new System.EventHandler(this.cbSum_CheckedChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtVMin
			// 
			resources.ApplyResources(this.txtVMin, "txtVMin");
			this.txtVMin.Name = "txtVMin";
			this.txtVMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVMin_KeyPress);
			this.txtVMin.TextChanged += new System.EventHandler(this.txtVMin_TextChanged);
			// 
			// txtVStep
			// 
			resources.ApplyResources(this.txtVStep, "txtVStep");
			this.txtVStep.Name = "txtVStep";
			this.txtVStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtVStep_KeyPress);
			this.txtVStep.TextChanged += new System.EventHandler(this.txtVStep_TextChanged);
			// 
			// txtNStep
			// 
			resources.ApplyResources(this.txtNStep, "txtNStep");
			this.txtNStep.Name = "txtNStep";
			this.txtNStep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNStep_KeyPress);
			this.txtNStep.TextChanged += new System.EventHandler(this.txtNStep_TextChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// cbTabVert
			// 
			resources.ApplyResources(this.cbTabVert, "cbTabVert");
			this.cbTabVert.ImageList = this.imageList1;
			this.cbTabVert.Name = "cbTabVert";
			this.toolTip1.SetToolTip(this.cbTabVert, resources.GetString("cbTabVert.ToolTip"));
			this.cbTabVert.CheckedChanged += new System.EventHandler(this.cbTabVert_CheckedChanged);
			// 
			// cbTable
			// 
			resources.ApplyResources(this.cbTable, "cbTable");
			this.cbTable.ImageList = this.imageList1;
			this.cbTable.Name = "cbTable";
			this.toolTip1.SetToolTip(this.cbTable, resources.GetString("cbTable.ToolTip"));
			this.cbTable.CheckedChanged += new System.EventHandler(this.cbTable_CheckedChanged);
			// 
			// CtrlCfgBar
			// 
			this.Controls.Add(this.cbTable);
			this.Controls.Add(this.cbTabVert);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtNStep);
			this.Controls.Add(this.txtVStep);
			this.Controls.Add(this.txtVMin);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbSum);
			this.Controls.Add(this.cbLegend);
			this.Controls.Add(this.cbIncremental);
			this.Controls.Add(this.cb3D);
			this.Name = "CtrlCfgBar";
			resources.ApplyResources(this, "$this");
			this.Controls.SetChildIndex(this.cb3D, 0);
			this.Controls.SetChildIndex(this.labelTitle, 0);
			this.Controls.SetChildIndex(this.cbIncremental, 0);
			this.Controls.SetChildIndex(this.cbLegend, 0);
			this.Controls.SetChildIndex(this.cbSum, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.txtVMin, 0);
			this.Controls.SetChildIndex(this.txtVStep, 0);
			this.Controls.SetChildIndex(this.txtNStep, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.cbTabVert, 0);
			this.Controls.SetChildIndex(this.cbTable, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Setting Checked or Text raises the handlers below when the value differs, which write it
		/// back into graph and redraw.
		/// </summary>
		public override void UpdateControls() {
			base.UpdateControls();
			cb3D.Checked	 =graph.Is3D;
			cbIncremental.Checked=graph.Incremental;
			cbLegend.Checked=graph.ShowLegend;
			cbSum.Checked   =graph.Sum;
			cbTabVert.Checked=graph.ShowVertTab;
			cbTable.Checked =graph.ShowTab;
			txtVMin.Text    =graph.VMin.ToString();
			txtVStep.Text=graph.VStep.ToString();
			txtNStep.Text=graph.NStep.ToString();
		}

		/// <summary>
		/// AdjScale runs before UpdateCtrl so the redraw uses the rescaled axis.
		/// </summary>
		private void cb3D_CheckedChanged(object sender, System.EventArgs e) {
			graph.Is3D=cb3D.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
		}
		/// <summary>
		/// Like cb3D, this stores the value, rescales and redraws, but does not reload the pane.
		/// </summary>
		private void cbIncremental_CheckedChanged(object sender, System.EventArgs e) {
			graph.Incremental=cbIncremental.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
		}
		private void cbLegend_CheckedChanged(object sender, System.EventArgs e) {
			graph.ShowLegend	=cbLegend.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
		}
		private void cbSum_CheckedChanged(object sender, System.EventArgs e) {
			graph.Sum = cbSum.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
		}
		/// <summary>
		/// Reloads this pane because AdjScale may change the VMin, VStep and NStep values shown in
		/// the text boxes.
		/// </summary>
		private void cbTabVert_CheckedChanged(object sender, System.EventArgs e) {
			graph.ShowVertTab=cbTabVert.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
			// Re-entering UpdateControls does not loop, because cbTabVert.Checked is set to
			// graph.ShowVertTab, which already equals it, so this handler is not raised again.
			this.UpdateControls();
		}
		private void cbTable_CheckedChanged(object sender, System.EventArgs e) {
			graph.ShowTab=cbTable.Checked;
			graph.AdjScale();
			graph.UpdateCtrl();
			// The same rule ends re-entry here: cbTable.Checked already equals graph.ShowTab when
			// UpdateControls sets it.
			this.UpdateControls();
		}
		/// <summary>
		/// Only digits and control keys pass, so a minus sign or decimal separator cannot be typed
		/// here.
		/// </summary>
		private void txtVMin_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(!Char.IsDigit(e.KeyChar) &&  !Char.IsControl(e.KeyChar) ) e.Handled=true;
		}
		private void txtVStep_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(!Char.IsDigit(e.KeyChar) &&  !Char.IsControl(e.KeyChar) ) e.Handled=true;
		}
		private void txtNStep_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) ) e.Handled=true;
			// Keeps the stored NStep at 1 or more on every keystroke.
			if(graph.NStep<=0) graph.NStep=1;
		}

		private void txtVMin_TextChanged(object sender, System.EventArgs e) {
			// No AdjScale call follows, so the value the user typed is drawn as it is.
			graph.VMin= txtVMin.Text.Length==0 ? 0 : Convert.ToDouble(txtVMin.Text);
			graph.UpdateCtrl();
		}

		private void txtVStep_TextChanged(object sender, System.EventArgs e) {
			// Unlike NStep, no lower bound is applied, and clearing the box stores 0.
			graph.VStep= txtVStep.Text.Length==0 ? 0 : Convert.ToDouble(txtVStep.Text);
			graph.UpdateCtrl();
		}

		/// <summary>
		/// Counts below 1 become 1 and the box is rewritten, which raises this handler again with
		/// "1"; typing 0 or clearing the box shows 1.
		/// </summary>
		private void txtNStep_TextChanged(object sender, System.EventArgs e) {
			double n=txtNStep.Text.Length==0 ? 0 : Convert.ToDouble(txtNStep.Text);
			if(n<1) { n=1 ;txtNStep.Text="1";}
			// Runs after the clamp, so for "0" the outer call stores 1 and so does the nested call
			// raised by the rewrite.
			graph.NStep=n;
			graph.UpdateCtrl();
		}
	}
}
