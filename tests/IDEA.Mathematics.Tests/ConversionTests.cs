/*
 * Checks PointDComparer's margin-based equality and the extension methods that convert between
 * System.Drawing integer points and sizes and the double-based PointD and SizeD, one way and back,
 * including nullable and sequence forms.
 */
using System.Drawing;
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics.Models.Geometry;

namespace IDEA.Mathematics.Tests;

public class ConversionTests
{
    [Fact]
    public void ComparesPointsWithinMargin()
    {
        var comparer = new PointDComparer();
        // A difference of 0.0009 in both coordinates still counts as equal, but 0.002 in Y does
        // not.
        Assert.True(comparer.Equals(new PointD(1, 1), new PointD(1.0009, 0.9991)));
        Assert.False(comparer.Equals(new PointD(1, 1), new PointD(1, 1.002)));

        PointD[] points = [new(0, 0), new(0.0005, 0), new(0, 0.01)];
        // Distinct and HashSet go through the comparer's hash code as well as Equals, so (0, 0)
        // and (0.0005, 0) must hash alike to collapse into one, leaving two.
        Assert.Equal(2, points.Distinct(comparer).Count());
        Assert.Equal(2, new HashSet<PointD>(points, comparer).Count);
    }

    [Fact]
    public void ConvertsPointsAndSizes()
    {
        Assert.Equal(new Point(3, 4), new Point(5, 7).Substract(new Point(2, 3)));
        // Converting to integers truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2, not
        // -3.
        Assert.Equal(new Point(2, -2), new PointD(2.9, -2.9).ToIntegerPoint());
        Assert.Equal(new Point(2, -2), ((PointD?)new PointD(2.9, -2.9)).ToNullableIntegerPoint());
        Assert.Null(((PointD?)null).ToNullableIntegerPoint());
        Assert.Equal([new Point(1, 2)], new[] { new PointD(1.5, 2.5) }.ToIntegerPoints());

        Assert.Equal(new PointD(1, 2), new Point(1, 2).ToFloatPoint());
        Assert.Equal(new PointD(1, 2), ((Point?)new Point(1, 2)).ToNullableFloatPoint());
        Assert.Null(((Point?)null).ToNullableFloatPoint());
        Assert.Equal([new PointD(1, 2)], new[] { new Point(1, 2) }.ToFloatPoints());

        // Sizes truncate the same way: 10.7 becomes 10 and -3.2 becomes -3.
        Assert.Equal(new Size(10, -3), new SizeD(10.7, -3.2).ToIntegerSize());
        Assert.Equal(new SizeD(4, 5), new Size(4, 5).ToFloatSize());
    }
}
