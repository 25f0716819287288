using System;
using System.Windows.Forms;

namespace WelviVio.Controls
{
    /// <summary>
    /// 主窗口句柄。Wraps the host's main-window handle so that palettes can be owned by it. A zero
    /// handle (Process.MainWindowHandle is 0 under Mono) stands for the application's main window,
    /// the first of Application.OpenForms.
    /// </summary>
    public class HYWindowHandle : IWin32Window
    {
        private readonly IntPtr handle;

        public HYWindowHandle(IntPtr hwnd)
        {
            handle = hwnd;
        }

        /// <summary>The wrapped handle, or the main window's handle when it was zero; zero if no window is open.</summary>
        public IntPtr Handle
        {
            get
            {
                if (handle != IntPtr.Zero || Application.OpenForms.Count == 0)
                {
                    return handle;
                }
                return Application.OpenForms[0].Handle;
            }
        }
    }
}
