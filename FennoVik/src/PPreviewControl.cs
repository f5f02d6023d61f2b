/*
 * Runs a print preview page: a toolbar to move between pages, a zoom combo, and Print, Setup and
 * Exit buttons. Page is the shared state. It clamps StartPage at 0 and mirrors it into the 1-based
 * pageNo control, and pageNo edits write back through Page. Print and Setup pass work to
 * Util.GRControlObj, and Setup converts page margins around the setup dialog in metric regions.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace FennoVik
{
    public partial class PPreviewControl : UserControl
    {
        // Events
        private void PPreviewControl_Load(object sender, EventArgs e)
        {
            // Setting the selection raises SelectedIndexChanged, which turns on AutoZoom. This
            // works only if the resource items contain exactly the text "Auto".
            this.toolStripCboZoom.SelectedItem = "Auto";
            this.printPreviewControl1.Dock = DockStyle.Fill;
            // Appended after the items the designer added, so it appears at the end of the
            // toolbar.
            toolStrip1.Items.Add(new SpinStrip());
        }

        private void pageNo_ValueChanged(object sender, EventArgs e)
        {
            // pageNo counts from 1 and Page counts from 0. The Page setter writes the same value
            // back into pageNo, so no further change event is raised.
            this.Page = ((int)this.pageNo.Value) - 1;
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (RegionInfo.CurrentRegion.IsMetric)
            {
                pageSetupDialog1.PageSettings.Margins.Top = (int)((pageSetupDialog1.PageSettings.Margins.Top) * 2.54);
                pageSetupDialog1.PageSettings.Margins.Bottom = (int)((pageSetupDialog1.PageSettings.Margins.Bottom) * 2.54);
                pageSetupDialog1.PageSettings.Margins.Left = (int)((pageSetupDialog1.PageSettings.Margins.Left) * 2.54);
                pageSetupDialog1.PageSettings.Margins.Right = (int)((pageSetupDialog1.PageSettings.Margins.Right) * 2.54);
            }
            
            bool okpressed = (pageSetupDialog1.ShowDialog(this) == DialogResult.OK);

            if (RegionInfo.CurrentRegion.IsMetric && !okpressed)
            {
                pageSetupDialog1.PageSettings.Margins.Top = (int)((pageSetupDialog1.PageSettings.Margins.Top) / 2.54);
                pageSetupDialog1.PageSettings.Margins.Bottom = (int)((pageSetupDialog1.PageSettings.Margins.Bottom) / 2.54);
                pageSetupDialog1.PageSettings.Margins.Left = (int)((pageSetupDialog1.PageSettings.Margins.Left) / 2.54);
                pageSetupDialog1.PageSettings.Margins.Right = (int)((pageSetupDialog1.PageSettings.Margins.Right) / 2.54);
            }

            if (okpressed)
            {
                Util.GRControlObj.Print(false);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                Util.GRControlObj.Print(true);
            }
        }
        private void PPreviewControl_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the control is shown it returns to the first page. If pageNo was already
            // 1, no change event fires and Page is left as it is.
            if(this.Visible)this.pageNo.Value=1;
        }

        // Event handlers
        private void GoTop(object sender, EventArgs e)
        {
            // All four buttons go through the Page setter, so going back from page 0 stays at 0.
            this.Page = 0;
        }

        private void GoPrev(object sender, EventArgs e)
        {
            this.Page--;
        }

        private void GoNext(object sender, EventArgs e)
        {
            this.Page++;
        }

        private void GoLast(object sender, EventArgs e)
        {
            // The largest int is passed and the value is left to the preview control's StartPage
            // to limit.
            this.Page = int.MaxValue;
        }

        private void Print(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                Util.GRControlObj.Print(true);
            }
        }

        private void Setup(object sender, EventArgs e)
        {
            // In metric regions the margins are scaled up by 2.54 before the dialog opens. If the
            // dialog is cancelled they are scaled back with rounding: 100 becomes 254, and
            // Math.Round(254 / 2.54) gives 100 again. After OK the values the dialog returned are
            // kept unchanged.
            if (RegionInfo.CurrentRegion.IsMetric)
            {
                this.pageSetupDialog1.PageSettings.Margins.Top = (int)((this.pageSetupDialog1.PageSettings.Margins.Top) * 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Bottom = (int)((this.pageSetupDialog1.PageSettings.Margins.Bottom) * 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Left = (int)((this.pageSetupDialog1.PageSettings.Margins.Left) * 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Right = (int)((this.pageSetupDialog1.PageSettings.Margins.Right) * 2.54);
            }


            bool okpressed = (this.pageSetupDialog1.ShowDialog(this) == DialogResult.OK);

            if (RegionInfo.CurrentRegion.IsMetric && !okpressed)
            {
                this.pageSetupDialog1.PageSettings.Margins.Top = (int)Math.Round((this.pageSetupDialog1.PageSettings.Margins.Top) / 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Bottom = (int)Math.Round((this.pageSetupDialog1.PageSettings.Margins.Bottom) / 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Left = (int)Math.Round((this.pageSetupDialog1.PageSettings.Margins.Left) / 2.54);
                this.pageSetupDialog1.PageSettings.Margins.Right = (int)Math.Round((this.pageSetupDialog1.PageSettings.Margins.Right) / 2.54);
            }

            // Print(false) is called only after OK, when the page settings may have changed.
            if (okpressed)
            {
                Util.GRControlObj.Print(false);
            }

            // Redraws the preview whether or not the dialog was accepted.
            printPreviewControl1.Refresh();
        }

        private void Exit(object sender, EventArgs e)
        {
            Util.GRControlObj.View= 0;
        }

        private void toolStripCboZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Matches the displayed text, so the items from resources must read exactly "Auto",
            // "25%" and so on. Any other text matches no case and leaves the zoom unchanged.
            switch (this.toolStripCboZoom.SelectedItem.ToString())
            {
                case "Auto":
                    this.printPreviewControl1.AutoZoom = true;
                    break;
                case "25%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 0.25;
                    break;
                case "50%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 0.5;
                    break;
                case "75%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 0.75;
                    break;
                case "100%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 1.0;
                    break;
                case "150%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 1.5;
                    break;
                case "200%":
                    this.printPreviewControl1.AutoZoom = false;
                    this.printPreviewControl1.Zoom = 2.0;
                    break;
            }
        }
    }
}
