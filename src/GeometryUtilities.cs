using System.Drawing;
using IDEA.CommonModels.Geometry;
using IDEA.Mathematics.Interfaces;
using IDEA.Mathematics.Models;

namespace IDEA.Mathematics;

public static class GeometryUtilities
{
  /// <summary>
  /// Degrees in a full circle.
  /// </summary>
  public const int CircleCycleInDegrees = 360;
  /// <summary>
  /// Degrees in a half circle.
  /// </summary>
  public const int HalfCircleCycleInDegrees = 180;

  /// <summary>
  /// Normalizes an angle to keep it within the degrees of a standard circle [0-<see cref="CircleCycleInDegrees"/>).
  /// </summary>
  public static double NormalizeAngle(double angle)
  {
    // C# remainder keeps the sign of the dividend, so -30 % 360 gives -30 and the branch below
    // lifts it to 330. Results lie in [0, 360), and 720 becomes 0.
    var retValue = angle % CircleCycleInDegrees;
    if (retValue < 0)
      retValue += CircleCycleInDegrees;

    return retValue;
  }

  public static LineDefinition GetAverageSimilarLine(IEnumerable<LineDefinition> definitions)
  {
    if(definitions == null)
      throw new ArgumentNullException(nameof(definitions));

    if(!definitions.Any())
      throw new ArgumentException("Line definitions count must be greater than 0.", nameof(definitions));

    // definitions is enumerated again by every Count, Any and Average call, so a lazy sequence is
    // re-evaluated on each pass.
    if(definitions.Count() == 1)
      return definitions.First();

    var verticalLines = definitions.Count(d => d.IsVerticalLine);
    var horizontalLines = definitions.Count(d => d.IsHorizontalLine);
    var obliqueLines = definitions.Count() - verticalLines - horizontalLines;

    if(verticalLines > 0)
    {
      if(horizontalLines > 0)
        throw new ArgumentException("Could not get the average value of the found lines. At least one line is vertical and another is horizontal.", nameof(definitions));

      if(obliqueLines > 0)
      {
        // Slopes are averaged as angles folded into [0, π), so steep lines of opposite sign meet
        // near vertical instead of cancelling out. Slopes 1 and -1 give π/4 and 3π/4, which
        // average to π/2, whose tangent is very large.
        var referenceSlope = Math.Tan(definitions.Average(d => d.Slope < 0 ? Math.PI + Math.Atan(d.Slope) : Math.Atan(d.Slope)));
        var xIntercept = definitions.Average(d => d.XIntercept.Value);

        return new LineDefinition(referenceSlope, xIntercept: xIntercept);
      }

      return LineDefinition.CreateVerticalLine(definitions.Average(d => d.XIntercept.Value));
    }

    if(horizontalLines > 0 && obliqueLines == 0)
      return LineDefinition.CreateHorizontalLine(definitions.Average(d => d.YIntercept.Value));

    // With no vertical line, slopes and Y intercepts are averaged directly. Horizontal lines mixed
    // with oblique ones also land here.
    var averageSlope = definitions.Average(d => d.Slope);
    var yIntercept   = definitions.Average(d => d.YIntercept.Value);
    return new LineDefinition(averageSlope, yIntercept);
  }

#region geometric determinants

  /// <summary>
  /// This function is used to determine whether a specified point is within a polygon
  /// </summary>
  /// <param name="polygon">polygon</param>
  /// <param name="testPoint">testPoint</param>
  public static bool IsPointInPolygon(List<PointD> polygon, PointD testPoint)
  {
    // Fewer than three vertices enclose no area, so the result is false.
    if(polygon.Count < 3)
      return false;

    // This is a horizontal ray from the test point toward positive X. Each polygon edge it crosses
    // flips between inside and outside.
    PointD extendedPointX = new(double.MaxValue, testPoint.Y);

    int count = 0;
    int index = 0;
    // Every edge is visited once, including the closing edge from the last vertex back to the
    // first. The loop ends when the index wraps back to 0.
    do
    {
      int nextIndex = (index + 1) % polygon.Count;
      if(DoIntersect(polygon[index], polygon[nextIndex], testPoint, extendedPointX))
      {
        // A test point on a boundary edge counts as inside; an edge along the ray away from it
        // adds no crossing.
        if(Orientation(polygon[index], testPoint, polygon[nextIndex]) == 0 && OnSegment(polygon[index], testPoint, polygon[nextIndex]))
          return true;

        // An edge crosses only when one end lies above the point's Y and the other does not, so a
        // vertex on the ray is counted once.
        if((polygon[index].Y > testPoint.Y) != (polygon[nextIndex].Y > testPoint.Y))
          ++count;
      }

      index = nextIndex;
    } while(index != 0);

    // An odd number of crossings means the point is inside.
    return count % 2 == 1;
  }

