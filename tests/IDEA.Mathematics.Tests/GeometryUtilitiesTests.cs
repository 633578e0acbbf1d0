/*
 * Exercises GeometryUtilities' static helpers case by case: angle normalising and conversion, line
 * averaging, point-in-polygon, rectangle sides, enclosing rectangles, rotation, circle points,
 * angles, arcs and ranges, distances, segment operations, intersections, quadrants and rotation
 * steps. Each test pins expected values for chosen inputs, including edge cases such as a ray
 * through a vertex, empty or null input and undefined enum values.
 */
using System.Drawing;
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics.Models;

namespace IDEA.Mathematics.Tests;

public class GeometryUtilitiesTests
{
    /// <summary>
    /// Compares both coordinates to nine decimal places, so residue such as cos(π/2) not being
    /// exactly zero does not fail the check.
    /// </summary>
    private static void AssertPoint(double x, double y, PointD point)
    {
        Assert.Equal(x, point.X, 9);
        Assert.Equal(y, point.Y, 9);
    }

    [Fact]
    public void NormalisesAndConvertsAngles()
    {
        // NormalizeAngle wraps -30 to 330 and 720 to 0.
        Assert.Equal(330, GeometryUtilities.NormalizeAngle(-30));
        Assert.Equal(0, GeometryUtilities.NormalizeAngle(720));
        // Unlike NormalizeAngle, GetFormattedAngleTo360 gives 360 for 720 rather than 0.
        Assert.Equal(360, GeometryUtilities.GetFormattedAngleTo360(720));
        Assert.Equal(330, GeometryUtilities.GetFormattedAngleTo360(-30));
        // GetFormattedAngleTo180 maps 270 to -90 and -270 to 90, while 180 stays 180, so +180 is
        // part of its range.
        Assert.Equal(-90, GeometryUtilities.GetFormattedAngleTo180(270));
        Assert.Equal(90, GeometryUtilities.GetFormattedAngleTo180(-270));
        Assert.Equal(180, GeometryUtilities.GetFormattedAngleTo180(180));
        Assert.Equal(Math.PI, 180.0.ToRadians(), 9);
        Assert.Equal(180, Math.PI.ToDegrees(), 9);
    }

    [Fact]
    public void AveragesSimilarLines()
    {
        // Vertical lines at X 2 and 4 average to a vertical line at X 3, and horizontal lines at Y
        // 1 and 3 to one at Y 2.
        var vertical = GeometryUtilities.GetAverageSimilarLine([LineDefinition.CreateVerticalLine(2), LineDefinition.CreateVerticalLine(4)]);
        Assert.True(vertical.IsVerticalLine);
        Assert.Equal(3, vertical.XIntercept);

        var horizontal = GeometryUtilities.GetAverageSimilarLine([LineDefinition.CreateHorizontalLine(1), LineDefinition.CreateHorizontalLine(3)]);
        Assert.True(horizontal.IsHorizontalLine);
        Assert.Equal(2, horizontal.YIntercept);

        // Angles π/2 and π/4 average to 3π/8; X intercepts 2 and 0 average to 1.
        var mixed = GeometryUtilities.GetAverageSimilarLine([LineDefinition.CreateVerticalLine(2), new LineDefinition(1, yIntercept: 0)]);
        Assert.Equal(Math.Tan(3 * Math.PI / 8), mixed.Slope, 9);
        Assert.Equal(1, mixed.XIntercept!.Value, 9);

        // With two oblique lines the slopes themselves are averaged: (1 + 3) / 2 = 2, and the
        // intercepts (0 + 2) / 2 = 1. Averaging their angles of 45° and about 71.6° would give a
        // slope near 1.62 instead.
        var oblique = GeometryUtilities.GetAverageSimilarLine([new LineDefinition(1, yIntercept: 0), new LineDefinition(3, yIntercept: 2)]);
        Assert.Equal(2, oblique.Slope);
        Assert.Equal(1, oblique.YIntercept);

        var single = LineDefinition.CreateXAxisLine();
        // A single line comes back as the same instance, not a copy.
        Assert.Same(single, GeometryUtilities.GetAverageSimilarLine([single]));
    }

    [Fact]
    public void AverageSimilarLineRejectsBadInput()
    {
        // A null list throws ArgumentNullException. An empty list throws ArgumentException, and so
        // does a vertical line mixed with a horizontal one.
        Assert.Throws<ArgumentNullException>(() => GeometryUtilities.GetAverageSimilarLine(null!));
        Assert.Throws<ArgumentException>(() => GeometryUtilities.GetAverageSimilarLine([]));
        Assert.Throws<ArgumentException>(() => GeometryUtilities.GetAverageSimilarLine([LineDefinition.CreateVerticalLine(1), LineDefinition.CreateHorizontalLine(1)]));
    }

