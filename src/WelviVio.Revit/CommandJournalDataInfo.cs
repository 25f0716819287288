/*
 * Saves a command's inputs as text entries in the journal data Revit gives an external command,
 * and reads them back as ducts, points, numbers and element lists when a journal is replayed. The
 * constructor takes the journal dictionary and the active document, and BeReplay records whether
 * entries were already present. Every writer goes through WriteMapData and every reader through
 * GetValueByKey, so a missing key reads as "" and then parses to 0, false or null. Elements are
 * looked up by integer id in the active document.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;

namespace WelviVio.Revit
{
    /// <summary>
    /// 命令日志数据：records a command's choices in its JournalData (text keys and values) and, when Revit replays a
    /// journal, reads them back. Elements are stored by their id, points as "x,y,z" in feet; a null duct or point
    /// is stored as "". Lists are stored as a count plus one id per key.
    /// </summary>
    public class CommandJournalDataInfo
    {
        private readonly IDictionary<string, string> data;
        private readonly Document doc;

        public CommandJournalDataInfo(ExternalCommandData commandData)
        {
            data = commandData.JournalData;
            doc = commandData.Application.ActiveUIDocument.Document;
            // Set once here, so entries written later in the run never turn a first run into a
            // replay.
            BeReplay = data.Count > 0;
        }

        /// <summary>
        /// The journal data arrived filled: the run replays it.
        /// </summary>
        public bool BeReplay { get; }

        public void WriteMapData(string key, string value)
        {
            // A null value is stored as "", so a reader cannot tell null from an empty string.
            data[key] = value ?? "";
        }

        /// <summary>
        /// The value of the key, "" when it is missing.
        /// </summary>
        public string GetValueByKey(string key)
        {
            string value;
            return data.TryGetValue(key, out value) ? value : "";
        }

        public void WriteIntData(string key, int value)
        {
            WriteMapData(key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The integer of the key, 0 when it is missing or not a number.
        /// </summary>
        public int GetIntValue(string key)
        {
            int value;
            return int.TryParse(GetValueByKey(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public void WriteBoolData(string key, bool value)
        {
            WriteMapData(key, value.ToString());
        }

        public bool GetBoolValue(string key)
        {
            bool value;
            return bool.TryParse(GetValueByKey(key), out value) && value;
        }

        public void WriteDuctValue(string key, Duct duct)
        {
            WriteMapData(key, duct == null ? "" : duct.Id.IntegerValue.ToString(CultureInfo.InvariantCulture));
        }

        public Duct GetDuctValue(string key)
        {
            return ElementOf(GetValueByKey(key)) as Duct;
        }

        public void WritePointValue(string key, XYZ point)
        {
            // The "R" format with invariant culture writes each coordinate so that it parses back
            // to the same double; for example, (1.5, 0, -2) is stored as "1.5,0,-2".
            WriteMapData(key, point == null ? "" : string.Join(",", new[] { point.X, point.Y, point.Z }.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
        }

        public XYZ GetPointValue(string key)
        {
            string[] parts = GetValueByKey(key).Split(',');
            double[] v = new double[3];
            for (int i = 0; i < 3; i++)
            {
                // Anything other than exactly three parts, or a part that fails to parse, gives
                // null. An empty value splits into a single part, so it also reads as null.
                if (parts.Length != 3 || !double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v[i]))
                {
                    return null;
                }
            }
            return new XYZ(v[0], v[1], v[2]);
        }

        public void WriteTerminals(List<FamilyInstance> terminals, int index, string prefix)
        {
            // With prefix "A" and index 2, the count goes under "A|T2|N" and the ids under
            // "A|T2|0", "A|T2|1" and so on. Duct lists use "D" in place of "T", so the two kinds
            // do not share keys.
            WriteList(terminals, prefix + "|T" + index);
        }

        public void GetTerminals(ref List<FamilyInstance> terminals, int index, string prefix)
        {
            // Replaces the caller's list. Ids that no longer resolve, and elements that are not
            // family instances, are dropped, so the list read back can be shorter than the one
            // written.
            terminals = ReadList(prefix + "|T" + index).OfType<FamilyInstance>().ToList();
        }

        public void WriteDuctList(List<Duct> ducts, int index, string prefix)
        {
            WriteList(ducts, prefix + "|D" + index);
        }

        public void GetDuctList(ref List<Duct> ducts, int index, string prefix)
        {
            ducts = ReadList(prefix + "|D" + index).OfType<Duct>().ToList();
        }

        private void WriteList(IEnumerable<Element> elements, string key)
        {
            // A null list is written as a count of 0.
            List<Element> list = (elements ?? Enumerable.Empty<Element>()).ToList();
            WriteIntData(key + "|N", list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                WriteMapData(key + "|" + i, list[i].Id.IntegerValue.ToString(CultureInfo.InvariantCulture));
            }
        }

        private IEnumerable<Element> ReadList(string key)
        {
            // A missing or non-numeric count reads as 0, so nothing is returned.
            int n = GetIntValue(key + "|N");
            for (int i = 0; i < n; i++)
            {
                Element e = ElementOf(GetValueByKey(key + "|" + i));
                if (e != null)
                {
                    yield return e;
                }
            }
        }

        private Element ElementOf(string id)
        {
            int value;
            // A value that is not an integer returns null without querying the document.
            return int.TryParse(id, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? doc.GetElement(new ElementId(value)) : null;
        }
    }
}
