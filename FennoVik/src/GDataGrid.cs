/*
 * Hosts a PDataGrid control as a graph element: the constructor parents it to the Graph, CalcFrame
 * lays it over the given frame, and Draw paints nothing, leaving display to the control.
 */
namespace FennoVik {
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	public class GDataGrid: GrfxElement {

    public PDataGrid dataGrid = new PDataGrid();
    private Font font = new Font("arial", 9);
    public Color TxtColor = new Color();

    public PDataGrid.GridStyles GridStyle 
    {
      set
      {
        dataGrid.GridStyle = value;        
      }
    }

    public bool Visible 
    {
      set
      {
        dataGrid.Visible = value;        
      }
    }

    public object DataSource 
    {
      get
      {
        return dataGrid.DataSource;
      }

      set
      {
        dataGrid.DataSource = value;
        // Styles are rebuilt on every assignment, after the new source is set.
        dataGrid.BuildGridStyles();
      }
    }


    public GDataGrid(Graph gc):base(gc){
      dataGrid.Parent = gc;
    }

		/// <summary>
		/// The frame is only read; location and the control bounds both copy it, and the white
		/// background and hidden headers and caption are reapplied on each call.
		/// </summary>
		public override void CalcFrame(Graphics grfx, ref System.Drawing.Rectangle frame) {
      location = new Rectangle(frame.Left, frame.Top, frame.Width, frame.Height);

      dataGrid.Left   = frame.Left;
      dataGrid.Top    = frame.Top;
      dataGrid.Width  = frame.Width;
      dataGrid.Height = frame.Height;

      dataGrid.BackgroundColor = Color.White;
      dataGrid.RowHeadersVisible = false;  
      dataGrid.CaptionVisible = false;  

		}

		public override void Draw(Graphics grfx, Rectangle frame) { 
		}
	}
}
