/*
 * Wraps a Graph together with its configuration panels so that host code, including script through
 * COM (AutoDual), can load data and view settings. On Load each panel is placed inside
 * propertyEdit1 and pointed at graph1. SetDS turns a DataTable into what graph1 needs: in browse
 * view it binds the grid directly; in every other view it builds a table of Double values plus two
 * label lists. It then shows only the panels that apply to the current TypeView. SetDSLst adds one
 * series per table by calling SetDS in a loop.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices; // for ComVisible access to ctrl from script

namespace FennoVik
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]

    public partial class GControlGraph : UserControl
    {
        // public properties
        public bool Swap;
        /// <summary>
        /// Only copied into graph1.title.Text inside SetDS, so a new title appears on the next
        /// SetDS call, not at once.
        /// </summary>
        public string StrTitle
        {
            get { return strTitle; }
            set { strTitle = value; }
        }
        private string strTitle = "";

        // form
        private void GControlGraph_Load(object sender, EventArgs e)
        {
            // Each panel follows the same three steps: move it into propertyEdit1, give it graph1
            // as the object it edits, then have it read its values from graph1. The object must be
            // set before UpdateControls so the panel reads from graph1.
            ctrlCfgBar1.Parent = propertyEdit1;
            ctrlCfgBar1.obj = graph1;
            ctrlCfgBar1.UpdateControls();

            ctrlCfgHBar1.Parent = propertyEdit1;
            ctrlCfgHBar1.obj = graph1;
            ctrlCfgHBar1.UpdateControls();

            ctrlCfgPie1.Parent = propertyEdit1;
            ctrlCfgPie1.obj = graph1;
            ctrlCfgPie1.UpdateControls();

            ctrlCfgTitle1.Parent = propertyEdit1;
            ctrlCfgTitle1.obj = graph1;
            ctrlCfgTitle1.UpdateControls();

            ctrlCfgFrame1.Parent = propertyEdit1;
            ctrlCfgFrame1.obj = graph1;
            ctrlCfgFrame1.UpdateControls();

            ctrlCfgBack1.Parent = propertyEdit1;
            ctrlCfgBack1.obj = graph1;
            // Unlike the other panels, the background panel is not refreshed with UpdateControls;
            // its colour control is linked directly to the drawing item of graph1.background.
            ctrlCfgBack1.ctrlColor1.dwgItem = graph1.background.dwgItem;

            ctrlCfgAxis1.Parent = propertyEdit1;
            ctrlCfgAxis1.obj = graph1;
            ctrlCfgAxis1.UpdateControls();

            ctrlCfgGrid1.Parent = propertyEdit1;
            ctrlCfgGrid1.obj = graph1;
            ctrlCfgGrid1.UpdateControls();

            ctrlCfgColors1.Parent = propertyEdit1;
            ctrlCfgColors1.obj = graph1;
            ctrlCfgColors1.UpdateControls();

            propertyEdit1.UpdCtrls();
        }

        public void SetDS(object dataSource)
        {
            // The cast runs before the view check, so every call must pass a DataTable; any other
            // type throws InvalidCastException even in browse view.
            DataTable dt= (DataTable)dataSource;

            graph1.title.Text = this.StrTitle;

            // Browse view shows the raw table in the grid, with no conversion and no label lists.
            if (graph1.TypeView == Graph.enumTypeView.viewBrowse)
            {
                graph1.DGrid.DataSource = dataSource;
            }
            else
            {
                DataTable tt = new DataTable();
                ArrayList al = new ArrayList();
                ArrayList al2 = new ArrayList();

                // Swap transposes the table. For columns [Name, Q1, Q2] and rows [A,1,2] and
                // [B,3,4]: tt gets columns A and B, rows [1,3] and [2,4], al = [A, B] and al2 =
                // [Q1, Q2].
                if (this.Swap)
                {
                    tt.Columns.Clear();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string str = dt.Rows[i][0].ToString();
                        // Values in the first column become column names, so they must be
                        // distinct; a repeated value makes Columns.Add throw
                        // DuplicateNameException.
                        tt.Columns.Add(new DataColumn(str, System.Type.GetType("System.Double")));
                        al.Add(str);
                    }
                    for (int i = 1; i < dt.Columns.Count; i++)
                    {
                        tt.Rows.Add(tt.NewRow());
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // The Double column converts int and decimal cells; DBNull stays empty.
                            tt.Rows[i - 1][j] = dt.Rows[j][i];
                        }
                        al2.Add(dt.Columns[i].ToString());
                    }
                }
                else
                {
                    // Without Swap the same input keeps its layout: columns Q1 and Q2, rows [1,2]
                    // and [3,4], al = [Q1, Q2] and al2 = [A, B] from the first column.
                    for (int i = 1; i < dt.Columns.Count; i++)
                    {
                        tt.Columns.Add(new DataColumn(dt.Columns[i].ToString(), System.Type.GetType("System.Double")));
                        al.Add(dt.Columns[i].ToString());
                    }
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        tt.Rows.Add(tt.NewRow());
                        for (int j = 1; j < dt.Columns.Count; j++)
                        {
                            tt.Rows[i][j - 1] = dt.Rows[i][j];
                        }
                        al2.Add(dt.Rows[i][0]);
                    }
                }
                // Values from column 0 are only used as labels; they never become cells in tt.
                this.graph1.SetDatatable(tt, al, al2);
            }

            // Bar, Frame, Axis and Colors panels appear for Area, Bar and Line; Frame, Axis and
            // Colors also appear for HBar. Pie, Grid and HBar panels each belong to one view.
            // Title and Back are not changed here.
            this.ctrlCfgBar1.Visible    = (this.graph1.TypeView == Graph.enumTypeView.viewArea
                                        || this.graph1.TypeView == Graph.enumTypeView.viewBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewLine);

            this.ctrlCfgPie1.Visible    =  this.graph1.TypeView == Graph.enumTypeView.viewPie;

            this.ctrlCfgFrame1.Visible  = (this.graph1.TypeView == Graph.enumTypeView.viewArea
                                        || this.graph1.TypeView == Graph.enumTypeView.viewBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewHBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewLine);
            
            this.ctrlCfgAxis1.Visible   = (this.graph1.TypeView == Graph.enumTypeView.viewArea
                                        || this.graph1.TypeView == Graph.enumTypeView.viewBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewHBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewLine);
            
            this.ctrlCfgGrid1.Visible   =  this.graph1.TypeView == Graph.enumTypeView.viewBrowse;
            
            this.ctrlCfgColors1.Visible = (this.graph1.TypeView == Graph.enumTypeView.viewArea
                                        || this.graph1.TypeView == Graph.enumTypeView.viewBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewHBar
                                        || this.graph1.TypeView == Graph.enumTypeView.viewLine);
            
            this.ctrlCfgHBar1.Visible   =  this.graph1.TypeView == Graph.enumTypeView.viewHBar;

            this.propertyEdit1.UpdCtrls();
        }

        public void SetDSLst(ArrayList al)
        {
            // Columns are reset once, and AddSer runs only before the second and later tables, so
            // N tables give N series. UpdateCtrl is called once, after every table has been passed
            // through SetDS.
            graph1.ResetCol();

            for (int i = 0; i < al.Count; i++)
            {
                if (i > 0) graph1.AddSer();
                SetDS(al[i]);
            }
            graph1.UpdateCtrl();
        }

        public void Config()
        {
            // Shows or hides the whole panel of settings each time it is called.
            propertyEdit1.Visible = !propertyEdit1.Visible;
        }

        public void Print(bool Print)
        {
            graph1.Print(Print);
        }
    }
}
