/*
 * Declares two dual COM interfaces with fixed GUIDs. One has a parameterless FileOpen, and the
 * other opens a file, optionally with a filter, or a table from an XML string.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace FennoVik
{
    [GuidAttribute("DBE0E8C4-1C61-41f3-B6A4-4E2F353D9995")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface iGControl
    {
        void FileOpen();
    }

    [GuidAttribute("EBE0E8C4-1C61-41f3-B6A4-4E2F353D9995")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface iGRControl{
        void FileOpen(string file);
		void FileOpenFilter(string file, string filter );
		void OpenTable(string sXml, bool pivot);
    }
}
