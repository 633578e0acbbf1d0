/*
 * Models an infinite straight line in the plane by its slope and optional axis intercepts. A
 * vertical line is stored as a positive-infinity slope with only an X intercept, and a horizontal
 * line as zero slope with only a Y intercept. A line can be built from two points, from a point
 * and a slope, or from a slope with intercepts. Each constructor ends with Slope set and the
 * intercepts filled by that rule, deriving a missing one where it can. The queries read these
 * three values to evaluate the line, find where it meets an axis or another line, compare lines
 * and measure the angle.
 */
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics.Interfaces;
using System.Drawing;
using System.Numerics;

namespace IDEA.Mathematics;

/// <summary>
/// Equality means the same geometric line, so two instances built from different points on one line
/// compare equal and share a hash code.
/// </summary>
public class LineDefinition : ILineDefinition, IEquatable<LineDefinition>
{
    public double Slope { get; private set; }
    public double? YIntercept { get; private set; }
    public double? XIntercept { get; private set; }

    /// <summary>
    /// Only positive infinity marks a vertical line, and the slope comparisons are exact, so a
    /// nearly vertical or nearly flat slope counts as an ordinary line.
    /// </summary>
    public bool IsVerticalLine => Slope == double.PositiveInfinity;
    public bool IsHorizontalLine => Slope == 0;
    public bool IsXAxis => IsHorizontalLine && YIntercept == 0;
    public bool IsYAxis => IsVerticalLine && XIntercept == 0;

    public static LineDefinition CreateHorizontalLine(double yIntercept)
        => new(0, yIntercept: yIntercept);
    public static LineDefinition CreateVerticalLine(double xIntercept)
        => new(slope: double.PositiveInfinity, xIntercept: xIntercept);
    /// <summary>
    /// Builds the line through point at right angles to a line of the given slope, so slope 2 gives
    /// a line of slope -0.5 through point.
    /// </summary>
    public static LineDefinition CreatePerpendicularLine(Point point, double slope)
        => new(point, GetPerpendicularSlope(slope));
    public static LineDefinition CreatePerpendicularLine(PointD point, double slope)
        => new(point, GetPerpendicularSlope(slope));
    public static LineDefinition CreateXAxisLine()
        => CreateHorizontalLine(0);
    public static LineDefinition CreateYAxisLine()
        => CreateVerticalLine(0);

    /// <summary>
    /// The negative reciprocal cannot express the two special cases, so infinity and zero are
    /// swapped by hand; otherwise 4 gives -0.25.
    /// </summary>
    private static double GetPerpendicularSlope(double slope)
    {
        if (slope == double.PositiveInfinity)
        {
            return 0;
        }

        if (slope == 0)
        {
            return double.PositiveInfinity;
        }

        return -(1 / slope);
    }

    public LineDefinition(Point p1, Point p2)
        : this(new PointD(p1.X, p1.Y), new PointD(p2.X, p2.Y))
    {
    }

    public LineDefinition(PointD p1, PointD p2)
    {
        // Equal X values mean a vertical line and avoid dividing by zero; otherwise (1,1) and
        // (3,5) give (5-1)/(3-1) = 2, and the line is anchored at p1.
        double slope = p2.X == p1.X
                  ? double.PositiveInfinity
                  : (p2.Y - p1.Y) / (p2.X - p1.X);

        Initialize(p1, slope);
    }

    /// <summary>
    /// Slope is assigned first because the IsHorizontalLine and IsVerticalLine checks below read
    /// it.
    /// </summary>
    private void Initialize(PointD point, double slope)
    {
        Slope = slope;
        if (IsHorizontalLine)
        {
            YIntercept = point.Y;
            XIntercept = null;

            return;
        }

        if (IsVerticalLine)
        {
            XIntercept = point.X;
            YIntercept = null;

            return;
        }

        // From y = m x + b, point (2,5) with slope 2 gives Y intercept 5 - 4 = 1 and X intercept
        // -1/2 = -0.5; a line through the origin gets both intercepts 0.
        YIntercept = point.Y - Slope * point.X;
        XIntercept = (-YIntercept) / Slope;
    }

    public LineDefinition(PointD point, double slope)
    {
        Initialize(point, slope);
    }

    public LineDefinition(Point point, double slope)
        : this(new PointD(point.X, point.Y), slope)
    {
    }

    /// <summary>
    /// Keeps the intercepts as given and derives a missing one, so at least one must be supplied;
    /// the checks reject an intercept that a horizontal or vertical line cannot have.
    /// </summary>
    public LineDefinition(double slope, double? yIntercept = null, double? xIntercept = null)
    {
        Slope = slope;
        YIntercept = yIntercept;
        XIntercept = xIntercept;

        if (!YIntercept.HasValue && !XIntercept.HasValue)
        {
            throw new ArgumentException("Interception does not contain enough data. X and Y intercepts are missing.");
        }

        // VerifyXIntercept runs first, so a Y intercept can fill a missing X intercept before
        // VerifyYIntercept inspects both.
        VerifyXIntercept();
        VerifyYIntercept();
    }

    private void VerifyXIntercept()
    {
        if (IsHorizontalLine)
        {
            if (XIntercept.HasValue)
            {
                throw new InvalidOperationException("An horizontal line cannot contain any X intercept.");
            }

            return;
        }

        if (XIntercept.HasValue)
        {
            return;
        }

        if (!YIntercept.HasValue)
        {
            throw new InvalidOperationException("Interception does not contain enough data. X and Y intercepts are missing.");
        }

        // Solving 0 = m x + b gives x = -b/m, so slope 2 and Y intercept 4 give -2.
        XIntercept = YIntercept.Value / -Slope;
    }

