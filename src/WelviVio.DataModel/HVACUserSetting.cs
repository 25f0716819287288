/*
 * Stores the HVAC palettes' choices as text under the user's application data, one child element
 * of the XML root for each setting. Each public Get/Write pair reaches the file through Read or
 * ReadArray and Write or WriteArray. These take the calling method's name through
 * CallerMemberName, and Key turns that name into the element name. Nothing is cached: every read
 * loads the file again, and Save reloads it, replaces one element and rewrites the whole document.
 * Arrays are stored as repeated Value children of their key's element.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using WelviVio.HVAC;

namespace WelviVio.DataModel
{
    /// <summary>
    /// 暖通用户设置. Every key (the method name without Get/Write) is one element of one XML file,
    /// &lt;ApplicationData&gt;/WelviVio/HVAC/HVACUserSetting.xml, and every Write reaches the file at once,
    /// so a new instance reads what another one wrote. Getters never throw: a missing key, a missing or
    /// corrupt file, or a value that cannot be used gives the default. Arrays come back new on each
    /// call and exactly as long as their readers index them.
    /// </summary>
    public class HVACUserSetting
    {
        /// <summary>The folder of the user's settings files.</summary>
        public static string SettingsFolder
        {
            // ApplicationData is the per-user roaming folder, so each Windows user has a settings
            // file of their own; the path is rebuilt on every access.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelviVio", "HVAC"); }
        }

        private static string FilePath
        {
            get { return Path.Combine(SettingsFolder, "HVACUserSetting.xml"); }
        }

        /// <summary>Size in mm for the empty entries of the four-value crosses.</summary>
        public string _DefaultFrom
        {
            get { return "500"; }
        }

        /// <summary>"1" rectangular, "0" round (other integers: no shape); always integer text.</summary>
        public string GetDuctShapeStyle()
        {
            string value = Read("1");
            int shape;
            // NumberStyles.Integer allows surrounding spaces and a sign, so " 0 " or "-3" comes
            // back unchanged, while "abc" or "1.5" gives "1".
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out shape) ? value : "1";
        }

        public void WriteDuctShapeStyle(string value) => Write(value);
        public string GetRevitPeizhi() => Read("1");
        public void WriteRevitPeizhi(string value) => Write(value);
        /// <summary>
        /// The lower-case get still maps to the key DuctConnSelectStyle, because Key drops the
        /// first three characters of any name that does not start with Write.
        /// </summary>
        public string getDuctConnSelectStyle() => Read("1");
        public void WriteDuctConnSelectStyle(string value) => Write(value);

        /// <summary>
        /// The palette's saved connection, under its Left… name whichever alias of
        /// ConnDuctFrom.ConnSelectStyle was written; "LeftElbow" when none can be read.
        /// </summary>
        public string GetDuctConnStyle()
        {
            Type type = typeof(ConnDuctFrom.ConnSelectStyle);
            ConnDuctFrom.ConnSelectStyle style;
            // Enum.TryParse also accepts numeric text, and with ignoreCase a name in any casing,
            // so IsDefined is needed to send a number that names no member to LeftElbow.
            if (!Enum.TryParse(Read("LeftElbow"), true, out style) || !Enum.IsDefined(type, style))
            {
                style = ConnDuctFrom.ConnSelectStyle.LeftElbow;
            }
            // Of the names that share the chosen value, the first one starting with Left is
            // returned; First throws unless the enum gives that value such a name.
            return Enum.GetNames(type).First(name => name.StartsWith("Left") && Enum.Parse(type, name).Equals(style));
        }

        public void WriteDuctConnStyle(string value) => Write(value);
        public string GetDuctConnElbowStyle() => Read("shortElbow");
        public void WriteDuctConnElbowStyle(string value) => Write(value);
        public string GetDuctConnRoundElbowStyle() => Read("arcRoundElbow");
        public void WriteDuctConnRoundElbowStyle(string value) => Write(value);
        public string GetDuctConnTeeStyle() => Read("等角TeeF");
        public void WriteDuctConnTeeStyle(string value) => Write(value);
        public string GetDuctConnRoundTeeStyle() => Read("一般TeeF");
        public void WriteDuctConnRoundTeeStyle(string value) => Write(value);
        public string GetDuctConnCrossStyle() => Read("圆交圆四通");
        public void WriteDuctConnCrossStyle(string value) => Write(value);
        public string GetDuctConnRoundCrossStyle() => Read("直交四通");
        public void WriteDuctConnRoundCrossStyle(string value) => Write(value);
        public string GetDuctConnLateralStyle() => Read("天圆地方");
        public void WriteDuctConnLateralStyle(string value) => Write(value);
        public string GetDuctConnBackStyle() => Read("回转矩_弧偏心_矩");
        public void WriteDuctConnBackStyle(string value) => Write(value);
        public string GetDuctConnBackIsLength() => Read("顺水");
        public void WriteDuctConnBackIsLength(string value) => Write(value);

        /// <summary>One of the back dialog's curvature choices (its combo box needs one).</summary>
        public string GetDuctConnBackCurvature() => OneOf(Read("顺水"), "顺水", "0.5D", "1D");
        public void WriteDuctConnBackCurvature(string value) => Write(value);

        /// <summary>One of the back dialog's angle choices (its combo box needs one).</summary>
        public string GetDuctConnBackAngle() => OneOf(Read("无弯头"), "无弯头", "15", "30", "45");
        public void WriteDuctConnBackAngle(string value) => Write(value);
        public string GetDuctConnReduceStyle() => Read("变径管");
        public void WriteDuctConnReduceStyle(string value) => Write(value);
        public string GetDuctConnRoundStyle() => Read("天圆地方");
        public void WriteDuctConnRoundStyle(string value) => Write(value);
        /// <summary>
        /// With an empty fallback, these five getters return "" rather than null when nothing has
        /// been saved.
        /// </summary>
        public string GetBatchConnTerminalStyle() => Read("");
        public void WriteBatchConnTerminalStyle(string value) => Write(value);
        public string GetTerminalConnectionType() => Read("");
        public void WriteTerminalConnectionType(string value) => Write(value);
        public string GetTerminalAlignType() => Read("");
        public void WriteTerminalAlignType(string value) => Write(value);
        public string GetTerminalConnectOperate() => Read("");
        public void WriteTerminalConnectOperate(string value) => Write(value);
        public string GetCheckDuctConnectTerminalDefault() => Read("");
        public void WriteCheckDuctConnectTerminalDefault(string value) => Write(value);

        // The fitting sizes, one entry per text box of the fitting; an empty entry is left to the
        // reader's own default, except for the single-value tees, whose readers need a number.
        public string[] GetDiversionElbowFittingText() => ReadArray(1);
        public void WriteDiversionElbowFittingText(string[] values) => WriteArray(values);
        public string[] GetSilencingElbowFittingText() => ReadArray(1);
        public void WriteSilencingElbowFittingText(string[] values) => WriteArray(values);
        public string[] GetArcElbowFittingText() => ReadArray(1);
        public void WriteArcElbowFittingText(string[] values) => WriteArray(values);
        public string[] GetArcElbowRoundFittingText() => ReadArray(1);
        public void WriteArcElbowRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetShrimpElbowRoundFittingText() => ReadArray(1);
        public void WriteShrimpElbowRoundFittingText(string[] values) => WriteArray(values);
        /// <summary>
        /// Entries that are missing or saved empty come back as "20": a saved [""] reads as ["20"],
        /// and so does a file with nothing saved.
        /// </summary>
        public string[] GetRoundAngleTeeFittingText() => ReadArray(1, "20");
        public void WriteRoundAngleTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetYShapeTeeFittingText() => ReadArray(1, "20");
        public void WriteYShapeTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetCommonTeeFittingText() => ReadArray(1, "20");
        public void WriteCommonTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetTShapeTeeFittingText() => ReadArray(2);
        public void WriteTShapeTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetRightAngleTeeFittingText() => ReadArray(3);
        public void WriteRightAngleTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetIntubationTeeFittingText() => ReadArray(3);
        public void WriteIntubationTeeFittingText(string[] values) => WriteArray(values);
        public string[] GetRightAngleTeeRoundFittingText() => ReadArray(3);
        public void WriteRightAngleTeeRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetSlantingTeeRoundFittingText() => ReadArray(3);
        public void WriteSlantingTeeRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetCommonTeeRoundFittingText() => ReadArray(1, "20");
        public void WriteCommonTeeRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetRoundAngleCrossFittingText() => ReadArray(1);
        public void WriteRoundAngleCrossFittingText(string[] values) => WriteArray(values);
        public string[] GetRightAngleCrossFittingText() => ReadArray(3);
        public void WriteRightAngleCrossFittingText(string[] values) => WriteArray(values);
        public string[] GetIntubationCrossFittingText() => ReadArray(3);
        public void WriteIntubationCrossFittingText(string[] values) => WriteArray(values);
        /// <summary>
        /// Four entries; with nothing saved the result is ["", "", "", ""], and any saved value
        /// after the fourth is dropped.
        /// </summary>
        public string[] GetIntubationCrossRoundFittingText() => ReadArray(4);
        public void WriteIntubationCrossRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetRoundAngleCorssRoundFittingText() => ReadArray(4);
        public void WriteRoundAngleCorssRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetSlantingCrossRoundFittingText() => ReadArray(4);
        public void WriteSlantingCrossRoundFittingText(string[] values) => WriteArray(values);
        public string[] GetVariableFittingText() => ReadArray(1);
        public void WriteVariableFittingText(string[] values) => WriteArray(values);
        public string[] GetCircleSquareFittingText() => ReadArray(1);
        public void WriteCircleSquareFittingText(string[] values) => WriteArray(values);

        private static string OneOf(string value, params string[] choices)
        {
            // choices[0] is also the getters' Read fallback, so a missing value and an unknown one
            // such as "2D" both come back as the first choice.
            return choices.Contains(value) ? value : choices[0];
        }

        /// <summary>The key of a Get…/get…/Write… member: its name without that prefix.</summary>
        private static string Key(string member)
        {
            // Example: WriteDuctConnStyle and GetDuctConnStyle both give DuctConnStyle. Renaming a
            // getter or writer changes its key, and values saved under the old name are no longer
            // read.
            return member.Substring(member.StartsWith("Write") ? 5 : 3);
        }

        private static XElement Load()
        {
            try
            {
                // The root keeps whatever name the file gives it, and Save writes it back under
                // that name.
                return XDocument.Load(FilePath).Root;
            }
            catch (Exception)
            {
                // Missing, unreadable or not XML: nothing saved.
                return new XElement("HVACUserSetting");
            }
        }

        private static string Read(string fallback, [CallerMemberName] string member = "")
        {
            // The explicit cast gives null for a missing element, so a missing value and an empty
            // one both fall back; a saved "" therefore reads the same as nothing saved.
            string value = (string)Load().Element(Key(member));
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        private static string[] ReadArray(int length, string fallback = "", [CallerMemberName] string member = "")
        {
            // The result is filled to its full length first, so it is always exactly length long
            // whatever the file holds.
            string[] values = Enumerable.Repeat(fallback, length).ToArray();
            XElement element = Load().Element(Key(member));
            if (element != null)
            {
                // Only Value children count, in document order. Take drops any beyond length, and
                // fewer saved values leave the rest at fallback. Example: length 3 with saved
                // "600", "", "800", "900" and fallback "" gives "600", "", "800".
                string[] saved = element.Elements("Value").Select(v => v.Value).Take(length).ToArray();
                for (int i = 0; i < saved.Length; i++)
                {
                    values[i] = saved[i] == "" ? fallback : saved[i];
                }
            }
            return values;
        }

        private static void Write(string value, [CallerMemberName] string member = "")
        {
            // A null value is stored as an empty element, which Read turns back into its fallback.
            Save(new XElement(Key(member), value ?? ""));
        }

        private static void WriteArray(string[] values, [CallerMemberName] string member = "")
        {
            // A null array saves an element with no Value children, which ReadArray reads as all
            // fallback; null entries are saved as empty Value elements.
            Save(new XElement(Key(member), (values ?? new string[0]).Select(v => new XElement("Value", v ?? ""))));
        }

        /// <summary>Replaces the key's element and writes the file; an unreadable file is started afresh.</summary>
        private static void Save(XElement item)
        {
            XElement root = Load();
            // Removing the old element first keeps one element per key; on the first write nothing
            // is found and only Add runs.
            root.Element(item.Name)?.Remove();
            root.Add(item);
            // The folder may not exist before the first write; CreateDirectory does nothing when
            // it already exists.
            Directory.CreateDirectory(SettingsFolder);
            // Unlike the getters, nothing here catches exceptions, so a failure to create the
            // folder or write the file reaches the caller of Write.
            root.Save(FilePath);
        }
    }
}