  /// <summary>
  /// check if the q is located in a rectangle composed of p and r
  /// </summary>
  private static bool OnSegment(PointD p, PointD q, PointD r)
  {
    // This is only a bounding box test. It matches "on the segment" because callers use it only
    // after Orientation reports the three points as collinear.
    if(q.X <= Math.Max(p.X, r.X) && q.X >= Math.Min(p.X, r.X) && q.Y <= Math.Max(p.Y, r.Y) && q.Y >= Math.Min(p.Y, r.Y))
      return true;
    return false;
  }

  /// <summary>
  /// find the orientation of ordered triplet (p, q, r).
  /// </summary>
  /// <returns>
  /// The function returns the following values:
  /// 0 --> p, q and r are collinear
  /// 1 --> Clockwise
  /// 2 --> Counterclockwise
  /// </returns>
  private static uint Orientation(PointD p, PointD q, PointD r)
  {
    // https://www.geeksforgeeks.org/orientation-3-ordered-points/
    double val = (q.Y - p.Y) *
            (r.X - q.X) -
           (q.X - p.X) *
           (r.Y - q.Y);
    // val is the sign of the cross product of pq and qr. The zero test is exact, so nearly
    // collinear floating-point triples count as turning. 1 means clockwise when Y grows upward:
    // (0, 0), (1, 0), (1, -1) gives 1.
    if(val == 0)
      return 0;

    return (val > 0) ? 1u : 2u;
  }

  /// <summary>
  /// This function is used to determine whether two line segments intersect
  /// </summary>
  private static bool DoIntersect(PointD p1, PointD q1, PointD p2, PointD q2)
  {
    // Find the four orientations needed for general and special cases
    var o1 = Orientation(p1, q1, p2);
    var o2 = Orientation(p1, q1, q2);
    var o3 = Orientation(p2, q2, p1);
    var o4 = Orientation(p2, q2, q1);

    // General case: the endpoints of each segment lie on opposite sides of the other segment.
    if(o1 != o2 && o3 != o4)
      return true;

    // Special Cases
    // p1, q1 and p2 are collinear and p2 lies on segment p1q1
    if(o1 == 0 && OnSegment(p1, p2, q1))
      return true;

    // p1, q1 and q2 are collinear and q2 lies on segment p1q1
    if(o2 == 0 && OnSegment(p1, q2, q1))
      return true;

    // p2, q2 and p1 are collinear and p1 lies on segment p2q2
    if(o3 == 0 && OnSegment(p2, p1, q2))
      return true;

     // p2, q2 and q1 are collinear and q1 lies on segment p2q2
    if(o4 == 0 && OnSegment(p2, q1, q2))
      return true;

    return false; // Doesn't fall in any of the above cases
  }
  #endregion

  /// <summary>
  /// Enumerates orthogonal sides to a rectangular side.
  /// </summary>
  /// <param name="side">Rectangular side reference.</param>
  /// <returns>An enumerable instance of <see cref="RectangularSide"/> elements.</returns>
  /// <exception cref="NotImplementedException">Enumerable child elements are not implemented.</exception>
  public static IEnumerable<RectangularSide> GetOrtogonalSide(RectangularSide side)
  {
    // Values other than the four named sides throw instead of yielding an empty sequence.
    return side switch
    {
      RectangularSide.Top or RectangularSide.Bottom   => [RectangularSide.Left, RectangularSide.Right],
      RectangularSide.Left or RectangularSide.Right => [RectangularSide.Top, RectangularSide.Bottom],
      _                                             => throw new NotImplementedException($"Rectangular side {side} is not implemented.")
    };
  }


