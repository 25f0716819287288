using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WelviVio.DataModel;
using WelviVio.LIB;
using Xunit;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// Points the user's application-data folder (XDG_CONFIG_HOME under Mono, read again on every
    /// call) at a fresh temporary folder for one test, so the real user's settings are never read
    /// or written; the folder and the variable are put back afterwards.
    /// </summary>
    public abstract class UiTestBase : IDisposable
    {
        private readonly string savedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        protected readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "hvac-tests-" + Guid.NewGuid().ToString("N"));
        protected readonly List<Form> Forms = new List<Form>();

        protected UiTestBase()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
            Assert.StartsWith(ConfigHome, HVACUserSetting.SettingsFolder);
        }

        /// <summary>The folder the palette hands to the dialogs.</summary>
        protected static string Icons => Path.Combine(Product.FamilyImageLocation, "Icons");

        protected static HVACUserSetting Settings => new HVACUserSetting();

        protected T Open<T>(T form) where T : Form
        {
            Forms.Add(form);
            form.Show();
            Pump();
            return form;
        }

        protected static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>A control or field of a dialog, by its field name.</summary>
        protected static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        protected static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Pump();
        }

        protected static void Type(Form form, string box, string text)
        {
            Get<TextBox>(form, box).Text = text;
            Pump();
        }

        protected static bool IsChosen(Form form, string button)
        {
            return Get<Button>(form, button).BackColor == System.Drawing.Color.LightSkyBlue;
        }

        protected static void CloseAndCheckClosed(Form form)
        {
            form.Close();
            Pump();
            Assert.True(form.IsDisposed, "the dialog stayed open");
        }

        public void Dispose()
        {
            foreach (Form form in Forms.Where(f => !f.IsDisposed))
            {
                form.Dispose();
            }
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedConfigHome);
            if (Directory.Exists(ConfigHome))
            {
                Directory.Delete(ConfigHome, true);
            }
        }
    }

    /// <summary>
    /// Answers the modal message boxes a test causes: a WinForms timer, which ticks inside the
    /// message box's own loop, records each box's text (Mono's MessageBoxForm keeps it in
    /// msgbox_text) and closes it.
    /// </summary>
    public sealed class MessageBoxCloser : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public MessageBoxCloser()
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
