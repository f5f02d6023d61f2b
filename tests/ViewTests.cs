/*
 * Checks the grid views of a report: the group view of a node's children with a total row, the
 * outline of all levels, the pivot report's column per key, and DBDoc filling its table on its
 * own. Expected totals are computed again from the example database with Sum.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FennoVik;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class ViewTests : AppFixture
	{
		[Test]
		public void GroupShowsChildrenThenTotal()
		{
			Start("sales.trees");
			TreeNode north = Root.Nodes[1];
			Select(north);
			Click("toolButtonSynt");
			// North's three products come first, then a fourth total row whose label is empty.
			Assert.AreEqual(4, Grid.Rows.Count);
			Assert.AreEqual("Apples", Grid.Rows[0][0]);
			Assert.AreEqual(Sum("North", "Apples"), (double)Grid.Rows[0][1], 1e-9);
			Assert.AreEqual(DBNull.Value, Grid.Rows[3][0]);
			Assert.AreEqual(Sum("North", null), (double)Grid.Rows[3][1], 1e-9);
			// Charts take the same rows without the total.
			Click("toolButtonBar");
			// Filter with false returns only the three child rows.
			Assert.AreEqual(3, tree.Filter(north, 0, false).Rows.Count);
		}

		[Test]
		public void TreeShowsOutlineOfDescendants()
		{
			Start("sales.trees");
			Click("toolButtonTree");
			// Each level adds a label column and an amount column numbered by its level; Amount1
			// is captioned plain Amount.
			Assert.AreEqual(new[] {"Region", "Amount0", "Product", "Amount1"}, new[] {Grid.Columns[0].ColumnName, Grid.Columns[1].ColumnName, Grid.Columns[2].ColumnName, Grid.Columns[3].ColumnName});
			Assert.AreEqual("Amount", Grid.Columns[3].Caption);
			Assert.AreEqual(9, Grid.Rows.Count);
			Assert.AreEqual("East", Grid.Rows[0]["Region"]);
			Assert.AreEqual(Sum("East", null), (double)Grid.Rows[0]["Amount0"], 1e-9);
			// A product row leaves its parent's Region column empty.
			Assert.AreEqual(DBNull.Value, Grid.Rows[1]["Region"]);
			Assert.AreEqual("Pears", Grid.Rows[1]["Product"]);
			Assert.AreEqual(Sum("East", "Pears"), (double)Grid.Rows[1]["Amount1"], 1e-9);
			Assert.AreEqual(PDataGrid.GridStyles.Tree, graph.DGrid.dataGrid.GridStyle);
		}

		[Test]
		public void PivotReportHasColumnPerKey()
		{
			Start("pivot.trees");
			Assert.AreEqual("pivot", Root.Text);
			double[] south = (double[])Root.Nodes[2].Tag;
			Assert.AreEqual(4, south.Length);
			Assert.AreEqual(Sum("South", null, "Jan"), south[0], 1e-9);
			// South has no April sales, so its fourth key total is 0 rather than missing.
			Assert.AreEqual(0, south[3]);
			Select(Root.Nodes[1]);
			Assert.AreEqual(new[] {"Product", "Jan", "Feb", "Mar", "Apr"}, new[] {Grid.Columns[0].ColumnName, Grid.Columns[1].ColumnName, Grid.Columns[2].ColumnName, Grid.Columns[3].ColumnName, Grid.Columns[4].ColumnName});
			Click("toolButtonSynt");
			Assert.AreEqual(Sum("North", "Plums", "Feb"), (double)Grid.Rows[2]["Feb"], 1e-9);
			Select(Root);
			Click("toolButtonTree");
			// Region and four months, then Product and four months numbered 1, make ten columns;
			// Apr1 is April at the product level.
			Assert.AreEqual(10, Grid.Columns.Count);
			Assert.AreEqual(Sum("East", "Pears", "Apr"), (double)Grid.Rows[1]["Apr1"], 1e-9);
		}

		[Test]
		public void PivotKeyLeftOutByQueryGetsZeroColumn()
		{
			DBDoc d = new DBDoc();
			d.Open("pivot.trees");
			d.Sql += " WHERE Sales.Month <> 'Apr'";
			// FillDS reports success with the string "OK".
			Assert.AreEqual("OK", d.FillDS());
			// The database is closed again once the rows are read.
			foreach (string fd in Directory.GetFiles("/proc/self/fd"))
				Assert.IsFalse((Mono.Unix.UnixPath.TryReadLink(fd) ?? "").EndsWith("sales.db"));
			// Apr is still a key even though no kept row has it, and every row's Apr value is 0.
			Assert.AreEqual(4, d.NValCol);
			Assert.AreEqual("Apr", d.ValColName(3));
			foreach (DataRow r in d.DTab.Rows) Assert.AreEqual(0.0, r["Apr"]);
			Assert.AreEqual(Sum("East", "Apples", "Jan"), (double)d.DTab.Rows[0]["Jan"], 1e-9);
			// A pivot field named without its table takes its keys from the report's own tables.
			d.Open("pivot.trees");
			d.GetField(2).Name = "Month";
			Assert.AreEqual("OK", d.FillDS());
			Assert.AreEqual(4, d.NValCol);
			Assert.AreEqual(Sum("East", "Apples", "Jan"), (double)d.DTab.Rows[0]["Jan"], 1e-9);
		}
	}
}
