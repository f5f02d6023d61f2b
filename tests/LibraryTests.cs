/*
 * Covers the report features around the chart: the files view, the About box, building trees from
 * a table or a filtered report, saving and reopening a report, COM registration, the user dialog
 * and the shadowed label. Most tests start the main window through AppFixture and read the tree
 * from Root, whose Tag holds a node's totals as a double array.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FennoVik;
using Microsoft.Win32;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class LibraryTests : AppFixture
	{
		/// <summary>
		/// The list is sorted so the test does not depend on the order in which the folder lists
		/// its files.
		/// </summary>
		static string[] Sorted(ListBox l)
		{
			string[] a = new string[l.Items.Count];
			l.Items.CopyTo(a, 0);
			Array.Sort(a);
			return a;
		}

		[Test]
		public void FilesViewListsReportsAndOpensChosenOne()
		{
			Start("sales.trees");
			Click("toolButtonFiles");
			// View 1 is the files list; opening a report, or pressing Back, returns to view 0.
			Assert.AreEqual(1, grc.View);
			ListBox files = Get<ListBox>(grc, "listFiles");
			Assert.AreEqual(new[] {"pivot.trees", "sales.trees"}, Sorted(files));
			files.SelectedItem = "pivot.trees";
			// The handler is called by reflection, as a double-click would call it, after setting
			// the selection it reads.
			Call(grc, "listFiles_DoubleClick", files, EventArgs.Empty);
			Assert.AreEqual(0, grc.View);
			Assert.AreEqual("pivot", Root.Text);
			Click("toolButtonFiles");
			Get<Button>(grc, "btnBack").PerformClick();
			Assert.AreEqual(0, grc.View);
		}

		[Test]
		public void AboutShowsItsBox()
		{
			Start(null);
			// Clears the boxes earlier tests closed, so only the box from this click is looked
			// for.
			Closed.Clear();
			// The About box is modal, so Click returns only after the fixture's timer has closed
			// it and recorded its type name.
			Click("toolButtonAbout");
			Assert.Contains("AboutBox", Closed);
		}

		/// <summary>
		/// Four sales rows: North 5 and 7, South 3 and 2, 17 in all.
		/// </summary>
		static string SalesXml()
		{
			DataSet ds = new DataSet();
			DataTable t = ds.Tables.Add("Sales");
			t.Columns.Add("Region");
			t.Columns.Add("Month");
			t.Columns.Add("Amount", typeof(double));
			t.Rows.Add("North", "Jan", 5.0);
			t.Rows.Add("North", "Feb", 7.0);
			t.Rows.Add("South", "Jan", 3.0);
			t.Rows.Add("South", "Feb", 2.0);
			return ds.GetXml();
		}

		[Test]
		public void OpenTableBuildsTreeWithAndWithoutPivot()
		{
			Start(null);
			// Without a pivot each column is a level, so the South node has its two months as
			// children and the root totals 17.
			grc.OpenTable(SalesXml(), false);
			Assert.AreEqual("Sales", Root.Text);
			Assert.AreEqual(2, Root.Nodes[1].Nodes.Count);
			Assert.AreEqual(17.0, ((double[])Root.Tag)[0]);
			grc.OpenTable(SalesXml(), true);
			// With a pivot the months become value columns in key order Feb, Jan: the root gets 7
			// + 2 = 9 and 5 + 3 = 8, South gets 2 and 3, and no month nodes are left.
			Assert.AreEqual(new double[] {9, 8}, (double[])Root.Tag);
			Assert.AreEqual(new double[] {2, 3}, (double[])Root.Nodes[1].Tag);
			Assert.AreEqual(0, Root.Nodes[1].Nodes.Count);
		}

		[Test]
		public void FileOpenFilterKeepsMatchingRows()
		{
			Start(null);
			// The clause is added to the report's query before the tree is built, so only North
			// remains.
			grc.FileOpenFilter("sales.trees", " WHERE Sales.Region = 'North'");
			Assert.AreEqual(1, Root.Nodes.Count);
			Assert.AreEqual(Sum("North", null), ((double[])Root.Tag)[0], 1e-9);
			// A pivot report whose query keeps no row opens as an empty tree.
			grc.FileOpenFilter("pivot.trees", " WHERE Sales.Region = 'None'");
			Assert.AreEqual(0, Root.Nodes.Count);
		}

		[Test]
		public void SaveWritesWhatOpenReadsBack()
		{
			// A unique name in the temp folder; the file is deleted as soon as it has been read
			// back, so a failing assertion leaves no file behind.
			string file = Path.Combine(Path.GetTempPath(), "saved" + Guid.NewGuid().ToString("N") + ".trees");
			DBDoc d = new DBDoc();
			d.Open("pivot.trees");
			d.Decimals = 3;
			d.BaseFields.Add(new DField("Sales.Amount", "Amount", false));
			d.Save(file);
			DBDoc e = new DBDoc();
			e.Open(file);
			File.Delete(file);
			// Every value read back must match what was written, including the Decimals and base
			// field set after Open.
			Assert.AreEqual(new object[] {d.Dsn, d.Sql, d.Out, d.OutDesc, true, 3}, new object[] {e.Dsn, e.Sql, e.Out, e.OutDesc, e.IsPivot, e.Decimals});
			Assert.AreEqual(3, e.Fields.Count);
			Assert.AreEqual("Sales.Month", e.GetField(2).Name);
			Assert.AreEqual("Amount", e.GetBaseField(0).Desc);
		}

		[Test]
		public void RegisterAddsThenRemovesControlKey()
		{
			string key = "CLSID\\{936DA01F-9ABD-4D9D-80C7-02AF85C822A3}\\Control";
			// Writes a Control subkey under the class's CLSID in the classes root of the registry
			// and then removes it, so the test needs write access there.
			GControl.RegisterFunction(typeof(GControl));
			Assert.IsNotNull(Registry.ClassesRoot.OpenSubKey(key));
			GControl.UnregisterFunction(typeof(GControl));
			Assert.IsNull(Registry.ClassesRoot.OpenSubKey(key));
		}

		[Test]
		public void FormInsUserOkGivesUserAndCode()
		{
			FormInsUser f = new FormInsUser();
			Control first = null, second = null, third = null;
			f.Shown += delegate {
				// The keyboard path: the form starts in User name, and Tab goes to Code, then OK.
				// Mono selects the start control this way once the dialog is activated.
				f.SelectNextControl(null, true, true, true, true);
				first = f.ActiveControl;
				f.SelectNextControl(first, true, true, true, true);
				second = f.ActiveControl;
				f.SelectNextControl(second, true, true, true, true);
				third = f.ActiveControl;
				f.textBoxUser.Text = "ann";
				f.TextBoxCODE.Text = "1234";
				((Button)f.AcceptButton).PerformClick();
			};
			// ShowDialog blocks until the Shown handler clicks the accept button, which closes the
			// dialog with OK.
			Assert.AreEqual(DialogResult.OK, f.ShowDialog());
			Assert.AreSame(f.textBoxUser, first);
			Assert.AreSame(f.TextBoxCODE, second);
			Assert.AreSame(f.AcceptButton, third);
			Assert.AreEqual("ann", f.textBoxUser.Text);
			Assert.AreEqual("1234", f.TextBoxCODE.Text);
			Assert.AreEqual(DialogResult.Cancel, ((Button)f.CancelButton).DialogResult);
		}

		[Test]
		public void CtrlLabelDrawsTextOverWhiteShadow()
		{
			CtrlLabel label = new CtrlLabel();
			label.Text = "Shadow";
			label.BackColor = Color.Gray;
			label.Size = new Size(80, 20);
			// Placed away from its parent's corner, it still writes in its own box.
			label.Location = new Point(100, 40);
			bool blue = false, white = false, black = false;
			using (Bitmap b = new Bitmap(80, 20))
			{
				label.DrawToBitmap(b, new Rectangle(0, 0, 80, 20));
				for (int x = 0; x < 80; x++)
					for (int y = 0; y < 20; y++)
					{
						Color c = b.GetPixel(x, y);
						blue |= c.ToArgb() == Color.DarkBlue.ToArgb();
						white |= c.ToArgb() == Color.White.ToArgb();
						black |= c.ToArgb() == Color.Black.ToArgb();
					}
			}
			Assert.IsTrue(blue && white);
			// Only the shadowed text: none in the label's plain colour.
			Assert.IsFalse(black);
		}
	}
}
