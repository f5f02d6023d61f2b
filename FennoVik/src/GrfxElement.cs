/*
 * Base for drawable parts of a Graph, holding the owning control, a Show flag that starts true,
 * and empty virtual layout, drawing and printing hooks.
 */
using System.Drawing;

namespace FennoVik
{
  public class GrfxElement
  {
    public bool Show;
    protected Graph gControl;
    protected Rectangle location=new Rectangle();
    public GrfxElement(Graph gc)
    {
      Show = true;
      gControl = gc;
    }
    /// <summary>
    /// frame is passed by ref, so an override can change the caller's rectangle.
    /// </summary>
    public virtual void CalcFrame(Graphics grfx, ref Rectangle frame)
    {
    }
    public virtual void Draw(Graphics grfx, Rectangle frame)
    {
    }
    public virtual void PreparePrinting(Graphics grfx, Rectangle frame)
    {
    }
    public virtual void EndPrinting()
    {
    }
  }
}
