/*
 * Contract for an unbounded straight line given by slope and optional intercepts. It has tests for
 * axis, vertical and horizontal cases, comparisons with another line, and lookups of intersections
 * and of one coordinate from the other.
 */
using IDEA.CommonModels.Geometry;

namespace IDEA.Mathematics.Interfaces;
public interface ILineDefinition
{
    double Slope { get; }
    double? YIntercept { get; }
    double? XIntercept { get; }
    bool IsXAxis { get; }
    bool IsYAxis { get; }
    bool IsVerticalLine { get; }
    bool IsHorizontalLine { get; }
    bool IsParallelLine(ILineDefinition comparableLine);
    bool IsEquivalentLine(ILineDefinition comparableLine);
    PointD? GetAxisIntersection(Axis axis);
    PointD? GetIntersection(ILineDefinition secondLine);
    double GetYValue(double x);
    double GetXValue(double y);
}
