/*
 * Lets the user choose a pen's dash style from an owner-drawn drop-down and its colour from a
 * colour dialog, keeping the result in the public Pen and PenVisible fields. The drop-down is
 * filled on Load. Each selection or accepted colour changes Pen in place and then calls
 * UpdateGraph, which refreshes the graph of the parent CtrlCfgPane. The caption in label1 is
 * painted onto the control itself by label_Paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoVik
{
    public class ControlPen : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnColorBase;
        public System.Windows.Forms.ComboBox cboBoxPen;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only reads v; the ref parameter is never written back to the caller.
        /// </summary>
        public void SetVis(ref bool v )
        {
            PenVisible = v ;
        }
        [System.ComponentModel.Category("Varie")]
        public string Message
        {
            get { return label1.Text; }
            set { label1.Text = value; }
        }
        public Pen Pen = new Pen(Color.Black);
        public bool PenVisible = true;
        public ControlPen()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            Paint += new PaintEventHandler(label_Paint);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPen));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnColorBase = new System.Windows.Forms.Button();
            this.cboBoxPen = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // btnColorBase
            // 
            resources.ApplyResources(this.btnColorBase, "btnColorBase");
            this.btnColorBase.ImageList = this.imageList1;
            this.btnColorBase.Name = "btnColorBase";
            this.btnColorBase.Click += new System.EventHandler(this.btnColorBase_Click);
            // 
            // cboBoxPen
            // 
            this.cboBoxPen.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBoxPen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboBoxPen, "cboBoxPen");
            this.cboBoxPen.Name = "cboBoxPen";
            this.cboBoxPen.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboBoxPen_DrawItem);
            this.cboBoxPen.SelectedIndexChanged += new System.EventHandler(this.cboBoxPen_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ControlPen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBoxPen);
            this.Controls.Add(this.btnColorBase);
            this.Name = "ControlPen";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ControlPen_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Draws label1's text on the control's own surface twice: first with Util.LabelTxtBrushBk
        /// at the label's location, then with Util.LabelTxtBrush one pixel higher.
        /// </summary>
        private void label_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Point p = label1.Location;
            g.DrawString(label1.Text, label1.Font, Util.LabelTxtBrushBk, p);
            p.Y -= 1;
            g.DrawString(label1.Text, label1.Font, Util.LabelTxtBrush, p);
        }

        private void cboBoxPen_DrawItem(object sender, DrawItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(-1, -1);
            e.Graphics.DrawRectangle(Pens.Silver, r);
            // Index 0 gets only the silver frame, so it shows as a blank entry. Every other entry
            // shows a 2-pixel black line across the item's middle in that entry's dash style.
            if (e.Index > 0)
            {
                Pen P = new Pen(Color.Black, 2);
                P.DashStyle = (System.Drawing.Drawing2D.DashStyle)cboBoxPen.Items[e.Index];
                e.Graphics.DrawLine(P, e.Bounds.Left, e.Bounds.Top + e.Bounds.Height / 2,
                    e.Bounds.Right, e.Bounds.Top + e.Bounds.Height / 2);
                P.Dispose();
            }

        }

        private void ControlPen_Load(object sender, EventArgs e)
        {
            // Indexes 0 and 1 are both Solid. Index 0 means a hidden pen and index 1 a visible
            // solid pen, because DrawItem and SelectedIndexChanged tell them apart by index.
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.Solid);
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.Solid);
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.Dash);
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.Dot);
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.DashDot);
            cboBoxPen.Items.Add(System.Drawing.Drawing2D.DashStyle.DashDotDot);
        }

        public void cboBoxPen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting index 0 hides the pen and still sets DashStyle to Solid.
            PenVisible = cboBoxPen.SelectedIndex > 0;
            Pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)cboBoxPen.Items[cboBoxPen.SelectedIndex];
            UpdateGraph();
        }

        /// <summary>
        /// Requires Parent to be a CtrlCfgPane. Any other parent makes the cast throw, and a null
        /// Parent throws NullReferenceException.
        /// </summary>
        public virtual void UpdateGraph()
        {
            ((CtrlCfgPane)this.Parent).graph.UpdateCtrl();
        }

        private void btnColorBase_Click(object sender, EventArgs e)
        {
            ColorDialog D = new ColorDialog();

            // Pen changes only on OK, and cancelling skips the redraw.
            if (D.ShowDialog() == DialogResult.OK)
            {
                Pen.Color = D.Color;
                UpdateGraph();
            }
            D.Dispose();
        }
    }
}
