// Stand-in for Excel's interop assembly Microsoft.Office.Interop.Excel, which no registry serves:
// the Application interface with only what the launcher calls, compiled into the launcher.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// Visible and UserControl have no getter here, unlike Excel's interop, where both are
    /// readable.
    /// </summary>
    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface Application
    {
        bool Visible { set; }
        bool UserControl { set; }
    }
}
