/*
 * Checks LineDefinition built from two points, from a slope with one intercept, or from a point
 * and a slope, along with its derived intercepts, evaluation, equality, factory lines and slope
 * angle. It then covers intersections with the axes and with other lines, parallel and equivalent
 * checks, rejected constructions and queries, and LineSegment's centre and length.
 */
using System.Drawing;
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics.Models;

namespace IDEA.Mathematics.Tests;

public class LineDefinitionTests
{
    [Fact]
    public void DefinesLines()
    {
        var line = new LineDefinition(new Point(0, 1), new Point(2, 5));
        // Through (0, 1) and (2, 5) the slope is 2 and the Y intercept 1. Setting 0 = 2x + 1 gives
        // the X intercept -0.5.
        Assert.Equal((2, 1, -0.5), (line.Slope, line.YIntercept!.Value, line.XIntercept!.Value));
        // 2 * 3 + 1 = 7, and inverting that gives X = 3 for Y = 7.
        Assert.Equal(7, line.GetYValue(3));
        Assert.Equal(3, line.GetXValue(7));
        // Each intercept is derived from the other: 0 = 2x + 4 gives x = -2.
        Assert.Equal(-2, new LineDefinition(2, yIntercept: 4).XIntercept);
        Assert.Equal(4, new LineDefinition(2, xIntercept: -2).YIntercept);
        // The point (1, 3) with slope 2 is the same line y = 2x + 1, so equality and hash codes
        // depend on the line, not on how it was built.
        Assert.Equal(line, new LineDefinition(new PointD(1, 3), 2));
        Assert.Equal(line.GetHashCode(), new LineDefinition(new PointD(1, 3), 2).GetHashCode());
        Assert.False(line.Equals(null));

        // The perpendicular slope is -1 / 2. Slope 0 gives a vertical line, and an infinite slope
        // gives a horizontal one.
        Assert.Equal(-0.5, LineDefinition.CreatePerpendicularLine(new Point(0, 0), 2).Slope);
        Assert.True(LineDefinition.CreatePerpendicularLine(new PointD(3, 0), 0).IsVerticalLine);
        Assert.True(LineDefinition.CreatePerpendicularLine(new PointD(0, 3), double.PositiveInfinity).IsHorizontalLine);
        Assert.True(LineDefinition.CreateXAxisLine().IsXAxis);
        Assert.True(LineDefinition.CreateYAxisLine().IsYAxis);
        // Only a vertical line at X 0 is the Y axis.
        Assert.False(LineDefinition.CreateVerticalLine(1).IsYAxis);
        Assert.True(new LineDefinition(new PointD(2, 0), new PointD(2, 5)).IsVerticalLine);

        // Slope 1 gives 45 degrees, and a vertical line gives 90.
        Assert.Equal(45, new LineDefinition(1, yIntercept: 0).GetSlopeAngle(), 9);
        Assert.Equal(90, LineDefinition.CreateVerticalLine(1).GetSlopeAngle());
        Assert.Equal(Math.PI / 4, new LineDefinition(1, yIntercept: 0).GetSlopeAngle(useDegrees: false), 9);

        var segment = new LineSegmentDefinition(new LineSegment(new(1, 0), new(1, 5)));
        Assert.Equal(LineDefinition.CreateVerticalLine(1), segment.Definition);
    }

    [Fact]
    public void IntersectsLinesAndAxes()
    {
        var vertical = LineDefinition.CreateVerticalLine(3);
        // A vertical line at X 3 meets the X axis at (3, 0) and never meets the Y axis, giving
        // null. An undefined Axis value throws.
        Assert.Equal(new PointD(3, 0), vertical.GetAxisIntersection(Axis.X));
        Assert.Null(vertical.GetAxisIntersection(Axis.Y));
        Assert.Equal(new PointD(0, 2), LineDefinition.CreateHorizontalLine(2).GetAxisIntersection(Axis.Y));
        Assert.Throws<NotImplementedException>(() => vertical.GetAxisIntersection((Axis)5));

        var rising = new LineDefinition(1, yIntercept: 0);
        // Solving x = -x + 4 gives x = 2. The vertical case gives the same point whichever line
        // calls.
        Assert.Equal(new PointD(2, 2), rising.GetIntersection(new LineDefinition(-1, yIntercept: 4)));
        Assert.Equal(new PointD(3, 3), vertical.GetIntersection(rising));
        Assert.Equal(new PointD(3, 3), rising.GetIntersection(vertical));
        Assert.Equal(new PointD(3, 2), vertical.GetIntersection(LineDefinition.CreateHorizontalLine(2)));
        // Parallel lines give null, and so does the same line, since they share no single point.
        Assert.Null(rising.GetIntersection(new LineDefinition(1, yIntercept: 5)));
        Assert.Null(rising.GetIntersection(new LineDefinition(new PointD(1, 1), 1)));

        // IsParallelLine is false for the same line, so only distinct parallel lines count.
        Assert.True(rising.IsParallelLine(new LineDefinition(1, yIntercept: 5)));
        Assert.False(rising.IsParallelLine(new LineDefinition(1, yIntercept: 0)));
        Assert.True(vertical.IsParallelLine(LineDefinition.CreateVerticalLine(7)));
        Assert.False(LineDefinition.CreateHorizontalLine(1).IsEquivalentLine(LineDefinition.CreateHorizontalLine(2)));
        // Distinct horizontal or vertical lines are not equivalent.
        Assert.False(vertical.IsEquivalentLine(LineDefinition.CreateVerticalLine(7)));
    }

    [Fact]
    public void RejectsImpossibleLineQuestions()
    {
        // A slope with no intercept cannot fix a line, so it throws ArgumentException.
        Assert.Throws<ArgumentException>(() => new LineDefinition(2));
        // A horizontal line with Y intercept 1 never meets the X axis, so an X intercept of 1
        // contradicts it.
        Assert.Throws<InvalidOperationException>(() => new LineDefinition(0, yIntercept: 1, xIntercept: 1));
        // A horizontal line has no single X for a given Y, and a vertical line no single Y for a
        // given X.
        Assert.Throws<InvalidOperationException>(() => LineDefinition.CreateHorizontalLine(1).GetXValue(1));
        Assert.Throws<InvalidOperationException>(() => LineDefinition.CreateVerticalLine(1).GetYValue(1));
    }

    [Fact]
    public void MeasuresLineSegment()
    {
        var segment = new LineSegment(new(1, 0), new(2, 4));
        // The centre is ((1 + 2) / 2, (0 + 4) / 2), and the length is √(1² + 4²) = √17.
        Assert.Equal((1.5, 2), (segment.CenterX, segment.CenterY));
        Assert.Equal(Math.Sqrt(17), segment.Length);
    }
}
