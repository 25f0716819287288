using System;
using System.Drawing;

namespace HYRevitCode.FormUtility
{
    /// <summary>
    /// 屏幕DPI.
    /// </summary>
    public static class WinDPIManager
    {
        /// <summary>Sets the screen's scale factors (dots per inch / 96); 1 at 96 dpi.</summary>
        public static void GetWinFormXYDpi(ref double fx, ref double fy)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                fx = graphics.DpiX / 96.0;
                fy = graphics.DpiY / 96.0;
            }
        }
    }
}