  /// <summary>
  /// Enumerates the opposite side to a rectangular reference side.
  /// </summary>
  /// <param name="side">Rectangular side reference.</param>
  /// <returns>The opposite rectangular side to this.</returns>
  /// <exception cref="NotImplementedException">Enumerable child elements are not implemented.</exception>
  public static RectangularSide GetOppositeSide(RectangularSide side)
  {
    return side switch
    {
      RectangularSide.Top    => RectangularSide.Bottom,
      RectangularSide.Bottom => RectangularSide.Top,
      RectangularSide.Left   => RectangularSide.Right,
      RectangularSide.Right  => RectangularSide.Left,
      _                      => throw new NotImplementedException($"Rectangular side {side} is not implemented.")
    };
  }

  #region rotation methods
  /// <summary>
  /// Get the rectangle that encloses the points.
  /// </summary>
  /// <param name="floatPoints">Point collection of float.</param>
  public static RectD GetEnclosingRectangle(IEnumerable<PointD> floatPoints)
  {
    var xs          = floatPoints.Select(p => p.X);
    var ys          = floatPoints.Select(p => p.Y);
    // floatPoints is enumerated four times. An empty sequence makes Min throw
    // InvalidOperationException.
    var topLeft     = new PointD(xs.Min(), ys.Min());
    var bottomRight = new PointD(xs.Max(), ys.Max());
    var size        = new SizeD(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);

    return new RectD(topLeft, size);
  }

  /// <summary>
  /// Performs the rotation on the given points of a provided amount of radians.
  /// </summary>
  /// <param name="rotatablePoints">Points to rotate.</param>
  /// <param name="rotationInRadians">Radians to rotate in.</param>
  /// <param name="rotationOrigin">Determines the rotation origin point. If no value has been provided, this method defaults to the default <see cref="PointD"/> value.</param>
  /// <returns>A <see cref="PointD"/> collection.</returns>
  public static IEnumerable<PointD> GetRotatedPoints(IEnumerable<PointD> rotatablePoints, double rotationInRadians, PointD? rotationOrigin = null)
  {
    // Because this is an iterator, these checks run only when the result is first enumerated. A
    // null or empty input yields an empty sequence rather than throwing.
    if(rotatablePoints is null)
      yield break;

    if(!rotatablePoints.Any())
      yield break;

    foreach(var rotatablePoint in rotatablePoints)
    {
      yield return GetRotatedPoint(rotatablePoint, rotationInRadians, rotationOrigin);
    }
  }

  /// <summary>
  /// Gets the rotation of a Float point around the grid.
  /// </summary>
  /// <param name="rotatablePoint">Rotatable point to process.</param>
  /// <param name="rotationInRadians">Radians to rotate in.</param>
  /// <param name="rotationOrigin">Determines the rotation origin point. If no value has been provided, this method defaults to the default <see cref="PointD"/> value.</param>
  public static PointD GetRotatedPoint(PointD rotatablePoint, double rotationInRadians, PointD? rotationOrigin = null)
  {
    var origin = rotationOrigin ?? default;

    // The point is shifted so the origin sits at zero, rotated, and then shifted back, which keeps
    // the origin fixed.
    rotatablePoint.X -= origin.X;
    rotatablePoint.Y -= origin.Y;

    // This is the standard rotation matrix. Positive radians turn counterclockwise when Y grows
    // upward, so (1, 0) rotated by π/2 gives (0, 1).
    var newX = rotatablePoint.X * Math.Cos(rotationInRadians) - rotatablePoint.Y * Math.Sin(rotationInRadians);
    var newY = rotatablePoint.X * Math.Sin(rotationInRadians) + rotatablePoint.Y * Math.Cos(rotationInRadians);

    newX += origin.X;
    newY += origin.Y;

    return new PointD(newX, newY);
  }