    private void VerifyYIntercept()
    {
        if (IsVerticalLine)
        {
            if (YIntercept.HasValue)
            {
                throw new InvalidOperationException("A vertical line cannot contain any Y intercept.");
            }

            return;
        }

        if (YIntercept.HasValue)
        {
            return;
        }

        if (!XIntercept.HasValue)
        {
            throw new InvalidOperationException("Interception does not contain enough data. X and Y intercepts are missing.");
        }

        // Setting y = 0 at the X intercept gives b = -m x, so slope 2 and X intercept -2 give 4.
        YIntercept = XIntercept.Value * -Slope;
    }

    /// <summary>
    /// Obtains the Y value for the given X value
    /// </summary>
    public double GetYValue(double x)
    {
        if (IsVerticalLine)
        {
            throw new InvalidOperationException("Cannot get Y value for a vertical line.");
        }

        // Every non-vertical line has a Y intercept, so slope 3 and intercept 1 at x = 2 give 7.
        return Slope * x + YIntercept.Value;
    }

    /// <summary>
    /// Obtains the X value for the given Y value
    /// </summary>
    public double GetXValue(double y)
    {
        if (IsHorizontalLine)
        {
            throw new InvalidOperationException("Cannot get X value for an horizontal line.");
        }

        // Inverts y = m x + b as x = y/m - b/m, where -b/m is the X intercept; slope 2 and Y
        // intercept 4 at y = 6 give 3 + (-2) = 1.
        return y / Slope + XIntercept.Value;
    }

    /// <summary>
    /// Returns null when the line never crosses the requested axis, that is when the matching
    /// intercept is absent; any other Axis value throws.
    /// </summary>
    public PointD? GetAxisIntersection(Axis axis) =>
        axis switch
        {
            Axis.X when XIntercept.HasValue => new(XIntercept.Value, 0),
            Axis.Y when YIntercept.HasValue => new(0, YIntercept.Value),
            Axis.X or Axis.Y => null,
            _ => throw new NotImplementedException($"Axis {axis} is not supported.")
        };

    public PointD? GetIntersection(ILineDefinition secondLine)
    {
        // Coincident and parallel lines have no single crossing point, so both return null. This
        // also keeps the slope difference below from being zero.
        if (IsEquivalentLine(secondLine) ||
            IsParallelLine(secondLine))
        {
            return null;
        }

        double x;
        if (IsVerticalLine)
        {
            x = XIntercept.Value;
        }
        else if (secondLine.IsVerticalLine)
        {
            x = secondLine.XIntercept.Value;
        }
        else
        {
            // Equating m1 x + b1 with m2 x + b2: y = 2x + 1 and y = -x + 4 give x = (4 - 1) / (2 +
            // 1) = 1.
            x = (secondLine.YIntercept.Value - YIntercept.Value) / (Slope - secondLine.Slope);
        }

        // A horizontal line fixes y directly. A vertical line has no Y intercept, so then the
        // other line's equation supplies y; otherwise this line's own equation does, giving 3 in
        // the example above.
        double y;
        if (IsHorizontalLine)
        {
            y = YIntercept.Value;
        }
        else if (secondLine.IsHorizontalLine)
        {
            y = secondLine.YIntercept.Value;
        }
        else if (IsVerticalLine)
        {
            y = secondLine.Slope * x + secondLine.YIntercept.Value;
        }
        else
        {
            y = Slope * x + YIntercept.Value;
        }

        return new(x, y);
    }

    public bool IsEquivalentLine(ILineDefinition comparableLine)
    {
        // Horizontal and vertical lines are compared by their only intercept, since the other one
        // is null; any other line must match on both slope and Y intercept.
        if (IsHorizontalLine)
        {
            return comparableLine.IsHorizontalLine &&
                   HasSameYIntercept(comparableLine);
        }
        else if (IsVerticalLine)
        {
            return comparableLine.IsVerticalLine &&
                   HasSameXIntercept(comparableLine);
        }

        return comparableLine.Slope == this.Slope &&
               HasSameYIntercept(comparableLine);
    }

    public bool IsParallelLine(ILineDefinition comparableLine)
    {
        if (IsHorizontalLine)
        {
            return comparableLine.IsHorizontalLine;
        }
        else if (IsVerticalLine)
        {
            return comparableLine.IsVerticalLine;
        }

        // A horizontal or vertical line reports every line of its own kind as parallel, even one
        // with the same intercept, which is why GetIntersection tests equivalence first.
        return comparableLine.Slope == Slope && !HasSameYIntercept(comparableLine);
    }

    private bool HasSameYIntercept(ILineDefinition comparableLine) => comparableLine.YIntercept == YIntercept;

    private bool HasSameXIntercept(ILineDefinition comparableLine) => comparableLine.XIntercept == XIntercept;

    public bool Equals(LineDefinition? comparableLine)
    {
        return comparableLine is not null && IsEquivalentLine(comparableLine);
    }

    public double GetSlopeAngle(bool useDegrees = true)
    {
        // Both infinities map to a right angle. Math.Atan returns radians between -pi/2 and pi/2,
        // so slope 1 gives pi/4, which ToDegrees converts when useDegrees is true.
        if (double.IsInfinity(Slope))
        {
            return useDegrees ? 90 : Math.PI / 2;
        }

        double angle = Math.Atan(Slope);

        if (!useDegrees)
        {
            return angle;
        }

        return angle.ToDegrees();
    }

    public override bool Equals(object? obj) => Equals(obj as LineDefinition);

    /// <summary>
    /// Hashes the same intercept that IsEquivalentLine compares for each kind of line, so equal
    /// lines hash alike.
    /// </summary>
    public override int GetHashCode()
        => IsVerticalLine
            ? HashCode.Combine(Slope, XIntercept)
            : HashCode.Combine(Slope, YIntercept);
}
