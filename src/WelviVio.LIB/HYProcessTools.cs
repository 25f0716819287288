using System.Windows.Forms;

namespace WelviVio.LIB
{
    /// <summary>
    /// 进程工具。
    /// </summary>
    public class HYProcessTools
    {
        /// <summary>
        /// 显示任务栏图标: the form shows in the taskbar while it is open, so a dialog hidden behind
        /// the host's window can be found again.
        /// </summary>
        public void ShowInTaskbarChange(Form form)
        {
            form.ShowInTaskbar = true;
        }
    }
}
