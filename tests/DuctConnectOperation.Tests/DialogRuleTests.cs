/*
 * Checks the rules behind the fitting dialogs and the saved user settings. A dialog must refuse to
 * close on an empty or zero size and show one message. Connection and style names must read back
 * under any of their names, and a missing or broken settings file must fall back to defaults. The
 * dialog test drives each form by control name, closes it while message boxes are caught, then
 * types a valid size so it can close. The settings tests write through one settings object and
 * read back through it or a new one, so they share the settings file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelviVio.DataModel;
using WelviVio.HVAC;
using Xunit;
using FH = RdFGSjcXRCVatWH9gn.bVFk2FjT4ZVqSwlRaQ;

namespace DuctConnectOperation.Tests
{
    /// <summary>The rules the fitting dialogs rest on: their checks on closing and the saved settings.</summary>
    public class DialogRuleTests : UiTestBase
    {
        /// <summary>
        /// Each row gives the dialog key, the button that chooses the style, the box that holds the
        /// size, the text typed, and the one message the dialog must show. Every dialog is tried
        /// once with an empty box and once with a zero.
        /// </summary>
        public static IEnumerable<object[]> RefusedSizes => new[]
        {
            new object[] { "elbow", "btnArcElbow", "txtArcRadius", "", "主体尺寸必须赋值！" },
            new object[] { "elbow", "btnArcElbow", "txtArcRadius", "0", "弯曲半径必须要大于0！" },
            new object[] { "tee", "btnYShapeTee", "txtYShapeTee", "", FH.FH4urITJs2(14434) },
            // The tee and round dialogs compare with a hidden "zero", the stand-in's text of id 80.
            new object[] { "tee", "btnYShapeTee", "txtYShapeTee", FH.FH4urITJs2(80), FH.FH4urITJs2(14456) },
            new object[] { "cross", "btnShape_RR2", "txtDuctR1W", "", "带*的参数不能为空！" },
            new object[] { "cross", "btnShape_RR2", "txtDuctR1W", "0", "大风管的管径必须为正数，请修改。" },
            new object[] { "reduce", "reduceFittingButton", "reduceValueTextBox", "", "请填入窗体中的参数数值！" },
            new object[] { "reduce", "reduceFittingButton", "reduceValueTextBox", "0", "变径不可为零！" },
            new object[] { "round", "roundFittingButton", "rdangleTextBox", "", FH.FH4urITJs2(14434) },
            new object[] { "round", "roundFittingButton", "rdangleTextBox", FH.FH4urITJs2(80), FH.FH4urITJs2(17558) },
        };

        [Theory]
        [MemberData(nameof(RefusedSizes))]
        public void EmptyOrZeroSizeKeepsTheDialogOpen(string dialog, string button, string box, string text, string message)
        {
            // The key picks the constructor; the reduce and round dialogs also take a saved style
            // string first, passed empty here.
            Form form = Open(dialog == "elbow" ? new SelectElbowFittingForm(false, Icons)
                : dialog == "tee" ? new SelectTeeFittingForm(false, Icons)
                : dialog == "cross" ? new SelectCrossFittingForm(false, Icons)
                : dialog == "reduce" ? new SelectReduceFittingForm("", false, Icons)
                : (Form)new SelectRoundFittingForm("", false, Icons));
            Click(form, button);
            Type(form, box, text);
            // The close runs inside the closer's scope so the refusal's message box is caught, and
            // the row's message must be the only text caught.
            using (var boxes = new MessageBoxCloser())
            {
                form.Close();
                Pump();
                Assert.Equal(new[] { message }, boxes.Texts);
            }
            // A refused close must leave the form undisposed and still shown; typing 2, a positive
            // size, then lets the close go through.
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);
            Type(form, box, "2");
            CloseAndCheckClosed(form);
        }

        [Fact]
        public void SavedConnectionComesBackUnderItsLeftName()
        {
            Type type = typeof(ConnDuctFrom.ConnSelectStyle);
            // GetNames lists every name, so a value with more than one name is tried once per
            // name, and Parse maps each of them to the same value.
            foreach (string name in Enum.GetNames(type))
            {
                var style = (ConnDuctFrom.ConnSelectStyle)Enum.Parse(type, name);
                Settings.WriteDuctConnStyle(name);
                string saved = Settings.GetDuctConnStyle();
                // Whatever name is written, the stored text must begin with Left and parse back to
                // the same value, so every value needs a name starting with Left.
                Assert.StartsWith("Left", saved);
                Assert.Equal(style, Enum.Parse(type, saved));
                // Writing the value's ToString form must store exactly the same text as writing
                // the name did.
                Settings.WriteDuctConnStyle(style.ToString());
                Assert.Equal(saved, Settings.GetDuctConnStyle());
            }
        }

        [Fact]
        public void StyleNamesAreReadUnderEveryAlias()
        {
            var manage = new ConnectDuctManage();
            foreach (string name in Enum.GetNames(typeof(ConnectDuctStyle)))
            {
                var style = (ConnectDuctStyle)Enum.Parse(typeof(ConnectDuctStyle), name);
                // GetDuctConnStyle must accept every declared name as well as the ToString name of
                // its value.
                Assert.Equal(style, manage.GetDuctConnStyle(name));
                Assert.Equal(style, manage.GetDuctConnStyle(style.ToString()));
            }
            // A number given as text is read as the value: 29 gives 天圆地方, and the cast below ties
            // 29 to that name.
            Assert.Equal(ConnectDuctStyle.天圆地方, manage.GetDuctConnStyle("29"));
            Assert.Equal("天圆地方", ((ConnectDuctStyle)29).ToString());
            // Null, empty, a malformed number, a number with no member and a name this enum lacks
            // must all come back as None, not as an error.
            foreach (string unknown in new[] { null, "", "4x", "999", "Elbow" })
            {
                Assert.Equal(ConnectDuctStyle.None, manage.GetDuctConnStyle(unknown));
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not xml <")]
        [InlineData("<HVACUserSetting><DuctShapeStyle>x</DuctShapeStyle><DuctConnStyle>?</DuctConnStyle>"
            + "<DuctConnBackCurvature>2D</DuctConnBackCurvature><RightAngleTeeFittingText><Value>7</Value></RightAngleTeeFittingText></HVACUserSetting>")]
        public void MissingOrBadSettingsGiveTheDefaults(string file)
        {
            // A null row writes no file. The other rows write broken XML, or well-formed XML with
            // bad values and a short list, and both must read as if no file existed.
            string path = Path.Combine(HVACUserSetting.SettingsFolder, "HVACUserSetting.xml");
            if (file != null)
            {
                Directory.CreateDirectory(HVACUserSetting.SettingsFolder);
                File.WriteAllText(path, file);
            }
            var settings = Settings;
            Assert.Equal("1", settings.GetDuctShapeStyle());
            Assert.Equal("LeftElbow", settings.GetDuctConnStyle());
            Assert.Equal("顺水", settings.GetDuctConnBackCurvature());
            // List settings come back at their default lengths even when the file holds a shorter
            // list: the third row saves one right-angle tee value, yet three come back.
            Assert.Equal(new[] { "20" }, settings.GetCommonTeeFittingText());
            Assert.Equal(2, settings.GetTShapeTeeFittingText().Length);
            Assert.Equal(3, settings.GetRightAngleTeeFittingText().Length);
            Assert.Equal(4, settings.GetSlantingCrossRoundFittingText().Length);
            // Each call must hand out a new array, so a caller changing its copy cannot change
            // what later calls return.
            Assert.NotSame(settings.GetCommonTeeFittingText(), settings.GetCommonTeeFittingText());

            // A write reaches the file: a newly made settings object reads the 0 back.
            settings.WriteDuctShapeStyle("0");
            Assert.Equal("0", new HVACUserSetting().GetDuctShapeStyle());
        }
    }
}