  /// <summary>
  /// Gets a point in the circumference by a center point and a angle.
  /// </summary>
  /// <param name="center">Center to process.</param>
  /// <param name="radius">Arc's radius size.</param>
  /// <param name="angle">Arc's angle size.</param>
  public static PointD GetCirclePoint(PointD center, double radius, double angle, bool isDegreesAngle = true)
  {
    var rotationInRadians = isDegreesAngle ? angle.ToRadians() : angle;

    // Y is subtracted, so growing angles move counterclockwise on a grid whose Y grows downward.
    // At 90 degrees the point is (center.X, center.Y - radius).
    return new PointD
    {
      X = center.X + radius * Math.Cos(rotationInRadians),
      Y = center.Y - radius * Math.Sin(rotationInRadians)
    };
  }

#endregion rotation methods

#region angle methods
  /// <summary>
  /// Gets the corrected angle.
  /// </summary>
  /// <param name="start">Start point.</param>
  /// <param name="end">End point.</param>
  /// <param name="center">Center point.</param>
  /// <param name="resultInDegrees">Whether the result is given in degrees.</param>
  /// <returns>The angle from start to end around the center.</returns>
  public static double GetAngle(PointD start, PointD end, PointD center, bool resultInDegrees = true)
  {
    // Coincident points have no defined direction, so 0 is returned.
    if(start.Equals(end) || start.Equals(center) || center.Equals(end))
      return 0;

    var firstSubAngle  = Math.Atan2(start.Y - center.Y, start.X - center.X);
    var secondSubAngle = Math.Atan2(end.Y - center.Y, end.X - center.X);
    // The difference is not normalized and ranges over (-360, 360) degrees. A start at 170 degrees
    // and an end at -170 degrees gives 340.
    var dif            = firstSubAngle - secondSubAngle;

    return resultInDegrees ? dif.ToDegrees() : dif;
  }

  /// <summary>
  /// Gets the corrected angle.
  /// </summary>
  /// <param name="start">Start point.</param>
  /// <param name="end">End point.</param>
  /// <param name="center">Center point.</param>
  /// <param name="resultInDegrees">Whether the result is given in degrees.</param>
  /// <returns>The angle from start to end around the center.</returns>
  public static double GetAngle(Point start, Point end, Point center, bool resultInDegrees = true)
  {
    if(start.Equals(end) || start.Equals(center) || center.Equals(end))
      return 0;

    var firstSubAngle  = Math.Atan2(start.Y - center.Y, start.X - center.X);
    var secondSubAngle = Math.Atan2(end.Y - center.Y, end.X - center.X);
    var dif            = firstSubAngle - secondSubAngle;

    return resultInDegrees ? dif.ToDegrees() : dif;
  }
  public static double GetAngle(PointD source, PointD destination, bool resultInDegrees = true, bool forcePositive = true)
  {
    // The argument order is Y then X, matching the private overload's (ydiff, xdiff).
    return GetAngle(destination.Y - source.Y, destination.X - source.X, resultInDegrees, forcePositive);
  }
  public static double GetAngleOnYaxisInverted(PointD source, PointD destination, bool resultInDegrees = true, bool forcePositive = true)
  {
    // The Y difference is negated for coordinates whose Y grows downward, so an upward move gives
    // a positive angle.
    return GetAngle(-(destination.Y - source.Y), destination.X - source.X, resultInDegrees, forcePositive);
  }
  private static double GetAngle(double ydiff, double xdiff, bool resultInDegrees = true, bool forcePositive = true)
  {
    // forcePositive maps the result into [0, 2π) instead of the (-π, π] range of Atan2.
    // GetPositiveAngle takes X first, unlike Atan2.
    var angle = forcePositive ?
                          GetPositiveAngle(xdiff, ydiff) :
                          Math.Atan2(ydiff, xdiff);

    return resultInDegrees ? angle.ToDegrees() : angle;
  }
  private static double GetPositiveAngle(double xdiff, double ydiff)
  {
    // The base angle is taken in the first quadrant from absolute differences and then shifted by
    // quadrant. For X -1 and Y 1 the base is π/4, returned as 3π/4.
    var angle = Math.Atan2(Math.Abs(ydiff), Math.Abs(xdiff));

    if(ydiff > 0 && xdiff > 0)
      return angle;

    if(ydiff >= 0 && xdiff < 0)
      return (0.5 * Math.PI - angle) + (0.5 * Math.PI);

    if(ydiff < 0 && xdiff < 0)
      return angle + Math.PI;

    if(ydiff < 0 && xdiff >= 0)
      return ((0.5 * Math.PI) - angle) + (1.5 * Math.PI);

    return angle;
  }

