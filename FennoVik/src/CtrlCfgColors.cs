using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoVik {
	public class CtrlCfgColors : FennoVik.CtrlCfgPane {
		private FennoVik.CtrlColor ctrlColor1;
		private System.Windows.Forms.ListBox listBoxColors;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public CtrlCfgColors() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Repaints the swatch list whenever the colour editor reports a change, so the list
            // never shows a stale colour.
            ctrlColor1.Changed += new FennoVik.CtrlColor.ChangedEventHandler(OnColChanged);
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlCfgColors));
			this.ctrlColor1 = new FennoVik.CtrlColor();
			this.listBoxColors = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			// 
			// ctrlColor1
			// 
			resources.ApplyResources(this.ctrlColor1, "ctrlColor1");
			this.ctrlColor1.Message = "Color";
			this.ctrlColor1.Name = "ctrlColor1";
			// 
			// listBoxColors
			// 
			this.listBoxColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.listBoxColors, "listBoxColors");
			this.listBoxColors.Name = "listBoxColors";
			this.listBoxColors.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxColors_DrawItem);
			this.listBoxColors.SelectedIndexChanged += new System.EventHandler(this.listBoxColors_SelectedIndexChanged);
			// 
			// CtrlCfgColors
			// 
			this.Controls.Add(this.listBoxColors);
			this.Controls.Add(this.ctrlColor1);
			this.Name = "CtrlCfgColors";
			this.Controls.SetChildIndex(this.ctrlColor1, 0);
			this.Controls.SetChildIndex(this.listBoxColors, 0);
			this.Controls.SetChildIndex(this.labelTitle, 0);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// e.Index indexes graph.DrawingItem directly, which holds only while that same list is the
		/// DataSource; an index of -1, with no item to draw, draws nothing.
		/// </summary>
		private void listBoxColors_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index<0) return;
			graph.DrawingItem[e.Index].DrawBar(e.Graphics, e.Bounds);
		}

		public override void UpdateControls() {
			listBoxColors.DataSource = graph.DrawingItem;
			base.UpdateControls();
		}

		private void listBoxColors_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Points the editor at the chosen series item, so edits apply to that item itself.
			ctrlColor1.dwgItem=(DwgItem)listBoxColors.SelectedItem;
			ctrlColor1.Refresh();
		}

        public void OnColChanged(object sender, EventArgs e) {
            listBoxColors.Refresh();
        }

	}
}
