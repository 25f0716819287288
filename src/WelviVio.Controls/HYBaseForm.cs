using System.Windows.Forms;

namespace WelviVio.Controls
{
    /// <summary>
    /// 窗体基类。The common base of the add-in's palettes; it adds nothing to Form, so each palette
    /// sets its own look in InitializeComponent.
    /// </summary>
    public class HYBaseForm : Form
    {
    }
}
