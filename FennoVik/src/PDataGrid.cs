/*
 * Prints the grid's DataTable across pages and builds display column styles for it. On the first
 * page OnPrintPage splits the columns into bands that fit the page width, then each call draws one
 * band's header and as many rows as fit. Pages cycle through the bands for the same rows before
 * moving down. The fields row, pageNo and colStart carry this state between calls, so IniPrint
 * must run before each print job and page must be set. Both printing and BuildGridStyles cast
 * DataSource to DataTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
namespace FennoVik
{
	public class PDataGrid : System.Windows.Forms.DataGrid {
	public enum GridStyles{Default,Tree}
	/// <summary>
	/// row is the first data row of the current horizontal strip; pageNo counts pages drawn since
	/// IniPrint.
	/// </summary>
	private int row=0,pageNo=0;
		//----------------------------

			public System.Drawing.Rectangle page;
			/// <summary>
			/// Index of the first column of each page band, filled on the first page.
			/// </summary>
			private System.Collections.ArrayList colStart=new ArrayList();
			private System.Drawing.Printing.PrintDocument prndoc=new System.Drawing.Printing.PrintDocument();
			public bool Tree;
			public string Title;
			public GridStyles GridStyle;

		//-------------------------
		public PDataGrid()
		{
			this.AllowSorting=false;
			this.Font=new Font("arial",8);
			this.BorderStyle=BorderStyle.None;
		}
		public bool FirstPage{get{return pageNo==0;}}

		public void IniPrint()
		{
			row=0;
			pageNo=0;
			colStart.Clear();
		}
		public void OnPrintPage(object sender,PrintPageEventArgs e){
				DataTable dataTable=(DataTable) this.DataSource;
				Graphics G=e.Graphics;
			SolidBrush BrushTitle=new SolidBrush(this.ForeColor);
			StringFormat format=new StringFormat();
			format.Trimming=StringTrimming.EllipsisCharacter;
			format.FormatFlags=StringFormatFlags.NoWrap|StringFormatFlags.LineLimit;
			Pen pen=new Pen(this.GridLineColor);
			Rectangle rect=new Rectangle(this.page.Location,this.page.Size);
			//---------------------------------------------------
			if(this.FirstPage){
				//find the first column of each page band
				int w=this.page.Width;
				for(int col=0;col<dataTable.Columns.Count;col++){
					w+=GetCellBounds(0,col).Width;
					if(w>=this.page.Width){colStart.Add(col);w=GetCellBounds(0,col).Width;}
				}
				}
			// With two bands, page 0 prints band 0, page 1 prints band 1 for the same rows, and
			// page 2 prints band 0 again for the next rows.
			int u=this.pageNo%this.colStart.Count;
			int lstart=(int)colStart[u];
			int lend=u+1<colStart.Count? (int)colStart[u+1]:dataTable.Columns.Count;
			//lend is not included
			this.pageNo++;
			int w0=0;
			for(int col=lstart;col<lend;col++){
				w0+=GetCellBounds(0,col).Width;}
			// Centers the band horizontally within page.
			w0=page.X+(page.Width-w0)/2;

			// Header height and column widths come from grid row 0.
			rect.Height=this.GetCellBounds(0,0).Height;
			rect.X=w0;
//print the title line
			for(int j=lstart;j<lend;j++){
				// Numeric headers are right-aligned to line up with their values.
				if(dataTable.Columns[j].DataType==System.Type.GetType("System.Double")|| dataTable.Columns[j].DataType==
					System.Type.GetType("System.Decimal")){
					format.Alignment=StringAlignment.Far;
				}
				else{format.Alignment=StringAlignment.Near;}

				rect.Width=this.GetCellBounds(0,j).Width;
				G.DrawString(dataTable.Columns[j].Caption,this.Font,BrushTitle,rect,format);
				rect.Offset(this.GetCellBounds(0,j).Width,0);
			}
			rect.Offset(0,rect.Height);
//print the table
			int i;
			for(i=row;i<dataTable.Rows.Count;i++){
				rect.Height=this.GetCellBounds(i,0).Height;
				rect.X=w0;
				bool InitialVline=false;
				for(int j=lstart;j<lend;j++){
					rect.Width=this.GetCellBounds(i,j).Width;
					
					//mask for vertical & horizontal lines
					if(this.GridStyle==GridStyles.Tree){
						// Tree style draws a left line at the band's first column and before
						// string columns, a right edge on the last column, and a bottom line on
						// the last row. Once a non-null cell is met, top lines are drawn from that
						// cell to the band's end.
						if(j==lstart||dataTable.Columns[j].DataType==System.Type.GetType("System.String"))
							G.DrawLine(pen,rect.X,rect.Y,rect.X,rect.Bottom);
						if(j==lend-1)G.DrawLine(pen,rect.Right,rect.Y,rect.Right,rect.Bottom);
						if(i==dataTable.Rows.Count-1)G.DrawLine(pen,rect.X,rect.Bottom,rect.Right,rect.Bottom);
						if( !(dataTable.Rows[i][j]==System.DBNull.Value))InitialVline=true;
						if(InitialVline)G.DrawLine(pen,rect.X,rect.Y,rect.Right,rect.Y);	
					}
					//----------------------
					if( !(dataTable.Rows[i][j]==System.DBNull.Value)){
					if(dataTable.Columns[j].DataType==System.Type.GetType("System.Double")){
						format.Alignment=StringAlignment.Far;
						G.DrawString(((double)dataTable.Rows[i][j]).ToString(DBDoc.Mask),this.Font,BrushTitle,rect,format);
					}
					else if(dataTable.Columns[j].DataType==System.Type.GetType("System.Decimal")){
						format.Alignment=StringAlignment.Far;
						G.DrawString(((decimal)dataTable.Rows[i][j]).ToString(DBDoc.Mask),this.Font,BrushTitle,rect,format);
					}
					else{format.Alignment=StringAlignment.Near;G.DrawString(dataTable.Rows[i][j].ToString(),this.Font,BrushTitle,rect,format);
						}
					}
					rect.Offset(GetCellBounds(i,j).Width,0);
				}
				rect.Offset(0,rect.Height);
				// After the offset, rect is the next row's slot; if it passes the page bottom,
				// stop. Only the last band advances row, so earlier bands reprint the same rows on
				// their next page.
				if(rect.Bottom>page.Bottom){
					if(u+1!=colStart.Count)break;
					row=i+1;break;
				}
			}
			// A finished loop leaves i equal to Rows.Count, so more pages follow only after a
			// break with rows left, or while bands remain.
			if(i+1<dataTable.Rows.Count||u+1<colStart.Count)e.HasMorePages=true;
			BrushTitle.Dispose();
			format.Dispose();
			pen.Dispose();
		}
		public void OnBeginPrint(Object obj, PrintEventArgs pea)
		{
		}
	
		public void OnEndPrint(Object obj, PrintEventArgs pea)
		{
		}
		//if no style,maybe not show properly(no title)
		public void BuildGridStyles(){
			DataTable dataTable=(DataTable)this.DataSource;
//if already exist,then remove
			this.TableStyles.Clear();
			System.Windows.Forms.DataGridTableStyle dgts=new DataGridTableStyle();
			// MappingName must match the table name for the style to take effect; adding it fills
			// GridColumnStyles from the table's columns.
			dgts.MappingName=dataTable.TableName;
			dgts.RowHeadersVisible=false;
			dgts.AllowSorting=false;
			dgts.GridLineStyle=DataGridLineStyle.None;
			dgts.PreferredRowHeight=this.PreferredRowHeight;
			dgts.ForeColor=this.ForeColor;
			this.TableStyles.Add(dgts);
			Graphics g=this.CreateGraphics();
			// Column styles and DataTable columns are read by the same index i.
			for(int i=0;i<dgts.GridColumnStyles.Count;i++){
				// A yes/no column gets a check-box style, which takes none of the text settings below.
				DataGridTextBoxColumn textCol=this.TableStyles[0].GridColumnStyles[i] as DataGridTextBoxColumn;
				if(textCol==null) continue;
				if(dataTable.Columns[i].DataType==System.Type.GetType("System.String")){
					int w=10;
					// Width is the widest text among the first 100 rows, at least 10, plus 10
					// padding.
					for(int j=0;j<100 && j<dataTable.Rows.Count;j++){
						w=Math.Max(w,(int)g.MeasureString(dataTable.Rows[j].ItemArray[i].ToString(),this.Font).Width);
					}
					dgts.GridColumnStyles[i].Width=w+10;
				}
				
				// Double and Decimal columns show DBDoc.Mask formatting, right-aligned, with the
				// caption as header.
				if(	dataTable.Columns[i].DataType==System.Type.GetType("System.Double") || dataTable.Columns[i].DataType==System.Type.GetType("System.Decimal")){
					textCol.HeaderText=dataTable.Columns[i].Caption;
					textCol.Format=DBDoc.Mask;
					textCol.Alignment=HorizontalAlignment.Right;
				}
				// Nulls display as empty text.
				textCol.NullText="";
				
			}
			g.Dispose();

		}

}
}