    [Fact]
    public void FindsPointInPolygon()
    {
        List<PointD> square = [new(0, 0), new(10, 0), new(10, 10), new(0, 10)];
        Assert.True(GeometryUtilities.IsPointInPolygon(square, new(5, 5)));
        Assert.False(GeometryUtilities.IsPointInPolygon(square, new(15, 5)));
        // A point on the right edge, (10, 5), counts as inside.
        Assert.True(GeometryUtilities.IsPointInPolygon(square, new(10, 5)));
        // Two points make no polygon, so the result is false.
        Assert.False(GeometryUtilities.IsPointInPolygon([new(0, 0), new(10, 10)], new(5, 5)));

        // The ray from the centre passes through the vertex (10, 5); from (2, 0) it only touches (5, 0).
        List<PointD> diamond = [new(5, 0), new(10, 5), new(5, 10), new(0, 5)];
        // If the vertex counted as a crossing of both edges that meet there, the count would be
        // even and the centre would be reported outside.
        Assert.True(GeometryUtilities.IsPointInPolygon(diamond, new(5, 5)));
        Assert.False(GeometryUtilities.IsPointInPolygon(diamond, new(2, 0)));

        // The edge (10,5)-(20,5) lies along the ray but away from the point.
        List<PointD> lShape = [new(0, 0), new(10, 0), new(10, 5), new(20, 5), new(20, 10), new(0, 10)];
        // An edge lying along the ray must add no crossing, or the parity would flip and the point
        // would be reported outside.
        Assert.True(GeometryUtilities.IsPointInPolygon(lShape, new(5, 5)));
    }

    [Fact]
    public void GivesRectangleSides()
    {
        // The two perpendicular sides come back as left before right, or top before bottom.
        Assert.Equal([RectangularSide.Left, RectangularSide.Right], GeometryUtilities.GetOrtogonalSide(RectangularSide.Top));
        Assert.Equal([RectangularSide.Top, RectangularSide.Bottom], GeometryUtilities.GetOrtogonalSide(RectangularSide.Right));
        Assert.Equal(RectangularSide.Right, GeometryUtilities.GetOppositeSide(RectangularSide.Left));
        Assert.Equal(RectangularSide.Top, GeometryUtilities.GetOppositeSide(RectangularSide.Bottom));
        // An undefined side value such as 9 throws NotImplementedException in both methods.
        Assert.Throws<NotImplementedException>(() => GeometryUtilities.GetOrtogonalSide((RectangularSide)9));
        Assert.Throws<NotImplementedException>(() => GeometryUtilities.GetOppositeSide((RectangularSide)9));
    }

    [Fact]
    public void EnclosesPointsInRectangle()
    {
        // The minimum X is 1 and the minimum Y is 2, giving a width of 4 - 1 = 3 and a height of 7
        // - 2 = 5.
        var rectangle = GeometryUtilities.GetEnclosingRectangle([new(1, 5), new(4, 2), new(3, 7)]);
        Assert.Equal(new PointD(1, 2), rectangle.Location);
        Assert.Equal(new SizeD(3, 5), rectangle.Size);
    }

    [Fact]
    public void RotatesPoints()
    {
        // With no centre the turn is about the origin and goes counterclockwise in Y-up terms: (1,
        // 0) goes to (0, 1).
        AssertPoint(0, 1, GeometryUtilities.GetRotatedPoint(new(1, 0), Math.PI / 2));
        // Relative to (1, 1), (2, 1) is at (1, 0). A half turn makes that (-1, 0), which is (0,
        // 1).
        AssertPoint(0, 1, GeometryUtilities.GetRotatedPoint(new(2, 1), Math.PI, new PointD(1, 1)));

        var rotated = GeometryUtilities.GetRotatedPoints([new(1, 0), new(0, 1)], Math.PI / 2).ToList();
        Assert.Equal(2, rotated.Count);
        // Order is kept: the second input, (0, 1), comes out as (-1, 0).
        AssertPoint(-1, 0, rotated[1]);
        // Null and empty input both give an empty sequence rather than throwing.
        Assert.Empty(GeometryUtilities.GetRotatedPoints(null!, 1));
        Assert.Empty(GeometryUtilities.GetRotatedPoints([], 1));
    }

    [Fact]
    public void GivesPointOnCircle()
    {
        // Angles are in degrees by default, and 90 gives a point with smaller Y: (10, 10 - 5). In
        // radians, π gives (10 - 5, 10).
        AssertPoint(10, 5, GeometryUtilities.GetCirclePoint(new(10, 10), 5, 90));
        AssertPoint(5, 10, GeometryUtilities.GetCirclePoint(new(10, 10), 5, Math.PI, isDegreesAngle: false));
    }

