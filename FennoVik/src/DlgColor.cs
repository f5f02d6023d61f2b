/*
 * Modal editor of the public dwgItem: the colour buttons and the style list change dwgItem in
 * place as soon as they are used, so the edits stay on it whether or not OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// Dialog that edits a DwgItem's two colours and its fill style.
	/// </summary>
	public class DlgColor : System.Windows.Forms.Form
	{
		public DwgItem dwgItem = new DwgItem();
		private Button btnColor1;
		private Button btnColor2;
		private ComboBox cboStyle;
		private Button btnOk;

		public DlgColor()
		{
			InitializeComponent();
			foreach (DwgItem.enumDwgStyle s in Enum.GetValues(typeof(DwgItem.enumDwgStyle))) cboStyle.Items.Add(s);
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgColor));
			this.btnColor1 = new System.Windows.Forms.Button();
			this.btnColor2 = new System.Windows.Forms.Button();
			this.cboStyle = new System.Windows.Forms.ComboBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.btnColor1, "btnColor1");
			this.btnColor1.Name = "btnColor1";
			this.btnColor1.Click += new System.EventHandler(this.btnColor1_Click);
			resources.ApplyResources(this.btnColor2, "btnColor2");
			this.btnColor2.Name = "btnColor2";
			this.btnColor2.Click += new System.EventHandler(this.btnColor2_Click);
			this.cboStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cboStyle, "cboStyle");
			this.cboStyle.Name = "cboStyle";
			this.cboStyle.SelectedIndexChanged += new System.EventHandler(this.cboStyle_SelectedIndexChanged);
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Name = "btnOk";
			this.AcceptButton = this.btnOk;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.cboStyle);
			this.Controls.Add(this.btnColor2);
			this.Controls.Add(this.btnColor1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DlgColor";
			resources.ApplyResources(this, "$this");
			this.Load += new System.EventHandler(this.DlgColor_Load);
			this.ResumeLayout(false);
		}
		private void DlgColor_Load(object sender, EventArgs e)
		{
			// The list is filled in the constructor, so the current style is found; selecting it
			// raises SelectedIndexChanged, which stores that same style back.
			cboStyle.SelectedItem = dwgItem.DwgStyle;
		}
		private void btnColor1_Click(object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = dwgItem.Color;
			if (dlg.ShowDialog() == DialogResult.OK) dwgItem.Color = dlg.Color;
			dlg.Dispose();
		}
		private void btnColor2_Click(object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = dwgItem.Color2;
			if (dlg.ShowDialog() == DialogResult.OK) dwgItem.Color2 = dlg.Color;
			dlg.Dispose();
		}
		private void cboStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			dwgItem.DwgStyle = (DwgItem.enumDwgStyle)cboStyle.SelectedItem;
		}
	}
}
