/*
 * Shows the application's product name and version in a fixed dialog whose one button returns OK
 * for both Enter and Escape.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The program's name and version, and a button that closes the box.
	/// </summary>
	public class AboutBox : System.Windows.Forms.Form
	{
		private Label labelProduct;
		private Label labelVersion;
		private Button buttonOk;

		public AboutBox()
		{
			InitializeComponent();
			labelProduct.Text = Application.ProductName;
			// Appends the version to the label's resource text, so InitializeComponent must run
			// first.
			labelVersion.Text = labelVersion.Text + " " + Application.ProductVersion;
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutBox));
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.labelProduct, "labelProduct");
			this.labelProduct.Name = "labelProduct";
			resources.ApplyResources(this.labelVersion, "labelVersion");
			this.labelVersion.Name = "labelVersion";
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.AcceptButton = this.buttonOk;
			this.CancelButton = this.buttonOk;
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
		}
	}
}
