using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The chart surface: holds the series (the columns of the tables it is given, one value per
	/// row), lays out and draws the chart parts of the current view, or shows the grid in browse view.
	/// </summary>
	public class Graph : System.Windows.Forms.UserControl
	{
		public enum enumTypeView {viewBrowse, viewBar, viewLine, viewArea, viewPie, viewHBar}
		private static Color[] palette = {Color.RoyalBlue, Color.Orange, Color.SeaGreen, Color.Crimson, Color.MediumPurple,
			Color.Goldenrod, Color.Teal, Color.SaddleBrown, Color.HotPink, Color.SlateGray};

		public bool Incremental;
		public bool Is3D;
		public bool ShowTab;
		public bool ShowVertTab;
		public bool Sum;
		public double VMin;
		public double VStep;
		public double NStep;
		public int SerStart;
		public int ValStart;
		public int X3d = 12;
		public int Y3d = 8;
		/// <summary>
		/// One fill a series, and in pie view one a value; it grows with the data.
		/// </summary>
		public BindingList<DwgItem> DrawingItem = new BindingList<DwgItem>();

		public GTitle title;
		public GBack background;
		public GFrame FrameItem;
		public GXAxis XAxis;
		public GYAxis YAxis;
		public GDataGrid DGrid;
		public GLegend legend;
		public GTable table;
		private GrfxElement[] charts;

		private enumTypeView typeView;
		private ArrayList series = new ArrayList();
		private ArrayList serLabels = new ArrayList();
		private ArrayList valLabels = new ArrayList();
		private int serBase;
		private Rectangle plot;
		private bool printHooked;
		private bool toPrinter;

		public Graph()
		{
			title = new GTitle(this);
			background = new GBack(this);
			FrameItem = new GFrame(this);
			XAxis = new GXAxis(this);
			YAxis = new GYAxis(this);
			legend = new GLegend(this);
			table = new GTable(this);
			DGrid = new GDataGrid(this);
			charts = new GrfxElement[] {DGrid, new GBar(this), new GLine(this), new GArea(this), new GPie(this), new GHBar(this)};
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			AddItems(palette.Length);
		}

		public enumTypeView TypeView
		{
			get {return typeView;}
			set {typeView=value;}
		}
		public string StrTitle
		{
			get {return title.Text;}
			set {title.Text=value;}
		}
		public bool ShowLegend
		{
			get {return legend.Show;}
			set {legend.Show=value;}
		}

		#region Data
		public int NSer {get {return series.Count;}}
		public int NVal {get {return valLabels.Count;}}
		public int NValAll {get {return valLabels.Count;}}
		public double VWidth {get {return NStep*VStep;}}

		/// <summary>
		/// With Incremental, the running total of the series up to idx.
		/// </summary>
		public double Val(int ser, int idx)
		{
			double[] v = (double[])series[ser];
			if (!Incremental) return idx < v.Length ? v[idx] : 0;
			double s = 0;
			for (int i = 0; i <= idx && i < v.Length; i++) s += v[i];
			return s;
		}
		public string LabelSer(int i) {return serLabels[i].ToString();}
		public string LabelVal(int i) {return valLabels[i].ToString();}

		/// <summary>
		/// Each column of t becomes a series, placed after those kept by AddSer; rows are values.
		/// </summary>
		public void SetDatatable(DataTable t, ArrayList serLab, ArrayList valLab)
		{
			series.RemoveRange(serBase, series.Count - serBase);
			serLabels.RemoveRange(serBase, serLabels.Count - serBase);
			for (int c = 0; c < t.Columns.Count; c++)
			{
				double[] v = new double[t.Rows.Count];
				for (int r = 0; r < t.Rows.Count; r++)
					if (t.Rows[r][c] != DBNull.Value) v[r] = Convert.ToDouble(t.Rows[r][c]);
				series.Add(v);
				serLabels.Add(serLab[c]);
			}
			if (serBase == 0 || valLab.Count > valLabels.Count) valLabels = valLab;
			AddItems(Math.Max(NSer, NVal) - DrawingItem.Count);
			AdjScale();
		}
		public void ResetCol()
		{
			series.Clear();
			serLabels.Clear();
			valLabels = new ArrayList();
			serBase = 0;
		}
		/// <summary>
		/// The next SetDatatable adds its series after the present ones.
		/// </summary>
		public void AddSer()
		{
			serBase = series.Count;
		}
		public void ResetData()
		{
			ResetCol();
			Invalidate();
		}
		private void AddItems(int n)
		{
			for (int i = 0; i < n; i++)
			{
				DwgItem d = new DwgItem();
				d.color1 = palette[DrawingItem.Count % palette.Length];
				d.color2 = ControlPaint.LightLight(d.color1);
				DrawingItem.Add(d);
			}
		}
		#endregion

		#region Scale
		/// <summary>
		/// A round step (1, 2 or 5 times a power of ten) giving about five steps from VMin, at or
		/// below 0 and the lowest value, to the highest value (stacked totals with Sum).
		/// </summary>
		public void AdjScale()
		{
			double min = 0, max = 0;
			for (int idx = 0; idx < NVal; idx++)
			{
				double pos = 0, neg = 0;
				for (int ser = 0; ser < NSer; ser++)
				{
					double v = Val(ser, idx);
					if (Sum) { if (v > 0) pos += v; else neg += v; }
					else { pos = Math.Max(pos, v); neg = Math.Min(neg, v); }
				}
				max = Math.Max(max, pos);
				min = Math.Min(min, neg);
			}
			if (max - min <= 0) { VMin = 0; VStep = 1; NStep = 1; return; }
			double raw = (max - min) / 5;
			double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double n = raw / mag;
			n = n <= 1 ? 1 : n <= 2 ? 2 : n <= 5 ? 5 : 10;
			VStep = mag < 1 ? n / Math.Round(1 / mag) : n * mag;
			VMin = Math.Floor(min / VStep) * VStep;
			NStep = Math.Max(1, Math.Ceiling((max - VMin) / VStep - 1e-9));
		}
		/// <summary>
		/// The middle of band i of n of the plot, from the top.
		/// </summary>
		public float LabelToY(int i, int n)
		{
			return plot.Top + (i + 0.5f) * plot.Height / n;
		}
		/// <summary>
		/// The plot's height for v, kept inside the plot.
		/// </summary>
		public int ValToY(double v)
		{
			double y = plot.Bottom - (v - VMin) * plot.Height / VWidth;
			return (int)Math.Max(plot.Top, Math.Min(plot.Bottom, y));
		}
		/// <summary>
		/// The left edge of value idx's band.
		/// </summary>
		public int ValToX(int idx)
		{
			return plot.X + idx * plot.Width / Math.Max(1, NVal);
		}
		/// <summary>
		/// Where bars and areas start: 0, or the end of the scale nearest to it.
		/// </summary>
		public double BaseVal
		{
			get {return Math.Max(VMin, Math.Min(0, VMin + VWidth));}
		}
		#endregion

		#region Drawing
		/// <summary>
		/// The grid shows only with a table: Mono's DataGrid throws when an empty one loses focus.
		/// </summary>
		public void UpdateCtrl()
		{
			DGrid.Visible = typeView == enumTypeView.viewBrowse && DGrid.DataSource != null;
			if (typeView == enumTypeView.viewBrowse)
			{
				Rectangle r = ClientRectangle;
				DGrid.CalcFrame(null, ref r);
			}
			Invalidate();
		}
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (DGrid != null) UpdateCtrl();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (typeView != enumTypeView.viewBrowse) DrawChart(e.Graphics, ClientRectangle);
		}

		/// <summary>
		/// Title on top, legend right, table and X axis at the bottom, Y axis left, the frame's 3D
		/// depth, then the chart in what is left.
		/// </summary>
		public void DrawChart(Graphics g, Rectangle r)
		{
			if (VStep <= 0) AdjScale();
			bool axes = typeView != enumTypeView.viewPie;
			legend.Column = axes;
			table.Show = ShowTab && typeView != enumTypeView.viewHBar;
			background.CalcFrame(g, ref r);
			r.Inflate(-5, -5);
			title.CalcFrame(g, ref r);
			legend.CalcFrame(g, ref r);
			if (axes)
			{
				table.CalcFrame(g, ref r);
				XAxis.CalcFrame(g, ref r);
				YAxis.CalcFrame(g, ref r);
				FrameItem.CalcFrame(g, ref r);
			}
			plot = r;
			GrfxElement chart = charts[(int)typeView];
			chart.CalcFrame(g, ref r);
			background.Draw(g, plot);
			title.Draw(g, plot);
			if (axes) FrameItem.Draw(g, plot);
			chart.Draw(g, plot);
			if (axes)
			{
				YAxis.Draw(g, plot);
				XAxis.Draw(g, plot);
				table.Draw(g, plot);
			}
			legend.Draw(g, plot);
		}
		#endregion

		#region Printing
		/// <summary>
		/// Renders the current view into the preview's document; with print true the document also
		/// goes to the printer.
		/// </summary>
		public void Print(bool print)
		{
			PPreviewControl pv = Util.GRControlObj.pPreviewControl1;
			if (!printHooked)
			{
				pv.printDocument1.BeginPrint += new PrintEventHandler(doc_BeginPrint);
				pv.printDocument1.PrintPage += new PrintPageEventHandler(doc_PrintPage);
				printHooked = true;
			}
			pv.printPreviewControl1.InvalidatePreview();
			if (!print) return;
			// Mono's preview leaves its own controller on the document, which prints nothing.
			pv.printDocument1.PrintController = new StandardPrintController();
			toPrinter = true;
			try {pv.printDocument1.Print();}
			finally {toPrinter = false;}
		}
		private void doc_BeginPrint(object sender, PrintEventArgs e)
		{
			if (typeView == enumTypeView.viewBrowse) DGrid.dataGrid.IniPrint();
		}
		/// <summary>
		/// On a printer's page libgdiplus clips away text drawn in a layout rectangle, so there the
		/// page is drawn on a bitmap of twice its size, which goes to the printer.
		/// </summary>
		private void doc_PrintPage(object sender, PrintPageEventArgs e)
		{
			if (!toPrinter)
			{
				PrintPage(sender, e);
				return;
			}
			using (Bitmap b = new Bitmap(e.PageBounds.Width * 2, e.PageBounds.Height * 2))
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				g.ScaleTransform(2, 2);
				PrintPageEventArgs p = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
				PrintPage(sender, p);
				e.HasMorePages = p.HasMorePages;
				e.Graphics.DrawImage(b, e.PageBounds);
			}
		}
		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			if (typeView == enumTypeView.viewBrowse)
			{
				DGrid.dataGrid.page = e.MarginBounds;
				DGrid.dataGrid.OnPrintPage(sender, e);
			}
			else
			{
				DrawChart(e.Graphics, e.MarginBounds);
				Invalidate();
			}
		}
		#endregion
	}
}