    [Fact]
    public void GivesAnglesBetweenPointsAndVectors()
    {
        // Turning from (1, 0) to (0, 1) about the origin gives -90, or -π/2 in radians. Two equal
        // vectors give 0.
        Assert.Equal(-90, GeometryUtilities.GetAngle(new PointD(1, 0), new PointD(0, 1), new PointD(0, 0)), 9);
        Assert.Equal(-Math.PI / 2, GeometryUtilities.GetAngle(new Point(1, 0), new Point(0, 1), new Point(0, 0), resultInDegrees: false), 9);
        Assert.Equal(0, GeometryUtilities.GetAngle(new Point(1, 0), new Point(1, 0), new Point(0, 0)));

        PointD origin = new(0, 0);
        // The two-point overload gives the direction of the second point from the first in
        // degrees, within 0 to 360 by default. With forcePositive false, (0, -1) gives -90 instead
        // of 270.
        Assert.Equal(0, GeometryUtilities.GetAngle(origin, new PointD(1, 0)), 9);
        Assert.Equal(90, GeometryUtilities.GetAngle(origin, new PointD(0, 1)), 9);
        Assert.Equal(45, GeometryUtilities.GetAngle(origin, new PointD(1, 1)), 9);
        Assert.Equal(180, GeometryUtilities.GetAngle(origin, new PointD(-1, 0)), 9);
        Assert.Equal(225, GeometryUtilities.GetAngle(origin, new PointD(-1, -1)), 9);
        Assert.Equal(270, GeometryUtilities.GetAngle(origin, new PointD(0, -1)), 9);
        Assert.Equal(-90, GeometryUtilities.GetAngle(origin, new PointD(0, -1), forcePositive: false), 9);
        // With Y inverted, (0, 1) measures 270 rather than 90.
        Assert.Equal(270, GeometryUtilities.GetAngleOnYaxisInverted(origin, new PointD(0, 1)), 9);

        Assert.Equal(90, GeometryUtilities.GetAngleBetweenVectors(new Point(1, 0), new Point(0, 1)), 9);
        // A zero vector has no direction, so it throws ArgumentException.
        Assert.Throws<ArgumentException>(() => GeometryUtilities.GetAngleBetweenVectors(new Point(0, 0), new Point(0, 1)));
    }

    [Fact]
    public void ChecksArcsAndRanges()
    {
        // The range from 350 to 10 wraps past 0, so 5 lies inside it and 20 does not.
        Assert.True(GeometryUtilities.IsArcInRange(5, 350, 10));
        Assert.False(GeometryUtilities.IsArcInRange(20, 350, 10));
        // From 300 to 60 spans 120, so that arc is not big. From 0 to 200 spans 200, so it is big.
        // Exactly 180 is not big.
        Assert.False(GeometryUtilities.IsBigArc(300, 60));
        Assert.True(GeometryUtilities.IsBigArc(0, 200));
        Assert.False(GeometryUtilities.IsBigArc(0, 180));
        // Both bounds are inclusive, so 10 lies in [0, 10] and 11 does not. The extension form
        // behaves the same.
        Assert.True(GeometryUtilities.IsInRange(10, 0, 10));
        Assert.False(11.0.IsInRange(0, 10));
    }

    [Fact]
    public void MeasuresDistances()
    {
        // A 3-4-5 triangle gives 5 for both PointD and integer Point.
        Assert.Equal(5, GeometryUtilities.GetDistanceBetweenPoints(new PointD(0, 0), new PointD(3, 4)));
        Assert.Equal(5, GeometryUtilities.GetDistanceBetweenPoints(new Point(0, 0), new Point(3, 4)));
        Assert.Equal(new PointD(1.5, 2), GeometryUtilities.GetMiddlePoint(new(0, 0), new(3, 4)));

        // The perpendicular foot (5, 0) lies on the segment, so the distance is 3.
        var inside = GeometryUtilities.GetMinDistanceBetweenPointAndLineSegment(new(0, 0), new(10, 0), new(5, 3));
        Assert.Equal(3, inside.distance, 9);
        AssertPoint(5, 0, inside.matchedPoint!.Value);

        // The foot (15, 0) lies beyond the segment, so the result is infinity with no point,
        // rather than the distance to the nearer end.
        var outside = GeometryUtilities.GetMinDistanceBetweenPointAndLineSegment(new(0, 0), new(10, 0), new(15, 3));
        Assert.Equal(double.PositiveInfinity, outside.distance);
        Assert.Null(outside.matchedPoint);
    }

