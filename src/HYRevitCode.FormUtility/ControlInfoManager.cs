using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WelviVio.DataModel;

namespace HYRevitCode.FormUtility
{
    /// <summary>
    /// 窗体信息管理: keeps a form's location and the state of the given controls (Checked of a check
    /// box or radio button, Text of any other control) in &lt;settings folder&gt;/&lt;file type&gt;.xml, in the
    /// folder of HVACUserSetting. A control's flag says whether its state is put back when the form opens.
    /// </summary>
    public class ControlInfoManager
    {
        private readonly Form form;
        private readonly List<KeyValuePair<Control, bool>> controls;
        private readonly string filePath;

        public ControlInfoManager(Form form, List<KeyValuePair<Control, bool>> controls, UserSettingFileType fileType, object extra)
        {
            this.form = form;
            this.controls = controls ?? new List<KeyValuePair<Control, bool>>();
            filePath = Path.Combine(HVACUserSetting.SettingsFolder, fileType + ".xml");
        }

        /// <summary>
        /// Puts back the saved location and the flagged controls' state.
        /// False when nothing usable was saved.
        /// </summary>
        public bool SetControlInfoToForm()
        {
            XElement root;
            Point location;
            try
            {
                root = XDocument.Load(filePath).Root;
                location = new Point((int)root.Attribute("X"), (int)root.Attribute("Y"));
            }
            catch (Exception)
            {
                return false;
            }
            form.StartPosition = FormStartPosition.Manual;
            form.Location = location;
            foreach (KeyValuePair<Control, bool> pair in controls.Where(p => p.Value))
            {
                string value = (string)root.Elements("Control").FirstOrDefault(e => (string)e.Attribute("Name") == pair.Key.Name);
                if (value == null)
                {
                    continue;
                }
                if (pair.Key is CheckBox checkBox)
                {
                    checkBox.Checked = value == bool.TrueString;
                }
                else if (pair.Key is RadioButton radio)
                {
                    radio.Checked = value == bool.TrueString;
                }
                else
                {
                    pair.Key.Text = value;
                }
            }
            return true;
        }

        /// <summary>Writes the form's location and every given control's state.</summary>
        public void GetControlInfoToXml()
        {
            XElement root = new XElement("Form", new XAttribute("X", form.Location.X), new XAttribute("Y", form.Location.Y));
            foreach (KeyValuePair<Control, bool> pair in controls)
            {
                string value = pair.Key is CheckBox checkBox ? checkBox.Checked.ToString()
                    : pair.Key is RadioButton radio ? radio.Checked.ToString() : pair.Key.Text;
                root.Add(new XElement("Control", new XAttribute("Name", pair.Key.Name), value));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            root.Save(filePath);
        }
    }
}
