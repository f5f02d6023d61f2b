/*
 * Checks the chart's settings pane: which CtrlCfg panes show for each view, how PropertyEdit
 * stacks them, and that a text box, check box or pen list changes the Graph at once. Pane and Call
 * reach private fields and handlers by reflection, so renaming a designer field breaks these
 * tests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FennoVik;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class ConfigTests : AppFixture
	{
		Control Pane(string name)
		{
			// The panes are fields of the GControlGraph, not of the PropertyEdit that holds them.
			return Get<Control>(gcg, name);
		}

		[Test]
		public void ConfigShowsPanesOfViewAndChangesChart()
		{
			Start("sales.trees");
			Click("toolButtonBar");
			Click("toolButtonConfig");
			Assert.IsTrue(Get<PropertyEdit>(gcg, "propertyEdit1").Visible);
			Assert.IsTrue(Pane("ctrlCfgBar1").Visible);
			Assert.IsFalse(Pane("ctrlCfgPie1").Visible);
			Assert.IsFalse(Pane("ctrlCfgGrid1").Visible);
			// UpdCtrls places the visible panes one under another, starting at the scroll
			// position, so the bar pane starts at 0 and the title pane begins at its bottom.
			Assert.AreEqual(0, Pane("ctrlCfgBar1").Top);
			Assert.AreEqual(Pane("ctrlCfgBar1").Bottom, Pane("ctrlCfgTitle1").Top);
			Get<CheckBox>(Pane("ctrlCfgBar1"), "cb3D").Checked = true;
			Assert.IsTrue(graph.Is3D);
			// Switching the view while the settings pane is open swaps in that view's pane without
			// another Config click.
			Click("toolButtonPie");
			Assert.IsTrue(Pane("ctrlCfgPie1").Visible);
			Assert.IsFalse(Pane("ctrlCfgBar1").Visible);
			Get<CheckBox>(Pane("ctrlCfgPie1"), "cbLegend").Checked = true;
			Assert.IsTrue(graph.ShowLegend);
			// A second click turns the settings pane off again.
			Click("toolButtonConfig");
			Assert.IsFalse(Get<PropertyEdit>(gcg, "propertyEdit1").Visible);
		}

		[Test]
		public void ScaleBoxesTakeDigitsAndNStepOfAtLeastOne()
		{
			Start("sales.trees");
			Click("toolButtonBar");
			Control bar = Pane("ctrlCfgBar1");
			TextBox nStep = Get<TextBox>(bar, "txtNStep");
			// A count of 0 is raised to 1 and written back into the box.
			nStep.Text = "0";
			Assert.AreEqual(1, graph.NStep);
			Assert.AreEqual("1", nStep.Text);
			// Boxes cleared with backspace: an empty count is below 1, an empty minimum or step is 0.
			nStep.Text = "";
			Assert.AreEqual(1, graph.NStep);
			Get<TextBox>(bar, "txtVMin").Text = "";
			Assert.AreEqual(0, graph.VMin);
			Get<TextBox>(bar, "txtVStep").Text = "";
			Assert.AreEqual(0, graph.VStep);
			Get<TextBox>(bar, "txtVStep").Text = "300";
			Assert.AreEqual(300, graph.VStep);
			KeyPressEventArgs letter = new KeyPressEventArgs('a');
			// Handled true means the key is dropped, so letters never reach the box while digits
			// do.
			Call(bar, "txtVMin_KeyPress", bar, letter);
			Assert.IsTrue(letter.Handled);
			KeyPressEventArgs digit = new KeyPressEventArgs('7');
			Call(bar, "txtVMin_KeyPress", bar, digit);
			Assert.IsFalse(digit.Handled);
		}

		[Test]
		public void FirstPenEntryHidesGridLines()
		{
			Start("sales.trees");
			Click("toolButtonBar");
			Click("toolButtonConfig");
			ComboBox pens = Get<ControlPen>(Pane("ctrlCfgFrame1"), "controlPenH").cboBoxPen;
			// Index 2 is a dashed pen that shows the horizontal grid lines; index 0 hides them.
			pens.SelectedIndex = 2;
			Assert.IsTrue(graph.FrameItem.HPenVisible);
			Assert.AreEqual(System.Drawing.Drawing2D.DashStyle.Dash, graph.FrameItem.HPen.DashStyle);
			pens.SelectedIndex = 0;
			Assert.IsFalse(graph.FrameItem.HPenVisible);
			// An owner-drawn list that has no item to draw asks with index -1.
			Control colors = Pane("ctrlCfgColors1");
			// No assertion follows: the test passes if the handler returns, and an exception would
			// come out of Invoke and fail the test.
			using (Bitmap b = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(b))
				Call(colors, "listBoxColors_DrawItem", colors, new DrawItemEventArgs(g, colors.Font, new Rectangle(0, 0, 10, 10), -1, DrawItemState.None));
		}
	}

	[TestFixture]
	public class FillStyleTests
	{
		Bitmap Fill(DwgItem.enumDwgStyle style)
		{
			// Red is Color and Blue is Color2, each style filled over a 40 by 40 square.
			DwgItem d = new DwgItem();
			d.Color = Color.Red;
			d.Color2 = Color.Blue;
			d.DwgStyle = style;
			Bitmap b = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(b)) d.DrawBar(g, new Rectangle(0, 0, 40, 40));
			return b;
		}
		/// <summary>
		/// Loose thresholds let gradient ends count as their colour even when they are not pure.
		/// </summary>
		static bool Reddish(Color c) {return c.R > 200 && c.B < 60;}
		static bool Bluish(Color c) {return c.B > 200 && c.R < 60;}

		[Test]
		public void EachStyleFillsItsWay()
		{
			Bitmap b = Fill(DwgItem.enumDwgStyle.Solid);
			Assert.IsTrue(Reddish(b.GetPixel(0, 0)) && Reddish(b.GetPixel(39, 39)));
			b = Fill(DwgItem.enumDwgStyle.GradH);
			// GradH runs from red at the left to blue at the right, and the bottom-left pixel is
			// still red, so the colour changes only along x; GradV does the same along y.
			Assert.IsTrue(Reddish(b.GetPixel(0, 20)) && Bluish(b.GetPixel(39, 20)) && Reddish(b.GetPixel(0, 39)));
			b = Fill(DwgItem.enumDwgStyle.GradV);
			Assert.IsTrue(Reddish(b.GetPixel(20, 0)) && Bluish(b.GetPixel(20, 39)) && Reddish(b.GetPixel(39, 0)));
			b = Fill(DwgItem.enumDwgStyle.GradHCenter);
			// The centre styles are red at both edges and blue in the middle.
			Assert.IsTrue(Reddish(b.GetPixel(0, 20)) && Bluish(b.GetPixel(20, 20)) && Reddish(b.GetPixel(39, 20)));
			b = Fill(DwgItem.enumDwgStyle.GradVCenter);
			Assert.IsTrue(Reddish(b.GetPixel(20, 0)) && Bluish(b.GetPixel(20, 20)) && Reddish(b.GetPixel(20, 39)));
		}
	}
}
