using System.Drawing;
using System.Windows.Forms;

namespace WelviVio.LIB.HYControls
{
    /// <summary>
    /// 黑色边框分组框: a group box whose frame is drawn as a thin black line, with its caption set
    /// into the top edge.
    /// </summary>
    public class HYGroupBoxBlackSide : GroupBox
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            Size text = string.IsNullOrEmpty(Text) ? Size.Empty : TextRenderer.MeasureText(Text, Font);
            int top = Font.Height / 2;
            int right = Width - 1;
            int bottom = Height - 1;
            e.Graphics.DrawLine(Pens.Black, 0, top, 0, bottom);
            e.Graphics.DrawLine(Pens.Black, 0, bottom, right, bottom);
            e.Graphics.DrawLine(Pens.Black, right, bottom, right, top);
            if (text.Width == 0)
            {
                e.Graphics.DrawLine(Pens.Black, 0, top, right, top);
                return;
            }
            e.Graphics.DrawLine(Pens.Black, 0, top, 6, top);
            e.Graphics.DrawLine(Pens.Black, 8 + text.Width, top, right, top);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(7, 0), Enabled ? ForeColor : SystemColors.GrayText);
        }
    }
}
