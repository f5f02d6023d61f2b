using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace FennoVik
{
	/// <summary>
	/// The control a program hosts: view 0 the GControl, view 1 the report files of the folder,
	/// view 2 the print preview.
	/// </summary>
	public class GRControl : System.Windows.Forms.UserControl, iGRControl
	{
		private GControl gControl1;
		private Panel panelFiles;
		private ListBox listFiles;
		private Button btnBack;
		public PPreviewControl pPreviewControl1;
		private int view;
		private string filesDir;

		public GRControl()
		{
			InitializeComponent();
			Util.GRControlObj = this;
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GRControl));
			this.gControl1 = new FennoVik.GControl();
			this.panelFiles = new System.Windows.Forms.Panel();
			this.listFiles = new System.Windows.Forms.ListBox();
			this.btnBack = new System.Windows.Forms.Button();
			this.pPreviewControl1 = new FennoVik.PPreviewControl();
			this.panelFiles.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.gControl1, "gControl1");
			this.gControl1.Name = "gControl1";
			resources.ApplyResources(this.listFiles, "listFiles");
			this.listFiles.Name = "listFiles";
			this.listFiles.DoubleClick += new System.EventHandler(this.listFiles_DoubleClick);
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.Name = "btnBack";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.panelFiles.Controls.Add(this.listFiles);
			this.panelFiles.Controls.Add(this.btnBack);
			resources.ApplyResources(this.panelFiles, "panelFiles");
			this.panelFiles.Name = "panelFiles";
			resources.ApplyResources(this.pPreviewControl1, "pPreviewControl1");
			this.pPreviewControl1.Name = "pPreviewControl1";
			this.Controls.Add(this.gControl1);
			this.Controls.Add(this.panelFiles);
			this.Controls.Add(this.pPreviewControl1);
			this.Name = "GRControl";
			resources.ApplyResources(this, "$this");
			this.panelFiles.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public int View
		{
			get {return view;}
			set
			{
				view = value;
				if (view == 1) ListFiles();
				gControl1.Visible = view == 0;
				panelFiles.Visible = view == 1;
				pPreviewControl1.Visible = view == 2;
			}
		}

		public void Open(string file)
		{
			gControl1.Open(file);
			View = 0;
		}
		public void FileOpen(string file)
		{
			Open(file);
		}
		public void FileOpenFilter(string file, string filter)
		{
			gControl1.OpenFilter(file, filter);
			View = 0;
		}
		/// <summary>
		/// sXml is a DataSet's XML; its first table becomes the report's rows.
		/// </summary>
		public void OpenTable(string sXml, bool pivot)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(new StringReader(sXml));
			gControl1.Import(ds.Tables[0], pivot);
			View = 0;
		}
		public void Print(bool print)
		{
			gControl1.Print(print);
		}

		/// <summary>
		/// The folder of the report opened through the file dialog, else the working folder.
		/// </summary>
		private void ListFiles()
		{
			filesDir = gControl1.FileName == "" ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(gControl1.FileName);
			listFiles.Items.Clear();
			foreach (string f in Directory.GetFiles(filesDir, "*.trees")) listFiles.Items.Add(Path.GetFileName(f));
		}
		/// <summary>
		/// Opens the chosen report by its plain name from its folder, as the program is started.
		/// </summary>
		private void listFiles_DoubleClick(object sender, EventArgs e)
		{
			if (listFiles.SelectedItem == null) return;
			Directory.SetCurrentDirectory(filesDir);
			Open((string)listFiles.SelectedItem);
		}
		private void btnBack_Click(object sender, EventArgs e)
		{
			View = 0;
		}
	}
}
