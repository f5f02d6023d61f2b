#region Using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace TreeSharp
{
	public class FormMain : System.Windows.Forms.Form
	{
		#region Class data

		private FennoVik.GRControl grControl1;
		private System.ComponentModel.Container components;

		private string registryPath = @"Software\belvera\TreeSharp";

		#endregion
		
		#region Constructor
		public FormMain(string[] args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadPosition();

			// Only the first argument is opened; any further arguments are ignored.
			if(args != null && args.Length > 0)
			{
				grControl1.Open(args[0]);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Runs before the base dispose, while the form still has its final location and size,
			// so these are what gets saved.
			SavePosition();

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.grControl1 = new FennoVik.GRControl();
			this.SuspendLayout();
			// 
			// grControl1
			// 
			resources.ApplyResources(this.grControl1, "grControl1");
			this.grControl1.Name = "grControl1";
			// 
			// FormMain
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.grControl1);
			this.Name = "FormMain";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new FormMain(args));
		}
		public void LoadPosition()
		{
			// Returns null on first run, before any position has been saved.
			RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath);

			if(key != null)
			{
				int left, top, width, height;

				left	= Convert.ToInt32(key.GetValue("Left"));
				top		= Convert.ToInt32(key.GetValue("Top"));
				width	= Convert.ToInt32(key.GetValue("Width"));
				height	= Convert.ToInt32(key.GetValue("Height"));

				// A missing value converts to 0, so this check skips restoring when no earlier
				// save exists; a saved width of 100 or less is also ignored.
				if(width > 100)
				{
					this.Location = new System.Drawing.Point(left, top);
					this.Size = new System.Drawing.Size(width, height);
				}
				key.Close();
			}
		}

		public void SavePosition()
		{
			// CreateSubKey opens the key if it already exists, so each save overwrites the
			// previous values. A minimized window saves the place it is restored to.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);
			Rectangle bounds = this.WindowState == FormWindowState.Minimized ? this.RestoreBounds : this.Bounds;

			key.SetValue("Left",		bounds.X.ToString());
			key.SetValue("Top",			bounds.Y.ToString());
			key.SetValue("Width",		bounds.Width.ToString());
			key.SetValue("Height",		bounds.Height.ToString());
			key.Close();
		}
	}
}
