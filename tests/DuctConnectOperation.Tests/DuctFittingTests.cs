/*
 * Drives the duct-connect command end to end on a text model. Each test parses ducts given in
 * millimetres, queues typed picks, sets the palette's connection group and fitting style, and runs
 * ConnectDucs once. It then inspects the fittings and ducts left in the document and the message
 * boxes that were shown. Run wires these steps in order, and the pick mode it sets is static,
 * which is why the tests cannot run side by side. Joined is the shared check that a fitting landed
 * and is joined on every connector, and failure cases expect no fitting and exactly one message
 * saying why.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using RevitStandIn;
using WelviVio.HVAC;
using Xunit;
using static WelviVio.HVAC.ConnDuctFrom;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// The duct-to-duct fittings as the duct-connect command joins them: the loop of ConnectDucs with the
    /// palette's choice, picks typed as in the host, then the rules they rest on.
    /// </summary>
    public class DuctFittingTests : UiTestBase
    {
        /// <summary>
        /// Each model line gives an id, a shape with its sizes, and two end points. Here duct 1
        /// runs along X to 5000 and duct 2 runs along Y from 1000 at x 6000, so their axes meet at
        /// 6000,0,3000.
        /// </summary>
        private const string Elbow = "duct 1 rect 800 400 0,0,3000 5000,0,3000\nduct 2 rect 800 400 6000,1000,3000 6000,6000,3000\n";
        /// <summary>
        /// An 800 wide main along X, with a 400 branch stopping 1000 short of it at x 5000: the
        /// layout for a tee.
        /// </summary>
        private const string Main = "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 rect 400 400 5000,1000,3000 5000,5000,3000\n";
        /// <summary>
        /// Two 800x400 ducts passing through each other at 5000,0,3000: the layout for a cross.
        /// </summary>
        private const string Cross = "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 rect 800 400 5000,-5000,3000 5000,5000,3000\n";
        /// <summary>
        /// Texts of the message boxes caught during the last Run, read by the failure tests.
        /// </summary>
        private List<string> messages;

        /// <summary>
        /// Runs the command's loop on the model with the palette set to the fitting; the picks end with the input.
        /// </summary>
        private Document Run(string model, ConnSelectStyle conn, ConnectDuctStyle style, bool pointSel, string picks, bool standard = false)
        {
            Document doc = ModelFile.Parse(model, ConfigHome);
            Session.Picks = new StringReader(picks);
            Session.Prompts = new StringWriter();
            // Flag carries the standard box: when it is set, the fitting comes from the duct
            // type's routing rules rather than from the chosen style, as the routing tests below
            // show.
            ConnDuctFrom form = new ConnDuctFrom(doc) { DuctConn = conn, connStyle = style, Flag = standard };
            Forms.Add(form);
            // Pick mode is static, so it is set again on every run. With true each pick has its
            // own line, optionally with a point; with false both ducts are given on one line.
            ConnDuctFrom.ConnPointSel = pointSel;
            using (var boxes = new MessageBoxCloser())
            {
                // The command runs inside the closer so that any message box it raises is caught
                // rather than left blocking.
                new ConnectDucs(Session.CreateCommandData(doc).Application, form).Execute(null);
                messages = boxes.Texts;
            }
            return doc;
        }

        private static List<FamilyInstance> Fittings(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToList();
        }

        private static List<Duct> Ducts(Document doc)
        {
            return new FilteredElementCollector(doc).OfClass(typeof(Duct)).Cast<Duct>().ToList();
        }

        /// <summary>
        /// The single fitting of the family; every connector of it joins a duct, at the same point.
        /// </summary>
        private static FamilyInstance Joined(Document doc, string family, int connectors)
        {
            // Assert.Single fails both when the family is missing and when it was placed more than
            // once.
            FamilyInstance fi = Assert.Single(Fittings(doc), f => f.Symbol.FamilyName == family);
            List<Connector> conns = fi.MEPModel.ConnectorManager.Connectors.Cast<Connector>().ToList();
            Assert.Equal(connectors, conns.Count);
            foreach (Connector c in conns)
            {
                // Each connector must have exactly one partner, owned by a duct and at the same
                // origin within 1e-6 ft.
                Connector other = Assert.Single(c.AllRefs.Cast<Connector>());
                Assert.IsType<Duct>(other.Owner);
                Assert.True(other.Origin.IsAlmostEqualTo(c.Origin, 1e-6));
            }
            return fi;
        }

        /// <summary>
        /// Converts millimetres to feet at 304.8 mm to the foot, so Mm(6000, 0, 3000) is about
        /// (19.685, 0, 9.843).
        /// </summary>
        private static XYZ Mm(double x, double y, double z)
        {
            return new XYZ(x, y, z) / 304.8;
        }

        /// <summary>
        /// One esc ends the loop in either pick mode: the palette's own Escape on loading (pick ducts) is taken as its
        /// own, and a pick typed after the esc is left unread.
        /// </summary>
        [Theory]
        [InlineData("1", "1 2\n")]
        [InlineData("2", "1 4800 0 3000\n2 6000 1200 3000\n")]
        public void CommandRunsThePaletteLoopUntilEsc(string mode, string join)
        {
            // A form titled Revit is kept open for the command's run, as the host's main window
            // would be.
            Open(new System.Windows.Forms.Form { Text = "Revit" });
            // The command reads the fitting and the pick mode from the saved settings rather than
            // from Run's fields, so both are written first.
            Settings.WriteDuctConnStyle("LeftElbow");
            Settings.WriteDuctConnSelectStyle(mode);
            Document doc = ModelFile.Parse(Elbow, ConfigHome);
            // Esc follows the join, then a second join that must stay unread; a loop that ran past
            // esc would consume 2 1.
            var picks = new StringReader(join + "esc\n2 1\n");
            Session.Picks = picks;
            Session.Prompts = new StringWriter();
            string message = "";
            Autodesk.Revit.UI.Result result;
            using (new MessageBoxCloser())
            {
                result = new HYDuctFittingConnect().Execute(Session.CreateCommandData(doc), ref message, new ElementSet());
            }
            Assert.Equal(Autodesk.Revit.UI.Result.Succeeded, result);
            FamilyInstance fi = Joined(doc, "矩形圆弧弯头", 2);
            // The elbow sits where the axes meet, 6000,0,3000, and duct 1's end connector moves
            // back 300 mm, to 5700, to meet it.
            Assert.True(fi.GetTransform().Origin.IsAlmostEqualTo(Mm(6000, 0, 3000), 1e-6));
            Assert.True(((Duct)doc.GetElement(new ElementId(1))).ConnectorManager.Lookup(1).Origin.IsAlmostEqualTo(Mm(5700, 0, 3000), 1e-6));
            Assert.Equal(100, fi.LookupParameter("弯头半径").AsDouble(), 6);
            Assert.Equal("2 1\n", picks.ReadToEnd());
            // The palette must already be closed when the command returns.
            Assert.DoesNotContain(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>(), f => f is ConnDuctFrom);
        }

        [Fact]
        public void TeeSplitsTheMainPickedTwice()
        {
            // The main is picked at 2000 and 8000, on either side of the branch at 5000, and then
            // the branch is picked.
            Document doc = Run(Main, ConnSelectStyle.Tee, ConnectDuctStyle.等角TeeF, true, "1 2000 0 3000\n1 8000 0 3000\n2\n");
            // The extra branch length must be 20 mm, compared in feet.
            Assert.Equal(20 / 304.8, Joined(doc, "矩形三通", 3).LookupParameter("附加分支长度").AsDouble(), 6);
            List<Duct> ducts = Ducts(doc);
            // Splitting the main adds one duct, and the first duct collected must be 4700 mm long,
            // ending 300 mm short of the branch axis.
            Assert.Equal(3, ducts.Count);
            Assert.Equal(4700 / 304.8, ducts[0].Location is LocationCurve lc ? lc.Curve.Length : 0, 6);
        }

        [Fact]
        public void RoundCornerCrossTakesItsDiameterInMillimetres()
        {
            // The saved diameter text is written before the run, and the placed cross must carry
            // the same 1000 mm, in feet.
            Settings.WriteRoundAngleCrossFittingText(new[] { "1000" });
            Document doc = Run(Cross, ConnSelectStyle.Cross, ConnectDuctStyle.圆交圆四通, false, "1 2\n");
            Assert.Equal(1000 / 304.8, Joined(doc, "圆角十字交叉", 4).LookupParameter("直径").AsDouble(), 6);
        }

        [Fact]
        public void ARiserBranchGetsTheRiserTee()
        {
            // Duct 2 rises vertically from 3500, above the main's axis at x 5000, so the branch
            // leaves the main upward.
            string model = "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 rect 400 400 5000,0,3500 5000,0,6000\n";
            Document doc = Run(model, ConnSelectStyle.Tee, ConnectDuctStyle.T斜ShapeTee, true, "1 3000 0 3000\n1 7000 0 3000\n2\n");
            Joined(doc, "RE矩形斜三通-T形", 3);
        }

        [Fact]
        public void CrossFromTheRoutingPreferencesWhenStandardIsTicked()
        {
            // The routing line gives rectangular ducts a cross rule naming 矩形四通. The family file
            // written next defines it with four 800x400 connectors, 500 mm from the centre and
            // facing -X, +X, +Y and -Y.
            string model = Cross + "routing rect Crosses 矩形四通\n";
            Directory.CreateDirectory(ConfigHome);
            File.WriteAllText(Path.Combine(ConfigHome, "矩形四通.rfa"), "category DuctFitting\nparttype Cross\n"
                + "connector 1 origin -500,0,0 z -1,0,0 x 0,-1,0 rect 800 400\nconnector 2 origin 500,0,0 z 1,0,0 x 0,1,0 rect 800 400\n"
                + "connector 3 origin 0,500,0 z 0,1,0 x -1,0,0 rect 800 400\nconnector 4 origin 0,-500,0 z 0,-1,0 x 1,0,0 rect 800 400\n");
            Document doc = Run(model, ConnSelectStyle.Cross, ConnectDuctStyle.直交圆四通, false, "1 2\n", true);
            Joined(doc, "矩形四通", 4);
            // Both ducts are split at the cross, so the two ducts become four.
            Assert.Equal(4, Ducts(doc).Count);
        }

        [Fact]
        public void ElbowFromTheRoutingPreferencesWhenStandardIsTicked()
        {
            // The search folders are static, so they are cleared in finally even when the run
            // fails, and later tests start without them.
            FamilyFile.SearchFolders.Add(WelviVio.LIB.Product.FamilyLocation);
            try
            {
                Document doc = Run(Elbow + "routing rect Elbows 矩形分流弯头\n", ConnSelectStyle.Elbow, ConnectDuctStyle.shortElbow, false, "1 2\n", true);
                Joined(doc, "矩形分流弯头", 2);
            }
            finally
            {
                FamilyFile.SearchFolders.Clear();
            }
        }

        [Fact]
        public void TakeOffOnTheMainJoinsTheBranch()
        {
            // Duct 2 is picked before duct 1.
            Document doc = Run(Main, ConnSelectStyle.Lateral, ConnectDuctStyle.None, false, "2 1\n");
            FamilyInstance fi = Joined(doc, "矩形天圆地方侧接", 2);
            // The take-off sits on the main's side face: the main is 800 wide about y 0, so that
            // face is at y 400, under the branch at x 5000.
            Assert.True(fi.GetTransform().Origin.IsAlmostEqualTo(Mm(5000, 400, 3000), 1e-6));
            Assert.Equal(1, fi.MEPModel.ConnectorManager.Lookup(2).AllRefs.Cast<Connector>().Single().Owner.Id.IntegerValue);
            // The take-off's second connector joins the main, and no duct is split or added.
            Assert.Equal(2, Ducts(doc).Count);
        }

        [Fact]
        public void ReturnBendJoinsTwoOffsetParallelDucts()
        {
            // The ducts run parallel along X, 2000 apart in Y, with a 1000 gap in X between them.
            string model = "duct 1 rect 800 400 0,0,3000 5000,0,3000\nduct 2 rect 800 400 6000,2000,3000 10000,2000,3000\n";
            Document doc = Run(model, ConnSelectStyle.Back, ConnectDuctStyle.回转矩_弧偏心_矩, true, "1\n2\n");
            List<FamilyInstance> elbows = Fittings(doc);
            Assert.Equal(2, elbows.Count);
            // Two elbows, each joined at both ends, and one new duct between them that must run
            // along +Y.
            Assert.All(elbows, e => Assert.Equal(2, e.MEPModel.ConnectorManager.Connectors.Cast<Connector>().Count(c => c.IsConnected)));
            Duct link = Assert.Single(Ducts(doc), d => d.Id.IntegerValue > 2);
            Assert.True(((Line)((LocationCurve)link.Location).Curve).Direction.IsAlmostEqualTo(XYZ.BasisY, 1e-9));
        }

        [Theory]
        [InlineData(true, "1\n2\n")]
        [InlineData(false, "1 2\n1\n")]
        public void RoundReturnBendTakesTheRoundFamily(bool pointSel, string picks)
        {
            // Duct 2 runs back towards x 0, the opposite way to duct 1, 2000 away in Y.
            string model = "duct 1 round 400 0,0,3000 5000,0,3000\nduct 2 round 400 5000,2000,3000 0,2000,3000\n";
            Document doc = Run(model, ConnSelectStyle.Back, ConnectDuctStyle.回转矩_弧偏心_矩, pointSel, picks);
            Assert.Equal(2, Fittings(doc).Count(e => e.Symbol.FamilyName == "回转圆_弧偏心_圆" && e.MEPModel.ConnectorManager.Connectors.Cast<Connector>().All(c => c.IsConnected)));
            Assert.Single(Ducts(doc), d => d.Id.IntegerValue > 2);
        }

        [Fact]
        public void ReducerJoinsTwoSizesOnOneLine()
        {
            // Both ducts share one axis: the 800x400 ends at 5000 and the 500x300 starts at 6000,
            // so the reducer is centred in the gap at 5500.
            string model = "duct 1 rect 800 400 0,0,3000 5000,0,3000\nduct 2 rect 500 300 6000,0,3000 10000,0,3000\n";
            Document doc = Run(model, ConnSelectStyle.Reduce, ConnectDuctStyle.变径管, false, "1 2\n");
            FamilyInstance fi = Joined(doc, "矩_异径大角_矩", 2);
            Assert.True(fi.GetTransform().Origin.IsAlmostEqualTo(Mm(5500, 0, 3000), 1e-6));
            // The reducer's second connector takes the smaller duct's 500 width.
            Assert.Equal(500 / 304.8, fi.LookupParameter("风管宽度-接连接件2").AsDouble(), 6);
        }

        [Fact]
        public void RectToRoundTransition()
        {
            string model = "duct 1 round 400 0,0,3000 5000,0,3000\nduct 2 rect 800 400 6000,0,3000 10000,0,3000\n";
            Document doc = Run(model, ConnSelectStyle.Round, ConnectDuctStyle.天圆地方, true, "1\n2\n");
            FamilyInstance fi = Joined(doc, "天圆地方", 2);
            // The fitting's second connector takes the round duct's 400 diameter.
            Assert.Equal(400 / 304.8, fi.LookupParameter("风管直径-接连接件2").AsDouble(), 6);
        }

        [Fact]
        public void ElbowKeepsThePickedSideOfACrossingDuct()
        {
            // Duct 1 runs past the crossing at 6000 on to 9000. Picking it at 2000 keeps the 0
            // end, so its start stays at 0 and its far end is cut back to 5700.
            string model = "duct 1 rect 800 400 0,0,3000 9000,0,3000\nduct 2 rect 800 400 6000,1000,3000 6000,6000,3000\n";
            Document doc = Run(model, ConnSelectStyle.Elbow, ConnectDuctStyle.shortElbow, true, "1 2000 0 3000\n2\n");
            Joined(doc, "矩形圆弧弯头", 2);
            Duct d = (Duct)doc.GetElement(new ElementId(1));
            Assert.True(d.ConnectorManager.Lookup(0).Origin.IsAlmostEqualTo(Mm(0, 0, 3000), 1e-6));
            Assert.True(d.ConnectorManager.Lookup(1).Origin.IsAlmostEqualTo(Mm(5700, 0, 3000), 1e-6));
        }

        [Fact]
        public void PickDuctsOrdersATeeAsMainMainBranch()
        {
            Document doc = ModelFile.Parse(Main, ConfigHome);
            // The branch is picked by id alone, and the main by id with a point written after @.
            Session.Picks = new StringReader("2 1@2000,0,3000\n");
            Session.Prompts = new StringWriter();
            IList<Duct> ducts;
            IList<XYZ> points;
            string error;
            Assert.True(new SelectConnDucts(Session.CreateCommandData(doc).Application.ActiveUIDocument)
                .ConnDuctsSelecting(ConnDuctSelectType.TeeTConn, out ducts, out points, out error), error);
            // The main comes back twice and then the branch. The second point is where the branch
            // axis meets the main, 5000,0,3000.
            Assert.Equal(new[] { 1, 1, 2 }, ducts.Select(d => d.Id.IntegerValue));
            Assert.True(points[0].IsAlmostEqualTo(Mm(2000, 0, 3000), 1e-6) && points[1].IsAlmostEqualTo(Mm(5000, 0, 3000), 1e-6));
        }

        [Fact]
        public void AFailedTeeLeavesTheMainWhole()
        {
            // The branch at x 9800 is only 200 mm from the main's end at 10000, too short a run to
            // place the tee.
            string model = "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 rect 400 400 9800,1000,3000 9800,5000,3000\n";
            Document doc = Run(model, ConnSelectStyle.Tee, ConnectDuctStyle.等角TeeF, false, "1 2\n");
            Assert.Empty(Fittings(doc));
            // The main keeps its end at 10000 and no duct is added, so the failed tee split
            // nothing.
            Assert.Single(Ducts(doc), d => d.Id.IntegerValue == 1 && d.ConnectorManager.Lookup(1).Origin.IsAlmostEqualTo(Mm(10000, 0, 3000), 1e-6));
            Assert.Equal(2, Ducts(doc).Count);
            Assert.Contains("风管长度不足，无法放置管件！", messages);
        }

        /// <summary>
        /// A join that places nothing rolls back and says why: the placement's reason when the fitting does not fit,
        /// the missing fitting when "standard" is ticked and the duct type has no rule of that group.
        /// </summary>
        [Theory]
        [InlineData(ConnSelectStyle.Elbow, ConnectDuctStyle.shortElbow, false, "rect 800 400", "1\n2\n", "两根风管平行，无法相交连接！")]
        [InlineData(ConnSelectStyle.Reduce, ConnectDuctStyle.变径管, false, "rect 500 300", "1\n2\n", "变径连接需要同一直线上的两根风管！")]
        [InlineData(ConnSelectStyle.Round, ConnectDuctStyle.天圆地方, false, "round 400", "1\n2\n", "变径连接需要同一直线上的两根风管！")]
        [InlineData(ConnSelectStyle.Round, ConnectDuctStyle.天圆地方, true, "round 400", "1\n2\n", "错误提示:管段和尺寸中未找到风管方圆变首数。")]
        [InlineData(ConnSelectStyle.Elbow, ConnectDuctStyle.shortElbow, true, Elbow, "1 2\n", "配置中没有指定管件")]
        [InlineData(ConnSelectStyle.Tee, ConnectDuctStyle.等角TeeF, true, Main, "1 2\n", "未找到可用申铝风管异径弯头！")]
        [InlineData(ConnSelectStyle.Cross, ConnectDuctStyle.直交圆四通, true, Cross, "1 2\n", "一管多用风管类型未载入！")]
        public void AJoinThatPlacesNothingSaysWhy(ConnSelectStyle conn, ConnectDuctStyle style, bool standard, string model, string picks, string message)
        {
            // A size alone: a duct offset beside and parallel to duct 1.
            if (!model.StartsWith("duct"))
            {
                model = "duct 1 rect 800 400 0,0,3000 5000,0,3000\nduct 2 " + model + " 6000,2000,3000 10000,2000,3000\n";
            }
            // Pick strings with a space give both ducts on one line, so pointSel is true only for
            // one-per-line strings: 1\n2\n gives true, and 1 2\n gives false.
            Document doc = Run(model, conn, style, !picks.Contains(" "), picks, standard);
            Assert.Empty(Fittings(doc));
            Assert.Equal(new[] { message }, messages);
        }

        [Fact]
        public void ARoundAndARectDuctGiveNoElbow()
        {
            string model = "duct 1 round 400 0,0,3000 5000,0,3000\nduct 2 rect 800 400 6000,1000,3000 6000,6000,3000\n";
            // A round and a rectangular duct meeting at a corner must be refused with the size
            // mismatch message.
            Document doc = Run(model, ConnSelectStyle.Elbow, ConnectDuctStyle.shortElbow, false, "1 2\n");
            Assert.Empty(Fittings(doc));
            Assert.Equal(new[] { "风管管道尺寸不一致!" }, messages);
        }

        [Fact]
        public void AReducerNeedsTwoSizes()
        {
            // Two ducts of the same 800x400 size on one axis leave the reducer nothing to change.
            string model = "duct 1 rect 800 400 0,0,3000 5000,0,3000\nduct 2 rect 800 400 6000,0,3000 10000,0,3000\n";
            Document doc = Run(model, ConnSelectStyle.Reduce, ConnectDuctStyle.变径管, true, "1\n2\n");
            Assert.Empty(Fittings(doc));
            Assert.Equal(new[] { "错误提示:连接的风管一样大。请选择不同尺寸风管。" }, messages);
        }
    }
}