    [Fact]
    public void OperatesOnSegments()
    {
        // Matching endpoints are averaged: (0, 0) and (2, 0) give (1, 0), and (2, 2) and (4, 2)
        // give (3, 2).
        var centralized = GeometryUtilities.GetCentralizedLine(new LineSegment(new(0, 0), new(2, 2)), new LineSegment(new(2, 0), new(4, 2)));
        Assert.Equal((new Point(1, 0), new Point(3, 2)), (centralized.P1, centralized.P2));
        Assert.Equal(new Point(3, 5), GeometryUtilities.ApplyPointOffset(new(1, 2), new(2, 3)));
        var moved = GeometryUtilities.ApplyLineOffset(new LineSegment(new(0, 0), new(1, 1)), new(2, 3));
        Assert.Equal((new Point(2, 3), new Point(3, 4)), (moved.P1, moved.P2));
        Assert.Equal(4.0 / 3, GeometryUtilities.GetSlope(new LineSegment(new(0, 0), new(3, 4))));

        // P1 is kept and P2 is placed at length 10 along the segment: (3, 4) has length 5 and
        // doubles to (6, 8). From (5, 5) toward (2, 1), (-6, -8) gives (-1, -3).
        var projected = GeometryUtilities.GetProjectedLine(new LineSegment(new(0, 0), new(3, 4)), 10);
        Assert.Equal((new Point(0, 0), new Point(6, 8)), (projected.P1, projected.P2));
        Assert.Equal(new Point(-1, -3), GeometryUtilities.GetProjectedLine(new LineSegment(new(5, 5), new(2, 1)), 10).P2);
        // Along (1, 1), 10 / √2 is about 7.07 per axis, which ends as 7 in an integer Point.
        Assert.Equal(new Point(7, 7), GeometryUtilities.GetProjectedLine(new LineSegment(new(0, 0), new(1, 1)), 10).P2);
    }

    [Fact]
    public void IntersectsTwoSegments()
    {
        LineSegment[] crossing = [new(new(0, 0), new(4, 4)), new(new(0, 4), new(4, 0))];
        Assert.Equal(new Point(2, 2), GeometryUtilities.GetIntersection(crossing));

        LineSegment[] parallel = [new(new(0, 0), new(4, 0)), new(new(0, 2), new(4, 2))];
        Assert.Null(GeometryUtilities.GetIntersection(parallel));

        // Three segments throw ArgumentException, so exactly two are taken.
        Assert.Throws<ArgumentException>(() => GeometryUtilities.GetIntersection(crossing.Append(crossing[0])));
        Assert.Throws<ArgumentNullException>(() => GeometryUtilities.GetIntersection<LineSegment>(null!));

        // GetCommonPoint returns the point when all entries match, and null when they differ or
        // the list is empty.
        Assert.Equal(new Point(1, 1), GeometryUtilities.GetCommonPoint([new(1, 1), new(1, 1)]));
        Assert.Null(GeometryUtilities.GetCommonPoint([new(1, 1), new(2, 2)]));
        Assert.Null(GeometryUtilities.GetCommonPoint([]));
    }

    [Fact]
    public void GivesQuadrant()
    {
        // Quadrants are numbered counterclockwise from +X+Y. The axis point (0, 5) lands in
        // quadrant 4.
        Assert.Equal(1u, GeometryUtilities.GetCuadrant(new Point(1, 1)));
        Assert.Equal(2u, GeometryUtilities.GetCuadrant(new Point(-1, 1)));
        Assert.Equal(3u, GeometryUtilities.GetCuadrant(new Point(-1, -1)));
        Assert.Equal(4u, GeometryUtilities.GetCuadrant(new Point(0, 5)));
        // The expected 3 matches (9, 9) taken relative to (10, 10), that is at (-1, -1).
        Assert.Equal(3u, GeometryUtilities.GetCuadrant(new Point(10, 10), new Point(9, 9)));
    }

    [Fact]
    public void StepsRotation()
    {
        // The same angle of 30 gives a delta of 15 clockwise but 30 counterclockwise.
        Assert.Equal(15, GeometryUtilities.GetNextStepRotationDelta(30, RotationOrientation.Clockwise));
        Assert.Equal(30, GeometryUtilities.GetNextStepRotationDelta(30, RotationOrientation.CounterClockwise));
        Assert.Equal(45, GeometryUtilities.GetNextStepRotationDelta(90, RotationOrientation.CounterClockwise));
        Assert.Equal(60, GeometryUtilities.GetAdaptedAngle(30));
        Assert.Equal(120, GeometryUtilities.GetAdaptedAngle(30, positiveDirection: RotationOrientation.CounterClockwise));
        // GetOppositeOrientation swaps the two values both ways.
        Assert.Equal(RotationOrientation.CounterClockwise, GeometryUtilities.GetOppositeOrientation(RotationOrientation.Clockwise));
        Assert.Equal(RotationOrientation.Clockwise, GeometryUtilities.GetOppositeOrientation(RotationOrientation.CounterClockwise));
    }
}
