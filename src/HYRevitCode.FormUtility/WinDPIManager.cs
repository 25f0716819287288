using System;
using System.Drawing;
using System.Windows.Forms;

namespace HYRevitCode.FormUtility
{
    /// <summary>
    /// 屏幕DPI.
    /// </summary>
    public static class WinDPIManager
    {
        /// <summary>
        /// Sets the scale factors that the add-in's forms get: they scale by their font (AutoScaleMode.Font)
        /// from the 6 x 12 they were designed at, which is the screen's dpi / 96 on Windows (1 at 96 dpi)
        /// and the font's own factor under Mono.
        /// </summary>
        public static void GetWinFormXYDpi(ref double fx, ref double fy)
        {
            using (Form form = new Form { AutoScaleMode = AutoScaleMode.Font })
            {
                fx = form.CurrentAutoScaleDimensions.Width / 6.0;
                fy = form.CurrentAutoScaleDimensions.Height / 12.0;
            }
        }
    }
}
