namespace FennoVik
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class GControlGraph : UserControl
    {
        public Graph graph1;
        private PropertyEdit propertyEdit1;
        private CtrlCfgFrame ctrlCfgFrame1;
        private CtrlCfgBack ctrlCfgBack1;
        private CtrlCfgAxis ctrlCfgAxis1;
        private CtrlCfgBar ctrlCfgBar1;
        private CtrlCfgTitle ctrlCfgTitle1;
        private CtrlCfgPie ctrlCfgPie1;
        private IContainer components;
        private CtrlCfgGrid ctrlCfgGrid1;
        private CtrlCfgColors ctrlCfgColors1;
        private CtrlCfgHBar ctrlCfgHBar1;

        // Constructors
        public GControlGraph()
        {
            this.InitializeComponent();
            this.Swap = true;
        }

        // Management methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Initialize
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GControlGraph));
            this.ctrlCfgGrid1 = new CtrlCfgGrid();
            this.ctrlCfgHBar1 = new CtrlCfgHBar();
            this.ctrlCfgColors1 = new CtrlCfgColors();
            this.ctrlCfgPie1 = new CtrlCfgPie();
            this.ctrlCfgTitle1 = new CtrlCfgTitle();
            this.ctrlCfgBar1 = new CtrlCfgBar();
            this.ctrlCfgAxis1 = new CtrlCfgAxis();
            this.ctrlCfgBack1 = new CtrlCfgBack();
            this.ctrlCfgFrame1 = new CtrlCfgFrame();
            this.graph1 = new Graph();
            this.propertyEdit1 = new PropertyEdit();
            this.SuspendLayout();
            resources.ApplyResources(this.ctrlCfgGrid1, "ctrlCfgGrid1");
            this.ctrlCfgGrid1.Name = "ctrlCfgGrid1";
            resources.ApplyResources(this.ctrlCfgHBar1, "ctrlCfgHBar1");
            this.ctrlCfgHBar1.Name = "ctrlCfgHBar1";
            resources.ApplyResources(this.ctrlCfgColors1, "ctrlCfgColors1");
            this.ctrlCfgColors1.Name = "ctrlCfgColors1";
            resources.ApplyResources(this.ctrlCfgPie1, "ctrlCfgPie1");
            this.ctrlCfgPie1.Name = "ctrlCfgPie1";
            resources.ApplyResources(this.ctrlCfgTitle1, "ctrlCfgTitle1");
            this.ctrlCfgTitle1.Name = "ctrlCfgTitle1";
            resources.ApplyResources(this.ctrlCfgBar1, "ctrlCfgBar1");
            this.ctrlCfgBar1.Name = "ctrlCfgBar1";
            resources.ApplyResources(this.ctrlCfgAxis1, "ctrlCfgAxis1");
            this.ctrlCfgAxis1.Name = "ctrlCfgAxis1";
            resources.ApplyResources(this.ctrlCfgBack1, "ctrlCfgBack1");
            this.ctrlCfgBack1.Name = "ctrlCfgBack1";
            resources.ApplyResources(this.ctrlCfgFrame1, "ctrlCfgFrame1");
            this.ctrlCfgFrame1.Name = "ctrlCfgFrame1";
            this.graph1.BackColor = Color.White;
            resources.ApplyResources(this.graph1, "graph1");
            this.graph1.Incremental = false;
            this.graph1.Is3D = false;
            this.graph1.Name = "graph1";
            this.graph1.NStep = 0.0;
            this.graph1.SerStart = 0;
            this.graph1.ShowLegend = false;
            this.graph1.ShowTab = true;
            this.graph1.ShowVertTab = false;
            this.graph1.StrTitle = "Title";
            this.graph1.Sum = false;
            this.graph1.TypeView = Graph.enumTypeView.viewBrowse;
            this.graph1.ValStart = 0;
            this.graph1.VMin = 0.0;
            this.graph1.VStep = 0.0;
            resources.ApplyResources(this.propertyEdit1, "propertyEdit1");
            this.propertyEdit1.Name = "propertyEdit1";
            this.Controls.Add(this.ctrlCfgFrame1);
            this.Controls.Add(this.ctrlCfgGrid1);
            this.Controls.Add(this.ctrlCfgHBar1);
            this.Controls.Add(this.ctrlCfgColors1);
            this.Controls.Add(this.ctrlCfgPie1);
            this.Controls.Add(this.ctrlCfgTitle1);
            this.Controls.Add(this.ctrlCfgBar1);
            this.Controls.Add(this.ctrlCfgAxis1);
            this.Controls.Add(this.ctrlCfgBack1);
            this.Controls.Add(this.graph1);
            this.Controls.Add(this.propertyEdit1);
            this.Name = "GControlGraph";
            resources.ApplyResources(this, "$this");
            base.Load += new EventHandler(this.GControlGraph_Load);
            this.ResumeLayout(false);
        }
    }
}