  public static RotationOrientation GetOppositeOrientation(RotationOrientation orientation)
  {
    // Any value other than Clockwise maps to Clockwise.
    return orientation is RotationOrientation.Clockwise
                         ? RotationOrientation.CounterClockwise
                         : RotationOrientation.Clockwise;
  }
#endregion angle methods


#region arc methods
  /// <summary>
  /// Evaluates whether a value is within a specific range.
  /// </summary>
  /// <param name="value">Value to validate in-range.</param>
  /// <param name="min">Inclusive minimum range value.</param>
  /// <param name="max">Inclusive maximum range value.</param>
  /// <returns>
  /// A boolean value that determines whether the specified value is within a range of<br/>
  /// minimum and maximum values.<br/>
  /// - <see langword="true"/> if the value provided is within the specified range, includes the minimum and maximum values;<br/>
  /// - <see langword="false"/> otherwise.
  /// </returns>
  public static bool IsInRange(this double value, double min, double max)
   => value <= max && value >= min;
   
  /// <summary>
  /// Evaluates whether an arc value is within a certain angle range in degrees based on a start and end angle.<br/>
  /// Is important to note that the references to the degrees are converted to a value between 0-360.
  /// </summary>
  /// <param name="angleInDegrees">Angle value in degrees to process.</param>
  /// <param name="angleStart">Initial angle in degress.</param>
  /// <param name="angleEnd">Final angle in degrees.</param>
  /// <returns>A <see langword="bool"/> value that determines whether the arc value is valid within the defined angle range.</returns>
  public static bool IsArcInRange(double angleInDegrees, double angleStart, double angleEnd)
  {
    // All three values are first brought into [0, 360]. End and angle are then lifted past start
    // so that a range crossing 0 works: with start 350 and end 10, end becomes 370, and an angle
    // of 5 becomes 365, which is inside.
    angleInDegrees = GetFormattedAngleTo360(angleInDegrees);
    angleStart     = GetFormattedAngleTo360(angleStart);
    angleEnd       = GetFormattedAngleTo360(angleEnd);

    while(angleEnd < angleStart)
      angleEnd += CircleCycleInDegrees;

    while(angleInDegrees < angleStart)
      angleInDegrees += CircleCycleInDegrees;

    return IsInRange(angleInDegrees, angleStart, angleEnd);
  }

  /// <summary>
  /// Gets the formatted angle to 0-360 range.
  /// </summary>
  /// <param name="angleInDegrees">Angle to process.</param>
  public static double GetFormattedAngleTo360(double angleInDegrees)
  {
    const int lb = 0;
    const int ub = CircleCycleInDegrees;
    // 360 is kept as 360 rather than folded to 0, unlike NormalizeAngle, and 720 becomes 360. Each
    // pass removes one turn, so very large inputs take many passes.
    while(angleInDegrees > ub)
      angleInDegrees -= CircleCycleInDegrees;

    while(angleInDegrees < lb)
      angleInDegrees += CircleCycleInDegrees;

    return angleInDegrees;
  }

  /// <summary>
  /// Gets the formatted angle to -180-180 range.
  /// </summary>
  /// <param name="angleInDegrees">Angle to process.</param>
  public static double GetFormattedAngleTo180(double angleInDegrees)
  {
    const int lb = -HalfCircleCycleInDegrees;
    const int ub = HalfCircleCycleInDegrees;
    // Both bounds are kept as they are: 180 stays 180 and -180 stays -180.
    while(angleInDegrees > ub)
      angleInDegrees -= CircleCycleInDegrees;

    while(angleInDegrees < lb)
      angleInDegrees += CircleCycleInDegrees;

    return angleInDegrees;
  }

