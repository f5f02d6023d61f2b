/*
 * ToolStripItem subclass with only a default constructor of its own.
 */
using System.Windows.Forms;
namespace FennoVik
{
	public class SpinStrip : ToolStripItem
	{
		public SpinStrip()
		{
		}
	}
}
