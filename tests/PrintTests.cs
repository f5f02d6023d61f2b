/*
 * Prints to a preview controller and counts the pages: first the main window's preview of the grid
 * and then of a pie chart, then a wide PDataGrid whose page area is set small enough to split both
 * its columns and its rows.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using FennoVik;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class PrintTests : AppFixture
	{
		static int Pages(PrintDocument doc)
		{
			// The preview controller records the pages in memory, so no printer is needed.
			PreviewPrintController c = new PreviewPrintController();
			doc.PrintController = c;
			doc.Print();
			return c.GetPreviewPageInfo().Length;
		}

		[Test]
		public void PrintShowsPreviewOfGridThenChart()
		{
			Start("sales.trees");
			Click("toolButtonPrint");
			// View 2 is the preview; it hides the main GControl until the preview's toolbar button
			// brings back view 0.
			Assert.AreEqual(2, grc.View);
			Assert.IsTrue(grc.pPreviewControl1.Visible);
			Assert.IsFalse(gc.Visible);
			Assert.AreEqual(1, Pages(grc.pPreviewControl1.printDocument1));
			Get<ToolStripButton>(grc.pPreviewControl1, "toolStripButton7").PerformClick();
			Assert.AreEqual(0, grc.View);
			Assert.IsTrue(gc.Visible);
			Click("toolButtonPie");
			Click("toolButtonPrint");
			Assert.AreEqual(1, Pages(grc.pPreviewControl1.printDocument1));
			// Printing leaves the view on pie.
			Assert.AreEqual(Graph.enumTypeView.viewPie, graph.TypeView);
		}

		[Test]
		public void WideTablePrintsColumnBandsBeforeNextRows()
		{
			DataTable t = new DataTable("wide");
			for (int c = 0; c < 12; c++) t.Columns.Add("c" + c, typeof(double));
			for (int r = 0; r < 80; r++)
			{
				DataRow row = t.NewRow();
				for (int c = 0; c < 12; c++) row[c] = r * c;
				t.Rows.Add(row);
			}
			Form f = new Form();
			PDataGrid grid = new PDataGrid();
			grid.Dock = DockStyle.Fill;
			f.Controls.Add(grid);
			// The form is shown and events are pumped so the grid has laid-out cells whose bounds
			// can be measured.
			f.Show();
			grid.DataSource = t;
			grid.BuildGridStyles();
			Application.DoEvents();
			PrintDocument doc = new PrintDocument();
			int bandWidth = 0, rowHeight = grid.GetCellBounds(0, 0).Height;
			for (int c = 0; c < 12; c++) bandWidth += grid.GetCellBounds(0, c).Width;
			// IniPrint resets the print position at the start of each print run.
			doc.BeginPrint += delegate { grid.IniPrint(); };
			doc.PrintPage += delegate(object s, PrintPageEventArgs e) {
				// The page is set again before every page: half the width of all 12 columns plus
				// 10 pixels, and 50 rows high.
				grid.page = new System.Drawing.Rectangle(0, 0, bandWidth / 2 + 10, rowHeight * 50);
				grid.OnPrintPage(s, e);
			};
			// Two bands of columns; 80 rows take two pages of rows: band 0 and 1 of the first
			// rows, then band 0 and 1 of the rest.
			Assert.AreEqual(4, Pages(doc));
			f.Dispose();
		}
	}
}
