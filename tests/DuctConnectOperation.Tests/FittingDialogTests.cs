/*
 * Drives each duct-fitting dialog by control name and checks the round trip of its choices. That
 * covers the style chosen by button, the sizes typed into boxes, what a close saves, and what the
 * next dialog of that kind then shows. Each test opens a dialog, clicks and types, reads ductConn
 * and listConnParam, and closes it. It then writes the sizes with the settings writer and opens a
 * second dialog on the saved values. Parse reads saved style names through ConnectDuctManage, so
 * any name of a value is accepted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using WelviVio.HVAC;
using Xunit;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// Each fitting dialog through its own code: choose a style, type a size, close, and the next
    /// dialog shows them. The dialogs save the style; the sizes (listConnParam) are saved by the
    /// operation once the connection is made (ConnOperation.SetUserInfo), which the tests do by hand
    /// with the same writer.
    /// </summary>
    public class FittingDialogTests : UiTestBase
    {
        private static ConnectDuctStyle Parse(string saved) => new ConnectDuctManage().GetDuctConnStyle(saved);

        [Fact]
        public void ElbowDialogKeepsStyleAndSize()
        {
            var dialog = Open(new SelectElbowFittingForm(false, Icons));
            // A new dialog starts with the arc elbow chosen.
            Assert.True(IsChosen(dialog, "btnArcElbow"));
            Click(dialog, "btnSilencingElbow");
            Type(dialog, "txtSilencingAngle", "45");
            // ductConn and listConnParam follow the clicks and typing at once, before any close.
            Assert.Equal(ConnectDuctStyle.消音弯头, dialog.ductConn);
            Assert.Equal(new[] { "45" }, dialog.listConnParam);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.消音弯头, Parse(Settings.GetDuctConnElbowStyle()));
            // Closing the elbow dialog must leave the shape style at its default of 1.
            Assert.Equal("1", Settings.GetDuctShapeStyle());
            Settings.WriteSilencingElbowFittingText(dialog.listConnParam.ToArray());

            // The second dialog takes true where the first took false, and it must still show the
            // silencing elbow and 45.
            var next = Open(new SelectElbowFittingForm(true, Icons));
            Assert.Equal(ConnectDuctStyle.消音弯头, next.ductConn);
            Assert.True(IsChosen(next, "btnSilencingElbow"));
            Assert.Equal("45", Get<TextBox>(next, "txtSilencingAngle").Text);
        }

        [Fact]
        public void TeeDialogKeepsStyleAndSizes()
        {
            var dialog = Open(new SelectTeeFittingForm(true, Icons));
            Assert.True(IsChosen(dialog, "btnCommonTee"));
            Click(dialog, "btnTShapeTee");
            Type(dialog, "txtTShapeTee1", "150");
            Assert.Equal(ConnectDuctStyle.T斜ShapeTee, dialog.ductConn);
            Assert.Equal("150", dialog.listConnParam[0]);
            // The T-shape tee keeps two sizes, and the typed 150 goes to the first of them.
            Assert.Equal(2, dialog.listConnParam.Count);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.T斜ShapeTee, Parse(Settings.GetDuctConnTeeStyle()));
            Settings.WriteTShapeTeeFittingText(dialog.listConnParam.ToArray());

            // The tee writes its tab as a hidden string, which the stand-in gives as a number other
            // than 0 or 1, so the next dialog opens on no remembered tab; choosing the tab brings
            // the saved style back.
            var next = Open(new SelectTeeFittingForm(false, Icons));
            Assert.Equal("150", Get<TextBox>(next, "txtTShapeTee1").Text);
            TabControl tabs = Get<TabControl>(next, "tabControl");
            // Leaving the first tab and coming back lets that tab apply its saved style.
            tabs.SelectedIndex = 1;
            tabs.SelectedIndex = 0;
            Pump();
            Assert.True(IsChosen(next, "btnTShapeTee"));
        }

        [Fact]
        public void CrossDialogKeepsStyleAndSizes()
        {
            var dialog = Open(new SelectCrossFittingForm(false, Icons));
            Assert.True(IsChosen(dialog, "btnShape_RR2"));
            Click(dialog, "btnShape_RL2");
            Type(dialog, "txtDuctR3R2R1", "800");
            Assert.Equal(ConnectDuctStyle.插接四通, dialog.ductConn);
            // The plug-in cross holds three sizes: the typed 800 fills the middle one, and the
            // other two keep 500.
            Assert.Equal(new[] { "500", "800", "500" }, dialog.listConnParam);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.插接四通, Parse(Settings.GetDuctConnCrossStyle()));
            Settings.WriteIntubationCrossFittingText(dialog.listConnParam.ToArray());

            var next = Open(new SelectCrossFittingForm(true, Icons));
            Assert.Equal(ConnectDuctStyle.插接四通, next.ductConn);
            Assert.True(IsChosen(next, "btnShape_RL2"));
            Assert.Equal("800", Get<TextBox>(next, "txtDuctR3R2R1").Text);
        }

        [Theory]
        [InlineData("elbow", "tabControl", ConnectDuctStyle.arcRoundElbow, 1)]
        [InlineData("tee", "tabControl", ConnectDuctStyle.一般TeeF, 1)]
        [InlineData("cross", "tabControl1", ConnectDuctStyle.直交四通, 4)]
        public void OtherTabHandsBackItsOwnStyleAndSizes(string kind, string tabs, ConnectDuctStyle style, int sizes)
        {
            Form dialog = Open(kind == "elbow" ? new SelectElbowFittingForm(false, Icons)
                : kind == "tee" ? new SelectTeeFittingForm(false, Icons) : (Form)new SelectCrossFittingForm(false, Icons));
            // Switching to the second tab must by itself swap in that tab's style and size list:
            // one size for the elbow and tee, four for the cross.
            Get<TabControl>(dialog, tabs).SelectedIndex = 1;
            Pump();
            // The fields are read by name, since the dialog is held only as a Form.
            Assert.Equal(style, Get<ConnectDuctStyle>(dialog, "ductConn"));
            Assert.Equal(sizes, Get<List<string>>(dialog, "listConnParam").Count);
        }

        [Fact]
        public void SideDialogKeepsStyle()
        {
            // With no lateral style written, the side dialog starts on statePressureConnectButton.
            var dialog = Open(new SelectSideFittingForm(Settings.GetDuctConnLateralStyle(), true, Icons));
            Assert.True(IsChosen(dialog, "statePressureConnectButton"));
            Click(dialog, "staticPressureConnectButton");
            // The other button gives rectangleTakeOff, and that is the style the close saves.
            Assert.Equal(ConnectDuctStyle.rectangleTakeOff, dialog.ductConn);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.rectangleTakeOff, Parse(Settings.GetDuctConnLateralStyle()));

            var next = Open(new SelectSideFittingForm(Settings.GetDuctConnLateralStyle(), false, Icons));
            Assert.Equal(ConnectDuctStyle.rectangleTakeOff, next.ductConn);
            Assert.True(IsChosen(next, "staticPressureConnectButton"));
        }

        [Fact]
        public void BackDialogKeepsStyleAndChoices()
        {
            var settings = Settings;
            var dialog = Open(new SelectBackFittingForm("", false, Icons, settings.GetDuctConnBackIsLength(), settings.GetDuctConnBackCurvature(), settings.GetDuctConnBackAngle()));
            // With an empty style passed in, no style is chosen until select1 is clicked.
            Assert.Equal(ConnectDuctStyle.None, dialog.ductConn);
            Click(dialog, "select1");
            Get<RadioButton>(dialog, "RB_Straight").Checked = true;
            Get<ComboBox>(dialog, "comboBoxCurvature").SelectedItem = "1D";
            Assert.Equal(ConnectDuctStyle.回转矩_弧偏心_矩, dialog.ductConn);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.回转矩_弧偏心_矩, Parse(settings.GetDuctConnBackStyle()));
            // The straight radio is saved as 顺弯 and the curvature as 1D, and the next dialog must
            // restore both.
            Assert.Equal("顺弯", settings.GetDuctConnBackIsLength());
            Assert.Equal("1D", settings.GetDuctConnBackCurvature());

            var next = Open(new SelectBackFittingForm(settings.GetDuctConnBackStyle(), true, Icons, settings.GetDuctConnBackIsLength(), settings.GetDuctConnBackCurvature(), settings.GetDuctConnBackAngle()));
            Assert.True(IsChosen(next, "select1"));
            Assert.True(Get<RadioButton>(next, "RB_Straight").Checked);
            Assert.Equal("1D", Get<ComboBox>(next, "comboBoxCurvature").SelectedItem);
        }

        [Fact]
        public void ReduceDialogKeepsStyleAndSize()
        {
            var dialog = Open(new SelectReduceFittingForm("", true, Icons));
            Click(dialog, "reduceFittingButton");
            // Choosing the reducer fills its box with 200 before any typing.
            Assert.Equal("200", Get<TextBox>(dialog, "reduceValueTextBox").Text);
            Type(dialog, "reduceValueTextBox", "5");
            Assert.Equal(ConnectDuctStyle.变径管, dialog.ductConn);
            Assert.Equal(new[] { "5" }, dialog.listConnParam);
            CloseAndCheckClosed(dialog);
            Assert.Equal(ConnectDuctStyle.变径管, Parse(Settings.GetDuctConnReduceStyle()));
            Settings.WriteVariableFittingText(dialog.listConnParam.ToArray());

            var next = Open(new SelectReduceFittingForm(Settings.GetDuctConnReduceStyle(), false, Icons));
            Assert.Equal(ConnectDuctStyle.变径管, next.ductConn);
            Assert.True(IsChosen(next, "reduceFittingButton"));
            Assert.Equal("5", Get<TextBox>(next, "reduceValueTextBox").Text);
        }

        [Fact]
        public void RoundDialogKeepsStyleAndSize()
        {
            var dialog = Open(new SelectRoundFittingForm("", false, Icons));
            Click(dialog, "roundFittingButton");
            Type(dialog, "rdangleTextBox", "60");
            Assert.Equal(ConnectDuctStyle.天圆地方, dialog.ductConn);
            Assert.Equal(new[] { "60" }, dialog.listConnParam);
            CloseAndCheckClosed(dialog);
            // The round style is saved as the name 天圆地方 itself, so it is compared as text rather
            // than through Parse.
            Assert.Equal("天圆地方", Settings.GetDuctConnRoundStyle());
            Settings.WriteCircleSquareFittingText(dialog.listConnParam.ToArray());

            var next = Open(new SelectRoundFittingForm(Settings.GetDuctConnRoundStyle(), true, Icons));
            Assert.Equal(ConnectDuctStyle.天圆地方, next.ductConn);
            Assert.True(IsChosen(next, "roundFittingButton"));
            Assert.Equal("60", Get<TextBox>(next, "rdangleTextBox").Text);
        }
    }
}