  /// <summary>
  /// Determines if this arc is a large arc.
  /// </summary>
  public static bool IsBigArc(double thetaStart, double thetaEnd)
  {
    // When start exceeds end, the arc wraps past 0. Start 300 and end 60 span 120 degrees, which
    // is not large. A span of exactly 180 is not large either.
    if(thetaStart > thetaEnd)
      return (CircleCycleInDegrees - (thetaStart - thetaEnd)) > HalfCircleCycleInDegrees;
    
    return (thetaEnd - thetaStart) > HalfCircleCycleInDegrees;
  }
#endregion arc methods

#region distance methods
  public static double GetDistanceBetweenPoints(PointD p1, PointD p2)
   => Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));

  public static PointD GetMiddlePoint(PointD p1, PointD p2)
  {
    var x = (p1.X + p2.X) / 2;
    var y = (p1.Y + p2.Y) / 2;
    return new PointD(x, y);
  }

  /// <summary>
  /// Converts an angle in Degrees to Radians.
  /// </summary>
  /// <param name="angleInDegrees">Angle in Degrees.</param>
  public static double ToRadians(this double angleInDegrees)
   => angleInDegrees * Math.PI / HalfCircleCycleInDegrees;

  /// <summary>
  /// Converts an angle in Radians to Degrees.
  /// </summary>
  /// <param name="angleInRadians">Angle in Radians.</param>
  public static double ToDegrees(this double angleInRadians)
   => angleInRadians * HalfCircleCycleInDegrees / Math.PI;
#endregion distance methods

#region line methods
  public static (double distance, PointD? matchedPoint) GetMinDistanceBetweenPointAndLineSegment(PointD linePointOne, PointD linePointTwo, PointD point)
  {
    // The foot of the perpendicular from point onto the infinite line is found first. It is kept
    // only if it lies within the bounding box of the segment.
    ILineDefinition line  = new LineDefinition(linePointOne, linePointTwo);
    var perpendicularLine = LineDefinition.CreatePerpendicularLine(point, slope: line.Slope);
    var intersection      = perpendicularLine.GetIntersection(line).Value;
    var basePoints        = new List<PointD> { linePointOne, linePointTwo };
    var minX              = basePoints.Min(p => p.X);
    var minY              = basePoints.Min(p => p.Y);
    var maxX              = basePoints.Max(p => p.X);
    var maxY              = basePoints.Max(p => p.Y);

    var isInRangeX        = IsInRange(intersection.X, minX, maxX);
    var isInRangeY        = IsInRange(intersection.Y, minY, maxY);

    // A foot outside the segment yields positive infinity and no point, so a caller taking the
    // minimum skips it. The nearer endpoint is not considered.
    return (isInRangeX && isInRangeY) 
             ? (distance: GetDistanceBetweenPoints(point, intersection), matchedPoint: intersection) 
             : (distance: double.PositiveInfinity, matchedPoint: null);
  }
