/*
 * A WinForms user control, exposed to COM, that joins a toolbar, a tree/list panel (treeDB1) and a
 * graph panel (gControlGraph1) separated by a splitter. Data enters either from a file, read into
 * treeDB1.DBDoc, filled into a DataSet and then into the tree, or from a DataTable passed to
 * Import. Every load path and every view button ends in SetView. SetView resets the graph data,
 * sets tree multi-selection, refreshes the tree and re-syncs the toolbar check marks. Buttons must
 * set graph1.TypeView before calling SetView, because updatetool reads TypeView together with
 * nView to decide which button is checked.
 */
namespace FennoVik {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Microsoft.Win32;
	
	/// <summary>
	/// Exposed to COM with a fixed class id and a dual interface, so the control can be hosted as
	/// an embeddable component; changing the Guid breaks existing registrations.
	/// </summary>
	[ComVisible(true), Guid("936DA01F-9ABD-4d9d-80C7-02AF85C822A3"), ClassInterface(ClassInterfaceType.AutoDual)]
	public class GControl : System.Windows.Forms.UserControl, iGControl {
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Right-hand panel that draws the selected data; the tree is given a reference to it in
		/// the constructor.
		/// </summary>
		private GControlGraph	  gControlGraph1;
		private TreeDB treeDB1;                  
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ToolStrip toolStripCmd;
		private System.Windows.Forms.ToolStripButton toolButtonOpen;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolButtonDetail;
		private System.Windows.Forms.ToolStripButton toolButtonSynt;
		private System.Windows.Forms.ToolStripButton toolButtonTree;
		private System.Windows.Forms.ToolStripButton toolButtonBar;
		private System.Windows.Forms.ToolStripButton toolButtonLine;
		private System.Windows.Forms.ToolStripButton toolButtonArea;
		private System.Windows.Forms.ToolStripButton toolButtonPie;
		private System.Windows.Forms.ToolStripButton toolButtonHBar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolButtonPrint;
		private System.Windows.Forms.ToolStripButton toolButtonConfig;
		private System.Windows.Forms.ToolStripButton toolButtonFiles;
		private System.Windows.Forms.ToolStripButton toolButtonAbout;
		private System.ComponentModel.IContainer components;
	  /// <summary>
	  /// detail, tree and group are list modes shown through the grid, while graph covers every
	  /// chart kind; which chart is drawn is held separately in graph1.TypeView.
	  /// </summary>
	  public enum tyView { detail=0, tree=1, group=2, graph=3};
	  	/// <summary>
	  	/// Assigned only in SetView and read by updatetool and NView; it stays at detail (0) until
	  	/// a view is first set.
	  	/// </summary>
	  	private tyView nView;
		/// <summary>
		/// Only the dialog-based Open assigns this field; the overloads that take a path use a
		/// parameter of the same name, which shadows it, so FileName keeps the last dialog choice.
		/// </summary>
		private string fName;
		public tyView NView {get {return nView;}}
		public string FileName {get {return fName;}}
		public bool StatusBarVisible {set {}}
		public GControl() {
			InitializeComponent();		  
		  // Must follow InitializeComponent, since both controls are created there; the tree
		  // pushes its selection to the graph panel through this link.
		  treeDB1.viewCtrl = gControlGraph1;
		  fName = "";
		}
		/// <summary>
		/// components owns imageList1, which was created with it; the child controls in Controls
		/// are released by base.Dispose.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Dock, size and text for each control come from the resource file through ApplyResources,
		/// so layout changes belong in the resources rather than in this method.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof ( GControl ) );
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.toolStripCmd = new System.Windows.Forms.ToolStrip();
			this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonDetail = new System.Windows.Forms.ToolStripButton();
			this.toolButtonSynt = new System.Windows.Forms.ToolStripButton();
			this.toolButtonTree = new System.Windows.Forms.ToolStripButton();
			this.toolButtonBar = new System.Windows.Forms.ToolStripButton();
			this.toolButtonLine = new System.Windows.Forms.ToolStripButton();
			this.toolButtonArea = new System.Windows.Forms.ToolStripButton();
			this.toolButtonPie = new System.Windows.Forms.ToolStripButton();
			this.toolButtonHBar = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolButtonPrint = new System.Windows.Forms.ToolStripButton();
			this.toolButtonConfig = new System.Windows.Forms.ToolStripButton();
			this.toolButtonFiles = new System.Windows.Forms.ToolStripButton();
			this.toolButtonAbout = new System.Windows.Forms.ToolStripButton();
			this.gControlGraph1 = new FennoVik.GControlGraph();
			this.treeDB1 = new FennoVik.TreeDB();
			this.toolStripCmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList1.ImageStream" ) ) );
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName( 0, "" );
			this.imageList1.Images.SetKeyName( 1, "" );
			this.imageList1.Images.SetKeyName( 2, "" );
			this.imageList1.Images.SetKeyName( 3, "" );
			this.imageList1.Images.SetKeyName( 4, "" );
			this.imageList1.Images.SetKeyName( 5, "" );
			this.imageList1.Images.SetKeyName( 6, "" );
			this.imageList1.Images.SetKeyName( 7, "" );
			this.imageList1.Images.SetKeyName( 8, "" );
			this.imageList1.Images.SetKeyName( 9, "" );
			this.imageList1.Images.SetKeyName( 10, "" );
			this.imageList1.Images.SetKeyName( 11, "" );
			this.imageList1.Images.SetKeyName( 12, "" );
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = null;
			this.splitter1.AccessibleName = null;
			resources.ApplyResources( this.splitter1, "splitter1" );
			this.splitter1.BackgroundImage = null;
			this.splitter1.Font = null;
			this.helpProvider1.SetHelpKeyword( this.splitter1, null );
			this.helpProvider1.SetHelpNavigator( this.splitter1, ( ( System.Windows.Forms.HelpNavigator )( resources.GetObject( "splitter1.HelpNavigator" ) ) ) );
			this.helpProvider1.SetHelpString( this.splitter1, null );
			this.splitter1.Name = "splitter1";
			this.helpProvider1.SetShowHelp( this.splitter1, ( ( bool )( resources.GetObject( "splitter1.ShowHelp" ) ) ) );
			this.splitter1.TabStop = false;
			// 
			// helpProvider1
			// 
			resources.ApplyResources( this.helpProvider1, "helpProvider1" );
			// 
			// toolStripCmd
			// 
			this.toolStripCmd.AccessibleDescription = null;
			this.toolStripCmd.AccessibleName = null;
			resources.ApplyResources( this.toolStripCmd, "toolStripCmd" );
			this.toolStripCmd.BackgroundImage = null;
			this.toolStripCmd.Font = null;
			this.helpProvider1.SetHelpKeyword( this.toolStripCmd, null );
			this.helpProvider1.SetHelpNavigator( this.toolStripCmd, ( ( System.Windows.Forms.HelpNavigator )( resources.GetObject( "toolStripCmd.HelpNavigator" ) ) ) );
			this.helpProvider1.SetHelpString( this.toolStripCmd, null );
			this.toolStripCmd.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonOpen,
            this.toolStripSeparator1,
            this.toolButtonDetail,
            this.toolButtonSynt,
            this.toolButtonTree,
            this.toolButtonBar,
            this.toolButtonLine,
            this.toolButtonArea,
            this.toolButtonPie,
            this.toolButtonHBar,
            this.toolStripSeparator2,
            this.toolButtonPrint,
            this.toolButtonConfig,
            this.toolButtonFiles,
            this.toolButtonAbout} );
			this.toolStripCmd.Name = "toolStripCmd";
			this.helpProvider1.SetShowHelp( this.toolStripCmd, ( ( bool )( resources.GetObject( "toolStripCmd.ShowHelp" ) ) ) );
			// 
			// toolButtonOpen
			// 
			this.toolButtonOpen.AccessibleDescription = null;
			this.toolButtonOpen.AccessibleName = null;
			resources.ApplyResources( this.toolButtonOpen, "toolButtonOpen" );
			this.toolButtonOpen.BackgroundImage = null;
			this.toolButtonOpen.Name = "toolButtonOpen";
			this.toolButtonOpen.Click += new System.EventHandler( this.toolButtonOpen_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// toolButtonDetail
			// 
			this.toolButtonDetail.AccessibleDescription = null;
			this.toolButtonDetail.AccessibleName = null;
			resources.ApplyResources( this.toolButtonDetail, "toolButtonDetail" );
			this.toolButtonDetail.BackgroundImage = null;
			this.toolButtonDetail.Name = "toolButtonDetail";
			this.toolButtonDetail.Click += new System.EventHandler( this.toolButtonDetail_Click );
			// 
			// toolButtonSynt
			// 
			this.toolButtonSynt.AccessibleDescription = null;
			this.toolButtonSynt.AccessibleName = null;
			resources.ApplyResources( this.toolButtonSynt, "toolButtonSynt" );
			this.toolButtonSynt.BackgroundImage = null;
			this.toolButtonSynt.Name = "toolButtonSynt";
			this.toolButtonSynt.Click += new System.EventHandler( this.toolButtonSynt_Click );
			// 
			// toolButtonTree
			// 
			this.toolButtonTree.AccessibleDescription = null;
			this.toolButtonTree.AccessibleName = null;
			resources.ApplyResources( this.toolButtonTree, "toolButtonTree" );
			this.toolButtonTree.BackgroundImage = null;
			this.toolButtonTree.Name = "toolButtonTree";
			this.toolButtonTree.Click += new System.EventHandler( this.toolButtonTree_Click );
			// 
			// toolButtonBar
			// 
			this.toolButtonBar.AccessibleDescription = null;
			this.toolButtonBar.AccessibleName = null;
			resources.ApplyResources( this.toolButtonBar, "toolButtonBar" );
			this.toolButtonBar.BackgroundImage = null;
			this.toolButtonBar.Name = "toolButtonBar";
			this.toolButtonBar.Click += new System.EventHandler( this.toolButtonBar_Click );
			// 
			// toolButtonLine
			// 
			this.toolButtonLine.AccessibleDescription = null;
			this.toolButtonLine.AccessibleName = null;
			resources.ApplyResources( this.toolButtonLine, "toolButtonLine" );
			this.toolButtonLine.BackgroundImage = null;
			this.toolButtonLine.Name = "toolButtonLine";
			this.toolButtonLine.Click += new System.EventHandler( this.toolButtonLine_Click );
			// 
			// toolButtonArea
			// 
			this.toolButtonArea.AccessibleDescription = null;
			this.toolButtonArea.AccessibleName = null;
			resources.ApplyResources( this.toolButtonArea, "toolButtonArea" );
			this.toolButtonArea.BackgroundImage = null;
			this.toolButtonArea.Name = "toolButtonArea";
			this.toolButtonArea.Click += new System.EventHandler( this.toolButtonArea_Click );
			// 
			// toolButtonPie
			// 
			this.toolButtonPie.AccessibleDescription = null;
			this.toolButtonPie.AccessibleName = null;
			resources.ApplyResources( this.toolButtonPie, "toolButtonPie" );
			this.toolButtonPie.BackgroundImage = null;
			this.toolButtonPie.Name = "toolButtonPie";
			this.toolButtonPie.Click += new System.EventHandler( this.toolButtonPie_Click );
			// 
			// toolButtonHBar
			// 
			this.toolButtonHBar.AccessibleDescription = null;
			this.toolButtonHBar.AccessibleName = null;
			resources.ApplyResources( this.toolButtonHBar, "toolButtonHBar" );
			this.toolButtonHBar.BackgroundImage = null;
			this.toolButtonHBar.Name = "toolButtonHBar";
			this.toolButtonHBar.Click += new System.EventHandler( this.toolButtonHBar_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.AccessibleDescription = null;
			this.toolStripSeparator2.AccessibleName = null;
			resources.ApplyResources( this.toolStripSeparator2, "toolStripSeparator2" );
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// toolButtonPrint
			// 
			this.toolButtonPrint.AccessibleDescription = null;
			this.toolButtonPrint.AccessibleName = null;
			resources.ApplyResources( this.toolButtonPrint, "toolButtonPrint" );
			this.toolButtonPrint.BackgroundImage = null;
			this.toolButtonPrint.Name = "toolButtonPrint";
			this.toolButtonPrint.Click += new System.EventHandler( this.toolButtonPrint_Click );
			// 
			// toolButtonConfig
			// 
			this.toolButtonConfig.AccessibleDescription = null;
			this.toolButtonConfig.AccessibleName = null;
			resources.ApplyResources( this.toolButtonConfig, "toolButtonConfig" );
			this.toolButtonConfig.BackgroundImage = null;
			this.toolButtonConfig.Name = "toolButtonConfig";
			this.toolButtonConfig.Click += new System.EventHandler( this.toolButtonConfig_Click );
			// 
			// toolButtonFiles
			// 
			this.toolButtonFiles.AccessibleDescription = null;
			this.toolButtonFiles.AccessibleName = null;
			resources.ApplyResources( this.toolButtonFiles, "toolButtonFiles" );
			this.toolButtonFiles.BackgroundImage = null;
			this.toolButtonFiles.Name = "toolButtonFiles";
			this.toolButtonFiles.Click += new System.EventHandler( this.toolButtonFiles_Click );
			// 
			// toolButtonAbout
			// 
			this.toolButtonAbout.AccessibleDescription = null;
			this.toolButtonAbout.AccessibleName = null;
			resources.ApplyResources( this.toolButtonAbout, "toolButtonAbout" );
			this.toolButtonAbout.BackgroundImage = null;
			this.toolButtonAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolButtonAbout.Name = "toolButtonAbout";
			this.toolButtonAbout.Click += new System.EventHandler( this.toolButtonAbout_Click );
			// 
			// gControlGraph1
			// 
			this.gControlGraph1.AccessibleDescription = null;
			this.gControlGraph1.AccessibleName = null;
			resources.ApplyResources( this.gControlGraph1, "gControlGraph1" );
			this.gControlGraph1.BackgroundImage = null;
			this.gControlGraph1.Font = null;
			this.helpProvider1.SetHelpKeyword( this.gControlGraph1, null );
			this.helpProvider1.SetHelpNavigator( this.gControlGraph1, ( ( System.Windows.Forms.HelpNavigator )( resources.GetObject( "gControlGraph1.HelpNavigator" ) ) ) );
			this.helpProvider1.SetHelpString( this.gControlGraph1, null );
			this.gControlGraph1.Name = "gControlGraph1";
			this.helpProvider1.SetShowHelp( this.gControlGraph1, ( ( bool )( resources.GetObject( "gControlGraph1.ShowHelp" ) ) ) );
			this.gControlGraph1.StrTitle = "";
			// 
			// treeDB1
			// 
			this.treeDB1.AccessibleDescription = null;
			this.treeDB1.AccessibleName = null;
			resources.ApplyResources( this.treeDB1, "treeDB1" );
			this.treeDB1.BackgroundImage = null;
			this.treeDB1.Font = null;
			this.helpProvider1.SetHelpKeyword( this.treeDB1, null );
			this.helpProvider1.SetHelpNavigator( this.treeDB1, ( ( System.Windows.Forms.HelpNavigator )( resources.GetObject( "treeDB1.HelpNavigator" ) ) ) );
			this.helpProvider1.SetHelpString( this.treeDB1, null );
			this.treeDB1.Name = "treeDB1";
			this.helpProvider1.SetShowHelp( this.treeDB1, ( ( bool )( resources.GetObject( "treeDB1.ShowHelp" ) ) ) );
			// 
			// GControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources( this, "$this" );
			this.BackgroundImage = null;
			this.Controls.Add( this.gControlGraph1 );
			this.Controls.Add( this.splitter1 );
			this.Controls.Add( this.treeDB1 );
			this.Controls.Add( this.toolStripCmd );
			this.Font = null;
			this.helpProvider1.SetHelpKeyword( this, null );
			this.helpProvider1.SetHelpNavigator( this, ( ( System.Windows.Forms.HelpNavigator )( resources.GetObject( "$this.HelpNavigator" ) ) ) );
			this.helpProvider1.SetHelpString( this, null );
			this.Name = "GControl";
			this.helpProvider1.SetShowHelp( this, ( ( bool )( resources.GetObject( "$this.ShowHelp" ) ) ) );
			this.Load += new System.EventHandler( this.GControl_Load );
			this.toolStripCmd.ResumeLayout( false );
			this.toolStripCmd.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private void GControl_Load(object sender, System.EventArgs e) {

		}

#region COM Registration Functions
		/// <summary>
		/// Adds the "Control" subkey under this class id in HKEY_CLASSES_ROOT so COM hosts list the
		/// type as an embeddable control.
		/// </summary>
		[ComRegisterFunction()]
		public static void RegisterFunction(Type t) {

			// Open the CLSID\{guid} key for write access
			RegistryKey k = Registry.ClassesRoot.CreateSubKey("CLSID\\{" + 
				t.GUID.ToString().ToUpper() + "}\\Control");
			// The key is created with no values; its presence alone is the marker, and Close
			// releases the registry handle.
			k.Close();
		}

		/// <summary>
		/// DeleteSubKey throws if the "Control" key is already absent.
		/// </summary>
		[ComUnregisterFunction()]
		public static void UnregisterFunction(Type t) {

			// Delete the 'Control' key
			Registry.ClassesRoot.DeleteSubKey("CLSID\\{" + t.GUID.ToString().ToUpper() + "}\\Control");		

		}
#endregion

		/// <summary>
		/// Resets the graph data before refreshing the tree, so the new view is built from the
		/// current selection rather than stale series.
		/// </summary>
		public void SetView(tyView tv) {
			if (tv==tyView.graph)
				nView=tyView.graph;
			else
				nView=tv;
			
			gControlGraph1.graph1.ResetData();
			// Multiple selection is allowed only in graph view, where several rows become series;
			// list views keep single selection.
			treeDB1.MultiSel = tv==tyView.graph; 
			// Runs after MultiSel is assigned, so the refresh uses the selection mode chosen for
			// tv.
			treeDB1.UpdateCtrl();
			// Toolbar check states are recomputed last, after nView and the graph's TypeView are
			// both final.
			updatetool();
		}
  	/// <summary>
  	/// Passes the caller's flag straight to the graph panel, whereas the toolbar print button
  	/// always passes false.
  	/// </summary>
  	public void Print(bool Print){
    	gControlGraph1.Print(Print);    
    }
    	
	/// <summary>
	/// Shows a file dialog that lists .trees files first; if the user cancels, the loaded table,
	/// the view and FileName are all left unchanged.
	/// </summary>
	public void Open() {
    OpenFileDialog openFileDialog=new OpenFileDialog();
    openFileDialog.Filter = "TreeSharp files (*.trees)|*.trees|All files (*.*)|*.*";
    openFileDialog.FilterIndex = 1; 
    openFileDialog.RestoreDirectory = false; 
    if (openFileDialog.ShowDialog()==DialogResult.OK){
      fName = openFileDialog.FileName;
      // When a table is already loaded, the view is switched back to browse/detail before the new
      // file replaces it, so the graph does not draw against a table that is being swapped.
      if (treeDB1.DBDoc.DTab!=null){ //Borrar Tabla previa
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
      SetView(tyView.detail);
      }
      // Order matters: open the file, fill the DataSet from it, then fill the tree from the
      // DataSet; each step reads what the previous one produced.
      treeDB1.DBDoc.Open(fName); //Abrir;
      treeDB1.DBDoc.FillDS();    //BDatos > DataSet
      treeDB1.Fill();            //DataSet > DTab
      SetView(tyView.detail);
      }
    // The dialog is disposed on both the OK and cancel paths.
    openFileDialog.Dispose();
	}				

	/// <summary>
	/// Runs the same load sequence as the dialog version for a path given by the caller.
	/// </summary>
	public void Open(String fName) {
		if (treeDB1.DBDoc.DTab!=null){ //Borrar Tabla previa
		gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
		SetView(tyView.detail);
		}
		treeDB1.DBDoc.Open(fName); //Abrir;
		treeDB1.DBDoc.FillDS();    //BDatos > DataSet
		treeDB1.Fill();            //DataSet > DTab
		SetView(tyView.detail);
	}

	/// <summary>
	/// Sql is first set by DBDoc.Open and is only consumed by FillDS, so the filter has to be
	/// appended between those two calls. For example, a filter of " WHERE x&gt;1" is added to the
	/// end of the stored query text.
	/// </summary>
	public void OpenFilter(String fName,String filter) {
		if (treeDB1.DBDoc.DTab!=null){ //Borrar Tabla previa
			gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
			SetView(tyView.detail);
		}
		treeDB1.DBDoc.Open(fName); //Abrir;
		// The filter is appended as raw text to the query read from the file, so it must begin
		// with whatever joining clause that query expects.
		treeDB1.DBDoc.Sql = treeDB1.DBDoc.Sql+filter;
		treeDB1.DBDoc.FillDS();    //BDatos > DataSet
		treeDB1.Fill();            //DataSet > DTab
		SetView(tyView.detail);
	}

  /// <summary>
  /// Takes a table directly instead of reading a file; the pivot flag is passed on to the import
  /// step.
  /// </summary>
  public void Import(DataTable tab,bool pivot){
    // DTab must be assigned before Import, which works on it; no file is opened, so FileName is
    // not changed.
    treeDB1.DBDoc.DTab = tab;
    treeDB1.DBDoc.Import(pivot);
    treeDB1.Fill();            //DataSet > DTab
    SetView(tyView.detail);
  }
  
  /// <summary>
  /// Public entry point for hosts, running the same dialog path as the toolbar Open button.
  /// </summary>
  public void FileOpen(){
    Open();            
  }

  private void toolButtonOpen_Click(object sender, System.EventArgs e) {
    Open();            
  }

  /// <summary>
  /// View buttons do nothing until a table is loaded.
  /// </summary>
  private void toolButtonDetail_Click(object sender, System.EventArgs e) {
    // Resetting GridStyle to Default undoes the Tree style that the tree button may have left on
    // the grid.
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
      gControlGraph1.graph1.DGrid.GridStyle = PDataGrid.GridStyles.Default;
      SetView(tyView.detail);
      }
  }

  /// <summary>
  /// Group view uses the default grid style, the same as detail view.
  /// </summary>
  private void toolButtonSynt_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
      gControlGraph1.graph1.DGrid.GridStyle = PDataGrid.GridStyles.Default;
      SetView(tyView.group);
      }
  }
  
  /// <summary>
  /// The only button that switches the grid to the Tree style.
  /// </summary>
  private void toolButtonTree_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBrowse;
      gControlGraph1.graph1.DGrid.GridStyle = PDataGrid.GridStyles.Tree;
      SetView(tyView.tree);
      }
  }

  /// <summary>
  /// Chart buttons leave GridStyle untouched and switch to graph view, which turns on tree
  /// multi-selection inside SetView.
  /// </summary>
  private void toolButtonBar_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewBar;
      SetView(tyView.graph);
      }
  }

  private void toolButtonLine_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewLine;
      SetView(tyView.graph);
      }
  }

  private void toolButtonArea_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewArea;
      SetView(tyView.graph);
      }
  }

  private void toolButtonPie_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewPie;
      SetView(tyView.graph);
      }
  }
  
  private void toolButtonHBar_Click(object sender, System.EventArgs e) {
    if (treeDB1.DBDoc.DTab!=null){
      gControlGraph1.graph1.TypeView=Graph.enumTypeView.viewHBar;
      SetView(tyView.graph);
      } 
  }
  
  /// <summary>
  /// At most one button ends up checked. For example, with TypeView=viewPie and nView=graph only
  /// Pie is checked, because the list buttons also require browse mode. With viewBrowse and
  /// nView=tree only Tree is checked.
  /// </summary>
  private void updatetool(){
        
    // List buttons are checked only in browse mode and for the matching nView; chart buttons
    // depend on TypeView alone.
    toolButtonDetail.Checked=(gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewBrowse)&&(nView==tyView.detail);
    toolButtonSynt.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewBrowse)&&(nView==tyView.group);
    toolButtonTree.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewBrowse)&&(nView==tyView.tree);
    toolButtonBar.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewBar);
    toolButtonArea.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewArea);
    toolButtonHBar.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewHBar);
    toolButtonLine.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewLine);
    toolButtonPie.Checked = (gControlGraph1.graph1.TypeView == Graph.enumTypeView.viewPie);       
  }
  /// <summary>
  /// Does nothing until a table is loaded.
  /// </summary>
  private void toolButtonPrint_Click(object sender, System.EventArgs e) {  
    if (treeDB1.DBDoc.DTab!=null){
      // Sets the parent control's view to 2 before printing the graph panel.
      Util.GRControlObj.View = 2;
      gControlGraph1.Print(false);    
    }
  }

  /// <summary>
  /// Unlike the view and print buttons, this does not check whether a table is loaded.
  /// </summary>
  private void toolButtonConfig_Click(object sender, System.EventArgs e) {
    gControlGraph1.Config();
  }

  private void toolButtonFiles_Click(object sender, System.EventArgs e) {
    // Assumes the direct parent is a GRControl; any other host makes this cast throw.
    GRControl grControl=(GRControl)Parent;
    grControl.View=1;
  }

  /// <summary>
  /// The box is shown modally and disposed once it closes.
  /// </summary>
  private void toolButtonAbout_Click(object sender, System.EventArgs e) {
    AboutBox aboutBox = new AboutBox();
    aboutBox.ShowDialog();
    aboutBox.Dispose();
  }
}
}
