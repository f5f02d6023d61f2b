/*
 * Configuration panes and a colour picker that edit a Graph's frame and axis settings.
 * CtrlCfgFrame and CtrlCfgAxis derive from CtrlCfgPane and work through its graph field.
 * UpdateControls loads the graph's current fill and pens into the child controls, and the event
 * handlers write the user's choices back and call graph.UpdateCtrl to redraw. CtrlColor edits a
 * DwgItem's two colours and fill style through an owner-drawn combo box and colour dialogs. It
 * then refreshes the graph through its parent pane and raises Changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace FennoVik
{
#region Classes
#region CtrlCfgFrame : User control Frame (Color, Pen)
public class CtrlCfgFrame : CtrlCfgPane
{
	public FennoVik.CtrlColor ctrlColor1;
	public FennoVik.ControlPen controlPenH;
	public FennoVik.ControlPen controlPenV;
	private System.ComponentModel.IContainer components;
	
	public CtrlCfgFrame()
	{
		InitializeComponent();
		// The pen combo boxes also switch grid-line visibility. The handlers forward the event to
		// ControlPen's own handler themselves.
		controlPenH.cboBoxPen.SelectedIndexChanged += new EventHandler(cboBoxPenH_SelectedIndexChanged);
		controlPenV.cboBoxPen.SelectedIndexChanged += new EventHandler(cboBoxPenV_SelectedIndexChanged);
	}
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }
    #region Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgFrame));
      this.ctrlColor1 = new FennoVik.CtrlColor();
      this.controlPenH = new FennoVik.ControlPen();
      this.controlPenV = new FennoVik.ControlPen();
      this.SuspendLayout();
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      // 
      // ctrlColor1
      // 
      this.ctrlColor1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.ctrlColor1, "ctrlColor1");
      this.ctrlColor1.Message = "Color";
      this.ctrlColor1.Name = "ctrlColor1";
      // 
      // controlPenH
      // 
      this.controlPenH.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.controlPenH, "controlPenH");
      this.controlPenH.Message = "Hor.";
      this.controlPenH.Name = "controlPenH";
      // 
      // controlPenV
      // 
      this.controlPenV.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.controlPenV, "controlPenV");
      this.controlPenV.Message = "Vert.";
      this.controlPenV.Name = "controlPenV";
      // 
      // CtrlCfgFrame
      // 
      this.Controls.Add(this.controlPenV);
      this.Controls.Add(this.controlPenH);
      this.Controls.Add(this.ctrlColor1);
      this.Name = "CtrlCfgFrame";
      resources.ApplyResources(this, "$this");
      this.Controls.SetChildIndex(this.labelTitle, 0);
      this.Controls.SetChildIndex(this.ctrlColor1, 0);
      this.Controls.SetChildIndex(this.controlPenH, 0);
      this.Controls.SetChildIndex(this.controlPenV, 0);
      this.ResumeLayout(false);
    }
    #endregion
	/// <summary>
	/// Needs graph to be set. Loads the frame fill and both grid pens into the child controls.
	/// </summary>
	public override void UpdateControls()
	{
		base.UpdateControls ();
		ctrlColor1.dwgItem = graph.FrameItem.dwgItem;
		controlPenH.Pen = graph.FrameItem.HPen;
		controlPenV.Pen = graph.FrameItem.VPen;
	}
	void cboBoxPenH_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Index 0 of the pen list hides the horizontal grid lines and any later index shows them,
		// e.g. index 2 sets HPenVisible true. ControlPen then applies the pen choice.
		graph.FrameItem.HPenVisible = (controlPenH.cboBoxPen.SelectedIndex>0);
		controlPenH.cboBoxPen_SelectedIndexChanged(sender, e);
	}
	void cboBoxPenV_SelectedIndexChanged(object sender, EventArgs e)
	{
		// Same rule for the vertical grid lines: index 0 hides them.
		graph.FrameItem.VPenVisible = (controlPenV.cboBoxPen.SelectedIndex>0);
		controlPenV.cboBoxPen_SelectedIndexChanged(sender, e);
	}
}
#endregion
#region CtrlCfgAxis : User control AXES (Pen, Font)
public class CtrlCfgAxis : CtrlCfgPane
{
	public FennoVik.ControlPen controlPenX;
	public FennoVik.ControlPen controlPenY;
	private Button btnFontX;
	private System.ComponentModel.IContainer components;
	private Button btnFontY;
	private ImageList imageList1;
	
	public CtrlCfgAxis()
	{
		InitializeComponent();
		controlPenX.cboBoxPen.SelectedIndexChanged += new EventHandler (cboBoxPenX_SelectedIndexChanged);
		controlPenY.cboBoxPen.SelectedIndexChanged += new EventHandler (cboBoxPenY_SelectedIndexChanged);
	}
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }
	#region Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlCfgAxis));
		this.controlPenX = new FennoVik.ControlPen();
		this.controlPenY = new FennoVik.ControlPen();
		this.btnFontX = new System.Windows.Forms.Button();
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.btnFontY = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// labelTitle
		// 
		resources.ApplyResources(this.labelTitle, "labelTitle");
		// 
		// controlPenX
		// 
		this.controlPenX.BackColor = System.Drawing.Color.Transparent;
		resources.ApplyResources(this.controlPenX, "controlPenX");
		this.controlPenX.Message = "X Axis";
		this.controlPenX.Name = "controlPenX";
		// 
		// controlPenY
		// 
		this.controlPenY.BackColor = System.Drawing.Color.Transparent;
		resources.ApplyResources(this.controlPenY, "controlPenY");
		this.controlPenY.Message = "Y Axis";
		this.controlPenY.Name = "controlPenY";
		// 
		// btnFontX
		// 
		resources.ApplyResources(this.btnFontX, "btnFontX");
		this.btnFontX.ImageList = this.imageList1;
		this.btnFontX.Name = "btnFontX";
		this.btnFontX.Click += new System.EventHandler(this.btnFont_Click);
		// 
		// imageList1
		// 
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
		this.imageList1.Images.SetKeyName(0, "");
		// 
		// btnFontY
		// 
		resources.ApplyResources(this.btnFontY, "btnFontY");
		this.btnFontY.ImageList = this.imageList1;
		this.btnFontY.Name = "btnFontY";
		this.btnFontY.Click += new System.EventHandler(this.btnFontY_Click);
		// 
		// CtrlCfgAxis
		// 
		this.Controls.Add(this.btnFontX);
		this.Controls.Add(this.btnFontY);
		this.Controls.Add(this.controlPenY);
		this.Controls.Add(this.controlPenX);
		this.Name = "CtrlCfgAxis";
		resources.ApplyResources(this, "$this");
		this.Controls.SetChildIndex(this.controlPenX, 0);
		this.Controls.SetChildIndex(this.controlPenY, 0);
		this.Controls.SetChildIndex(this.labelTitle, 0);
		this.Controls.SetChildIndex(this.btnFontY, 0);
		this.Controls.SetChildIndex(this.btnFontX, 0);
		this.ResumeLayout(false);
	}
	#endregion
	/// <summary>
	/// Edits the X-axis label font and colour. The dialog starts from the current values, and the
	/// graph changes and redraws only when the user presses OK.
	/// </summary>
	void btnFont_Click(object sender, EventArgs e)
	{
		FontDialog dlgFont = new FontDialog();
		dlgFont.ShowColor = true;
		dlgFont.Font = graph.XAxis.font;
		dlgFont.Color = graph.XAxis.TxtColor;
		if (dlgFont.ShowDialog(this) == DialogResult.OK)
		{
			graph.XAxis.font = dlgFont.Font;
			graph.XAxis.TxtColor = dlgFont.Color;
			graph.UpdateCtrl();
		}
	}
	/// <summary>
	/// Same flow as btnFont_Click, for the Y axis.
	/// </summary>
	void btnFontY_Click(object sender, EventArgs e)
	{
		FontDialog dlgFont = new FontDialog();
		dlgFont.ShowColor = true;
		dlgFont.Font = graph.YAxis.font;
		dlgFont.Color = graph.YAxis.TxtColor;
		if (dlgFont.ShowDialog(this) == DialogResult.OK)
		{
			graph.YAxis.font = dlgFont.Font;
			graph.YAxis.TxtColor = dlgFont.Color;
			graph.UpdateCtrl();
		}
	}
	void cboBoxPenX_SelectedIndexChanged(object sender, EventArgs e)
	{
	}
	void cboBoxPenY_SelectedIndexChanged(object sender, EventArgs e)
	{
	}
	/// <summary>
	/// Needs graph to be set. Shows the current X and Y axis pens in the two pen controls.
	/// </summary>
	public override void UpdateControls()
	{
		base.UpdateControls ();
		controlPenX.Pen = graph.XAxis.AxPen;
		controlPenY.Pen = graph.YAxis.AxPen;
	}
	
}
#endregion
#endregion
#region CtrlColor : Color custom - Color - Style
#region Class CtrlColor
public class CtrlColor : System.Windows.Forms.UserControl
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
	public event ChangedEventHandler Changed;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label label1;
	[Category("Varie")]
	public string Message
	{
		get { return label1.Text; }
		set { label1.Text=value; }
	}
	/// <summary>
	/// Fill being edited. Panes such as CtrlCfgFrame assign the graph's own item here in their
	/// UpdateControls.
	/// </summary>
	public DwgItem dwgItem = new DwgItem();
	private System.Windows.Forms.ImageList imageList1;
	public System.Windows.Forms.ComboBox comboBox1;
	public System.Windows.Forms.Button btnColor2;
	public System.Windows.Forms.Button btnColorBase;
	public CtrlColor()
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		// Default colours shown until a pane assigns its own item.
		dwgItem.color1 = Color.Yellow;
		dwgItem.color2 = Color.Pink;
		this.Paint += new PaintEventHandler(label_Paint);
	}
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
        if (components != null)
          components.Dispose();
      base.Dispose(disposing);
    }
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlColor));
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.comboBox1 = new System.Windows.Forms.ComboBox();
		this.btnColor2 = new System.Windows.Forms.Button();
		this.btnColorBase = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// imageList1
		// 
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
		this.imageList1.Images.SetKeyName(0, "");
		// 
		// comboBox1
		// 
		this.comboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		resources.ApplyResources(this.comboBox1, "comboBox1");
		this.comboBox1.Name = "comboBox1";
		this.comboBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox1_DrawItem);
		this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
		// 
		// btnColor2
		// 
		resources.ApplyResources(this.btnColor2, "btnColor2");
		this.btnColor2.ImageList = this.imageList1;
		this.btnColor2.Name = "btnColor2";
		this.btnColor2.Click += new System.EventHandler(this.btnColor2_Click);
		// 
		// btnColorBase
		// 
		resources.ApplyResources(this.btnColorBase, "btnColorBase");
		this.btnColorBase.ImageList = this.imageList1;
		this.btnColorBase.Name = "btnColorBase";
		this.btnColorBase.Click += new System.EventHandler(this.btnColorBase_Click);
		// 
		// label1
		// 
		resources.ApplyResources(this.label1, "label1");
		this.label1.Name = "label1";
		// 
		// CtrlColor
		// 
		this.BackColor = System.Drawing.Color.Transparent;
		this.Controls.Add(this.label1);
		this.Controls.Add(this.comboBox1);
		this.Controls.Add(this.btnColor2);
		this.Controls.Add(this.btnColorBase);
		this.Name = "CtrlColor";
		resources.ApplyResources(this, "$this");
		this.Load += new System.EventHandler(this.CtrlColor_Load);
		this.ResumeLayout(false);

	}
	#endregion
	/// <summary>
	/// Casts Parent to CtrlCfgPane, so this control must sit directly on such a pane or the call
	/// fails. Redraws that pane's graph, then notifies Changed subscribers.
	/// </summary>
	public void UpdateGraph()
	{
		((CtrlCfgPane)(Parent)).graph.UpdateCtrl();
		if(Changed!=null) Changed(this, EventArgs.Empty);
	}
	/// <summary>
	/// Draws the caption twice: first in the background brush, then one pixel higher in the text
	/// brush, which gives an offset shadow.
	/// </summary>
	private void label_Paint(object sender, PaintEventArgs e)
	{	//label Draw (White(+1+1), Blue)
		Point location = label1.Location;
		e.Graphics.DrawString(label1.Text, label1.Font, Util.LabelTxtBrushBk, location);
		location.Y -= 1;
		e.Graphics.DrawString(label1.Text, label1.Font, Util.LabelTxtBrush, location);
	}
	void btnColor_Click(object sender, EventArgs e)
	{
		DlgColor dlg = new DlgColor();
		dlg.dwgItem = dwgItem;
		dlg.ShowDialog();
		dlg.Dispose();
	}


	/// <summary>
	/// Paints each list entry as a sample bar. It uses a temporary item with the current colours
	/// and that entry's style, so the list previews every style in today's colours. An index
	/// outside the list, such as -1, keeps the current style.
	/// </summary>
	private void comboBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
	{
		DwgItem dwgItem = new DwgItem();
		dwgItem.Color = this.dwgItem.Color;
		dwgItem.Color2 = this.dwgItem.Color2;
		dwgItem.DwgStyle = this.dwgItem.DwgStyle;
		if ((e.Index >= 0) && (e.Index<comboBox1.Items.Count))
			dwgItem.DwgStyle =(DwgItem.enumDwgStyle) comboBox1.Items[e.Index];
		dwgItem.DrawBar(e.Graphics, e.Bounds);
		e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
	}

	/// <summary>
	/// On OK, sets the first colour and repaints the combo box at once so its previews pick up the
	/// colour. Then redraws the graph. Cancel changes nothing.
	/// </summary>
	private void btnColorBase_Click(object sender, System.EventArgs e)
	{
		ColorDialog dlgColor = new ColorDialog();
		if (dlgColor.ShowDialog() == DialogResult.OK)
		{
			dwgItem.color1 = dlgColor.Color;
			comboBox1.Invalidate();
			comboBox1.Update();
			UpdateGraph();
		}
		dlgColor.Dispose();
	}

	/// <summary>
	/// Same flow for the second colour.
	/// </summary>
	private void btnColor2_Click(object sender, System.EventArgs e)
	{
		ColorDialog dlgColor = new ColorDialog();
		if (dlgColor.ShowDialog() == DialogResult.OK)
		{
			dwgItem.color2 = dlgColor.Color;
			comboBox1.Invalidate();
			comboBox1.Update();
			UpdateGraph();
		}
		dlgColor.Dispose();
	}

	/// <summary>
	/// Items hold enumDwgStyle values, so the selected item casts straight back to the style.
	/// </summary>
	private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		dwgItem.DwgStyle = (DwgItem.enumDwgStyle)comboBox1.Items[comboBox1.SelectedIndex];
		UpdateGraph(); 
	}

	/// <summary>
	/// Fills the style list on Load. DrawItem and SelectedIndexChanged read the styles back out of
	/// these items.
	/// </summary>
	private void CtrlColor_Load(object sender, System.EventArgs e)
	{
		comboBox1.Items.Add( DwgItem.enumDwgStyle.Solid );
		comboBox1.Items.Add( DwgItem.enumDwgStyle.GradH );
		comboBox1.Items.Add( DwgItem.enumDwgStyle.GradV );
		comboBox1.Items.Add( DwgItem.enumDwgStyle.GradHCenter );
		comboBox1.Items.Add( DwgItem.enumDwgStyle.GradVCenter );
	}
}
#endregion
#endregion
}
// <EOF>
