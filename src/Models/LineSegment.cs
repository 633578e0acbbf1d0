using System.Drawing;
using IDEA.Mathematics.Interfaces;

namespace IDEA.Mathematics.Models;

/// <summary>
/// Represents a line segment.
/// </summary>
public record LineSegment : ILineSegment
{
  /// <summary>
  /// Point instance P1.
  /// </summary>
  public Point P1 { get; }

  /// <summary>
  /// Point instance P2.
  /// </summary>
  public Point P2 { get; }

  /// <summary>
  /// X center coordinate.
  /// </summary>
  public double CenterX { get; }

  /// <summary>
  /// Y center coordinate.
  /// </summary>
  public double CenterY { get; }

  /// <summary>
  /// Line length. Note that this value is calculated by the start and end points.
  /// </summary>
  public double Length { get; }

  /// <summary>
  /// Initializes a new <see cref="LineSegment"/> instance.
  /// </summary>
  /// <param name="p1">Initial line point.</param>
  /// <param name="p2">Final line point.</param>
  public LineSegment(Point p1, Point p2)
  {
    P1      = p1;
    P2      = p2;
    // Centers are doubles so odd sums keep their half: X values 1 and 2 give 1.5.
    CenterX = GetCenterValue(p1.X, p2.X);
    CenterY = GetCenterValue(p1.Y, p2.Y);
    // Length is computed once here. The points cannot change afterwards, so it stays consistent
    // with them.
    Length  = GeometryUtilities.GetDistanceBetweenPoints(P1, P2);
  }

  private static double GetCenterValue(double valueOne, double valueTwo) => (valueOne + valueTwo) / 2;
}