#endregion line methods

  /// <summary>
  /// Gets the angle (in degrees) between two vectors built with the specified points [<paramref name="vectorOne"/>, <paramref name="vectorTwo"/>].
  /// </summary>
  /// <param name="vectorOne">Vector one.</param>
  /// <param name="vectorTwo">Vector two.</param>
  /// <returns>A <see langword="double"/> value in degrees.</returns>
  public static double GetAngleBetweenVectors(Point vectorOne, Point vectorTwo)
  {
    // Point.IsEmpty is true only at (0, 0), so a zero-length vector is rejected before its length
    // is used as a divisor.
    if(vectorOne.IsEmpty || vectorTwo.IsEmpty)
      throw new ArgumentException($"Both points must have a valid length.");

    var origin                   = new Point();
    var dotProduct               = vectorOne.X * vectorTwo.X + vectorOne.Y * vectorTwo.Y;
    var distPointOriginToVectorA = GetDistanceBetweenPoints(origin, vectorOne);
    var distPointOriginToVectorB = GetDistanceBetweenPoints(origin, vectorTwo);
    var lengthProduct            = distPointOriginToVectorA * distPointOriginToVectorB;
    // Acos yields [0, π], so the result is 0 to 180 degrees whatever the argument order. (1, 0)
    // and (0, 1) give 90.
    var angleInRadians           = Math.Acos(dotProduct / lengthProduct);
    
    return angleInRadians.ToDegrees();
  }

  /// <summary>
  /// Gets the centralized line from two lines and creates a new <see cref="LineSegment"/> object.
  /// </summary>
  /// <param name="line1">Line 1.</param>
  /// <param name="line2">Line 2.</param>
  /// <returns>An <see cref="ILineSegment"/> instance.</returns>
  public static ILineSegment GetCentralizedLine(ILineSegment line1, ILineSegment line2)
  {
    // Endpoints are paired P1 with P1 and P2 with P2, so both segments must run in the same
    // direction. Integer division truncates: (1 + 2) / 2 is 1.
    var x = (line1.P1.X + line2.P1.X) / 2;
    var y = (line1.P1.Y + line2.P1.Y) / 2;
    var x2 = (line1.P2.X + line2.P2.X) / 2;
    var y2 = (line1.P2.Y + line2.P2.Y) / 2;

    return new LineSegment(new Point(x, y), new Point(x2, y2));
  }

  public static double GetDistanceBetweenPoints(Point pointOne, Point pointTwo)
    => Math.Sqrt(Math.Pow(pointOne.X - pointTwo.X, 2) + Math.Pow(pointOne.Y - pointTwo.Y, 2));

  /// <summary>
  /// Gets the point intersection (if it exists) from a set of lines.
  /// </summary>
  /// <param name="lines">Lines to perform the intersection.</param>
  public static Point? GetIntersection<TLineSegment>(IEnumerable<TLineSegment> lines) where TLineSegment : ILineSegment
  {
    if(lines is null)
      throw new ArgumentNullException(nameof(lines));

    // Exactly two segments are accepted, and any other count throws.
    if(lines.Count() != 2)
      throw new ArgumentException("Could not get point intersection. Line definitions are less than two.", nameof(lines));

    var lineDefinitions = GetLineDefinitions(lines);
    var intersections   = GetIntersections(lineDefinitions);

    // With two segments there is a single intersection, and if it is missing the result is null.
    return intersections.Any(i => !i.HasValue)
                ? null
                : GetCommonPoint(intersections.Select(i => i.Value));
  }

  /// <summary>
  /// Get point intersections from line definition collection.
  /// </summary>
  /// <param name="lineDefinitions">Line definitions to get intersections.</param>
  /// <returns>
  /// A collection that contains a masterline intersection points.<br/>
  /// The value of this collection is computed based off the point intersection between the first element of <paramref name="lineDefinitions"/> and <see cref="IEnumerable{T}.Skip(int)"/> with the specified index of <see langword="1"/> as pivot.
  /// </returns>
  public static IEnumerable<Point?> GetIntersections(IEnumerable<ILineDefinition> lineDefinitions)
  {
    // First throws on an empty sequence. Every later line is intersected with the first one.
    var baseLine = lineDefinitions.First();
    var skippedLines = lineDefinitions.Skip(1);

    foreach(var line in skippedLines)
    {
      yield return line.GetIntersection(baseLine).ToNullableIntegerPoint();
    }
  }

  /// <summary>
  /// Gets the line definitions from a line segment collection.
  /// </summary>
  /// <param name="lines">Lines to obtain its definition.</param>
  /// <returns>
  /// A collection that contains a line definition built from the points of each line segment of <paramref name="lines"/>.
  /// </returns>
  public static IEnumerable<ILineDefinition> GetLineDefinitions<TLineSegment>(IEnumerable<TLineSegment> lines) where TLineSegment : ILineSegment
  {
    foreach(var line in lines)
    {
      yield return new LineDefinition(line.P1, line.P2);
    }
  }

  /// <summary>
  /// Gets the common point inside some collection of points.
  /// </summary>
  /// <param name="pointSet">Set of point to compare.</param>
  /// <returns>A <see langword="Point"/> struct if any exist; <see langword="null"/> otherwise.</returns>
  public static Point? GetCommonPoint(IEnumerable<Point> pointSet)
  {
    // pointSet may be enumerated several times below.
    if(pointSet is null || !pointSet.Any())
      return null;

    if(pointSet.Count() == 1)
      return pointSet.First();

    var referencedPoint = pointSet.First();
    // Except drops every copy of the reference point, so any point left differs from it and the
    // loop returns null on the first one. Only a set of equal points returns a value.
    var restOfPoints = pointSet.Except(new List<Point>() { referencedPoint });

    foreach(var item in restOfPoints)
    {
      if((referencedPoint.X != item.X) || (referencedPoint.Y != item.Y))
        return null;
    }

    return referencedPoint;
  }

  /// <summary>
  /// Apply offset to a point.
  /// </summary>
  /// <param name="point">Point to apply the offset to.</param>
  /// <param name="offset">Offset to add to the point.</param>
  /// <returns>A new <see cref="Point"/> instance with the applied offset.</returns>
  public static Point ApplyPointOffset(Point point, Point offset)
  {
    var x = point.X + offset.X;
    var y = point.Y + offset.Y;

    return new Point(x, y);
  }

  /// <summary>
  /// Apply offset to a line.
  /// </summary>
  /// <param name="line">Line to apply the offset to.</param>
  /// <param name="offset">Offset to add to the point.</param>
  /// <returns>A new <see cref="LineSegment"/> instance with the applied offset.</returns>
  public static ILineSegment ApplyLineOffset(ILineSegment line, Point offset)
  {
    var p1 = ApplyPointOffset(line.P1, offset);
    var p2 = ApplyPointOffset(line.P2, offset);

    return new LineSegment(p1, p2);
  }

  public static uint GetCuadrant(Point point) => GetCuadrant(Point.Empty, point);
  public static uint GetCuadrant(Point referencePoint, Point point)
  {
    // Points on either axis through the reference fall through to 4, as do points with X greater
    // and Y smaller. (0, 5) around (0, 0) gives 4.
    return (point.X > referencePoint.X && point.Y > referencePoint.Y)
                    ? 1u
                    : (point.X < referencePoint.X && point.Y > referencePoint.Y)
                            ? 2u
                            : (point.X < referencePoint.X && point.Y < referencePoint.Y) ? 3u : 4u;
  }

  /// <summary>
  /// Gets the slope of the specified line.
  /// </summary>
  /// <param name="line">Line to process.</param>
  /// <returns>A double value.</returns>
  public static double GetSlope(ILineSegment line) => (line.P2.Y - line.P1.Y) / (double)(line.P2.X - line.P1.X);

  /// <summary>
  /// Creates a line projection from a line.
  /// </summary>
  /// <param name="line">Original line to process.</param>
  /// <param name="proyectedLineLength">Length to project.</param>
  /// <returns>A <see langword="LineSegment"/> instance.</returns>
  public static ILineSegment GetProjectedLine(ILineSegment line, double proyectedLineLength)
  {
    // Atan loses the direction, so the signs of the segment's own deltas are restored below.
    // Projecting (0, 0)–(3, 4) to length 10 gives deltas 6 and 8, ending at (6, 8).
    var angle = Math.Atan(GetSlope(line));

    var xdeltaPx = Math.Abs(proyectedLineLength * Math.Cos(angle));
    var ydeltaPx = Math.Abs(proyectedLineLength * Math.Sin(angle));

    var xgreater = (line.P2.X - line.P1.X) > 0;
    var ygreater = (line.P2.Y - line.P1.Y) > 0;

    if(!xgreater)
      xdeltaPx = -1 * xdeltaPx;

    if(!ygreater)
      ydeltaPx = -1 * ydeltaPx;

    // Casting truncates toward zero, so a delta of 6.9 moves by 6; rounding to 9 decimals first
    // lets 7.999999999999999 land on 8. P1 stays fixed and only P2 moves.
    var p2x = (int)Math.Round(xdeltaPx, 9) + line.P1.X;
    var p2y = (int)Math.Round(ydeltaPx, 9) + line.P1.Y;
    var newP2 = new Point(p2x, p2y);

    return new LineSegment(line.P1, newP2);
  }

  public static int GetNextStepRotationDelta(int currentRotation, RotationOrientation orientation, RotationOrientation positiveDirection = RotationOrientation.Clockwise, int angleStep = 45)
  {
    // The forward direction moves to the next multiple of angleStep. The other direction goes back
    // to the previous multiple, or a full step when already on one. With step 45 and rotation 30,
    // forward gives 15 and backward gives 30; at 90 both give 45.
    return orientation == positiveDirection
                    ? angleStep - currentRotation % angleStep
                    : currentRotation % angleStep == 0
                            ? angleStep 
                            : currentRotation % angleStep;
  }
  public static double GetAdaptedAngle(double angle, double NaturalPositionAngle = 90.0, RotationOrientation positiveDirection = RotationOrientation.Clockwise)
  {
    // The angle is added when positiveDirection is CounterClockwise and subtracted otherwise.
    // With 90 and 30 that gives 120 or 60.
    return NaturalPositionAngle + (positiveDirection == RotationOrientation.CounterClockwise ? angle : -angle);
  }
}
