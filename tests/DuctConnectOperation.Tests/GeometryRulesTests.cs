using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using RevitStandIn;
using WelviVio.Public;
using WelviVio.Revit;
using Xunit;
using static DuctConnectOperation.Tests.TeeCrossPlacementTests;

namespace DuctConnectOperation.Tests
{
    /// <summary>
    /// The rules the placement rests on: which duct end is meant, the split, the alignment
    /// classification, lines and the plan intersection.
    /// </summary>
    public class GeometryRulesTests
    {
        private const string TwoDucts = Models + "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 rect 400 200 10000,0,3000 10000,5000,3000\n";

        [Fact]
        public void PickedEndBecomesStartAndConnectedEndsAreStillFound()
        {
            var doc = ModelFile.Parse(TwoDucts, ".");
            var duct = (Duct)doc.GetElement(new ElementId(1));
            Assert.Equal(0, new HYPiping<Duct>(duct).StartConnector.Id);
            var picked = new HYPiping<Duct>(duct, Mm("8000,0"));
            Assert.Equal(1, picked.StartConnector.Id);
            using (var t = new Transaction(doc, "join"))
            {
                t.Start();
                picked.StartConnector.ConnectTo(((Duct)doc.GetElement(new ElementId(2))).ConnectorManager.Lookup(0));
                var end = picked.GetCloseConnector(Mm("9900,100"));
                Assert.True(end.IsConnected);
                Assert.Same(picked.StartConnector, end);
                t.RollBack();
            }
        }

        [Fact]
        public void SeparateCutsTheDuctInTwoAndProjectionsStayOnEachPiece()
        {
            var doc = ModelFile.Parse(TwoDucts + "connect 1:1 2:0\n", ".");
            using (var t = new Transaction(doc, "split"))
            {
                t.Start();
                var pieces = new HYPiping<Duct>((Duct)doc.GetElement(new ElementId(1))).Separate(Mm("4000,0"));
                Assert.Equal(2, pieces.Count);
                Assert.Equal(new ElementId(1), pieces[0].Id);
                var first = new HYPiping<Duct>(pieces[0]);
                var second = new HYPiping<Duct>(pieces[1]);
                Assert.True(first.EndConnector.Origin.IsAlmostEqualTo(Mm("4000,0")));
                Assert.True(second.StartConnector.Origin.IsAlmostEqualTo(Mm("4000,0")));
                Assert.True(second.EndConnector.IsConnected);
                Assert.True(first.GetProject(Mm("7000,300")).IsAlmostEqualTo(Mm("4000,0")));
                Assert.True(second.GetProject(Mm("7000,300")).IsAlmostEqualTo(Mm("7000,0")));
                t.RollBack();
            }
        }

        // Main 800×400 at z 3000 against a second duct; vertical: Left tops, Center bottoms,
        // Right centres; horizontal along X = up × view (+Y here): Up +Y faces, Down −Y faces.
        [Theory]
        [InlineData("rect 400 200 5000,500,3100 5000,5000,3100", true, "Left")]
        [InlineData("rect 400 200 5000,500,2900 5000,5000,2900", true, "Center")]
        [InlineData("rect 400 200 5000,500,3000 5000,5000,3000", true, "Right")]
        [InlineData("rect 400 400 5000,500,3000 5000,5000,3000", true, "Left Center Right")]
        [InlineData("round 200 5000,500,3050 5000,5000,3050", true, "")]
        [InlineData("rect 400 200 12000,200,3000 15000,200,3000", false, "Up")]
        [InlineData("rect 400 200 12000,-200,3000 15000,-200,3000", false, "Down")]
        [InlineData("rect 400 200 12000,0,3000 15000,0,3000", false, "Middle")]
        public void AlignmentListsEveryRelationThatHolds(string second, bool vertical, string expected)
        {
            var doc = ModelFile.Parse(Models + "duct 1 rect 800 400 0,0,3000 10000,0,3000\nduct 2 " + second + "\n", ".");
            var alignment = new DetermineTwoDuctsAlignment(XYZ.BasisX, (Duct)doc.GetElement(new ElementId(1)), (Duct)doc.GetElement(new ElementId(2)));
            var found = vertical ? alignment.GetVerticalAlignmentsByTwoDucts() : alignment.GetHorizontalAlignmentsByTwoDucts();
            Assert.Equal(expected, string.Join(" ", found));
        }

        [Fact]
        public void UnboundLineProjectsBeyondTheEndsButStillTestsTheSegment()
        {
            var line = new HYLine(XYZ.Zero, new XYZ(10, 0, 0));
            Assert.True(line.GetProject(new XYZ(12, 3, 0)).IsAlmostEqualTo(new XYZ(10, 0, 0)));
            line.MakeUnBound();
            var foot = line.GetProject(new XYZ(12, 3, 0));
            Assert.True(foot.IsAlmostEqualTo(new XYZ(12, 0, 0)));
            Assert.False(line.IsPointOnLine(foot));
            Assert.True(new HYLine(Line.CreateUnbound(XYZ.Zero, XYZ.BasisX)).IsPointOnLine(foot));
        }

        [Fact]
        public void PlanIntersectionLiesOnTheSecondLineAndParallelLinesHaveNone()
        {
            var p = HYRevitTools.GetDLineP(new XYZ(0, 0, 5), new XYZ(1, 1, 5), new XYZ(2, 0, 0), new XYZ(2, 4, 2));
            Assert.True(p.IsAlmostEqualTo(new XYZ(2, 2, 1)));
            Assert.Null(HYRevitTools.GetDLineP(XYZ.Zero, new XYZ(1, 1, 0), new XYZ(0, 1, 3), new XYZ(2, 3, 3)));
        }
    }
}
