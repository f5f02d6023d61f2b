/*
 * Turns the rows of DBDoc.DTab into a tree: the leading descriptor columns become nested levels,
 * and value columns are summed into double[] Tags, first on leaves and then rolled up to parents.
 * Selecting or checking a node calls UpdateCtrl, which uses the parent GControl's view mode to
 * build a detail, group, outline or graph DataTable and hand it to viewCtrl. Fill must run before
 * the other methods, because they read the node Tags. Parent must be a GControl, and viewCtrl must
 * be set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace FennoVik
{
	public class TreeDB : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// Holds checked nodes in the order they were checked; ProcNode turns each into one graph
		/// table.
		/// </summary>
		ArrayList lstSelNode=new ArrayList();

		public bool MultiSel{
			set{treeView1.CheckBoxes=value;}
		}

        public DBDoc DBDoc=new DBDoc();
        object[] buf;
        int treeLev;

		public GControlGraph viewCtrl;
		public PropertyEdit PropEdit;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TreeDB()	{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView1.CheckBoxes = true;
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.FullRowSelect = true;
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(150, 216);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// TreeDB
			// 
			this.Controls.Add(this.treeView1);
			this.Name = "TreeDB";
			this.Size = new System.Drawing.Size(150, 216);
			this.ResumeLayout(false);

		}
		#endregion

public bool Fill() {
    int i;
    DataTable t=DBDoc.DTab;

    MessageBox.Show(Properties.Resources.MsgOptiExpress);
    
    lstSelNode.Clear();
    treeView1.BeginUpdate();
    treeView1.Nodes.Clear();
    // These arrays hold the latest node at each level, which allows at most 16 levels.
    TreeNode[] nodes=new TreeNode[16];
    nodes[0] = new TreeNode("xxxx");
    int[] NdIdx = new int[16];
    bool FirstTime=true;		
		
    string s =DBDoc.FileName ?? t.TableName+".trees";
    
    // Removes the folder part and then the last six characters, which for the default name are
    // ".trees".
    int k=s.LastIndexOf("\\");
    if(k>0)s=s.Remove(0,k+1);
    s=s.Substring(0,s.Length-6);
		
	treeView1.Nodes.Add(new TreeNode(s));
		
	// Every column before the value columns becomes one tree level.
	int NLev=DBDoc.DTab.Columns.Count-DBDoc.NValCol;
	
    foreach(DataRowView r in t.DefaultView) {
        for (i = 0; i < NLev; i++) {
            // A new node starts whenever the text differs from the last row's node at that level.
            // Setting FirstTime then makes every deeper level start a new node too, so equal
            // values only merge when the view keeps them adjacent.
            if(FirstTime || r[i].ToString()!=nodes[i].Text) {
				FirstTime =true;
                nodes[i] = new TreeNode(r[i].ToString());
                NdIdx[i] = nodes[i].Index;
				if(i>0) {
					nodes[i-1].Nodes.Add(nodes[i]);
				} else {
					treeView1.Nodes[NdIdx[i]].Nodes.Add(nodes[i]);
				}
            }
        }
        // Value columns follow the NFieldDesc descriptor columns; DBNull counts as 0. Rows that
        // share a leaf add to its sums.
        double[] V=(double[])nodes[NLev - 1].Tag ?? new double[DBDoc.NValCol];
        for(i=0;i<DBDoc.NValCol;i++) {		
				if(r[DBDoc.NFieldDesc+i]!=System.DBNull.Value){
					V[i]+=Convert.ToDouble(r[DBDoc.NFieldDesc+i]);
				}
		}
        nodes[NLev - 1].Tag=V;
        string Txt="%";
        for(int j=0;j<1000;j++) Txt+="1";
        FirstTime =false;
    }
    
    // Only leaves have sums so far; CalcNode fills in every ancestor.
    CalcNode(treeView1.Nodes[0]);
    this.Cursor=Cursors.Default;
    treeView1.EndUpdate();
    treeView1.SelectedNode = treeView1.Nodes[0];
    return false;
}

/// <summary>
/// Works children first: a node with no Tag gets zeros, then adds each child's sums. Children [2,3]
/// and [1,4] give the parent [3,7].
/// </summary>
void CalcNode(TreeNode n) {
    if(n.Tag==null) n.Tag=new double[DBDoc.NValCol];
    double[] m=(double[])n.Tag;
    foreach (TreeNode x in n.Nodes){
        CalcNode(x);
        for(int j=0;j<DBDoc.NValCol;j++)m[j]+=((double[])x.Tag)[j];
    }
}



/// <summary>
/// Builds "Field='text'" terms from the node's own level up to level 0, joined with AND, with
/// quotes doubled. For the root the loop is skipped, so no condition is added.
/// </summary>
public string FilterStr(TreeNode tn	) {
    string F=" ";
	TreeNode t;
	int l,start; l=-1;
	t=tn; while(t.Parent!=null) {t=t.Parent;l++;}
	start=l;
	t=tn;
    for(int i=start;i>=0;i--) {
            string S=t.Text.Replace("'","''");
            F+=" "+DBDoc.GetField(i).Desc+"="+"'"+S+"'";
            if(i>0) F+=" AND ";
            t = t.Parent;
    }
    return F;
}

private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
	UpdateCtrl();
}

private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e) {
	// Unchecking removes the node again, so the list holds only currently checked nodes.
	if(e.Node.Checked) lstSelNode.Add(e.Node);
	else			   lstSelNode.Remove(e.Node);
	UpdateCtrl();
}
public void UpdateCtrl() {
		TreeNode t=treeView1.SelectedNode;
		int NLev=Level(t);
		viewCtrl.StrTitle=GetTitle();
		viewCtrl.Swap =DBDoc.IsPivot;
		switch (((GControl)Parent).NView) {
			case GControl.tyView.detail:
				viewCtrl.SetDS(FilterDet(t,NLev));
				viewCtrl.graph1.UpdateCtrl();
				break;
    		case GControl.tyView.group:
				viewCtrl.SetDS(Filter(t,NLev,false));
				viewCtrl.graph1.UpdateCtrl();
				break;
    		case GControl.tyView.graph:						
				// In graph view, a pivot document gets one row per node and any other document
				// gets one row per child.
				if(DBDoc.IsPivot) ProcNode(NLev,true);
				else 			  ProcNode(NLev,false);
				break;
    		case GControl.tyView.tree:
				viewCtrl.SetDS(FilterDetTree(t,NLev));
				viewCtrl.graph1.UpdateCtrl();
			break;
		}	
	}
	
public DataTable FilterDet(TreeNode node,int lev) {
	// The filter on the shared default view, which Fill and Filter also read, is lifted once the
	// rows are copied.
	DBDoc.DTab.DefaultView.RowFilter=FilterStr(node);
	DataTable T=DBDoc.DTab.Clone();
	DataRowView[] m=new DataRowView[DBDoc.DTab.DefaultView.Count];
	DBDoc.DTab.DefaultView.CopyTo(m,0);
	DBDoc.DTab.DefaultView.RowFilter="";
	foreach(DataRowView r in m) {
		T.Rows.Add(r.Row.ItemArray);
	}
	// The first lev+1 columns are the levels already fixed by the filter; with lev 1, two columns
	// go.
	for(int i=lev+1;i>0;i--) T.Columns.RemoveAt(0);
	return T;
}

public DataTable FilterDetTree(TreeNode node,int lev) {
    // For each level below the node, buf holds one name slot plus NValCol value slots. With
    // NFieldDesc 4, lev 0 and NValCol 2, that gives 3 levels and 9 slots.
    int colLev =DBDoc.NFieldDesc-(lev+1);
	buf=new object[(colLev)*(DBDoc.NValCol+1)];
	treeLev=lev+1;
	DataTable T=new DataTable(); 
	for(int i=lev+1;i<DBDoc.NFieldDesc;i++) {
		T.Columns.Add(DBDoc.GetField(i).Desc,Type.GetType("System.String"));
		for(int j=0;j<DBDoc.NValCol;j++) {
			// Appending the level number keeps column names unique, while the caption shows the
			// plain name.
			T.Columns.Add(DBDoc.ValColName(j)+i  ,Type.GetType("System.Double"));
			T.Columns[T.Columns.Count-1].Caption=DBDoc.ValColName(j);
		}
	}
	BuildTree(node,T,0);
	return T;
}

void BuildTree(TreeNode n,DataTable dTab,int idx) {
	int NLev=DBDoc.DTab.Columns.Count-DBDoc.NValCol;
    double[] m=(double[])n.Tag;
    // When slot idx sits at the last descriptor level, the children are leaves and each adds a
    // row. Clearing buf afterwards means ancestor names and sums appear only on the first row
    // beneath them.
    if(treeLev+idx==NLev-1) {
        foreach (TreeNode x in n.Nodes) {
			buf[idx*(DBDoc.NValCol+1)]=x.Text;
			for(int j=0;j<DBDoc.NValCol;j++) {
				buf[idx*(DBDoc.NValCol+1)+1+j]=((double[])x.Tag)[j];
			}
			dTab.Rows.Add(buf);
			for(int j=0;j<buf.Length;j++)buf[j]=null;
		}
	} else {
        foreach (TreeNode x in n.Nodes){
			buf[idx*(DBDoc.NValCol+1)]=x.Text;
			for(int j=0;j<DBDoc.NValCol;j++) {
				buf[idx*(DBDoc.NValCol+1)+1+j]=((double[])x.Tag)[j];
			}
			BuildTree(x,dTab,idx+1);
		}
	}
}
public DataTable Filter(TreeNode node,int lev ,bool synt) {
	const string MOM="MOM";
	DataTable DTT=new DataTable(MOM);
	int i;
    if(synt){ 
        DTT.Columns.Add(node.Text,Type.GetType("System.String"));
        // With several value columns the single row carries the node's text; otherwise it carries
        // the next level's value from the first matching row.
        if( DBDoc.NValCol>1) {
			for(i=0; i<DBDoc.NValCol; i++)  DTT.Columns.Add(DBDoc.ValColName(i),Type.GetType("System.Double"));
		} else DTT.Columns.Add(DBDoc.ValColName(0),Type.GetType("System.Double"));
        DataView d=DBDoc.DTab.DefaultView;
        d.RowFilter=FilterStr(node);
        Array v=(Array)node.Tag;
        if(d.Count >0){
            DTT.Rows.Add(DTT.NewRow() );
            DTT.Rows[0][0]=(v.Length>1) ? node.Text : d[0][lev+1].ToString();
            for(i=0;i<v.Length;i++) DTT.Rows[0][i+1]= v.GetValue(i);
		}
        d.RowFilter="";
    } else {
        string       sColName   = DBDoc.DTab.Columns[lev+1].ToString();
        // Falls back to the node text when the next column is already a value column.
        if (sColName==DBDoc.ValColName(0)) sColName = node.ToString();
        if( DBDoc.NValCol>1) DTT.Columns.Add(node.Text,Type.GetType("System.String"));
			else			 DTT.Columns.Add(sColName,Type.GetType("System.String"));
        if( DBDoc.NValCol>1) {
				for(i=0; i<DBDoc.NValCol; i++) {
					DTT.Columns.Add(DBDoc.ValColName(i),Type.GetType("System.Double"));
					DTT.Columns[DTT.Columns.Count-1].DefaultValue=0.0;
        		}
			} else {
				DTT.Columns.Add(node.Text,Type.GetType("System.Double"));
				DTT.Columns[DTT.Columns.Count-1].DefaultValue=0.0;
        	}
        int j=0;        foreach (TreeNode th in node.Nodes) {
			Array v=(Array)th.Tag;
            DTT.Rows.Add(DTT.NewRow() );
            DTT.Rows[j][0]=th.Text;
            for(i=0;i<v.Length;i++) DTT.Rows[j][i+1]=v.GetValue(i);
            j++;
        }
   }
    // Group view adds a final row with the node's own sums and an empty label, as a total.
    if(((GControl)Parent).NView==GControl.tyView.group) {
        Array v=(Array)node.Tag;
        DataRow dr=DTT.NewRow();
        for(i=0;i<v.Length;i++) dr[i+1]=v.GetValue(i);
        DTT.Rows.Add(dr);
    }
    return DTT;
} 
public void ProcNode(int lev,bool synt) {
    ArrayList lstDatTab=new ArrayList ();
    foreach (TreeNode n in lstSelNode) if(n.Checked) lstDatTab.Add(Filter(n,Level(n),synt) );
    // The selected node is added only when unchecked, since a checked one is already in the list.
    if(!treeView1.SelectedNode.Checked)    lstDatTab.Add(Filter(treeView1.SelectedNode,lev,synt) );
    viewCtrl.SetDSLst(lstDatTab);
}

public int Level(TreeNode n) {
	// Returns -1 for the root and 0 for top-level nodes, the same numbering FilterStr uses for
	// fields.
	int lev=-1;
	while(n.Parent!=null) {n=n.Parent;lev++;}
    return lev;
}
public string GetTitle() {
    TreeNode n=treeView1.SelectedNode;
    if(n==null) return "" ;
    string t="";
    // Texts are joined root first with " - ", giving for example "A - B - C".
    while(n!=null) {
        if(t.Length>0) t=" - "+t;
        t=n.Text.Trim()+t;
        n=n.Parent;
    }
    return t;
}
}}
