/*
 * Drives the three air-terminal commands on models parsed from text and checks how each terminal
 * ends up joined to its main. Run feeds picks through Session.Picks, clicks a palette style button
 * when a chosen pick is waiting, and answers message boxes and the alignment dialog on timers. It
 * leaves the box texts and prompt output in fields that later assertions read. Save writes user
 * settings before a run, and Joined walks connections outward from a terminal and asserts it
 * reaches its main. Further tests call HYDuctConnect's location check, group terminals by nearest
 * duct, count skipped terminals and replay a journal into an identical printed model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using RevitStandIn;
using WelviVio.DataModel;
using WelviVio.HVAC;
using WelviVio.LIB;
using WelviVio.Revit;
using Xunit;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// The three air-terminal commands run as the host runs them – settings saved first, picks typed, the
    /// palette's style buttons clicked while a pick waits, message boxes and the alignment dialog answered – then the
    /// rules they rest on.
    /// </summary>
    public class TerminalTests : UiTestBase
    {
        /// <summary>
        /// Four rectangular mains 800 x 400 at 3000 mm, one per style, with the terminals each style connects
        /// (ceiling diffusers 风口 with the neck 150 mm above the face, side grilles facing the duct at its height).
        /// </summary>
        private const string Four = "level L1 0\nview CeilingPlan L1\n"
            + "duct 1 rect 800 400 0,0,3000 12000,0,3000\nterminal 11 风口 2000,0,2050\nterminal 12 风口 5000,-1500,2050\n"
            + "terminal 13 EQ夹爪式风口_侧送 8000,-700,3000 rot -90\nterminal 14 风口 13000,0,2050\n"
            + "duct 2 rect 800 400 0,10000,3000 12000,10000,3000\nterminal 21 风口 3000,10200,2450\nterminal 22 EQ夹爪式风口_侧送 6000,9300,3000 rot -90\n"
            + "duct 3 rect 800 400 0,20000,3000 12000,20000,3000\nterminal 31 风口 3000,18500,2050\nterminal 32 EQ夹爪式风口_侧送 6000,19300,3000 rot -90\n"
            + "duct 4 rect 800 400 0,30000,3000 12000,30000,3000\nterminal 41 风口 3000,30000,2050\nterminal 42 风口 6000,28500,2050\n";

        /// <summary>
        /// Texts of the message boxes closed during the latest Run; each Run replaces the list.
        /// </summary>
        private List<string> messages;
        /// <summary>
        /// Everything the command wrote to Session.Prompts during the latest Run.
        /// </summary>
        private string prompts;

        /// <summary>
        /// The base constructor has already pointed the settings folder at a temporary one before
        /// this body runs.
        /// </summary>
        public TerminalTests()
        {
            // SearchFolders is reached through the type, so it outlives each test instance; the
            // Contains check keeps each new instance from adding the folder again.
            if (!FamilyFile.SearchFolders.Contains(Product.FamilyLocation))
            {
                FamilyFile.SearchFolders.Add(Product.FamilyLocation);
            }
            // Open records the form, so the base Dispose disposes it after the test.
            Open(new Form { Text = "Revit" });
        }

        /// <summary>
        /// Runs the command on the model with the picks; at the pick numbers given, the button of that name (a style
        /// of the open palette) is clicked while the pick waits. Returns the command's result.
        /// </summary>
        private Result Run(IExternalCommand command, Document doc, string picks, IDictionary<string, string> journal = null, params object[] clicks)
        {
            // Each line of picks is read as one pick.
            Session.Picks = new StringReader(picks);
            Session.Prompts = new StringWriter();
            // n counts PickWaiting events, and clicks holds flat pairs of pick number and button
            // name. With 4, "OnDuct", 6, "Intubation", the OnDuct button is clicked when the
            // fourth pick waits. IndexOf compares boxed values, so a name string never matches a
            // count.
            int n = 0;
            EventHandler click = (s, e) =>
            {
                n++;
                int i = Array.IndexOf(clicks, n);
                if (i >= 0)
                {
                    Palette((string)clicks[i + 1]).PerformClick();
                }
            };
            ExternalCommandData data = Session.CreateCommandData(doc);
            // Journal entries go into JournalData before Execute; the replay tests pass a recorded
            // journal together with an empty picks text.
            foreach (var pair in journal ?? new Dictionary<string, string>())
            {
                data.JournalData[pair.Key] = pair.Value;
            }
            // Attached only for this run and removed in finally, so a later Run never sees this
            // run's clicks.
            Session.PickWaiting += click;
            try
            {
                using (var boxes = new MessageBoxCloser())
                using (var timer = new Timer { Interval = 50 })
                {
                    // Every 50 ms any open FormConnAlign gets DialogResult OK, which closes that
                    // modal dialog as if accepted; message boxes are closed by the
                    // MessageBoxCloser above.
                    timer.Tick += (s, e) => Application.OpenForms.OfType<FormConnAlign>().ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                    timer.Start();
                    string message = "";
                    Result result = command.Execute(data, ref message, new ElementSet());
                    // Read inside the using block, before the closer's timer is disposed.
                    messages = boxes.Texts;
                    prompts = Session.Prompts.ToString();
                    // The caller's dictionary is cleared and refilled with what the command left
                    // in JournalData, so after a recording run it holds the journal to replay.
                    if (journal != null)
                    {
                        journal.Clear();
                        foreach (var pair in data.JournalData)
                        {
                            journal[pair.Key] = pair.Value;
                        }
                    }
                    return result;
                }
            }
            finally
            {
                Session.PickWaiting -= click;
                // Open palettes are closed after every run, so the next Palette lookup finds only
                // the next run's form.
                Application.OpenForms.OfType<Form>().Where(f => f is ConnTerminalFormNew || f is ConnectTerminalForm).ToList().ForEach(f => f.Close());
            }
        }

        /// <summary>
        /// The style button of the open palette: a field of ConnTerminalFormNew, or the ConnectTerminalForm button of
        /// that style.
        /// </summary>
        private static Button Palette(string name)
        {
            // First fails if no palette of either kind is open. On ConnTerminalFormNew the button
            // is the field named after the style plus "FormBatch_But"; on ConnectTerminalForm it
            // is the one button in styleGroupBox whose Tag text equals the name, and Single fails
            // on none or several.
            Form form = Application.OpenForms.Cast<Form>().First(f => f is ConnTerminalFormNew || f is ConnectTerminalForm);
            return form is ConnTerminalFormNew ? Get<Button>(form, name + "FormBatch_But")
                : Get<GroupBox>(form, "styleGroupBox").Controls.OfType<Button>().Single(b => b.Tag.ToString() == name);
        }

        private static void Save(string style, string mode)
        {
            // The settings land in the temporary folder the base class set up, so they last only
            // for this test. Style and mode vary by test, while the alignment type is always "1"
            // and the check default "0". The tests pair modes "0", "1" and "2" with window batch,
            // multi-pick and single pick.
            var settings = new HVACUserSetting();
            settings.WriteBatchConnTerminalStyle(style);
            settings.WriteTerminalConnectOperate(mode);
            settings.WriteTerminalAlignType("1");
            settings.WriteCheckDuctConnectTerminalDefault("0");
        }

        private static Document Load(string model)
        {
            return ModelFile.Parse(model, Path.GetTempPath());
        }

        /// <summary>
        /// The elements joined to the terminal, connector by connector (not on through a main's curve connector), and
        /// whether they reach its main (the duct along X at y mm): a piece of the main or a take-off or insert joined
        /// to it.
        /// </summary>
        private static List<string> Joined(Document doc, int terminal, double y)
        {
            // A breadth-first walk: seen grows while it is indexed, and only neighbours reached
            // through End connectors are added, so the walk does not pass through a main's curve
            // connector to other taps. The id check keeps an element from being added twice.
            var seen = new List<Element> { doc.GetElement(new ElementId(terminal)) };
            for (int i = 0; i < seen.Count; i++)
            {
                foreach (Connector o in seen[i].GetConnectors().SelectMany(c => c.AllRefs.Cast<Connector>()).Where(c => c.ConnectorType == ConnectorType.End))
                {
                    if (seen.All(e => e.Id != o.Owner.Id))
                    {
                        seen.Add(o.Owner);
                    }
                }
            }
            // Passes if some joined element is either a duct whose every end lies within 0.5 mm of
            // y and of z = 3000 (a piece of the main), or an element with a connector on a Curve
            // connector whose owner's first connector is within 0.5 mm of y (a take-off or insert
            // on the main). Coordinates are multiplied by 304.8 to compare in mm.
            Assert.True(seen.Skip(1).Any(e => e is Duct d ? d.GetConnectors().All(c => Math.Abs(c.Origin.Y * 304.8 - y) < 0.5 && Math.Abs(c.Origin.Z * 304.8 - 3000) < 0.5)
                : e.GetConnectors().Any(c => c.AllRefs.Cast<Connector>().Any(o => o.ConnectorType == ConnectorType.Curve && Math.Abs(o.Owner.GetConnectors().First().Origin.Y * 304.8 - y) < 0.5))),
                "terminal " + terminal + " does not reach its main");
            // The terminal itself is skipped; the rest come in walk order, nearest first, which is
            // why the expected sequences read like "duct", elbow, "duct", fitting.
            return seen.Skip(1).Select(e => e is Duct ? "duct" : ((FamilyInstance)e).Symbol.FamilyName).ToList();
        }

        private void AssertAllJoined(Document doc)
        {
            Assert.Contains("矩形风管圆形支管三通", Joined(doc, 11, 0));
            Assert.Contains("圆形圆弧弯头", Joined(doc, 12, 0));
            // Terminal 13 is only required to reach its main; no family is named for it.
            Joined(doc, 13, 0);
            Assert.Contains("天圆地方", Joined(doc, 14, 0));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(doc, 21, 10000));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(doc, 22, 10000));
            Assert.Equal(new[] { "duct", "圆形圆弧弯头", "duct", "圆形风管插管" }, Joined(doc, 31, 20000));
            Assert.Equal(new[] { "duct", "圆形风管插管" }, Joined(doc, 32, 20000));
            Assert.Equal(new[] { "duct", "圆形风管侧接" }, Joined(doc, 41, 30000));
            Assert.Equal(new[] { "duct", "圆形圆弧弯头", "duct", "圆形风管侧接" }, Joined(doc, 42, 30000));
            // Each expected connection must come about without any message box.
            Assert.Empty(messages);
        }

        [Fact]
        public void WindowBatchConnectsEveryStyle()
        {
            Save("Fitting", "0");
            Document doc = Load(Four + "terminal 43 风口 9000,30000,2050\n");
            // Picks follow the four mains; the palette style is clicked at waiting picks 4, 6 and
            // 8.
            Result result = Run(new HYDuctConnectTerminal(), doc, "1 11 12 13 14\n1 0 0 3000\n2 21 22\n3 31 32\n4 41 42\nesc\n", null,
                4, "OnDuct", 6, "Intubation", 8, "TakeOff");
            Assert.Equal(Result.Succeeded, result);
            AssertAllJoined(doc);
            Assert.Contains("Pick several: 12104", prompts);
            // A second run on the already connected model, adding terminal 43 on main 4.
            // AssertAllJoined then shows the earlier connections survive and that this run raised
            // no message box.
            Run(new HYDuctConnectTerminal(), doc, "3 31 32\n4 41 42 43\nesc\n", null, 2, "Intubation", 4, "TakeOff");
            Assert.Equal(new[] { "duct", "圆形风管侧接" }, Joined(doc, 43, 30000));
            AssertAllJoined(doc);
        }

        [Fact]
        public void MultiPickBatchConnectsEveryStyle()
        {
            Save("Fitting", "1");
            Document doc = Load(Four);
            // The same picks and clicks as the window test; only the saved mode and the expected
            // prompt text differ.
            Run(new HYDuctConnectTerminal(), doc, "1 11 12 13 14\n1 0 0 3000\n2 21 22\n3 31 32\n4 41 42\nesc\n", null,
                4, "OnDuct", 6, "Intubation", 8, "TakeOff");
            AssertAllJoined(doc);
            Assert.Contains("Pick several: 12232", prompts);
        }

        [Fact]
        public void SinglePickConnectsEveryStyle()
        {
            Save("Fitting", "2");
            Document doc = Load(Four);
            // In this mode each pick line is either a point on a main or a single terminal, so the
            // style clicks fall at waiting picks 6, 9 and 12.
            Run(new HYDuctConnectTerminal(), doc, "1 12000 0 3000\n14\n1 5000 0 3000\n12\n2\n21\n3\n31\n4\n41\n4\n42\nesc\n", null,
                6, "OnDuct", 9, "Intubation", 12, "TakeOff");
            Assert.Contains("天圆地方", Joined(doc, 14, 0));
            Assert.Contains("矩形风管圆形支管三通", Joined(doc, 12, 0));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(doc, 21, 10000));
            Assert.Equal(new[] { "duct", "圆形圆弧弯头", "duct", "圆形风管插管" }, Joined(doc, 31, 20000));
            Assert.Equal(new[] { "duct", "圆形风管侧接" }, Joined(doc, 41, 30000));
            Assert.Equal(new[] { "duct", "圆形圆弧弯头", "duct", "圆形风管侧接" }, Joined(doc, 42, 30000));
            Assert.Empty(messages);
        }

        [Fact]
        public void SingleTerminalCommandConnectsSixStyles()
        {
            // Round mains 2 and 3. Terminals 24 and 25 sit on opposite sides of main 3 and are
            // given a 400 diameter, and both are expected on the same cross family.
            Document doc = Load("level L1 0\nview CeilingPlan L1\nduct 2 round 400 0,0,3000 12000,0,3000\nduct 3 round 400 0,10000,3000 12000,10000,3000\n"
                + "terminal 21 风口 13000,0,2050\nterminal 22 风口 2000,0,2050\nterminal 23 风口 4000,0,2050\nterminal 26 风口 8000,100,2600\n"
                + "terminal 27 风口 10000,-1500,2050\nterminal 24 风口 6000,8500,2050\nterminal 25 风口 6000,11500,2050\n"
                + "param 24 RBS_CURVE_DIAMETER_PARAM 400\nparam 25 RBS_CURVE_DIAMETER_PARAM 400\n");
            // Five style clicks at waiting picks 3, 6, 9, 12 and 15, one per point-and-terminal
            // pair that follows.
            Result result = Run(new HYDuctConnectAirrTerminal(), doc,
                "2 12000 0 3000\n21\n2 2000 0 3000\n22\n2 8000 0 3000\n26\n2 10000 0 3000\n27\n2 4000 0 3000\n23\n3 6000 10000 3000\n24\n25\nesc\n", null,
                3, "TakeOff", 6, "OnDuct", 9, "DirectDuct", 12, "Tee", 15, "Cross");
            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("圆_异径大圆_圆", Joined(doc, 21, 0));
            Assert.Equal(new[] { "duct", "圆形风管侧接" }, Joined(doc, 22, 0));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(doc, 26, 0));
            Assert.Equal(new[] { "duct", "圆形圆弧弯头", "duct", "圆形风管插管" }, Joined(doc, 27, 0));
            Assert.Contains("圆形三通", Joined(doc, 23, 0));
            Assert.Contains("圆形四通", Joined(doc, 24, 10000));
            Assert.Contains("圆形四通", Joined(doc, 25, 10000));
            Assert.Empty(messages);
        }

        [Fact]
        public void RectangleCommandDoesItsThreeStylesAndAsksOnTakeOff()
        {
            Save("Fitting", "2");
            Document doc = Load(Four);
            // Main 4 is left out. The TakeOff click must produce the asserted prompt text while no
            // message box appears.
            Result result = Run(new HYDuctConnectAirrTerminalByRectangle(), doc, "1 11 12 13 14\n1 0 0 3000\n2 21 22\n3 31 32\nesc\n", null,
                4, "OnDuct", 6, "Intubation", 8, "TakeOff");
            Assert.Equal(Result.Succeeded, result);
            Assert.Contains("矩形风管圆形支管三通", Joined(doc, 11, 0));
            Assert.Contains("天圆地方", Joined(doc, 14, 0));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(doc, 21, 10000));
            Assert.Equal(new[] { "duct", "圆形风管插管" }, Joined(doc, 32, 20000));
            Assert.Contains("本命令不支持开支管", prompts);
            Assert.Empty(messages);
        }

        [Fact]
        public void LocationCodesAndMessages()
        {
            // A model without a view line; the terminals sit under, beside, above, beyond the end
            // of and far from duct 1.
            Document doc = Load("level L1 0\nduct 1 rect 800 400 0,0,3000 12000,0,3000\n"
                + "terminal 11 风口 2000,0,2050\nterminal 12 风口 3000,100,2500\nterminal 13 风口 4000,1500,2050\nterminal 14 风口 4000,-1500,2050\n"
                + "terminal 15 风口 5000,0,3300\nterminal 16 风口 6000,-5000,2050\nterminal 17 EQ夹爪式风口_侧送 7000,0,2500\nterminal 18 风口 13000,0,2050\n");
            var connect = new HYDuctConnect();
            // location starts at -1 and comes back through ref, so the result reads as "code
            // message". Terminal 11 under the duct with onDuct false gives "33 Intaken".
            Func<int, int, bool, string> check = (duct, terminal, onDuct) =>
            {
                int location = -1;
                string msg = connect.CheckTerminalBeCovered((Duct)doc.GetElement(new ElementId(duct)), (FamilyInstance)doc.GetElement(new ElementId(terminal)), ref location, onDuct);
                return location + " " + msg;
            };
            Assert.Equal("33 Intaken", check(1, 11, false));
            // Terminals 11 and 14 are checked with both flags: the location code stays 33 and 22
            // and only the message changes.
            Assert.Equal("33 风口离风管底面超过300mm，不能挂接！", check(1, 11, true));
            Assert.Equal("33 ", check(1, 12, true));
            Assert.Equal("22 ", check(1, 13, false));
            Assert.Equal("22 ", check(1, 14, false));
            Assert.Equal("22 风口接口竖直，不能挂接在风管侧面！", check(1, 14, true));
            Assert.Equal("33 风口高于风管！", check(1, 15, false));
            Assert.Equal("22 风口距离风管过远！", check(1, 16, false));
            Assert.Equal("33 ", check(1, 17, false));
            Assert.Equal("11 风口不在风管侧面范围内！", check(1, 18, false));
            // Terminal 18 lies past the duct's end at x = 12000, gets location code 11 above, and
            // counts as an elbow here.
            Assert.True(connect.IsElbow((Duct)doc.GetElement(new ElementId(1)), (FamilyInstance)doc.GetElement(new ElementId(18))));
        }

        [Fact]
        public void TerminalsGoToTheirNearestDuct()
        {
            Document doc = Load("level L1 0\nduct 2 rect 800 400 0,2000,3000 12000,2000,3000\nduct 1 rect 800 400 0,0,3000 12000,0,3000\n"
                + "terminal 11 风口 3000,-1000,2050\nterminal 12 风口 6000,1500,2050\nterminal 13 风口 20000,-1000,2050\n");
            List<Duct> ducts = new[] { 2, 1 }.Select(i => (Duct)doc.GetElement(new ElementId(i))).ToList();
            List<FamilyInstance> terminals = new[] { 11, 12, 13 }.Select(i => (FamilyInstance)doc.GetElement(new ElementId(i))).ToList();
            var far = new List<FamilyInstance>();
            // far collects terminals placed with no duct. Terminal 11 at y = -1000 is 1000 mm from
            // duct 1 and 3000 mm from duct 2, so it goes to duct 1. Terminal 12 at y = 1500 is 500
            // mm from duct 2 and 1500 mm from duct 1, so it goes to duct 2. Terminal 13 at x =
            // 20000 lies past both ducts' ends and is left in far.
            Dictionary<Duct, List<FamilyInstance>> groups = new RectangleConnTerminalCheck().GroupDuctsAndTerminals(ducts, terminals, ref far, false);
            Assert.Equal(new[] { 11 }, groups[ducts[1]].Select(t => t.Id.IntegerValue));
            Assert.Equal(new[] { 12 }, groups[ducts[0]].Select(t => t.Id.IntegerValue));
            Assert.Equal(13, Assert.Single(far).Id.IntegerValue);
        }

        [Fact]
        public void TerminalsAboveOrTooFarAreCountedAndLeftAlone()
        {
            Save("Fitting", "0");
            // Terminal 15 is above duct 1, 16 is 5000 mm off it, 17 is 200 mm off its axis, and 23
            // sits on main 2.
            Document doc = Load(Four + "terminal 15 风口 10000,0,3300\nterminal 16 风口 6000,-5000,2050\nterminal 17 风口 4000,200,2050\n"
                + "terminal 23 风口 8000,10000,2050\n");
            // The print taken before the run shows later that the skipped terminals were not
            // moved.
            string before = Print(doc);
            Run(new HYDuctConnectTerminal(), doc, "1 11 15 16 17\n1 0 0 3000\n2 21 23\nesc\n", null, 4, "OnDuct");
            // Exactly these three box texts, in this order.
            Assert.Equal(new[] { "附近没有开口可连接！\n有 1 个风口因在风管上方而跳过连接。", "有 2 个风口附近没有开口可连接！", "有 1 个风口距离所属风管过远！" }, messages);
            Joined(doc, 11, 0);
            Joined(doc, 21, 10000);
            foreach (int id in new[] { 15, 16, 17, 23 })
            {
                // Each skipped terminal stays unconnected, and its printed line still matches a
                // line from before the run.
                Assert.False(((FamilyInstance)doc.GetElement(new ElementId(id))).GetConnectors().Single().IsConnected);
                Assert.Contains(Print(doc.GetElement(new ElementId(id))), before);
            }
        }

        [Fact]
        public void JournalReplaysToTheSameModel()
        {
            string model = Four + "terminal 23 风口 8000,10000,2050\n";
            Save("OnDuct", "0");
            var journal = new Dictionary<string, string>();
            Document recorded = Load(model);
            Run(new HYDuctConnectTerminal(), recorded, "2 21 23\n3 31 32\nesc\n", journal, 3, "Intubation");
            Assert.Single(messages);
            Document replayed = Load(model);
            // A copy is passed because Run clears and refills the dictionary it is given; the
            // recorded journal stays intact for later comparison.
            Run(new HYDuctConnectTerminal(), replayed, "", new Dictionary<string, string>(journal));
            Assert.Single(messages);
            Assert.Equal(new[] { "duct", "圆形风管插管" }, Joined(replayed, 32, 20000));
            // The replay must yield a model that prints the same as the recorded one.
            Assert.Equal(Print(recorded), Print(replayed));

            Save("TakeOff", "2");
            journal.Clear();
            recorded = Load(model);
            Run(new HYDuctConnectTerminal(), recorded, "1 6000 0 3000\n22\n4\n41\nesc\n", journal);
            // Settings are changed between recording and replay; the replay still gives the
            // recorded model, so here it depends on the journal rather than on saved settings.
            Save("TakeOff", "0");
            replayed = Load(model);
            Run(new HYDuctConnectTerminal(), replayed, "", new Dictionary<string, string>(journal));
            Assert.Equal(new[] { "duct", "圆形风管侧接" }, Joined(replayed, 41, 30000));
            Assert.Equal(Print(recorded), Print(replayed));

            Save("OnDuct", "1");
            journal.Clear();
            recorded = Load(model);
            Run(new HYDuctConnectTerminal(), recorded, "2 21 23\n3 31 32\nesc\n", journal, 3, "Intubation");
            // Here too the replay runs under a different saved style and mode than the recording.
            Save("Fitting", "1");
            replayed = Load(model);
            Assert.Equal(Result.Succeeded, Run(new HYDuctConnectTerminal(), replayed, "", new Dictionary<string, string>(journal)));
            Assert.Equal(new[] { "圆形风管侧接" }, Joined(replayed, 21, 10000));
            Assert.Equal(Print(recorded), Print(replayed));

            Save("Fitting", "0");
            journal.Clear();
            recorded = Load(model);
            // A pick line with only terminal ids comes first; both runs raise one message box and
            // still print alike.
            Run(new HYDuctConnectTerminal(), recorded, "11 12\n1 11 12\n1 0 0 3000\nesc\n", journal);
            replayed = Load(model);
            Assert.Equal(Result.Succeeded, Run(new HYDuctConnectTerminal(), replayed, "", new Dictionary<string, string>(journal)));
            Assert.Single(messages);
            Assert.Equal(Print(recorded), Print(replayed));
        }

        private static string Print(Document doc)
        {
            var text = new StringWriter();
            ModelFile.Print(doc, text);
            return text.ToString();
        }

        private static string Print(Element terminal)
        {
            var text = new StringWriter();
            ModelFile.Print(terminal.Document, text);
            return text.ToString().Split('\n').First(l => l.StartsWith("terminal " + terminal.Id.IntegerValue + " "));
        }
    }
}
