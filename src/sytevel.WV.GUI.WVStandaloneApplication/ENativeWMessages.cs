/*
 * Declares interop struct layouts and native window message and monitor constants for handling
 * window messages. Sequential layout keeps field order so these structs line up with the native
 * MINMAXINFO and POINT memory layouts when marshalled.
 */
using System.Runtime.InteropServices;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct MinMaxInfo {
        /// <summary>
        /// Must stay first even if unread, so later fields keep their native offsets.
        /// </summary>
        public POINT   ptReserved;
        public POINT   ptMaxSize;    // max width and height
        public POINT   ptMaxPosition;// window position
        public POINT   ptMinTrackSize;
        public POINT   ptMaxTrackSize;

    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct POINT {
        public int X;
        public int Y;
    }
    internal enum EMonitorDWORD {
        MONITOR_DEFAULTTONEAREST = 0x00000002
    }
    internal enum ENativeWMessages {
        WM_GETMINMAXINFO = 0x0024,
        WM_MOVE = 0x0003,
        WM_SIZING = 0x0214,
        WM_NCHITTEST = 0x0084
    }
}
