/*
 * Fixed-border dialog with no control box that asks for a user name and a code. Enter and Escape
 * trigger OK and Cancel, and each closes the dialog with the matching DialogResult.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace FennoVik
{
#region Classes
#region class FormInsUser : ProductionTool installation (user name + code)
public class FormInsUser : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private Label label4;
    private LinkLabel linkLabel1;
    private Label label1;
    private Button buttonCanc;
    private Button buttonOk;
    private Label label2;
    private Label label3;
    private Label label5;
    /// <summary>
    /// Public, as is TextBoxCODE, so the caller can read both entries after ShowDialog returns.
    /// </summary>
    public TextBox textBoxUser;
    public TextBox TextBoxCODE;
	#region Designer generated code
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

    #region InitializeComponent
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInsUser));
		this.label4 = new System.Windows.Forms.Label();
		this.linkLabel1 = new System.Windows.Forms.LinkLabel();
		this.label1 = new System.Windows.Forms.Label();
		this.buttonCanc = new System.Windows.Forms.Button();
		this.buttonOk = new System.Windows.Forms.Button();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.label5 = new System.Windows.Forms.Label();
		this.textBoxUser = new System.Windows.Forms.TextBox();
		this.TextBoxCODE = new System.Windows.Forms.TextBox();
		this.SuspendLayout();
		// 
		// label4
		// 
		this.label4.AccessibleDescription = null;
		this.label4.AccessibleName = null;
		resources.ApplyResources(this.label4, "label4");
		this.label4.ForeColor = System.Drawing.Color.Red;
		this.label4.Name = "label4";
		// 
		// linkLabel1
		// 
		this.linkLabel1.AccessibleDescription = null;
		this.linkLabel1.AccessibleName = null;
		resources.ApplyResources(this.linkLabel1, "linkLabel1");
		this.linkLabel1.Font = null;
		this.linkLabel1.Name = "linkLabel1";
		this.linkLabel1.TabStop = true;
		// 
		// label1
		// 
		this.label1.AccessibleDescription = null;
		this.label1.AccessibleName = null;
		resources.ApplyResources(this.label1, "label1");
		this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.label1.Name = "label1";
		// 
		// buttonCanc
		// 
		this.buttonCanc.AccessibleDescription = null;
		this.buttonCanc.AccessibleName = null;
		resources.ApplyResources(this.buttonCanc, "buttonCanc");
		this.buttonCanc.BackgroundImage = null;
		this.buttonCanc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCanc.Font = null;
		this.buttonCanc.Name = "buttonCanc";
		this.buttonCanc.UseVisualStyleBackColor = true;
		// 
		// buttonOk
		// 
		this.buttonOk.AccessibleDescription = null;
		this.buttonOk.AccessibleName = null;
		resources.ApplyResources(this.buttonOk, "buttonOk");
		this.buttonOk.BackgroundImage = null;
		this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonOk.Font = null;
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.UseVisualStyleBackColor = true;
		// 
		// label2
		// 
		this.label2.AccessibleDescription = null;
		this.label2.AccessibleName = null;
		resources.ApplyResources(this.label2, "label2");
		this.label2.Font = null;
		this.label2.Name = "label2";
		// 
		// label3
		// 
		this.label3.AccessibleDescription = null;
		this.label3.AccessibleName = null;
		resources.ApplyResources(this.label3, "label3");
		this.label3.Font = null;
		this.label3.Name = "label3";
		// 
		// label5
		// 
		this.label5.AccessibleDescription = null;
		this.label5.AccessibleName = null;
		resources.ApplyResources(this.label5, "label5");
		this.label5.Font = null;
		this.label5.Name = "label5";
		// 
		// textBoxUser
		// 
		this.textBoxUser.AccessibleDescription = null;
		this.textBoxUser.AccessibleName = null;
		resources.ApplyResources(this.textBoxUser, "textBoxUser");
		this.textBoxUser.BackgroundImage = null;
		this.textBoxUser.Font = null;
		this.textBoxUser.Name = "textBoxUser";
		// 
		// TextBoxCODE
		// 
		this.TextBoxCODE.AccessibleDescription = null;
		this.TextBoxCODE.AccessibleName = null;
		resources.ApplyResources(this.TextBoxCODE, "TextBoxCODE");
		this.TextBoxCODE.BackgroundImage = null;
		this.TextBoxCODE.Font = null;
		this.TextBoxCODE.Name = "TextBoxCODE";
		// 
		// FormInsUser
		// 
		this.AcceptButton = this.buttonOk;
		this.AccessibleDescription = null;
		this.AccessibleName = null;
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackgroundImage = null;
		this.CancelButton = this.buttonCanc;
		this.ControlBox = false;
		this.Controls.Add(this.TextBoxCODE);
		this.Controls.Add(this.textBoxUser);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.label3);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.buttonOk);
		this.Controls.Add(this.buttonCanc);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.linkLabel1);
		this.Controls.Add(this.label4);
		this.Font = null;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Icon = null;
		this.Name = "FormInsUser";
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
    #endregion
	public FormInsUser()
	{ InitializeComponent(); }
}
#endregion
#endregion
}
// <EOF>
