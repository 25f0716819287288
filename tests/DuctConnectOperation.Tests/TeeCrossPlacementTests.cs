/*
 * Places tees and crosses through the alignment object that ConnAlignmentFactory returns for a
 * ConnectDuctStyle, on small duct models parsed from text, and checks what it built. Each case
 * records every duct's unbound axis first. It then turns "id@x,y" picks into parallel duct and
 * point lists and calls connectAlignment inside a transaction that the test rolls back. It checks
 * the placed family's name, one extra duct when the main was picked twice and split, each fitting
 * connector joined to a different duct, and every duct end still on its original axis. A second
 * test expects the round slanting tee to refuse a branch at right angles.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using RevitStandIn;
using WelviVio.HVAC;
using WelviVio.Revit;
using Xunit;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// Tees and crosses placed through the alignment classes, as TeeConnOperation and
    /// CrossConnOperation call them: a main along X (duct 1 picked twice and split, or ducts 1
    /// and 5) and branches meeting it at x = 5000.
    /// </summary>
    public class TeeCrossPlacementTests
    {
        /// <summary>
        /// A floor-plan view on level L1 at elevation 0, put in front of every model except "rect
        /// 3D", which has a 3D view and a second level instead.
        /// </summary>
        internal const string PlanAndLevel = "view FloorPlan L1\nlevel L1 0\n";

        /// <summary>
        /// Two 400 x 200 branches along Y at x = 5000 and z = 3000: duct 2 from y = 500 to 5000 and
        /// duct 3 from y = -500 to -5000, so each near end stops 500 mm short of the main's axis.
        /// </summary>
        private const string RectBranches = "duct 2 rect 400 200 5000,500,3000 5000,5000,3000\nduct 3 rect 400 200 5000,-500,3000 5000,-5000,3000\n";

        /// <summary>
        /// The same two branches as round 200 ducts, plus duct 4 from (5500, 500) to (10000, 5000),
        /// which runs at 45° to the main (4500 mm in X for 4500 mm in Y) and serves the X-type tee
        /// cases.
        /// </summary>
        private const string RoundBranches = "duct 2 round 200 5000,500,3000 5000,5000,3000\nduct 3 round 200 5000,-500,3000 5000,-5000,3000\n"
            + "duct 4 round 200 5500,500,3000 10000,5000,3000\n";

        // "apart": the main is two ducts, 1 and 5, with a gap at x = 5000; "3D": no view level.
        private static readonly Dictionary<string, string> Model = new Dictionary<string, string>
        {
            ["rect"] = PlanAndLevel + "duct 1 rect 800 400 0,0,3000 10000,0,3000\n" + RectBranches,
            ["round"] = PlanAndLevel + "duct 1 round 400 0,0,3000 10000,0,3000\n" + RoundBranches,
            ["rect apart"] = PlanAndLevel + "duct 1 rect 800 400 0,0,3000 4500,0,3000\nduct 5 rect 800 400 5500,0,3000 10000,0,3000\n" + RectBranches,
            ["rect 3D"] = "view ThreeD\nlevel L1 0\nlevel L2 2500\nduct 1 rect 800 400 0,0,3000 10000,0,3000\n" + RectBranches,
            ["round apart"] = PlanAndLevel + "duct 1 round 400 0,0,3000 4500,0,3000\nduct 5 round 400 5500,0,3000 10000,0,3000\n" + RoundBranches,
        };

        // Picks as "id@x,y" in mm at z = 3000; duct 1 is the main in every model.
        [Theory]
        [InlineData(ConnectDuctStyle.Y型TeeY, "rect", "2@5000,1000 1@3000,0 1@7000,0", "Y型三通")]
        [InlineData(ConnectDuctStyle.T斜ShapeTee, "rect", "2@5000,1000 1@3000,0 1@7000,0", "T型三通")]
        [InlineData(ConnectDuctStyle.T固定角ShapeTee, "rect", "1@3000,0 1@7000,0 2@5000,1000", "圆弧三通")]
        [InlineData(ConnectDuctStyle.等径正斜三通短弯TeeSlanting, "rect", "1@7000,0 1@3000,0 3@5000,-1000", "门型直角三通")]
        [InlineData(ConnectDuctStyle.等径斜ShapeTee, "rect", "1@3000,0 1@7000,0 3@5000,-1000", "套管三通")]
        [InlineData(ConnectDuctStyle.等角斜ShapeTee, "round", "1@3000,0 1@7000,0 2@5000,1000", "通用 - 三通-J - 1支平")]
        [InlineData(ConnectDuctStyle.X型TeeX, "round", "1@3000,0 1@7000,0 4@6000,1000", "斜插三通")]
        [InlineData(ConnectDuctStyle.直交圆四通, "rect", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "1基座矩形十字交叉")]
        [InlineData(ConnectDuctStyle.圆交圆四通, "rect", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "圆角十字交叉")]
        [InlineData(ConnectDuctStyle.插接四通, "rect", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "矩形套管十字交叉")]
        [InlineData(ConnectDuctStyle.直交四通, "round", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "圆形套管四通")]
        [InlineData(ConnectDuctStyle.斜交四通, "round", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "圆形斜交四通")]
        [InlineData(ConnectDuctStyle.异形四通, "round", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "圆形异形四通")]
        [InlineData(ConnectDuctStyle.插接四通, "rect 3D", "1@3000,0 1@7000,0 2@5000,1000 3@5000,-1000", "矩形套管十字交叉")]
        [InlineData(ConnectDuctStyle.Y型TeeY, "rect apart", "2@5000,1000 1@3000,0 5@7000,0", "Y型三通")]
        [InlineData(ConnectDuctStyle.T固定角ShapeTee, "rect apart", "1@3000,0 5@7000,0 2@5000,1000", "圆弧三通")]
        [InlineData(ConnectDuctStyle.X型TeeX, "round apart", "1@3000,0 5@7000,0 4@6000,1000", "斜插三通")]
        [InlineData(ConnectDuctStyle.直交圆四通, "rect apart", "1@3000,0 5@7000,0 2@5000,1000 3@5000,-1000", "1基座矩形十字交叉")]
        [InlineData(ConnectDuctStyle.异形四通, "round apart", "1@3000,0 5@7000,0 2@5000,1000 3@5000,-1000", "圆形异形四通")]
        public void FittingJoinsEveryDuctEndAndSplitsAMainPickedTwice(ConnectDuctStyle style, string model, string picks, string family)
        {
            var doc = ModelFile.Parse(Model[model], ".");
            // Axes are taken before anything is placed and are keyed by duct id, so later checks
            // compare against the original lines even after ducts are trimmed or split.
            var axes = Ducts(doc).ToDictionary(d => d.Id, Axis);
            List<Duct> ducts;
            List<XYZ> points;
            // For "1@3000,0 1@7000,0 2@5000,1000" this gives ducts [1, 1, 2] and the points (3000,
            // 0), (7000, 0) and (5000, 1000) mm at z = 3000, converted to feet.
            Picks(doc, picks, out ducts, out points);
            using (var t = new Transaction(doc, "tee"))
            {
                t.Start();
                var alignment = ConnAlignmentFactory.GetConnAlignment(style, doc);
                FamilyInstance fi;
                // ErrorString becomes the failure message when connectAlignment returns false; on
                // success fi is the placed tee or cross.
                Assert.True(alignment.connectAlignment(ducts, points, out fi), alignment.ErrorString);
                Assert.Equal(family, fi.Symbol.FamilyName);
                // A repeated id means the main was picked on both sides of the branch: [1, 1, 2]
                // has two distinct ids among three ducts, so split is true and one new duct must
                // appear. In the "apart" models ducts 1 and 5 differ, so the count stays the same.
                var split = ducts.Select(d => d.Id).Distinct().Count() < ducts.Count;
                Assert.Equal(axes.Count + (split ? 1 : 0), Ducts(doc).Count());
                // Assert.Single fails if any fitting connector is unjoined or joined more than
                // once; the owner is the element on the other side.
                var joined = fi.GetConnectors().Select(c => Assert.Single(c.AllRefs.Cast<Connector>()).Owner).ToList();
                // The distinct duct count must equal the connector count, so a tee reaches three
                // different ducts and a cross four; a connector joined to anything other than a
                // duct lowers the count and fails.
                Assert.Equal(fi.GetConnectors().Count(), joined.OfType<Duct>().Select(d => d.Id).Distinct().Count());
                // Every duct, the two halves of the main included, still lies on its axis.
                foreach (var duct in Ducts(doc))
                {
                    // An id missing from axes belongs to the half created by the split, so it is
                    // checked against the main's axis, duct 1.
                    var axis = axes.ContainsKey(duct.Id) ? axes[duct.Id] : axes[new ElementId(1)];
                    foreach (var end in duct.GetConnectors())
                    {
                        // The tolerance is in feet, Revit's internal length unit.
                        Assert.True(axis.Project(end.Origin).Distance < 1e-6, duct.Id + " left its axis");
                    }
                }
                t.RollBack();
            }
        }

        [Fact]
        public void SlantingTeeRefusesARightAngleBranch()
        {
            var doc = ModelFile.Parse(Model["round"], ".");
            List<Duct> ducts;
            List<XYZ> points;
            // The slanting tee family leaves at 45°; duct 2 meets the main at 90°.
            Picks(doc, "1@3000,0 1@7000,0 2@5000,1000", out ducts, out points);
            using (var t = new Transaction(doc, "tee"))
            {
                t.Start();
                FamilyInstance fi;
                Assert.False(new SlantingTeeRoundAlignment(doc).connectAlignment(ducts, points, out fi));
                t.RollBack();
            }
        }

        internal static IEnumerable<Duct> Ducts(Document doc)
        {
            // A new collector is built on each call, so a count taken after placement includes any
            // duct the split created.
            return new FilteredElementCollector(doc).OfClass(typeof(Duct)).Cast<Duct>();
        }

        internal static Line Axis(Duct duct)
        {
            var curve = (duct.Location as LocationCurve).Curve;
            // An unbound line through the start point along the unit direction; projecting onto it
            // measures distance from the infinite line, so a duct shortened or trimmed along its
            // own axis still passes.
            return Line.CreateUnbound(curve.GetEndPoint(0), (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize());
        }

        internal static XYZ Mm(string xy)
        {
            // Millimetres become feet by dividing by 304.8, and InvariantCulture keeps "." as the
            // decimal point whatever the machine's locale. Example: "5000,1000" gives (16.404,
            // 3.281, 9.843), z defaulting to 3000 mm, the height of every duct in these models.
            var v = xy.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture) / 304.8).ToList();
            return new XYZ(v[0], v[1], v.Count > 2 ? v[2] : 3000 / 304.8);
        }

        private static void Picks(Document doc, string picks, out List<Duct> ducts, out List<XYZ> points)
        {
            var items = picks.Split(' ').Select(p => p.Split('@')).ToList();
            // The cast throws if an id names an element that is not a duct.
            ducts = items.Select(p => (Duct)doc.GetElement(new ElementId(int.Parse(p[0])))).ToList();
            points = items.Select(p => Mm(p[1])).ToList();
        }
    }
}
