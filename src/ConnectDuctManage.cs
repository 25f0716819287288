using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelviVio.LIB;
using FH = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ;

namespace WelviVio.HVAC
{
    /// <summary>
    /// 风管连接的管理类: the fitting dialogs' part. It maps a dialog's fitting buttons to their
    /// connection styles (by the button's Tag), finds a style's button again, marks the chosen button
    /// and reads, enables and checks the text boxes that belong to it. A fitting's button and its text
    /// boxes sit together in the fitting's own group box.
    /// </summary>
    public partial class ConnectDuctManage
    {
        /// <summary>
        /// Button Tag → style. The tee, side and round dialogs take their Tags from the hidden
        /// string table, so those keys come from the same table.
        /// </summary>
        private static readonly Dictionary<string, ConnectDuctStyle> ButtonStyles = new Dictionary<string, ConnectDuctStyle>
        {
            // 弯头
            { "DiversionElbow", ConnectDuctStyle.longElbow },
            { "SilencingElbow", ConnectDuctStyle.silencingElbow },
            { "ArcElbow", ConnectDuctStyle.shortElbow },
            { "ArcElbowRound", ConnectDuctStyle.arcRoundElbow },
            { "ShrimpElbowRound", ConnectDuctStyle.shrimpRoundElbow },
            // 三通
            { FH.FH4urITJs2(18824), ConnectDuctStyle.T固定角ShapeTee },
            { FH.FH4urITJs2(18778), ConnectDuctStyle.等径正斜三通短弯TeeSlanting },
            { FH.FH4urITJs2(19338), ConnectDuctStyle.等径斜ShapeTee },
            { FH.FH4urITJs2(18740), ConnectDuctStyle.T斜ShapeTee },
            { FH.FH4urITJs2(18568), ConnectDuctStyle.Y型TeeY },
            { FH.FH4urITJs2(18654), ConnectDuctStyle.等角TeeF },
            { FH.FH4urITJs2(19016), ConnectDuctStyle.等角斜ShapeTee },
            { FH.FH4urITJs2(18918), ConnectDuctStyle.X型TeeX },
            { FH.FH4urITJs2(19488), ConnectDuctStyle.一般TeeF },
            // 四通 ("RRCurve" is on two buttons, see GetConnectStyle)
            { "LLCurve", ConnectDuctStyle.圆交圆四通 },
            { "AngleCrossMainTake", ConnectDuctStyle.直交圆四通 },
            { "IntubationCrossRound", ConnectDuctStyle.直交四通 },
            { "RoundAngleCrossRound", ConnectDuctStyle.斜交四通 },
            // 侧接, 天圆地方, 变径, 回转
            { FH.FH4urITJs2(17980), ConnectDuctStyle.天圆地方 },
            { FH.FH4urITJs2(6596), ConnectDuctStyle.rectangleTakeOff },
            { FH.FH4urITJs2(17742), ConnectDuctStyle.天圆地方 },
            { "", ConnectDuctStyle.变径管 },
            { "变径", ConnectDuctStyle.回转矩_弧偏心_矩 },
        };

        private static readonly Color Chosen = Color.LightSkyBlue;

        /// <summary>
        /// The style a saved name stands for: any name or alias of ConnectDuctStyle, or its number;
        /// None for null, empty or unknown text.
        /// </summary>
        public ConnectDuctStyle GetDuctConnStyle(string name)
        {
            ConnectDuctStyle style;
            if (string.IsNullOrWhiteSpace(name) || !Enum.TryParse(name.Trim(), true, out style) || !Enum.IsDefined(typeof(ConnectDuctStyle), style))
            {
                return ConnectDuctStyle.None;
            }
            return style;
        }

        /// <summary>
        /// The style of a fitting button, by its Tag; the cross dialog's two "RRCurve" buttons are told
        /// apart by name (btnShape_RR is the slanting cross). None for any other button.
        /// </summary>
        public ConnectDuctStyle GetConnectStyle(Button button)
        {
            string tag = button?.Tag as string;
            ConnectDuctStyle style;
            if (tag == "RRCurve")
            {
                return button.Name == "btnShape_RR" ? ConnectDuctStyle.异形四通 : ConnectDuctStyle.插接四通;
            }
            return tag != null && ButtonStyles.TryGetValue(tag, out style) ? style : ConnectDuctStyle.None;
        }

