namespace FennoVik
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;



	public partial class PPreviewControl : UserControl
    {
        // Public properties
        private IContainer components;

        public int Page
        {
            get { return this.printPreviewControl1.StartPage; }
            set
            {
                this.printPreviewControl1.StartPage = Math.Max(0, value);
                this.pageNo.Value = 1 + this.printPreviewControl1.StartPage;
            }
        }

        // Constructors
        public PPreviewControl()
        {
            this.InitializeComponent();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PPreviewControl));
            this.toolStripContainer1 = new ToolStripContainer();
            this.printPreviewControl1 = new PrintPreviewControl();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonTop = new ToolStripButton();
            this.toolStripButtonPrev = new ToolStripButton();
            this.toolStripButtonNext = new ToolStripButton();
            this.toolStripButtonLast = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripPageNo = new ToolStripTextBox();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripLabel2 = new ToolStripLabel();
            this.toolStripCboZoom = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripButton7 = new ToolStripButton();
            this.pageNo = new NumericUpDown();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.printDialog1 = new PrintDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)this.pageNo).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.printPreviewControl1);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.printPreviewControl1.AutoZoom = false;
            resources.ApplyResources(this.printPreviewControl1, "printPreviewControl1");
            this.printPreviewControl1.Document = this.printDocument1;
            this.printPreviewControl1.Name = "printPreviewControl1";
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { 
            this.toolStripButtonTop, this.toolStripButtonPrev, this.toolStripButtonNext, this.toolStripButtonLast, this.toolStripSeparator1, this.toolStripLabel1, this.toolStripPageNo, this.toolStripSeparator5, this.toolStripLabel2, this.toolStripCboZoom, 
            this.toolStripSeparator2, this.toolStripButton5, this.toolStripSeparator3, this.toolStripButton6, this.toolStripSeparator4, this.toolStripButton7
         });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStripButtonTop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonTop, "toolStripButtonTop");
            this.toolStripButtonTop.Name = "toolStripButtonTop";
            this.toolStripButtonTop.Click += new EventHandler(this.GoTop);
            this.toolStripButtonPrev.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonPrev, "toolStripButtonPrev");
            this.toolStripButtonPrev.Name = "toolStripButtonPrev";
            this.toolStripButtonPrev.Click += new EventHandler(this.GoPrev);
            this.toolStripButtonNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonNext, "toolStripButtonNext");
            this.toolStripButtonNext.Name = "toolStripButtonNext";
            this.toolStripButtonNext.Click += new EventHandler(this.GoNext);
            this.toolStripButtonLast.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonLast, "toolStripButtonLast");
            this.toolStripButtonLast.Name = "toolStripButtonLast";
            this.toolStripButtonLast.Click += new EventHandler(this.GoLast);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripPageNo.Name = "toolStripPageNo";
            resources.ApplyResources(this.toolStripPageNo, "toolStripPageNo");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripCboZoom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripCboZoom.Items.AddRange(new object[] { resources.GetString("toolStripCboZoom.Items"), resources.GetString("toolStripCboZoom.Items1"), resources.GetString("toolStripCboZoom.Items2"), resources.GetString("toolStripCboZoom.Items3"), resources.GetString("toolStripCboZoom.Items4"), resources.GetString("toolStripCboZoom.Items5"), resources.GetString("toolStripCboZoom.Items6") });
            this.toolStripCboZoom.Name = "toolStripCboZoom";
            resources.ApplyResources(this.toolStripCboZoom, "toolStripCboZoom");
            this.toolStripCboZoom.SelectedIndexChanged += new EventHandler(this.toolStripCboZoom_SelectedIndexChanged);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            resources.ApplyResources(this.toolStripButton5, "toolStripButton5");
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Click += new EventHandler(this.Print);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton6, "toolStripButton6");
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Click += new EventHandler(this.Setup);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            resources.ApplyResources(this.toolStripButton7, "toolStripButton7");
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Click += new EventHandler(this.Exit);
            this.pageNo.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.pageNo, "pageNo");
            this.pageNo.Name = "pageNo";
            this.pageNo.ValueChanged += new EventHandler(this.pageNo_ValueChanged);
            this.pageSetupDialog1.Document = this.printDocument1;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.ShowHelp = true;
            this.printDialog1.UseEXDialog = true;
            this.Controls.Add(this.pageNo);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "PPreviewControl";
            resources.ApplyResources(this, "$this");
            this.VisibleChanged += new EventHandler(this.PPreviewControl_VisibleChanged);
            base.Load += new EventHandler(this.PPreviewControl_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)this.pageNo).EndInit();
            this.ResumeLayout(false);
        }

        public PrintPreviewControl printPreviewControl1;
        private NumericUpDown pageNo;
        public System.Drawing.Printing.PrintDocument printDocument1;
        public PageSetupDialog pageSetupDialog1;
        public PrintDialog printDialog1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonTop;
        private ToolStripButton toolStripButtonPrev;
        private ToolStripButton toolStripButtonNext;
        private ToolStripButton toolStripButtonLast;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton5;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton7;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripContainer toolStripContainer1;
        private ToolStripComboBox toolStripCboZoom;
        private ToolStripTextBox toolStripPageNo;
    }
}
