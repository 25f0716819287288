using System.Windows.Forms;

namespace WelviVio.Controls
{
    /// <summary>
    /// 消息框。Modal message boxes with the add-in's captions; each waits until the user answers.
    /// </summary>
    public static class HYMessageBox
    {
        private const string Caption = "提示";

        /// <summary>Shows the text with an OK button.</summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, Caption);
        }

        /// <summary>Shows the text with the given buttons and icon.</summary>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, Caption, buttons, icon);
        }

        /// <summary>Shows the text with the information icon and an OK button.</summary>
        public static DialogResult Information(string text)
        {
            return MessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Shows the text with the error icon and an OK button.</summary>
        public static DialogResult Error(string text)
        {
            return MessageBox.Show(text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