        /// <summary>The first button directly in the group that stands for the style, or null.</summary>
        public Button GetButtonByConnStyle(ConnectDuctStyle style, GroupBox group)
        {
            return group?.Controls.OfType<Button>().FirstOrDefault(b => GetConnectStyle(b) == style);
        }

        /// <summary>The first button anywhere inside the group (or its sub-groups) that stands for the style; null for a null group.</summary>
        public Button GetButtonByConnStyle2(ConnectDuctStyle style, GroupBox group)
        {
            return group == null ? null : Inside<Button>(group).FirstOrDefault(b => GetConnectStyle(b) == style);
        }

        /// <summary>Marks the button as the chosen one and focuses it.</summary>
        public void SelectButton(Button button)
        {
            button.BackColor = Chosen;
            button.Focus();
        }

        /// <summary>Marks the button as chosen and clears the other buttons directly in the group.</summary>
        public void ChangeButtnBackColor(GroupBox group, Button button)
        {
            Recolour(group.Controls.OfType<Button>(), button);
        }

        /// <summary>Marks the button as chosen and clears every other button inside the group.</summary>
        public void ChangeButtnBackColor2(GroupBox group, Button button)
        {
            Recolour(Inside<Button>(group), button);
        }

        /// <summary>
        /// Enables the text boxes beside the button and disables the other text boxes of the group;
        /// with no button all are disabled, with no group nothing changes.
        /// </summary>
        public void SetTextBoxEnabled(GroupBox group, Button button)
        {
            if (group == null)
            {
                return;
            }
            foreach (TextBox textBox in Inside<TextBox>(group))
            {
                textBox.Enabled = button != null && textBox.Parent == button.Parent;
            }
        }

        /// <summary>The texts of the boxes beside the button, in tab order; empty without group or button.</summary>
        public List<string> GetGroupboxTextBoxList(GroupBox group, Button button)
        {
            return group == null || button?.Parent == null ? new List<string>() : Texts(BoxesIn(button.Parent));
        }

        /// <summary>The texts of the boxes directly in the group, in tab order; empty without group or button.</summary>
        public List<string> GetGroupboxTextBoxList2(GroupBox group, Button button)
        {
            return group == null || button == null ? new List<string>() : Texts(BoxesIn(group));
        }

        /// <summary>The first empty box beside the button, or null (also without group or button).</summary>
        public TextBox GetTextNullTextBox(GroupBox group, Button button)
        {
            return group == null || button?.Parent == null ? null : BoxesIn(button.Parent).FirstOrDefault(IsEmpty);
        }

        /// <summary>The first empty box directly in the group, or null.</summary>
        public TextBox GetTextNullTextBox2(GroupBox group)
        {
            return group == null ? null : BoxesIn(group).FirstOrDefault(IsEmpty);
        }

        /// <summary>
        /// The palette's preview picture of a style and pick mode:
        /// &lt;images&gt;/Icons/Preview/&lt;style number&gt;[_Point].png (the number, as a style's name depends on the alias).
        /// The caller checks that it exists.
        /// </summary>
        public string GetImageName(ConnectDuctStyle style, bool pointSelect)
        {
            return Path.Combine(Product.FamilyImageLocation, "Icons", "Preview", (int)style + (pointSelect ? "_Point" : "") + ".png");
        }

        private static void Recolour(IEnumerable<Button> buttons, Button chosen)
        {
            foreach (Button b in buttons)
            {
                b.BackColor = Color.White;
            }
            chosen.BackColor = Chosen;
        }

        private static IEnumerable<T> Inside<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found)
                {
                    yield return found;
                }
                foreach (T inner in Inside<T>(control))
                {
                    yield return inner;
                }
            }
        }

        private static IEnumerable<TextBox> BoxesIn(Control parent)
        {
            return parent.Controls.OfType<TextBox>().OrderBy(t => t.TabIndex);
        }

        private static List<string> Texts(IEnumerable<TextBox> boxes)
        {
            return boxes.Select(t => t.Text).ToList();
        }

        private static bool IsEmpty(TextBox textBox)
        {
            return string.IsNullOrWhiteSpace(textBox.Text);
        }
    }
}
