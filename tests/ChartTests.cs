/*
 * Drives the main window's chart through its toolbar buttons and checks Graph's series, values,
 * scale and drawn pixels against totals that the example database computes itself. A second
 * fixture feeds Graph and DwgItem small tables directly, to check running totals, scale rules,
 * added series and bar drawing. Each app-driven test starts the form with Start, selects a node
 * and then clicks a chart button, because the chart is built from the node selected at click time.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FennoVik;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class ChartTests : AppFixture
	{
		/// <summary>
		/// Pixels of the first series' colour in the chart drawn on a bitmap.
		/// </summary>
		int Drawn()
		{
			// Only exact ARGB matches are counted, so blended edge pixels are left out; more than
			// 100 matches is enough to show that series 0 was drawn.
			int n = 0;
			using (Bitmap b = new Bitmap(400, 300))
			{
				using (Graphics g = Graphics.FromImage(b)) graph.DrawChart(g, new Rectangle(0, 0, 400, 300));
				int c = graph.DrawingItem[0].Color.ToArgb();
				for (int x = 0; x < b.Width; x++)
					for (int y = 0; y < b.Height; y++)
						if (b.GetPixel(x, y).ToArgb() == c) n++;
			}
			return n;
		}

		[TestCase("toolButtonBar", Graph.enumTypeView.viewBar, 3)]
		[TestCase("toolButtonLine", Graph.enumTypeView.viewLine, 3)]
		[TestCase("toolButtonArea", Graph.enumTypeView.viewArea, 3)]
		[TestCase("toolButtonPie", Graph.enumTypeView.viewPie, 0)]
		[TestCase("toolButtonHBar", Graph.enumTypeView.viewHBar, 5)]
		public void ChartButtonDrawsNodeChildren(string button, Graph.enumTypeView view, int xLabels)
		{
			Start("sales.trees");
			// Root.Nodes[1] is North, as the title "sales - North" confirms; its three children
			// become the three values of one series.
			Select(Root.Nodes[1]);
			Click(button);
			Assert.AreEqual(view, graph.TypeView);
			Assert.IsFalse(graph.DGrid.dataGrid.Visible);
			Assert.AreEqual("sales - North", graph.StrTitle);
			Assert.AreEqual(1, graph.NSer);
			Assert.AreEqual(3, graph.NVal);
			Assert.AreEqual("North", graph.LabelSer(0));
			Assert.AreEqual("Pears", graph.LabelVal(1));
			Assert.AreEqual(Sum("North", "Pears"), graph.Val(0, 1), 1e-9);
			// The scale runs from 0 to 2000: VMin 0 plus 4 steps of 500.
			Assert.AreEqual(new double[] {0, 500, 4}, new double[] {graph.VMin, graph.VStep, graph.NStep});
			Assert.Greater(Drawn(), 100);
			// Pie draws no axis labels; the horizontal bar gives 5, which matches NStep + 1 marks
			// on the 0..2000 scale, and the other views give one label per value, 3.
			Assert.AreEqual(xLabels, graph.XAxis.aLabel.Count);
		}

		[Test]
		public void CheckedNodesAddSeriesInOrder()
		{
			Start("sales.trees");
			Select(Root.Nodes[1]);
			Click("toolButtonBar");
			// Checked nodes come first, in the order they were checked (South, then East), and the
			// selected North comes last, not in tree order.
			Root.Nodes[2].Checked = true;
			Root.Nodes[0].Checked = true;
			// Lets the check events reach the chart before the series are counted.
			Application.DoEvents();
			Assert.AreEqual(3, graph.NSer);
			Assert.AreEqual(new[] {"South", "East", "North"}, new[] {graph.LabelSer(0), graph.LabelSer(1), graph.LabelSer(2)});
			// Series 1 is East and value 2 is its third child, Plums.
			Assert.AreEqual(Sum("East", "Plums"), graph.Val(1, 2), 1e-9);
			Click("toolButtonDetail");
			Assert.IsTrue(graph.DGrid.dataGrid.Visible);
		}

		[Test]
		public void PivotChartMakesNodeSeriesOverKeys()
		{
			Start("pivot.trees");
			Select(Root.Nodes[1]);
			Click("toolButtonLine");
			Assert.AreEqual(1, graph.NSer);
			Assert.AreEqual("North", graph.LabelSer(0));
			Assert.AreEqual(4, graph.NVal);
			Assert.AreEqual("Apr", graph.LabelVal(3));
			// Each month key of the pivot becomes a value, so North has four values, Jan to Apr,
			// with Apr at index 3.
			Assert.AreEqual(Sum("North", null, "Apr"), graph.Val(0, 3), 1e-9);
			// A pivot with a single key gives the node one value, labelled by that key.
			DataTable t = new DataTable("jan");
			t.Columns.Add("Region");
			t.Columns.Add("Month");
			t.Columns.Add("Amount", typeof(double));
			t.Rows.Add("North", "Jan", 5.0);
			t.Rows.Add("South", "Jan", 3.0);
			// The second argument asks for a pivot, so Month becomes the key and each Region
			// becomes a node.
			gc.Import(t, true);
			Select(Root.Nodes[1]);
			Click("toolButtonBar");
			Assert.AreEqual(1, graph.NVal);
			Assert.AreEqual("Jan", graph.LabelVal(0));
			// 3.0 is the South row, so Nodes[1] is South in this tree.
			Assert.AreEqual(3.0, graph.Val(0, 0));
		}

		[Test]
		public void ChartTakesWholeNumbersAndEmptyCells()
		{
			Start("sales.trees");
			Click("toolButtonBar");
			DataTable t = new DataTable();
			t.Columns.Add("Label");
			t.Columns.Add("N", typeof(int));
			t.Rows.Add("x", 3);
			t.Rows.Add("y", DBNull.Value);
			gcg.SetDS(t);
			// The int 3 is read as a double, and DBNull is read as 0.
			Assert.AreEqual(new double[] {3, 0}, new double[] {graph.Val(0, 0), graph.Val(0, 1)});
			// With Swap set, the rows become series: row "y" is now series 1, and its value 0 is
			// at Val(1, 0).
			gcg.Swap = true;
			gcg.SetDS(t);
			Assert.AreEqual(new double[] {3, 0}, new double[] {graph.Val(0, 0), graph.Val(1, 0)});
		}
	}

	[TestFixture]
	public class GraphRuleTests
	{
		/// <summary>
		/// Each array is one column s0, s1 and so on; the row count comes from the first array, so
		/// every array must be at least that long.
		/// </summary>
		static DataTable Table(params double[][] series)
		{
			DataTable t = new DataTable();
			for (int s = 0; s < series.Length; s++) t.Columns.Add("s" + s, typeof(double));
			for (int r = 0; r < series[0].Length; r++)
			{
				DataRow row = t.NewRow();
				for (int s = 0; s < series.Length; s++) row[s] = series[s][r];
				t.Rows.Add(row);
			}
			return t;
		}
		/// <summary>
		/// Gives prefix0, prefix1 and so on, used as the series and value names.
		/// </summary>
		static ArrayList Labels(string prefix, int n)
		{
			ArrayList a = new ArrayList();
			for (int i = 0; i < n; i++) a.Add(prefix + i);
			return a;
		}

		[Test]
		public void IncrementalGivesRunningTotals()
		{
			Graph g = new Graph();
			g.SetDatatable(Table(new double[] {1, 2, 3}), Labels("s", 1), Labels("v", 3));
			Assert.AreEqual(2, g.Val(0, 1));
			// Turning Incremental on changes Val without another SetDatatable: 1, then 1 + 2 = 3,
			// then 1 + 2 + 3 = 6.
			g.Incremental = true;
			Assert.AreEqual(3, g.Val(0, 1));
			Assert.AreEqual(6, g.Val(0, 2));
		}

		[Test]
		public void ScaleCoversNegativesAndStackedSums()
		{
			Graph g = new Graph();
			// s0 is {10, -20} and s1 is {15, -5}; the range -20..15 is covered by -20 plus 4 steps
			// of 10, up to 20.
			g.SetDatatable(Table(new double[] {10, -20}, new double[] {15, -5}), Labels("s", 2), Labels("v", 2));
			Assert.AreEqual(new double[] {-20, 10, 4}, new double[] {g.VMin, g.VStep, g.NStep});
			// The stacked sums are 25 and -25, so after AdjScale the range becomes -30 plus 6
			// steps of 10, up to 30; VWidth is that span, 6 × 10 = 60.
			g.Sum = true;
			g.AdjScale();
			Assert.AreEqual(new double[] {-30, 10, 6}, new double[] {g.VMin, g.VStep, g.NStep});
			Assert.AreEqual(60, g.VWidth);
		}

		[Test]
		public void AddSerKeepsEarlierSeries()
		{
			Graph g = new Graph();
			g.ResetCol();
			g.SetDatatable(Table(new double[] {1, 2}), Labels("a", 1), Labels("v", 2));
			// AddSer keeps a0; the next SetDatatable fills a new slot and the one after replaces
			// it, so b0 is gone and c0 is series 1.
			g.AddSer();
			g.SetDatatable(Table(new double[] {3, 4, 5}), Labels("b", 1), Labels("w", 3));
			g.SetDatatable(Table(new double[] {6, 7, 8}), Labels("c", 1), Labels("x", 3));
			Assert.AreEqual(2, g.NSer);
			Assert.AreEqual(new[] {"a0", "c0"}, new[] {g.LabelSer(0), g.LabelSer(1)});
			// NVal follows the longer table; a0 has only two values, so its third reads as 0.
			Assert.AreEqual(3, g.NVal);
			Assert.AreEqual(0, g.Val(0, 2));
			Assert.AreEqual(8, g.Val(1, 2));
			Assert.GreaterOrEqual(g.DrawingItem.Count, 3);
		}

		[Test]
		public void DrawBarNormalisesNegativeWidth()
		{
			using (Bitmap b = new Bitmap(20, 10))
			{
				DwgItem d = new DwgItem();
				d.Color = Color.Red;
				// A width of -10 starting at x 15 covers x 5 to 15, so (10, 5) is red and (2, 5),
				// outside it, is not.
				using (Graphics g = Graphics.FromImage(b)) d.DrawBar(g, new Rectangle(15, 0, -10, 10));
				Assert.AreEqual(Color.Red.ToArgb(), b.GetPixel(10, 5).ToArgb());
				Assert.AreNotEqual(Color.Red.ToArgb(), b.GetPixel(2, 5).ToArgb());
			}
		}
	}
}
